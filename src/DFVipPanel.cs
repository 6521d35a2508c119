/*
 * Runs the VIP panel: it fills the level, exp meter, benefit list and per-type renewal items from
 * GameSession, GameRules and GameDataCache, and lets the player page through each level's benefits
 * with the left and right buttons. Clicking a renewal item goes through an overlay message to a
 * network purchase, and small handler objects carry the item index, product list and product id
 * from click to confirm to response. BindControls must run before the other methods, since every
 * field it assigns is used afterwards without null checks. GenerateCoroutines returns an
 * enumerator that animates the exp meter across level-ups, waiting at each level until its status
 * message is closed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CompilerGenerated;
using Core;
using UnityEngine;

[Serializable]
public partial class DFVipPanel : JObject
{
	private DFLobbyMaster m_pLobbyMaster;
	private DFRewardItem m_pVipLvIcon;
	private JDynamicText m_pVipInfoText;
	private DFPartyHPMeter m_pVipExpMeter;
	private JUIScrollableArea m_pScrollableArea;
	private JDynamicText m_pVipCurLvText;
	private JDynamicText m_pVipLvBenefitText;
	private DFButton2 m_pLeftButton;
	private DFButton2 m_pRightButton;
	/// <summary>
	/// Holds ten items. SetVipLevelData and RewardClickHandler address them by the same index as
	/// the renew type array from GameRules.
	/// </summary>
	private DFRewardItem[] m_pVipBenefit;
	private JDynamicText m_pTimeLimitText;
	private JTimer m_pTimeLimitTextTimer;
	/// <summary>
	/// Holds the level whose benefits are on screen. RefreshPanel sets it to the session level, and
	/// the arrow buttons move it by one, staying between 0 and the level count minus one.
	/// </summary>
	private int m_nCurVipLv;

	public override void BindControls()
	{
		m_pVipLvIcon = ((DFRewardItem)(__n25537ca1b3e6d7e7066c7690("n98/renewvip_item")));
		m_pVipInfoText = ((JDynamicText)(__n25537ca1b3e6d7e7066c7690("vip_info_text")));
		m_pVipExpMeter = ((DFPartyHPMeter)(__n25537ca1b3e6d7e7066c7690("n104_exprience_bar$exp_bar")));
		m_pScrollableArea = ((JUIScrollableArea)(__n25537ca1b3e6d7e7066c7690("n105_scrollablearea")));
		m_pVipCurLvText = ((JDynamicText)(__n25537ca1b3e6d7e7066c7690("n175_title_text/title_text")));
		m_pVipLvBenefitText = ((JDynamicText)(__n25537ca1b3e6d7e7066c7690("n105_scrollablearea/clipped_area/vipbenefit_text")));
		m_pLeftButton = ((DFButton2)(__n25537ca1b3e6d7e7066c7690("left_button")));
		m_pRightButton = ((DFButton2)(__n25537ca1b3e6d7e7066c7690("right_button")));
		// The left and right buttons step m_nCurVipLv down or up through ActionVipBenefitPrev and
		// ActionVipBenefitNext.
		m_pLeftButton.__n92eba72bd612cf1d4846597b(new VoidCallback(ActionVipBenefitPrev));
		m_pRightButton.__n92eba72bd612cf1d4846597b(new VoidCallback(ActionVipBenefitNext));
		// The count of 10 fixes how many "n101/vip_benefit_" paths are looked up, and it is the
		// divisor in the layout arithmetic below.
		m_pVipBenefit = new DFRewardItem[(10)];
		// num is both the base and the scale of the third component of each item's vector.
		float num = 200f;
		for (int i = (0); i < m_pVipBenefit.Length; i += (1))
		{
			// The vectors spread items evenly by index. With 10 items the first component runs
			// from 0.07*0.5-0.35 = -0.315 at i=0 to 0.315 at i=9, centred on zero, in steps of
			// 0.07. The third runs from 0.7*200*0.5/10+200 = 207 to 333, in steps of 14.
			m_pVipBenefit[i] = ((DFRewardItem)(__n25537ca1b3e6d7e7066c7690(("n101/vip_benefit_" + i))));
			((JObject)m_pVipBenefit[i]).__n9883f0e5243f679c63323ba7(new Vector4((((0.7f / ((float)(m_pVipBenefit.Length)))) * ((((float)(i)) + (0.5f)))) - (0.35f), 0.5f, ((((0.7f * num) * ((((float)(i)) + (0.5f)))) / ((float)(m_pVipBenefit.Length)))) + (num), 0f));
			m_pVipBenefit[i].size_scale_ = 0.1f;
			// Items start with 0 passed to __n49957fada918166c031f8011 and are not clickable;
			// RefreshPanel repeats both steps.
			m_pVipBenefit[i].__n49957fada918166c031f8011(0f);
			m_pVipBenefit[i].SetClickable((false));
		}
		m_pTimeLimitText = ((JDynamicText)(__n25537ca1b3e6d7e7066c7690("time_text")));
		m_pTimeLimitTextTimer = ((JTimer)(__n25537ca1b3e6d7e7066c7690("time_text_timer")));
	}

	/// <summary>
	/// Each item gets its own IndexContext, so its handler keeps the index it was bound with rather
	/// than a shared loop variable.
	/// </summary>
	private void BindRewardClick(JObject item, int itemIndex)
	{
		IndexContext indexContext = new IndexContext();
		indexContext.rewardIndex = itemIndex;
		item.__n92eba72bd612cf1d4846597b(new VoidCallback(new RewardClickHandler(this, indexContext).HandleRewardClick));
	}

	/// <summary>
	/// IncreaseCountdown here pairs with the TickCountdown that HandlePurchaseResponse calls first,
	/// whatever the result. Only the product id and DFNetwork.EXCEPTION_YESNO_RESET go with the
	/// request.
	/// </summary>
	private void RequestPurchase(string productId)
	{
		PurchaseContext purchaseContext = new PurchaseContext();
		purchaseContext.productId = productId;
		DFOverlay.GetInstance().IncreaseCountdown();
		DFNetwork.GetInstance().__na7c8b8d447cd4c99415c906a(purchaseContext.productId, DFNetwork.EXCEPTION_YESNO_RESET, new ResultCallback(new PurchaseResponseHandler(this, purchaseContext).HandlePurchaseResponse));
	}

	public override void SetLobbyMaster(DFLobbyMaster lobbyMaster)
	{
		m_pLobbyMaster = (lobbyMaster);
	}

	public virtual void RefreshPanel(string messageName)
	{
		((JObject) this).__n7f5465b4bea12e7c94f8ff2e();
		int vipLevel = GameSession.GetInstance().__na5d1bfc41f7c667e3904d7c6();
		// vipExp is the session total minus the per-level value for the current level, and
		// levelExp is the gap between the next level's value and this one's. For example, values
		// of 100 for level 2 and 250 for level 3 with a total of 180 give vipExp 80 and levelExp
		// 150, so the text gets "3" and "70".
		int vipExp = GameSession.GetInstance().__naa885d1d2fc9879a4af1d726() - GameRules.GetInstance().__n873003201bf934ec46e1bb3e(vipLevel);
		int levelExp = GameRules.GetInstance().__n873003201bf934ec46e1bb3e(vipLevel + 1) - GameRules.GetInstance().__n873003201bf934ec46e1bb3e(vipLevel);
		// A gap of zero or less becomes 1 so the meter maximum is never zero. vipExp is then
		// capped at levelExp, so the remaining amount shown is never negative; in that case it
		// shows 0.
		if ((levelExp <= 0))
		{
			levelExp = (1);
		}
		if ((vipExp > levelExp))
		{
			vipExp = levelExp;
		}
		m_pVipInfoText.SetCode("{0}/{1}", new string[] { (vipLevel + 1).ToString(), (levelExp - vipExp).ToString() });
		// Every refresh brings the benefit page back to the player's own level.
		m_nCurVipLv = vipLevel;
		SetCurrentVipData(m_nCurVipLv);
		Dictionary<string, object> iconData = new Dictionary<string, object>();
		iconData["vip_lv"] = vipLevel;
		m_pVipLvIcon.__nbabbe814463230d8abf59ea5(iconData);
		((JMeter) m_pVipExpMeter).__n907fc8ee5625eb4ce539e155((float)levelExp);
		((JMeter) m_pVipExpMeter).__ne707bb0255363ce4af4d59c8((float)vipExp, 0.1f);
		SetVipLevelData();
		// With "help" the panel is first placed at the small rectangle (307, 0, 14, 28) and
		// tweened to the full one. Any other message places it at the full rectangle at once.
		if ((messageName == "help"))
		{
			((JObject) this).__n9883f0e5243f679c63323ba7(new Vector4(307f, 0f, 14f, 28f));
			((JObject) this).__naa885d1d2fc9879a4af1d726(true);
			((JObject) this).__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(0f, 45f, 614f, 570f), 15f));
		}
		else
		{
			((JObject) this).__n9883f0e5243f679c63323ba7(new Vector4(0f, 45f, 614f, 570f));
			((JObject) this).__naa885d1d2fc9879a4af1d726(true);
		}
		SetTimeLimitText();
		// Every refresh binds a new RewardClickHandler to each item with that item's index. It
		// also resets each item's value and clickability as BindControls did.
		int index = 0;
		for (; index < m_pVipBenefit.Length; index += 1)
		{
			BindRewardClick((JObject) m_pVipBenefit[index], index);
			m_pVipBenefit[index].__n49957fada918166c031f8011(0f);
			m_pVipBenefit[index].SetClickable((false));
		}
	}

	/// <summary>
	/// MoveNext uses fromLevel and toLevel as exp totals before and after, not as levels. It
	/// compares them against the per-level values from GameRules.
	/// </summary>
	public virtual IEnumerator GenerateCoroutines(int fromLevel, int toLevel)
	{
		return new CoroutineGenerator(fromLevel, toLevel, this).GetEnumerator();
	}

	private string GetVipBenefitText(int vipIndex)
	{
		Dictionary<string, object> benefits = GameDataCache.GetInstance().__n690ba5b8a42559f61d848e99(vipIndex);
		if ((benefits == null))
		{
			// With no benefit data the text is empty, so the scroll length falls to the two 0.5
			// margins plus the empty text's height.
			return string.Empty;
		}
		string benefitText = string.Empty;
		// The keys are copied into a list so they can be read by index. Their order is the
		// dictionary's enumeration order.
		List<string> keys = new List<string>(benefits.Keys);
		for (int i = (0); i < keys.Count; i += (1))
		{
			string key = keys[i];
			string textKey = "txt_benefit_" + key;
			// A key that throws, for example when the localized format string does not fit the two
			// arguments, is logged and skipped. The remaining keys still appear.
			try
			{
				switch (key)
				{
					case "offense":
					case "defense":
					case "speed":
					case "hp":
					case "critical":
					case "avoid":
					case "block":
					case "strict":
					case "fatigue":
					case "upgrade":
					{
						object[] args = new object[2];
						// Numbering uses i+1 over all keys, so keys outside both case groups leave
						// gaps. For example, keys offense, unknown and hp give lines numbered 1
						// and 3.
						args[0] = (i + 1).ToString();
						args[(1)] = benefits[(key)];
						benefitText += string.Format(Localizer.GetInstance().__n8f11b05da785e43e713d0377(textKey), args) + " \n";
						break;
					}
					case "money_buf":
					case "exp_buf":
					case "drop_buf":
					case "buf_key_4":
					{
						object[] args = new object[2];
						args[0] = (i + 1).ToString();
						// Buff values go through NullSettings.ToFloat before formatting, unlike the
						// plain stat values above.
						args[(1)] = NullSettings.ToFloat(benefits[(key)]).ToString("");
						benefitText += string.Format(Localizer.GetInstance().__n8f11b05da785e43e713d0377(textKey), args) + " \n";
						break;
					}
				}
			}
			catch (System.Exception e)
			{
				Debug.LogError(e);
			}
		}
		return (benefitText);
	}

	private void SetCurrentVipData(int curVipIndex)
	{
		// The title shows the index plus one, while GameDataCache is queried with the index
		// itself.
		m_pVipCurLvText.SetCode("{0}", new string[] { (curVipIndex + 1).ToString() });
		m_pVipLvBenefitText.SetText(GetVipBenefitText(curVipIndex));
		// The content length is the text height plus 0.5 on each side, and UpdateLayout follows
		// the change.
		m_pScrollableArea.SetFixedContentLength((0.5f + m_pVipLvBenefitText.GetTextSize().y + 0.5f));
		m_pScrollableArea.UpdateLayout();
		// The left button gets false at index 0 and the right button gets false at the last index
		// (count minus one). Both get true otherwise, matching the bounds that
		// ActionVipBenefitPrev and ActionVipBenefitNext enforce.
		if (curVipIndex == 0)
		{
			((JObject) m_pLeftButton).__naa885d1d2fc9879a4af1d726(false);
		}
		else
		{
			((JObject) m_pLeftButton).__naa885d1d2fc9879a4af1d726(true);
		}
		if (curVipIndex >= GameRules.GetInstance().__ne52a17ac92fe77c8d553d5a4() - 1)
		{
			((JObject) m_pRightButton).__naa885d1d2fc9879a4af1d726(false);
		}
		else
		{
			((JObject) m_pRightButton).__naa885d1d2fc9879a4af1d726(true);
		}
	}

	private void ActionVipBenefitPrev()
	{
		// These guards repeat the button bounds, so a call at either end changes nothing.
		if ((m_nCurVipLv > 0))
		{
			m_nCurVipLv -= (1);
			SetCurrentVipData(m_nCurVipLv);
		}
	}

	private void ActionVipBenefitNext()
	{
		if ((m_nCurVipLv < (GameRules.GetInstance().__ne52a17ac92fe77c8d553d5a4() - 1)))
		{
			m_nCurVipLv += (1);
			SetCurrentVipData(m_nCurVipLv);
		}
	}

	private void SetTimeLimitText()
	{
		DateTime expireTime = GameSession.GetInstance().__n421dd6c30feb9149b349ae67();
		// An expiry at or before now shows the static text instead of the timer. Otherwise the
		// timer is set to count toward the expiry time.
		if ((expireTime <= DateTime.Now))
		{
			((JObject) m_pTimeLimitText).__naa885d1d2fc9879a4af1d726(true);
			((JObject) m_pTimeLimitTextTimer).__naa885d1d2fc9879a4af1d726(false);
		}
		else
		{
			((JObject) m_pTimeLimitText).__naa885d1d2fc9879a4af1d726(false);
			((JObject) m_pTimeLimitTextTimer).__naa885d1d2fc9879a4af1d726(true);
			m_pTimeLimitTextTimer.SetTargetTime(expireTime);
		}
	}

	private void SetVipLevelData()
	{
		string[] renewTypes = GameRules.GetInstance().__n2d88972e9536ba54deed37db();
		Dictionary<string, int> infos = GameSession.GetInstance().__n0ad8e0b335efc1a90ca24b03();
		// For each renew type i, item i gets a one-entry dictionary "recv_<type>" holding the
		// stored count, or 0 when the session has no such key.
		for (int i = (0); i < renewTypes.Length; i += (1))
		{
			int count = (0);
			if (infos.ContainsKey("recv_" + renewTypes[i]))
			{
				count = infos["recv_" + renewTypes[i]];
			}
			Dictionary<string, object> vipList = new Dictionary<string, object>();
			string type = "recv_" + renewTypes[i];
			vipList[type] = count;
			m_pVipBenefit[i].__nbabbe814463230d8abf59ea5(vipList);
			// Counts of 0 or less get the reddish label (1, 0.4, 0.3); the rest get grey (0.7).
			m_pVipBenefit[i].SetLabelColor((0 >= count) ? new Color(1f, 0.4f, 0.3f) : new Color(0.7f, 0.7f, 0.7f));
		}
	}

	/// <summary>
	/// "exp" tweens toward the small rectangle with 0.5, and "help" tweens toward the full
	/// rectangle with 0.1. Any other message passes false instead. These are the same two
	/// rectangles RefreshPanel uses.
	/// </summary>
	public override void HandleAction(string messageName)
	{
		((JObject) this).__n7f5465b4bea12e7c94f8ff2e();
		if ((messageName == "exp"))
		{
			((JObject) this).__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(307f, 0f, 14f, 28f), 15f), 0.5f, true);
		}
		else
		{
			if ((messageName == "help"))
			{
				((JObject) this).__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(0f, 45f, 614f, 570f), 15f), 0.1f, true);
			}
			else
			{
				((JObject) this).__naa885d1d2fc9879a4af1d726(false);
			}
		}
	}

	/// <summary>
	/// IndexContext holds one item's index, shared by its click handler and by the confirm or
	/// decline handler it creates.
	/// </summary>
	[Serializable]
	internal sealed class IndexContext
	{
		internal int rewardIndex;
	}

	[Serializable]
	internal sealed class PurchaseContext
	{
		internal string productId;
	}

	/// <summary>
	/// MoveNext polls this flag in state 3. Only ApplyStatusUpdate sets it, when the level-up
	/// message is closed.
	/// </summary>
	[Serializable]
	internal sealed class StatusContext
	{
		internal bool isEnabled;
	}

	[Serializable]
	internal sealed class ProductListContext
	{
		/// <summary>
		/// productIds is the renew type array from GameRules, read at the clicked item's index. The
		/// "recv_" and "product_name_" keys are built from the id at that index.
		/// </summary>
		internal string[] productIds;
	}

	[Serializable]
	internal sealed class PurchaseConfirmHandler
	{
		internal DFVipPanel panel;
		internal IndexContext indexContext;
		internal ProductListContext productListContext;

		public PurchaseConfirmHandler(DFVipPanel panel, IndexContext indexContext, ProductListContext productListContext)
		{
			this.panel = panel;
			this.indexContext = indexContext;
			this.productListContext = productListContext;
		}

		/// <summary>
		/// Closes the message, then requests the purchase of the product at the stored index.
		/// </summary>
		public void ConfirmAndPurchase()
		{
			DFOverlay.GetInstance().CloseMessage();
			panel.RequestPurchase(productListContext.productIds[indexContext.rewardIndex]);
		}
	}

	[Serializable]
	internal sealed class PurchaseDeclineHandler
	{
		internal DFVipPanel panel;
		internal ProductListContext productListContext;
		internal IndexContext indexContext;

		public PurchaseDeclineHandler(DFVipPanel panel, ProductListContext productListContext, IndexContext indexContext)
		{
			this.panel = panel;
			this.productListContext = productListContext;
			this.indexContext = indexContext;
		}

		/// <summary>
		/// Closes the message, then requests the purchase of the product at the stored index.
		/// </summary>
		public void DeclinePurchase()
		{
			DFOverlay.GetInstance().CloseMessage();
			panel.RequestPurchase(productListContext.productIds[indexContext.rewardIndex]);
		}
	}

	[Serializable]
	internal sealed class RewardClickHandler
	{
		internal DFVipPanel panel;
		internal IndexContext indexContext;

		public RewardClickHandler(DFVipPanel panel, IndexContext indexContext)
		{
			this.panel = panel;
			this.indexContext = indexContext;
		}

		public void HandleRewardClick()
		{
			Dictionary<string, int> infos;
			DateTime expireTime;
			ProductListContext productListContext = new ProductListContext();
			productListContext.productIds = GameRules.GetInstance().__n2d88972e9536ba54deed37db();
			// A missing list or an index outside it returns without any message.
			if (productListContext.productIds == null || indexContext.rewardIndex < 0 || indexContext.rewardIndex >= productListContext.productIds.Length)
			{
				return;
			}
			infos = GameSession.GetInstance().__n0ad8e0b335efc1a90ca24b03();
			string recvKey = "recv_" + productListContext.productIds[indexContext.rewardIndex];
			// Without a positive "recv_" count for this type, only vip_message_1 is shown and no
			// purchase is offered.
			if (infos == null || !infos.ContainsKey(recvKey) || infos[recvKey] <= 0)
			{
				DFOverlay.GetInstance().ShowInfoMessage("vip_message_1", new string[0], null);
				return;
			}
			expireTime = GameSession.GetInstance().__n421dd6c30feb9149b349ae67();
			string productName = Localizer.GetInstance().__n8f11b05da785e43e713d0377("product_name_" + productListContext.productIds[indexContext.rewardIndex]);
			// An expired or due expiry leads to vip_message_2, otherwise vip_message_3. Both show
			// the localized product name and purchase on the callback.
			if (expireTime <= DateTime.Now)
			{
				DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885("vip_message_2", new string[] { productName }, new VoidCallback(new PurchaseConfirmHandler(panel, indexContext, productListContext).ConfirmAndPurchase), null);
			}
			else
			{
				DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885("vip_message_3", new string[] { productName }, new VoidCallback(new PurchaseDeclineHandler(panel, productListContext, indexContext).DeclinePurchase), null);
			}
		}
	}

	[Serializable]
	internal sealed class PurchaseResponseHandler
	{
		internal DFVipPanel panel;
		internal PurchaseContext purchaseContext;

		public PurchaseResponseHandler(DFVipPanel panel, PurchaseContext purchaseContext)
		{
			this.panel = panel;
			this.purchaseContext = purchaseContext;
		}

		public void HandlePurchaseResponse(object error, int status, Dictionary<string, object> data)
		{
			DFOverlay.GetInstance().TickCountdown();
			// Success requires both a null error and status 0. Otherwise the message text comes
			// from DFNetwork, built from the error and the data.
			if (error != null || status != 0)
			{
				DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, data), new string[0], null);
			}
			else
			{
				// The session is updated from the response first, so SetVipLevelData and
				// SetTimeLimitText read the new counts and expiry.
				GameSession.GetInstance().__n3d73c0c831c942c1996ca667(data);
				panel.SetVipLevelData();
				panel.SetTimeLimitText();
				Dictionary<string, object> statusData = new Dictionary<string, object>();
				statusData["vip_lv"] = GameSession.GetInstance().__na5d1bfc41f7c667e3904d7c6();
				DFOverlay.GetInstance().PlayFireworks();
				string productName = Localizer.GetInstance().__n8f11b05da785e43e713d0377("product_name_" + purchaseContext.productId);
				DFOverlay.GetInstance().ShowStatusMessage("vip_message_4", new string[] { productName }, statusData, null);
				// The banner is updated only when m_pLobbyMaster tests true, that is, when
				// SetLobbyMaster has supplied one.
				if (panel.m_pLobbyMaster)
				{
					panel.m_pLobbyMaster.UpdateBannerOverride();
				}
			}
		}
	}

	[Serializable]
	internal sealed class StatusUpdateHandler
	{
		internal StatusContext statusContext;

		public StatusUpdateHandler(StatusContext statusContext)
		{
			this.statusContext = statusContext;
		}

		public void ApplyStatusUpdate()
		{
			// Setting the flag lets the waiting MoveNext continue on its next step.
			statusContext.isEnabled = true;
			DFOverlay.GetInstance().HideMessagePanels();
		}
	}

	[Serializable]
	internal sealed partial class CoroutineGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal int startIndex;
		internal int endIndex;
		internal DFVipPanel panel;

		public CoroutineGenerator(int startIndex, int endIndex, DFVipPanel panel)
		{
			this.startIndex = startIndex;
			this.endIndex = endIndex;
			this.panel = panel;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new CoroutineGeneratorState(startIndex, endIndex, panel);
		}

		[Serializable]
		internal sealed partial class CoroutineGeneratorState : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			/// <summary>
			/// stepIndex is the level whose span the meter shows, loopIndex is that level's start
			/// value, pageIndex is its span, and itemIndex is the exp value the meter moves to.
			/// </summary>
			internal int stepIndex;
			internal int loopIndex;
			internal int itemIndex;
			internal int yieldCount;
			internal int retryCount;
			internal int pageIndex;
			internal int lastIndex;
			internal int phaseIndex;
			internal Dictionary<string, object> rewardData;
			internal float startTime;
			internal float elapsedTime;
			internal Dictionary<string, object> responseData;
			internal StatusContext statusContext;
			internal int generatorStart;
			internal int generatorEnd;
			internal DFVipPanel panel;

			public CoroutineGeneratorState(int generatorStart, int generatorEnd, DFVipPanel panel)
			{
				this.generatorStart = generatorStart;
				this.generatorEnd = generatorEnd;
				this.panel = panel;
			}

			/// <summary>
			/// The panel opens growing from its small rectangle ("help"), and its meter runs from the
			/// exp before the purchase to the exp after it, one level's span at a time over half a
			/// second. Each level passed is shown as a status message, which the meter waits on until
			/// it is closed (StatusUpdateHandler); at the end the panel shrinks back ("exp").
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
					case 0:
						panel.RefreshPanel("help");
						// lastIndex is the last level; its span is never crossed into a further
						// level.
						lastIndex = GameRules.GetInstance().__ne52a17ac92fe77c8d553d5a4() - 1;
						// This finds the first level whose next value exceeds the start exp,
						// stopping at lastIndex. For example, with values 0, 100 and 250 and a
						// start of 180, stepIndex stops at 1.
						for (stepIndex = 0; stepIndex < lastIndex && GameRules.GetInstance().__n873003201bf934ec46e1bb3e(stepIndex + 1) <= generatorStart; stepIndex += 1)
						{
						}
						// The meter starts from the exp before.
						itemIndex = generatorStart;
						goto case 1;
					case 1:
						// As in RefreshPanel, a span of 0 or below (past the last level) counts as 1.
						loopIndex = GameRules.GetInstance().__n873003201bf934ec46e1bb3e(stepIndex);
						pageIndex = Math.Max(GameRules.GetInstance().__n873003201bf934ec46e1bb3e(stepIndex + 1) - loopIndex, 1);
						((JMeter) panel.m_pVipExpMeter).__n907fc8ee5625eb4ce539e155((float)pageIndex);
						((JMeter) panel.m_pVipExpMeter).__ne707bb0255363ce4af4d59c8((float)(itemIndex - loopIndex), 0f);
						// Below the last level the target is capped at the end of this level's
						// span. Continuing the example with an end of 300, loopIndex is 100 and
						// pageIndex is 150, so the meter is set to 80 and animated to 150 as
						// itemIndex becomes 250.
						itemIndex = (stepIndex < lastIndex) ? Math.Min(generatorEnd, loopIndex + pageIndex) : generatorEnd;
						((JMeter) panel.m_pVipExpMeter).__ne707bb0255363ce4af4d59c8((float)Math.Min(itemIndex - loopIndex, pageIndex), 0.5f);
						// The start time is saved so state 2 can wait out the meter's 0.5 second
						// animation.
						startTime = Time.time;
						goto case 2;
					case 2:
						// Each step before 0.5 seconds have passed yields null and resumes in
						// state 2.
						elapsedTime = Time.time - startTime;
						if (elapsedTime < 0.5f)
						{
							return Yield(2, null);
						}
						// When the target stayed inside the span, or at the last level, the panel
						// shrinks back and the enumerator ends. Reaching 250 equals 100+150, so
						// the example goes on to level 2.
						if (stepIndex >= lastIndex || itemIndex < loopIndex + pageIndex)
						{
							panel.HandleAction("exp");
							break;
						}
						// The level-up message shows stepIndex+1, so in the example the player
						// sees 3. The meter then resumes in state 1 with loopIndex 250 and
						// animates from 0 to 50 for the end value of 300.
						stepIndex += 1;
						rewardData = new Dictionary<string, object>();
						rewardData["vip_lv"] = stepIndex;
						statusContext = new StatusContext();
						DFOverlay.GetInstance().PlayFireworks();
						DFOverlay.GetInstance().ShowStatusMessage("{0}", new string[] { (stepIndex + 1).ToString() }, rewardData, new VoidCallback(new StatusUpdateHandler(statusContext).ApplyStatusUpdate));
						goto case 3;
					case 3:
						// Each step yields null until the message's callback sets the flag.
						if (!statusContext.isEnabled)
						{
							return Yield(3, null);
						}
						goto case 1;
				}
				return false;
			}
		}
	}
}
