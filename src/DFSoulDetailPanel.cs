/*
 * Runs a soul's detail screen: a main panel with the soul's data and its sell, lock, power-up and
 * boost buttons, and a sub panel that shows one power-up view at a time (level-up, evolve or
 * boost). Button presses open DFOverlay dialogs, send DFNetwork requests and handle the replies in
 * callbacks, which apply the response to GameSession, refresh the lobby through _lobbyMaster and
 * redraw. Boosting runs locally: each tap raises the soul's boost level and spends from a local
 * gold budget, and the levels gathered since oldLevel_ are sent in batches by PollPendingRequest
 * or when the boost view closes. InitializeViews must run before anything else, and SetLobbyMaster
 * and ShowSoul before any button action, since most methods use _lobbyMaster and
 * _servantBattleData without a null check.
 */
using Core;
using UnityEngine;
using System;
using System.Collections;
using Boo.Lang;

[Serializable]
public partial class DFSoulDetailPanel : JObject
{
	/// <summary>
	/// The soul on screen. SetMainSoulData stores it, and nearly every action, view and reply
	/// handler below reads it.
	/// </summary>
	private WaveRecord _servantBattleData;
	/// <summary>
	/// Set by SetLobbyMaster. It suspends and resumes the lobby around the sub views, opens and
	/// cancels the level-up and evolve requests, and redraws the lobby after each applied reply.
	/// </summary>
	private DFLobbyMaster _lobbyMaster;
	/// <summary>
	/// The two halves of the screen. Each transition stops the tweens on both before it sets tints,
	/// visibility or a new animation, so an old tween can't overwrite the new state.
	/// </summary>
	private JObject _mainPanel;
	private JObject _mainSoulPanel;
	private DFMonsterSoulStat _mainSoulStat;
	private JDynamicText _mainSoulName;
	private DFMonsterSoul _mainSoul;
	/// <summary>
	/// Opens the level-up or evolve view through OpenEvolveView; _mainExpValueText is the label
	/// inside it.
	/// </summary>
	private DFButton2 _mainPowerUp;
	private JDynamicText _mainExpValueText;
	private DFButton2 _simpleSellButton;
	/// <summary>
	/// Opens the release status dialog through ShowReleaseStatus; _unlockButton (below) opens the
	/// boost view through PrintMainSoulPowerInfo.
	/// </summary>
	private DFButton2 _lockButton;
	private DFButton2 _unlockButton;
	private JObject subPanel;
	private JObject _subSoulPanel;
	private DFMonsterSoul _subSoul;
	private JDynamicText _subSoulName;
	private DFMonsterSoulStat _subSoulStat;
	private JDynamicText _subLeftValue;
	private JDynamicText _subRightValue;
	private DFButton2 _subPowerUp;
	private JDynamicText _subExpValueText;
	private JDynamicText _subGrowthValueText;
	/// <summary>
	/// Set from AssemblyLoader values on several transitions and returned by ReadBusyFlag, which
	/// OpenEvolveView hands to the lobby master's Suspend.
	/// </summary>
	private bool tweenComplete;
	private JDynamicText _subLvText;
	/// <summary>
	/// Effect objects that LoadViewObjects spawns and ReleaseViewObjects hands back. Every use
	/// checks them first, so they can be absent.
	/// </summary>
	private UnityEngine.GameObject _mainHitImage;
	private UnityEngine.GameObject _mainDisableImage;
	/// <summary>
	/// A pool of boost-tap effects, used in turn by boost level modulo the pool's length.
	/// </summary>
	private UnityEngine.GameObject[] _mainHitFadeOutImages;
	private DFPartyHPMeter _subMeter;
	private int _successCount = 0;
	/// <summary>
	/// Time (realtimeSinceStartup) of the last boost tap or the last applied boost reply.
	/// PollPendingRequest waits RequestInterval seconds after it, so a batch goes out only after a
	/// pause in tapping.
	/// </summary>
	private float _waitOnExceptionComplete = 0;
	/// <summary>
	/// Boost level the server last reported, or the level when the boost view opened. Current boost
	/// level minus this is the number of taps not yet sent.
	/// </summary>
	private int oldLevel_ = 0;
	/// <summary>
	/// Local gold budget for the boost session. It is taken from GameSession's gold when the cost
	/// table is built and lowered on each tap, so a tap needn't wait for a reply.
	/// </summary>
	private int remainHp_ = 0;
	/// <summary>
	/// PollPendingRequest sends only while this is false. It is set from an AssemblyLoader value
	/// before each batch send and again after each applied boost reply.
	/// </summary>
	private bool _powering_stackCheck = false;
	/// <summary>
	/// Boost cost per boost level, indexed by the current boost level. Null means UpdatePowerUpInfo
	/// builds it again on its next call and resets the budget and baseline with it.
	/// </summary>
	private int[] _oldExp = null;

	/// <summary>
	/// A ScriptLoader key naming the view in the sub panel. PollPendingRequest, OnPanelOpened and
	/// ReloadSprites compare it with the key UpdatePowerUpInfo sets to tell whether the boost view
	/// is up.
	/// </summary>
	private string powerMode;

	/// <summary>
	/// Written by SetLocked and compared in ApplySoul to decide whether the main buttons are
	/// enabled.
	/// </summary>
	private bool animating_ = false;

	/// <summary>
	/// Seconds of quiet after the last tap or reply before PollPendingRequest may send a batch.
	/// </summary>
	[NonSerialized]
	private static float RequestInterval = AssemblyLoader.GetFloat(205533);
	/// <summary>
	/// Smallest number of unsent boost levels that PollPendingRequest will send as one batch.
	/// </summary>
	[NonSerialized]
	private static int RequestBatchSize = AssemblyLoader.GetInt(205537);


	/// <summary>
	/// Resolves the child views by ScriptLoader keys and wires the button callbacks. A child that
	/// isn't found leaves its field null, and the failure shows up later as a
	/// NullReferenceException; a child of another type throws InvalidCastException here.
	/// </summary>
	public override void InitializeViews()
	{
		this._mainPanel = FindChild(ScriptLoader.GetString(235798));
		this._mainSoulPanel = this._mainPanel.FindChild(ScriptLoader.GetString(235819));
		// The soul picture and the stat view sit under the same container key; the stat view is
		// that container's child with the same key again.
		this._mainSoul = (DFMonsterSoul)this._mainSoulPanel.FindChild(ScriptLoader.GetString(193622)).FindChild(ScriptLoader.GetString(141420));
		this._mainSoulName = (JDynamicText)this._mainSoulPanel.FindChild(ScriptLoader.GetString(1837));
		this._mainSoulStat = (DFMonsterSoulStat)this._mainSoulPanel.FindChild(ScriptLoader.GetString(193622)).FindChild(ScriptLoader.GetString(193622));
		this._mainPowerUp = (DFButton2)this._mainSoulPanel.FindChild(ScriptLoader.GetString(209859));
		this._mainExpValueText = (JDynamicText)((JObject)this._mainPowerUp).FindChild(ScriptLoader.GetString(10237));
		this._simpleSellButton = (DFButton2)this._mainSoulPanel.FindChild(ScriptLoader.GetString(161572));
		this._lockButton = (DFButton2)this._mainSoulPanel.FindChild(ScriptLoader.GetString(235844));
		// Each button's click goes to one method: power-up to OpenEvolveView, sell to
		// ShowSacrificeDialog, lock to ShowReleaseStatus.
		this._mainPowerUp.SetClickCallback(new CompilerGenerated.VoidCallback(OpenEvolveView));
		this._simpleSellButton.SetClickCallback(new CompilerGenerated.VoidCallback(ShowSacrificeDialog));
		this._lockButton.SetClickCallback(new CompilerGenerated.VoidCallback(ShowReleaseStatus));
		this.subPanel = FindChild(ScriptLoader.GetString(144323));
		// The sub soul panel mirrors the main one, with a level label, a meter, the left and right
		// value labels and its own power-up button.
		JObject subSoulPanel = this.subPanel.FindChild(ScriptLoader.GetString(235873));
		this._subSoulPanel = subSoulPanel;
		this._subSoul = (DFMonsterSoul)subSoulPanel.FindChild(ScriptLoader.GetString(193622)).FindChild(ScriptLoader.GetString(141420));
		this._subSoulName = (JDynamicText)subSoulPanel.FindChild(ScriptLoader.GetString(1837));
		this._subSoulStat = (DFMonsterSoulStat)subSoulPanel.FindChild(ScriptLoader.GetString(193622)).FindChild(ScriptLoader.GetString(193622));
		// FindDescendant searches below direct children, unlike the FindChild lookups around it.
		this._subLvText = (JDynamicText)subSoulPanel.FindDescendant(ScriptLoader.GetString(235898));
		this._subMeter = (DFPartyHPMeter)subSoulPanel.FindChild(ScriptLoader.GetString(235933));
		this._subPowerUp = (DFButton2)subSoulPanel.FindChild(ScriptLoader.GetString(209859));
		this._subExpValueText = (JDynamicText)((JObject)this._subPowerUp).FindChild(ScriptLoader.GetString(10237));
		this._subGrowthValueText = (JDynamicText)((JObject)this._subPowerUp).FindDescendant(ScriptLoader.GetString(141355));
		this._subLeftValue = (JDynamicText)subSoulPanel.FindChild(ScriptLoader.GetString(235976));
		this._subRightValue = (JDynamicText)subSoulPanel.FindChild(ScriptLoader.GetString(17360));
		// The unlock button sits on the main soul panel but opens the boost view in the sub panel.
		this._unlockButton = (DFButton2)this._mainSoulPanel.FindChild(ScriptLoader.GetString(235987));
		this._unlockButton.SetClickCallback(new CompilerGenerated.VoidCallback(PrintMainSoulPowerInfo));
		// Cleared so the first UpdatePowerUpInfo builds the boost cost table and resets the
		// budget.
		this._oldExp = null;
	}

	/// <summary>
	/// Stores the flag only; the main buttons take it on the next ApplySoul.
	/// </summary>
	public override void SetLocked(bool locked)
	{
		this.animating_ = locked;
	}

