using System;
using System.Collections.Generic;
using JsonFx.Json;

[Serializable]
public partial class DFChattingPanel : JObject
{
    /// <summary>
    /// The field is static, so one value is shared by every DFChattingPanel and is not stored with
    /// any one object.
    /// </summary>
    [NonSerialized]
    public static DFChattingPanel instance_;
    /// <summary>
    /// Fields with no access modifier are private. Because the class is marked Serializable, each
    /// field without NonSerialized is part of the serialized form.
    /// </summary>
    DFLobbyMaster lobbyMaster;
    JObject chatRoot;
    DFObjectPool messagePool;
    /// <summary>
    /// No initializer is given for these lists, so each stays null until it is assigned.
    /// </summary>
    List<string> messageTexts;
    List<string> messageSources;
    List<int> messageHeights;
    List<string> messageSenders;
    List<int> messageKinds;
    DFButton2 closeButton;
    JDynamicText closeLabel;
    JObject inputRow;
    DFButton2 emojiButton;
    JDynamicText emojiText;
    DFButton2 clearButton;
    JDynamicText inputText;
    int selectedTab;
    JDynamicText measureText;
    bool isOpen;
    string lastInput;
    List<string> pendingMessages;
    string replyTarget;
    string channelName;
    string lastNoticeSender;
    string filteredText;
    string inputBuffer;
    float fadeTimer;
    List<DFChattingMiniPanel> miniPanels;
    string channel;
    /// <summary>
    /// A Boo.Lang.ICallable can hold any callable from the Boo runtime, so this field is not tied
    /// to one delegate signature.
    /// </summary>
    Boo.Lang.ICallable closeCallback;
    DFButton2 allTabButton;
    DFButton2 channelTwoToggle;
    DFButton2 guildTabButton;
    JDynamicText languageLabel;
    bool channelOneEnabled;
    bool channelTwoEnabled;
    string languageCode;
    /// <summary>
    /// These arrays are public, unlike the fields above, so code outside the class can read or
    /// replace each one.
    /// </summary>
    public string[] curse_en_;
    public string[] curse_ko_;
    public string[] curse_ja_;
    public string[] curse_zh_cn_;
    public string[] curse_zh_tw_;
    public string[] curse_es_;
    public string[] curse_pt_;
    public string[] curse_de_;
}
