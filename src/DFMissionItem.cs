/*
 * Drives one row of a mission list: it caches child widgets, lays them out from a mission's
 * per-language display data, and turns claim buttons into network requests. GetQuestKey runs first
 * to look up the children. SetIcon then supplies the sprite that every layout offset is measured
 * against. BindMission, or its alias, reads the panel's entry for the mission index and positions
 * and shows the header stock button, the timer, the quest box and up to ten step slots. A click
 * goes through ClaimClosure to RequestClaim; the response handler applies the result to the
 * session, tells the panel, and calls RefreshState, which recomputes visibility, enabled state and
 * meter values without redoing layout.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using Core;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// A list row widget whose children are found by fixed names through FindChild, so the prefab must
/// provide each named child.
/// </summary>
[Serializable]
public class DFMissionItem : JObject
{
    /// <summary>
    /// The width and height of this child's sprite are the reference that ReadRect measures every
    /// layout offset against.
    /// </summary>
    private JSimpleSprite iconSprite;

    private JDynamicText nameText;

    /// <summary>
    /// Exactly ten step slots, filled in order; slots past the mission's step count are hidden.
    /// </summary>
    private JObject[] missionSlots;

    /// <summary>
    /// Summary box for the whole mission, shown only when the display data has a _scp_quest_box
    /// block.
    /// </summary>
    private JObject questBox;

    /// <summary>
    /// Index into both the panel's mission list and GameDataCache; it stays -1 until BindMission
    /// sets it, and ClaimClosure reads it at click time.
    /// </summary>
    private int missionIndex;

    /// <summary>
    /// Per-mission counters keyed by condition string, plus an optional stock_time entry; re-read
    /// from the panel on every bind and refresh.
    /// </summary>
    private Dictionary<string, object> history;

    /// <summary>
    /// Step indices already claimed; after a bind it is never null, because a missing list becomes
    /// an empty array.
    /// </summary>
    private int[] receiptIds;

    private DFMissionData missionData;

    /// <summary>
    /// Copied from the panel on each bind; compared with stockTime in IsStockOpen.
    /// </summary>
    private DateTime availableFrom;

    /// <summary>
    /// Target time of the header button's limit countdown while stock is closed.
    /// </summary>
    private DateTime availableUntil;

    private DateTime stockTime;

    /// <summary>
    /// Source of the mission entry and availability times, and receiver of success notifications
    /// from the response handlers.
    /// </summary>
    private DFMissionPanel panel;

    private JTimer questTimer;

    public DFMissionItem()
    {
    }

    /// <summary>
    /// Caches the child widgets by name and resets the binding state; it must run before SetIcon or
    /// BindMission, since both dereference these fields.
    /// </summary>
    public virtual void GetQuestKey()
    {
        iconSprite = (JSimpleSprite)FindChild("_scp_image");
        nameText = (JDynamicText)FindChild("_scp_name_2");
        // Sized to ten, which matches the loop bound used by BindMission and RefreshState through
        // missionSlots.
        JObject[] jObjects = new JObject[10]
        {
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null,
            null
        };
        jObjects[0] = FindChild("_scp_mission_0");
        jObjects[1] = FindChild("_scp_mission_1");
        jObjects[2] = FindChild("_scp_mission_2");
        jObjects[3] = FindChild("_scp_mission_3");
        jObjects[4] = FindChild("_scp_mission_4");
        jObjects[5] = FindChild("_scp_mission_5");
        jObjects[6] = FindChild("_scp_mission_6");
        jObjects[7] = FindChild("_scp_mission_7");
        jObjects[8] = FindChild("_scp_mission_8");
        jObjects[9] = FindChild("_scp_mission_9");
        missionSlots = jObjects;
        questBox = FindChild("_scp_quest_box");
        questTimer = (JTimer)FindChild("_scp_quest_time");
        // No mission is bound yet; history, receipts and data stay null until BindMission fills
        // them.
        missionIndex = -1;
        history = null;
        receiptIds = null;
        missionData = null;
        // Placeholder stock time, later replaced by BindMission from history or by its own
        // fallback.
        stockTime = DateTime.Now.AddDays(5.0);
    }

    /// <summary>
    /// Assigns and shows the icon; ReadRect measures every layout against this sprite, so it must
    /// be set before BindMission.
    /// </summary>
    public virtual void SetIcon(Sprite sprite)
    {
        iconSprite.GetSpriteRenderer().sprite = sprite;
        ((JObject)iconSprite).SetActive(true);
    }

    /// <summary>
    /// Forwards its arguments unchanged to BindMission.
    /// </summary>
    public virtual void __nbabbe814463230d8abf59ea5(DFMissionPanel missionPanel, int index)
    {
        BindMission(missionPanel, index);
    }

    /// <summary>
    /// Full bind: loads the row's state, then positions, styles and shows each widget from the
    /// display data, in order: header button, timer, quest box, then the step slots.
    /// </summary>
    public virtual void BindMission(DFMissionPanel missionPanel, int index)
    {
        panel = missionPanel;
        missionIndex = index;
        // The entry must hold history and receipt_ids; receipt_end_time is read later, only when
        // the display has a _scp_quest_time block.
        Dictionary<string, object> entry = panel.GetMissionData(missionIndex);
        history = entry["history"] as Dictionary<string, object>;
        receiptIds = NullSettings.ToIntArray(entry["receipt_ids"]);
        // A missing receipt list becomes empty, so every length check below sees 0.
        if (RuntimeServices.op_Equality(receiptIds, null))
        {
            receiptIds = new int[0];
        }

        missionData = GameDataCache.GetInstance().GetMission(missionIndex);
        availableFrom = panel.GetAvailableFrom();
        availableUntil = panel.GetAvailableUntil();
        // A stored stock_time string is parsed with Convert.ToDateTime; without one the fallback
        // is two days from now, while RefreshState uses five days.
        if (history.ContainsKey("stock_time"))
        {
            stockTime = Convert.ToDateTime(history["stock_time"] as string);
        }
        else
        {
            stockTime = DateTime.Now.AddDays(2.0);
        }

        Dictionary<string, object> display = missionData.GetDisplay();
        string language = Localizer.GetInstance().GetLanguageCode();
        Dictionary<string, object> quest = null;
        // The block under the language code plus _quest wins over the shared _quest block; quest
        // is dereferenced right after, so the display data needs one of the two.
        if (display.ContainsKey(RuntimeServices.op_Addition(language, "_quest")))
        {
            quest = display[RuntimeServices.op_Addition(language, "_quest")] as Dictionary<string, object>;
        }
        else if (display.ContainsKey("_quest"))
        {
            quest = display["_quest"] as Dictionary<string, object>;
        }

        // Defaults to no steps, so a quest without a missions array hides every slot.
        Dictionary<string, object>[] missions = new Dictionary<string, object>[0];
        if (quest.ContainsKey("missions"))
        {
            missions = quest["missions"] as Dictionary<string, object>[];
        }

        Dictionary<string, object> questInfo = null;
        if (quest.ContainsKey("_scp_quest_box"))
        {
            questInfo = quest["_scp_quest_box"] as Dictionary<string, object>;
        }

        // Working locals reused for each widget below; rect and color are overwritten before each
        // use.
        DFButton2 button = null;
        JDynamicText label = null;
        JSlicedSprite costLabel = null;
        DFPartyHPMeter meter = null;
        Vector4 rect;
        rect = default(Vector4);
        Color color;
        color = default(Color);
        Dictionary<string, object> image = null;
        bool hasStockImage = false;
        JSlicedSprite smallMark = null;
        bool markSet;
        markSet = default(bool);
        // The header claim button is shown only for stock missions that have an image block; in
        // every other case it is hidden.
        button = FindChild("_scp_image_quest") as DFButton2;
        if (missionData.GetType() == "stock")
        {
            if (quest.ContainsKey("image"))
            {
                hasStockImage = true;
                ((JObject)button).SetActive(true);
                image = quest["image"] as Dictionary<string, object>;
                // The last two components of SetPosition and SetSize come from the image
                // rectangle; the first two are fixed.
                rect = ReadRect(image, iconSprite.GetSpriteRenderer().sprite);
                ((JObject)button).SetPosition(new Vector4(0f, -4f, rect.x, rect.y));
                ((JObject)button).SetSize(new Vector4(1f, 1f, rect.z, rect.w));
                // While stock is open, the button is enabled and the limit icon and countdown are
                // hidden; otherwise it is disabled and the countdown targets availableUntil.
                if (IsStockOpen())
                {
                    button.SetEnabled(true);
                    ((JObject)button).FindChild("_ico_limit").SetActive(false);

                    ((JTimer)((JObject)button).FindChild("_txt_limit")).Refresh();
                    ((JObject)button).FindChild("_txt_limit").SetActive(false);
                }
                else
                {
                    button.SetEnabled(false);
                    ((JObject)button).FindChild("_ico_limit").SetActive(true);

                    ((JTimer)((JObject)button).FindChild("_txt_limit")).SetTargetTime(availableUntil);
                    ((JObject)button).FindChild("_txt_limit").SetActive(true);
                }

                // The step passed is the number of received steps, so with two receipts a click
                // claims step 2, the next unclaimed one.
                BindClaimButton(button, UnityScript.Lang.Extensions.get_length(receiptIds));
                smallMark = (JSlicedSprite)((JObject)button).FindChild("_scp_small_mark");
                markSet = false;
                // The mark file name is built from the image type, so a type value T gives
                // _url_mission_label_small_T.png; without a type, or if that sprite fails, the
                // special mark is used.
                if (image.ContainsKey("type"))
                {
                    markSet = smallMark.TrySetSprite(RuntimeServices.op_Addition(RuntimeServices.op_Addition("_url_mission_label_small_", image["type"]), ".png"));
                }

                if (!markSet)
                {
                    smallMark.TrySetSprite("_url_mission_label_small_special.png");
                }
            }
            else
            {
                ((JObject)button).SetActive(false);
            }
        }
        else
        {
            ((JObject)button).SetActive(false);
        }

        Dictionary<string, object> timeStyle = null;
        DateTime startDate;
        startDate = default(DateTime);
        DateTime endDate;
        endDate = default(DateTime);
        // The first style block present decides the timer. _scp_quest_time counts down to the
        // entry's receipt_end_time. limit_time shows the start to end dates. online_limit shows
        // the start to expire dates. With none of them, the timer is hidden.
        if (quest.ContainsKey("_scp_quest_time"))
        {
            timeStyle = quest["_scp_quest_time"] as Dictionary<string, object>;
            rect = ReadRect(timeStyle, iconSprite.GetSpriteRenderer().sprite);
            color = ReadColor(timeStyle);
            // Font size is the rect height truncated to int, and y is reduced by 35% of that size:
            // a height of 20 gives font 20 and y minus 7.
            questTimer.scale_max_size_ = rect.w;
            ((JDynamicText)questTimer).SetFontSize((int)rect.w);
            ((JObject)questTimer).SetPosition(new Vector4(0f, 0f, rect.x, rect.y - ((JDynamicText)questTimer).GetFontSize() * 0.35f));
            ((JObject)questTimer).SetSize(new Vector4(1f, 1f, rect.z, rect.w));
            // A missing or unrecognised offset anchors the timer upper-left; center and under give
            // middle-left and lower-left.
            if (!timeStyle.ContainsKey("offset") || RuntimeServices.EqualityOperator(timeStyle["offset"], "upper"))
            {
                ((JDynamicText)questTimer).SetAnchor(TextAnchor.UpperLeft);
            }
            else if (RuntimeServices.EqualityOperator(timeStyle["offset"], "center"))
            {
                ((JDynamicText)questTimer).SetAnchor(TextAnchor.MiddleLeft);
            }
            else if (RuntimeServices.EqualityOperator(timeStyle["offset"], "under"))
            {
                ((JDynamicText)questTimer).SetAnchor(TextAnchor.LowerLeft);
            }
            else
            {
                ((JDynamicText)questTimer).SetAnchor(TextAnchor.UpperLeft);
            }

            ((JObject)questTimer).SetActive(true);
            ((JDynamicText)questTimer).SetBaseColor(color);
            ((JObject)questTimer).SetAlpha(color.a);
            startDate = missionData.GetStartDate();
            // Only this branch runs the timer as a live countdown, and its end comes from the
            // panel entry, not from missionData.
            endDate = Convert.ToDateTime(entry["receipt_end_time"]);
            questTimer.SetTargetTime(endDate);
        }
        else if (quest.ContainsKey("limit_time"))
        {
            timeStyle = quest["limit_time"] as Dictionary<string, object>;
            rect = ReadRect(timeStyle, iconSprite.GetSpriteRenderer().sprite);
            color = ReadColor(timeStyle);
            questTimer.scale_max_size_ = rect.w;
            ((JDynamicText)questTimer).SetFontSize((int)rect.w);
            ((JObject)questTimer).SetPosition(new Vector4(0f, 0f, rect.x, rect.y - ((JDynamicText)questTimer).GetFontSize() * 0.35f));
            ((JObject)questTimer).SetSize(new Vector4(1f, 1f, rect.z, rect.w));
            if (!timeStyle.ContainsKey("offset") || RuntimeServices.EqualityOperator(timeStyle["offset"], "upper"))
            {
                ((JDynamicText)questTimer).SetAnchor(TextAnchor.UpperLeft);
            }
            else if (RuntimeServices.EqualityOperator(timeStyle["offset"], "center"))
            {
                ((JDynamicText)questTimer).SetAnchor(TextAnchor.MiddleLeft);
            }
            else if (RuntimeServices.EqualityOperator(timeStyle["offset"], "under"))
            {
                ((JDynamicText)questTimer).SetAnchor(TextAnchor.LowerLeft);
            }
            else
            {
                ((JDynamicText)questTimer).SetAnchor(TextAnchor.UpperLeft);
            }

            ((JObject)questTimer).SetActive(true);
            ((JDynamicText)questTimer).SetBaseColor(color);
            ((JObject)questTimer).SetAlpha(color.a);
            startDate = missionData.GetStartDate();
            endDate = missionData.GetEndDate();
            // Refresh comes before SetText, which replaces the timer text with a fixed range, each
            // side formatted as yyyy.MM.dd HH:mm.
            questTimer.Refresh();
            ((JDynamicText)questTimer).SetText(
                RuntimeServices.op_Addition(
                    RuntimeServices.op_Addition(
                        startDate.ToString("yyyy.MM.dd HH:mm"),
                        "～"
                    ),
                    endDate.ToString("yyyy.MM.dd HH:mm")
                )
            );
        }
        else if (quest.ContainsKey("online_limit"))
        {
            timeStyle = quest["online_limit"] as Dictionary<string, object>;
            rect = ReadRect(timeStyle, iconSprite.GetSpriteRenderer().sprite);
            color = ReadColor(timeStyle);
            questTimer.scale_max_size_ = rect.w;
            ((JDynamicText)questTimer).SetFontSize((int)rect.w);
            ((JObject)questTimer).SetPosition(new Vector4(0f, 0f, rect.x, rect.y - ((JDynamicText)questTimer).GetFontSize() * 0.35f));
            ((JObject)questTimer).SetSize(new Vector4(1f, 1f, rect.z, rect.w));
            if (!timeStyle.ContainsKey("offset") || RuntimeServices.EqualityOperator(timeStyle["offset"], "upper"))
            {
                ((JDynamicText)questTimer).SetAnchor(TextAnchor.UpperLeft);
            }
            else if (RuntimeServices.EqualityOperator(timeStyle["offset"], "center"))
            {
                ((JDynamicText)questTimer).SetAnchor(TextAnchor.MiddleLeft);
            }
            else if (RuntimeServices.EqualityOperator(timeStyle["offset"], "under"))
            {
                ((JDynamicText)questTimer).SetAnchor(TextAnchor.LowerLeft);
            }
            else
            {
                ((JDynamicText)questTimer).SetAnchor(TextAnchor.UpperLeft);
            }

            ((JObject)questTimer).SetActive(true);
            ((JDynamicText)questTimer).SetBaseColor(color);
            ((JObject)questTimer).SetAlpha(color.a);
            startDate = missionData.GetStartDate();
            endDate = missionData.GetExpireDate();
            // Same layout as limit_time, but the range ends at GetExpireDate.
            questTimer.Refresh();
            ((JDynamicText)questTimer).SetText(
                RuntimeServices.op_Addition(
                    RuntimeServices.op_Addition(
                        startDate.ToString("yyyy.MM.dd HH:mm"),
                        "～"
                    ),
                    endDate.ToString("yyyy.MM.dd HH:mm")
                )
            );
        }
        else
        {
            ((JObject)questTimer).SetActive(false);
        }

        if (!RuntimeServices.EqualityOperator(questInfo, null))
        {
            costLabel = (JSlicedSprite)questBox.FindChild("_scp_label_cost");
            if (questInfo.ContainsKey("sprite"))
            {
                object spriteValue = questInfo["sprite"];
                if (!(spriteValue is Dictionary<string, object>))
                {
                    // A value that isn't already a dictionary is converted with
                    // RuntimeServices.Coerce before the cast.
                    spriteValue = RuntimeServices.Coerce(spriteValue, typeof(Dictionary<string, object>));
                }

                rect = ReadRect((Dictionary<string, object>)spriteValue, iconSprite.GetSpriteRenderer().sprite);
                ((JObject)costLabel).SetPosition(new Vector4(0f, 0f, rect.x, rect.y));
                ((JObject)costLabel).SetSize(new Vector4(1f, 1f, rect.z, rect.w));
            }

            bool showCost;
            // The box's cost label shows only while steps remain: with 3 missions, 3 receipts hide
            // it and 2 receipts show it, if a sprite block exists.
            if (!(UnityScript.Lang.Extensions.get_length(receiptIds) < UnityScript.Lang.Extensions.get_length(missions)))
            {
                showCost = false;
            }
            else
            {
                showCost = questInfo.ContainsKey("sprite");
            }

            ((JObject)costLabel).SetActive(showCost);
            meter = (DFPartyHPMeter)questBox.FindChild("_scp_quest_meter");
            if (questInfo.ContainsKey("_scp_quest_meter"))
            {
                object meterValue = questInfo["_scp_quest_meter"];
                if (!(meterValue is Dictionary<string, object>))
                {
                    meterValue = RuntimeServices.Coerce(meterValue, typeof(Dictionary<string, object>));
                }

                rect = ReadRect((Dictionary<string, object>)meterValue, iconSprite.GetSpriteRenderer().sprite);
                ((JObject)meter).SetPosition(new Vector4(0f, 0f, rect.x, rect.y));
                ((JObject)meter).SetSize(new Vector4(1f, 1f, rect.z, rect.w));
                ((JMeter)meter).SetMaxValue(UnityScript.Lang.Extensions.get_length(missions));
                ((JMeter)meter).SetValue(Mathf.Min(UnityScript.Lang.Extensions.get_length(receiptIds), UnityScript.Lang.Extensions.get_length(missions)), 0f);
                ((JObject)meter).SetActive(true);
            }
            else
            {
                ((JObject)meter).SetActive(false);
            }

            questBox.SetActive(true);
        }
        else
        {
            questBox.SetActive(false);
        }

        int slot;
        DFMissionQuestData questData;
        bool received;
        int j;
        int required;
        string condition;
        int progress;
        Dictionary<string, object> nameStyle;
        // Walks all ten slots; slot i shows missions[i] when that step exists and is hidden
        // otherwise.
        for (slot = 0; slot < UnityScript.Lang.Extensions.get_length(missionSlots); slot += 1)
        {
            if (slot < UnityScript.Lang.Extensions.get_length(missions))
            {
                questData = null;
                // Per-step quest data is read only for exciting missions; other types leave
                // questData null.
                if (missionData.GetType() == "exciting")
                {
                    questData = missionData.GetQuest(slot);
                }

                missionSlots[slot].SetActive(true);
                received = false;
                // A linear scan: a slot counts as received if its index appears anywhere in
                // receiptIds.
                for (j = 0; j < UnityScript.Lang.Extensions.get_length(receiptIds); j += 1)
                {
                    if (receiptIds[j] == slot)
                    {
                        received = true;
                    }
                }

                required = 0;
                condition = string.Empty;
                progress = 0;
                // With quest data, progress is the history counter for its condition, or 0 when
                // absent; without quest data, progress is 1 against a required count of 0.
                if (!RuntimeServices.EqualityOperator(questData, null))
                {
                    required = questData.GetRequiredRecords();
                    condition = questData.GetCondition();
                    if (history.ContainsKey(condition))
                    {
                        progress = NullSettings.ToInt(history[condition]);
                    }
                }
                else
                {
                    progress = 1;
                }

                button = (DFButton2)missionSlots[slot].FindChild("_scp_image_quest");
                if (missions[slot].ContainsKey("image"))
                {
                    image = missions[slot]["image"] as Dictionary<string, object>;
                    rect = ReadRect(image, iconSprite.GetSpriteRenderer().sprite);
                    ((JObject)button).SetPosition(new Vector4(0f, -4f, rect.x, rect.y));
                    ((JObject)button).SetSize(new Vector4(1f, 1f, rect.z, rect.w));
                    // Enabled only while progress is below required; without quest data, 1 < 0 is
                    // false, so the button stays disabled.
                    button.SetEnabled(progress < required);
                    // Each slot's button claims its own index, while the header button claims the
                    // current receipt count.
                    BindClaimButton(button, slot);
                    smallMark = (JSlicedSprite)((JObject)button).FindChild("_scp_small_mark");
                    markSet = false;
                    if (image.ContainsKey("type"))
                    {
                        markSet = smallMark.TrySetSprite(
                            RuntimeServices.op_Addition(
                                RuntimeServices.op_Addition(
                                    "_url_mission_label_small_",
                                    image["type"]
                                ),
                                ".png"
                            )
                        );
                    }

                    if (!markSet)
                    {
                        smallMark.TrySetSprite("_url_mission_label_small_special.png");
                    }
                }

                bool showButton;
                // A slot's claim button is shown only when the mission has no header stock image
                // and the slot is not yet received. RefreshState uses the same condition.
                if (!hasStockImage && !received)
                {
                    showButton = missions[slot].ContainsKey("image");
                }
                else
                {
                    showButton = false;
                }

                ((JObject)button).SetActive(showButton);
                label = (JDynamicText)missionSlots[slot].FindChild("_scp_name_2");
                if (missions[slot].ContainsKey("_scp_name_2"))
                {
                    // One _scp_name_2 block supplies the rectangle, the color and the anchor, each
                    // coerced separately.
                    object rectValue = missions[slot]["_scp_name_2"];
                    if (!(rectValue is Dictionary<string, object>))
                    {
                        rectValue = RuntimeServices.Coerce(rectValue, typeof(Dictionary<string, object>));
                    }

                    rect = ReadRect((Dictionary<string, object>)rectValue, iconSprite.GetSpriteRenderer().sprite);
                    object colorValue = missions[slot]["_scp_name_2"];
                    if (!(colorValue is Dictionary<string, object>))
                    {
                        colorValue = RuntimeServices.Coerce(colorValue, typeof(Dictionary<string, object>));
                    }

                    color = ReadColor((Dictionary<string, object>)colorValue);
                    object styleValue = missions[slot]["_scp_name_2"];
                    if (!(styleValue is Dictionary<string, object>))
                    {
                        styleValue = RuntimeServices.Coerce(styleValue, typeof(Dictionary<string, object>));
                    }

                    nameStyle = (Dictionary<string, object>)styleValue;
                    label.scale_max_size_ = rect.w;
                    label.SetFontSize((int)rect.w);
                    ((JObject)label).SetPosition(new Vector4(0f, 0f, rect.x, rect.y - label.GetFontSize() * 0.35f));
                    ((JObject)label).SetSize(new Vector4(1f, 1f, rect.z, rect.w));
                    // Unlike the timer, a missing or unrecognised offset centres the name
                    // vertically.
                    if (!nameStyle.ContainsKey("offset") || RuntimeServices.EqualityOperator(nameStyle["offset"], "center"))
                    {
                        label.SetAnchor(TextAnchor.MiddleLeft);
                    }
                    else if (RuntimeServices.EqualityOperator(nameStyle["offset"], "upper"))
                    {
                        label.SetAnchor(TextAnchor.UpperLeft);
                    }
                    else if (RuntimeServices.EqualityOperator(nameStyle["offset"], "under"))
                    {
                        label.SetAnchor(TextAnchor.LowerLeft);
                    }
                    else
                    {
                        label.SetAnchor(TextAnchor.MiddleLeft);
                    }

                    ((JObject)label).SetActive(true);
                    label.SetBaseColor(color);
                    ((JObject)label).SetAlpha(color.a);
                    // The text comes from a localisation code built from the condition, with
                    // progress clamped to required: progress 7 of 5 passes 5 and 5, and without
                    // quest data both values are 0.
                    string code = RuntimeServices.op_Addition("DFMissionItem|", condition);
                    string[] values = new string[2];
                    values[0] = Mathf.Min(progress, required).ToString();
                    values[1] = required.ToString();
                    label.SetCode(code, values);
                }
                else
                {
                    ((JObject)label).SetActive(false);
                }

                costLabel = (JSlicedSprite)missionSlots[slot].FindChild("_scp_label_cost");
                if (missions[slot].ContainsKey("sprite"))
                {
                    object spriteValue = missions[slot]["sprite"];
                    if (!(spriteValue is Dictionary<string, object>))
                    {
                        spriteValue = RuntimeServices.Coerce(spriteValue, typeof(Dictionary<string, object>));
                    }

                    rect = ReadRect((Dictionary<string, object>)spriteValue, iconSprite.GetSpriteRenderer().sprite);
                    ((JObject)costLabel).SetPosition(new Vector4(0f, 0f, rect.x, rect.y));
                    ((JObject)costLabel).SetSize(new Vector4(1f, 1f, rect.z, rect.w));
                }

                bool showCost;
                // A step's cost label appears only after that step is received and only if it has
                // a sprite block, the reverse of the quest box rule.
                if (received)
                {
                    showCost = missions[slot].ContainsKey("sprite");
                }
                else
                {
                    showCost = false;
                }

                ((JObject)costLabel).SetActive(showCost);
                meter = (DFPartyHPMeter)missionSlots[slot].FindChild("_scp_quest_meter");
                // The step meter needs both quest data and a _scp_quest_meter block, and shows
                // progress out of required, clamped.
                if (!RuntimeServices.EqualityOperator(questData, null))
                {
                    if (missions[slot].ContainsKey("_scp_quest_meter"))
                    {
                        object meterValue = missions[slot]["_scp_quest_meter"];
                        if (!(meterValue is Dictionary<string, object>))
                        {
                            meterValue = RuntimeServices.Coerce(meterValue, typeof(Dictionary<string, object>));
                        }

                        rect = ReadRect((Dictionary<string, object>)meterValue, iconSprite.GetSpriteRenderer().sprite);
                        ((JObject)meter).SetPosition(new Vector4(0f, 0f, rect.x, rect.y));
                        ((JObject)meter).SetSize(new Vector4(1f, 1f, rect.z, rect.w));
                        ((JMeter)meter).SetMaxValue(required);
                        ((JMeter)meter).SetValue(Mathf.Min(progress, required), 0f);
                        ((JObject)meter).SetActive(true);
                    }
                    else
                    {
                        ((JObject)meter).SetActive(false);
                    }
                }
                else
                {
                    ((JObject)meter).SetActive(false);
                }
            }
            else
            {
                missionSlots[slot].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Runs after a successful claim. It re-reads the panel entry and updates only visibility,
    /// enabled state, click bindings and meter values. Positions, sizes, timer text, name labels
    /// and small marks keep what BindMission set, so BindMission must have run first.
    /// </summary>
    private void RefreshState()
    {
        Dictionary<string, object> entry = panel.GetMissionData(missionIndex);
        history = entry["history"] as Dictionary<string, object>;
        receiptIds = NullSettings.ToIntArray(entry["receipt_ids"]);
        if (RuntimeServices.op_Equality(receiptIds, null))
        {
            receiptIds = new int[0];
        }

        missionData = GameDataCache.GetInstance().GetMission(missionIndex);
        availableFrom = panel.GetAvailableFrom();
        availableUntil = panel.GetAvailableUntil();
        if (history.ContainsKey("stock_time"))
        {
            stockTime = Convert.ToDateTime(history["stock_time"] as string);
        }
        else
        {
            // Here the fallback stock time is five days from now.
            stockTime = DateTime.Now.AddDays(5.0);
        }

        DFButton2 button = null;
        JSlicedSprite costLabel = null;
        DFPartyHPMeter meter = null;
        Dictionary<string, object> display = missionData.GetDisplay();
        string language = Localizer.GetInstance().GetLanguageCode();
        Dictionary<string, object> quest = null;
        if (display.ContainsKey(RuntimeServices.op_Addition(language, "_quest")))
        {
            quest = display[RuntimeServices.op_Addition(language, "_quest")] as Dictionary<string, object>;
        }
        else if (display.ContainsKey("_quest"))
        {
            quest = display["_quest"] as Dictionary<string, object>;
        }

        Dictionary<string, object>[] missions = new Dictionary<string, object>[0];
        if (quest.ContainsKey("missions"))
        {
            missions = quest["missions"] as Dictionary<string, object>[];
        }

        Dictionary<string, object> questInfo = null;
        if (quest.ContainsKey("_scp_quest_box"))
        {
            questInfo = quest["_scp_quest_box"] as Dictionary<string, object>;
        }

        bool hasStockImage = false;
        button = FindChild("_scp_image_quest") as DFButton2;
        // The header button is updated only when a stock image exists; otherwise it keeps whatever
        // visibility BindMission gave it.
        if (missionData.GetType() == "stock")
        {
            if (quest.ContainsKey("image"))
            {
                hasStockImage = true;
                ((JObject)button).SetActive(true);
                if (IsStockOpen())
                {
                    button.SetEnabled(true);
                    ((JObject)button).FindChild("_ico_limit").SetActive(false);

                    ((JTimer)((JObject)button).FindChild("_txt_limit")).Refresh();
                    ((JObject)button).FindChild("_txt_limit").SetActive(false);
                }
                else
                {
                    button.SetEnabled(false);
                    ((JObject)button).FindChild("_ico_limit").SetActive(true);

                    ((JTimer)((JObject)button).FindChild("_txt_limit")).SetTargetTime(availableUntil);
                    ((JObject)button).FindChild("_txt_limit").SetActive(true);
                }

                // Rebinding with the new receipt count moves the next header click on to the
                // following step.
                BindClaimButton(button, UnityScript.Lang.Extensions.get_length(receiptIds));
            }
        }

        if (!RuntimeServices.EqualityOperator(questInfo, null))
        {
            costLabel = (JSlicedSprite)questBox.FindChild("_scp_label_cost");
            bool showCost;
            if (!(UnityScript.Lang.Extensions.get_length(receiptIds) < UnityScript.Lang.Extensions.get_length(missions)))
            {
                showCost = false;
            }
            else
            {
                showCost = questInfo.ContainsKey("sprite");
            }

            ((JObject)costLabel).SetActive(showCost);
            meter = (DFPartyHPMeter)questBox.FindChild("_scp_quest_meter");
            // Only the values change here; the meter keeps the position and size set by
            // BindMission.
            if (questInfo.ContainsKey("_scp_quest_meter"))
            {
                ((JMeter)meter).SetMaxValue(UnityScript.Lang.Extensions.get_length(missions));
                ((JMeter)meter).SetValue(UnityScript.Lang.Extensions.get_length(receiptIds), 0f);
                ((JObject)meter).SetActive(true);
            }
            else
            {
                ((JObject)meter).SetActive(false);
            }

            questBox.SetActive(true);
        }
        else
        {
            questBox.SetActive(false);
        }

        int slot = 0;
        DFMissionQuestData questData;
        bool received;
        int j;
        int required;
        string condition;
        int progress;
        while (slot < UnityScript.Lang.Extensions.get_length(missionSlots))
        {
            if (slot < UnityScript.Lang.Extensions.get_length(missions))
            {
                questData = null;
                if (missionData.GetType() == "exciting")
                {
                    questData = missionData.GetQuest(slot);
                }

                missionSlots[slot].SetActive(true);
                received = false;
                for (j = 0; j < UnityScript.Lang.Extensions.get_length(receiptIds); j += 1)
                {
                    if (receiptIds[j] == slot)
                    {
                        received = true;
                    }
                }

                required = 0;
                condition = string.Empty;
                if (!RuntimeServices.EqualityOperator(questData, null))
                {
                    required = questData.GetRequiredRecords();
                    condition = questData.GetCondition();
                }

                // Unlike BindMission, history is looked up for every mission type; without quest
                // data the condition is empty and required stays 0, so the enable test below is
                // false.
                progress = 0;
                if (history.ContainsKey(condition))
                {
                    progress = NullSettings.ToInt(history[condition]);
                }

                button = (DFButton2)missionSlots[slot].FindChild("_scp_image_quest");
                // Same show rule as BindMission; the slot button keeps the click handler bound
                // there.
                if (!hasStockImage && !received)
                {
                    if (missions[slot].ContainsKey("image"))
                    {
                        ((JObject)button).SetActive(true);
                        button.SetEnabled(progress < required);
                    }
                    else
                    {
                        ((JObject)button).SetActive(false);
                    }
                }
                else
                {
                    ((JObject)button).SetActive(false);
                }

                costLabel = (JSlicedSprite)missionSlots[slot].FindChild("_scp_label_cost");
                bool showCost;
                // As in BindMission, a cost label shows only for received steps that have a sprite
                // block.
                if (!received)
                {
                    showCost = false;
                }
                else
                {
                    showCost = missions[slot].ContainsKey("sprite");
                }

                ((JObject)costLabel).SetActive(showCost);
                meter = (DFPartyHPMeter)missionSlots[slot].FindChild("_scp_quest_meter");
                if (!RuntimeServices.EqualityOperator(questData, null))
                {
                    if (missions[slot].ContainsKey("_scp_quest_meter"))
                    {
                        ((JMeter)meter).SetMaxValue(required);
                        ((JMeter)meter).SetValue(Mathf.Min(progress, required), 0f);
                        ((JObject)meter).SetActive(true);
                    }
                    else
                    {
                        ((JObject)meter).SetActive(false);
                    }
                }
                else
                {
                    ((JObject)meter).SetActive(false);
                }
            }
            else
            {
                missionSlots[slot].SetActive(false);
            }

            slot += 1;
        }
    }

    /// <summary>
    /// Maps a layout block to x, y, width and height in a Vector4, with missing keys left at 0. y
    /// is shifted down by the icon sprite's height, and x by half the gap between this item's width
    /// and the sprite's width. With an item width of 600, a 500 by 100 sprite, and x 10, y 20, the
    /// result is x 60, y -80.
    /// </summary>
    private Vector4 ReadRect(Dictionary<string, object> data, Sprite sprite)
    {
        Vector4 rect = new Vector4(0f, 0f, 0f, 0f);
        if (data.ContainsKey("x"))
        {
            rect.x = NullSettings.ToFloat(data["x"]);
        }

        if (data.ContainsKey("y"))
        {
            rect.y = NullSettings.ToFloat(data["y"]);
        }

        if (data.ContainsKey("w"))
        {
            rect.z = NullSettings.ToFloat(data["w"]);
        }

        if (data.ContainsKey("h"))
        {
            rect.w = NullSettings.ToFloat(data["h"]);
        }

        // height is read after h, so it wins when both are present.
        if (data.ContainsKey("height"))
        {
            rect.w = NullSettings.ToFloat(data["height"]);
        }

        rect.y -= sprite.rect.height;
        rect.x += (GetSize().x - sprite.rect.width) / 2f;
        return rect;
    }

    /// <summary>
    /// Reads r, g and b on a 0 to 255 scale and alpha on a 0 to 1 scale, leaving missing channels
    /// at opaque white; r 255, g 128, b 0 gives about (1, 0.502, 0).
    /// </summary>
    private Color ReadColor(Dictionary<string, object> data)
    {
        Color color = new Color(1f, 1f, 1f);
        if (data.ContainsKey("r"))
        {
            color.r = NullSettings.ToFloat(data["r"]) / 255f;
        }

        if (data.ContainsKey("g"))
        {
            color.g = NullSettings.ToFloat(data["g"]) / 255f;
        }

        if (data.ContainsKey("b"))
        {
            color.b = NullSettings.ToFloat(data["b"]) / 255f;
        }

        if (data.ContainsKey("alpha"))
        {
            color.a = NullSettings.ToFloat(data["alpha"]);
        }

        return color;
    }

    /// <summary>
    /// Non-stock missions always count as open; a stock mission is open only when stockTime is
    /// strictly later than availableFrom, so equal times count as closed.
    /// </summary>
    private bool IsStockOpen()
    {
        return !(missionData.GetType() == "stock") ? true : stockTime > availableFrom;
    }

    /// <summary>
    /// Replaces the button's click handler with a closure that holds itemIndex; missionIndex is
    /// read from the item when clicked, not captured here.
    /// </summary>
    private void BindClaimButton(DFButton2 button, int itemIndex)
    {
        DFMissionItem.ClaimData data = new DFMissionItem.ClaimData();
        data.itemIndex = itemIndex;
        button.SetOnClick(new CompilerGenerated.VoidCallback(new DFMissionItem.ClaimClosure(this, data).Invoke));
    }

    /// <summary>
    /// Raises the overlay countdown, which each response handler lowers again, then sends the claim
    /// to the endpoint for the mission type, with a handler that carries both ids.
    /// </summary>
    private void RequestClaim(int missionId, int stepIndex)
    {
        DFMissionItem.RequestArgs args = new DFMissionItem.RequestArgs();
        args.missionId = missionId;
        args.stepIndex = stepIndex;
        DFOverlay.GetInstance().IncreaseCountdown();
        if (missionData.GetType() == "stock")
        {
            Coroutine request = DFNetwork.GetInstance().ClaimStockMission(args.missionId, args.stepIndex, DFNetwork.EXCEPTION_CB, new CompilerGenerated.ResultCallback(new DFMissionItem.ClaimResponseHandler(this, args).OnClaimResponse));
        }
        else if (missionData.GetType() == "exciting")
        {
            DFNetwork.GetInstance().ClaimExcitingMission(args.missionId, args.stepIndex, DFNetwork.EXCEPTION_CB, new CompilerGenerated.ResultCallback(new DFMissionItem.ListResponseHandler(this, args).OnListResponse));
        }
    }

    /// <summary>
    /// Close callback for the stock success batch; it hides the message panels.
    /// </summary>
    internal void CloseOverlay()
    {
        DFOverlay.GetInstance().HideMessagePanels();
    }

    /// <summary>
    /// Close callback for the exciting success batch; it has the same effect as CloseOverlay.
    /// </summary>
    internal void CloseOverlayAfterRequest()
    {
        DFOverlay.GetInstance().HideMessagePanels();
    }

    /// <summary>
    /// Holds one button's step index, so each closure keeps its own value.
    /// </summary>
    [Serializable]
    internal sealed class ClaimData
    {
        internal int itemIndex;
    }

    /// <summary>
    /// Ids sent with the request and handed back to the panel on success.
    /// </summary>
    [Serializable]
    internal sealed class RequestArgs
    {
        internal int missionId;

        internal int stepIndex;
    }

    /// <summary>
    /// Bound as a claim button's click handler; it calls RequestClaim with the item's current
    /// missionIndex and the stored step.
    /// </summary>
    [Serializable]
    internal sealed class ClaimClosure
    {
        internal DFMissionItem owner;

        internal DFMissionItem.ClaimData data;

        public ClaimClosure(DFMissionItem owner, DFMissionItem.ClaimData data)
        {
            this.owner = owner;
            this.data = data;
        }

        public void Invoke()
        {
            owner.RequestClaim(owner.missionIndex, data.itemIndex);
        }
    }

    [Serializable]
    internal sealed class ClaimResponseHandler
    {
        internal DFMissionItem owner;

        internal DFMissionItem.RequestArgs args;

        public ClaimResponseHandler(DFMissionItem owner, DFMissionItem.RequestArgs args)
        {
            this.owner = owner;
            this.args = args;
        }

        /// <summary>
        /// The countdown is ticked first on every outcome, balancing IncreaseCountdown. A truthy
        /// error or any status other than 1 shows the network error message and changes nothing
        /// else.
        /// </summary>
        public void OnClaimResponse(object error, int status, Dictionary<string, object> response)
        {
            DFOverlay.GetInstance().TickCountdown();
            if (RuntimeServices.ToBool(error) || status != 1)
            {
                DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().GetErrorMessage(error, response), new string[1], null);
            }
            else
            {
                // On success the panel gets the tag and viewed mark, the session takes the
                // response, and RefreshState then re-reads panel data so the row shows the new
                // receipt.
                owner.panel.AddMissionTag(args.missionId, args.stepIndex);
                owner.panel.MarkMissionViewed(args.missionId);
                GameSession.GetInstance().ApplyResponse(response);
                owner.panel.RefreshHeaderText();
                owner.RefreshState();
                // Rewards come from the mission key, coerced to a dictionary; an empty dictionary
                // counts as none, so the success batch shows only when at least one key exists.
                Dictionary<string, object> rewards = null;
                if (response.ContainsKey("mission"))
                {
                    object value = response["mission"];
                    if (!(value is Dictionary<string, object>))
                    {
                        value = RuntimeServices.Coerce(value, typeof(Dictionary<string, object>));
                    }

                    rewards = (Dictionary<string, object>)value;
                }

                if (rewards != null)
                {
                    List<string> keys = new List<string>(rewards.Keys);
                    if (keys.Count == 0)
                    {
                        rewards = null;
                    }
                }

                if (rewards != null)
                {
                    DFOverlay.GetInstance().HandleBatchResponse(rewards, "quest_mission_success", new CompilerGenerated.VoidCallback(owner.CloseOverlay));
                }
            }
        }
    }

    /// <summary>
    /// Handles exciting claims; unlike ClaimResponseHandler it does not mark the mission viewed,
    /// and it closes with CloseOverlayAfterRequest.
    /// </summary>
    [Serializable]
    internal sealed class ListResponseHandler
    {
        internal DFMissionItem owner;

        internal DFMissionItem.RequestArgs args;

        public ListResponseHandler(DFMissionItem owner, DFMissionItem.RequestArgs args)
        {
            this.owner = owner;
            this.args = args;
        }

        public void OnListResponse(object error, int status, Dictionary<string, object> response)
        {
            // Ticked before any branch, so the countdown drops once per request whether the claim
            // fails or succeeds.
            DFOverlay.GetInstance().TickCountdown();
            if (RuntimeServices.ToBool(error) || status != 1)
            {
                DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().GetErrorMessage(error, response), new string[1], null);
            }
            else
            {
                owner.panel.AddMissionTag(args.missionId, args.stepIndex);
                List<LevelRecord> records = GameSession.GetInstance().ApplyResponse(response);
                owner.panel.RefreshHeaderText();
                owner.RefreshState();
                Dictionary<string, object> rewards = null;
                if (response.ContainsKey("mission"))
                {
                    object value = response["mission"];
                    if (!(value is Dictionary<string, object>))
                    {
                        value = RuntimeServices.Coerce(value, typeof(Dictionary<string, object>));
                    }

                    rewards = (Dictionary<string, object>)value;
                }

                // As for stock claims, an empty mission dictionary is treated as no rewards and no
                // batch is shown.
                if (rewards != null)
                {
                    List<string> keys = new List<string>(rewards.Keys);
                    if (keys.Count == 0)
                    {
                        rewards = null;
                    }
                }

                if (rewards != null)
                {
                    DFOverlay.GetInstance().HandleBatchResponse(rewards, "quest_mission_success", new CompilerGenerated.VoidCallback(owner.CloseOverlayAfterRequest));
                }
            }
        }
    }
}