	/// <summary>
	/// Resets tweenComplete and the two panels' visibility and tint from AssemblyLoader values,
	/// fills the main panel through ApplySoul, and only then sets this panel's own visibility, so
	/// its contents are already drawn.
	/// </summary>
	public virtual void ShowSoul(WaveRecord soul_)
	{
		this.tweenComplete = AssemblyLoader.GetInt(204501) != 0;
		this._mainPanel.SetShown(AssemblyLoader.GetInt(204505) != 0);
		this._mainPanel.SetTint(new UnityEngine.Vector4(AssemblyLoader.GetInt(204509), AssemblyLoader.GetInt(204513), AssemblyLoader.GetInt(204517), AssemblyLoader.GetInt(204521)));
		this.subPanel.SetShown(AssemblyLoader.GetInt(204525) != 0);
		ApplySoul(soul_);
		SetShown(AssemblyLoader.GetInt(204529) != 0);
		NullSettings.LogScreen(null);
	}

	/// <summary>
	/// Draws the soul into the main panel, then chooses which buttons show and whether they are
	/// enabled.
	/// </summary>
	private void ApplySoul(WaveRecord soul_)
	{
		SetMainSoulData(soul_);
		// An equipped soul gets a different show/hide pair for the lock and sell buttons than one
		// that isn't equipped.
		System.Collections.Generic.List<WaveRecord> equipped = GameSession.Instance().GetEquippedSouls();
		if (!equipped.Contains(soul_))
		{
			((JObject)this._lockButton).SetShown(AssemblyLoader.GetInt(204533) != 0);
			((JObject)this._simpleSellButton).SetShown(AssemblyLoader.GetInt(204537) != 0);
		}
		else
		{
			((JObject)this._lockButton).SetShown(AssemblyLoader.GetInt(204541) != 0);
			((JObject)this._simpleSellButton).SetShown(AssemblyLoader.GetInt(204545) != 0);
		}

		// The unlock (boost) button's visibility depends on the soul being awakened and its rarity
		// reaching a threshold read from AssemblyLoader.
		if (soul_.GetRarity() >= AssemblyLoader.GetInt(204549) && soul_.IsAwakened())
		{
			((JObject)this._unlockButton).SetShown(AssemblyLoader.GetInt(204553) != 0);
		}
		else
		{
			((JObject)this._unlockButton).SetShown(AssemblyLoader.GetInt(204557) != 0);
		}

		((JObject)this._mainPowerUp).SetShown(AssemblyLoader.GetInt(204561) != 0);
		// Each button is enabled when animating_, as 0 or 1, equals its AssemblyLoader value, so
		// one SetLocked call switches them together.
		this._simpleSellButton.SetEnabled((this.animating_ ? 1 : 0) == AssemblyLoader.GetInt(204565));
		this._mainPowerUp.SetEnabled((this.animating_ ? 1 : 0) == AssemblyLoader.GetInt(204569));
		this._lockButton.SetEnabled((this.animating_ ? 1 : 0) == AssemblyLoader.GetInt(204573));
		this._unlockButton.SetEnabled((this.animating_ ? 1 : 0) == AssemblyLoader.GetInt(204577));
		// The price label is looked up under the sell button on each call, not cached.
		JDynamicText priceText = (JDynamicText)((JObject)this._simpleSellButton).FindChild(ScriptLoader.GetString(141355));
		priceText.SetText(soul_.GetPrice().ToString());
		SetTouchEnabled(AssemblyLoader.GetInt(204581) != 0);
	}

	public virtual void SetPanelShown()
	{
		SetShown(AssemblyLoader.GetInt(204585) != 0);
	}

	/// <summary>
	/// Makes the soul the current one and draws its picture, name and stats at its present level.
	/// </summary>
	private void SetMainSoulData(WaveRecord soul_)
	{
		this._servantBattleData = soul_;
		this._mainSoul.SetSoul(soul_);
		this._mainSoulName.SetText(soul_.GetName());
		this._mainSoulStat.SetSoulStat(soul_, soul_.GetLevel());
	}

	/// <summary>
	/// Ends the analytics screen if this panel is visible and stops both panels' tweens. For a
	/// matching state it replays an animation on the displayed panel, main checked first, and sets
	/// visibility when the animation finishes.
	/// </summary>
	public virtual void OnPanelOpened(string state)
	{
		if (visible_)
		{
			DFGA.Instance().EndScreen();
		}

		this._mainPanel.StopTweens();
		this.subPanel.StopTweens();
		if (state == ScriptLoader.GetString(20955))
		{
			if (this._mainPanel.IsDisplayed())
			{
				this._mainPanel.PlayAnimation((AnimationBase)new Message(ScriptLoader.GetString(5309)), AssemblyLoader.GetInt(204589), AssemblyLoader.GetInt(204593) != 0, new CompilerGenerated.VoidCallback(EnableMainView));
			}
			else if (this.subPanel.IsDisplayed())
			{
				this.subPanel.PlayAnimation((AnimationBase)new Message(ScriptLoader.GetString(5309)), AssemblyLoader.GetInt(204597), AssemblyLoader.GetInt(204601) != 0, new CompilerGenerated.VoidCallback(EnableSubView));
			}
		}

		// In boost mode with unsent taps, sends the current boost level. The overlay countdown
		// raised here is ticked by OnSelectionResult on success.
		if (this.powerMode == ScriptLoader.GetString(236032) && this.oldLevel_ != this._servantBattleData.GetBoostLevel())
		{
			DFOverlay.GetInstance().IncreaseCountdown();
			DFNetwork.Instance().RequestBoost(this._servantBattleData.GetSerial(), this._servantBattleData.GetId(), this._servantBattleData.GetBoostLevel(), DFNetwork.EXCEPTION_CB, new CompilerGenerated.ResultCallback(OnSelectionResult));
		}

		SetTouchEnabled(AssemblyLoader.GetInt(204605) != 0);
	}

	/// <summary>
	/// Like OnPanelOpened but without animation: resets tweenComplete and visibility, then flushes
	/// unsent boost taps without raising the countdown, since OnRefreshSoulResult doesn't tick it.
	/// </summary>
	public virtual void ReloadSprites(System.Collections.Generic.List<tk2dSpriteCollectionData> collections, System.Collections.Generic.List<tk2dSpriteAnimation> animations)
	{
		if (visible_)
		{
			DFGA.Instance().EndScreen();
		}

		this.tweenComplete = AssemblyLoader.GetInt(204609) != 0;
		SetShown(AssemblyLoader.GetInt(204613) != 0);
		if (this.powerMode == ScriptLoader.GetString(236032) && this.oldLevel_ != this._servantBattleData.GetBoostLevel())
		{
			DFNetwork.Instance().RequestBoost(this._servantBattleData.GetSerial(), this._servantBattleData.GetId(), this._servantBattleData.GetBoostLevel(), DFNetwork.EXCEPTION_CB, new CompilerGenerated.ResultCallback(OnRefreshSoulResult));
		}

		SetTouchEnabled(AssemblyLoader.GetInt(204617) != 0);
	}

	/// <summary>
	/// Returns the screen to its neutral state. powerMode gets the neutral key, so
	/// PollPendingRequest stops sending, and the main panel gets HiddenTint before its animation.
	/// </summary>
	public virtual void ResetView(string state)
	{
		this.powerMode = ScriptLoader.GetString(159711);
		this._mainPanel.StopTweens();
		this._mainPanel.SetTint(Message.HiddenTint);
		this._mainPanel.PlayAnimation((AnimationBase)new Message(ScriptLoader.GetString(116311)));
		this._mainPanel.SetShown(AssemblyLoader.GetInt(204621) != 0);
		this.subPanel.StopTweens();
		this.subPanel.SetShown(AssemblyLoader.GetInt(204625) != 0);
		SetShown(AssemblyLoader.GetInt(204629) != 0);
		// The main power-up label gets one text code at the rarity's maximum level and another
		// below it; the sub views use the same two codes.
		int maxLevel = GameRules.Instance().GetMaxLevel(this._servantBattleData.GetRarity());
		if (this._servantBattleData.GetLevel() == maxLevel)
		{
			this._mainExpValueText.SetCode(ScriptLoader.GetString(236063));
		}
		else
		{
			this._mainExpValueText.SetCode(ScriptLoader.GetString(236098));
		}

		// Starts the analytics screen that OnPanelOpened and ReloadSprites end.
		DFGA.Instance().TrackScreen(ScriptLoader.GetString(236137));
	}

	/// <summary>
	/// Switches to the level-up or evolve view: animates the main panel, shows the sub panel
	/// starting from HiddenTint and fills it through PrintMainSoulInfo. Suspend receives
	/// OnViewSoulEmpty, which restores the main panel, and ReadBusyFlag.
	/// </summary>
	private void OpenEvolveView()
	{
		this._mainPanel.StopTweens();
		this.subPanel.StopTweens();
		this._mainPanel.StopTweens();
		this._mainPanel.PlayAnimation((AnimationBase)new Message(ScriptLoader.GetString(5326)), AssemblyLoader.GetInt(204633), AssemblyLoader.GetInt(204637) != 0);
		this._mainPanel.SetShown(AssemblyLoader.GetInt(204641) != 0);
		this.subPanel.StopTweens();
		this.subPanel.SetTint(Message.HiddenTint);
		this.subPanel.PlayAnimation((AnimationBase)new Message(ScriptLoader.GetString(116311)));
		this.subPanel.SetShown(AssemblyLoader.GetInt(204645) != 0);
		PrintMainSoulInfo();
		this._lobbyMaster.Suspend(new CompilerGenerated.VoidCallback(OnViewSoulEmpty), new CompilerGenerated.BoolResultCallback(ReadBusyFlag));
		SetTouchEnabled(AssemblyLoader.GetInt(204649) != 0);
	}

