/*
 * Turns the loosely typed dictionaries of parsed game data into typed records for stages and their
 * slots, reward rules, shop entries, campaign events, score layouts, rate curves, costume banners
 * and missions. Most constructors read a key only after a ContainsKey check and fall back to a
 * default, but several index required keys directly. GameDataCache is a lazily built singleton
 * that holds these records and answers lookups, returning null or an empty collection where
 * nothing is loaded. On first access it fills only its entry groups, from a JSON archive.
 * DataMarker builds playable StageData from the cache's StageConfig entries.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Core;
namespace Core
{
/// <summary>
/// One stage's settings, read from its server dictionary, plus the slot arrays of each play mode,
/// keyed by mode name.
/// </summary>
[System.Serializable]
public sealed class StageConfig
{
/// <summary>
/// Optional keys fall back to defaults: the type to the stage name, and the reward mode and
/// currency to "won". The cointocrown and reward blocks are read only when present. The order of
/// the reward-mode checks decides which one wins.
/// </summary>
public StageConfig(string name,int index, Dictionary<string , object> data, Dictionary<string ,SlotInfo[]> slots )
{
	// The map is stored as given, not copied, so later changes the caller makes to it show through
	// Slots and every slot query.
	this.slotsByKey = slots;
	if (data.ContainsKey("module"))
	{
	    this.module = (data["module"] as string);
	    this.module = this.module.ToLower();
	}
	this.name = name;
	// With no "type" key the stage name becomes the type, so a stage named "surprise" with no type
	// is also marked as a surprise on the next line.
	if (data.ContainsKey("type"))
	    this.stageType = ((string)Boo.Lang.Runtime.RuntimeServices.Coerce(data["type"], typeof(string)));
	else
	    this.stageType = name;
	this.isSurprise = (this.stageType == "surprise");
	this.index = index;
	// The later check wins. With both "2" and "3" keys the mode ends as "3". A stage named "each"
	// gets "each" whatever keys it has.
	this.rewardMode = "won";
	this.currency = "won";
	if (data.ContainsKey("cash"))
	    this.currency = (data["cash"] as string);
	if (data.ContainsKey("2"))
	    this.rewardMode = "2";
	if (data.ContainsKey("3"))
	    this.rewardMode = "3";
	if (name == "each")
	    this.rewardMode = "each";
	if (data.ContainsKey("cointocrown"))
	    this.coinToCrown = NullSettings.ToInt(data["cointocrown"]);
	if (data.ContainsKey("reward"))
	{
	    Dictionary<string ,object> reward = data["reward"] as Dictionary<string, object>;
	    // A RandomReward block must hold coin, week_card and premium_items, because each is
	    // indexed directly.
	    if (reward.ContainsKey("RandomReward"))
	    {
	        Dictionary<string, object> randomReward = (reward["RandomReward"] as Dictionary<string ,object>);
	        this.randomCoin = NullSettings.ToInt(randomReward["coin"]);
	        this.randomWeekCard = NullSettings.ToInt(randomReward["week_card"]);
	        this.premiumItems = (randomReward["premium_items"] as Dictionary<string, object>);
	    }
	    if (reward.ContainsKey("FriendMix"))
	        this.friendMix = (reward["FriendMix"] as Dictionary<string, object>);
	    if (reward.ContainsKey("SurpriseMix"))
	        this.surpriseMix = (reward["SurpriseMix"] as Dictionary<string, object>);
	    if (reward.ContainsKey("Assist"))
	        this.assist = (reward["Assist"] as Dictionary<string, object>);
	    if (reward.ContainsKey("RandomCoin"))
	        this.randomCoinReward = (reward["RandomCoin"] as Dictionary<string, object>);
	    if (reward.ContainsKey("NormalWheel"))
	    {
	        Dictionary<string, object>[] wheel = reward["NormalWheel"] as Dictionary<string, object>[];
	        // A missing, non-array or empty NormalWheel leaves wheelIndices null rather than an
	        // empty array.
	        if (wheel != null && wheel.Length > 0)
	        {
	            this.wheelIndices = new int[wheel.Length];
	            int n = 0;
	            Dictionary<string, object> entry;
	            // The loop body sets entry before the increment stores its index. For a two-entry
	            // wheel: entry = wheel[0], wheelIndices[0] = its "index", n = 1, then entry =
	            // wheel[1], wheelIndices[1], n = 2, and the loop stops.
	            for (; n < wheel.Length; this.wheelIndices[n] = NullSettings.ToInt(entry["index"]), n += 1) 
	                entry = wheel[n];
	        }
	    }
	    if (reward.ContainsKey("CleopatraMix"))
	    {
	        Dictionary<string, object> cleopatra = reward["CleopatraMix"] as Dictionary<string, object>;
	        if (cleopatra != null)
	        {
	            int minPrize = 0;
	            if (cleopatra.ContainsKey("minPrize"))
	                minPrize = NullSettings.ToInt(cleopatra["minPrize"]);
	            int[] weights = null;
	            if (cleopatra.ContainsKey("weights"))
	                weights = NullSettings.ToIntArray(cleopatra["weights"]);
	            Dictionary<string ,object>[] entries = null;
	            if (cleopatra.ContainsKey("data"))
	                entries = cleopatra["data"] as Dictionary<string, object>[];
	            // The Cleopatra fields are set all together or not at all. Weights and data must
	            // both be present, the same length, and minPrize at least 0. For example, 3
	            // weights with 2 data entries leaves all three fields at their defaults.
	            if (minPrize >= 0 && weights != null && entries != null)
	            {
	                if (weights.Length == entries.Length)
	                {
	                    this.cleopatraMinPrize = minPrize;
	                    this.cleopatraData = entries;
	                    this.cleopatraWeights = weights;
	                }
	            }
	        }
	    }
	}
}
	
/// <summary>
/// Slot arrays by mode name. Slots reads this and treats a null map like a missing mode.
/// </summary>
readonly Dictionary<string ,SlotInfo[]> slotsByKey;
string extraName ;
string rewardMode ;
string currency ;
string module ;
string description ;
string name ;
int index ;
string stageType;
int coinToCrown ;
bool isSurprise ;
Dictionary<string ,object> friendMix ;
Dictionary<string ,object> surpriseMix ;
Dictionary<string ,object> assist ;
int randomCoin ;
int randomWeekCard ;
Dictionary<string ,object> premiumItems ;
int cleopatraMinPrize ;
int[] cleopatraWeights ;
Dictionary<string ,object>[] cleopatraData ;
Dictionary<string ,object> randomCoinReward ;
int[] wheelIndices ;
Dictionary<string ,object> extraData ;
string extraText ;
	

public string GetId()
{
	return this.name;
}
/// <summary>
/// Delegates to GetId, so it returns the stage name.
/// </summary>
public string __n084fed08b978af4d7d196a74()
{
	return GetId();
}
public string __n2f0fd1e89b8de1d57292742e()
{
	return this.stageType;
}
public int __nef6cbd2161eaea7943ce8693()
{
	return this.index;
}
public int __nab897fbdedfa502b2d839b6a()
{
	return this.coinToCrown;
}
/// <summary>
/// The slots of one mode (none when the stage has no such mode).
/// </summary>
SlotInfo[] Slots(string mode)
{
	// An unknown mode or a null map gives a fresh empty array, so the slot count reads 0 and the
	// Cleared tally reads 0 instead of failing.
	SlotInfo[] slots;
	if (this.slotsByKey != null && this.slotsByKey.TryGetValue(mode, out slots))
	    return slots;
	return new SlotInfo[0];
}
public int __nca358758f6d27e6cf4527293(string mode)
{
	return Slots(mode).Length;
}
/// <summary>
/// The slot must be below that mode's slot count (see the counting method above). A slot out of
/// range, or any slot in a mode with no slots, throws IndexOutOfRangeException when the array is
/// indexed. The same holds for every slot query below.
/// </summary>
public int GetStageId(int slot, string mode)
{
	return Slots(mode)[slot].GetId();
}
public int __n7cb7c4547cf2653590d7a9ac(int slot, string mode)
{
	return GetStageId(slot, mode);
}
/// <summary>
/// What entering a slot costs: its level.
/// </summary>
public int __ne52d9c508c502347344d8c07(int slot, string mode)
{
	return Slots(mode)[slot].GetLevel();
}
public string[] GetPrizeImages(int slot, string mode)
{
	return Slots(mode)[slot].GetTags();
}
public string[] __n01ba4719c80b6fe911b091a7(int slot, string mode)
{
	return GetPrizeImages(slot, mode);
}
public Dictionary<string, object>[] GetRewards(int slot, string mode)
{
	return Slots(mode)[slot].GetExtras();
}
public Dictionary<string, object>[] __n452ba1ddef80246c48be7690(int slot, string mode)
{
	return GetRewards(slot, mode);
}
/// <summary>
/// How many slots of a mode are cleared; the three modes give the stage's three stars.
/// </summary>
int Cleared(string mode)
{
	// Counts the slots whose IsCleared is true. It walks the whole mode each call, so the cost
	// grows with the slot count.
	int count = 0;
	foreach (SlotInfo slot in Slots(mode))
	    if (slot.IsCleared())
	        count += 1;
	return count;
}
public int __nbd4fc42a21f1f860a1030e6e()
{
	// The mode key comes from ScriptLoader.cda with a fixed argument. The next two methods do the
	// same with their own arguments.
	return Cleared(ScriptLoader.cda(7514));
}
public int __ndbc1b4c900ffe48d575b5da5()
{
	return Cleared(ScriptLoader.cda(101801));
}
public int __n8655173af1ec080de2dae0c6()
{
	return Cleared(ScriptLoader.cda(101820));
}
/// <summary>
/// The sum of the three per-mode counts. With 4, 2 and 0 cleared slots in the three modes it
/// returns 6.
/// </summary>
public int __nf5ced90fd1be73a76a863237()
{
	return __nbd4fc42a21f1f860a1030e6e() + __ndbc1b4c900ffe48d575b5da5() + __n8655173af1ec080de2dae0c6();
}
}
/// <summary>
/// One item reward rule read from a dictionary.
/// </summary>
[System.Serializable]
public sealed class ItemReward
{
public ItemReward(Dictionary<string ,object> data)
{
	// SlotBall_Prob, item, Count, Max, startMapId, endMapId, SlotballType and type are indexed
	// directly, so each must be present. Only minDuration is optional.
	this.slotBallProb = NullSettings.ToInt(data["SlotBall_Prob"]);
	this.item = (data["item"] as string);
	this.count = NullSettings.ToInt(data["Count"]);
	this.max = NullSettings.ToInt(data["Max"]);
	if (data.ContainsKey("minDuration"))
	    this.minDuration = NullSettings.ToInt(data["minDuration"]);
	else
	    this.minDuration = 5;
	this.startMapId = NullSettings.ToInt(data["startMapId"]);
	this.endMapId = NullSettings.ToInt(data["endMapId"]);
	this.slotBallType = (data["SlotballType"] as string);
	this.rewardType = (data["type"] as string);
}
	
int slotBallProb;
string item;
int count;
int max;
int minDuration;
int startMapId;
int endMapId;
string slotBallType;
string rewardType;
	
}
		
/// <summary>
/// One weighted shop entry. Its constructor indexes weight, data, type and SlotBall_Prob directly,
/// so all four keys must be present.
/// </summary>
[System.Serializable]
public sealed class ShopPurchase
{
int slotBallProb;
int weight;
Dictionary<string ,object> data;
string purchaseType;
	
public ShopPurchase(Dictionary<string ,object> entry)
{
	this.weight = NullSettings.ToInt(entry["weight"]);
	this.data = (entry["data"] as Dictionary<string ,object>);
	this.purchaseType = (entry["type"] as string);
	this.slotBallProb = NullSettings.ToInt(entry["SlotBall_Prob"]);
}
		
}
		
/// <summary>
/// Classifies a reward by the prefix its module name carries. From the text after the prefix it
/// reads a star, box, attack or claim count, or a craft id.
/// </summary>
[System.Serializable]
public sealed class RewardDescriptor
{
public RewardDescriptor(Dictionary<string ,object> data)
{
	// The counts start at zero, so a descriptor keeps 0 in each count that its branch does not
	// set.
	this.adventureStar = 0;
	this.luckyStarBox = 0;
	this.attackCount = 0;
	this.claimCount = 0;
	this.module = (data["module"] as string);
	this.reward = (data["reward"] as Dictionary<string ,object>);
	string suffix;
	// The checks run in this fixed order and the first module name that contains a prefix wins. A
	// name that contains two of them is classified by the earlier check.
	if (this.module.IndexOf("AdventureStar") >= 0)
	{
	    // The suffix is the text from the prefix's length onward. For "AdventureStar3" that is
	    // "3", so adventureStar becomes 3 with the "won" kind.
	    suffix = this.module.Substring("AdventureStar".Length);
	    this.rewardType = "won";
	    this.adventureStar = NullSettings.ToInt(suffix);
	}
	else
	{
	    if (this.module.IndexOf("LuckyStarBox") >= 0)
	    {
	        suffix = this.module.Substring("LuckyStarBox".Length);
	        this.rewardType = "cash";
	        this.luckyStarBox = NullSettings.ToInt(suffix);
	    }
	    else
	    {
	        if (this.module.IndexOf("GiftStarMoonCake") >= 0)
	        {
	            this.rewardType = "craft";
	            // Both cake branches and the cat branch keep the raw suffix text as craftId. They
	            // differ only in craftSuffix: empty, "_maple" or "_catcha".
	            this.craftId = this.module.Substring("GiftStarMoonCake".Length);
	            this.craftSuffix = "";
	        }
	        else
	        {
	            if (this.module.IndexOf("GiftStarMapleCake") >= 0)
	            {
	                this.rewardType = "craft";
	                this.craftId = this.module.Substring("GiftStarMapleCake".Length);
	                this.craftSuffix = "_maple";
	            }
	            else
	            {
	                if (this.module.IndexOf("GiftChubbyCat") >= 0)
	                {
	                    this.rewardType = "craft";
	                    this.craftId = this.module.Substring("GiftChubbyCat".Length);
	                    this.craftSuffix = "_catcha";
	                }
	                else
	                {
	                    if (this.module.IndexOf("SeasonDaliyX_AttackCharge") >= 0)
	                    {
	                        // Both SeasonDaliyX branches give an empty kind and differ only in
	                        // which count they fill.
	                        this.rewardType = "";
	                        this.attackCount = NullSettings.ToInt(this.module.Substring("SeasonDaliyX_AttackCharge".Length));
	                    }
	                    else
	                    {
	                        if (this.module.IndexOf("SeasonDaliyX_Claim") >= 0)
	                        {
	                            this.rewardType = "";
	                            this.claimCount = NullSettings.ToInt(this.module.Substring("SeasonDaliyX_Claim".Length));
	                        }
	                        else
	                        {
	                            if (this.module.IndexOf("Anni_24th_Attack") >= 0)
	                            {
	                                this.rewardType = "attack";
	                                this.attackCount = NullSettings.ToInt(this.module.Substring("Anni_24th_Attack".Length));
	                            }
	                            else
	                            {
	                                if (this.module.IndexOf("Anni_24th_Claim") >= 0)
	                                {
	                                    this.rewardType = "claim";
	                                    this.claimCount = NullSettings.ToInt(this.module.Substring("Anni_24th_Claim".Length));
	                                }
	                                else
	                                {
	                                    if (this.module.IndexOf("TPlusOneCat") >= 0)
	                                    {
	                                        // This prefix gives the "craft" kind but stores its
	                                        // number in attackCount, not craftId.
	                                        this.rewardType = "craft";
	                                        this.attackCount = NullSettings.ToInt(this.module.Substring("TPlusOneCat".Length));
	                                    }
	                                    else
	                                    {
	                                        // No prefix matched. The error is logged and
	                                        // rewardType stays null, so GetKind returns null.
	                                        UnityEngine.Debug.LogError( "no type" + this.module );
	                                    }
	                                }
	                            }
	                        }
	                    }
	                }
	            }
	        }
	    }
	}
}
			
string module;
string rewardType;
int adventureStar;
int luckyStarBox ;
string craftId;
string craftSuffix;
int attackCount ;
int claimCount ;
Dictionary<string ,object> reward;
	
public string GetKind()
{
	return this.rewardType;
}
public string __nef6cbd2161eaea7943ce8693()
{
	return this.module;
}
}
		
/// <summary>
/// A named score table. It holds two integer lists kept as ObscuredInt, label strings, rows of
/// indexed entries and a scale.
/// </summary>
[System.Serializable]
public sealed class ScoreLayout
{
string name;
List<string> labels;
List<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> firstValues; 
List<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt> secondValues; 
List<IndexedEntry[]> entries; 
float scale; 
int counter;
public ScoreLayout(string name , List<string> labels , List<int> first, List<int> second,List<IndexedEntry[]> entries ,float scale)
{
	this.name = name;
	this.labels = labels;
	this.entries = entries;
	this.scale = scale;
	int n;
	n = 0;
	// A null input list leaves the matching field null rather than empty. The same holds for the
	// second list below.
	if (first != null)
	{
	    this.firstValues = new List<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>();
	    n = 0;
	    for (; n < first.Count; n += 1)
	        this.firstValues.Add((CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)first[n]);
	}
	if (second != null)
	{
	    this.secondValues = new List<CodeStage.AntiCheat.ObscuredTypes.ObscuredInt>();
	    n = 0;
	    for (; n < second.Count; n += 1)
	        this.secondValues.Add((CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)second[n]);
	}
}
/// <summary>
/// Returns counter. The class's own code never assigns it, so it reads 0 here.
/// </summary>
public int __n1f18d650d205d71d934c3646()
{
	return this.counter;
}
public List<IndexedEntry[]> __nbeead77994cf573341ec17b5()
{
	return this.entries;
}
public string GetName()
{
	return this.name;
}
}
/// <summary>
/// Pairs a data dictionary with its index. Both are kept exactly as given.
/// </summary>
[System.Serializable]
public sealed class IndexedEntry
{
Dictionary<string, object> data; 
int index; 
public IndexedEntry(Dictionary<string ,object> data ,int index)
{
	this.data = data;
	this.index = index;
}

public Dictionary<string, object> __nef6cbd2161eaea7943ce8693()
{
	return data;
}

public int __n084fed08b978af4d7d196a74()
{
	return index;
}
}
		
/// <summary>
/// One slot of a stage mode: id, entry level, map position, kind, label, order, weight and tag
/// strings.
/// </summary>
[System.Serializable]
public sealed class SlotInfo
{
int id;
int level;
UnityEngine.Vector2 position;
int kind;
int order;
string label; 
float weight;
string[] tags;
Dictionary<string ,object>[] extras;
int state; 
string note;
public SlotInfo( int id , int level , UnityEngine.Vector2 position  , int kind, string label , int order , float weight , string[] tags)
{
	// A new slot starts with state 0, so IsCleared is false until something sets a nonzero state.
	this.state = 0;
	this.id = id;
	this.level = level;
	this.position = position;
	this.order = order;
	this.kind = kind;
	this.label = label;
	this.weight = weight;
	this.tags = tags;
	this.note = null;
}
		
public int GetId()
{
	return this.id;
}
public int GetLevel()
{
	return this.level;
}
public string[] GetTags()
{
	return this.tags;
}
public Dictionary<string ,object>[] GetExtras()
{
	return this.extras;
}
/// <summary>
/// Any nonzero state counts as cleared, not only 1.
/// </summary>
public bool IsCleared()
{
	return this.state != 0;
}
}
		
/// <summary>
/// Path point arrays with optional start and end points. Only the path list is created. The flags
/// start false and the point arrays null.
/// </summary>
[System.Serializable]
public sealed class PathSet
{
List< UnityEngine.Vector2[] > paths ;
bool hasStart ;
UnityEngine.Vector2[] startPoints ;
bool hasEnd ;
UnityEngine.Vector2[] endPoints ;
public PathSet ()
	{
		this.paths = new List<UnityEngine.Vector2[]>() ;
	}
}
		
/// <summary>
/// A named curve with an id, an optional extra dictionary and two rate lists kept as ObscuredFloat.
/// GetRate reads the lists.
/// </summary>
[System.Serializable]
public sealed class CurveData
{
string name;
CodeStage.AntiCheat.ObscuredTypes.ObscuredInt id;
List<CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat> xValues;
List<CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat> yValues;
Dictionary<string,object> extra;
public CurveData(string name  , int id, List<float> xs , List<float> ys,Dictionary<string,object> extra)
{
	this.name = name;
	this.id = id;
	int n;
	n = 0;
	// A null input list leaves its field null. GetRate then reads 0 for that curve.
	if (xs != null)
	{
	    this.xValues = new List<CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat>();
	    n = 0;
	    for (; n < xs.Count; n += 1)
	        this.xValues.Add( (CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)xs[n]);
	}
	if (ys != null)
	{
	    this.yValues = new List<CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat>();
	    n = 0;
	    for (; n < ys.Count; n += 1)
	        this.yValues.Add((CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat)ys[n]);
	}
	this.extra = extra;
}
public string GetId()
{
	return this.name;
}
public string __nef6cbd2161eaea7943ce8693()
{
	return GetId();
}
public int __nab897fbdedfa502b2d839b6a()
{
	return this.id;
}
public int GetIconId()
{
	return this.id;
}
public Dictionary<string, object> __ne52d9c508c502347344d8c07()
{
	return this.extra;
}
/// <summary>
/// The rate at a level (from 1; past the end the last value holds) on the first curve (0) or the
/// second (any other number); 0 when that curve is missing or empty.
/// </summary>
public float GetRate(int level, int curve)
{
	List<CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat> values = curve == 0 ? this.xValues : this.yValues;
	if (values == null || values.Count == 0)
	    return 0f;
	// The level is moved to a zero-based index and clamped. With 3 values, level 1 reads index 0,
	// level 5 reads index 2, and level 0 or below also reads index 0.
	return values[Mathf.Clamp(level - 1, 0, values.Count - 1)];
}
public float __n084fed08b978af4d7d196a74(int level, int curve)
{
	return GetRate(level, curve);
}
}
		
/// <summary>
/// A campaign or event record built by one of three constructors: a general event with optional
/// start and end text, a "phone" event that ends a number of seconds from now, and a fixed "dead"
/// kind.
/// </summary>
[System.Serializable]
public sealed class CampaignEvent
{
int id;
string category;
bool enabled;
int count;
string title;
string tag;
float value;
int level;
string step;
string caption;
string message;
bool isDeath;
Dictionary<string,object> requirements;
Dictionary<string,object> rewards;
string name;
string icon;
DateTime startTime;
DateTime endTime;
bool expired;
Dictionary<string , object> data;
bool flag;
Dictionary<string, bool> flags;
bool initialized ;
public CampaignEvent(int id,string category , int level , float value , string step , int count , bool enabled, string title,string caption , string message,bool flag, Dictionary<string,bool> flags, Dictionary<string , object> data, string startText, string endText)
{
	this.id = id;
	this.category = category;
	this.enabled = enabled;
	this.count = count;
	this.title = title;
	this.step = step;
	this.data = data;
	this.level = level;
	this.tag = null;
	this.value = value;
	this.caption = caption;
	this.message =  message;
	this.flag =  flag;
	this.flags = flags;
	// Start and end are parsed only from non-empty text. Otherwise they stay at default(DateTime).
	// DateTime.Parse throws FormatException on text it cannot read.
	if (startText != ( string )null && startText != string.Empty)
	    this.startTime = DateTime.Parse(startText);
	if (endText != ( string )null)
		if (endText != string.Empty)
	{
	    this.endTime = DateTime.Parse(endText);
	    this.expired =  0 != 0;
	}
}
/// <summary>
/// The end time is set from the clock when the object is built, so two events made with the same
/// seconds at different moments end at different times.
/// </summary>
public CampaignEvent(int id, string name , Dictionary<string , object> requirements , Dictionary<string ,object> rewards , string icon , string title,float value ,float seconds)
{
	this.id = id;
	this.requirements = requirements;
	this.rewards = rewards;
	this.name = name;
	this.step = "phoneStep";
	this.category = "phone";
	this.icon = icon;
	this.title = title;
	this.value = value;
	this.endTime = DateTime.Now.AddSeconds(seconds);
}
/// <summary>
/// Only "DEATH_PIG" sets anything. Any other kind gives a record with every field at its default.
/// </summary>
public CampaignEvent(string kind)
{
	if (kind == "DEATH_PIG") 
	{
	    this.isDeath =  1 != 0;
	    this.category = "dead";
	    this.tag = "DEATH_PIG";
	    this.level = 1;
	}
	
}
public int __nab897fbdedfa502b2d839b6a()
{
	return this.id;
}
public bool __ne77b9a9ae9e30b0dbdb6f510()
{
	return this.enabled;
}
public string __ne52d9c508c502347344d8c07()
{
	return this.category;
}
public string __nca358758f6d27e6cf4527293()
{
	return this.title;
}
public float __n58f7b0780592032e4d8602a3()
{
	return this.value;
}
public Dictionary<string, object> __nf299791cddd3d6664f667084()
{
	return this.data;
}
}
		
/// <summary>
/// An action or script board's groups of entries, in load order. GetLocalIndex looks them up.
/// </summary>
[System.Serializable]
public sealed class EntryGroup
{
string name;
List<Dictionary<string ,object>[]> groups;
public EntryGroup( string name,List< Dictionary<string,object>[] > groups)
{
	this.name = name;
	this.groups = groups;
}

/// <summary>
/// The position in the group of the first board with an entry that holds this id under the
/// marker; -1 when there is none.
/// </summary>
public int GetLocalIndex(int id, string marker)
{
	// Null groups and null entries are skipped, and a null group list gives -1 at once. The first
	// matching group by position wins.
	for (int i = 0; groups != null && i < groups.Count; i++)
		if (groups[i] != null)
			foreach (Dictionary<string, object> entry in groups[i])
				if (entry != null && entry.ContainsKey(marker) && NullSettings.ToInt(entry[marker]) == id)
					return i;
	return -1;
}
}
}
/// <summary>
/// A costume banner's settings: localized item texts and tags, a prize, a free flag, a probability
/// scale and an active period. Group id links it to a record in GameDataCache.
/// </summary>
[System.Serializable]
public class DFCostumeBannerData
{
  private Dictionary<string,object> items;
  private int groupId;
  private int prize;
  private bool free;
  private float scale;
  private DateTime startDate;
  private DateTime expireDate;
  
  /// <summary>
  /// Missing keys give null items, prize 0 and not free.
  /// </summary>
  public DFCostumeBannerData( int groupId,Dictionary<string , object> data )
  {
    this.groupId = groupId;
    if (data.ContainsKey("items"))
      this.items = ((Dictionary<string, object>) Boo.Lang.Runtime.RuntimeServices.Coerce(data["items"], typeof (Dictionary<string, object>)));
    else
      this.items = (Dictionary<string , object>) null;
    if (data.ContainsKey("prize"))
      this.prize = NullSettings.ToInt(data["prize"]);
    else
      this.prize = 0;
    if (data.ContainsKey("Free"))
      this.free = NullSettings.ToBool(data["Free"]);
    else
      this.free = 0 != 0;
    // The scale starts at 1 and both dates at default(DateTime) until ApplyPeriod sets them.
    // GetPeriodKey treats that default start as no period.
    this.scale = 1f;
    this.startDate = new DateTime();
    this.expireDate = new DateTime();
  }
  
  /// <summary>
  /// Merges rather than replaces. Keys from config overwrite those already held, keys only in items
  /// stay, and a null items map is created first. Prize and Free change only when config has them.
  /// </summary>
  public virtual void ApplyConfig(Dictionary<string , object> config)
  {
    string language = Localizer.GetInstance().GetLanguageCode();
    
    if( config.ContainsKey("items") )
    {
    	Dictionary<string,object> dict = (Dictionary<string , object>)Boo.Lang.Runtime.RuntimeServices.Coerce( config["items"] , typeof(Dictionary<string,object>) );
    	List<string> keys = new List<string>( dict.Keys );
    	if( items == null )
    		items = new Dictionary<string, object>();
    	for( int i = 0 ; i < keys.Count ; i += 1 )
    	{
    		items[keys[i]] = dict[keys[i]];
    	}
    }
    
    if (config.ContainsKey("prize"))
    {
    	prize = NullSettings.ToInt(config["prize"]);
    }
    if (config.ContainsKey("Free"))
    {
      free = NullSettings.ToBool(config["Free"]);
    }	  	
  }
  
  /// <summary>
  /// Each key present overwrites its field. A missing expire_date keeps the earlier one.
  /// </summary>
  public virtual void ApplyPeriod(Dictionary<string , object> period)
  {
    if (period.ContainsKey("probability"))
      scale = NullSettings.ToFloat(period["probability"]);
    if (period.ContainsKey("start_date"))
      startDate = Convert.ToDateTime(period["start_date"] as string);
    if (!period.ContainsKey("expire_date"))
      return;
    expireDate = Convert.ToDateTime(period["expire_date"] as string);
  }
  
  /// <summary>
  /// For each bound, overrides win over config, and a bound neither gives stays open. For example,
  /// config start 1 March with an override expire of 10 March is within the period from 1 March
  /// through 10 March. Both ends are inclusive.
  /// </summary>
  public static bool IsWithinPeriod(Dictionary<string , object> config, Dictionary<string ,object> overrides)
  {
    DateTime dateTime1 = new DateTime();
    DateTime dateTime2 = DateTime.MaxValue;
    if ( overrides != ( Dictionary<string , object> )null &&  overrides.ContainsKey("start_date") )
    {
      dateTime1 = Convert.ToDateTime(overrides["start_date"] as string);
    }
    else if (config.ContainsKey("start_date"))
      dateTime1 = Convert.ToDateTime(config["start_date"] as string);
    if ( overrides != ( Dictionary<string , object> )null  &&  overrides.ContainsKey("expire_date"))
    {
      dateTime2 = Convert.ToDateTime(overrides["expire_date"] as string);
      
    }else if (config.ContainsKey("expire_date"))
      dateTime2 = Convert.ToDateTime(config["expire_date"] as string);
    return (!(DateTime.Now < dateTime1) ? (!(DateTime.Now > dateTime2) ? true : false) : false);
  }
  
  /// <summary>
  /// Looks up the current language code first and falls back to the "cash" entry. It returns null
  /// when neither key exists, items is null, or the value is not a string.
  /// </summary>
  public virtual string GetText()
  {
    string language = Localizer.GetInstance().GetLanguageCode();
    
    	if( items == (Dictionary<string , object> )null )
    		return null;
    
    if (!items.ContainsKey(language))
    {
      if (!items.ContainsKey("cash"))
        return (string) null;
      return items["cash"] as string;
    }
    return items[language] as string;
  }
  
  public virtual string GetDefaultText()
  {
    	if( items == (Dictionary<string , object> )null )
    		return null;
    	
    if (!items.ContainsKey("cash"))
      return (string) null;
    return items["cash"] as string;
  }
  
  public virtual int GetPrize()
  {
    return prize;
  }
  
  public virtual bool IsFree()
  {
    return free;
  }
  
  public virtual int GetGroupId()
  {
    return groupId;
  }
  
  /// <summary>
  /// The language's "&lt;code&gt;_ItemTag" dictionary is preferred, then the plain "ItemTag" one,
  /// else null.
  /// </summary>
  public virtual Dictionary<string , object> GetDisplayData()
  {
    string language = Localizer.GetInstance().GetLanguageCode();
    
    if( items == ( Dictionary<string , object> )null )
    	return null;
    
    if (!items.ContainsKey(language + "_ItemTag"))
    {
	    if ( !items.ContainsKey("ItemTag") )
	    	return (Dictionary<string , object>) null;
      
      return items["ItemTag"] as Dictionary<string , object> ;
    }
    return items[language + "_ItemTag"] as Dictionary<string , object> ;
  }
  
  public virtual float GetScale()
  {
    return scale;
  }
  
  /// <summary>
  /// Looks up the group id in the GameDataCache records. It returns null when no record with that
  /// id is loaded.
  /// </summary>
  public virtual string GetDefinitionName()
  {
    ItemRecord2 record = GameDataCache.GetInstance().GetRecord(groupId);
    if (record == null)
      return (string) null;
    return record.GetName();
  }
  
  /// <summary>
  /// Null while the start date is still default(DateTime). Otherwise the start and expire dates are
  /// formatted the same way and joined by "_".
  /// </summary>
  public virtual string GetPeriodKey()
  {
    if (!(startDate == new DateTime()))
      return startDate.ToString("yyyyMMddihh_mm_ss") + "_" + expireDate.ToString("yyyyMMddihh_mm_ss");
    return (string) null;
  }
  
  public virtual string GetDescription()
  {
    ItemRecord2 record = GameDataCache.GetInstance().GetRecord(groupId);
    if (record == null)
      return (string) null;
    return record.GetDescription();
  }
}
	



/// <summary>
/// One mission read from its server dictionary: id, type, quests, display data, period, duration
/// and minimum time.
/// </summary>
[System.Serializable]
public class DFMissionData
{
public int mid_;
public List<DFMissionQuestData> quests_;
public Dictionary<string , object> display_;
public string type_;
public DateTime start_date_;
public DateTime expire_date_;
public int duration_;
public int minimum_time_;

/// <summary>
/// "mid", "type" and "display" are indexed directly and must be present. Duration and minimum time
/// default to 1.
/// </summary>
public DFMissionData( Dictionary<string,object> param )
{
	mid_ = NullSettings.ToInt( param["mid"] );
	quests_ = new List<DFMissionQuestData>();
	type_ = (string)Boo.Lang.Runtime.RuntimeServices.Coerce( param["type"] , typeof(string) );
	
	duration_ = 1;
	minimum_time_ = 1;
	
	// A date block named for the current server, lowercased, is preferred over the shared one. A
	// server name of EU looks up "start_dateeu" first. With neither block the dates stay at
	// default(DateTime).
	string dateKey = "start_date" + Language.ServerName.ToLower();
	Dictionary<string,object> dateData = null;
	if( param.ContainsKey( dateKey ) )
		dateData = param[dateKey] as Dictionary<string,object>;
	else
	if( param.ContainsKey( "start_date" ) )
		dateData = param["start_date"] as Dictionary<string,object>;
		
		
	if( dateData != null )
	{
		// A date block must hold both startTime and expireTime.
		start_date_ = Convert.ToDateTime( dateData["startTime"] );
		expire_date_ = Convert.ToDateTime( dateData["expireTime"] );
	}
		
	if( param.ContainsKey("duration") )
	{
		duration_ = NullSettings.ToInt( param["duration"] );
	}
	
	if( param.ContainsKey("minimumTime") )
	{
		minimum_time_ = NullSettings.ToInt( param["minimumTime"] );
	}
	
	// Only the "mission" type reads "content" into quests. Any other type leaves the quest list
	// empty.
	if( type_ == "mission" )
	{
		Dictionary<string,object>[] items = param["content"] as Dictionary<string , object>[];
		for( int i = 0 ; i < items.Length ; i ++ )
		{
			DFMissionQuestData mData = new DFMissionQuestData( items[i] );
			quests_.Add( mData );
		}
	}
	
	display_ = param["display"] as Dictionary<string,object>;
}

public virtual int GetId()
  {
    return mid_;
  }
  
  /// <summary>
  /// This hides object.GetType with new. Through an object or other base-typed reference, GetType
  /// still returns the runtime Type, not this string.
  /// </summary>
  public new virtual string GetType()
  {
    return type_;
  }
  
  public virtual DFMissionQuestData GetQuest(int index)
  {
    if (index >= quests_.Count)
      UnityEngine.Debug.LogError((object) ("out of quest index:" + (object) index));
    return quests_[index];
  }
  
  public virtual Dictionary<string , object> GetDisplay()
  {
    return display_;
  }
  
  public virtual DateTime GetStartDate()
  {
    return start_date_;
  }
  
  public virtual DateTime GetExpireDate()
  {
    return expire_date_;
  }
  
  /// <summary>
  /// Adds a week per unit of minimum time to the expiry. With the default minimum of 1 that is 7
  /// days after expiry, and a minimum of 3 gives 21.
  /// </summary>
  public virtual DateTime GetFinalDate()
  {
    return expire_date_.AddDays( 7 * minimum_time_ );
  }
  
  public virtual int GetDuration()
  {
    return duration_;
  }
  
  /// <summary>
  /// The same as the expire date. The final date above is the later one.
  /// </summary>
  public virtual DateTime GetEndDate()
  {
    return GetExpireDate();
  }
}

/// <summary>
/// One quest condition and the number of records it needs.
/// </summary>
[System.Serializable]
public class DFMissionQuestData
{
public string condition_;
public int require_records_;
public DFMissionQuestData( Dictionary<string,object> param )
	{
		Dictionary<string,object> items = param["content"] as Dictionary<string , object>;
		Dictionary<string,object>.KeyCollection keys = items.Keys;
		

		// Each key overwrites both fields, so with several keys only the one enumerated last is
		// kept. An empty content dictionary leaves condition null and the count 0.
		foreach( string key in keys )
		{
			condition_ = key;
			require_records_ = NullSettings.ToInt( items[key] );
		}
	}
	
public virtual string GetCondition()
  {
    return condition_;
  }
  
  public virtual int GetRequiredRecords()
  {
    return require_records_;
  }
  
}
namespace Core
{
/// <summary>
/// The shared store of loaded game data. Its lookups return null, an empty collection or 0 when the
/// data they need is not loaded.
/// </summary>
[System.Serializable]
public sealed class GameDataCache
{
	[System.NonSerialized]
	static GameDataCache instance;

	Dictionary<string ,CampaignDefinition> definitionsByName;
Dictionary<string ,ItemRecord2> recordsByName;
List<CampaignDefinition> definitions;
List<ItemData> items;
List<ItemRecord2> records;
List<ItemReward> itemRewards;
List<ShopPurchase> shopPurchases;
List<RewardDescriptor> rewardDescriptors;
CampaignEvent[] campaignEvents;
StageConfig[] stages;
StageConfig[] bonusStages;
StageConfig[] specialStages;
List<Dictionary<string , object>> configEntries ;
object[] rawObjects;
List<ScoreLayout> scoreLayouts;
Dictionary<string , StageConfig[]> stagesByGroup ;
Dictionary<int , StageConfig> stagesById ;
List< Dictionary<string , object> > eventEntries ;
List<int> eventIds ;
List<string> eventNames ;
List<string> eventTypes ;
List<string> eventTitles ;
List<Dictionary<string , object>[]> eventRewards ;
List<DateTime> eventStartDates ;
List<DateTime> eventEndDates ;
List<string> saleNames ;
List<string> saleTypes ;
List<DateTime> saleStartDates ;
List<DateTime> saleEndDates ;
List<Dictionary<int , float> > probabilityTables ;
Dictionary<int,string> namesById;
List<string> bonusNames;
List<float> bonusRates; 
List<int> bonusValues; 
List<DateTime> bonusStartDates; 
List<DateTime> bonusEndDates; 
List<string> noticeNames; 
List<DateTime> noticeStartDates; 
List<DateTime> noticeEndDates; 
List<string> packageNames; 
List<int> packageIds; 
List<string> packageTypes; 
Dictionary<string , CurveData> curves; 
Dictionary<string , EntryGroup> entryGroups;
Dictionary<string , List<int> > indexLists; 
Dictionary<int , string[]> tagsById; 
Dictionary<string , object> settings; 
Dictionary<string , object> serverSettings; 
Dictionary<string, ItemRecord2> extraRecordsByName; 
List<ItemRecord2> extraRecords; 
Dictionary<int, DFMissionData> missionsById;
List<DFMissionData> missions;
Dictionary<string , object> costumeBannerConfig;
List<DFCostumeBannerData> costumeBanners;
Dictionary<string, DateTime> startDates;
Dictionary<string, DateTime> expireDates;
	
public GameDataCache ()
{
}

/// <summary>
/// The first call builds the instance and runs LoadArchive once. Later calls return the same object
/// even when that load found nothing.
/// </summary>
public static GameDataCache GetInstance()
{
	if (instance == null)
	{
		instance = new GameDataCache();
		instance.LoadArchive();
	}
	return instance;
}

/// <summary>
/// Reads the cache's data archive as the event actions are read: the value saved on the device under
/// its key, else the bundled resource of that name. Its "entry_groups" give each action or script
/// board its groups of entries, which the boards' local indexes count.
/// </summary>
private void LoadArchive()
{
	// The same key serves as the saved-value name and the Resources path.
	const string key = "State.DataArchive.Data.GameDataCache";
	string text = CacheCleaner.GetInstance().ReadValue(key);
	if (text == null)
	{
		// Only when nothing is saved on the device is the bundled text asset used. With neither,
		// the cache keeps no entry groups and HasEntry stays false.
		TextAsset asset = (TextAsset)Resources.Load(key, typeof(TextAsset));
		if (asset == null)
			return;
		text = asset.text;
	}
	Dictionary<string, object> data = JsonFx.Json.JsonReader.Deserialize(text) as Dictionary<string, object>;
	// A non-object JSON root or a missing "entry_groups" key also leaves entryGroups null.
	Dictionary<string, object> boards = data == null ? null : data.GetValueOrDefault("entry_groups") as Dictionary<string, object>;
	if (boards == null)
		return;
	entryGroups = new Dictionary<string, EntryGroup>();
	foreach (KeyValuePair<string, object> board in boards)
	{
		List<Dictionary<string, object>[]> groups = new List<Dictionary<string, object>[]>();
		// Each board value must be enumerable. Elements that are not entry arrays are stored as
		// null groups, which GetLocalIndex skips.
		foreach (object group in (System.Collections.IEnumerable)board.Value)
			groups.Add(group as Dictionary<string, object>[]);
		entryGroups[board.Key] = new EntryGroup(board.Key, groups);
	}
}

/// <summary>
/// The hero or costume definition with this id, or null while none such is loaded.
/// </summary>
public ItemRecord2 GetRecord(int id)
{
	// A linear scan in list order. With duplicate ids the first one wins.
	if (records != null)
		foreach (ItemRecord2 record in records)
			if (record.GetId() == id)
				return record;
	return null;
}

public ItemRecord2 __ndbc1b4c900ffe48d575b5da5(int id)
{
	return GetRecord(id);
}

/// <summary>
/// The item definition with this id, or null while none such is loaded.
/// </summary>
public ItemData __ne77b9a9ae9e30b0dbdb6f510(int id)
{
	if (items != null)
		foreach (ItemData item in items)
			if (item.GetId() == id)
				return item;
	return null;
}

public static GameDataCache Instance()
{
	return GetInstance();
}

public ItemData GetItem(int id)
{
	return __ne77b9a9ae9e30b0dbdb6f510(id);
}

/// <summary>
/// These overloads return different types by argument. GetItem(int) gives ItemData while
/// GetItem(string) gives ItemRecord2, and GetItemData(string) below gives a CampaignDefinition.
/// </summary>
public ItemRecord2 GetItem(string name)
{
	return __nbd4fc42a21f1f860a1030e6e(name);
}

public ItemRecord2 GetItemRecord(int id)
{
	return GetRecord(id);
}

public ItemRecord2 GetItemRecord(string name)
{
	return __nbd4fc42a21f1f860a1030e6e(name);
}

public ItemData GetItemData(int id)
{
	return __ne77b9a9ae9e30b0dbdb6f510(id);
}

public CampaignDefinition GetItemData(string name)
{
	return __nc555eab45d08845ae9f10d45(name);
}

/// <summary>
/// Every hero or costume definition loaded.
/// </summary>
public List<ItemRecord2> __n9d1e0e2d9459d06523ad13e2()
{
	// With no records loaded, each call returns a new empty list, so adding to it does not fill
	// the cache.
	return records ?? new List<ItemRecord2>();
}

/// <summary>
/// The hero or costume definition of this name, or null.
/// </summary>
public ItemRecord2 __nbd4fc42a21f1f860a1030e6e(string name)
{
	ItemRecord2 record;
	return name != null && recordsByName != null && recordsByName.TryGetValue(name, out record) ? record : null;
}

/// <summary>
/// The product name of an id, or null.
/// </summary>
public string __n9883f0e5243f679c63323ba7(int id)
{
	string name;
	return namesById != null && namesById.TryGetValue(id, out name) ? name : null;
}

/// <summary>
/// The tags (comment codes) of an id.
/// </summary>
public string[] __nd8c50d6282a1ba47f0a23430(int id)
{
	string[] tags;
	return tagsById != null && tagsById.TryGetValue(id, out tags) ? tags : new string[0];
}

/// <summary>
/// The campaign of this name, or null.
/// </summary>
public CampaignDefinition __nc555eab45d08845ae9f10d45(string name)
{
	CampaignDefinition definition;
	return name != null && definitionsByName != null && definitionsByName.TryGetValue(name, out definition) ? definition : null;
}

public CampaignDefinition GetCampaign(string name)
{
	return __nc555eab45d08845ae9f10d45(name);
}

public CampaignDefinition __n2b4c342f5433ebe591a1da77(int index)
{
	// An index out of range or an unloaded list gives null instead of throwing.
	return definitions != null && index >= 0 && index < definitions.Count ? definitions[index] : null;
}

public CampaignEvent[] __n3d73c0c831c942c1996ca667()
{
	return campaignEvents ?? new CampaignEvent[0];
}

public CurveData __n21fd949f7935c73e159508bb(string name)
{
	CurveData curve;
	return name != null && curves != null && curves.TryGetValue(name, out curve) ? curve : null;
}

public DFMissionData GetMission(int id)
{
	DFMissionData mission;
	return missionsById != null && missionsById.TryGetValue(id, out mission) ? mission : null;
}

public DFMissionData __n9652595f37edd08c51dfa265(int id)
{
	return GetMission(id);
}

/// <summary>
/// The stages of a group (a stage key names a group of one).
/// </summary>
public StageConfig[] GetStageConfigs(string group)
{
	StageConfig[] configs;
	return group != null && stagesByGroup != null && stagesByGroup.TryGetValue(group, out configs) ? configs : new StageConfig[0];
}

public StageConfig[] __n2d37035d29adb13da1bc43a5(string group)
{
	return GetStageConfigs(group);
}

public StageConfig GetStage(string key)
{
	StageConfig[] configs = GetStageConfigs(key);
	// A stage key names a group of one, so this takes that group's first stage, or null when the
	// group is missing or empty.
	return configs.Length > 0 ? configs[0] : null;
}

public StageConfig __n62c5e5f8411632eb7f39af42(string key)
{
	return GetStage(key);
}

public StageConfig __n873003201bf934ec46e1bb3e(string key)
{
	return GetStage(key);
}

public bool HasEntry(string key)
{
	return key != null && entryGroups != null && entryGroups.ContainsKey(key);
}

public bool __nf2b7ac36c085b4414e994c3a(string key)
{
	return HasEntry(key);
}

/// <summary>
/// The entry group of an action or script board; an empty group (no local index) for one the cache does not hold.
/// </summary>
public EntryGroup GetActionBoard(string action)
{
	EntryGroup group;
	// An unknown or null action gets a new empty group whose GetLocalIndex is -1, so callers need
	// no null check.
	return action != null && entryGroups != null && entryGroups.TryGetValue(action, out group) ? group : new EntryGroup(action, null);
}

public EntryGroup GetScriptBoard(string action)
{
	return GetActionBoard(action);
}

public ScoreLayout GetScoreLayout(int index)
{
	return scoreLayouts != null && index >= 0 && index < scoreLayouts.Count ? scoreLayouts[index] : null;
}

/// <summary>
/// A value of the server settings, or null.
/// </summary>
private object Setting(string key)
{
	object value = null;
	if (settings != null)
		settings.TryGetValue(key, out value);
	return value;
}

private int SettingInt(string key)
{
	object value = Setting(key);
	// A missing setting reads as 0, so it cannot be told apart from a stored 0.
	return value == null ? 0 : NullSettings.ToInt(value);
}

public Dictionary<string, object> GetModeConfig()
{
	return Setting("mode") as Dictionary<string, object>;
}

public Dictionary<string, object> __n4e94a349ac855273f3075374()
{
	return Setting("boost") as Dictionary<string, object>;
}

public Dictionary<string, object> GetEventHeadInfo()
{
	return Setting("event_head") as Dictionary<string, object>;
}

public string GetEventImageUrl()
{
	return Setting("event_image") as string;
}

public string GetSpecialBattleId()
{
	return Setting("special_battle") as string;
}

public Dictionary<string, object>[] __nf103e2441261d2d3dc3805f4()
{
	return Setting("road_stages") as Dictionary<string, object>[];
}

public Dictionary<string, object> __n0ce3940bebf2b22a5d2108ec(int road)
{
	return Setting("road_item_" + road) as Dictionary<string, object>;
}

public Dictionary<string, object> __n37421fb83261f3ac6e20752a(int road, int stage)
{
	// The key is built from both numbers. Road 2, stage 5 looks up "road_reward_2_5".
	return Setting("road_reward_" + road + "_" + stage) as Dictionary<string, object>;
}

public Dictionary<string, object> __n690ba5b8a42559f61d848e99(int vipLevel)
{
	return Setting("vip_benefit_" + vipLevel) as Dictionary<string, object>;
}

public int __n05565904fe65aa6c49626e54()
{
	return SettingInt("bundle_quantity");
}

public int __n2200a331609a8a933b4c3205()
{
	return SettingInt("hp_max");
}

public int __n97593e9d571686f39790eeee()
{
	return SettingInt("road_total");
}

public int __n91f2c23bfd965fd6fbf8c7b3(int level)
{
	return SettingInt("party_limit_" + level);
}

public int __nb4cc09a903fa62a167ff8ad0(int level)
{
	return SettingInt("road_cost_" + level);
}

/// <summary>
/// When the event of the lobby's event character ends (the earliest time when none is set).
/// </summary>
public DateTime __n0f6cb7d0e44b643c213ddd9c()
{
	object end = Setting("event_npc_end");
	// Takes a stored DateTime as is, parses a string, and otherwise returns DateTime.MinValue.
	return end is DateTime ? (DateTime)end : end is string ? Convert.ToDateTime((string)end) : DateTime.MinValue;
}

/// <summary>
/// The chat messages a reply holds, or null.
/// </summary>
public string __nab897fbdedfa502b2d839b6a(Dictionary<string, object> reply)
{
	return reply == null ? null : reply.GetValueOrDefault("messages") as string;
}

public bool IsLoaded()
{
	// Counts as loaded only when both the record and item lists exist, even if they are empty.
	return records != null && items != null;
}

/// <summary>
/// Whether data checked at that time is out of date: a new day has begun since.
/// </summary>
public bool IsExpired(DateTime checkedAt)
{
	// Compares calendar days of local time, not elapsed hours. Data checked at 23:59 expires at
	// midnight, one minute later.
	return checkedAt.Date != DateTime.Now.Date;
}

private int EventIndex(string key)
{
	return eventNames == null ? -1 : eventNames.IndexOf(key);
}

/// <summary>
/// The event that runs now, or null.
/// </summary>
public string GetActiveEvent()
{
	// The name, start and end lists are read by the same index. An event runs from its start
	// inclusive to its end exclusive, and the first running one in list order is returned.
	if (eventNames != null)
		for (int i = 0; i < eventNames.Count; i++)
			if (eventStartDates[i] <= DateTime.Now && DateTime.Now < eventEndDates[i])
				return eventNames[i];
	return null;
}

public string __n078518fe2a4de331183b7ea3()
{
	return GetActiveEvent();
}

public DateTime GetEventStart(string key)
{
	int i = EventIndex(key);
	// An unknown event gives DateTime.MinValue for both its start and its end.
	return i < 0 ? DateTime.MinValue : eventStartDates[i];
}

public DateTime GetEventEnd(string key)
{
	int i = EventIndex(key);
	return i < 0 ? DateTime.MinValue : eventEndDates[i];
}

public List<int> GetEventItemIds(string key)
{
	List<int> ids;
	return key != null && indexLists != null && indexLists.TryGetValue(key, out ids) ? ids : new List<int>();
}

/// <summary>
/// The local notifications: key, start, end, popup rate and count, one list each.
/// </summary>
public List<string> GetNotificationKeys()
{
	// These five lists run in parallel, so index i of each describes the same notification. Each
	// returns an empty list while unloaded.
	return bonusNames ?? new List<string>();
}

public List<DateTime> GetNotificationStartDates()
{
	return bonusStartDates ?? new List<DateTime>();
}

public List<DateTime> GetNotificationEndDates()
{
	return bonusEndDates ?? new List<DateTime>();
}

public List<float> GetNotificationRates()
{
	return bonusRates ?? new List<float>();
}

public List<int> GetNotificationCounts()
{
	return bonusValues ?? new List<int>();
}

/// <summary>
/// A party of the units a reply describes (each a dictionary).
/// </summary>
public PlayerStats CreatePlayerStats(Dictionary<string, object> data)
{
	// Values that are not dictionaries are skipped. The rest become level records in the order the
	// dictionary enumerates them.
	List<LevelRecord> levels = new List<LevelRecord>();
	if (data != null)
		foreach (object entry in data.Values)
			if (entry is Dictionary<string, object>)
				levels.Add(new LevelRecord((Dictionary<string, object>)entry));
	return new PlayerStats(levels);
}
}
}
namespace Core
{
/// <summary>
/// Static helpers that build playable StageData from the cache's stage configs.
/// </summary>
[System.Serializable]
public sealed class DataMarker
{
public DataMarker()
{
}

/// <summary>
/// Reads a stage's raw server record into what its StageData keeps: every entry goes into the
/// properties by its key; the group lists are left as they are.
/// </summary>
public static void ReadStage(StageConfig config, int index, string key, List<ItemRecord[]> itemGroups, List<bool> groupFlags, List<int> groupValues, Dictionary<string, object> properties, Dictionary<string, object> data)
{
	if (data == null)
		return;
	// Entries with keys already in the properties overwrite them. A null data dictionary leaves
	// the properties untouched.
	foreach (KeyValuePair<string, object> entry in data)
		properties[entry.Key] = entry.Value;
}

/// <summary>
/// A champion road's stage to play: the road's stage at this index, read from the record of the
/// group picked for it; null when the road has no such stage or the group has no record.
/// </summary>
public static StageData ChampionRoadStage(int road, int stage, int group, Dictionary<string, object>[] groups)
{
	// A road's stages are held under the road number as the group key. Road 3 reads group "3".
	StageConfig[] configs = GameDataCache.GetInstance().GetStageConfigs(road.ToString());
	// Every index is checked before use, so a bad stage or group gives null instead of throwing.
	if (stage < 0 || stage >= configs.Length || groups == null || group < 0 || group >= groups.Length || groups[group] == null)
		return null;
	return new StageData(configs[stage], configs[stage].GetId(), stage, null, groups[group]);
}

/// <summary>
/// A stage made ready on the client, not asked of the server: the cached stage of the key with no record data.
/// </summary>
private static StageData Prepared(string key)
{
	// When the cache holds no stage of that key, GetStage gives null and that null is passed on as
	// the config.
	return new StageData(GameDataCache.GetInstance().GetStage(key), key, 0, null, new Dictionary<string, object>());
}

public static StageData FirstTutorialStage()
{
	return Tutorial(Prepared("tutorial_first"));
}

public static StageData SecondTutorialStage()
{
	return Tutorial(Prepared("tutorial_second"));
}

private static StageData Tutorial(StageData stage)
{
	// Marks the stage as a tutorial and returns the same instance.
	stage.SetTutorial(true);
	return stage;
}

public static StageData GetDefault()
{
	return Prepared("default");
}

/// <summary>
/// The stage a level record is played on: the one named after its template.
/// </summary>
public static StageData FromRecord(LevelRecord record)
{
	// Falls back to the "default" stage when the record or its template is null.
	return Prepared(record == null || record.GetTemplate() == null ? "default" : record.GetTemplate().GetName());
}
}
}
