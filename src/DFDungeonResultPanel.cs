/*
 * Builds the dungeon result screen: CollectPendingRewards fills six reward slots, the misc value
 * lines, the party display and the exit buttons from a stage's reward data, and ApplyProgressState
 * shows a quest and achievement tier summary in the same views. InitializeViews, run through
 * Setup, must come before the display methods, because they all work on the view fields it
 * assigns. Rewards that CollectPendingRewards holds back are kept in rewardArr and
 * rewardCountDisplay, and their slots are shrunk to zero scale while the exit buttons stay hidden.
 * PlayResultSequence later reveals those rewards, grows their slots back one frame at a time and
 * restores the button visibility saved in the buttonState fields. Click callbacks are attached to
 * individual buttons through the Add...ClickHandler methods.
 */
using Boo.Lang.Runtime;
using Core;
using UnityEngine;

[System.Serializable]
public partial class DFDungeonResultPanel : JObject
{
	private DFDungeonMaster dfDungeonMaster;

	private JDynamicText UImiscTitle;

	private JObject UImisc1Panel;

	private JObject UImisc2Panel;

	private JObject UImisc3Panel;

	private JObject UImisc4Panel;

	private JObject UImisc5Panel;

	private JObject UImisc6Panel;

	private JDynamicText UImisc1Value;

	private JDynamicText UImisc2Value;

	private JDynamicText UImisc3Value;

	private JDynamicText UImisc4Value;

	private JDynamicText UImisc5Value;

	private JDynamicText UImisc6Value;

	/// <summary>
	/// Two party slots; partyCharacterLV and partyCharacterEXP hold the level and EXP texts for the
	/// same indexes, so the three arrays must stay the same length.
	/// </summary>
	private DFBoardCharacter[] partyCharacter;

	private JDynamicText[] partyCharacterLV;

	private JDynamicText[] partyCharacterEXP;

	private JDynamicText UIrankingText;

	private DFRewardItem[] rewardItems;

	private DFButton2 UIrewardButton;

	private DFButton2 UIreturnButton;

	private DFButton2 UItoTownButton;

	private DFButton2 UIventureButton;

	private DFButton2 UIventureSelectButton;

	private JObject UIventureStatus;

	private JDynamicText UIventureLV;

	/// <summary>
	/// Visibility that CollectPendingRewards chose for the venture, to-town, venture-select and
	/// reward buttons, in that order; RestoreButtonStates replays it once held-back rewards are
	/// revealed.
	/// </summary>
	private bool buttonState1;

	private bool buttonState2;

	private bool buttonState3;

	private bool buttonState4;

	/// <summary>
	/// Set to the index just below the lowest filled reward slot plus one, which equals the number
	/// of unused slots at the start of the array (6 slots with 2 filled gives 4).
	/// </summary>
	private int rewardCount;

	/// <summary>
	/// Index of the first slot kept for held-back rewards: the slot count minus the number held
	/// back, so 6 when nothing is held back.
	/// </summary>
	private int rewardCountDisplay;

	/// <summary>
	/// Item values held back by CollectPendingRewards, in the order they were met; null when none
	/// were held back.
	/// </summary>
	private int[] rewardArr;
	
	public DFDungeonResultPanel()
	{
		rewardCount = 0;
		rewardCountDisplay = 0;
	}
	
	public override void InitializeViews()
	{
		// Views are reached from the UImiscsPanel object; reward slots and ranking text go through
		// its UImisc3Panel object (jObject2) and the party views through its UImisc6Panel object
		// (jObject3).
		JObject jObject = __nf2b7ac36c085b4414e994c3a("UImiscsPanel");
		JObject jObject2 = jObject.__nf2b7ac36c085b4414e994c3a("UImisc3Panel");
		JObject jObject3 = jObject.__nf2b7ac36c085b4414e994c3a("UImisc6Panel");
		UImiscTitle = (JDynamicText)__nf2b7ac36c085b4414e994c3a("ResultLog").__nf2b7ac36c085b4414e994c3a("texITitle");
		// Six slots, UIitemRuby0 to UIitemRuby5; the fill order, the layout formulas and the
		// reveal code all take their bounds from this length.
		rewardItems = new DFRewardItem[6];
		for (int i = 0; i < rewardItems.Length; i++)
		{
			rewardItems[i] = (DFRewardItem)jObject2.__nf2b7ac36c085b4414e994c3a("UIitemRuby" + i);
		}
		UIrankingText = (JDynamicText)jObject2.__nf2b7ac36c085b4414e994c3a("texIRanking");
		// Panels 1, 2 and 6 are found under the names Exp, FairyKiss and Order, the others under
		// their field names; each panel's value text is its texIValue.
		UImisc1Panel = jObject.__nf2b7ac36c085b4414e994c3a("Exp");
		UImisc2Panel = jObject.__nf2b7ac36c085b4414e994c3a("FairyKiss");
		UImisc4Panel = jObject.__nf2b7ac36c085b4414e994c3a("UImisc4Panel");
		UImisc3Panel = jObject.__nf2b7ac36c085b4414e994c3a("UImisc3Panel");
		UImisc5Panel = jObject.__nf2b7ac36c085b4414e994c3a("UImisc5Panel");
		UImisc6Panel = jObject.__nf2b7ac36c085b4414e994c3a("Order");
		UImisc1Value = (JDynamicText)UImisc1Panel.__nf2b7ac36c085b4414e994c3a("texIValue");
		UImisc2Value = (JDynamicText)UImisc2Panel.__nf2b7ac36c085b4414e994c3a("texIValue");
		UImisc4Value = (JDynamicText)UImisc4Panel.__nf2b7ac36c085b4414e994c3a("texIValue");
		UImisc3Value = (JDynamicText)UImisc3Panel.__nf2b7ac36c085b4414e994c3a("texIValue");
		UImisc5Value = (JDynamicText)UImisc5Panel.__nf2b7ac36c085b4414e994c3a("texIValue");
		UImisc6Value = (JDynamicText)UImisc6Panel.__nf2b7ac36c085b4414e994c3a("texIValue");
		UIreturnButton = (DFButton2)jObject.__nf2b7ac36c085b4414e994c3a("UIreturnButton");
		UIventureButton = (DFButton2)jObject.__nf2b7ac36c085b4414e994c3a("UIventureButton");
		UIventureSelectButton = (DFButton2)jObject.__nf2b7ac36c085b4414e994c3a("UIventureSelectButton");
		UItoTownButton = (DFButton2)jObject.__nf2b7ac36c085b4414e994c3a("UItoTownButton");
		UIrewardButton = (DFButton2)jObject.__nf2b7ac36c085b4414e994c3a("UIrewardButton");
		UIventureStatus = UIrewardButton.__nf2b7ac36c085b4414e994c3a("UIventureStatus");
		UIventureLV = (JDynamicText)UIrewardButton.__n25537ca1b3e6d7e7066c7690("texIventureLV");
		// Two party entries, found as UIparty0/1, UIIparty0/1 and Exp0/1 under jObject3.
		partyCharacter = new DFBoardCharacter[2];
		partyCharacterLV = new JDynamicText[2];
		partyCharacterEXP = new JDynamicText[2];
		for (int i = 0; i < partyCharacter.Length; i++)
		{
			partyCharacter[i] = (DFBoardCharacter)jObject3.__nf2b7ac36c085b4414e994c3a("UIparty" + i);
			partyCharacterLV[i] = (JDynamicText)jObject3.__nf2b7ac36c085b4414e994c3a("UIIparty" + i);
			partyCharacterEXP[i] = (JDynamicText)jObject3.__nf2b7ac36c085b4414e994c3a("Exp" + i);
		}
		__nee9040f65c341855e070ff43(true);
	}
	