	/// <summary>
	/// Fills the sub panel with one of three views, chosen by the soul's level and rarity. Each
	/// view sets powerMode, the preview picture, the power-up button, the cost and power labels and
	/// which extra views show.
	/// </summary>
	private void PrintMainSoulInfo()
	{
		WaveRecord soul = this._servantBattleData;
		int maxLevel = GameRules.Instance().GetMaxLevel(soul.GetRarity());
		((JObject)this._subMeter).SetShown(AssemblyLoader.GetInt(204653) != 0);
		// At the maximum level with rarity equal to the maximum rarity minus an AssemblyLoader
		// offset, there is nothing to buy: the preview is the soul itself and no click callback is
		// set.
		if (soul.GetLevel() == maxLevel && soul.GetRarity() == GameRules.Instance().GetMaxRarity() - AssemblyLoader.GetInt(204657))
		{
			this.powerMode = ScriptLoader.GetString(236162);
			this._subSoul.SetSoul(soul);
			this._subSoul.SetColor(new UnityEngine.Color(AssemblyLoader.GetInt(204661), AssemblyLoader.GetInt(204665), AssemblyLoader.GetInt(204669)));
			this._subPowerUp.SetEnabled(AssemblyLoader.GetInt(204673) != 0);
			this._subGrowthValueText.SetText(ScriptLoader.GetString(1526));
			((JObject)this._subLeftValue).SetShown(AssemblyLoader.GetInt(204677) != 0);
			this._subRightValue.SetCode(ScriptLoader.GetString(236169));
			((JObject)this._subRightValue).SetTint(new UnityEngine.Vector4(AssemblyLoader.GetFloat(204681), AssemblyLoader.GetInt(204685), AssemblyLoader.GetFloat(204689), AssemblyLoader.GetInt(204693)));
			((JObject)this._subRightValue).SetShown(AssemblyLoader.GetInt(204697) != 0);
			this._subExpValueText.SetCode(ScriptLoader.GetString(236098));
			this._subSoulStat.SetSoulStat(soul, soul.GetLevel(), AssemblyLoader.GetInt(204701) != 0);
			((JObject)this._subSoulStat).SetShown(AssemblyLoader.GetInt(204705) != 0);
			((JObject)this._subLvText).SetShown(AssemblyLoader.GetInt(204709) != 0);
		}
		else if (soul.GetLevel() == maxLevel)
		{
			// At the maximum level below that rarity, the view offers evolving. The preview is a
			// monster at the next rarity, and the cost comes from GetEvolveCost.
			this.powerMode = ScriptLoader.GetString(6764);
			// Powers are scaled by an AssemblyLoader factor and rounded for display. Mathf.Round
			// sends halves to the even number, so 12.5 gives 12 and 13.5 gives 14.
			int nextPower = (int)UnityEngine.Mathf.Round(GameRules.Instance().GetEvolvedPower(soul.GetRarity()) * AssemblyLoader.GetInt(204713));
			int currentPower = (int)UnityEngine.Mathf.Round(soul.GetPower() * AssemblyLoader.GetInt(204717));
			int cost = GameRules.Instance().GetEvolveCost(soul.GetRarity());
			// The cost label's color depends on whether live gold covers the cost. The boost view
			// compares against remainHp_ instead.
			if (cost > GameSession.Instance().GetGold())
			{
				this._subGrowthValueText.SetBaseColor(new UnityEngine.Color(AssemblyLoader.GetInt(204721), AssemblyLoader.GetInt(204725), AssemblyLoader.GetInt(204729)));
			}
			else
			{
				this._subGrowthValueText.SetBaseColor(new UnityEngine.Color(AssemblyLoader.GetInt(204733), AssemblyLoader.GetInt(204737), AssemblyLoader.GetInt(204741)));
			}

			this._subSoul.SetMonster(AssemblyLoader.GetInt(204745), soul.GetRarity() + AssemblyLoader.GetInt(204749));
			this._subPowerUp.SetEnabled(AssemblyLoader.GetInt(204753) != 0);
			this._subPowerUp.SetClickCallback(new CompilerGenerated.VoidCallback(ConfirmEvolve));
			this._subGrowthValueText.SetText(cost.ToString());
			((JObject)this._subLeftValue).SetShown(AssemblyLoader.GetInt(204757) != 0);
			((JObject)this._subLeftValue).SetTint(new UnityEngine.Vector4(AssemblyLoader.GetFloat(204761), AssemblyLoader.GetInt(204765), AssemblyLoader.GetFloat(204769), AssemblyLoader.GetInt(204773)));
			// The power text code gets two arguments: the next power and the current one.
			string[] args = new string[AssemblyLoader.GetInt(204777)];
			args[AssemblyLoader.GetInt(204781)] = nextPower.ToString();
			args[AssemblyLoader.GetInt(204785)] = currentPower.ToString();
			this._subLeftValue.SetCode(ScriptLoader.GetString(236226), args);
			((JObject)this._subRightValue).SetShown(AssemblyLoader.GetInt(204789) != 0);
			this._subExpValueText.SetCode(ScriptLoader.GetString(236063));
			((JObject)this._subSoulStat).SetShown(AssemblyLoader.GetInt(204793) != 0);
			((JObject)this._subLvText).SetShown(AssemblyLoader.GetInt(204797) != 0);
		}
		else
		{
			// Below the maximum level, the view offers a level-up. Entry GetLevel() in the
			// rarity's power table is the preview power, and the same index in the cost table is
			// the price. Both tables need an entry at that index, or the lookup throws.
			this.powerMode = ScriptLoader.GetString(236291);
			int nextPower = (int)UnityEngine.Mathf.Round(GameRules.Instance().GetLevelPowers(soul.GetRarity())[soul.GetLevel()] * AssemblyLoader.GetInt(204801));
			int currentPower = (int)UnityEngine.Mathf.Round(soul.GetPower() * AssemblyLoader.GetInt(204805));
			int cost = GameRules.Instance().GetLevelUpCosts(soul.GetRarity())[soul.GetLevel()];
			if (cost > GameSession.Instance().GetGold())
			{
				this._subGrowthValueText.SetBaseColor(new UnityEngine.Color(AssemblyLoader.GetInt(204809), AssemblyLoader.GetInt(204813), AssemblyLoader.GetInt(204817)));
			}
			else
			{
				this._subGrowthValueText.SetBaseColor(new UnityEngine.Color(AssemblyLoader.GetInt(204821), AssemblyLoader.GetInt(204825), AssemblyLoader.GetInt(204829)));
			}

			// The preview soul is drawn at its level plus an AssemblyLoader step.
			this._subSoul.SetSoul(soul, soul.GetLevel() + AssemblyLoader.GetInt(204833));
			this._subSoul.SetColor(new UnityEngine.Color(AssemblyLoader.GetInt(204837), AssemblyLoader.GetInt(204841), AssemblyLoader.GetInt(204845)));
			this._subPowerUp.SetEnabled(AssemblyLoader.GetInt(204849) != 0);
			this._subPowerUp.SetClickCallback(new CompilerGenerated.VoidCallback(ConfirmLevelUp));
			this._subGrowthValueText.SetText(cost.ToString());
			((JObject)this._subLeftValue).SetShown(AssemblyLoader.GetInt(204853) != 0);
			((JObject)this._subLeftValue).SetTint(new UnityEngine.Vector4(AssemblyLoader.GetFloat(204857), AssemblyLoader.GetInt(204861), AssemblyLoader.GetFloat(204865), AssemblyLoader.GetInt(204869)));
			string[] args = new string[AssemblyLoader.GetInt(204873)];
			args[AssemblyLoader.GetInt(204877)] = nextPower.ToString();
			args[AssemblyLoader.GetInt(204881)] = currentPower.ToString();
			this._subLeftValue.SetCode(ScriptLoader.GetString(236226), args);
			((JObject)this._subRightValue).SetShown(AssemblyLoader.GetInt(204885) != 0);
			this._subExpValueText.SetCode(ScriptLoader.GetString(236098));
			this._subSoulStat.SetSoulStat(soul, soul.GetLevel(), AssemblyLoader.GetInt(204889) != 0);
			((JObject)this._subSoulStat).SetShown(AssemblyLoader.GetInt(204893) != 0);
			((JObject)this._subLvText).SetShown(AssemblyLoader.GetInt(204897) != 0);
		}

		// All three views end by setting the name.
		this._subSoulName.SetText(soul.GetName());
	}

	/// <summary>
	/// Switches to the boost view. It records the boost level and time as the baseline, clears the
	/// cost table so UpdatePowerUpInfo rebuilds it and reloads the budget, then suspends the lobby
	/// with OnDetailOpened and OnPostAction as the callbacks that flush unsent taps.
	/// </summary>
	private void PrintMainSoulPowerInfo()
	{
		this._mainPanel.StopTweens();
		this.subPanel.StopTweens();
		this._mainPanel.StopTweens();
		this._mainPanel.PlayAnimation((AnimationBase)new Message(ScriptLoader.GetString(5326)), AssemblyLoader.GetInt(204901), AssemblyLoader.GetInt(204905) != 0);
		this._mainPanel.SetShown(AssemblyLoader.GetInt(204909) != 0);
		this.subPanel.StopTweens();
		this.subPanel.SetTint(Message.HiddenTint);
		this.subPanel.PlayAnimation((AnimationBase)new Message(ScriptLoader.GetString(116311)));
		this.subPanel.SetShown(AssemblyLoader.GetInt(204913) != 0);
		this.oldLevel_ = this._servantBattleData.GetBoostLevel();
		this._waitOnExceptionComplete = UnityEngine.Time.realtimeSinceStartup;
		this._oldExp = null;
		UpdatePowerUpInfo();
		this._lobbyMaster.Suspend(new CompilerGenerated.VoidCallback(OnDetailOpened), new CompilerGenerated.VoidCallback(OnPostAction));
		SetTouchEnabled(AssemblyLoader.GetInt(204917) != 0);
	}

