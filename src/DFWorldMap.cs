/*
 * Builds and drives a scrollable stage map in one of three modes, chosen by an integer passed to
 * OpenMap and kept in state. A static constructor fills parallel tables of stage keys, section
 * layouts and label offsets for each mode. Initialize then looks up the named child objects once,
 * and every other method depends on those lookups. OpenMap picks a table and a sprite collection,
 * scales the map image to the view width, lays out a fixed pool of section buttons, wires their
 * click handlers to the caller's callback, and places the party marker using per-stage GameSession
 * queries. RefreshMapView, RefreshDungeonView and ShowRegion reuse the same pool for narrower
 * displays, the focus methods tween the view, and CollectAssets hands loaded resources back to
 * AnimationLibrary.
 */
using UnityEngine;
using System.Collections.Generic;
using Core;
using CompilerGenerated;

/// <summary>
/// World map for the in-game UI.
/// </summary>
[System.Serializable]
public partial class DFWorldMap : JObject
{
    #region Layouts

    /// <summary>
    /// Stage keys for the mode OpenMap treats as world mode. Index i here, in worldLayouts and in
    /// worldLabelOffsets describes the same entry of mapSections. OpenMap reads layouts[i] and
    /// offsets[i] for every i below this array's length, so those arrays must be at least as long.
    /// RefreshMapView and RefreshDungeonView walk every entry of mapSections and index this array
    /// with it, so it must also be at least as long as mapSections.
    /// </summary>
    static string[] worldStageKeys;
    /// <summary>
    /// Per-section layout passed to each section button. The w component is reused for depth: the
    /// section's local z is set to a uiy constant plus w times another uiy constant, so changing w
    /// moves a section both in layout and in draw order.
    /// </summary>
    static Vector4[] worldLayouts;
    /// <summary>
    /// Offsets applied to a section's meter, level text, level icon and stars when the progress
    /// pass shows that stage.
    /// </summary>
    static Vector2[] worldLabelOffsets;
    /// <summary>
    /// Layout given to buttonContinent0 in OpenMap's world branch and by RefreshDungeonView. Its w
    /// also drives that button's z, using the same formula as the section layouts.
    /// </summary>
    static Vector4 dungeonButtonLayout;
    /// <summary>
    /// Offset shared by buttonContinent0's meter, level text, level icon and stars. Every use casts
    /// it to Vector2.
    /// </summary>
    static Vector4 dungeonLabelOffset;

    /// <summary>
    /// Region-mode counterparts of the world tables, indexed the same way. OpenMap also reads
    /// regionStageKeys by mark number for the marks on buttonContinent1, so that loop's ccv bound
    /// must stay within this array. ShowRegion's buttonCount must stay within it too.
    /// </summary>
    static string[] regionStageKeys;
    static Vector4[] regionLayouts;
    static Vector2[] regionLabelOffsets;
    /// <summary>
    /// Two layouts for buttonContinent1. The wide one is used when the extended-region query passes
    /// in OpenMap, or when ShowRegion gets the wide region key.
    /// </summary>
    static Vector4 templeButtonLayout;
    static Vector4 templeButtonLayoutWide;
    static Vector4 templeLabelOffset;
    /// <summary>
    /// Layouts and label offsets for buttonContinent2. Which pair applies depends on which of two
    /// GameSession queries passes first in OpenMap.
    /// </summary>
    static Vector4 keepButtonLayout;
    static Vector4 keepButtonLayoutFinal;
    static Vector4 keepLabelOffset;
    static Vector4 keepLabelOffsetFinal;

    /// <summary>
    /// Heights that replace the image's own height when sizing the map. The replacement width comes
    /// from a ccv constant, and only the ratio of view width to that width feeds the scale.
    /// </summary>
    static float baseMapHeight;
    static float wideMapHeight;
    static float templeMapHeight;
    static float keepMapHeight;

    /// <summary>
    /// Dungeon-mode counterparts of the world tables, read only by the OpenMap branch that selects
    /// them. HighlightRegion never searches these keys.
    /// </summary>
    static string[] dungeonStageKeys;
    static Vector4[] dungeonLayouts;
    static Vector2[] dungeonLabelOffsets;
    /// <summary>
    /// Size, slice border and layout applied to buttonHighlight by OpenMap's last special-button
    /// branch.
    /// </summary>
    static Vector2 highlightSize;
    static Vector4 highlightBorder;
    static Vector4 highlightLayout;

    #endregion

    #region Fields

    /// <summary>
    /// Party marker. OpenMap places it relative to a section and then possibly relative to special
    /// buttons. Each later placement in the same call overwrites the earlier one.
    /// </summary>
    DFBoardCharacter character;
    /// <summary>
    /// Scroll area. Every open or refresh sets its fixed content length to the scaled map height,
    /// then sets a start scroll value.
    /// </summary>
    JUIScrollableArea mapScrollArea;
    JObject mapScrollContents;
    /// <summary>
    /// Sprite showing the map image. Section buttons, special buttons, the highlight and the marker
    /// are all resolved through it in Initialize.
    /// </summary>
    JSprite mapContents;
    /// <summary>
    /// Fixed pool of section buttons shared by every mode. Its length comes from a ccv constant in
    /// Initialize and must cover the longest key array, because OpenMap indexes it with every key
    /// index.
    /// </summary>
    DFButton2[] mapSections;
    /// <summary>
    /// Special buttons whose use changes with the mode. buttonContinent0 is set up in OpenMap's
    /// world branch and by RefreshDungeonView. buttonContinent1 and buttonContinent2 are set up in
    /// OpenMap's second special-button branch, and buttonContinent1 also by ShowRegion.
    /// </summary>
    DFButton2 buttonContinent0;
    DFButton2 buttonContinent1;
    DFButton2 buttonContinent2;

    JSlicedSprite buttonHighlight;

    /// <summary>
    /// Gate for RefreshTravelButton and UpdateInfoPanel, which do nothing while it is false.
    /// OpenMap and ShowRegion assign it from ccv flags.
    /// </summary>
    bool isOpen;
    JObject navigationPanel;
    DFButton2 buttonLeaveTown;
    DFButton2 buttonTravel;
    JDynamicText labelDestination;

    /// <summary>
    /// Panel toggled by SetOverlayVisible. Every open and refresh also sets it to a fixed flag at
    /// the start.
    /// </summary>
    JObject m_infoPanel;
    DFGame m_highlightHost;
    GameObject locationIndicator;
    /// <summary>
    /// Both objects are returned to AnimationLibrary by CollectAssets. locationHighlight is created
    /// only by ShowRegion's branch for one region key. HideMarker dereferences it, so HideMarker
    /// may only run between that creation and the next CollectAssets.
    /// </summary>
    GameObject locationHighlight;
    /// <summary>
    /// Name of the marker animation chosen by OpenMap. CollectAssets adds that animation to its
    /// output and clears the name. Every refresh clears it first without setting it, so
    /// CollectAssets reports a name only when OpenMap ran after the last refresh.
    /// </summary>
    string locationIndicatorRecord;
    /// <summary>
    /// Map size after scaling to the view width. FocusOn uses it to bound how far the contents may
    /// be offset, so it must be set by an open or refresh before any focus call.
    /// </summary>
    Vector2 lastContentsSize;
    /// <summary>
    /// Target vector stored by RefreshMapView and RefreshDungeonView. SetPartyFocus tweens
    /// mapContents back to it; before either refresh runs, it holds the default Vector4.
    /// </summary>
    Vector4 ColourDepth;

    /// <summary>
    /// List handed to AnimationLibrary and then dropped by CollectAssets whenever it is not null.
    /// </summary>
    List<AudioClip> clips;
    /// <summary>
    /// Current mode number. The constructor seeds it, OpenMap overwrites it with its mode argument,
    /// and GetMapMode returns it. HighlightRegion reads it to choose between world and region keys.
    /// </summary>
    int state;

    #endregion

    /// <summary>
    /// Seeds state from a ccv constant, so GetMapMode has a value before the first OpenMap.
    /// </summary>
    public DFWorldMap()
    {
        state = AssemblyLoader.ccv(225019);
    }