	/// <summary>
	/// The panel binds its views when it wakes, before the dungeon master adds its click handlers.
	/// </summary>
	public override void Setup()
	{
		InitializeViews();
	}

	public virtual void SetDungeonMaster(DFDungeonMaster _dfdungeonmaster)
	{
		dfDungeonMaster = _dfdungeonmaster;
	}
	
	/// <summary>
	/// Fills slots from the highest index downward, lays out the filled ones, computes party EXP
	/// gains and picks the exit buttons. Returns null, a one-element array or rewardArr, chosen at
	/// the end of the method.
	/// </summary>
	public virtual int[] CollectPendingRewards(StageData _dateRange)
	{
		int num = 0;
		int num4 = 0;
		System.Collections.Generic.List<int> list = default(System.Collections.Generic.List<int>);
		// Resets the screen first: all six misc panels shown, ranking set to "NoResults" in red,
		// title "Adventurer" in gold, and every slot hidden and reset with a zero offset, so a
		// null _dateRange leaves these views in this default state.
		UImisc1Panel.__naa885d1d2fc9879a4af1d726(true);
		UImisc2Panel.__naa885d1d2fc9879a4af1d726(true);
		UImisc4Panel.__naa885d1d2fc9879a4af1d726(true);
		UImisc3Panel.__naa885d1d2fc9879a4af1d726(true);
		UImisc5Panel.__naa885d1d2fc9879a4af1d726(true);
		UImisc6Panel.__naa885d1d2fc9879a4af1d726(true);
		UIrankingText.SetCode("NoResults");
		UIrankingText.SetBaseColor(new Color(1f, 0.2f, 0.2f));
		UImiscTitle.SetCode("Adventurer");
		UImiscTitle.SetBaseColor(new Color(1f, 0.843137264f, 0f));
		for (int i = 0; i < rewardItems.Length; i++)
		{
			rewardItems[i].__naa885d1d2fc9879a4af1d726(false);
			rewardItems[i].__n7f5465b4bea12e7c94f8ff2e();
			rewardItems[i].__n05565904fe65aa6c49626e54(new Vector2(0f, 0f));
		}
		// Set once an Equipment key takes a slot; afterwards materials are no longer held back and
		// the method returns null.
		bool equipmentFound = false;
		if (_dateRange != null)
		{
			var _temp = _dateRange.__nf5ced90fd1be73a76a863237();
			System.Collections.Generic.List<string> list2 = new System.Collections.Generic.List<string>();
			num = 0;
			// A missing key counts as 0; num keeps the Exp value for the party EXP calculation
			// further down.
			if (_temp.ContainsKey("Exp"))
			{
				num = NullSettings.ToInt(_temp["Exp"]);
			}
			int num2 = 0;
			if (_temp.ContainsKey("FairyKiss"))
			{
				num2 = NullSettings.ToInt(_temp["FairyKiss"]);
			}
			int num3 = 0;
			if (_temp.ContainsKey("Reproduction"))
			{
				num3 = NullSettings.ToInt(_temp["Reproduction"]);
			}
			UImisc1Value.SetArgs(new string[] { num.ToString() });
			UImisc2Value.SetText(num2.ToString());
			UImisc4Value.SetText(num3.ToString());
			UImisc3Value.SetText("999,999,999");
			// num4 is the next free slot, starting at 5 and falling by one per placed reward; -1
			// means all slots are full. Example: three rewards placed leave num4 at 2 and slots 3
			// to 5 filled.
			num4 = rewardItems.Length - 1;
			list = new System.Collections.Generic.List<int>();
			// The Material entry from GameDataCache takes the first slot only under these
			// conditions. When the TouchInput check is false its value is held back in list and
			// the slot shows empty, otherwise the item is shown at once.
			if (_dateRange.__ne707bb0255363ce4af4d59c8() && !GameSession.GetInstance().__nd8c50d6282a1ba47f0a23430(_dateRange.__n4bf5122f344554c53bde2ebb()) && num4 >= 0)
			{
				if (!TouchInput.__n01ba4719c80b6fe911b091a7())
				{
					list.Add(GameDataCache.GetInstance().__nbd4fc42a21f1f860a1030e6e("Material").__nffe679bb831c95b67dc17819());
					rewardItems[num4].ShowEmpty();
				}
				else
				{
					rewardItems[num4].ShowItem(GameDataCache.GetInstance().__nbd4fc42a21f1f860a1030e6e("Material").__nffe679bb831c95b67dc17819());
				}
				num4 -= 1;
			}
			
			// Keys are enumerated from the copy in list2. Equipment keys go through the
			// three-argument call with true and Rune keys through ShowCounted with their amounts,
			// each only while a slot is free; other keys pass here untouched.
			list2 = new System.Collections.Generic.List<string>(_temp.Keys);
			System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(list2);
			while (enumerator.MoveNext())
			{
				object @current = enumerator.Current;
				if (!(@current is string))
				{
					@current = RuntimeServices.Coerce(@current, typeof(string));
				}
				string text = (string)@current;
				// The length tests require text after the prefix: "Equipment12" matches, while a
				// bare "Equipment" or "Rune" key matches neither branch.
				if (text.Length > 9 && text.Substring(0, 9) == "Equipment")
				{
					if (!(num4 < 0))
					{
						equipmentFound = true;
						rewardItems[num4].__n69c0a7b036db48a1cedce877(text, NullSettings.ToInt(_temp[text]), true);
						UnityScript.Lang.UnityRuntimeServices.Update(enumerator, text);
						num4 -= 1;
					}
				}
				else if (text.Length > 4 && text.Substring(0, 4) == "Rune")
				{
					if (!(num4 < 0))
					{
						rewardItems[num4].ShowCounted(text, NullSettings.ToInt(_temp[text]));
						UnityScript.Lang.UnityRuntimeServices.Update(enumerator, text);
						num4 -= 1;
					}
				}
			}
			// Used only when the value is an int array. Each entry takes a slot and is held back
			// under the same test as the first material, with two more conditions: no equipment
			// placed so far and the "DTDungeonDebug" check false.
			if (_temp.ContainsKey("Material"))
			{
				
				var array2 = _temp["Material"] as int[];
				if (array2 != null)
				{
					for (int i = 0; i < array2.Length; i++)
					{
						if (!(num4 < 0))
						{
							if (!TouchInput.__n01ba4719c80b6fe911b091a7() && !equipmentFound && !GameSession.GetInstance().__na21b15937d09462bef92a1f7("DTDungeonDebug"))
							{
								list.Add(array2[i]);
								rewardItems[num4].ShowEmpty();
							}
							else
							{
								rewardItems[num4].ShowItem(array2[i]);
							}
							num4 -= 1;
						}
					}
				}
			}
			// Each DisplayID value gets a slot of its own, passed as a one-entry dictionary
			// holding a one-element array; the loop stops once num4 reaches -1.
			if (_temp.ContainsKey("DisplayID"))
			{
				
				var array3 = _temp["DisplayID"] as int[];
				if (array3 != null)
				{
					for (int i = 0; i < array3.Length; i++)
					{
						if (num4 < 0)
						{
							break;
						}
						rewardItems[num4].__nbabbe814463230d8abf59ea5(new System.Collections.Generic.Dictionary<string, object>
						{
							{
								"DisplayID",
								new int[1] { array3[i] }
							}
						});
						num4 -= 1;
					}
				}
			}
			System.Collections.IEnumerator enumerator2 = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(_temp.Keys);
			while (enumerator2.MoveNext())
			{
				object current2 =  enumerator2.Current;
				if (!(current2 is string))
				{
					current2 = RuntimeServices.Coerce(current2, typeof(string));
				}
				string text2 = (string)current2;
				// Skips keys already handled above. Only keys listed in MathUtil.CurrencyKeys get a slot,
				// and the loop stops once the slots run out.
				if (!(text2 != "Material") || !(text2 != "DisplayID") || !(text2 != "Exp") || !(text2 != "FairyKiss") || !(text2 != "Reproduction"))
				{
					continue;
				}
				if (num4 < 0)
				{
					break;
				}
				if (System.Array.IndexOf(MathUtil.CurrencyKeys, text2) >= 0)
				{
					// Each currency key gets its own one-entry dictionary carrying its original
					// value.
					System.Collections.Generic.Dictionary<string, object> dictionary = new System.Collections.Generic.Dictionary<string, object>();
					dictionary[text2] = _temp[text2];
					UnityScript.Lang.UnityRuntimeServices.Update(enumerator2, text2);
					rewardItems[num4].__nbabbe814463230d8abf59ea5(dictionary);
					num4 -= 1;
				}
			}
		}
		// Filled slots are spread from index num4+1 up with k = i - num4 - 1: x = 320/6*(k+0.5), z
		// = -180*18/6*(k+0.5) + 180. With num4 = 3, slot 4 gets x ≈ 26.7, z = -90 and slot 5 gets
		// x = 80, z = -630.
		float num5 = 180f;
		for (int i = num4 + 1; i < rewardItems.Length; i++)
		{
			rewardItems[i].__n9883f0e5243f679c63323ba7(new Vector4(320f / (float)rewardItems.Length * ((float)i - (float)num4 - 1f + 0.5f), 0f, (0f - num5) * 18f / (float)rewardItems.Length * ((float)i - (float)num4 - 1f + 0.5f) + num5, -0.01f));
		}
		rewardCount = num4 + 1;
		rewardArr = null;
		if (list.Count > 0)
		{
			rewardArr = list.ToArray();
		}
		// Example: two held-back values give rewardCountDisplay 4, so slots 4 and 5 are shrunk to
		// zero scale until RevealPendingRewards and the coroutine bring them back.
		rewardCountDisplay = rewardItems.Length;
		if (list.Count > 0)
		{
			rewardCountDisplay -= list.Count;
		}
		for (int i = 0; i < rewardItems.Length; i++)
		{
			rewardItems[i].__n7f5465b4bea12e7c94f8ff2e();
			// A slot is visible exactly when its index is above num4, that is when a reward was
			// placed in it.
			rewardItems[i].__naa885d1d2fc9879a4af1d726(i > num4);
			if (i >= rewardCountDisplay)
			{
				rewardItems[i].__ncde0a477c1bd5d1169068fae(new ScaleTween(0, 0));
			}
		}
		// Party columns use max(count, 4) as divisor: x = (i+1)*360/n, z = 0.5 - (i+1)/n. With two
		// characters n = 4, giving x = 90, z = 0.25 for the first and x = 180, z = 0 for the
		// second.
		LevelRecord[] characters = GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n37421fb83261f3ac6e20752a();
		num5 = 1f;
		int num6 = characters.Length;
		if (num6 < 4)
		{
			num6 = 4;
		}
		for (int i = 0; i < characters.Length; i++)
		{
			partyCharacter[i].__n5059b0c73676346c7545770b(characters[i].__n1f18d650d205d71d934c3646());
			// Picks the "WaitCharacterY" pose when the per-index check passes and the stage's
			// value is "Exploration"; every other case uses "WaitCharacterRelaxed".
			if (GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n19d2caac5b173e21e7f0e6a7(i) && _dateRange != null && _dateRange.__nffe679bb831c95b67dc17819() == "Exploration")
			{
				partyCharacter[i].__ndd6af8bada4675afa01944c6("WaitCharacterY", true);
			}
			else
			{
				partyCharacter[i].__ndd6af8bada4675afa01944c6("WaitCharacterRelaxed", true);
			}
			partyCharacter[i].__naa885d1d2fc9879a4af1d726(true);
			partyCharacter[i].__nc6ec5f2115913eda9ab851d9(0f);
			partyCharacter[i].__n8f11b05da785e43e713d0377(0f);
			float num7 = (1f + (float)i) * 360f / (float)num6;
			float num8 = (0f - num5) / (float)num6 * (1f + (float)i) + num5 / 2f;
			partyCharacter[i].__n9883f0e5243f679c63323ba7(new Vector4(num7, -60f, num8, 0f));
			partyCharacterLV[i].__n9883f0e5243f679c63323ba7(new Vector4(num7, 0.0145f, num8, 0f));
			partyCharacterEXP[i].__n9883f0e5243f679c63323ba7(new Vector4(num7, 0.0215f, num8, 0f));
			// The shown gain is 100 per whole step between num14 (before) and num12 (after adding
			// num), plus 1000 times the change in the fractional part, which counts as 0 once a
			// step reaches num11. Example: steps 4 to 4, fractions 0.25 to 0.5 give 250.
			int num9 = characters[i].__ne707bb0255363ce4af4d59c8();
			int num10 = num9 + num;
			int num11 = characters[i].__n2d37035d29adb13da1bc43a5();
			int num12 = characters[i].__n690ba5b8a42559f61d848e99(num10);
			float num13 = ((num12 < num11) ? characters[i].__n907fc8ee5625eb4ce539e155(num10) : 0f);
			int num14 = characters[i].__n690ba5b8a42559f61d848e99(num9);
			float num15 = ((num14 < num11) ? characters[i].__n907fc8ee5625eb4ce539e155(num9) : 0f);
			int num16 = (int)((float)(num12 - num14) * 100f + (num13 - num15) * 1000f);
			partyCharacterEXP[i].SetArgs(new string[] { num16.ToString() });
			// The "+" code is used only when the step rose, "-" otherwise; the argument is num12 +
			// 1, one higher than the computed step.
			if (num12 > num14)
			{
				partyCharacterLV[i].SetCode("+", new string[] { (num12 + 1).ToString() });
			}
			else
			{
				partyCharacterLV[i].SetCode("-", new string[] { (num12 + 1).ToString() });
			}
			partyCharacterLV[i].__naa885d1d2fc9879a4af1d726(true);
			partyCharacterEXP[i].__naa885d1d2fc9879a4af1d726(true);
		}
		// Hides the party slots beyond the number of characters.
		for (int j = characters.Length; j < partyCharacter.Length; j++)
		{
			partyCharacter[j].__naa885d1d2fc9879a4af1d726(false);
			partyCharacterLV[j].__naa885d1d2fc9879a4af1d726(false);
			partyCharacterEXP[j].__naa885d1d2fc9879a4af1d726(false);
		}
		// When the check on zidx is false, __n9429... runs before the rank checks and __nae73...
		// after them, so the checks below run between those two calls.
		int zidx = _dateRange.__n4bf5122f344554c53bde2ebb();
		bool boolSaveManager = GameSession.GetInstance().__nd8c50d6282a1ba47f0a23430(zidx);
		if (!boolSaveManager)
		{
			GameSession.GetInstance().__n9429193a40303966886d9f1d(zidx);
		}
		// rank1 holds when the first lookup is non-null or the descriptor's value is Easy, Normal,
		// Hard or VeryHard; challenge turns false only when a descriptor exists with some other
		// value.
		bool rank1 = GameSession.GetInstance().__n7b04aa5d13ef647e8dc57637(true) != null;
		bool challenge = true;
		if (!rank1)
		{
			RewardDescriptor jk2 = GameSession.GetInstance().__n0da8535d16484edc2b956f76();
			if (jk2 != null)
			{
				if (jk2.__nef6cbd2161eaea7943ce8693() == "Easy" || jk2.__nef6cbd2161eaea7943ce8693() == "Normal" || jk2.__nef6cbd2161eaea7943ce8693() == "Hard" || jk2.__nef6cbd2161eaea7943ce8693() == "VeryHard")
				{
					rank1 = true;
				}
				else
				{
					challenge = false;
				}
			}
		}
		if (!boolSaveManager)
		{
			GameSession.GetInstance().__nae73cbf5ed35a09a919057d9(zidx);
		}
		// canRank2 requires the value to be 17 or less.
		bool canRank2 = _dateRange.__n1f18d650d205d71d934c3646().__nab897fbdedfa502b2d839b6a() < 18;
		// Venture needs __n4d7b... true, then either __ne52d... or rank1, and finally __ne7cf...
		// false.
		bool canVenture = _dateRange.__n4d7b3ef7300acf70c892d832();
		if (canVenture)
		{
			canVenture = _dateRange.__ne52d9c508c502347344d8c07();
			if (!canVenture)
			{
				canVenture = rank1 ? true : false;
			}
		}
		if (canVenture)
		{
			canVenture = ((!_dateRange.__ne7cf46a078fed4fafd0b5e3a()) ? true : false);
		}
		bool venture = canVenture;
		// Retire is offered when __ne52d... holds or __n9652... equals __ndc0e... minus one.
		bool canRetire = (_dateRange.__ne52d9c508c502347344d8c07() ? true : false) || _dateRange.__n9652595f37edd08c51dfa265() == _dateRange.__ndc0e9c3658a1a3ed1ec94274() - 1;
		bool retire = canRetire;
		// To-town needs __ne52d... and rank1, on an "Arena" stage or an "Encounter" whose other
		// value is "Arena".
		bool toTown = (_dateRange.__ne52d9c508c502347344d8c07() ? true : false) && rank1 && (_dateRange.__nffe679bb831c95b67dc17819() == "Arena" || (_dateRange.__nffe679bb831c95b67dc17819() == "Encounter" && _dateRange.__n2f0fd1e89b8de1d57292742e() == "Arena"));
		// To-board holds either through the full Arena chain, which also needs canRank2, challenge
		// and the last-index test, or through __ne7cf... alone.
		bool toBoard = ((_dateRange.__ne52d9c508c502347344d8c07() ? true : false) && canRank2 && challenge && rank1 && _dateRange.__n9652595f37edd08c51dfa265() == _dateRange.__ndc0e9c3658a1a3ed1ec94274() - 1 && _dateRange.__nffe679bb831c95b67dc17819() == "Arena") || _dateRange.__ne7cf46a078fed4fafd0b5e3a();
		// Only the first matching combination sets positions; all use x = 400, with venture or
		// venture-select at y 5, to-town at 10 and return at -340. Buttons outside the chosen
		// branch keep their earlier positions.
		if (venture && retire && toTown)
		{
			UIventureButton.__n9883f0e5243f679c63323ba7(new Vector4(400f, 5f, 0f, 0f));
			UItoTownButton.__n9883f0e5243f679c63323ba7(new Vector4(400f, 10f, 0f, 0f));
			UIreturnButton.__n9883f0e5243f679c63323ba7(new Vector4(400f, -340f, 0f, 0f));
		}
		else if (retire && toTown && toBoard)
		{
			UIventureSelectButton.__n9883f0e5243f679c63323ba7(new Vector4(400f, 5f, 0f, 0f));
			UItoTownButton.__n9883f0e5243f679c63323ba7(new Vector4(400f, 10f, 0f, 0f));
			UIreturnButton.__n9883f0e5243f679c63323ba7(new Vector4(400f, -340f, 0f, 0f));
		}
		else if (venture)
		{
			UIventureButton.__n9883f0e5243f679c63323ba7(new Vector4(400f, 5f, 0f, 0f));
		}
		else if (retire && toTown)
		{
			UItoTownButton.__n9883f0e5243f679c63323ba7(new Vector4(400f, 10f, 0f, 0f));
			UIreturnButton.__n9883f0e5243f679c63323ba7(new Vector4(400f, -340f, 0f, 0f));
		}
		else
		{
			UIreturnButton.__n9883f0e5243f679c63323ba7(new Vector4(400f, -340f, 0f, 0f));
		}
		// While anything is held back, all four exit buttons are hidden; the computed flags wait
		// in the buttonState fields.
		if (rewardArr != null && rewardArr.Length > 0)
		{
			UIreturnButton.__naa885d1d2fc9879a4af1d726(false);
			UIventureButton.__naa885d1d2fc9879a4af1d726(false);
			UItoTownButton.__naa885d1d2fc9879a4af1d726(false);
			UIventureSelectButton.__naa885d1d2fc9879a4af1d726(false);
		}
		else
		{
			UIreturnButton.__naa885d1d2fc9879a4af1d726(retire);
			UIventureButton.__naa885d1d2fc9879a4af1d726(venture);
			UIventureSelectButton.__naa885d1d2fc9879a4af1d726(toBoard);
			UItoTownButton.__naa885d1d2fc9879a4af1d726(toTown);
		}
		// The return button's flag is not stored: RestoreButtonStates shows it whatever retire
		// was.
		buttonState1 = venture;
		buttonState2 = toTown;
		buttonState3 = toBoard;
		// On Exploration stages with __n4a64... true, the reward button is shown at y -235 and the
		// return button moves up to y -155, overriding the placement above.
		if (_dateRange.__nffe679bb831c95b67dc17819() == "Exploration" && _dateRange.__n4a64a107f0cb32536e5bce6c())
		{
			UIventureLV.SetText(_dateRange.__n434437dd2e551013d4d24b6c().ToString());
			dataSheetController(UIventureStatus, _dateRange.__nf038decc242e73ab95e6a7bc());
			UIreturnButton.__n9883f0e5243f679c63323ba7(new Vector4(400f, -155f, 0f, 0f));
			UIrewardButton.__n9883f0e5243f679c63323ba7(new Vector4(400f, -235f, 0f, 0f));
			UIrewardButton.__naa885d1d2fc9879a4af1d726(true);
			buttonState4 = true;
		}
		else
		{
			UIrewardButton.__naa885d1d2fc9879a4af1d726(false);
			buttonState4 = false;
		}
		int[] result;
		// Null when the TouchInput check is true, equipment was placed or "DTDungeonDebug" is set.
		// Otherwise the first-slot material alone when the test from the first-slot block holds,
		// else rewardArr, which can itself be null.
		if (TouchInput.__n01ba4719c80b6fe911b091a7() || equipmentFound || GameSession.GetInstance().__na21b15937d09462bef92a1f7("DTDungeonDebug"))
		{
			result = null;
		}
		else if ((_dateRange.__ne707bb0255363ce4af4d59c8() && !GameSession.GetInstance().__nd8c50d6282a1ba47f0a23430(_dateRange.__n4bf5122f344554c53bde2ebb())))
		{
			result = new int[1];
			result[0] = GameDataCache.GetInstance().__nbd4fc42a21f1f860a1030e6e("Material").__nffe679bb831c95b67dc17819();
		}
		else
		{
			result = rewardArr;
		}
		return result;
	}
	