	/// <summary>
	/// Draws the boost view, and it is redrawn after each tap and each final-step reply. Setting
	/// powerMode here is what arms PollPendingRequest.
	/// </summary>
	private void UpdatePowerUpInfo()
	{
		WaveRecord soul = this._servantBattleData;
		this.powerMode = ScriptLoader.GetString(236032);
		((JObject)this._subMeter).SetShown(AssemblyLoader.GetInt(204921) != 0);
		// The table is built once per session (while _oldExp is null) and only when the soul's
		// maximum boost level passes an AssemblyLoader threshold. Building it also resets the
		// baseline, the budget from live gold and the send flag.
		if (this._oldExp == null && soul.GetMaxBoostLevel() > AssemblyLoader.GetInt(204925))
		{
			this.oldLevel_ = soul.GetBoostLevel();
			this.remainHp_ = GameSession.Instance().GetGold();
			this._powering_stackCheck = AssemblyLoader.GetInt(204929) != 0;
			int maxBoost = soul.GetMaxBoostLevel();
			int baseCost = soul.GetBaseBoostCost();
			double costRate = soul.GetBoostCostRate();
			// One cost per boost level: baseCost times costRate to the level's power, rounded with
			// Math.Round's default half-to-even rule. With base 100 and rate 1.5 the costs run
			// 100, 150, 225, 338 (from 337.5), 506 (from 506.25).
			this._oldExp = new int[maxBoost];
			for (int i = AssemblyLoader.GetInt(204933); i < this._oldExp.Length; i += AssemblyLoader.GetInt(204941))
			{
				// When costRate equals an AssemblyLoader value, every level costs baseCost and
				// Math.Pow is skipped.
				if (costRate == AssemblyLoader.GetInt(204937))
				{
					this._oldExp[i] = baseCost;
				}
				else
				{
					this._oldExp[i] = (int)Math.Round(baseCost * Math.Pow(costRate, i));
				}
			}
		}

		// A soul with no boost levels gets a view with the soul unchanged, a localized label
		// passed to the text code and the boost stats, and no click callback.
		if (soul.GetMaxBoostLevel() == 0)
		{
			this._subSoul.SetSoul(soul, soul.GetLevel());
			this._subSoul.SetColor(new UnityEngine.Color(AssemblyLoader.GetInt(204945), AssemblyLoader.GetInt(204949), AssemblyLoader.GetInt(204953)));
			this._subPowerUp.SetEnabled(AssemblyLoader.GetInt(204957) != 0);
			this._subGrowthValueText.SetText(ScriptLoader.GetString(1526));
			string label = Localizer.Instance().Get(ScriptLoader.GetString(236306));
			((JObject)this._subLeftValue).SetTint(new UnityEngine.Vector4(AssemblyLoader.GetFloat(204961), AssemblyLoader.GetInt(204965), AssemblyLoader.GetFloat(204969), AssemblyLoader.GetInt(204973)));
			string[] args = new string[AssemblyLoader.GetInt(204977)];
			args[AssemblyLoader.GetInt(204981)] = label;
			this._subLeftValue.SetCode(ScriptLoader.GetString(236361), args);
			((JObject)this._subLeftValue).SetShown(AssemblyLoader.GetInt(204985) != 0);
			((JObject)this._subRightValue).SetShown(AssemblyLoader.GetInt(204989) != 0);
			this._subExpValueText.SetCode(ScriptLoader.GetString(236410));
			this._subSoulStat.SetBoostStat(soul);
			((JObject)this._subSoulStat).SetShown(AssemblyLoader.GetInt(204993) != 0);
			((JObject)this._subLvText).SetShown(AssemblyLoader.GetInt(204997) != 0);
			this._subSoulName.SetText(soul.GetName());
		}
		else
		{
			// Cost of the next tap. The boost level must be below the table's length, which is the
			// maximum boost level; BoostOnce hands the step that reaches the maximum to the server
			// instead of raising it locally.
			int cost = this._oldExp[soul.GetBoostLevel()];
			// Colored against the local budget, so the label tracks taps before any reply arrives.
			if (cost > this.remainHp_)
			{
				this._subGrowthValueText.SetBaseColor(new UnityEngine.Color(AssemblyLoader.GetInt(205001), AssemblyLoader.GetInt(205005), AssemblyLoader.GetInt(205009)));
			}
			else
			{
				this._subGrowthValueText.SetBaseColor(new UnityEngine.Color(AssemblyLoader.GetInt(205013), AssemblyLoader.GetInt(205017), AssemblyLoader.GetInt(205021)));
			}

			this._subSoul.SetSoul(soul, soul.GetLevel());
			this._subSoul.SetColor(new UnityEngine.Color(AssemblyLoader.GetInt(205025), AssemblyLoader.GetInt(205029), AssemblyLoader.GetInt(205033)));
			this._subPowerUp.SetEnabled(AssemblyLoader.GetInt(205037) != 0);
			// Each tap goes to BoostOnce; the button is wired again on every redraw.
			this._subPowerUp.SetClickCallback(new CompilerGenerated.VoidCallback(BoostOnce));
			this._subGrowthValueText.SetText(cost.ToString());
			((JObject)this._subLeftValue).SetTint(new UnityEngine.Vector4(AssemblyLoader.GetFloat(205041), AssemblyLoader.GetInt(205045), AssemblyLoader.GetFloat(205049), AssemblyLoader.GetInt(205053)));
			// The left label shows the current and maximum boost level through the format string.
			this._subLeftValue.SetText(string.Format(ScriptLoader.GetString(236453), soul.GetBoostLevel(), soul.GetMaxBoostLevel()));
			((JObject)this._subLeftValue).SetShown(AssemblyLoader.GetInt(205057) != 0);
			((JObject)this._subRightValue).SetTint(new UnityEngine.Vector4(AssemblyLoader.GetFloat(205061), AssemblyLoader.GetInt(205065), AssemblyLoader.GetFloat(205069), AssemblyLoader.GetInt(205073)));
			this._subRightValue.SetCode(ScriptLoader.GetString(236468));
			((JObject)this._subRightValue).SetShown(AssemblyLoader.GetInt(205077) != 0);
			this._subExpValueText.SetCode(ScriptLoader.GetString(236410));
			this._subSoulStat.SetBoostStat(soul, AssemblyLoader.GetInt(205081) != 0);
			((JObject)this._subSoulStat).SetShown(AssemblyLoader.GetInt(205085) != 0);
			((JObject)this._subLvText).SetShown(AssemblyLoader.GetInt(205089) != 0);
			this._subSoulName.SetText(soul.GetName());
		}
	}

	/// <summary>
	/// Called with a frame time. It sends a batch in boost mode when the send flag is clear, the
	/// unsent taps reach RequestBatchSize and the last tap or reply is more than RequestInterval
	/// seconds old. Example: oldLevel_ 3 and boost level 8 make five unsent taps.
	/// </summary>
	public virtual void PollPendingRequest(float dt_)
	{
		if (this.powerMode == ScriptLoader.GetString(236032) && !this._powering_stackCheck
			&& this._servantBattleData.GetBoostLevel() - this.oldLevel_ >= RequestBatchSize
			&& !(UnityEngine.Time.realtimeSinceStartup - this._waitOnExceptionComplete <= RequestInterval))
		{
			// The flag is updated before sending so the next frames' checks see it. The request
			// carries the absolute boost level, so one request covers every tap since oldLevel_.
			this._powering_stackCheck = AssemblyLoader.GetInt(205093) != 0;
			DFNetwork.Instance().RequestBoost(this._servantBattleData.GetSerial(), this._servantBattleData.GetId(), this._servantBattleData.GetBoostLevel(), DFNetwork.EXCEPTION_CB, new CompilerGenerated.ResultCallback(OnSacrificeResult));
		}
	}

	public override void SetLobbyMaster(DFLobbyMaster lobbymaster)
	{
		this._lobbyMaster = lobbymaster;
	}