    /// <summary>
    /// Fills every layout table once for the type. Each array is allocated with a ccv length and
    /// written at ccv indices. An index at or beyond the length throws when the type is first used.
    /// Any slot left unwritten keeps its default: null for keys, zero for vectors.
    /// </summary>
    static DFWorldMap()
    {
        worldStageKeys = new string[AssemblyLoader.ccv(225023)];
        worldStageKeys[AssemblyLoader.ccv(225027)] = ScriptLoader.cda(6814);
        worldStageKeys[AssemblyLoader.ccv(225031)] = ScriptLoader.cda(106705);
        worldStageKeys[AssemblyLoader.ccv(225035)] = ScriptLoader.cda(6839);
        worldStageKeys[AssemblyLoader.ccv(225039)] = ScriptLoader.cda(106570);
        worldStageKeys[AssemblyLoader.ccv(225043)] = ScriptLoader.cda(6862);
        worldStageKeys[AssemblyLoader.ccv(225047)] = ScriptLoader.cda(6875);
        worldStageKeys[AssemblyLoader.ccv(225051)] = ScriptLoader.cda(6892);
        worldStageKeys[AssemblyLoader.ccv(225055)] = ScriptLoader.cda(6921);
        worldStageKeys[AssemblyLoader.ccv(225059)] = ScriptLoader.cda(6934);
        worldStageKeys[AssemblyLoader.ccv(225063)] = ScriptLoader.cda(6955);
        worldStageKeys[AssemblyLoader.ccv(225067)] = ScriptLoader.cda(6976);
        worldStageKeys[AssemblyLoader.ccv(225071)] = ScriptLoader.cda(6999);
        worldStageKeys[AssemblyLoader.ccv(225075)] = ScriptLoader.cda(7047);
        worldStageKeys[AssemblyLoader.ccv(225079)] = ScriptLoader.cda(7024);

        // One Vector4 layout per world key, stored at the same index as the key it belongs to.
        worldLayouts = new Vector4[AssemblyLoader.ccv(225083)];
        worldLayouts[AssemblyLoader.ccv(225087)] = new Vector4(AssemblyLoader.ccv(225091), AssemblyLoader.ccv(225095), AssemblyLoader.ccv(225099), AssemblyLoader.ccv(225103));
        worldLayouts[AssemblyLoader.ccv(225107)] = new Vector4(AssemblyLoader.ccv(225111), AssemblyLoader.ccv(225115), AssemblyLoader.ccv(225119), AssemblyLoader.ccv(225123));
        worldLayouts[AssemblyLoader.ccv(225127)] = new Vector4(AssemblyLoader.ccv(225131), AssemblyLoader.ccv(225135), AssemblyLoader.ccv(225139), AssemblyLoader.ccv(225143));
        worldLayouts[AssemblyLoader.ccv(225147)] = new Vector4(AssemblyLoader.ccv(225151), AssemblyLoader.ccv(225155), AssemblyLoader.ccv(225159), AssemblyLoader.ccv(225163));
        worldLayouts[AssemblyLoader.ccv(225167)] = new Vector4(AssemblyLoader.ccv(225171), AssemblyLoader.ccv(225175), AssemblyLoader.ccv(225179), AssemblyLoader.ccv(225183));
        worldLayouts[AssemblyLoader.ccv(225187)] = new Vector4(AssemblyLoader.ccv(225191), AssemblyLoader.ccv(225195), AssemblyLoader.ccv(225199), AssemblyLoader.ccv(225203));
        worldLayouts[AssemblyLoader.ccv(225207)] = new Vector4(AssemblyLoader.ccv(225211), AssemblyLoader.ccv(225215), AssemblyLoader.ccv(225219), AssemblyLoader.ccv(225223));
        worldLayouts[AssemblyLoader.ccv(225227)] = new Vector4(AssemblyLoader.ccv(225231), AssemblyLoader.ccv(225235), AssemblyLoader.ccv(225239), AssemblyLoader.ccv(225243));
        worldLayouts[AssemblyLoader.ccv(225247)] = new Vector4(AssemblyLoader.ccv(225251), AssemblyLoader.ccv(225255), AssemblyLoader.ccv(225259), AssemblyLoader.ccv(225263));
        worldLayouts[AssemblyLoader.ccv(225267)] = new Vector4(AssemblyLoader.ccv(225271), AssemblyLoader.ccv(225275), AssemblyLoader.ccv(225279), AssemblyLoader.ccv(225283));
        worldLayouts[AssemblyLoader.ccv(225287)] = new Vector4(AssemblyLoader.ccv(225291), AssemblyLoader.ccv(225295), AssemblyLoader.ccv(225299), AssemblyLoader.ccv(225303));
        worldLayouts[AssemblyLoader.ccv(225307)] = new Vector4(AssemblyLoader.ccv(225311), AssemblyLoader.ccv(225315), AssemblyLoader.ccv(225319), AssemblyLoader.ccv(225323));
        worldLayouts[AssemblyLoader.ccv(225327)] = new Vector4(AssemblyLoader.ccv(225331), AssemblyLoader.ccv(225335), AssemblyLoader.ccv(225339), AssemblyLoader.ccv(225343));
        worldLayouts[AssemblyLoader.ccv(225347)] = new Vector4(AssemblyLoader.ccv(225351), AssemblyLoader.ccv(225355), AssemblyLoader.ccv(225359), AssemblyLoader.ccv(225363));

        // Label offsets indexed like worldLayouts. The progress pass moves each section's meter,
        // level text, level icon and stars by the offset at the same index.
        worldLabelOffsets = new Vector2[AssemblyLoader.ccv(225367)];
        worldLabelOffsets[AssemblyLoader.ccv(225371)] = new Vector2(AssemblyLoader.ccv(225375), AssemblyLoader.ccv(225379));
        worldLabelOffsets[AssemblyLoader.ccv(225383)] = new Vector2(AssemblyLoader.ccv(225387), AssemblyLoader.ccv(225391));
        worldLabelOffsets[AssemblyLoader.ccv(225395)] = new Vector2(AssemblyLoader.ccv(225399), AssemblyLoader.ccv(225403));
        worldLabelOffsets[AssemblyLoader.ccv(225407)] = new Vector2(AssemblyLoader.ccv(225411), AssemblyLoader.ccv(225415));
        worldLabelOffsets[AssemblyLoader.ccv(225419)] = new Vector2(AssemblyLoader.ccv(225423), AssemblyLoader.ccv(225427));
        worldLabelOffsets[AssemblyLoader.ccv(225431)] = new Vector2(AssemblyLoader.ccv(225435), AssemblyLoader.ccv(225439));
        worldLabelOffsets[AssemblyLoader.ccv(225443)] = new Vector2(AssemblyLoader.ccv(225447), AssemblyLoader.ccv(225451));
        worldLabelOffsets[AssemblyLoader.ccv(225455)] = new Vector2(AssemblyLoader.ccv(225459), AssemblyLoader.ccv(225463));
        worldLabelOffsets[AssemblyLoader.ccv(225467)] = new Vector2(AssemblyLoader.ccv(225471), AssemblyLoader.ccv(225475));
        worldLabelOffsets[AssemblyLoader.ccv(225479)] = new Vector2(AssemblyLoader.ccv(225483), AssemblyLoader.ccv(225487));
        worldLabelOffsets[AssemblyLoader.ccv(225491)] = new Vector2(AssemblyLoader.ccv(225495), AssemblyLoader.ccv(225499));
        worldLabelOffsets[AssemblyLoader.ccv(225503)] = new Vector2(AssemblyLoader.ccv(225507), AssemblyLoader.ccv(225511));
        worldLabelOffsets[AssemblyLoader.ccv(225515)] = new Vector2(AssemblyLoader.ccv(225519), AssemblyLoader.ccv(225523));
        worldLabelOffsets[AssemblyLoader.ccv(225527)] = new Vector2(AssemblyLoader.ccv(225531), AssemblyLoader.ccv(225535));

        dungeonButtonLayout = new Vector4(AssemblyLoader.ccv(225539), AssemblyLoader.ccv(225543), AssemblyLoader.ccv(225547), AssemblyLoader.ccv(225551));
        dungeonLabelOffset = new Vector2(AssemblyLoader.ccv(225555), AssemblyLoader.ccv(225559));

        // Region key table. OpenMap reads it both by section index and, for buttonContinent1's
        // marks, by mark number.
        regionStageKeys = new string[AssemblyLoader.ccv(225563)];
        regionStageKeys[AssemblyLoader.ccv(225567)] = ScriptLoader.cda(7060);
        regionStageKeys[AssemblyLoader.ccv(225571)] = ScriptLoader.cda(7073);
        regionStageKeys[AssemblyLoader.ccv(225575)] = ScriptLoader.cda(7092);
        regionStageKeys[AssemblyLoader.ccv(225579)] = ScriptLoader.cda(7111);
        regionStageKeys[AssemblyLoader.ccv(225583)] = ScriptLoader.cda(7145);
        regionStageKeys[AssemblyLoader.ccv(225587)] = ScriptLoader.cda(7162);
        regionStageKeys[AssemblyLoader.ccv(225591)] = ScriptLoader.cda(7177);
        regionStageKeys[AssemblyLoader.ccv(225595)] = ScriptLoader.cda(7196);

        // Region layouts, one per region key. ShowRegion applies these to its first buttonCount
        // sections.
        regionLayouts = new Vector4[AssemblyLoader.ccv(225599)];
        regionLayouts[AssemblyLoader.ccv(225603)] = new Vector4(AssemblyLoader.ccv(225607), AssemblyLoader.ccv(225611), AssemblyLoader.ccv(225615), AssemblyLoader.ccv(225619));
        regionLayouts[AssemblyLoader.ccv(225623)] = new Vector4(AssemblyLoader.ccv(225627), AssemblyLoader.ccv(225631), AssemblyLoader.ccv(225635), AssemblyLoader.ccv(225639));
        regionLayouts[AssemblyLoader.ccv(225643)] = new Vector4(AssemblyLoader.ccv(225647), AssemblyLoader.ccv(225651), AssemblyLoader.ccv(225655), AssemblyLoader.ccv(225659));
        regionLayouts[AssemblyLoader.ccv(225663)] = new Vector4(AssemblyLoader.ccv(225667), AssemblyLoader.ccv(225671), AssemblyLoader.ccv(225675), AssemblyLoader.ccv(225679));
        regionLayouts[AssemblyLoader.ccv(225683)] = new Vector4(AssemblyLoader.ccv(225687), AssemblyLoader.ccv(225691), AssemblyLoader.ccv(225695), AssemblyLoader.ccv(225699));
        regionLayouts[AssemblyLoader.ccv(225703)] = new Vector4(AssemblyLoader.ccv(225707), AssemblyLoader.ccv(225711), AssemblyLoader.ccv(225715), AssemblyLoader.ccv(225719));
        regionLayouts[AssemblyLoader.ccv(225723)] = new Vector4(AssemblyLoader.ccv(225727), AssemblyLoader.ccv(225731), AssemblyLoader.ccv(225735), AssemblyLoader.ccv(225739));
        regionLayouts[AssemblyLoader.ccv(225743)] = new Vector4(AssemblyLoader.ccv(225747), AssemblyLoader.ccv(225751), AssemblyLoader.ccv(225755), AssemblyLoader.ccv(225759));

        regionLabelOffsets = new Vector2[AssemblyLoader.ccv(225763)];
        regionLabelOffsets[AssemblyLoader.ccv(225767)] = new Vector2(AssemblyLoader.ccv(225771), AssemblyLoader.ccv(225775));
        regionLabelOffsets[AssemblyLoader.ccv(225779)] = new Vector2(AssemblyLoader.ccv(225783), AssemblyLoader.ccv(225787));
        regionLabelOffsets[AssemblyLoader.ccv(225791)] = new Vector2(AssemblyLoader.ccv(225795), AssemblyLoader.ccv(225799));
        regionLabelOffsets[AssemblyLoader.ccv(225803)] = new Vector2(AssemblyLoader.ccv(225807), AssemblyLoader.ccv(225811));
        regionLabelOffsets[AssemblyLoader.ccv(225815)] = new Vector2(AssemblyLoader.ccv(225819), AssemblyLoader.ccv(225823));
        regionLabelOffsets[AssemblyLoader.ccv(225827)] = new Vector2(AssemblyLoader.ccv(225831), AssemblyLoader.ccv(225835));
        regionLabelOffsets[AssemblyLoader.ccv(225839)] = new Vector2(AssemblyLoader.ccv(225843), AssemblyLoader.ccv(225847));
        regionLabelOffsets[AssemblyLoader.ccv(225851)] = new Vector2(AssemblyLoader.ccv(225855), AssemblyLoader.ccv(225859));

        templeButtonLayout = new Vector4(AssemblyLoader.ccv(225863), AssemblyLoader.ccv(225867), AssemblyLoader.ccv(225871), AssemblyLoader.ccv(225875));
        templeButtonLayoutWide = new Vector4(AssemblyLoader.ccv(225879), AssemblyLoader.ccv(225883), AssemblyLoader.ccv(225887), AssemblyLoader.ccv(225891));
        templeLabelOffset = new Vector2(AssemblyLoader.ccv(225895), AssemblyLoader.ccv(225899));
        keepButtonLayout = new Vector4(AssemblyLoader.ccv(225903), AssemblyLoader.ccv(225907), AssemblyLoader.ccv(225911), AssemblyLoader.ccv(225915));
        keepButtonLayoutFinal = new Vector4(AssemblyLoader.ccv(225919), AssemblyLoader.ccv(225923), AssemblyLoader.ccv(225927), AssemblyLoader.ccv(225931));
        keepLabelOffset = new Vector2(AssemblyLoader.ccv(225935), AssemblyLoader.ccv(225939));
        keepLabelOffsetFinal = new Vector2(AssemblyLoader.ccv(225943), AssemblyLoader.ccv(225947));

        // These heights are read by OpenMap's size branch and by ShowRegion. They are never
        // derived from the image.
        baseMapHeight = AssemblyLoader.ccv(225951);
        wideMapHeight = AssemblyLoader.ccv(225955);
        templeMapHeight = AssemblyLoader.ccv(225959);
        keepMapHeight = AssemblyLoader.ccv(225963);

        dungeonStageKeys = new string[AssemblyLoader.ccv(225967)];
        dungeonStageKeys[AssemblyLoader.ccv(225971)] = ScriptLoader.cda(7269);
        dungeonStageKeys[AssemblyLoader.ccv(225975)] = ScriptLoader.cda(7292);
        dungeonStageKeys[AssemblyLoader.ccv(225979)] = ScriptLoader.cda(7313);
        dungeonStageKeys[AssemblyLoader.ccv(225983)] = ScriptLoader.cda(7362);
        dungeonStageKeys[AssemblyLoader.ccv(225987)] = ScriptLoader.cda(7379);
        dungeonStageKeys[AssemblyLoader.ccv(225991)] = ScriptLoader.cda(7408);
        dungeonStageKeys[AssemblyLoader.ccv(225995)] = ScriptLoader.cda(7439);
        dungeonStageKeys[AssemblyLoader.ccv(225999)] = ScriptLoader.cda(7468);

        // Dungeon layouts and offsets follow the same index rule as the world tables. A dungeon
        // key count above mapSections' length would overrun the pool.
        dungeonLayouts = new Vector4[AssemblyLoader.ccv(226003)];
        dungeonLayouts[AssemblyLoader.ccv(226007)] = new Vector4(AssemblyLoader.ccv(226011), AssemblyLoader.ccv(226015), AssemblyLoader.ccv(226019), AssemblyLoader.ccv(226023));
        dungeonLayouts[AssemblyLoader.ccv(226027)] = new Vector4(AssemblyLoader.ccv(226031), AssemblyLoader.ccv(226035), AssemblyLoader.ccv(226039), AssemblyLoader.ccv(226043));
        dungeonLayouts[AssemblyLoader.ccv(226047)] = new Vector4(AssemblyLoader.ccv(226051), AssemblyLoader.ccv(226055), AssemblyLoader.ccv(226059), AssemblyLoader.ccv(226063));
        dungeonLayouts[AssemblyLoader.ccv(226067)] = new Vector4(AssemblyLoader.ccv(226071), AssemblyLoader.ccv(226075), AssemblyLoader.ccv(226079), AssemblyLoader.ccv(226083));
        dungeonLayouts[AssemblyLoader.ccv(226087)] = new Vector4(AssemblyLoader.ccv(226091), AssemblyLoader.ccv(226095), AssemblyLoader.ccv(226099), AssemblyLoader.ccv(226103));
        dungeonLayouts[AssemblyLoader.ccv(226107)] = new Vector4(AssemblyLoader.ccv(226111), AssemblyLoader.ccv(226115), AssemblyLoader.ccv(226119), AssemblyLoader.ccv(226123));
        dungeonLayouts[AssemblyLoader.ccv(226127)] = new Vector4(AssemblyLoader.ccv(226131), AssemblyLoader.ccv(226135), AssemblyLoader.ccv(226139), AssemblyLoader.ccv(226143));
        dungeonLayouts[AssemblyLoader.ccv(226147)] = new Vector4(AssemblyLoader.ccv(226151), AssemblyLoader.ccv(226155), AssemblyLoader.ccv(226159), AssemblyLoader.ccv(226163));

        dungeonLabelOffsets = new Vector2[AssemblyLoader.ccv(226167)];
        dungeonLabelOffsets[AssemblyLoader.ccv(226171)] = new Vector2(AssemblyLoader.ccv(226175), AssemblyLoader.ccv(226179));
        dungeonLabelOffsets[AssemblyLoader.ccv(226183)] = new Vector2(AssemblyLoader.ccv(226187), AssemblyLoader.ccv(226191));
        dungeonLabelOffsets[AssemblyLoader.ccv(226195)] = new Vector2(AssemblyLoader.ccv(226199), AssemblyLoader.ccv(226203));
        dungeonLabelOffsets[AssemblyLoader.ccv(226207)] = new Vector2(AssemblyLoader.ccv(226211), AssemblyLoader.ccv(226215));
        dungeonLabelOffsets[AssemblyLoader.ccv(226219)] = new Vector2(AssemblyLoader.ccv(226223), AssemblyLoader.ccv(226227));
        dungeonLabelOffsets[AssemblyLoader.ccv(226231)] = new Vector2(AssemblyLoader.ccv(226235), AssemblyLoader.ccv(226239));
        dungeonLabelOffsets[AssemblyLoader.ccv(226243)] = new Vector2(AssemblyLoader.ccv(226247), AssemblyLoader.ccv(226251));
        dungeonLabelOffsets[AssemblyLoader.ccv(226255)] = new Vector2(AssemblyLoader.ccv(226259), AssemblyLoader.ccv(226263));

        highlightSize = new Vector2(AssemblyLoader.ccv(226267), AssemblyLoader.ccv(226271));
        // highlightBorder and highlightLayout mix ccv and uiy sources per component. OpenMap
        // passes both unchanged to buttonHighlight.
        highlightBorder = new Vector4(AssemblyLoader.ccv(226275), AssemblyLoader.uiy(226279), AssemblyLoader.ccv(226283), AssemblyLoader.ccv(226287));
        highlightLayout = new Vector4(AssemblyLoader.ccv(226291), AssemblyLoader.ccv(226295), AssemblyLoader.uiy(226299), AssemblyLoader.ccv(226303));
    }