	/// <summary>
	/// Shows all misc panels and all five buttons, then fills the quest and EXP lines, matches a
	/// ranking tier, lays out the tier's rewards and resets the party display.
	/// </summary>
	public virtual void ApplyProgressState(bool _isFail, System.Collections.Generic.Dictionary<string, object> _getRewardList)
	{
		UImisc1Panel.__naa885d1d2fc9879a4af1d726(true);
		UImisc2Panel.__naa885d1d2fc9879a4af1d726(true);
		UImisc4Panel.__naa885d1d2fc9879a4af1d726(true);
		UImisc3Panel.__naa885d1d2fc9879a4af1d726(true);
		UImisc5Panel.__naa885d1d2fc9879a4af1d726(true);
		UImisc6Panel.__naa885d1d2fc9879a4af1d726(true);
		UIventureSelectButton.__naa885d1d2fc9879a4af1d726(true);
		UIventureButton.__naa885d1d2fc9879a4af1d726(true);
		UItoTownButton.__naa885d1d2fc9879a4af1d726(true);
		UIreturnButton.__naa885d1d2fc9879a4af1d726(true);
		UIrewardButton.__naa885d1d2fc9879a4af1d726(true);
		UIreturnButton.__n9883f0e5243f679c63323ba7(new Vector4(400f, -340f, 0f, 0f));
		// A true _isFail gives the "Conquered" title, false gives "Contest".
		UImiscTitle.SetCode(_isFail ? "Conquered" : "Contest");
		UImiscTitle.SetBaseColor(new Color(1f, 0.843137264f, 0f));
		float num = 180f;
		int value = 0;
		int value2 = 0;
		int num2 = 0;
		int num3 = 0;
		float num5 = 0f;
		// Missing keys, a null list or a sub-entry that is not a dictionary leave the defaults at
		// 0.
		if (_getRewardList != null)
		{
			if (_getRewardList.ContainsKey("Exp"))
			{
				value = NullSettings.ToInt(_getRewardList["Exp"]);
			}
			if (_getRewardList.ContainsKey("QuestAchievementsReward"))
			{
				var dictionary = _getRewardList["QuestAchievementsReward"] as System.Collections.Generic.Dictionary<string, object>;
				if (dictionary != null)
				{
					if (dictionary.ContainsKey("ExpDiff"))
					{
						value2 = NullSettings.ToInt(dictionary["ExpDiff"]);
					}
					if (dictionary.ContainsKey("Quest"))
					{
						num2 = NullSettings.ToInt(dictionary["Quest"]);
					}
					if (dictionary.ContainsKey("AchievementsPoint"))
					{
						num3 = NullSettings.ToInt(dictionary["AchievementsPoint"]);
					}
					if (dictionary.ContainsKey("Time"))
					{
						num5 = NullSettings.ToFloat(dictionary["Time"]);
						// num5 becomes Quest divided by Time. Example: Quest 12 and Time 4 give 3.
						num5 = num2 / num5;
					}
				}
			}
		}
		string text;
		// Example: Quest 12 with AchievementsPoint -5 appends " (-5)", with 5 appends " (+5)", and
		// with 0 appends the localized "DTdungeonLogSame" text; Quest 0 or less shows "---".
		if (num2 > 0)
		{
			text = string.Format(Localizer.GetInstance().__n8f11b05da785e43e713d0377("DTdungeonLogQuest"), num2.ToString());
			if (num3 < 0)
			{
				text = text + (" (-" + (-num3) + ")");
			}
			else if (num3 > 0)
			{
				text = text + (" (+" + num3 + ")");
			}
			else
			{
				text += Localizer.GetInstance().__n8f11b05da785e43e713d0377("DTdungeonLogSame");
			}
			UImisc6Value.SetText(text);
		}
		else
		{
			UImisc6Value.SetText("---");
		}
		string text2;
		// Example: Exp 1200 with ExpDiff 300 shows "1200 (+300)"; ExpDiff -300 shows "1200 (-300)"
		// using the number's own sign; Exp 0 or less shows "---".
		if (value > 0)
		{
			text2 = value.ToString();
			if (value2 > 0)
			{
				text2 = text2 + (" (+" + value2 + ")");
			}
			else if (value2 < 0)
			{
				text2 = text2 + (" (" + value2 + ")");
			}
			UImisc5Value.SetText(text2);
		}
		else
		{
			UImisc5Value.SetText("---");
		}
		System.Collections.Generic.Dictionary<string, object>[] array = GameRules.GetInstance().__ne707bb0255363ce4af4d59c8();
		System.Collections.Generic.Dictionary<string, object> dictionary2 = null;
		float num6 = 0f;
		int num7 = 0;
		int value3 = 0;
		// Tiers are tried in order and the first match wins; a negative rate skips them all.
		// Without a Time entry num5 stays 0, so only Order tiers can match.
		if (array != null && !(num5 < 0f))
		{
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i].ContainsKey("Order"))
				{
					num7 = NullSettings.ToInt(array[i]["Order"]);
					// An Order tier matches when the quest value is positive and at most its
					// Order. Example: Quest 8 against Order 10 matches; Quest 12 does not.
					if (num2 > 0 && num2 <= num7)
					{
						num6 = 0f;
						dictionary2 = array[i];
						value3 = i;
						break;
					}
				}
				else
				{
					// A tier without Order must have Time; its threshold is Time/60, and it
					// matches when 0 < num5 <= threshold. Example: Time 120 gives threshold 2, so
					// a rate of 3 fails.
					num6 = NullSettings.ToFloat(array[i]["Time"]) / 60f;
					if (!((float)num5 > num6) && !((float)num5 <= 0f))
					{
						// A time tier has no order, so it takes the "Result2" code with its
						// time.
						num7 = 0;
						dictionary2 = array[i];
						value3 = i;
						break;
					}
				}
			}
		}
		UIrankingText.SetBaseColor(new Color(1f, 0.84706f, 0f));
		if (dictionary2 != null)
		{
			// Tier arguments are one-based: tier index 0 with Order 10 shows "Result" with "1" and
			// "10"; a time tier shows "Result2" with the seconds back from num6*60 to one decimal.
			if (num7 > 0)
			{
				UIrankingText.SetCode("Result", new string[] { (value3 + 1).ToString(), num7.ToString() });
			}
			else
			{
				UIrankingText.SetCode("Result2", new string[] { (value3 + 1).ToString(), (num6 * 60f).ToString("0.0") });
			}
			// The first min(reward count, 6) slots get the tier's rewards, the rest are hidden.
			var array2 = MathUtil.GetRewards(dictionary2);
			int j = 0;
			for (; j < UnityEngine.Mathf.Min(array2.Length, rewardItems.Length); j++)
			{
				rewardItems[j].__nbabbe814463230d8abf59ea5(array2[j]);
				rewardItems[j].__naa885d1d2fc9879a4af1d726(true);
			}
			for (; j < rewardItems.Length; j++)
			{
				rewardItems[j].__naa885d1d2fc9879a4af1d726(false);
			}
		}
		else
		{
			// "AchivementFail" when rewards were passed but no tier matched, "NoResults" when
			// _getRewardList is null.
			if (_getRewardList != null)
			{
				UIrankingText.SetCode("AchivementFail");
			}
			else
			{
				UIrankingText.SetCode("NoResults");
			}
			for (int i = 0; i < rewardItems.Length; i++)
			{
				rewardItems[i].__naa885d1d2fc9879a4af1d726(false);
			}
		}
		// Same formula as in CollectPendingRewards but counted from slot 0: slot 0 gets x ≈ 26.7,
		// z = -90.
		for (int i = 0; i < rewardItems.Length; i++)
		{
			rewardItems[i].__n9883f0e5243f679c63323ba7(new Vector4(320f / (float)rewardItems.Length * ((float)i + 0.5f), 0f, (0f - num) * 18f / (float)rewardItems.Length * ((float)i + 0.5f) + num, -0.01f));
		}
		LevelRecord[] characters = GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n37421fb83261f3ac6e20752a();
		num = 1f;
		int num8 = characters.Length;
		if (num8 < 4)
		{
			num8 = 4;
		}
		// Same column layout as CollectPendingRewards; the pose is "WaitCharacterX" on failure,
		// the EXP text is set to 0, and the level always uses the "-" code with __nba3f... + 1.
		for (int i = 0; i < characters.Length; i++)
		{
			partyCharacter[i].__n5059b0c73676346c7545770b(characters[i].__n1f18d650d205d71d934c3646());
			partyCharacter[i].__naa885d1d2fc9879a4af1d726(true);
			partyCharacter[i].__nc6ec5f2115913eda9ab851d9(0f);
			partyCharacter[i].__n8f11b05da785e43e713d0377(0f);
			partyCharacter[i].__ndd6af8bada4675afa01944c6(_isFail ? "WaitCharacterX" : "WaitCharacterRelaxed", true);
			float num9 = (1f + (float)i) * 360f / (float)num8;
			float num10 = (0f - num) / (float)num8 * (1f + (float)i) + num / 2f;
			partyCharacter[i].__n9883f0e5243f679c63323ba7(new Vector4(num9, -60f, num10, 0f));
			partyCharacterLV[i].__n9883f0e5243f679c63323ba7(new Vector4(num9, 0.0145f, num10, 0f));
			partyCharacterEXP[i].__n9883f0e5243f679c63323ba7(new Vector4(num9, 0.0215f, num10, 0f));
			int num11 = characters[i].__nba3f41a0f9a89d07b7bfb26e();
			int num12 = 0;
			partyCharacterEXP[i].SetArgs(new string[] { num12.ToString() });
			partyCharacterLV[i].SetCode("-", new string[] { (num11 + 1).ToString() });
			partyCharacterLV[i].__naa885d1d2fc9879a4af1d726(true);
			partyCharacterEXP[i].__naa885d1d2fc9879a4af1d726(true);
		}
		for (int j = characters.Length; j < partyCharacter.Length; j++)
		{
			partyCharacter[j].__naa885d1d2fc9879a4af1d726(false);
			partyCharacterLV[j].__naa885d1d2fc9879a4af1d726(false);
			partyCharacterEXP[j].__naa885d1d2fc9879a4af1d726(false);
		}
	}
	
	/// <summary>
	/// Re-applies each character's value to its board character, without touching pose, position or
	/// texts.
	/// </summary>
	public virtual void RefreshBoardCharacters()
	{
		LevelRecord[] array = GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n37421fb83261f3ac6e20752a();
		for (int i = 0; i < array.Length; i++)
		{
			partyCharacter[i].__n5059b0c73676346c7545770b(array[i].__n1f18d650d205d71d934c3646());
		}
	}
	
	/// <summary>
	/// Wraps a fresh ResultCoroutine, so each call starts the reveal sequence from the beginning.
	/// </summary>
	public virtual System.Collections.IEnumerator PlayResultSequence()
	{
		return new ResultCoroutine(this).GetEnumerator();
	}
	
	/// <summary>
	/// Does nothing when nothing was held back. Otherwise writes rewardArr in order into the slots
	/// from rewardCountDisplay, capped at the last slot: with rewardCountDisplay 4, rewardArr[0]
	/// goes to slot 4 and rewardArr[1] to slot 5.
	/// </summary>
	public virtual void RevealPendingRewards()
	{
		if (!(rewardArr == null))
		{
			if (rewardCountDisplay >= 0)
			{
				for (int i = rewardCountDisplay; i < Mathf.Min(rewardCountDisplay + rewardArr.Length, rewardItems.Length); i++)
				{
					rewardItems[i].__n7f5465b4bea12e7c94f8ff2e();
					rewardItems[i].__n05565904fe65aa6c49626e54(new Vector2(0f, 0f));
					rewardItems[i].ShowItem(rewardArr[i - rewardCountDisplay]);
				}
			}
		}
	}
	
	/// <summary>
	/// Shows the return button and replays the four saved flags.
	/// </summary>
	public virtual void RestoreButtonStates()
	{
		UIreturnButton.__naa885d1d2fc9879a4af1d726(true);
		UIventureButton.__naa885d1d2fc9879a4af1d726(buttonState1);
		UItoTownButton.__naa885d1d2fc9879a4af1d726(buttonState2);
		UIventureSelectButton.__naa885d1d2fc9879a4af1d726(buttonState3);
		UIrewardButton.__naa885d1d2fc9879a4af1d726(buttonState4);
	}
	
	/// <summary>
	/// Forwards to RestoreButtonStates and does nothing else.
	/// </summary>
	public void __n60734cbaf376719209137b4a()
	{
		RestoreButtonStates();
	}
	
	/// <summary>
	/// Primary goes to the return button, secondary to venture, tertiary to venture-select, fourth
	/// to to-town, and AddRewardClickHandler to the reward button.
	/// </summary>
	public virtual void AddPrimaryClickHandler(Boo.Lang.ICallable callback)
	{
		UIreturnButton.__n92eba72bd612cf1d4846597b(callback);
	}
	
	public virtual void AddSecondaryClickHandler(Boo.Lang.ICallable callback)
	{
		UIventureButton.__n92eba72bd612cf1d4846597b(callback);
	}
	
	public virtual void AddTertiaryClickHandler(Boo.Lang.ICallable callback)
	{
		UIventureSelectButton.__n92eba72bd612cf1d4846597b(callback);
	}
	
	public virtual void AddFourthClickHandler(Boo.Lang.ICallable callback)
	{
		UItoTownButton.__n92eba72bd612cf1d4846597b(callback);
	}
	
	public virtual DFButton2 GetPrimaryButton()
	{
		return UIreturnButton;
	}
	
	public virtual void AddRewardClickHandler(Boo.Lang.ICallable callback)
	{
		UIrewardButton.__n92eba72bd612cf1d4846597b(callback);
	}
	
	/// <summary>
	/// Sorts dataList by key and uses the first key longer than "Rune" that starts with it.
	/// Example: key "Rune3" with value 2 sets the background to "IDSpriteArray/_ObjectRune3" and
	/// the status to "_Object2". Later Rune keys are ignored because of the break.
	/// </summary>
	private void dataSheetController(JObject panel, System.Collections.Generic.Dictionary<string, object> dataList)
	{
		JSprite component = (JSprite)panel.__nf2b7ac36c085b4414e994c3a("UIbg");
		JSprite component2 = (JSprite)panel.__nf2b7ac36c085b4414e994c3a("UIstatus");
		dataList = MathUtil.SortByKey(dataList);
		System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>(dataList.Keys);
		System.Collections.IEnumerator enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(list);
		while (enumerator.MoveNext())
		{
			object current = enumerator.Current;
			if (!(current is string))
			{
				current = RuntimeServices.Coerce(current, typeof(string));
			}
			string text = (string)current;
			if (text.Length > 4 && text.Substring(0, 4) == "Rune")
			{
				component.TrySetSprite("IDSpriteArray/_Object" + text);
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator, text);
				bool flag = component2.TrySetSprite("_Object" + NullSettings.ToInt(dataList[text]));
				UnityScript.Lang.UnityRuntimeServices.Update(enumerator, text);
				break;
			}
		}
	}

	[System.Serializable]
	internal sealed partial class ResultCoroutine : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFDungeonResultPanel panel;

		public ResultCoroutine(DFDungeonResultPanel panel)
		{
			this.panel = panel;
		}

		public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
		{
			return new ResultCoroutineEnumerator(panel);
		}

		[System.Serializable]
		internal sealed partial class ResultCoroutineEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, System.Collections.IEnumerator
		{
			/// <summary>
			/// Index of the next slot to restore, starting at rewardCountDisplay.
			/// </summary>
			internal int state;

			internal DFDungeonResultPanel panel;

			public ResultCoroutineEnumerator(DFDungeonResultPanel panel)
			{
				this.panel = panel;
			}

			/// <summary>
			/// Reveals the rewards that were held back, brings the slots kept for them back from
			/// zero scale one frame after another (state counts the slots), then gives the
			/// buttons back.
			/// </summary>
			public override bool MoveNext()
			{
				if (_state == 0)
				{
					panel.RevealPendingRewards();
					state = panel.rewardCountDisplay;
					_state = 1;
				}
				// Example: rewardCountDisplay 4 with six slots yields twice, for slots 4 and 5,
				// and the third call restores the buttons and ends; when nothing was held back the
				// first call ends at once.
				if (state < panel.rewardItems.Length)
				{
					panel.rewardItems[state].RestoreScale();
					state += 1;
					return Yield(1, null);
				}
				panel.RestoreButtonStates();
				return false;
			}
		}
	}
}