	/// <summary>
	/// Sells the current soul. An equipped soul only gets an info message. Otherwise the soul goes
	/// into a one-item selection, whose ids are sent and which SacrificeCallback prunes from the
	/// reply.
	/// </summary>
	private void RequestSacrifice()
	{
		SoulSelectionState selection = new SoulSelectionState();
		if (this._servantBattleData != null)
		{
			System.Collections.Generic.List<WaveRecord> equipped = GameSession.Instance().GetEquippedSouls();
			if (equipped.Contains(this._servantBattleData))
			{
				// The message's argument array is sized from AssemblyLoader and left with null
				// entries.
				DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.GetString(236521), new string[AssemblyLoader.GetInt(205097)], null);
			}
			else
			{
				selection.Souls = new System.Collections.Generic.List<WaveRecord>();
				selection.Souls.Add(this._servantBattleData);
				if (DFNetwork.Instance() != null)
				{
					// SacrificeCallback ticks the countdown raised here, on both success and
					// failure.
					DFOverlay.GetInstance().IncreaseCountdown();
					int[] ids = new int[selection.Souls.Count];
					for (int i = AssemblyLoader.GetInt(205101); i < selection.Souls.Count; i += AssemblyLoader.GetInt(205105))
					{
						ids[i] = selection.Souls[i].GetId();
					}

					DFNetwork.Instance().RequestSacrifice(ids, DFNetwork.EXCEPTION_YESNO_RESET, new CompilerGenerated.ResultCallback(new SacrificeCallback(this, selection).OnSacrificeResult));
				}
			}
		}
	}

	/// <summary>
	/// Finds the first level record whose soul list holds this soul. With none, an info message
	/// shows; otherwise the status dialog opens with ReloadDetail, ShowReleaseOrSacrifice and
	/// CloseOverlay as its three outcomes.
	/// </summary>
	private void ShowReleaseStatus()
	{
		LevelRecord owner = null;
		System.Collections.Generic.List<LevelRecord> levels = GameSession.Instance().GetUserData().GetLevels();
		foreach (LevelRecord level in levels)
		{
			if (level.GetSouls().Contains(this._servantBattleData))
			{
				owner = level;
				break;
			}
		}

		if (owner == null)
		{
			DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.GetString(19926), new string[AssemblyLoader.GetInt(205109)], null);
		}
		else
		{
			DFOverlay.GetInstance().ShowStatusResult(this._servantBattleData, new CompilerGenerated.BoolCallback(ReloadDetail), new CompilerGenerated.VoidCallback(ShowReleaseOrSacrifice), new CompilerGenerated.VoidCallback(CloseOverlay));
		}
	}

	/// <summary>
	/// Removes the soul from its owning record on the server. It finds the owner as
	/// ShowReleaseStatus does, checks crystals for the paid path, picks a mode key and sends the
	/// request with a ReleaseCallback carrying the owner's list.
	/// </summary>
	private void RequestRelease(bool isRelease, bool usePaid)
	{
		ReleaseState state = new ReleaseState();
		state.IsRelease = isRelease;
		LevelRecord owner = null;
		System.Collections.Generic.List<LevelRecord> levels = GameSession.Instance().GetUserData().GetLevels();
		foreach (LevelRecord level in levels)
		{
			if (level.GetSouls().Contains(this._servantBattleData))
			{
				owner = level;
				break;
			}
		}

		if (owner == null)
		{
			DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.GetString(19926), new string[AssemblyLoader.GetInt(205113)], null);
			return;
		}

		// ReleaseCallback removes the soul from this list once the server accepts.
		state.Groups = owner.GetSouls();
		// The paid path needs crystals of at least GetSacrificeCost for the rarity; short of that,
		// a hint shows and nothing is sent.
		if (usePaid)
		{
			int cost = GameRules.Instance().GetSacrificeCost(this._servantBattleData.GetRarity());
			if (GameSession.Instance().GetCrystals() < cost)
			{
				DFOverlay.GetInstance().ShowSecondHint();
				return;
			}
		}

		// Three mode keys: one when IsRelease is false, and for a release one each for paid and
		// free.
		string mode = ScriptLoader.GetString(236568);
		if (state.IsRelease)
		{
			if (usePaid)
			{
				mode = ScriptLoader.GetString(236585);
			}
			else
			{
				mode = ScriptLoader.GetString(236602);
			}
		}

		DFOverlay.GetInstance().IncreaseCountdown();
		DFNetwork.Instance().RequestRelease(owner.GetId(), this._servantBattleData.GetId(), mode, DFNetwork.EXCEPTION_YESNO_RESET, new CompilerGenerated.ResultCallback(new ReleaseCallback(state, this).OnReleaseResult));
	}

	/// <summary>
	/// Checks live gold against the level-up cost for the soul's rarity and level. Short gold shows
	/// a hint; otherwise a confirm dialog with name and cost leads to ConfirmFusionDialog and then
	/// RequestLevelUp.
	/// </summary>
	private void ConfirmLevelUp()
	{
		int cost = GameRules.Instance().GetLevelUpCost(this._servantBattleData.GetRarity(), this._servantBattleData.GetLevel());
		if (cost > GameSession.Instance().GetGold())
		{
			DFOverlay.GetInstance().ShowFirstHint();
		}
		else
		{
			DFOverlay overlay = DFOverlay.GetInstance();
			string message = ScriptLoader.GetString(236623);
			string[] args = new string[AssemblyLoader.GetInt(205117)];
			args[AssemblyLoader.GetInt(205121)] = this._servantBattleData.GetName();
			args[AssemblyLoader.GetInt(205125)] = cost.ToString();
			overlay.ShowConfirmMessage(message, args, new CompilerGenerated.VoidCallback(ConfirmFusionDialog), null);
		}
	}

	/// <summary>
	/// BeginRequest pairs with CancelRequest in OnReleaseResult when the request fails. The
	/// countdown is ticked on both paths there.
	/// </summary>
	private void RequestLevelUp()
	{
		this._lobbyMaster.BeginRequest();
		DFOverlay.GetInstance().IncreaseCountdown();
		DFNetwork.Instance().RequestUpgrade(this._servantBattleData.GetId(), DFNetwork.EXCEPTION_YESNO_RESET, new CompilerGenerated.ResultCallback(OnReleaseResult));
	}

	/// <summary>
	/// Same check as ConfirmLevelUp with the evolve cost; confirming goes through
	/// ConfirmSoulBoostDialog to RequestEvolve.
	/// </summary>
	private void ConfirmEvolve()
	{
		int cost = GameRules.Instance().GetEvolveCost(this._servantBattleData.GetRarity());
		if (cost > GameSession.Instance().GetGold())
		{
			DFOverlay.GetInstance().ShowFirstHint();
		}
		else
		{
			DFOverlay overlay = DFOverlay.GetInstance();
			string message = ScriptLoader.GetString(236678);
			string[] args = new string[AssemblyLoader.GetInt(205129)];
			args[AssemblyLoader.GetInt(205133)] = this._servantBattleData.GetName();
			args[AssemblyLoader.GetInt(205137)] = cost.ToString();
			overlay.ShowConfirmMessage(message, args, new CompilerGenerated.VoidCallback(ConfirmSoulBoostDialog), null);
		}
	}

	/// <summary>
	/// Sends the same upgrade request as RequestLevelUp; only the reply handler differs
	/// (OnAbsorbResult).
	/// </summary>
	private void RequestEvolve()
	{
		this._lobbyMaster.BeginRequest();
		DFOverlay.GetInstance().IncreaseCountdown();
		DFNetwork.Instance().RequestUpgrade(this._servantBattleData.GetId(), DFNetwork.EXCEPTION_YESNO_RESET, new CompilerGenerated.ResultCallback(OnAbsorbResult));
	}

	/// <summary>
	/// Handles one boost tap in one of three ways: a hint when the budget can't pay, a server
	/// request for the step that reaches the maximum, or a local increment.
	/// </summary>
	private void BoostOnce()
	{
		WaveRecord soul = this._servantBattleData;
		// Needs the cost table; UpdatePowerUpInfo builds it before this callback is wired.
		int cost = this._oldExp[soul.GetBoostLevel()];
		if (cost > this.remainHp_)
		{
			DFOverlay.GetInstance().ShowFirstHint();
		}
		else if (soul.GetBoostLevel() + AssemblyLoader.GetInt(205141) == soul.GetMaxBoostLevel())
		{
			this._powering_stackCheck = AssemblyLoader.GetInt(205145) != 0;
			DFOverlay.GetInstance().IncreaseCountdown();
			DFNetwork.Instance().RequestBoost(soul.GetSerial(), soul.GetId(), soul.GetBoostLevel() + AssemblyLoader.GetInt(205149), DFNetwork.EXCEPTION_CB, new CompilerGenerated.ResultCallback(OnEvolveResult));
		}
		else
		{
			// The local path: raise the level, spend the budget and restamp the time, which pushes
			// the next batch back until tapping pauses.
			soul.IncrementBoostLevel();
			this.remainHp_ -= cost;
			this._waitOnExceptionComplete = UnityEngine.Time.realtimeSinceStartup;
			this._lobbyMaster.SetLevel(this.remainHp_);
			if (this._mainHitFadeOutImages != null)
			{
				// Picks the effect in turn: with a pool of five, boost levels 7 and 12 both use
				// index 2. Empty or released slots are skipped.
				int index = soul.GetBoostLevel() % this._mainHitFadeOutImages.Length;
				if (this._mainHitFadeOutImages[index])
				{
					this._mainHitFadeOutImages[index].transform.position = this._subSoul.cachedTransform.position + new UnityEngine.Vector3(AssemblyLoader.GetInt(205153), AssemblyLoader.GetInt(205157), AssemblyLoader.GetFloat(205161));
					// The same off-and-on toggle as in PlayResultStep, here placed at the sub
					// soul's position plus an offset.
					this._mainHitFadeOutImages[index].SetActive(AssemblyLoader.GetInt(205165) != 0);
					this._mainHitFadeOutImages[index].SetActive(AssemblyLoader.GetInt(205169) != 0);
				}
			}

			// Redraws with the new level, the next cost and the new budget color.
			UpdatePowerUpInfo();
			DFAudioPlayer.Instance().PlaySound(ScriptLoader.GetString(14468));
		}
	}

	/// <summary>
	/// Runs the level-up result routine as a Unity coroutine on this panel.
	/// </summary>
	private void StartRefreshRoutine(bool shown)
	{
		StartCoroutine_Auto(CreateRefreshRoutine(shown));
	}

	/// <summary>
	/// A new RefreshRoutine enumerator each call, so each result starts at step 0.
	/// </summary>
	private System.Collections.IEnumerator CreateRefreshRoutine(bool shown)
	{
		return new RefreshRoutine(shown, this).GetEnumerator();
	}

	/// <summary>
	/// The evolve result routine, carrying the success flag and the new level.
	/// </summary>
	private System.Collections.IEnumerator CreateResultRoutine(bool shown, object result)
	{
		return new ResultRoutine(shown, result, this).GetEnumerator();
	}

	/// <summary>
	/// One step of the level-up's and the evolve's result routines: at step 0 the result plays on
	/// the panel, the hit image and the confirm sound when it took, the disabled image and the error
	/// sound when it failed (turning the image off and on replays it); a frame later, at step 1, the
	/// soul's view is drawn again for the soul the reply has updated. Returns whether the routine
	/// goes on.
	/// </summary>
	private bool PlayResultStep(int step, bool succeeded)
	{
		// Step 1 runs on the frame after the routine's single yield.
		if (step == 1)
		{
			PrintMainSoulInfo();
		}

		// Every step after 0 ends the routine, so it yields once.
		if (step != 0)
		{
			return false;
		}

		UnityEngine.GameObject image = succeeded ? this._mainHitImage : this._mainDisableImage;
		if (image)
		{
			image.SetActive(false);
			image.SetActive(true);
		}

		if (succeeded)
		{
			PlayConfirmSound();
		}
		else
		{
			PlayErrorSound();
		}

		return true;
	}

	/// <summary>
	/// Spawns the effect objects under this panel's transform: one hit image, one disabled image
	/// and five boost-tap effects in a pool sized from AssemblyLoader. Each object's active state
	/// is then set from AssemblyLoader values.
	/// </summary>
	public virtual void LoadViewObjects()
	{
		this._mainHitImage = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(172299), cachedTransform);
		this._mainDisableImage = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(172254), cachedTransform);
		UnityEngine.GameObject[] fadeOutImages = new UnityEngine.GameObject[AssemblyLoader.GetInt(205173)];
		fadeOutImages[AssemblyLoader.GetInt(205177)] = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(172344), cachedTransform);
		fadeOutImages[AssemblyLoader.GetInt(205181)] = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(172344), cachedTransform);
		fadeOutImages[AssemblyLoader.GetInt(205185)] = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(172344), cachedTransform);
		fadeOutImages[AssemblyLoader.GetInt(205189)] = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(172344), cachedTransform);
		fadeOutImages[AssemblyLoader.GetInt(205193)] = AnimationLibrary.Instance().Spawn(ScriptLoader.GetString(172344), cachedTransform);
		this._mainHitFadeOutImages = fadeOutImages;
		this._mainHitImage.SetActive(AssemblyLoader.GetInt(205197) != 0);
		this._mainDisableImage.SetActive(AssemblyLoader.GetInt(205201) != 0);
		for (int i = AssemblyLoader.GetInt(205205); i < this._mainHitFadeOutImages.Length; i += AssemblyLoader.GetInt(205213))
		{
			this._mainHitFadeOutImages[i].SetActive(AssemblyLoader.GetInt(205209) != 0);
		}
	}

	/// <summary>
	/// Hands each effect back to AnimationLibrary and clears the field or slot, so later null
	/// checks skip it.
	/// </summary>
	public virtual void ReleaseViewObjects()
	{
		// Unity's object test is false for null and for destroyed objects.
		if (this._mainHitImage)
		{
			AnimationLibrary.Instance().Release(this._mainHitImage, cachedTransform);
			this._mainHitImage = null;
		}

		if (this._mainDisableImage)
		{
			AnimationLibrary.Instance().Release(this._mainDisableImage, cachedTransform);
			this._mainDisableImage = null;
		}

		if (this._mainHitFadeOutImages != null)
		{
			// The pool array stays, holding only null slots.
			for (int i = AssemblyLoader.GetInt(205217); i < this._mainHitFadeOutImages.Length; i += AssemblyLoader.GetInt(205221))
			{
				AnimationLibrary.Instance().Release(this._mainHitFadeOutImages[i], cachedTransform);
				this._mainHitFadeOutImages[i] = null;
			}
		}
	}

	/// <summary>
	/// Asks for confirmation before selling, showing the name and price; OnSacrificeConfirmed
	/// closes the dialog and calls RequestSacrifice.
	/// </summary>
	internal void ShowSacrificeDialog()
	{
		DFOverlay overlay = DFOverlay.GetInstance();
		string message = ScriptLoader.GetString(236729);
		string[] args = new string[AssemblyLoader.GetInt(205225)];
		args[AssemblyLoader.GetInt(205229)] = this._servantBattleData.GetName();
		args[AssemblyLoader.GetInt(205233)] = this._servantBattleData.GetPrice().ToString();
		overlay.ShowConfirmMessage(message, args, new CompilerGenerated.VoidCallback(OnSacrificeConfirmed), null);
	}

	internal void OnSacrificeConfirmed()
	{
		DFOverlay.GetInstance().CloseMessage();
		RequestSacrifice();
	}

	/// <summary>
	/// Completion callbacks for the animations started in OnPanelOpened; each sets this panel's
	/// visibility from AssemblyLoader.
	/// </summary>
	internal void EnableMainView()
	{
		SetShown(AssemblyLoader.GetInt(205237) != 0);
	}

	internal void EnableSubView()
	{
		SetShown(AssemblyLoader.GetInt(205241) != 0);
	}

	/// <summary>
	/// Reply to the boost flush from OnPanelOpened. An error shows a message and resumes the lobby
	/// when it closes. Success applies the reply, ticks the countdown and takes the reply's boost
	/// level as the new baseline.
	/// </summary>
	internal void OnSelectionResult(object error_, int code_, System.Collections.Generic.Dictionary<string, object> data_)
	{
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(error_) || code_ != AssemblyLoader.GetInt(205245))
		{
			DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.Instance().GetErrorMessage(error_, data_), new string[AssemblyLoader.GetInt(205249)], new CompilerGenerated.VoidCallback(ResumeLobby));
		}
		else
		{
			GameSession.Instance().ApplyResponse(data_);
			this._lobbyMaster.RefreshDisplay();
			DFOverlay.GetInstance().TickCountdown();
			this._powering_stackCheck = AssemblyLoader.GetInt(205253) != 0;
			this._waitOnExceptionComplete = UnityEngine.Time.realtimeSinceStartup;
			// The reply must hold this key; a Dictionary indexer throws KeyNotFoundException when
			// a key is missing.
			this.oldLevel_ = NullSettings.ToInt(data_[ScriptLoader.GetString(164462)]);
		}
	}

	internal void ResumeLobby()
	{
		this._lobbyMaster.Resume();
	}

	/// <summary>
	/// Reply to the flush from ReloadSprites. It matches OnSelectionResult but leaves the countdown
	/// alone, since that flush didn't raise it.
	/// </summary>
	internal void OnRefreshSoulResult(object error_, int code_, System.Collections.Generic.Dictionary<string, object> data_)
	{
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(error_) || code_ != AssemblyLoader.GetInt(205257))
		{
			DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.Instance().GetErrorMessage(error_, data_), new string[AssemblyLoader.GetInt(205261)], new CompilerGenerated.VoidCallback(ResumeLobbyAfterError));
		}
		else
		{
			GameSession.Instance().ApplyResponse(data_);
			this._lobbyMaster.RefreshDisplay();
			this._powering_stackCheck = AssemblyLoader.GetInt(205265) != 0;
			this._waitOnExceptionComplete = UnityEngine.Time.realtimeSinceStartup;
			this.oldLevel_ = NullSettings.ToInt(data_[ScriptLoader.GetString(164462)]);
		}
	}

	internal void ResumeLobbyAfterError()
	{
		this._lobbyMaster.Resume();
	}

	/// <summary>
	/// Suspend callback from OpenEvolveView: brings back the main panel with ShownTint and its
	/// animation, plays the sub panel's animation, and redraws the main soul and the unlock
	/// button's visibility.
	/// </summary>
	internal void OnViewSoulEmpty()
	{
		this.tweenComplete = AssemblyLoader.GetInt(205269) != 0;
		this._mainPanel.StopTweens();
		this._mainPanel.SetTint(Message.ShownTint);
		this._mainPanel.SetShown(AssemblyLoader.GetInt(205273) != 0);
		this._mainPanel.PlayAnimation((AnimationBase)new Message(ScriptLoader.GetString(5349)));
		this.subPanel.StopTweens();
		this.subPanel.SetTint(new UnityEngine.Vector4(AssemblyLoader.GetInt(205277), AssemblyLoader.GetInt(205281), AssemblyLoader.GetInt(205285), AssemblyLoader.GetInt(205289)));
		this.subPanel.PlayAnimation((AnimationBase)new Message(ScriptLoader.GetString(5309)), AssemblyLoader.GetInt(205293), AssemblyLoader.GetInt(205297) != 0);
		SetMainSoulData(this._servantBattleData);
		if (this._servantBattleData.GetRarity() >= AssemblyLoader.GetInt(205301) && this._servantBattleData.IsAwakened())
		{
			((JObject)this._unlockButton).SetShown(AssemblyLoader.GetInt(205305) != 0);
		}
		else
		{
			((JObject)this._unlockButton).SetShown(AssemblyLoader.GetInt(205309) != 0);
		}
	}

	/// <summary>
	/// Stores an AssemblyLoader value in tweenComplete and returns it, so each call gives that same
	/// value.
	/// </summary>
	internal bool ReadBusyFlag()
	{
		this.tweenComplete = AssemblyLoader.GetInt(205313) != 0;
		return this.tweenComplete;
	}

	/// <summary>
	/// Suspend callback from PrintMainSoulPowerInfo. It restores the panels as OnViewSoulEmpty does
	/// and flushes unsent taps with a counted request. powerMode returns to neutral last, which
	/// stops PollPendingRequest.
	/// </summary>
	internal void OnDetailOpened()
	{
		this.tweenComplete = AssemblyLoader.GetInt(205317) != 0;
		this._mainPanel.StopTweens();
		this._mainPanel.SetTint(Message.ShownTint);
		this._mainPanel.SetShown(AssemblyLoader.GetInt(205321) != 0);
		this._mainPanel.PlayAnimation((AnimationBase)new Message(ScriptLoader.GetString(5349)));
		this.subPanel.StopTweens();
		this.subPanel.SetTint(new UnityEngine.Vector4(AssemblyLoader.GetInt(205325), AssemblyLoader.GetInt(205329), AssemblyLoader.GetInt(205333), AssemblyLoader.GetInt(205337)));
		this.subPanel.PlayAnimation((AnimationBase)new Message(ScriptLoader.GetString(5309)), AssemblyLoader.GetInt(205341), AssemblyLoader.GetInt(205345) != 0);
		if (this.oldLevel_ != this._servantBattleData.GetBoostLevel())
		{
			DFOverlay.GetInstance().IncreaseCountdown();
			DFNetwork.Instance().RequestBoost(this._servantBattleData.GetSerial(), this._servantBattleData.GetId(), this._servantBattleData.GetBoostLevel(), DFNetwork.EXCEPTION_CB, new CompilerGenerated.ResultCallback(OnRequestResult));
		}

		SetMainSoulData(this._servantBattleData);
		if (this._servantBattleData.GetRarity() >= AssemblyLoader.GetInt(205349) && this._servantBattleData.IsAwakened())
		{
			((JObject)this._unlockButton).SetShown(AssemblyLoader.GetInt(205353) != 0);
		}
		else
		{
			((JObject)this._unlockButton).SetShown(AssemblyLoader.GetInt(205357) != 0);
		}

		SetTouchEnabled(AssemblyLoader.GetInt(205361) != 0);
		this.powerMode = ScriptLoader.GetString(159711);
	}

	/// <summary>
	/// Reply to the flush in OnDetailOpened; same handling as OnSelectionResult, with its own
	/// resume callback.
	/// </summary>
	internal void OnRequestResult(object error_, int code_, System.Collections.Generic.Dictionary<string, object> data_)
	{
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(error_) || code_ != AssemblyLoader.GetInt(205365))
		{
			DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.Instance().GetErrorMessage(error_, data_), new string[AssemblyLoader.GetInt(205369)], new CompilerGenerated.VoidCallback(ResumeLobbyAfterFailure));
			return;
		}

		GameSession.Instance().ApplyResponse(data_);
		this._lobbyMaster.RefreshDisplay();
		DFOverlay.GetInstance().TickCountdown();
		this._powering_stackCheck = AssemblyLoader.GetInt(205373) != 0;
		this._waitOnExceptionComplete = UnityEngine.Time.realtimeSinceStartup;
		this.oldLevel_ = NullSettings.ToInt(data_[ScriptLoader.GetString(164462)]);
	}

	internal void ResumeLobbyAfterFailure()
	{
		this._lobbyMaster.Resume();
	}

	/// <summary>
	/// The other Suspend callback from PrintMainSoulPowerInfo: flushes unsent taps without the
	/// countdown, then returns to neutral mode.
	/// </summary>
	internal void OnPostAction()
	{
		this.tweenComplete = AssemblyLoader.GetInt(205377) != 0;
		if (this.oldLevel_ != this._servantBattleData.GetBoostLevel())
		{
			DFNetwork.Instance().RequestBoost(this._servantBattleData.GetSerial(), this._servantBattleData.GetId(), this._servantBattleData.GetBoostLevel(), DFNetwork.EXCEPTION_CB, new CompilerGenerated.ResultCallback(OnRefreshPollResult));
		}

		SetTouchEnabled(AssemblyLoader.GetInt(205381) != 0);
		this.powerMode = ScriptLoader.GetString(159711);
	}

	/// <summary>
	/// Errors are dropped without a message; success applies the reply and redraws the lobby.
	/// </summary>
	internal void OnRefreshPollResult(object error_, int code_, System.Collections.Generic.Dictionary<string, object> data_)
	{
		if (!(Boo.Lang.Runtime.RuntimeServices.ToBool(error_) || code_ != AssemblyLoader.GetInt(205385)))
		{
			GameSession.Instance().ApplyResponse(data_);
			this._lobbyMaster.RefreshDisplay();
		}
	}

	/// <summary>
	/// Reply to a PollPendingRequest batch. Success restores the send flag, the time and the
	/// baseline, but doesn't redraw the lobby or tick the countdown, matching the uncounted send.
	/// </summary>
	internal void OnSacrificeResult(object error_, int code_, System.Collections.Generic.Dictionary<string, object> data_)
	{
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(error_) || code_ != AssemblyLoader.GetInt(205389))
		{
			DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.Instance().GetErrorMessage(error_, data_), new string[AssemblyLoader.GetInt(205393)], new CompilerGenerated.VoidCallback(ResumeLobbyAfterPollError));
		}
		else
		{
			GameSession.Instance().ApplyResponse(data_);
			this._powering_stackCheck = AssemblyLoader.GetInt(205397) != 0;
			this._waitOnExceptionComplete = UnityEngine.Time.realtimeSinceStartup;
			this.oldLevel_ = NullSettings.ToInt(data_[ScriptLoader.GetString(164462)]);
		}
	}

	internal void ResumeLobbyAfterPollError()
	{
		this._lobbyMaster.Resume();
	}

	/// <summary>
	/// Completion callback for the sacrifice batch response: hides the overlay panels and resumes
	/// the lobby.
	/// </summary>
	internal void CloseOverlayAndResume()
	{
		DFOverlay.GetInstance().HideMessagePanels();
		this._lobbyMaster.Resume();
	}

	/// <summary>
	/// The status dialog's callback with a paid flag. It closes the status and releases with an
	/// AssemblyLoader IsRelease value.
	/// </summary>
	internal void ReloadDetail(bool usePaid)
	{
		DFOverlay.GetInstance().OnStatusClosed();
		RequestRelease(AssemblyLoader.GetInt(205401) != 0, usePaid);
	}

	/// <summary>
	/// At or above a rarity threshold the release first asks for confirmation with the soul's name;
	/// below it, it runs at once.
	/// </summary>
	internal void ShowReleaseOrSacrifice()
	{
		DFOverlay.GetInstance().OnStatusClosed();
		if (this._servantBattleData.GetRarity() >= AssemblyLoader.GetInt(205405))
		{
			DFOverlay overlay = DFOverlay.GetInstance();
			string message = ScriptLoader.GetString(236778);
			string[] args = new string[AssemblyLoader.GetInt(205409)];
			args[AssemblyLoader.GetInt(205413)] = this._servantBattleData.GetName();
			overlay.ShowConfirmMessage(message, args, new CompilerGenerated.VoidCallback(ConfirmReleaseDialog), null);
		}
		else
		{
			RequestRelease(AssemblyLoader.GetInt(205417) != 0, AssemblyLoader.GetInt(205421) != 0);
		}
	}

	internal void ConfirmReleaseDialog()
	{
		DFOverlay.GetInstance().CloseMessage();
		RequestRelease(AssemblyLoader.GetInt(205425) != 0, AssemblyLoader.GetInt(205429) != 0);
	}

	internal void CloseOverlay()
	{
		DFOverlay.GetInstance().OnStatusClosed();
	}

	internal void ConfirmFusionDialog()
	{
		DFOverlay.GetInstance().CloseMessage();
		RequestLevelUp();
	}

	/// <summary>
	/// Reply to RequestLevelUp. An error cancels the lobby request, ticks the countdown and shows
	/// the message. Success reads the reply's success flag, logs an analytics event and history,
	/// applies the reply, stores a cooldown when sent and starts the refresh routine with the flag.
	/// </summary>
	internal void OnReleaseResult(object error_, int code_, System.Collections.Generic.Dictionary<string, object> data_)
	{
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(error_) || code_ != AssemblyLoader.GetInt(205433))
		{
			this._lobbyMaster.CancelRequest();
			DFOverlay.GetInstance().TickCountdown();
			DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.Instance().GetErrorMessage(error_, data_), new string[AssemblyLoader.GetInt(205437)], null);
		}
		else
		{
			bool succeeded = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(data_[ScriptLoader.GetString(137984)]);
			if (succeeded)
			{
				DFGA.Instance().TrackEvent(ScriptLoader.GetString(236847), ScriptLoader.GetString(236856), this._servantBattleData.GetSerial().ToString(), this._servantBattleData.GetRarity());
			}
			else
			{
				DFGA.Instance().TrackEvent(ScriptLoader.GetString(236847), ScriptLoader.GetString(236887), this._servantBattleData.GetSerial().ToString(), this._servantBattleData.GetRarity());
			}

			GameSession.Instance().AddHistory(ScriptLoader.GetString(236918));
			GameSession.Instance().ApplyResponse(data_);
			// The cooldown key is optional; the soul's cooldown changes only when the reply holds
			// it.
			if (data_.ContainsKey(ScriptLoader.GetString(236943)))
			{
				this._servantBattleData.SetCooldown(NullSettings.ToLong(data_[ScriptLoader.GetString(236943)]));
			}

			this._lobbyMaster.RefreshDisplay();
			DFOverlay.GetInstance().TickCountdown();
			StartRefreshRoutine(succeeded);
		}
	}

	internal void ConfirmSoulBoostDialog()
	{
		DFOverlay.GetInstance().CloseMessage();
		RequestEvolve();
	}

	/// <summary>
	/// Reply to RequestEvolve. It works out success and the new level from the reply, logs and
	/// applies it and starts the result routine, then changes the soul only when the evolve took.
	/// </summary>
	internal void OnAbsorbResult(object error_, int code_, System.Collections.Generic.Dictionary<string, object> data_)
	{
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(error_) || code_ != AssemblyLoader.GetInt(205441))
		{
			this._lobbyMaster.CancelRequest();
			DFOverlay.GetInstance().TickCountdown();
			DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.Instance().GetErrorMessage(error_, data_), new string[AssemblyLoader.GetInt(205445)], null);
			return;
		}

		System.Collections.Generic.Dictionary<string, object> result = null;
		// Starts from an AssemblyLoader default and is replaced by the result dictionary's level
		// entry when present.
		int newLevel = AssemblyLoader.GetInt(205449);
		if (data_.ContainsKey(ScriptLoader.GetString(236972)))
		{
			result = data_[ScriptLoader.GetString(236972)] as System.Collections.Generic.Dictionary<string, object>;
		}

		bool succeeded = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(data_[ScriptLoader.GetString(137984)]);
		// A reply without a result dictionary, or with a new level below an AssemblyLoader
		// threshold, counts as a flag read from AssemblyLoader whatever its own success field
		// says.
		if (result == null)
		{
			succeeded = AssemblyLoader.GetInt(205453) != 0;
		}

		if (result != null && result.ContainsKey(ScriptLoader.GetString(22495)))
		{
			newLevel = NullSettings.ToInt(result[ScriptLoader.GetString(22495)]);
		}

		if (newLevel < AssemblyLoader.GetInt(205457))
		{
			succeeded = AssemblyLoader.GetInt(205461) != 0;
		}

		if (succeeded)
		{
			DFGA.Instance().TrackEvent(ScriptLoader.GetString(236847), ScriptLoader.GetString(236856), this._servantBattleData.GetSerial().ToString(), this._servantBattleData.GetRarity());
		}
		else
		{
			DFGA.Instance().TrackEvent(ScriptLoader.GetString(236847), ScriptLoader.GetString(236887), this._servantBattleData.GetSerial().ToString(), this._servantBattleData.GetRarity());
		}

		GameSession.Instance().AddHistory(ScriptLoader.GetString(236918));
		GameSession.Instance().ApplyResponse(data_);
		this._lobbyMaster.RefreshDisplay();
		DFOverlay.GetInstance().TickCountdown();
		StartCoroutine_Auto(CreateResultRoutine(succeeded, newLevel));
		// The soul's level, boost level and step change here; the routine's second step redraws
		// the evolve view with them a frame later.
		if (succeeded)
		{
			this._servantBattleData.SetLevel(newLevel);
			this._servantBattleData.SetBoostLevel(AssemblyLoader.GetInt(205465));
			this._servantBattleData.SetStep(AssemblyLoader.GetInt(205469));
			GameSession.Instance().UpdateSoul(this._servantBattleData);
			// At or above a rarity threshold, a command string with the new level is also sent to
			// the server.
			if (this._servantBattleData.GetRarity() >= AssemblyLoader.GetInt(205473))
			{
				DFNetwork.Instance().SendCommand(ScriptLoader.GetString(236997) + newLevel.ToString() + ScriptLoader.GetString(138277));
			}
		}

		if (data_.ContainsKey(ScriptLoader.GetString(236943)))
		{
			this._servantBattleData.SetCooldown(NullSettings.ToLong(data_[ScriptLoader.GetString(236943)]));
		}
	}

	/// <summary>
	/// Reply to the final boost step from BoostOnce. An error shows a message only. Success moves
	/// the soul to its next level, resets the baseline and clears the cost table, so the redraw
	/// builds new costs and reloads the budget from gold.
	/// </summary>
	internal void OnEvolveResult(object error_, int code_, System.Collections.Generic.Dictionary<string, object> data_)
	{
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(error_) || code_ != AssemblyLoader.GetInt(205477))
		{
			DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.Instance().GetErrorMessage(error_, data_), new string[AssemblyLoader.GetInt(205481)], null);
			return;
		}

		WaveRecord soul = this._servantBattleData;
		GameSession.Instance().ApplyResponse(data_);
		this._lobbyMaster.RefreshDisplay();
		DFOverlay.GetInstance().TickCountdown();
		// GetNextLevel is read after ApplyResponse, so it reflects the applied reply.
		soul.SetLevel(soul.GetNextLevel());
		soul.SetStep(AssemblyLoader.GetInt(205485));
		this._powering_stackCheck = AssemblyLoader.GetInt(205489) != 0;
		this._waitOnExceptionComplete = UnityEngine.Time.realtimeSinceStartup;
		this.oldLevel_ = NullSettings.ToInt(data_[ScriptLoader.GetString(164462)]);
		this._oldExp = null;
		if (this._mainHitFadeOutImages != null)
		{
			int index = soul.GetBoostLevel() % this._mainHitFadeOutImages.Length;
			if (this._mainHitFadeOutImages[index])
			{
				this._mainHitFadeOutImages[index].transform.position = this._subSoul.cachedTransform.position + new UnityEngine.Vector3(AssemblyLoader.GetInt(205493), AssemblyLoader.GetInt(205497), AssemblyLoader.GetFloat(205501));
				this._mainHitFadeOutImages[index].SetActive(AssemblyLoader.GetInt(205505) != 0);
				this._mainHitFadeOutImages[index].SetActive(AssemblyLoader.GetInt(205509) != 0);
			}
		}

		UpdatePowerUpInfo();
		// The localized skill name appears in the info message after the fireworks.
		string skillName = Localizer.Instance().Get(ScriptLoader.GetString(237060) + soul.GetSkillCode());
		DFFireWorks.Instance().Play(this, AssemblyLoader.GetFloat(205513));
		DFOverlay overlay = DFOverlay.GetInstance();
		string message = ScriptLoader.GetString(236361);
		string[] args = new string[AssemblyLoader.GetInt(205517)];
		args[AssemblyLoader.GetInt(205521)] = skillName;
		overlay.ShowInfoMessage(message, args, null);
	}

	/// <summary>
	/// The failure and success cues of the result routines; each plays an AssemblyLoader value
	/// through DFAudioPlayer.
	/// </summary>
	internal void PlayErrorSound()
	{
		DFAudioPlayer.Instance().PlayCue(AssemblyLoader.GetFloat(205525));
	}

	internal void PlayConfirmSound()
	{
		DFAudioPlayer.Instance().PlayCue(AssemblyLoader.GetFloat(205529));
	}

	/// <summary>
	/// Undoes a sacrifice flow: pops the lobby's callback, resumes the lobby and hides the overlay
	/// panels.
	/// </summary>
	internal void CancelSacrificeRoutine()
	{
		this._lobbyMaster.PopCallback();
		this._lobbyMaster.Resume();
		DFOverlay.GetInstance().HideMessagePanels();
	}

	/// <summary>
	/// The souls sent in one sale; SacrificeCallback removes those the server reports.
	/// </summary>
	[Serializable]
	internal sealed class SoulSelectionState
	{
		internal System.Collections.Generic.List<WaveRecord> Souls;
	}

	/// <summary>
	/// Ties a release request to the owning record's soul list and to whether it was a release.
	/// </summary>
	[Serializable]
	internal sealed class ReleaseState
	{
		internal System.Collections.Generic.List<WaveRecord> Groups;
		internal bool IsRelease;
	}

	/// <summary>
	/// Binds the panel and the sold souls to the sale's reply.
	/// </summary>
	[Serializable]
	internal sealed class SacrificeCallback
	{
		internal DFSoulDetailPanel Panel;
		internal SoulSelectionState Selection;

		public SacrificeCallback(DFSoulDetailPanel panel, SoulSelectionState selection)
		{
			Panel = panel;
			Selection = selection;
		}

		public void OnSacrificeResult(object error_, int code_, System.Collections.Generic.Dictionary<string, object> data_)
		{
			// Ticked first, so the countdown raised in RequestSacrifice falls on both outcomes.
			DFOverlay.GetInstance().TickCountdown();
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(error_) || code_ != AssemblyLoader.GetInt(205541))
			{
				DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.Instance().GetErrorMessage(error_, data_), new string[AssemblyLoader.GetInt(205545)], null);
				return;
			}

			GameSession.Instance().RecordEvent(ScriptLoader.GetString(237099));
			GameSession.Instance().ApplyResponse(data_);
			Panel._lobbyMaster.RefreshDisplay();
			DFGA.Instance().TrackEvent(ScriptLoader.GetString(236847), ScriptLoader.GetString(237118), string.Empty, AssemblyLoader.GetInt(205549));
			// The removed ids are coerced to int[] when the reply holds another form. Each id
			// removes its first matching soul from GameSession and the selection, and the break
			// keeps RemoveAt from skewing the scan. A missing key or failed coercion is logged and
			// the flow goes on.
			try
			{
				object value = data_[ScriptLoader.GetString(237127)];
				if (!(value is int[]))
				{
					value = Boo.Lang.Runtime.RuntimeServices.Coerce(value, typeof(int[]));
				}

				int[] removedIds = (int[])value;
				for (int i = AssemblyLoader.GetInt(205553); i < removedIds.Length; i += AssemblyLoader.GetInt(205565))
				{
					for (int j = AssemblyLoader.GetInt(205557); j < Selection.Souls.Count; j += AssemblyLoader.GetInt(205561))
					{
						if (removedIds[i] == Selection.Souls[j].GetId())
						{
							GameSession.Instance().RemoveSoul(Selection.Souls[j]);
							Selection.Souls.RemoveAt(j);
							break;
						}
					}
				}
			}
			catch (Exception e)
			{
				UnityEngine.Debug.LogWarning(e);
			}

			// Passes one reply value, under a new key, to the overlay's batch handler, which calls
			// CloseOverlayAndResume when done.
			System.Collections.Generic.Dictionary<string, object> batch = new System.Collections.Generic.Dictionary<string, object>();
			batch[ScriptLoader.GetString(9663)] = NullSettings.ToInt(data_[ScriptLoader.GetString(98683)]);
			DFOverlay.GetInstance().HandleBatchResponse(batch, ScriptLoader.GetString(21232), new CompilerGenerated.VoidCallback(Panel.CloseOverlayAndResume));
		}
	}

	/// <summary>
	/// Binds the release state and the panel to the release reply.
	/// </summary>
	[Serializable]
	internal sealed class ReleaseCallback
	{
		internal ReleaseState State;
		internal DFSoulDetailPanel Panel;

		public ReleaseCallback(ReleaseState state, DFSoulDetailPanel panel)
		{
			State = state;
			Panel = panel;
		}

		public void OnReleaseResult(object error_, int code_, System.Collections.Generic.Dictionary<string, object> data_)
		{
			// Ticks the countdown raised in RequestRelease, before the error check.
			DFOverlay.GetInstance().TickCountdown();
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(error_) || code_ != AssemblyLoader.GetInt(205569))
			{
				DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.Instance().GetErrorMessage(error_, data_), new string[AssemblyLoader.GetInt(205573)], null);
				return;
			}

			WaveRecord soul = Panel._servantBattleData;
			GameSession.Instance().ApplyResponse(data_);
			Panel._lobbyMaster.RefreshDisplay();
			// On success the soul leaves the owner's list, is archived when it was a release, and
			// the main panel is redrawn through ApplySoul before the lobby resumes.
			State.Groups.Remove(soul);
			if (State.IsRelease)
			{
				GameSession.Instance().ArchiveSoul(soul);
			}

			Panel.ApplySoul(Panel._servantBattleData);
			Panel._lobbyMaster.Resume();
		}
	}

	[Serializable]
	internal sealed partial class RefreshRoutine : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		/// <summary>
		/// The success flag passed to PlayResultStep at each step.
		/// </summary>
		internal bool IsShown;
		internal DFSoulDetailPanel Panel;

		public RefreshRoutine(bool isShown, DFSoulDetailPanel panel)
		{
			IsShown = isShown;
			Panel = panel;
		}

		/// <summary>
		/// Each call starts a new enumerator at step 0.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new RefreshRoutineEnumerator(IsShown, Panel);
		}

		[Serializable]
		internal sealed partial class RefreshRoutineEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Defaults to 0; MoveNext passes it to PlayResultStep and then increments it.
			/// </summary>
			internal int Step;
			internal bool IsShown;
			internal DFSoulDetailPanel Panel;

			public RefreshRoutineEnumerator(bool isShown, DFSoulDetailPanel panel)
			{
				IsShown = isShown;
				Panel = panel;
			}

			/// <summary>
			/// The level-up's result plays first; a frame later the level-up view is drawn again for
			/// the soul the reply has updated.
			/// </summary>
			public override bool MoveNext()
			{
				// Yield sets the current value to null, which Unity treats as waiting one frame,
				// and reports that the routine goes on.
				return Panel.PlayResultStep(Step++, IsShown) && Yield(1, null);
			}
		}
	}

	[Serializable]
	internal sealed partial class ResultRoutine : Boo.Lang.GenericGenerator<UnityEngine.Coroutine>
	{
		internal bool IsShown;
		/// <summary>
		/// The new level from OnAbsorbResult, boxed.
		/// </summary>
		internal object Result;
		internal DFSoulDetailPanel Panel;

		public ResultRoutine(bool isShown, object result, DFSoulDetailPanel panel)
		{
			IsShown = isShown;
			Result = result;
			Panel = panel;
		}

		public override System.Collections.Generic.IEnumerator<UnityEngine.Coroutine> GetEnumerator()
		{
			return new ResultRoutineEnumerator(IsShown, Result, Panel);
		}

		[Serializable]
		internal sealed partial class ResultRoutineEnumerator : Boo.Lang.GenericGeneratorEnumerator<UnityEngine.Coroutine>, System.Collections.IEnumerator
		{
			internal int Step;
			internal System.Collections.Generic.Dictionary<string, object> Response;
			internal bool IsShown;
			internal object Result;
			internal DFSoulDetailPanel Panel;

			public ResultRoutineEnumerator(bool isShown, object result, DFSoulDetailPanel panel)
			{
				IsShown = isShown;
				Result = result;
				Panel = panel;
			}

			/// <summary>
			/// The evolve's result plays at once, before OnAbsorbResult changes the soul; a frame
			/// later, the soul changed, the evolve view is drawn again for it.
			/// </summary>
			public override bool MoveNext()
			{
				// Same stepping as RefreshRoutine; the level in Result isn't passed on, since
				// PrintMainSoulInfo reads the updated soul.
				return Panel.PlayResultStep(Step++, IsShown) && Yield(1, null);
			}
		}
	}
}