    /// <summary>
    /// Resolves every named object the map uses, once, by string lookups through this object, the
    /// scroll area and mapContents. The casts throw InvalidCastException if a lookup yields an
    /// object of another type. Every other method dereferences these fields, so Initialize must run
    /// before any of them.
    /// </summary>
    public override void Initialize()
    {
        // Construct scroller
        mapScrollArea = (JUIScrollableArea)__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(16608));
        // mapScrollContents gets a fixed Vector4 here. OpenMap, ShowRegion and the refresh methods
        // later resize it on every call.
        mapScrollContents = mapScrollArea.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(264069));
        mapScrollContents.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.uiy(222699), AssemblyLoader.uiy(222703), AssemblyLoader.ccv(222707), AssemblyLoader.ccv(222711)));
        mapContents = (JSprite)mapScrollArea.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(264104));
        character = (DFBoardCharacter)mapContents.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(3207));
        // mapContents and character start from fixed flags here. OpenMap and the refresh methods
        // set both again before showing anything.
        mapContents.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(222715) != 0);
        character.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(222719) != 0);

        m_infoPanel = __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(6608));

        // Section buttons are found by a base name plus the decimal index, so the scene needs one
        // object for each index from the loop's start up to the array length. That length is the
        // upper bound for every mode's key count.
        mapSections = new DFButton2[AssemblyLoader.ccv(222723)];
        for (int i = AssemblyLoader.ccv(222727); i < mapSections.Length; i += AssemblyLoader.ccv(222731))
            mapSections[i] = (DFButton2)mapContents.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(264147) + i);

        // The three special buttons are resolved by fixed names through mapContents, the same way
        // as the sections.
        buttonContinent0 = (DFButton2)mapContents.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(129745));
        buttonContinent1 = (DFButton2)mapContents.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(264160));
        buttonContinent2 = (DFButton2)mapContents.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(264173));

        // buttonHighlight is the only sliced sprite. OpenMap's highlight branch gives it a border
        // and size.
        buttonHighlight = (JSlicedSprite)mapContents.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(264190));

        // Navigation buttons
        navigationPanel = __nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(17369));
        // The two navigation buttons get new click handlers on each OpenMap branch that binds
        // them. Branches that skip the binding leave earlier handlers in place.
        buttonLeaveTown = (DFButton2)navigationPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(264215));
        buttonTravel = (DFButton2)navigationPanel.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(264232));
        labelDestination = (JDynamicText)navigationPanel.__n25537ca1b3e6d7e7066c7690(ScriptLoader.cda(264251));
    }

    /// <summary>
    /// Only stores the host reference in m_highlightHost.
    /// </summary>
    public override void SetGame(DFGame host)
    {
        m_highlightHost = host;
    }

    /// <summary>
    /// Forwards the flag unchanged to the info panel.
    /// </summary>
    public override void SetOverlayVisible(bool visible)
    {
        m_infoPanel.__naa885d1d2fc9879a4af1d726(visible);
    }

    /// <summary>
    /// Does nothing unless isOpen is true; otherwise it passes a fixed ccv flag to navigationPanel.
    /// OpenMap calls it right after assigning isOpen in each branch, so the check sees the new
    /// value.
    /// </summary>
    public virtual void RefreshTravelButton()
    {
        if (!isOpen) return;

        navigationPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(222735) != 0);
    }

    /// <summary>
    /// Uses the same isOpen gate and call shape as RefreshTravelButton, with its own ccv flag.
    /// </summary>
    public virtual void UpdateInfoPanel()
    {
        if (!isOpen) return;

        navigationPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(222739) != 0);
    }

    /// <summary>
    /// Returns the last mode given to OpenMap, or the constructor's seed value before the first
    /// call.
    /// </summary>
    public virtual int GetMapMode()
    {
        return state;
    }

    /// <summary>
    /// Rebuilds the whole map for one mode, and the order of steps matters. The mode branch first
    /// picks the tables and sprite collection that every later step indexes, and then the map is
    /// scaled. The section loop sets availability and handlers while carrying previousUnlocked from
    /// one stage to the next. The special-button branches and the progress pass follow, and the
    /// marker ends at the last placement made. mode must match one of the three branch constants;
    /// otherwise labels stays null and the stage loop dereferences it.
    /// </summary>
    public virtual void OpenMap(Boo.Lang.ICallable onSelect, int mode)
    {
        // These reset steps are repeated at the start of RefreshMapView, RefreshDungeonView and
        // ShowRegion: reposition, set the info panel flag, make calls on this object and
        // mapContents, and clear the marker record so CollectAssets reports nothing stale.
        __n05565904fe65aa6c49626e54(new Vector2(AssemblyLoader.ccv(222743), AssemblyLoader.ccv(222747)));
        m_infoPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(222751) != 0);
        __n7f5465b4bea12e7c94f8ff2e();
        mapContents.__n7f5465b4bea12e7c94f8ff2e();
        locationIndicatorRecord = null;
        locationIndicator = null;
        __nf4078feff3099697b696ac32(AssemblyLoader.ccv(222755));

        // Only the first branch is keyed by this flag. The later branches compare mode against
        // their own ccv constants.
        bool isWorld = mode == AssemblyLoader.ccv(222759);
        tk2dSpriteCollectionData collection = null;
        string[] labels = null;
        Vector4[] layouts = null;
        Vector2[] offsets = null;
        // isOpen starts from a ccv flag and is reassigned inside each branch before
        // RefreshTravelButton runs. state records the mode for GetMapMode and HighlightRegion.
        isOpen = AssemblyLoader.ccv(222763) != 0;
        state = mode;

        if (isWorld)
        {
            // The collection is first loaded through AnimationLibrary by name and then fetched
            // with the same name. This pairing repeats in each branch and in the refresh methods.
            AnimationLibrary.GetInstance().__ndc0e9c3658a1a3ed1ec94274(ScriptLoader.cda(113701));
            collection = AnimationLibrary.GetInstance().__n36a9e7f1c95b82ffb99743e0(ScriptLoader.cda(113701));
            labels = worldStageKeys;
            layouts = worldLayouts;
            offsets = worldLabelOffsets;
            // In world mode the navigation buttons are bound only when this GameSession query
            // passes. Otherwise the panel just gets a fixed flag, and the buttons keep whatever
            // handlers an earlier call bound.
            if (GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(7126), ScriptLoader.cda(7514)))
            {
                navigationPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(222767) != 0);
                labelDestination.SetCode(ScriptLoader.cda(264270));
                // Each handler starts RunCallbackSequence, which plays the map sound and reopens
                // the map one frame later in the mode given here, reusing onSelect. The GameRules
                // check and the second session query run at click time, not at open time, so they
                // choose the target mode from the state current at the click.
                buttonLeaveTown.__n92eba72bd612cf1d4846597b(new VoidCallback(() =>
                {
                    if (GameRules.GetInstance().__nb8c9e440ead3ddaccf7cc7e8() && GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(7246), ScriptLoader.cda(7514)))
                    {
                        StartCoroutine(RunCallbackSequence(onSelect, AssemblyLoader.ccv(226307)));
                        return;
                    }
                    StartCoroutine(RunCallbackSequence(onSelect, AssemblyLoader.ccv(226311)));
                }));
                buttonTravel.__n92eba72bd612cf1d4846597b(new CoroutineCallback(() => StartCoroutine(RunCallbackSequence(onSelect, AssemblyLoader.ccv(226315)))));
                isOpen = AssemblyLoader.ccv(222771) != 0;
                RefreshTravelButton();
            }
            else
                navigationPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(222775) != 0);
        }
        else if (mode == AssemblyLoader.ccv(222779))
        {
            // Region tables. Here both navigation buttons are bound unconditionally, and the
            // click-time condition sits on the travel button instead of the leave-town button.
            AnimationLibrary.GetInstance().__ndc0e9c3658a1a3ed1ec94274(ScriptLoader.cda(116127));
            collection = AnimationLibrary.GetInstance().__n36a9e7f1c95b82ffb99743e0(ScriptLoader.cda(116127));
            labels = regionStageKeys;
            layouts = regionLayouts;
            offsets = regionLabelOffsets;
            navigationPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(222783) != 0);
            labelDestination.SetCode(ScriptLoader.cda(264321));
            buttonLeaveTown.__n92eba72bd612cf1d4846597b(new CoroutineCallback(() => StartCoroutine(RunCallbackSequence(onSelect, AssemblyLoader.ccv(226319)))));
            buttonTravel.__n92eba72bd612cf1d4846597b(new VoidCallback(() =>
            {
                if (GameRules.GetInstance().__nb8c9e440ead3ddaccf7cc7e8() && GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(7246), ScriptLoader.cda(7514)))
                {
                    StartCoroutine(RunCallbackSequence(onSelect, AssemblyLoader.ccv(226323)));
                    return;
                }
                StartCoroutine(RunCallbackSequence(onSelect, AssemblyLoader.ccv(226327)));
            }));
            isOpen = AssemblyLoader.ccv(222787) != 0;
            RefreshTravelButton();
        }
        else if (mode == AssemblyLoader.ccv(222791))
        {
            // Dungeon tables. Both navigation buttons reopen the map with fixed ccv modes.
            AnimationLibrary.GetInstance().__ndc0e9c3658a1a3ed1ec94274(ScriptLoader.cda(116148));
            collection = AnimationLibrary.GetInstance().__n36a9e7f1c95b82ffb99743e0(ScriptLoader.cda(116148));
            labels = dungeonStageKeys;
            layouts = dungeonLayouts;
            offsets = dungeonLabelOffsets;
            navigationPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(222795) != 0);
            labelDestination.SetCode(ScriptLoader.cda(264372));
            buttonLeaveTown.__n92eba72bd612cf1d4846597b(new CoroutineCallback(() => StartCoroutine(RunCallbackSequence(onSelect, AssemblyLoader.ccv(226331)))));
            buttonTravel.__n92eba72bd612cf1d4846597b(new CoroutineCallback(() => StartCoroutine(RunCallbackSequence(onSelect, AssemblyLoader.ccv(226335)))));
            isOpen = AssemblyLoader.ccv(222799) != 0;
            RefreshTravelButton();
        }

        // Map image
        mapContents.TrySetSprite(collection, ScriptLoader.cda(113701));
        // The image scale is reset to a ccv value before mapSize is read from mapContents and
        // before the final scale below is applied.
        mapContents.SetScale(new Vector3(AssemblyLoader.ccv(222803), AssemblyLoader.ccv(222807), AssemblyLoader.ccv(222811)));
        mapContents.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(222815) != 0);
        // viewSize comes from this object and mapSize from the image. In the mode tested next,
        // mapSize is replaced by a ccv width and one of the stored heights.
        Vector2 viewSize = __nabaf3907d9d8ae0f0abff3e5();
        Vector2 mapSize = mapContents.__nbeead77994cf573341ec17b5();
        // Default image position. Only the keepMapHeight, templeMapHeight and wideMapHeight cases
        // below change it.
        Vector2 mapOffset = new Vector2(AssemblyLoader.ccv(222819), AssemblyLoader.ccv(222823));
        // The session queries are tried in order and the first one that passes wins, so a session
        // passing several gets the earliest case. A session passing none gets baseMapHeight with
        // the default offset.
        if (mode == AssemblyLoader.ccv(222827))
        {
            if (GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(7246), ScriptLoader.cda(7514)))
            {
                mapSize = new Vector2(AssemblyLoader.ccv(222831), keepMapHeight);
                mapOffset = new Vector2(AssemblyLoader.ccv(222835), AssemblyLoader.ccv(222839));
            }
            else if (GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(7219), ScriptLoader.cda(7514)))
            {
                mapSize = new Vector2(AssemblyLoader.ccv(222843), templeMapHeight);
                mapOffset = new Vector2(AssemblyLoader.ccv(222847), AssemblyLoader.ccv(222851));
            }
            else if (GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(7111), ScriptLoader.cda(7514)))
            {
                mapSize = new Vector2(AssemblyLoader.ccv(222855), wideMapHeight);
                mapOffset = new Vector2(AssemblyLoader.ccv(222859), AssemblyLoader.ccv(222863));
            }
            else
                mapSize = new Vector2(AssemblyLoader.ccv(222867), baseMapHeight);
        }
        // scale is the uiy factor times viewSize.x divided by mapSize.x. It is computed before
        // mapSize is rescaled below, so it uses the unscaled width.
        float scale = AssemblyLoader.uiy(222871) * viewSize.x / mapSize.x;
        mapContents.SetScale(new Vector3(scale, scale, scale));
        mapContents.SetColor(new Color(AssemblyLoader.ccv(222875), AssemblyLoader.ccv(222879), AssemblyLoader.ccv(222883)));
        // Multiplying by viewSize.x / mapSize.x makes the width equal the view width and keeps the
        // aspect ratio. For example, a 1280 by 2560 size in a 640-wide view becomes 640 by 1280.
        mapSize *= viewSize.x / mapSize.x;
        // lastContentsSize keeps this scaled size for the clamp in FocusOn.
        lastContentsSize = mapSize;
        // The w component is the height overflow (mapSize.y minus viewSize.y) divided by a uiy
        // divisor. Mathf.Max floors it at a ccv constant and the result is negated. When the map
        // is no taller than the view, the floor decides the value.
        mapContents.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(222887), AssemblyLoader.ccv(222891), AssemblyLoader.ccv(222895), -Mathf.Max((mapSize.y - viewSize.y) / AssemblyLoader.uiy(222899), AssemblyLoader.ccv(222903))));
        mapContents.__n05565904fe65aa6c49626e54(mapOffset);
        // Both the scroll contents and the fixed content length take the scaled size, so the
        // scroll range follows the height chosen above. UpdateLayout runs only after both are set.
        mapScrollContents.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(222907), AssemblyLoader.ccv(222911), lastContentsSize.x, lastContentsSize.y));
        mapScrollArea.SetFixedContentLength(mapSize.y);
        mapScrollArea.UpdateLayout();

        JSprite star = null;
        // registerHandler binds a click handler to one section button. It takes the index, the
        // button, the callback and an extra argument. At click time the handler looks up the
        // StageConfig for labels[index]. A null result shows an info message built from a fixed
        // prefix plus the stage key; otherwise the callback gets an object array of config, index
        // and extra argument. labels is captured from this call, so the handler keeps this mode's
        // keys.
        Boo.Lang.ICallable registerHandler = new CallbackForwarder((index, button, callback, argument) =>
        {
            button.__n92eba72bd612cf1d4846597b(new VoidCallback(() =>
            {
                // A null callback makes the click do nothing, and no lookup is made.
                if (callback == null) return;
                StageConfig selected = GameDataCache.GetInstance().__n62c5e5f8411632eb7f39af42(labels[index]);
                if (selected == null)
                {
                    string[] messageArgs = new string[AssemblyLoader.ccv(226339)];
                    messageArgs[AssemblyLoader.ccv(226343)] = Localizer.GetInstance().__n8f11b05da785e43e713d0377(ScriptLoader.cda(102654) + labels[index]);
                    DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.cda(264874), messageArgs, (Boo.Lang.ICallable)null);
                }
                else
                {
                    object[] callArgs = new object[AssemblyLoader.ccv(226347)];
                    callArgs[AssemblyLoader.ccv(226351)] = selected;
                    callArgs[AssemblyLoader.ccv(226355)] = index;
                    callArgs[AssemblyLoader.ccv(226359)] = argument;
                    callback.Call(callArgs);
                }
            }));
        });
        // previousUnlocked carries the session result of the stage before the current one and
        // starts from a ccv flag for the first stage. The three unlock flags are queried once here
        // and reused by the availability rules and by the special buttons.
        bool previousUnlocked = AssemblyLoader.ccv(222915) != 0;
        bool keepUnlocked = GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(6955), ScriptLoader.cda(7514));
        bool extendedUnlocked = GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(7111), ScriptLoader.cda(7514));
        bool extraUnlocked = GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(7145), ScriptLoader.cda(7514));

        // Stage buttons
        int i = AssemblyLoader.ccv(222919);
        // Runs once per key of the chosen mode, using the same index into mapSections, layouts and
        // labels.
        while (i < labels.Length)
        {
            // The icon sprite name is a fixed prefix plus the stage key, so every key needs a
            // matching sprite in the chosen collection.
            JSprite icon = (JSprite)mapSections[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(264423));
            icon.TrySetSprite(collection, ScriptLoader.cda(264434) + labels[i]);
            // Icons below a ccv index get one uiy size factor and the rest get another, on top of
            // the map scale.
            icon.SetScale(new Vector3(scale, scale, scale) * (i < AssemblyLoader.ccv(222923) ? AssemblyLoader.uiy(222931) : AssemblyLoader.uiy(222927)));
            icon.SetColor(new Color(AssemblyLoader.ccv(222935), AssemblyLoader.ccv(222939), AssemblyLoader.ccv(222943)));
            Vector2 iconSize = icon.__nbeead77994cf573341ec17b5();
            // The layout is applied before localPosition is read. z is then rewritten from
            // layouts[i].w, so z always ends as the value computed from w.
            mapSections[i].__n9883f0e5243f679c63323ba7(layouts[i]);
            mapSections[i].__n7f5465b4bea12e7c94f8ff2e();
            Vector3 position = mapSections[i].Cache.localPosition;
            position.z = AssemblyLoader.uiy(222947) + layouts[i].w * AssemblyLoader.uiy(222951);
            mapSections[i].Cache.localPosition = position;
            mapSections[i].__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(222955), AssemblyLoader.ccv(222959), iconSize.x, iconSize.y));
            // Any handler left from an earlier open is cleared here. Only available sections with
            // a non-null onSelect get a new one below.
            mapSections[i].__n92eba72bd612cf1d4846597b((Boo.Lang.ICallable)null);

            // Availability starts from a ccv flag, and each rule below can only overwrite it with
            // another ccv flag, so the later rule wins when several apply. The rules use
            // keepUnlocked for world indices from a threshold up, extendedUnlocked for one index,
            // and extraUnlocked for indices past another threshold.
            bool available = AssemblyLoader.ccv(222963) != 0;
            if (isWorld && i >= AssemblyLoader.ccv(222967) && !keepUnlocked) available = AssemblyLoader.ccv(222971) != 0;
            if (mode == AssemblyLoader.ccv(222975) && i == AssemblyLoader.ccv(222979) && !extendedUnlocked) available = AssemblyLoader.ccv(222983) != 0;
            if (mode == AssemblyLoader.ccv(222987) && i > AssemblyLoader.ccv(222991) && !extraUnlocked) available = AssemblyLoader.ccv(222995) != 0;

            if (available)
            {
                mapSections[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(222999) != 0);
                if (onSelect != null)
                {
                    // The previous stage's result picks the argument shape. A passing predecessor
                    // binds with the index, button and callback. Otherwise the key found a ccv
                    // offset before i is written into one more slot, which the handler forwards as
                    // its extra argument.
                    if (previousUnlocked)
                    {
                        object[] registerArgs = new object[AssemblyLoader.ccv(223003)];
                        registerArgs[AssemblyLoader.ccv(223007)] = i;
                        registerArgs[AssemblyLoader.ccv(223011)] = mapSections[i];
                        registerArgs[AssemblyLoader.ccv(223015)] = onSelect;
                        registerHandler.Call(registerArgs);
                    }
                    else
                    {
                        object[] registerArgs = new object[AssemblyLoader.ccv(223019)];
                        registerArgs[AssemblyLoader.ccv(223023)] = i;
                        registerArgs[AssemblyLoader.ccv(223027)] = mapSections[i];
                        registerArgs[AssemblyLoader.ccv(223031)] = onSelect;
                        registerArgs[AssemblyLoader.ccv(223035)] = labels[i - AssemblyLoader.ccv(223039)];
                        registerHandler.Call(registerArgs);
                    }
                }
            }
            else
                mapSections[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223043) != 0);

            // Read after this stage's handler is bound, so each iteration sees the result of the
            // stage before it. The query takes the stage key and a fixed second string.
            previousUnlocked = GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(labels[i], ScriptLoader.cda(7514));
            i += AssemblyLoader.ccv(223047);
        }
        // Sections past this mode's key count all receive the same fixed flag, whatever an earlier
        // call with more keys set on them.
        for (; i < mapSections.Length; i += AssemblyLoader.ccv(223055))
            mapSections[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223051) != 0);

        // All three special buttons and the highlight are reset to fixed flags first. The
        // mode-specific branches below then decide which ones to configure.
        buttonContinent1.__n7f5465b4bea12e7c94f8ff2e();
        buttonContinent1.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223059) != 0);
        buttonContinent0.__n7f5465b4bea12e7c94f8ff2e();
        buttonContinent0.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223063) != 0);
        buttonContinent2.__n7f5465b4bea12e7c94f8ff2e();
        buttonContinent2.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223067) != 0);
        buttonHighlight.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223071) != 0);

        // Special buttons
        if (isWorld)
        {
            // In world mode buttonContinent0 is configured only when previousUnlocked is true. At
            // this point previousUnlocked holds the session result for the last world key.
            buttonContinent0.__n7f5465b4bea12e7c94f8ff2e();
            if (previousUnlocked)
            {
                buttonContinent0.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223075) != 0);
                (buttonContinent0.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(14074)) as JSprite).TrySetSprite(collection, ScriptLoader.cda(264443));
                (buttonContinent0.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(14074)) as JSprite).SetScale(new Vector3(scale, scale, scale));
                buttonContinent0.__n9883f0e5243f679c63323ba7(dungeonButtonLayout);
                Vector3 position = buttonContinent0.Cache.localPosition;
                position.z = AssemblyLoader.uiy(223079) + dungeonButtonLayout.w * AssemblyLoader.uiy(223083);
                buttonContinent0.Cache.localPosition = position;
            }
            else
                buttonContinent0.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223087) != 0);
        }
        else if (mode == AssemblyLoader.ccv(223091))
        {
            (buttonContinent1.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(14074)) as JSprite).TrySetSprite(collection, ScriptLoader.cda(264480));
            (buttonContinent1.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(264501)) as JSprite).TrySetSprite(collection, ScriptLoader.cda(264522));
            // One mark per mark number up to a ccv bound, which must not exceed regionStageKeys'
            // length. A mark whose key passes the session query gets one flag. Any other mark gets
            // the sprite named by a prefix plus n, and another flag.
            for (int n = AssemblyLoader.ccv(223095); n < AssemblyLoader.ccv(223115); n += AssemblyLoader.ccv(223111))
            {
                JSprite mark = (JSprite)buttonContinent1.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(264551) + n);
                bool cleared = GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(regionStageKeys[n], ScriptLoader.cda(7514));
                mark.__n7f5465b4bea12e7c94f8ff2e();
                mark.__na5d1bfc41f7c667e3904d7c6(AssemblyLoader.ccv(223099));
                if (cleared)
                    mark.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223103) != 0);
                else
                {
                    mark.TrySetSprite(collection, ScriptLoader.cda(264582) + n);
                    mark.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223107) != 0);
                }
            }
            // extendedUnlocked chooses between the two temple layouts. The z computation then
            // reads the applied layout back instead of either field, so it follows whichever
            // layout was chosen.
            if (extendedUnlocked)
                buttonContinent1.__n9883f0e5243f679c63323ba7(templeButtonLayoutWide);
            else
                buttonContinent1.__n9883f0e5243f679c63323ba7(templeButtonLayout);
            Vector3 position = buttonContinent1.Cache.localPosition;
            position.z = AssemblyLoader.uiy(223119) + buttonContinent1.__n37421fb83261f3ac6e20752a().w * AssemblyLoader.uiy(223123);
            buttonContinent1.Cache.localPosition = position;
            buttonContinent1.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223127) != 0);
            // These child names match the level text, level icon and meter lookups on the
            // sections. They get fixed flags here and change again in the progress section only if
            // a later session query passes.
            buttonContinent1.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223131) != 0);
            buttonContinent1.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15265)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223135) != 0);
            buttonContinent1.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(8342)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223139) != 0);
            buttonContinent1.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(264621)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223143) != 0);
            buttonContinent1.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(264632)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223147) != 0);
            buttonContinent1.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(117952)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223151) != 0);
            buttonContinent1.__ncde0a477c1bd5d1169068fae(new JAnimatorOscillator(AssemblyLoader.ccv(223155), AssemblyLoader.ccv(223159)));

            buttonContinent2.__n7f5465b4bea12e7c94f8ff2e();
            // The two session queries are tried in order. The first selects keepButtonLayoutFinal,
            // and the second keepButtonLayout. If neither passes, the button just gets a fixed
            // flag.
            if (GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(7246), ScriptLoader.cda(7514)))
            {
                buttonContinent2.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223163) != 0);
                (buttonContinent2.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(14074)) as JSprite).TrySetSprite(collection, ScriptLoader.cda(264643));
                (buttonContinent2.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(14074)) as JSprite).SetScale(new Vector3(scale, scale, scale));
                buttonContinent2.__n9883f0e5243f679c63323ba7(keepButtonLayoutFinal);
                Vector3 keepPosition = buttonContinent2.Cache.localPosition;
                keepPosition.z = AssemblyLoader.uiy(223167) + keepButtonLayout.w * AssemblyLoader.uiy(223171);
                buttonContinent2.Cache.localPosition = keepPosition;
                buttonContinent2.__ncde0a477c1bd5d1169068fae(new JAnimatorOscillator(AssemblyLoader.ccv(223175), AssemblyLoader.ccv(223179)));
            }
            else if (GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(7219), ScriptLoader.cda(7514)))
            {
                buttonContinent2.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223183) != 0);
                (buttonContinent2.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(14074)) as JSprite).TrySetSprite(collection, ScriptLoader.cda(264676));
                (buttonContinent2.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(14074)) as JSprite).SetScale(new Vector3(scale, scale, scale));
                buttonContinent2.__n9883f0e5243f679c63323ba7(keepButtonLayout);
                Vector3 keepPosition = buttonContinent2.Cache.localPosition;
                keepPosition.z = AssemblyLoader.uiy(223187) + keepButtonLayout.w * AssemblyLoader.uiy(223191);
                buttonContinent2.Cache.localPosition = keepPosition;
                buttonContinent2.__ncde0a477c1bd5d1169068fae(new JAnimatorOscillator(AssemblyLoader.ccv(223195), AssemblyLoader.ccv(223199)));
            }
            else
                buttonContinent2.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223203) != 0);
        }
        else if (mode == AssemblyLoader.ccv(223207))
        {
            // Setting up the highlight is the only work in this branch. Sprite, slice border, size
            // and layout all come from the static highlight fields.
            buttonHighlight.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223211) != 0);
            buttonHighlight.TrySetSprite(collection, ScriptLoader.cda(264701));
            buttonHighlight.SetBorder(highlightBorder);
            buttonHighlight.SetDimensions(highlightSize);
            buttonHighlight.__n9883f0e5243f679c63323ba7(highlightLayout);
        }

        // Party marker animation
        int stageId = GameSession.GetInstance().__ne52d9c508c502347344d8c07().__ne77b9a9ae9e30b0dbdb6f510(AssemblyLoader.ccv(223215))[AssemblyLoader.ccv(223219)];
        // The animation name defaults to a fixed string. It is replaced by the name from the
        // record found for stageId when that lookup is not null, and the lookup is evaluated a
        // second time to read the name.
        string animationName = ScriptLoader.cda(4067);
        if (GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n9652595f37edd08c51dfa265(stageId) != null)
            animationName = GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n9652595f37edd08c51dfa265(stageId).__n58f7b0780592032e4d8602a3();
        // Stored so CollectAssets can add this animation to its list. The next open or refresh
        // clears it.
        locationIndicatorRecord = animationName;
        // The animation is loaded and then fetched by the same name before the marker is given it.
        AnimationLibrary.GetInstance().__n2f0fd1e89b8de1d57292742e(animationName);
        AnimationLibrary.GetInstance().__n8f11b05da785e43e713d0377(animationName);
        character.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223223) != 0);
        character.__n5059b0c73676346c7545770b(animationName, AssemblyLoader.ccv(223227) != 0, AssemblyLoader.ccv(223231) != 0);
        character.__nf1833f8544fdcd7c59e04a15();

        // Stage progress
        DFPartyHPMeter meter = null;
        JDynamicText levelText = null;
        JObject levelIcon = null;
        StageConfig stage = null;
        // The progress pass restarts the predecessor chain from a ccv flag and recomputes it.
        // currentIndex ends at the last stage shown with progress, and unlockedCount feeds the
        // start scroll choice.
        previousUnlocked = AssemblyLoader.ccv(223235) != 0;
        int currentIndex = AssemblyLoader.ccv(223239);
        int unlockedCount = AssemblyLoader.ccv(223243);
        i = AssemblyLoader.ccv(223247);
        while (i < labels.Length)
        {
            meter = (DFPartyHPMeter)mapSections[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(117952));
            levelText = (JDynamicText)mapSections[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237));
            levelIcon = mapSections[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15265));
            stage = GameDataCache.GetInstance().__n62c5e5f8411632eb7f39af42(labels[i]);
            // A stage shows its meter, level text and icon only when its predecessor passed and
            // its config exists; otherwise those parts get fixed flags. Each shown stage moves
            // currentIndex to i, so the marker follows the furthest such stage in key order.
            if (previousUnlocked && stage != null)
            {
                mapSections[i].__nf4419dbf1274a2c4edf174d1(AssemblyLoader.ccv(223251) != 0);
                meter.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(223255), AssemblyLoader.ccv(223259), AssemblyLoader.ccv(223263), AssemblyLoader.ccv(223267)));
                meter.__n05565904fe65aa6c49626e54(offsets[i]);
                meter.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(223271), AssemblyLoader.ccv(223275), AssemblyLoader.ccv(223279), AssemblyLoader.ccv(223283)));
                meter.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223287) != 0);
                meter.__n907fc8ee5625eb4ce539e155(AssemblyLoader.uiy(223291));
                meter.__ne707bb0255363ce4af4d59c8(stage.__nf5ced90fd1be73a76a863237(), AssemblyLoader.ccv(223295));
                currentIndex = i;
                levelText.__n05565904fe65aa6c49626e54(offsets[i]);
                levelIcon.__n05565904fe65aa6c49626e54(offsets[i]);
                levelText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223299) != 0);
                string[] levelArgs = new string[AssemblyLoader.ccv(223303)];
                // The level text shows the stage value plus a ccv constant, converted with
                // ToString and passed as the template argument.
                levelArgs[AssemblyLoader.ccv(223307)] = (stage.__nef6cbd2161eaea7943ce8693() + AssemblyLoader.ccv(223311)).ToString();
                levelText.SetCode(ScriptLoader.cda(264722), levelArgs);
                levelIcon.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223315) != 0);
                levelIcon.__na5d1bfc41f7c667e3904d7c6(AssemblyLoader.uiy(223319));
            }
            else
            {
                mapSections[i].__nf4419dbf1274a2c4edf174d1(AssemblyLoader.ccv(223323) != 0);
                meter.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223327) != 0);
                levelIcon.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223331) != 0);
                levelText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223335) != 0);
            }

            // Stars are set for every stage that has a config, including stages whose meter was
            // hidden above. The visibility flag passed to each star is previousUnlocked itself.
            if (stage != null)
            {
                for (int n = AssemblyLoader.ccv(223339); n < AssemblyLoader.ccv(223399); n += AssemblyLoader.ccv(223395))
                {
                    star = (JSprite)mapSections[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(8353) + n);
                    // Each star index checks its own stage getter against its own ccv threshold:
                    // index 0 uses one getter, and two ccv indices use two others. A star that
                    // meets its threshold gets the sprite named by cda(264761); any other index or
                    // an unmet threshold gets the one named by cda(264796).
                    if (n == 0 && stage.__nbd4fc42a21f1f860a1030e6e() >= AssemblyLoader.ccv(223343))
                        star.TrySetSprite(ScriptLoader.cda(264761));
                    else if (n == AssemblyLoader.ccv(223347) && stage.__ndbc1b4c900ffe48d575b5da5() >= AssemblyLoader.ccv(223351))
                        star.TrySetSprite(ScriptLoader.cda(264761));
                    else if (n == AssemblyLoader.ccv(223355) && stage.__n8655173af1ec080de2dae0c6() >= AssemblyLoader.ccv(223359))
                        star.TrySetSprite(ScriptLoader.cda(264761));
                    else
                        star.TrySetSprite(ScriptLoader.cda(264796));
                    star.SetScale(new Vector3(AssemblyLoader.ccv(223363), AssemblyLoader.ccv(223367), AssemblyLoader.ccv(223371)));
                    // The z component grows linearly with n as (n − a) × b, for ccv constants a
                    // and b. For example, a = 1 and b = 20 give −20, 0 and 20 for n = 0, 1 and 2.
                    star.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(223375), AssemblyLoader.ccv(223379), (n - AssemblyLoader.ccv(223383)) * AssemblyLoader.ccv(223387), AssemblyLoader.ccv(223391)));
                    star.__n05565904fe65aa6c49626e54(offsets[i]);
                    star.__naa885d1d2fc9879a4af1d726(previousUnlocked);
                }
                // The chain advances from the session only when a config exists. A missing config
                // resets it to a ccv flag, so the next stage is judged from that flag.
                previousUnlocked = GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(labels[i], ScriptLoader.cda(7514));
            }
            else
            {
                for (int n = AssemblyLoader.ccv(223403); n < AssemblyLoader.ccv(223415); n += AssemblyLoader.ccv(223411))
                {
                    star = (JSprite)mapSections[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(8353) + n);
                    star.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223407) != 0);
                }
                previousUnlocked = AssemblyLoader.ccv(223419) != 0;
            }
            // unlockedCount grows by a ccv step for each stage whose updated predecessor flag is
            // true.
            if (previousUnlocked) unlockedCount += AssemblyLoader.ccv(223423);
            i += AssemblyLoader.ccv(223427);
        }

        // Party marker position
        float offsetX = AssemblyLoader.ccv(223431);
        // offsetX, offsetY and depthOffset start as constants and are overridden for each mode and
        // currentIndex. They are subtracted from the chosen section's layout and z below, and
        // reused when the marker moves to a special button.
        float offsetY = AssemblyLoader.ccv(223435);
        float depthOffset = AssemblyLoader.uiy(223439);
        if (currentIndex >= AssemblyLoader.ccv(223443) && isWorld)
        {
            if (currentIndex == AssemblyLoader.ccv(223447))
                offsetY = AssemblyLoader.ccv(223451);
            else
                offsetY = AssemblyLoader.ccv(223455);
            depthOffset = AssemblyLoader.uiy(223459);
        }
        else if (mode == AssemblyLoader.ccv(223463))
        {
            if (currentIndex == AssemblyLoader.ccv(223467))
            {
                offsetY = AssemblyLoader.ccv(223471);
                offsetX = AssemblyLoader.ccv(223475);
            }
            else if (currentIndex == AssemblyLoader.ccv(223479))
            {
                offsetX = AssemblyLoader.ccv(223483);
                offsetY = AssemblyLoader.ccv(223487);
            }
            else if (currentIndex == AssemblyLoader.ccv(223491))
                offsetY = AssemblyLoader.ccv(223495);
            else if (currentIndex == AssemblyLoader.ccv(223499))
            {
                offsetY = AssemblyLoader.ccv(223503);
                depthOffset = AssemblyLoader.uiy(223507);
            }
            else if (currentIndex >= AssemblyLoader.ccv(223511))
            {
                offsetY = AssemblyLoader.ccv(223515);
                depthOffset = AssemblyLoader.uiy(223519);
            }
        }
        else if (mode == AssemblyLoader.ccv(223523))
        {
            offsetY = AssemblyLoader.ccv(223527);
            depthOffset = AssemblyLoader.uiy(223531);
        }
        character.__n7f5465b4bea12e7c94f8ff2e();
        // The marker gets a ccv number cast to float before each placement. Each special-button
        // placement repeats this call with its own constant.
        character.__n8f11b05da785e43e713d0377((float)AssemblyLoader.ccv(223535));
        // The marker layout is the section's current layout minus (ccv, ccv, offsetX, offsetY),
        // and its z is the section's z minus depthOffset. currentIndex must be a valid mapSections
        // index even when no stage was shown, because its ccv start value is used then.
        character.__n9883f0e5243f679c63323ba7(mapSections[currentIndex].__n37421fb83261f3ac6e20752a() - new Vector4(AssemblyLoader.ccv(223539), AssemblyLoader.ccv(223543), offsetX, offsetY));
        character.__nc6ec5f2115913eda9ab851d9(mapSections[currentIndex].Cache.localPosition.z - depthOffset);

        // previousUnlocked here is the chain value after the last world stage, so buttonContinent0
        // gets progress only when that value is true. Its meter, level text, handler and stars
        // match the section setup but use a fixed stage key and dungeonLabelOffset.
        if (isWorld && previousUnlocked)
        {
            meter = (DFPartyHPMeter)buttonContinent0.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(117952));
            levelText = (JDynamicText)buttonContinent0.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237));
            levelIcon = buttonContinent0.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15265));
            stage = GameDataCache.GetInstance().__n62c5e5f8411632eb7f39af42(ScriptLoader.cda(7126));
            meter.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(223547), AssemblyLoader.ccv(223551), AssemblyLoader.ccv(223555), AssemblyLoader.ccv(223559)));
            meter.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(223563), AssemblyLoader.ccv(223567), AssemblyLoader.ccv(223571), AssemblyLoader.ccv(223575)));
            meter.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223579) != 0);
            meter.__n907fc8ee5625eb4ce539e155(AssemblyLoader.uiy(223583));
            meter.__ne707bb0255363ce4af4d59c8(stage.__nf5ced90fd1be73a76a863237(), AssemblyLoader.ccv(223587));
            meter.__n05565904fe65aa6c49626e54((Vector2)dungeonLabelOffset);
            levelText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223591) != 0);
            string[] levelArgs = new string[AssemblyLoader.ccv(223595)];
            levelArgs[AssemblyLoader.ccv(223599)] = (stage.__nef6cbd2161eaea7943ce8693() + AssemblyLoader.ccv(223603)).ToString();
            levelText.SetCode(ScriptLoader.cda(264722), levelArgs);
            levelIcon.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223607) != 0);
            levelIcon.__na5d1bfc41f7c667e3904d7c6(AssemblyLoader.uiy(223611));
            levelIcon.__n05565904fe65aa6c49626e54((Vector2)dungeonLabelOffset);
            levelText.__n05565904fe65aa6c49626e54((Vector2)dungeonLabelOffset);
            // At click time this handler sends onSelect an array holding the looked-up config and
            // its value plus a ccv constant, with no index element.
            buttonContinent0.__n92eba72bd612cf1d4846597b(new VoidCallback(() =>
            {
                if (onSelect == null) return;
                StageConfig target = GameDataCache.GetInstance().__n62c5e5f8411632eb7f39af42(ScriptLoader.cda(7126));
                object[] entryArgs = new object[AssemblyLoader.ccv(226363)];
                entryArgs[AssemblyLoader.ccv(226367)] = target;
                entryArgs[AssemblyLoader.ccv(226371)] = target.__nef6cbd2161eaea7943ce8693() + AssemblyLoader.ccv(226375);
                onSelect.Call(entryArgs);
            }));
            for (int n = AssemblyLoader.ccv(223615); n < AssemblyLoader.ccv(223679); n += AssemblyLoader.ccv(223675))
            {
                star = (JSprite)buttonContinent0.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(8353) + n);
                if (n == 0 && stage.__nbd4fc42a21f1f860a1030e6e() >= AssemblyLoader.ccv(223619))
                    star.TrySetSprite(ScriptLoader.cda(264761));
                else if (n == AssemblyLoader.ccv(223623) && stage.__ndbc1b4c900ffe48d575b5da5() >= AssemblyLoader.ccv(223627))
                    star.TrySetSprite(ScriptLoader.cda(264761));
                else if (n == AssemblyLoader.ccv(223631) && stage.__n8655173af1ec080de2dae0c6() >= AssemblyLoader.ccv(223635))
                    star.TrySetSprite(ScriptLoader.cda(264761));
                else
                    star.TrySetSprite(ScriptLoader.cda(264796));
                star.SetScale(new Vector3(AssemblyLoader.ccv(223639), AssemblyLoader.ccv(223643), AssemblyLoader.ccv(223647)));
                // Same linear spacing as the section stars, with an extra ccv term added to the z
                // component.
                star.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(223651), AssemblyLoader.ccv(223655), (n - AssemblyLoader.ccv(223659)) * AssemblyLoader.ccv(223663) + AssemblyLoader.ccv(223667), AssemblyLoader.ccv(223671)));
                star.__naa885d1d2fc9879a4af1d726(previousUnlocked);
                star.__n05565904fe65aa6c49626e54((Vector2)dungeonLabelOffset);
            }
            // The marker moves from the section to this button, so when this branch runs the
            // section placement above is overwritten. An extra uiy constant is also subtracted
            // from the depth.
            character.__n8f11b05da785e43e713d0377((float)AssemblyLoader.ccv(223683));
            character.__n9883f0e5243f679c63323ba7(buttonContinent0.__n37421fb83261f3ac6e20752a() - new Vector4(AssemblyLoader.ccv(223687), AssemblyLoader.ccv(223691), AssemblyLoader.ccv(223695) + offsetX, offsetY + AssemblyLoader.ccv(223699)));
            character.__nc6ec5f2115913eda9ab851d9(buttonContinent0.Cache.localPosition.z - depthOffset - AssemblyLoader.uiy(223703));
            // The predecessor flag and unlockedCount are updated once more for this button's stage
            // key, before the scroll choice reads the count.
            previousUnlocked = GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(7126), ScriptLoader.cda(7514));
            if (previousUnlocked) unlockedCount += AssemblyLoader.ccv(223707);
        }
        else if (mode == AssemblyLoader.ccv(223711))
        {
            // buttonContinent1 gets progress only when the session query on one region key passes;
            // otherwise it receives a fixed flag. Its meter, level text, handler and stars use
            // templeLabelOffset and a fixed stage key.
            if (GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(7196), ScriptLoader.cda(7514)))
            {
                meter = (DFPartyHPMeter)buttonContinent1.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(117952));
                levelText = (JDynamicText)buttonContinent1.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237));
                levelIcon = buttonContinent1.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15265));
                stage = GameDataCache.GetInstance().__n62c5e5f8411632eb7f39af42(ScriptLoader.cda(7219));
                meter.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(223715), AssemblyLoader.ccv(223719), AssemblyLoader.ccv(223723), AssemblyLoader.ccv(223727)));
                meter.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(223731), AssemblyLoader.ccv(223735), AssemblyLoader.ccv(223739), AssemblyLoader.ccv(223743)));
                meter.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223747) != 0);
                meter.__n907fc8ee5625eb4ce539e155(AssemblyLoader.uiy(223751));
                meter.__ne707bb0255363ce4af4d59c8(stage.__nf5ced90fd1be73a76a863237(), AssemblyLoader.ccv(223755));
                meter.__n05565904fe65aa6c49626e54((Vector2)templeLabelOffset);
                levelText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223759) != 0);
                string[] levelArgs = new string[AssemblyLoader.ccv(223763)];
                levelArgs[AssemblyLoader.ccv(223767)] = (stage.__nef6cbd2161eaea7943ce8693() + AssemblyLoader.ccv(223771)).ToString();
                levelText.SetCode(ScriptLoader.cda(264722), levelArgs);
                levelIcon.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223775) != 0);
                levelIcon.__na5d1bfc41f7c667e3904d7c6(AssemblyLoader.uiy(223779));
                levelIcon.__n05565904fe65aa6c49626e54((Vector2)templeLabelOffset);
                levelText.__n05565904fe65aa6c49626e54((Vector2)templeLabelOffset);
                buttonContinent1.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(223783) != 0);
                buttonContinent1.__n92eba72bd612cf1d4846597b(new VoidCallback(() =>
                {
                    if (onSelect == null) return;
                    StageConfig target = GameDataCache.GetInstance().__n62c5e5f8411632eb7f39af42(ScriptLoader.cda(7219));
                    object[] entryArgs = new object[AssemblyLoader.ccv(226379)];
                    entryArgs[AssemblyLoader.ccv(226383)] = target;
                    entryArgs[AssemblyLoader.ccv(226387)] = target.__nef6cbd2161eaea7943ce8693() + AssemblyLoader.ccv(226391);
                    onSelect.Call(entryArgs);
                }));
                for (int n = AssemblyLoader.ccv(223787); n < AssemblyLoader.ccv(223851); n += AssemblyLoader.ccv(223847))
                {
                    star = (JSprite)buttonContinent1.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(8353) + n);
                    if (n == 0 && stage.__nbd4fc42a21f1f860a1030e6e() >= AssemblyLoader.ccv(223791))
                        star.TrySetSprite(ScriptLoader.cda(264761));
                    else if (n == AssemblyLoader.ccv(223795) && stage.__ndbc1b4c900ffe48d575b5da5() >= AssemblyLoader.ccv(223799))
                        star.TrySetSprite(ScriptLoader.cda(264761));
                    else if (n == AssemblyLoader.ccv(223803) && stage.__n8655173af1ec080de2dae0c6() >= AssemblyLoader.ccv(223807))
                        star.TrySetSprite(ScriptLoader.cda(264761));
                    else
                        star.TrySetSprite(ScriptLoader.cda(264796));
                    star.SetScale(new Vector3(AssemblyLoader.ccv(223811), AssemblyLoader.ccv(223815), AssemblyLoader.ccv(223819)));
                    star.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(223823), AssemblyLoader.ccv(223827), (n - AssemblyLoader.ccv(223831)) * AssemblyLoader.ccv(223835) + AssemblyLoader.ccv(223839), AssemblyLoader.ccv(223843)));
                    star.__naa885d1d2fc9879a4af1d726(previousUnlocked);
                    star.__n05565904fe65aa6c49626e54((Vector2)templeLabelOffset);
                }
                // The marker moves to buttonContinent1 and gets an oscillator. The
                // buttonContinent2 blocks below run afterwards and move it again when their
                // queries pass, so the last passing block decides the final position.
                character.__n7f5465b4bea12e7c94f8ff2e();
                character.__n8f11b05da785e43e713d0377((float)AssemblyLoader.ccv(223855));
                character.__n9883f0e5243f679c63323ba7(buttonContinent1.__n37421fb83261f3ac6e20752a() - new Vector4(AssemblyLoader.ccv(223859), AssemblyLoader.ccv(223863), AssemblyLoader.ccv(223867) + offsetX, offsetY + AssemblyLoader.ccv(223871)));
                character.__nc6ec5f2115913eda9ab851d9(buttonContinent1.Cache.localPosition.z - depthOffset - AssemblyLoader.uiy(223875));
                character.__ncde0a477c1bd5d1169068fae(new JAnimatorOscillator(AssemblyLoader.ccv(223879), AssemblyLoader.ccv(223883)));
                previousUnlocked = GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(7219), ScriptLoader.cda(7514));
                if (previousUnlocked) unlockedCount += AssemblyLoader.ccv(223887);
            }
            else
                buttonContinent1.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(223891) != 0);

            // Two session queries are tried in order for buttonContinent2: the first uses
            // keepLabelOffsetFinal, the second keepLabelOffset. Both look up the same stage key,
            // so the blocks differ only in offsets and marker constants.
            if (GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(7246), ScriptLoader.cda(7514)))
            {
                meter = (DFPartyHPMeter)buttonContinent2.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(117952));
                levelText = (JDynamicText)buttonContinent2.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237));
                levelIcon = buttonContinent2.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15265));
                stage = GameDataCache.GetInstance().__n62c5e5f8411632eb7f39af42(ScriptLoader.cda(7246));
                meter.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(223895), AssemblyLoader.ccv(223899), AssemblyLoader.ccv(223903), AssemblyLoader.ccv(223907)));
                meter.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(223911), AssemblyLoader.ccv(223915), AssemblyLoader.ccv(223919), AssemblyLoader.ccv(223923)));
                meter.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223927) != 0);
                meter.__n907fc8ee5625eb4ce539e155(AssemblyLoader.uiy(223931));
                meter.__ne707bb0255363ce4af4d59c8(stage.__nf5ced90fd1be73a76a863237(), AssemblyLoader.ccv(223935));
                meter.__n05565904fe65aa6c49626e54((Vector2)keepLabelOffsetFinal);
                levelText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223939) != 0);
                string[] levelArgs = new string[AssemblyLoader.ccv(223943)];
                levelArgs[AssemblyLoader.ccv(223947)] = (stage.__nef6cbd2161eaea7943ce8693() + AssemblyLoader.ccv(223951)).ToString();
                levelText.SetCode(ScriptLoader.cda(264722), levelArgs);
                levelIcon.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(223955) != 0);
                levelIcon.__na5d1bfc41f7c667e3904d7c6(AssemblyLoader.uiy(223959));
                levelIcon.__n05565904fe65aa6c49626e54((Vector2)keepLabelOffsetFinal);
                levelText.__n05565904fe65aa6c49626e54((Vector2)keepLabelOffsetFinal);
                buttonContinent2.__n92eba72bd612cf1d4846597b(new VoidCallback(() =>
                {
                    if (onSelect == null) return;
                    StageConfig target = GameDataCache.GetInstance().__n62c5e5f8411632eb7f39af42(ScriptLoader.cda(7246));
                    object[] entryArgs = new object[AssemblyLoader.ccv(226395)];
                    entryArgs[AssemblyLoader.ccv(226399)] = target;
                    entryArgs[AssemblyLoader.ccv(226403)] = target.__nef6cbd2161eaea7943ce8693() + AssemblyLoader.ccv(226407);
                    onSelect.Call(entryArgs);
                }));
                for (int n = AssemblyLoader.ccv(223963); n < AssemblyLoader.ccv(224027); n += AssemblyLoader.ccv(224023))
                {
                    star = (JSprite)buttonContinent2.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(8353) + n);
                    if (n == 0 && stage.__nbd4fc42a21f1f860a1030e6e() >= AssemblyLoader.ccv(223967))
                        star.TrySetSprite(ScriptLoader.cda(264761));
                    else if (n == AssemblyLoader.ccv(223971) && stage.__ndbc1b4c900ffe48d575b5da5() >= AssemblyLoader.ccv(223975))
                        star.TrySetSprite(ScriptLoader.cda(264761));
                    else if (n == AssemblyLoader.ccv(223979) && stage.__n8655173af1ec080de2dae0c6() >= AssemblyLoader.ccv(223983))
                        star.TrySetSprite(ScriptLoader.cda(264761));
                    else
                        star.TrySetSprite(ScriptLoader.cda(264796));
                    star.SetScale(new Vector3(AssemblyLoader.ccv(223987), AssemblyLoader.ccv(223991), AssemblyLoader.ccv(223995)));
                    star.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(223999), AssemblyLoader.ccv(224003), (n - AssemblyLoader.ccv(224007)) * AssemblyLoader.ccv(224011) + AssemblyLoader.ccv(224015), AssemblyLoader.ccv(224019)));
                    star.__naa885d1d2fc9879a4af1d726(previousUnlocked);
                    star.__n05565904fe65aa6c49626e54((Vector2)keepLabelOffsetFinal);
                }
                character.__n7f5465b4bea12e7c94f8ff2e();
                character.__n8f11b05da785e43e713d0377((float)AssemblyLoader.ccv(224031));
                // In this placement a ccv constant is subtracted from offsetY, where the other
                // special-button placements add one.
                character.__n9883f0e5243f679c63323ba7(buttonContinent2.__n37421fb83261f3ac6e20752a() - new Vector4(AssemblyLoader.ccv(224035), AssemblyLoader.ccv(224039), AssemblyLoader.ccv(224043) + offsetX, offsetY - AssemblyLoader.ccv(224047)));
                character.__nc6ec5f2115913eda9ab851d9(buttonContinent2.Cache.localPosition.z - depthOffset - AssemblyLoader.uiy(224051));
                character.__ncde0a477c1bd5d1169068fae(new JAnimatorOscillator(AssemblyLoader.ccv(224055), AssemblyLoader.ccv(224059)));
                previousUnlocked = GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(7246), ScriptLoader.cda(7514));
                if (previousUnlocked) unlockedCount += AssemblyLoader.ccv(224063);
            }
            else if (GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(7219), ScriptLoader.cda(7514)))
            {
                meter = (DFPartyHPMeter)buttonContinent2.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(117952));
                levelText = (JDynamicText)buttonContinent2.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237));
                levelIcon = buttonContinent2.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15265));
                stage = GameDataCache.GetInstance().__n62c5e5f8411632eb7f39af42(ScriptLoader.cda(7246));
                meter.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(224067), AssemblyLoader.ccv(224071), AssemblyLoader.ccv(224075), AssemblyLoader.ccv(224079)));
                meter.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(224083), AssemblyLoader.ccv(224087), AssemblyLoader.ccv(224091), AssemblyLoader.ccv(224095)));
                meter.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224099) != 0);
                meter.__n907fc8ee5625eb4ce539e155(AssemblyLoader.uiy(224103));
                meter.__ne707bb0255363ce4af4d59c8(stage.__nf5ced90fd1be73a76a863237(), AssemblyLoader.ccv(224107));
                meter.__n05565904fe65aa6c49626e54((Vector2)keepLabelOffset);
                levelText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224111) != 0);
                string[] levelArgs = new string[AssemblyLoader.ccv(224115)];
                levelArgs[AssemblyLoader.ccv(224119)] = (stage.__nef6cbd2161eaea7943ce8693() + AssemblyLoader.ccv(224123)).ToString();
                levelText.SetCode(ScriptLoader.cda(264722), levelArgs);
                levelIcon.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224127) != 0);
                levelIcon.__na5d1bfc41f7c667e3904d7c6(AssemblyLoader.uiy(224131));
                levelIcon.__n05565904fe65aa6c49626e54((Vector2)keepLabelOffset);
                levelText.__n05565904fe65aa6c49626e54((Vector2)keepLabelOffset);
                buttonContinent2.__n92eba72bd612cf1d4846597b(new VoidCallback(() =>
                {
                    if (onSelect == null) return;
                    StageConfig target = GameDataCache.GetInstance().__n62c5e5f8411632eb7f39af42(ScriptLoader.cda(7246));
                    object[] entryArgs = new object[AssemblyLoader.ccv(226411)];
                    entryArgs[AssemblyLoader.ccv(226415)] = target;
                    entryArgs[AssemblyLoader.ccv(226419)] = target.__nef6cbd2161eaea7943ce8693() + AssemblyLoader.ccv(226423);
                    onSelect.Call(entryArgs);
                }));
                for (int n = AssemblyLoader.ccv(224135); n < AssemblyLoader.ccv(224199); n += AssemblyLoader.ccv(224195))
                {
                    star = (JSprite)buttonContinent2.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(8353) + n);
                    if (n == 0 && stage.__nbd4fc42a21f1f860a1030e6e() >= AssemblyLoader.ccv(224139))
                        star.TrySetSprite(ScriptLoader.cda(264761));
                    else if (n == AssemblyLoader.ccv(224143) && stage.__ndbc1b4c900ffe48d575b5da5() >= AssemblyLoader.ccv(224147))
                        star.TrySetSprite(ScriptLoader.cda(264761));
                    else if (n == AssemblyLoader.ccv(224151) && stage.__n8655173af1ec080de2dae0c6() >= AssemblyLoader.ccv(224155))
                        star.TrySetSprite(ScriptLoader.cda(264761));
                    else
                        star.TrySetSprite(ScriptLoader.cda(264796));
                    star.SetScale(new Vector3(AssemblyLoader.ccv(224159), AssemblyLoader.ccv(224163), AssemblyLoader.ccv(224167)));
                    star.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(224171), AssemblyLoader.ccv(224175), (n - AssemblyLoader.ccv(224179)) * AssemblyLoader.ccv(224183) + AssemblyLoader.ccv(224187), AssemblyLoader.ccv(224191)));
                    star.__naa885d1d2fc9879a4af1d726(previousUnlocked);
                    star.__n05565904fe65aa6c49626e54((Vector2)keepLabelOffset);
                }
                character.__n7f5465b4bea12e7c94f8ff2e();
                character.__n8f11b05da785e43e713d0377((float)AssemblyLoader.ccv(224203));
                character.__n9883f0e5243f679c63323ba7(buttonContinent2.__n37421fb83261f3ac6e20752a() - new Vector4(AssemblyLoader.ccv(224207), AssemblyLoader.ccv(224211), AssemblyLoader.ccv(224215) + offsetX, offsetY + AssemblyLoader.ccv(224219)));
                character.__nc6ec5f2115913eda9ab851d9(buttonContinent2.Cache.localPosition.z - depthOffset - AssemblyLoader.uiy(224223));
                character.__ncde0a477c1bd5d1169068fae(new JAnimatorOscillator(AssemblyLoader.ccv(224227), AssemblyLoader.ccv(224231)));
                previousUnlocked = GameSession.GetInstance().__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(7246), ScriptLoader.cda(7514));
                if (previousUnlocked) unlockedCount += AssemblyLoader.ccv(224235);
            }
        }

        // Initial scroll position
        if (DFUITutorial.GetInstance().__n45c04f355207740cd6f585ae() == ScriptLoader.cda(138747))
        {
            // When the tutorial reports the step compared above, the scroll is forced to a fixed
            // value and swiping stops. Otherwise the start value depends on the mode and on
            // whether unlockedCount exceeds a ccv threshold.
            mapScrollArea.SetScrollValue(AssemblyLoader.ccv(224239));
            mapScrollArea.StopSwipeScrolling();
        }
        else
        {
            if (isWorld)
            {
                // Each mode has its own threshold. A count above it picks one fixed scroll value,
                // and any other count picks another.
                if (unlockedCount > AssemblyLoader.ccv(224243))
                    mapScrollArea.SetScrollValue(AssemblyLoader.ccv(224247));
                else
                    mapScrollArea.SetScrollValue(AssemblyLoader.ccv(224251));
            }
            else if (mode == AssemblyLoader.ccv(224255))
            {
                if (unlockedCount > AssemblyLoader.ccv(224259))
                    mapScrollArea.SetScrollValue(AssemblyLoader.ccv(224263));
                else
                    mapScrollArea.SetScrollValue(AssemblyLoader.ccv(224267));
            }
            else
                mapScrollArea.SetScrollValue(AssemblyLoader.ccv(224271));
            // Runs only on the non-tutorial path, after the scroll value is set.
            mapScrollArea.__n168ecebe5a48f35a3e7490a6();
        }
    }

    /// <summary>
    /// Searches one key array. It uses the region keys when state equals a ccv constant, and the
    /// world keys for any other state. The first matching index gets a call on its section and the
    /// method returns, so with duplicate keys only the first is reached. A key matching nothing
    /// reaches buttonContinent0 only when it equals one fixed string. Index i is used on
    /// mapSections, so the searched array must not be longer than the pool.
    /// </summary>
    public virtual void HighlightRegion(string stageKey)
    {
        string[] keys = worldStageKeys;
        if (state == AssemblyLoader.ccv(224275)) keys = regionStageKeys;
        for (int i = AssemblyLoader.ccv(224279); i < keys.Length; i += AssemblyLoader.ccv(224283))
        {
            if (stageKey == keys[i])
            {
                mapSections[i].__na7f9045547466ec8dd4ae6db();
                return;
            }
        }
        if (stageKey == ScriptLoader.cda(7126)) buttonContinent0.__na7f9045547466ec8dd4ae6db();
    }

    /// <summary>
    /// Shows the world image with every section laid out from the world tables but without
    /// progress. Level parts, meters and stars get fixed flags, handlers are cleared, and the
    /// scroll starts at a fixed value. It walks all of mapSections rather than a key count, so
    /// worldStageKeys and worldLayouts must be at least as long as mapSections. It changes neither
    /// isOpen nor state.
    /// </summary>
    public virtual void RefreshMapView()
    {
        navigationPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224287) != 0);
        __n05565904fe65aa6c49626e54(new Vector2(AssemblyLoader.ccv(224291), AssemblyLoader.ccv(224295)));
        m_infoPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224299) != 0);
        __n7f5465b4bea12e7c94f8ff2e();
        mapContents.__n7f5465b4bea12e7c94f8ff2e();
        locationIndicatorRecord = null;
        locationIndicator = null;
        __nf4078feff3099697b696ac32(AssemblyLoader.ccv(224303));
        buttonContinent1.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224307) != 0);

        AnimationLibrary.GetInstance().__ndc0e9c3658a1a3ed1ec94274(ScriptLoader.cda(113701));
        tk2dSpriteCollectionData collection = AnimationLibrary.GetInstance().__n36a9e7f1c95b82ffb99743e0(ScriptLoader.cda(113701));
        mapContents.TrySetSprite(collection, ScriptLoader.cda(113701));
        mapContents.SetScale(new Vector3(AssemblyLoader.ccv(224311), AssemblyLoader.ccv(224315), AssemblyLoader.ccv(224319)));
        mapContents.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224323) != 0);
        Vector2 viewSize = __nabaf3907d9d8ae0f0abff3e5();
        Vector2 mapSize = mapContents.__nbeead77994cf573341ec17b5();
        float scale = AssemblyLoader.uiy(224327) * viewSize.x / mapSize.x;
        mapContents.SetScale(new Vector3(scale, scale, scale));
        mapSize *= viewSize.x / mapSize.x;
        lastContentsSize = mapSize;
        // ColourDepth's w is the height overflow divided by a uiy divisor, without the floor and
        // negation that OpenMap applies. For a 640 by 1280 scaled map in a 640 by 960 view, the
        // overflow is 320 before the divisor. SetPartyFocus later tweens back to this stored
        // vector.
        ColourDepth = new Vector4(AssemblyLoader.ccv(224331), AssemblyLoader.ccv(224335), AssemblyLoader.ccv(224339), (mapSize.y - viewSize.y) / AssemblyLoader.uiy(224343));
        mapContents.__n9883f0e5243f679c63323ba7(ColourDepth);
        mapContents.__n05565904fe65aa6c49626e54(new Vector2(AssemblyLoader.ccv(224347), AssemblyLoader.ccv(224351)));
        // Here the scroll contents get the view size while the fixed content length gets the
        // scaled map height. OpenMap gives both the scaled map size.
        mapScrollContents.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(224355), AssemblyLoader.ccv(224359), viewSize.x, viewSize.y));
        mapScrollArea.SetFixedContentLength(mapSize.y);
        mapScrollArea.UpdateLayout();
        mapScrollArea.SetScrollValue(AssemblyLoader.ccv(224363));
        mapScrollArea.StopSwipeScrolling();

        string[] keys = worldStageKeys;
        Vector4[] layouts = worldLayouts;
        int i = AssemblyLoader.ccv(224367);
        while (i < mapSections.Length)
        {
            JSprite icon = (JSprite)mapSections[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(264423));
            icon.TrySetSprite(collection, ScriptLoader.cda(264434) + keys[i]);
            // Same icon sizing rule as OpenMap's section loop: one size factor below a ccv index
            // and another at or above it.
            icon.SetScale(new Vector3(scale, scale, scale) * (i < AssemblyLoader.ccv(224371) ? AssemblyLoader.uiy(224379) : AssemblyLoader.uiy(224375)));
            Vector2 iconSize = icon.__nbeead77994cf573341ec17b5();
            mapSections[i].__n9883f0e5243f679c63323ba7(layouts[i]);
            Vector3 position = mapSections[i].Cache.localPosition;
            position.z = AssemblyLoader.uiy(224383) + layouts[i].w * AssemblyLoader.uiy(224387);
            mapSections[i].Cache.localPosition = position;
            mapSections[i].__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(224391), AssemblyLoader.ccv(224395), iconSize.x, iconSize.y));
            mapSections[i].__n92eba72bd612cf1d4846597b((Boo.Lang.ICallable)null);
            JObject levelText = mapSections[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237));
            JObject levelIcon = mapSections[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15265));
            levelIcon.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224399) != 0);
            levelText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224403) != 0);
            // Sections below a ccv index get one flag and the rest get another, whatever the
            // session progress.
            if (i < AssemblyLoader.ccv(224407))
                mapSections[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224411) != 0);
            else
                mapSections[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224415) != 0);
            i += AssemblyLoader.ccv(224419);
        }

        // buttonContinent0 and the marker get fixed flags. No marker animation is chosen, so
        // CollectAssets adds no marker animation after this call.
        buttonContinent0.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224423) != 0);
        character.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224427) != 0);

        // Second pass: every section's meter and each of its stars receive fixed flags.
        i = AssemblyLoader.ccv(224431);
        while (i < mapSections.Length)
        {
            DFPartyHPMeter meter = (DFPartyHPMeter)mapSections[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(117952));
            meter.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224435) != 0);
            for (int n = AssemblyLoader.ccv(224439); n < AssemblyLoader.ccv(224451); n += AssemblyLoader.ccv(224447))
            {
                JObject star = mapSections[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(8353) + n);
                star.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224443) != 0);
            }
            i += AssemblyLoader.ccv(224455);
        }
    }

    /// <summary>
    /// Works like RefreshMapView, but gives every section the same flag. It also sets up
    /// buttonContinent0 with its sprite, the map scale, dungeonButtonLayout and a z taken from that
    /// layout's w. buttonContinent0's child parts get fixed flags, so it shows no progress.
    /// </summary>
    public virtual void RefreshDungeonView()
    {
        navigationPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224459) != 0);
        __n05565904fe65aa6c49626e54(new Vector2(AssemblyLoader.ccv(224463), AssemblyLoader.ccv(224467)));
        m_infoPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224471) != 0);
        __n7f5465b4bea12e7c94f8ff2e();
        mapContents.__n7f5465b4bea12e7c94f8ff2e();
        locationIndicatorRecord = null;
        locationIndicator = null;
        buttonContinent1.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224475) != 0);
        __nf4078feff3099697b696ac32(AssemblyLoader.ccv(224479));

        AnimationLibrary.GetInstance().__ndc0e9c3658a1a3ed1ec94274(ScriptLoader.cda(113701));
        tk2dSpriteCollectionData collection = AnimationLibrary.GetInstance().__n36a9e7f1c95b82ffb99743e0(ScriptLoader.cda(113701));
        mapContents.TrySetSprite(collection, ScriptLoader.cda(113701));
        mapContents.SetScale(new Vector3(AssemblyLoader.ccv(224483), AssemblyLoader.ccv(224487), AssemblyLoader.ccv(224491)));
        mapContents.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224495) != 0);
        Vector2 viewSize = __nabaf3907d9d8ae0f0abff3e5();
        Vector2 mapSize = mapContents.__nbeead77994cf573341ec17b5();
        float scale = AssemblyLoader.uiy(224499) * viewSize.x / mapSize.x;
        mapContents.SetScale(new Vector3(scale, scale, scale));
        mapSize *= viewSize.x / mapSize.x;
        lastContentsSize = mapSize;
        ColourDepth = new Vector4(AssemblyLoader.ccv(224503), AssemblyLoader.ccv(224507), AssemblyLoader.ccv(224511), (mapSize.y - viewSize.y) / AssemblyLoader.uiy(224515));
        mapContents.__n9883f0e5243f679c63323ba7(ColourDepth);
        mapContents.__n05565904fe65aa6c49626e54(new Vector2(AssemblyLoader.ccv(224519), AssemblyLoader.ccv(224523)));
        mapScrollContents.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(224527), AssemblyLoader.ccv(224531), viewSize.x, viewSize.y));
        mapScrollArea.SetFixedContentLength(mapSize.y);
        mapScrollArea.UpdateLayout();
        mapScrollArea.SetScrollValue(AssemblyLoader.ccv(224535));
        mapScrollArea.StopSwipeScrolling();

        string[] keys = worldStageKeys;
        Vector4[] layouts = worldLayouts;
        int i = AssemblyLoader.ccv(224539);
        while (i < mapSections.Length)
        {
            JSprite icon = (JSprite)mapSections[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(264423));
            icon.TrySetSprite(collection, ScriptLoader.cda(264434) + keys[i]);
            icon.SetScale(new Vector3(scale, scale, scale) * (i < AssemblyLoader.ccv(224543) ? AssemblyLoader.uiy(224551) : AssemblyLoader.uiy(224547)));
            Vector2 iconSize = icon.__nbeead77994cf573341ec17b5();
            mapSections[i].__n9883f0e5243f679c63323ba7(layouts[i]);
            Vector3 position = mapSections[i].Cache.localPosition;
            position.z = AssemblyLoader.uiy(224555) + layouts[i].w * AssemblyLoader.uiy(224559);
            mapSections[i].Cache.localPosition = position;
            mapSections[i].__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(224563), AssemblyLoader.ccv(224567), iconSize.x, iconSize.y));
            mapSections[i].__n92eba72bd612cf1d4846597b((Boo.Lang.ICallable)null);
            mapSections[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224571) != 0);
            JObject levelText = mapSections[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237));
            JObject levelIcon = mapSections[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15265));
            levelIcon.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224575) != 0);
            levelText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224579) != 0);
            i += AssemblyLoader.ccv(224583);
        }

        buttonContinent0.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224587) != 0);
        (buttonContinent0.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(14074)) as JSprite).TrySetSprite(collection, ScriptLoader.cda(264443));
        (buttonContinent0.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(14074)) as JSprite).SetScale(new Vector3(scale, scale, scale));
        // The first two names and the last one match the level text, level icon and meter lookups
        // elsewhere. The other two names are used only on the special buttons.
        buttonContinent0.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224591) != 0);
        buttonContinent0.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15265)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224595) != 0);
        buttonContinent0.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(8342)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224599) != 0);
        buttonContinent0.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(264621)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224603) != 0);
        buttonContinent0.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(264632)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224607) != 0);
        buttonContinent0.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(117952)).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224611) != 0);
        buttonContinent0.__n9883f0e5243f679c63323ba7(dungeonButtonLayout);
        Vector3 dungeonPosition = buttonContinent0.Cache.localPosition;
        dungeonPosition.z = AssemblyLoader.uiy(224615) + dungeonButtonLayout.w * AssemblyLoader.uiy(224619);
        buttonContinent0.Cache.localPosition = dungeonPosition;
        character.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224623) != 0);

        i = AssemblyLoader.ccv(224627);
        while (i < mapSections.Length)
        {
            DFPartyHPMeter meter = (DFPartyHPMeter)mapSections[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(117952));
            meter.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224631) != 0);
            for (int n = AssemblyLoader.ccv(224635); n < AssemblyLoader.ccv(224647); n += AssemblyLoader.ccv(224643))
            {
                JObject star = mapSections[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(8353) + n);
                star.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224639) != 0);
            }
            i += AssemblyLoader.ccv(224651);
        }
    }

    /// <summary>
    /// Shows the region tables without session progress on the sections. progress only decides how
    /// many marks on buttonContinent1 count as cleared. regionKey chooses between the base and wide
    /// cases, which change the map height, the number of sections shown and the temple layout; one
    /// other key creates a highlight object. isOpen is set here, and state is left unchanged.
    /// </summary>
    public virtual void ShowRegion(int progress, string regionKey)
    {
        __n05565904fe65aa6c49626e54(new Vector2(AssemblyLoader.ccv(224655), AssemblyLoader.ccv(224659)));
        m_infoPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224663) != 0);
        __n7f5465b4bea12e7c94f8ff2e();
        mapContents.__n7f5465b4bea12e7c94f8ff2e();
        locationIndicatorRecord = null;
        locationIndicator = null;
        __nf4078feff3099697b696ac32(AssemblyLoader.ccv(224667));

        navigationPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224671) != 0);
        isOpen = AssemblyLoader.ccv(224675) != 0;
        AnimationLibrary.GetInstance().__ndc0e9c3658a1a3ed1ec94274(ScriptLoader.cda(116127));
        tk2dSpriteCollectionData collection = AnimationLibrary.GetInstance().__n36a9e7f1c95b82ffb99743e0(ScriptLoader.cda(116127));
        string[] keys = regionStageKeys;
        Vector4[] layouts = regionLayouts;

        // The image uses the same sprite name as the world map, taken from the region collection
        // loaded above.
        mapContents.TrySetSprite(collection, ScriptLoader.cda(113701));
        mapContents.SetScale(new Vector3(AssemblyLoader.ccv(224683), AssemblyLoader.ccv(224687), AssemblyLoader.ccv(224691)));
        mapContents.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224695) != 0);
        Vector2 viewSize = __nabaf3907d9d8ae0f0abff3e5();
        // Unlike OpenMap, the size is never read from mapContents here. The width is a ccv
        // constant and the height is baseMapHeight, or wideMapHeight for the wide key.
        Vector2 mapSize = new Vector2(AssemblyLoader.ccv(224699), baseMapHeight);
        if (regionKey == ScriptLoader.cda(140430)) mapSize = new Vector2(AssemblyLoader.ccv(224703), wideMapHeight);
        float scale = AssemblyLoader.uiy(224707) * viewSize.x / mapSize.x;
        mapContents.SetScale(new Vector3(scale, scale, scale));
        mapContents.SetColor(new Color(AssemblyLoader.ccv(224711), AssemblyLoader.ccv(224715), AssemblyLoader.ccv(224719)));
        mapSize *= viewSize.x / mapSize.x;
        lastContentsSize = mapSize;
        mapContents.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(224723), AssemblyLoader.ccv(224727), AssemblyLoader.ccv(224731), -Mathf.Max((mapSize.y - viewSize.y) / AssemblyLoader.uiy(224735), AssemblyLoader.ccv(224739))));
        mapContents.__n05565904fe65aa6c49626e54(new Vector2(AssemblyLoader.ccv(224743), AssemblyLoader.ccv(224747)));
        mapScrollContents.__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(224751), AssemblyLoader.ccv(224755), lastContentsSize.x, lastContentsSize.y));
        mapScrollArea.SetFixedContentLength(mapSize.y);
        mapScrollArea.UpdateLayout();

        JSprite star = null;
        // buttonCount must not exceed the lengths of regionStageKeys, regionLayouts or
        // mapSections, because the loop indexes all three.
        int buttonCount = AssemblyLoader.ccv(224759);
        if (regionKey == ScriptLoader.cda(140430)) buttonCount = AssemblyLoader.ccv(224763);
        int i = AssemblyLoader.ccv(224767);
        for (; i < buttonCount; i += AssemblyLoader.ccv(224815))
        {
            JSprite icon = (JSprite)mapSections[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(264423));
            icon.TrySetSprite(collection, ScriptLoader.cda(264434) + keys[i]);
            icon.SetScale(new Vector3(scale, scale, scale) * (i < AssemblyLoader.ccv(224771) ? AssemblyLoader.uiy(224779) : AssemblyLoader.uiy(224775)));
            icon.SetColor(new Color(AssemblyLoader.ccv(224783), AssemblyLoader.ccv(224787), AssemblyLoader.ccv(224791)));
            Vector2 iconSize = icon.__nbeead77994cf573341ec17b5();
            mapSections[i].__n9883f0e5243f679c63323ba7(layouts[i]);
            mapSections[i].__n7f5465b4bea12e7c94f8ff2e();
            Vector3 position = mapSections[i].Cache.localPosition;
            position.z = AssemblyLoader.uiy(224795) + layouts[i].w * AssemblyLoader.uiy(224799);
            mapSections[i].Cache.localPosition = position;
            mapSections[i].__n0ce3940bebf2b22a5d2108ec(new Vector4(AssemblyLoader.ccv(224803), AssemblyLoader.ccv(224807), iconSize.x, iconSize.y));
            mapSections[i].__n92eba72bd612cf1d4846597b((Boo.Lang.ICallable)null);
            mapSections[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224811) != 0);
        }
        for (; i < mapSections.Length; i += AssemblyLoader.ccv(224823))
            mapSections[i].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224819) != 0);

        if (regionKey == ScriptLoader.cda(140430))
        {
            // In the wide case, three fixed section indices get another flag after the loops,
            // overriding what the loops set.
            mapSections[AssemblyLoader.ccv(224827)].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224831) != 0);
            mapSections[AssemblyLoader.ccv(224835)].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224839) != 0);
            mapSections[AssemblyLoader.ccv(224843)].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224847) != 0);
        }

        buttonContinent0.__n7f5465b4bea12e7c94f8ff2e();
        buttonContinent0.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224851) != 0);
        buttonContinent1.__n7f5465b4bea12e7c94f8ff2e();
        (buttonContinent1.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(14074)) as JSprite).TrySetSprite(collection, ScriptLoader.cda(264480));
        (buttonContinent1.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(264501)) as JSprite).TrySetSprite(collection, ScriptLoader.cda(264522));
        for (int n = AssemblyLoader.ccv(224855); n < AssemblyLoader.ccv(224875); n += AssemblyLoader.ccv(224871))
        {
            JSprite mark = (JSprite)buttonContinent1.__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(264551) + n);
            // Marks below progress count as cleared. With progress 2, marks 0 and 1 get the
            // cleared flag and the rest get their numbered sprite. A progress of zero or less
            // clears none, and one at or above the mark bound clears all.
            bool cleared = n < progress;
            mark.__n7f5465b4bea12e7c94f8ff2e();
            mark.__na5d1bfc41f7c667e3904d7c6(AssemblyLoader.ccv(224859));
            if (cleared)
                mark.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224863) != 0);
            else
            {
                mark.TrySetSprite(collection, ScriptLoader.cda(264582) + n);
                mark.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224867) != 0);
            }
        }
        if (regionKey == ScriptLoader.cda(140430))
            buttonContinent1.__n9883f0e5243f679c63323ba7(templeButtonLayoutWide);
        else
            buttonContinent1.__n9883f0e5243f679c63323ba7(templeButtonLayout);
        Vector3 templePosition = buttonContinent1.Cache.localPosition;
        // z follows the w of the applied layout, read back after the layout call.
        templePosition.z = AssemblyLoader.uiy(224879) + buttonContinent1.__n37421fb83261f3ac6e20752a().w * AssemblyLoader.uiy(224883);
        buttonContinent1.Cache.localPosition = templePosition;
        buttonContinent1.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224887) != 0);
        buttonContinent1.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(224891) != 0);
        buttonContinent1.__n05565904fe65aa6c49626e54(new Vector2(AssemblyLoader.ccv(224895), AssemblyLoader.ccv(224899)));
        character.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224903) != 0);

        // Walks every region key, not just buttonCount, so sections hidden by the loop above still
        // get their progress parts reset.
        i = AssemblyLoader.ccv(224907);
        while (i < keys.Length)
        {
            DFPartyHPMeter meter = (DFPartyHPMeter)mapSections[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(117952));
            JDynamicText levelText = (JDynamicText)mapSections[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(10237));
            JObject levelIcon = mapSections[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(15265));
            meter.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224911) != 0);
            levelText.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224915) != 0);
            levelIcon.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224919) != 0);
            mapSections[i].__nf4419dbf1274a2c4edf174d1(AssemblyLoader.ccv(224923) != 0);
            for (int n = AssemblyLoader.ccv(224927); n < AssemblyLoader.ccv(224939); n += AssemblyLoader.ccv(224935))
            {
                star = (JSprite)mapSections[i].__nf2b7ac36c085b4414e994c3a(ScriptLoader.cda(8353) + n);
                star.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224931) != 0);
            }
            i += AssemblyLoader.ccv(224943);
        }

        // Only this key creates locationHighlight: it is loaded by name and instantiated through
        // AnimationLibrary with mapContents.Cache. CollectAssets returns it and HideMarker
        // requires it. Any key other than this one and the wide key gives buttonContinent1 another
        // flag.
        if (regionKey == ScriptLoader.cda(140402))
        {
            AnimationLibrary.GetInstance().__n742ef2bb209e9ea73760a276(ScriptLoader.cda(264831));
            locationHighlight = AnimationLibrary.GetInstance().__nba3f41a0f9a89d07b7bfb26e(ScriptLoader.cda(264831), mapContents.Cache);
            locationHighlight.SetActive(AssemblyLoader.ccv(224947) != 0);
        }
        else if (regionKey != ScriptLoader.cda(140430))
            buttonContinent1.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(224951) != 0);

        mapScrollArea.SetScrollValue(AssemblyLoader.ccv(224955));
        mapScrollArea.StopSwipeScrolling();
    }

    /// <summary>
    /// Focuses on the section's current layout with a fixed uiy zoom. index must be a valid
    /// mapSections index.
    /// </summary>
    public virtual void SetCityFocus(int index, float duration)
    {
        FocusOn(mapSections[index].__n37421fb83261f3ac6e20752a(), AssemblyLoader.uiy(224959), duration);
    }

    /// <summary>
    /// Builds a target whose w is offsetY and whose other components are ccv constants, then
    /// focuses on it with a fixed uiy zoom.
    /// </summary>
    private void FocusOn(float offsetY, float duration)
    {
        FocusOn(new Vector4(AssemblyLoader.ccv(224963), AssemblyLoader.ccv(224967), AssemblyLoader.ccv(224971), offsetY), AssemblyLoader.uiy(224975), duration);
    }

    /// <summary>
    /// Tweens this object's scale from its current x scale to zoom, and tweens mapContents towards
    /// the negated, clamped target. Each of z and w is limited by the zoomed overflow of
    /// lastContentsSize over the view, divided by a uiy divisor and then by zoom. lastContentsSize
    /// must therefore come from an earlier open or refresh.
    /// </summary>
    private void FocusOn(Vector4 target, float zoom, float duration)
    {
        __n7f5465b4bea12e7c94f8ff2e();
        mapContents.__n7f5465b4bea12e7c94f8ff2e();
        Vector2 viewSize = __nabaf3907d9d8ae0f0abff3e5();
        __ncde0a477c1bd5d1169068fae(new VectorTween(Cache.localScale.x, zoom, duration, AssemblyLoader.ccv(224979) != 0, AssemblyLoader.ccv(224983) != 0));

        // Keep the focus point inside the scrollable bounds
        Vector4 offset = target;
        // For lastContentsSize 640 by 1280, a 640 by 960 view and zoom 2, the zoomed overflow is
        // 640 across and 1600 down before the divisor. Dividing by zoom comes after the divisor.
        Vector2 limit = new Vector2((lastContentsSize.x * zoom - viewSize.x) / AssemblyLoader.uiy(224987), (lastContentsSize.y * zoom - viewSize.y) / AssemblyLoader.uiy(224991)) / zoom;
        // Only components whose magnitude exceeds the limit change. Values below a ccv constant
        // become minus the limit, and the rest become plus the limit.
        if (Mathf.Abs(offset.z) > limit.x)
            offset.z = offset.z < AssemblyLoader.ccv(224995) ? -limit.x : limit.x;
        if (Mathf.Abs(offset.w) > limit.y)
            offset.w = offset.w < AssemblyLoader.ccv(224999) ? -limit.y : limit.y;
        mapContents.__ncde0a477c1bd5d1169068fae(new TintTween(-offset, duration));
    }

    /// <summary>
    /// Tweens this object's scale to a ccv value and mapContents to ColourDepth, without the clamp
    /// FocusOn applies. ColourDepth holds whatever the last RefreshMapView or RefreshDungeonView
    /// stored.
    /// </summary>
    public virtual void SetPartyFocus(float duration)
    {
        __n7f5465b4bea12e7c94f8ff2e();
        mapContents.__n7f5465b4bea12e7c94f8ff2e();
        __ncde0a477c1bd5d1169068fae(new VectorTween(Cache.localScale.x, AssemblyLoader.ccv(225003), duration, AssemblyLoader.ccv(225007) != 0, AssemblyLoader.ccv(225011) != 0));
        mapContents.__ncde0a477c1bd5d1169068fae(new TintTween(ColourDepth, duration));
    }

    /// <summary>
    /// Hands the map's loaded resources to the caller and to AnimationLibrary, then forgets them.
    /// The marker animation goes into animations; the indicator and highlight objects are given
    /// back with mapContents.Cache; clips is passed on; the map's sprite collection is always added
    /// to collections. Each field is cleared after use, so a second call adds only the collection.
    /// </summary>
    public virtual void CollectAssets(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
    {
        if (!string.IsNullOrEmpty(locationIndicatorRecord))
            animations.Add(AnimationLibrary.GetInstance().__n8f11b05da785e43e713d0377(locationIndicatorRecord));
        locationIndicatorRecord = null;
        // UnityEngine.Object converts to false both when null and when destroyed, so a destroyed
        // object is skipped and left in its field.
        if (locationIndicator)
        {
            AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(locationIndicator, mapContents.Cache);
            locationIndicator = null;
        }
        if (locationHighlight)
        {
            AnimationLibrary.GetInstance().__n907fc8ee5625eb4ce539e155(locationHighlight, mapContents.Cache);
            locationHighlight = null;
        }
        if (clips != null)
        {
            AnimationLibrary.GetInstance().__nbd3dd7a61e34584edd374ac1(clips);
            clips = null;
        }
        collections.Add(mapContents.GetCollection());
    }

    /// <summary>
    /// Leaving town or travelling: the map sound plays and, a frame later, the map opens again in
    /// the mode the button leads to, with the same selection callback.
    /// </summary>
    private System.Collections.IEnumerator RunCallbackSequence(Boo.Lang.ICallable onSelect, int mode)
    {
        PlayMapSound();
        yield return null;
        // OpenMap reassigns state, isOpen and every button handler, including the one that started
        // this sequence.
        OpenMap(onSelect, mode);
    }

    internal void PlayMapSound()
    {
        // Plays a fixed sound key through DFAudioPlayer.
        DFAudioPlayer.GetInstance().__nf299791cddd3d6664f667084(ScriptLoader.cda(5962));
    }

    internal void HideMarker()
    {
        // Passes a ccv flag to SetActive; locationHighlight must still hold the object created by
        // ShowRegion.
        locationHighlight.SetActive(AssemblyLoader.ccv(225015) != 0);
    }

    internal void PlayMapSoundAlt()
    {
        // Calls the same audio method with the same key as PlayMapSound.
        DFAudioPlayer.GetInstance().__nf299791cddd3d6664f667084(ScriptLoader.cda(5962));
    }
}
