/*
 * Runs a chat panel. Initialize wires the buttons, loads two channel filter flags and a two-valued
 * publish code from PlayerPrefs, and prepares a message pool. Incoming events reach OnChatMessage,
 * which filters them by type, channel flags and repeat suppression, builds localized text and
 * passes it to AddMessage. AddMessage keeps five parallel lists indexed by row, forwards each
 * message to registered mini panels and refills the pool. The pool's row binder, BindMessageRow,
 * gives clickable rows a confirm-then-request handler. Opening and closing toggle isOpen and
 * animate the root, while typed input is held in lastInput until it is sent.
 */
using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json;
using Boo.Lang.Runtime;
using Core;
using CompilerGenerated;

public partial class DFChattingPanel : JObject
{
    /// <summary>
    /// Returns the panel stored by the first Initialize call, or null if no panel has been
    /// initialized yet.
    /// </summary>
    public static DFChattingPanel GetInstance()
    {
        return instance_;
    }
    public override void Initialize()
    {
        // Only the first initialized panel becomes the shared instance. Later instances still set
        // themselves up but are not returned by GetInstance.
        if (instance_ == null) instance_ = this;
        // RegisterMiniPanel can run before Initialize and creates the list itself, so an existing
        // list is kept rather than replaced here.
        if (miniPanels == null) miniPanels = new List<DFChattingMiniPanel>();
        chatRoot = ((JObject)this).__nf2b7ac36c085b4414e994c3a("Right Area");
        messagePool = (DFObjectPool)((JObject)this).__n25537ca1b3e6d7e7066c7690("Message Pool");
        inputRow = chatRoot.__nf2b7ac36c085b4414e994c3a("Private Weapon");
        emojiButton = (DFButton2)chatRoot.__n25537ca1b3e6d7e7066c7690("Private Weapon Button");
        emojiText = (JDynamicText)chatRoot.__n25537ca1b3e6d7e7066c7690("Private Weapon Name Text");
        emojiButton.__n92eba72bd612cf1d4846597b(new VoidCallback(OpenNetworkOverlay));
        closeButton = (DFButton2)chatRoot.__n25537ca1b3e6d7e7066c7690("Public Weapon Button");
        closeLabel = (JDynamicText)chatRoot.__n25537ca1b3e6d7e7066c7690("Public Weapon Name Text");
        closeButton.__n92eba72bd612cf1d4846597b(new VoidCallback(__n32d601c70a69e1bafea7da46));
        // Both callbacks are declared as null first so that each lambda can capture the other.
        // channelTwoCallback is assigned further down, before any click can invoke it.
        VoidCallback channelOneCallback = null;
        VoidCallback channelTwoCallback = null;
        channelOneCallback = new VoidCallback(() =>
        {
            channelOneEnabled = channelOneEnabled == true ? false : true;
            ((JObject)allTabButton).__nf2b7ac36c085b4414e994c3a("Checkbox").__naa885d1d2fc9879a4af1d726(channelOneEnabled);
            string key = ScriptLoader.cda(22057);
            int value0 = 0;
            if (channelOneEnabled)
            {
                value0 = 1;
            }
            PlayerPrefs.SetInt(key, value0);
            // Keeps at least one channel enabled. Suppose channel one is already off and the user
            // turns channel two off. Both flags become false, so channelTwoCallback calls this
            // callback, which turns channel one back on. On that second pass the check fails, so
            // the calls stop there.
            if (!channelOneEnabled && !channelTwoEnabled)
            {
                channelTwoCallback.Call(new object[0]);
            }
        });
        allTabButton = (DFButton2)chatRoot.__n25537ca1b3e6d7e7066c7690("Private Chatting Checkbox Button");
        ((JObject)allTabButton).__nf2b7ac36c085b4414e994c3a("Checkbox").__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(31897) != 0);
        allTabButton.__n92eba72bd612cf1d4846597b(channelOneCallback);
        channelTwoCallback = new VoidCallback(() =>
        {
            channelTwoEnabled = channelTwoEnabled == true ? false : true;
            ((JObject)channelTwoToggle).__nf2b7ac36c085b4414e994c3a("Checkbox").__naa885d1d2fc9879a4af1d726(channelTwoEnabled);
            PlayerPrefs.SetInt(ScriptLoader.cda(22116), channelTwoEnabled ? 1 : 0);
            // This mirrors the guard in channelOneCallback, so turning off the last enabled
            // channel turns the other one back on.
            if (!channelOneEnabled && !channelTwoEnabled)
            {
                channelOneCallback.Call(new object[0]);
            }
        });
        channelTwoToggle = (DFButton2)chatRoot.__n25537ca1b3e6d7e7066c7690("Guild Chatting Checkbox Button");
        ((JObject)channelTwoToggle).__nf2b7ac36c085b4414e994c3a("Checkbox").__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(31901) != 0);
        channelTwoToggle.__n92eba72bd612cf1d4846597b(channelTwoCallback);
        measureText = (JDynamicText)((JObject)messagePool).__n25537ca1b3e6d7e7066c7690("Test Message Text Dummy");
        clearButton = (DFButton2)chatRoot.__nf2b7ac36c085b4414e994c3a("Public Channel Button");
        inputText = (JDynamicText)((JObject)clearButton).__nf2b7ac36c085b4414e994c3a("Name Text");
        clearButton.__n92eba72bd612cf1d4846597b(new VoidCallback(OpenInputDialog));
        guildTabButton = (DFButton2)((JObject)clearButton).__nf2b7ac36c085b4414e994c3a("Coordinate Button");
        languageLabel = (JDynamicText)((JObject)guildTabButton).__nf2b7ac36c085b4414e994c3a("Text");
        guildTabButton.__n92eba72bd612cf1d4846597b(new VoidCallback(ToggleLanguage));
        // Rows use fixed sizing, but Populate in AddMessage still receives the per-row height
        // list.
        messagePool.SetSpacing(65);
        messagePool.SetVariableSizes(false);
        // These five lists grow together in AddMessage. The same index refers to one message in
        // each list, and BindMessageRow relies on that.
        messageTexts = new List<string>();
        messageSources = new List<string>();
        messageHeights = new List<int>();
        messageSenders = new List<string>();
        messageKinds = new List<int>();
        channelOneEnabled = PlayerPrefs.GetInt(ScriptLoader.cda(22057), 0) == 1;
        channelTwoEnabled = PlayerPrefs.GetInt(ScriptLoader.cda(22116), 0) == 1;
        // languageCode is limited to two values. A saved value that matches neither is reset to
        // the first (22216) value.
        languageCode = PlayerPrefs.GetString("RecruitmentChattingLastChannel", ScriptLoader.cda(22216));
        if (languageCode != ScriptLoader.cda(22216))
        {
            if (languageCode != ScriptLoader.cda(22231))
            {
                languageCode = ScriptLoader.cda(22216);
            }
        }
        // Layout failures are logged rather than rethrown, so Initialize finishes even if one of
        // these named children is missing.
        try
        {
            messagePool.__n9883f0e5243f679c63323ba7(new Vector4(52.0f, 0.5f, 43.0f, 0.0f));
            messagePool.__n25537ca1b3e6d7e7066c7690("Background").__n9883f0e5243f679c63323ba7(new Vector4(-0.5f, -0.5f, 43.0f, 60.0f));
            messagePool.__n25537ca1b3e6d7e7066c7690("Link and Selection Frame").__n9883f0e5243f679c63323ba7(new Vector4(2.5f, -9.0f, 43.0f, 0.0f));
            chatRoot.__nf2b7ac36c085b4414e994c3a("Chat Enable and Lock Button").__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(31977), 0.5f, 20.0f, 20.0f));
            chatRoot.__nf2b7ac36c085b4414e994c3a("Public Channel Button").__n9883f0e5243f679c63323ba7(new Vector4(10.0f, -55.0f, 50.0f, 55.0f));
        }
        catch (System.Exception exception)
        {
            Debug.LogError(exception);
        }
    }
    public override void SetLobbyMaster(DFLobbyMaster master)
    {
        // OnNetworkResponse uses this reference on success, so it must be set before a row click
        // can lead to a successful request.
        lobbyMaster = master;
    }
    /// <summary>
    /// Row binder passed to messagePool.Populate. Rows of kind 0 or -1 only show text. Other rows
    /// get a click handler that captures this row's index.
    /// </summary>
    public virtual void BindMessageRow(int index, JDynamicText text)
    {
        text.SetText(messageTexts[index]);
        if (messageKinds[index] == 0 || messageKinds[index] == (-1)) return;
        ((JObject)text).__n92eba72bd612cf1d4846597b(new VoidCallback(() =>
        {
            // When channel equals this value, a click only shows an info message and no request is
            // sent.
            if (channel == ScriptLoader.cda(97213))
            {
                DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(97228), new string[0], null);
            }
            else
            {
                // Shows a confirm dialog naming the row's sender. Confirming sends
                // messageKinds[index] over DFNetwork, with OnNetworkResponse handling the result.
                // Cancelling only closes the dialog.
                DFOverlay.GetInstance().__n68bb2b3aada0988d8fa83885("WantToGuildJoinConfirm", new string[] { messageSenders[index] }, new VoidCallback(() =>
                {
                    DFOverlay.GetInstance().IncreaseCountdown();
                    DFOverlay.GetInstance().CloseMessage();
                    DFNetwork.GetInstance().__nb7f4dfed0517abf9be1f8880(messageKinds[index], DFNetwork.EXCEPTION_CB, new ResultCallback(OnNetworkResponse));
                }), new VoidCallback(CloseOverlayDialog));
            }
        }));
    }
    /// <summary>
    /// Clears the input display and lastInput before showing the keyboard, so each dialog starts
    /// empty.
    /// </summary>
    void OpenInputDialog()
    {
        __n6498f16afeed27de162e5591(string.Empty);
        DFOverlay.GetInstance().ShowTextKeyboard(new RefreshCallback(__n6498f16afeed27de162e5591));
    }
    void OpenNetworkOverlay()
    {
        // The number typed here is passed as a string to StartNetworkRequest, which parses it.
        DFOverlay.GetInstance().ShowNumberInput(new OverlayCallback(StartNetworkRequest));
    }
    void AddMessage(string text, string sender, int kind)
    {
        // Mini panels get the raw text before wrapping. The main list stores both the raw and the
        // wrapped forms.
        for (int i = 0; i < miniPanels.Count; i++) miniPanels[i].__n14541df1f60e270f637925ab(text, sender, kind);
        // Repopulating the pool would move the scroll, so the position is saved here and restored
        // after Populate.
        float scrollPosition = messagePool.GetScrollPosition();
        messageSources.Add(text);
        text = measureText.WrapText(text, 55.0f, true);
        messageTexts.Add(text);
        // Row height is (item height + line spacing) × line count. For example, with item_size_.y
        // 20, spacing 5 and wrapped text containing two newlines, CountLineBreaks gives 3, so the
        // height is 25 × 3 = 75.
        messageHeights.Add((int)((messagePool.item_size_.y + measureText.GetLineSpacing()) * CountLineBreaks(text)));
        messageSenders.Add(sender);
        messageKinds.Add(kind);
        // Rebinds every row, not just the new one. Cost therefore grows with message count,
        // because no list is ever trimmed.
        messagePool.Populate(messageTexts.Count, new RowBinder(BindMessageRow), messageHeights);
        messagePool.SetScrollPosition(scrollPosition);
    }
    public virtual void RegisterMiniPanel(DFChattingMiniPanel miniPanel)
    {
        if (miniPanels == null) miniPanels = new List<DFChattingMiniPanel>();
        // A panel registered twice is ignored, so it never receives each message twice.
        if (miniPanels.Contains(miniPanel))
        {
            return;
        }
        miniPanels.Add(miniPanel);
        // A new panel is immediately given the latest message, if there is one, so it doesn't stay
        // blank until the next message arrives.
        if (messageSources != null && messageSources.Count > 0 && messageSenders != null && messageSenders.Count > 0 && messageKinds != null && messageKinds.Count > 0) miniPanel.__n14541df1f60e270f637925ab(messageSources[messageSources.Count - 1], messageSenders[messageSenders.Count - 1], messageKinds[messageKinds.Count - 1]);
    }
    public virtual void OnChatMessage(string type, string sender, string kindText, string body)
    {
        DFChattingPanel panel = this;
        string message = null;
        int kind = NullSettings.ToInt(kindText);
        string key = null;
        Dictionary<string, object> data = null;
        string label = null;
        int recordId = default(int);
        ItemRecord2 record = null;
        int dataId = default(int);
        ItemData itemData = null;
        // Dispatches on the type string. Each branch decides whether a message is shown, and most
        // are gated by channelOneEnabled or channelTwoEnabled.
        if (type == "Guild" || type == "Recruitment")
        {
            // If the sender matches the session value and the body equals replyTarget, the stored
            // channelName is shown instead. Both stored fields are then cleared, so the swap
            // applies once.
            if (sender == GameSession.GetInstance().__nab897fbdedfa502b2d839b6a() && body == replyTarget)
            {
                body = channelName;
                replyTarget = string.Empty;
                channelName = string.Empty;
            }
            // && binds tighter than ||, so Guild messages need channel one and Recruitment
            // messages need channel two.
            if (channelOneEnabled && type == "Guild" || channelTwoEnabled && type == "Recruitment")
            {
                key = ScriptLoader.cda(22387) + (type != "Guild" ? "Private" : string.Empty);
                message = string.Format(Localizer.GetInstance().__n8f11b05da785e43e713d0377(key), sender, body);
                panel.AddMessage(message, sender, kind);
            }
        }
        else if (type == "LocalCoordinate")
        {
            // The body is JSON. Its "X" entry, with a prefix added, becomes the label. The label's
            // first character decides between an item-data lookup and a record lookup.
            data = JsonReader.Deserialize(body) as Dictionary<string, object>;
            label = ScriptLoader.cda(22454) + (data["X"] as string);
            if (label.Length > 0 && label.Substring(0, 1) == ScriptLoader.cda(22474))
            {
                dataId = NullSettings.ToInt(data[ScriptLoader.cda(22495)]);
                itemData = GameDataCache.GetInstance().__ne77b9a9ae9e30b0dbdb6f510(dataId);
                if (itemData != null)
                {
                    // filteredText and inputBuffer hold the last shown sender and body. An
                    // identical repeat is dropped and clears them, so a third identical message
                    // shows again: A, A, A → shown, dropped, shown.
                    if (filteredText != sender || inputBuffer != body)
                    {
                        // In this branch the type is always LocalCoordinate, so channelOneEnabled
                        // alone is enough to show the message.
                        if (channelOneEnabled && type == "LocalCoordinate" || channelTwoEnabled && type == ScriptLoader.cda(22506))
                        {
                            key = "UserChatCoordinate";
                            message = string.Format(Localizer.GetInstance().__n8f11b05da785e43e713d0377(key), sender, Localizer.GetInstance().__n8f11b05da785e43e713d0377(label), itemData.__n8f11b05da785e43e713d0377());
                            panel.AddMessage(message, sender, kind);
                            filteredText = sender;
                            inputBuffer = body;
                        }
                    }
                    else
                    {
                        filteredText = string.Empty;
                        inputBuffer = string.Empty;
                    }
                }
                else
                {
                    // A missing data entry is only logged. No message is added.
                    Debug.LogError(ScriptLoader.cda(22570) + dataId);
                }
            }
            else
            {
                recordId = NullSettings.ToInt(data[ScriptLoader.cda(22611)]);
                record = GameDataCache.GetInstance().__ndbc1b4c900ffe48d575b5da5(recordId);
                if (record != null)
                {
                    if (filteredText != sender || inputBuffer != body)
                    {
                        if (channelOneEnabled && type == "LocalCoordinate" || channelTwoEnabled && type == ScriptLoader.cda(22506))
                        {
                            key = "UserChatCoordinate";
                            message = string.Format(Localizer.GetInstance().__n8f11b05da785e43e713d0377(key), sender, Localizer.GetInstance().__n8f11b05da785e43e713d0377(label), record.__n19d2caac5b173e21e7f0e6a7());
                            panel.AddMessage(message, sender, kind);
                            filteredText = sender;
                            inputBuffer = body;
                        }
                    }
                    else
                    {
                        filteredText = string.Empty;
                        inputBuffer = string.Empty;
                    }
                }
                else
                {
                    Debug.LogError(ScriptLoader.cda(22622) + recordId);
                }
            }
        }
        else if (type == ScriptLoader.cda(22506))
        {
            data = JsonReader.Deserialize(body) as Dictionary<string, object>;
            label = data["X"] as string;
            if (label == "팀 리더의 참여 요청")
            {
                // Rate limit based on real time since startup. A summon arriving within 3 seconds
                // of the last shown one is dropped, not queued.
                if (Time.realtimeSinceStartup - fadeTimer > 3.0f)
                {
                    fadeTimer = Time.realtimeSinceStartup;
                    object[] names = data["TargetUserNames"] as object[];
                    message = string.Empty;
                    // Joins the names with ", " and no trailing separator: ["a","b","c"] gives "a,
                    // b, c".
                    for (int i = 0; i < names.Length; i++) message += (names[i] as string) + (i >= names.Length - 1 ? string.Empty : ", ");
                    message = string.Format(Localizer.GetInstance().__n8f11b05da785e43e713d0377("UserSummonMessage"), message);
                    panel.AddMessage(message, sender, kind);
                }
            }
            else if (label == "SpecificAppliedMessage" || label == "SpecificAcceptedMessage")
            {
                string targetUserName = data["TargetUserName"] as string;
                // The label itself is the localization key, formatted with the sender and the
                // target user name.
                message = string.Format(Localizer.GetInstance().__n8f11b05da785e43e713d0377(label), sender, targetUserName);
                panel.AddMessage(message, sender, kind);
            }
            else
            {
                label = ScriptLoader.cda(22454) + label;
                if (label.Length > 0 && label.Substring(0, 1) == ScriptLoader.cda(22474))
                {
                    dataId = NullSettings.ToInt(data[ScriptLoader.cda(22495)]);
                    itemData = GameDataCache.GetInstance().__ne77b9a9ae9e30b0dbdb6f510(dataId);
                    if (itemData != null)
                    {
                        if (filteredText != sender || inputBuffer != body)
                        {
                            // LocalCoordinate is handled by an earlier branch, so here type is
                            // never LocalCoordinate and only channelTwoEnabled can allow the
                            // message.
                            if (channelOneEnabled && type == "LocalCoordinate" || channelTwoEnabled && type == ScriptLoader.cda(22506))
                            {
                                key = "UserChatCoordinate";
                                message = string.Format(Localizer.GetInstance().__n8f11b05da785e43e713d0377(key), sender, Localizer.GetInstance().__n8f11b05da785e43e713d0377(label), itemData.__n8f11b05da785e43e713d0377());
                                panel.AddMessage(message, sender, kind);
                                filteredText = sender;
                                inputBuffer = body;
                            }
                        }
                        else
                        {
                            filteredText = string.Empty;
                            inputBuffer = string.Empty;
                        }
                    }
                    else
                    {
                        Debug.LogError(ScriptLoader.cda(22570) + dataId);
                    }
                }
                else
                {
                    recordId = NullSettings.ToInt(data[ScriptLoader.cda(22611)]);
                    record = GameDataCache.GetInstance().__ndbc1b4c900ffe48d575b5da5(recordId);
                    if (record != null)
                    {
                        if (filteredText != sender || inputBuffer != body)
                        {
                            if (channelOneEnabled && type == "LocalCoordinate" || channelTwoEnabled && type == ScriptLoader.cda(22506))
                            {
                                // Unlike the item-data path just above, this record path adds the
                                // "Private" suffix, because type is not LocalCoordinate here.
                                key = "UserChatCoordinate" + (type != "LocalCoordinate" ? "Private" : string.Empty);
                                message = string.Format(Localizer.GetInstance().__n8f11b05da785e43e713d0377(key), sender, Localizer.GetInstance().__n8f11b05da785e43e713d0377(label), record.__n19d2caac5b173e21e7f0e6a7());
                                panel.AddMessage(message, sender, kind);
                                filteredText = sender;
                                inputBuffer = body;
                            }
                        }
                        else
                        {
                            filteredText = string.Empty;
                            inputBuffer = string.Empty;
                        }
                    }
                    else
                    {
                        Debug.LogError(ScriptLoader.cda(22622) + recordId);
                    }
                }
            }
        }
        else if (type == "NoticeText")
        {
            // Shows notices whose body is the first publish value and whose sender matches the
            // session value, or whose body is the second value and whose sender differs from it.
            if (body == ScriptLoader.cda(22216) && sender == GameSession.GetInstance().__nab897fbdedfa502b2d839b6a() || body == ScriptLoader.cda(22231) && sender != GameSession.GetInstance().__nab897fbdedfa502b2d839b6a())
            {
                // Consecutive notices from one sender alternate between shown and suppressed, the
                // same way the coordinate filter does, using lastNoticeSender.
                if (lastNoticeSender != sender)
                {
                    if (channelOneEnabled && body == ScriptLoader.cda(22216) || channelTwoEnabled && body == ScriptLoader.cda(22231))
                    {
                        key = "UserChatNoticeMessage" + (body != ScriptLoader.cda(22216) ? "Private" : string.Empty);
                        message = string.Format(Localizer.GetInstance().__n8f11b05da785e43e713d0377(key), new object[] { sender });
                        panel.AddMessage(message, sender, kind);
                        lastNoticeSender = sender;
                    }
                }
                else
                    lastNoticeSender = string.Empty;
            }
        }
        else if (type == ScriptLoader.cda(22216))
        {
            // Sets emojiText's code with the sender and adds nothing to the message list.
            emojiText.SetCode(ScriptLoader.cda(22990), new string[] { sender });
        }
        else if (type == "TextDescription")
        {
            Debug.LogError("외부 스크립트 공지 : " + sender);
            // The empty sender and kind -1 mean BindMessageRow attaches no click handler to this
            // row.
            panel.AddMessage(
                "<[ffe979openlink:packageshop:www.naver.com]>[외부 스크립트 공지]<[-]> " +
                ("<color=#ffffff>" + Localizer.GetInstance().__n8f11b05da785e43e713d0377("test") + "</color>"),
                "", -1);
        }
    }
    /// <summary>
    /// Counts lines as one plus each newline found at an index above zero. For "a\nb\nc", newlines
    /// at 1 and 3 give 3.
    /// </summary>
    int CountLineBreaks(string text)
    {
        int count = 1;
        {
            for (int i = text.IndexOf("\n"); i > 0; i = text.IndexOf("\n", i + 1))
            {
                count++;
            }
        }
        return count;
    }
    public virtual void __n6498f16afeed27de162e5591(string text, bool hide)
    {
        // When hide is true, the stored input is sent and cleared. Otherwise only the displayed
        // text is updated.
        if (hide) __nd1bcdeacc49f8a09eef56ce1(); else __n6498f16afeed27de162e5591(text);
    }
    /// <summary>
    /// Sends the typed text through the server and clears the input. Empty input sends nothing.
    /// </summary>
    public virtual void __nd1bcdeacc49f8a09eef56ce1()
    {
        // lastInput is whatever the single-argument overload last stored, so ApplyInputText or
        // keyboard updates decide what is sent here.
        if (!string.IsNullOrEmpty(lastInput))
        {
            DFNetwork.GetInstance().SendCommand(lastInput);
        }
        __n6498f16afeed27de162e5591(string.Empty);
    }
    public virtual void __n6498f16afeed27de162e5591(string text)
    {
        // Stored first, so the send method sees the text even if layout below returns early.
        lastInput = text;
        float left = 40.0f;
        Vector4 vector = new Vector4(left, 40.0f, 50.0f, 40.0f);
        if (string.IsNullOrEmpty(text))
        {
            inputText.SetCode("재팅 메시지를 입력해주세요.");
            inputText.__n9883f0e5243f679c63323ba7(vector);
        }
        else
        {
            inputText.SetText(text);
            Vector2 va = inputText.GetTextSize() + new Vector2(15.0f, 50.0f);
            Vector2 vb = inputText.__nabaf3907d9d8ae0f0abff3e5();
            // When the padded width (text size + 15) is below the second measurement's x, the base
            // rect is used. Otherwise z becomes 50 + (vb.x − va.x). For example, va.x 120 and vb.x
            // 100 give z = 30.
            if (va.x < vb.x)
            {
                inputText.__n9883f0e5243f679c63323ba7(vector);
                return;
            }
            inputText.__n9883f0e5243f679c63323ba7(vector + new Vector4(0.0f, 0.0f, vb.x - va.x, 0.0f));
        }
    }
    public virtual void __n5cbce9f3c747dbf42c733cf4(string targetChannel, Boo.Lang.ICallable onOpen, Boo.Lang.ICallable onClose)
    {
        DFChattingPanel panel = this;
        // Channel and close callback are updated even when the panel is already open. Only the
        // rest of the open sequence is skipped.
        channel = targetChannel;
        closeCallback = onClose;
        if (isOpen == true)
        {
            return;
        }
        // onOpen runs only on an actual open, not on a repeat call while open.
        if (onOpen != null) onOpen.Call(new object[0]);
        ((JObject)allTabButton).__nf2b7ac36c085b4414e994c3a("Checkbox").__naa885d1d2fc9879a4af1d726(channelOneEnabled);
        ((JObject)channelTwoToggle).__nf2b7ac36c085b4414e994c3a("Checkbox").__naa885d1d2fc9879a4af1d726(channelTwoEnabled);
        // When the session call returns null, the publish code is forced to the first value,
        // matching ToggleLanguage.
        if (GameSession.GetInstance().__n4ef070ff15d956aa3f588420() == null) languageCode = ScriptLoader.cda(22216);
        languageLabel.SetCode("ChattingRecruitmentPublishButton", new string[] { Localizer.GetInstance().__n8f11b05da785e43e713d0377(languageCode == ScriptLoader.cda(22216) ? "PublishForPublic" : "PublishForGuild") });
        inputRow.__n9883f0e5243f679c63323ba7(new Vector4(-22.0f, 200.0f, 40.0f, 45.0f));
        isOpen = true;
        chatRoot.__n9883f0e5243f679c63323ba7(new Vector4(0.0f, -86, 65.0f, 0));
        chatRoot.__naa885d1d2fc9879a4af1d726(true);
        chatRoot.__n7f5465b4bea12e7c94f8ff2e();
        chatRoot.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(0.0f, -86, 65.0f, 0), 0.1f));
        // Each open resets the scroll position to 12, whatever was scrolled before.
        messagePool.SetScrollPosition(12.0f);
        // Opening also clears lastInput and shows the keyboard, through OpenInputDialog.
        panel.OpenInputDialog();
        ((JObject)this).__naa885d1d2fc9879a4af1d726(true);
    }
    public virtual void __n32d601c70a69e1bafea7da46()
    {
        // Closing an already closed panel does nothing, so closeCallback runs at most once per
        // open.
        if (isOpen == false)
        {
            return;
        }
        // The callback runs while isOpen is still true.
        if (closeCallback != null) closeCallback.Call(new object[0]);
        isOpen = false;
        chatRoot.__n9883f0e5243f679c63323ba7(new Vector4(0, -86, 0, 0));
        chatRoot.__n7f5465b4bea12e7c94f8ff2e();
        // OnHideComplete runs after this tween finishes.
        chatRoot.__ncde0a477c1bd5d1169068fae(new TintTween(new Vector4(0, -86, 65.0f, 0), 0.1f), AssemblyLoader.ccv(32301), true, new VoidCallback(OnHideComplete));
        DFOverlay.GetInstance().__n76fef58f3bfead89cc12ea2f();
        // Clears both lastInput and the displayed text, so reopening starts empty.
        __n6498f16afeed27de162e5591(string.Empty);
    }
    public override void Close()
    {
        // Wired to the close button as well, so both paths share the one-shot guard.
        __n32d601c70a69e1bafea7da46();
    }
    public override void ResetState()
    {
        ((JObject)this).__naa885d1d2fc9879a4af1d726(true);
        // Clears isOpen without running closeCallback or the hide tween.
        isOpen = false;
    }
    public virtual void ApplyInputText(string text)
    {
        // Goes through the same display path as keyboard updates, so it also replaces lastInput.
        __n6498f16afeed27de162e5591(text);
    }
    public override bool IsShown()
    {
        // isOpen is cleared by closing, by ResetState and by a successful network response.
        return isOpen;
    }

    internal void ToggleLanguage()
    {
        if (languageCode == ScriptLoader.cda(22216))
        {
            languageCode = ScriptLoader.cda(22231);
        }
        else
        {
            languageCode = ScriptLoader.cda(22216);
        }
        // Toggling when the session call returns null still ends on the first value, and that
        // value is saved.
        if (GameSession.GetInstance().__n4ef070ff15d956aa3f588420() == null) languageCode = ScriptLoader.cda(22216);
        PlayerPrefs.SetString("RecruitmentChattingLastChannel", languageCode);
        languageLabel.SetCode("ChattingRecruitmentPublishButton", new string[] { Localizer.GetInstance().__n8f11b05da785e43e713d0377(languageCode == ScriptLoader.cda(22216) ? "PublishForPublic" : "PublishForGuild") });
    }

    internal void OnNetworkResponse(object error, int code, Dictionary<string, object> response)
    {
        // Any truthy error or a code other than -10 is a failure. Failure calls TickCountdown and
        // shows the error text built by DFNetwork. Only success reaches lobbyMaster.
        if (RuntimeServices.ToBool(error) || code != -10)
        {
            DFOverlay.GetInstance().TickCountdown();
            DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().__n5d9ae980408df9325fbc46da(error, response), new string[] { }, null);
        }
        else
        {
            // Marks the panel closed without the close callback or tween before handing the
            // response on.
            isOpen = false;
            // The second argument is the second publish value only when channel equals it.
            // Otherwise it is null.
            lobbyMaster.__n4a35ad75f928b2364bae7003(GameDataCache.GetInstance().__nab897fbdedfa502b2d839b6a(response), channel == ScriptLoader.cda(22231) ? ScriptLoader.cda(22231) : null);
        }
    }

    internal void CloseOverlayDialog()
    {
        DFOverlay.GetInstance().CloseMessage();
    }

    internal Coroutine StartNetworkRequest(string target)
    {
        // int.Parse throws FormatException on non-numeric input, because the typed number is not
        // checked first.
        return DFNetwork.GetInstance().__nc1ac839fb7714c91881047d6(int.Parse(target));
    }

    /// <summary>
    /// Called when the close tween finishes.
    /// </summary>
    internal void OnHideComplete()
    {
        ((JObject)this).__naa885d1d2fc9879a4af1d726(true);
    }
}
