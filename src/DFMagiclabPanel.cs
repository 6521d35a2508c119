/*
 * Runs a two-page lobby panel: one page lists purchasable packs and the other lists item
 * exchanges, and each offer shows the player's stock and currency beside it. Initialize caches
 * every child widget and binds the buttons. Refresh shows the panel, picks a page from its mode
 * string and calls UpdateLayout or UpdateRecordLayout, which stack the visible sections top to
 * bottom and recolour the cost labels against current holdings. A section button calls a small
 * handler that passes a kind string and an amount to RequestPurchase or RequestExchange; these
 * check holdings and open a confirm dialog, and on confirm a starter object sends the network
 * request with a callback object that applies the response. compactLayout changes scrolling, the
 * event section and the purchase path, and lobbyMaster must be set before any result can be
 * forwarded to its send-units coroutine.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using Core;
using UnityEngine;

/// <summary>
/// Holds references into the panel's widget tree that Initialize fills once. The layout, refresh
/// and button methods use them without null checks, so Initialize must run before any of them.
/// </summary>
[Serializable]
public class DFMagiclabPanel : JObject
{
    /// <summary>
    /// Set by SetLobbyMaster. StartSendUnits and ExchangeCallback call through it, so it must be
    /// set before a purchase or exchange response arrives.
    /// </summary>
    private DFLobbyMaster lobbyMaster;
    private JObject mainContainer;
    private JObject titlePage;
    private JObject recordPage;
    private DFButton2 titleTabButton;
    private DFButton2 recordTabButton;
    /// <summary>
    /// Holds the loaded value that the most recent ShowTitlePage or ShowRecordPage call assigned.
    /// </summary>
    private int currentPage;
    private JUIScrollableArea titleScroll;
    private JObject titleScrollContent;
    private JUIScrollableArea recordScroll;
    private JObject recordScrollContent;
    private JObject packASection;
    private JObject packCSection;
    private JObject packDSection;
    private JObject packFSection;
    private JObject packGSection;
    private JObject packESection;
    private JObject packBSection;
    private JObject exchangeASection;
    private JObject exchangeBSection;
    private JObject exchangeCSection;
    private JObject statRowA;
    private JDynamicText statTextA;
    private JObject statRowB;
    private JDynamicText statTextB;
    private JObject statRowC;
    private JDynamicText statTextC;
    private JObject powerRow;
    private JDynamicText powerText;
    /// <summary>
    /// Copy of hasEvent from the most recent UpdateLayout run.
    /// </summary>
    private bool eventActive;
    private DFButton2 eventButton;
    private JAnimatedSprite eventArrow;
    /// <summary>
    /// Read by Refresh, UpdateLayout and RequestPurchase. When true, it freezes swipe scrolling,
    /// replaces the event check with a loaded flag and keeps the event section hidden. It also
    /// turns a purchase into a direct send of an item list taken from the rules table.
    /// </summary>
    private bool compactLayout;

    /// <summary>
    /// Looks up each widget by name and wires the handlers. The explicit casts to DFButton2,
    /// JUIScrollableArea, JDynamicText and JAnimatedSprite throw InvalidCastException if a found
    /// widget has another type.
    /// </summary>
    public override void Initialize()
    {
        // The main container is the root for the pages, the tabs and the event button; each page's
        // content is looked up under its own page.
        this.mainContainer = ((JObject)this).FindChild(ScriptLoader.GetString(168635));
        this.titlePage = this.mainContainer.FindChild(ScriptLoader.GetString(173396));
        this.recordPage = this.mainContainer.FindChild(ScriptLoader.GetString(173423));
        this.titleTabButton = (DFButton2)this.mainContainer.FindChild(ScriptLoader.GetString(135380));
        this.recordTabButton = (DFButton2)this.mainContainer.FindChild(ScriptLoader.GetString(173450));
        // Both tab buttons share one pair of callables. PressButton and ReleaseButton receive the
        // touched button, so each call tints and moves only that tab.
        Boo.Lang.ICallable pressHandler = new CompilerGenerated.ActionCallable(this.PressButton);
        Boo.Lang.ICallable releaseHandler = new CompilerGenerated.ActionCallable(this.ReleaseButton);
        this.titleTabButton.SetPressHandler(pressHandler);
        this.titleTabButton.SetReleaseHandler(releaseHandler);
        this.recordTabButton.SetPressHandler(pressHandler);
        this.recordTabButton.SetReleaseHandler(releaseHandler);
        // The event button's click opens ShowEventInfo. UpdateLayout shows or hides its arrow
        // child together with the event section.
        this.eventButton = (DFButton2)this.mainContainer.FindDescendant(ScriptLoader.GetString(173475));
        this.eventButton.SetClickHandler(new CompilerGenerated.VoidCallback(this.ShowEventInfo));
        this.eventArrow = (JAnimatedSprite)((JObject)this.eventButton).FindChild(ScriptLoader.GetString(17390));
        // Both pages use the same child names for their scroll area and content, so each lookup is
        // scoped to its own page object.
        this.titleScroll = (JUIScrollableArea)this.titlePage.FindChild(ScriptLoader.GetString(16608));
        this.titleScrollContent = this.titlePage.FindDescendant(ScriptLoader.GetString(173528));
        this.recordScroll = (JUIScrollableArea)this.recordPage.FindChild(ScriptLoader.GetString(16608));
        this.recordScrollContent = this.recordPage.FindDescendant(ScriptLoader.GetString(173528));
        // The stat rows and texts live on the title page. UpdateLayout moves the rows' pivots and
        // fills the texts from the session stocks and the combat power.
        this.statRowA = this.titlePage.FindDescendant(ScriptLoader.GetString(97720));
        this.statTextA = (JDynamicText)this.titlePage.FindDescendant(ScriptLoader.GetString(173587));
        this.statRowB = this.titlePage.FindDescendant(ScriptLoader.GetString(97812));
        this.statTextB = (JDynamicText)this.titlePage.FindDescendant(ScriptLoader.GetString(173624));
        this.statRowC = this.titlePage.FindDescendant(ScriptLoader.GetString(173659));
        this.statTextC = (JDynamicText)this.titlePage.FindDescendant(ScriptLoader.GetString(173680));
        this.powerRow = this.titlePage.FindDescendant(ScriptLoader.GetString(173707));
        this.powerText = (JDynamicText)this.titlePage.FindDescendant(ScriptLoader.GetString(173734));
        // The info button is kept in a local because nothing touches it after its click handler is
        // set.
        DFButton2 infoButton = (DFButton2)this.titlePage.FindDescendant(ScriptLoader.GetString(173767));
        infoButton.SetClickHandler(new CompilerGenerated.VoidCallback(this.ShowInfo));
        // The on-screen order of the sections does not follow the order of these lookups;
        // UpdateLayout computes it on each run.
        this.packASection = this.titlePage.FindDescendant(ScriptLoader.GetString(173818));
        this.packCSection = this.titlePage.FindDescendant(ScriptLoader.GetString(173881));
        this.packDSection = this.titlePage.FindDescendant(ScriptLoader.GetString(173958));
        this.packFSection = this.titlePage.FindDescendant(ScriptLoader.GetString(174041));
        this.packGSection = this.titlePage.FindDescendant(ScriptLoader.GetString(174126));
        this.packESection = this.titlePage.FindDescendant(ScriptLoader.GetString(174207));
        this.packBSection = this.titlePage.FindDescendant(ScriptLoader.GetString(174282));
        this.exchangeASection = this.recordPage.FindDescendant(ScriptLoader.GetString(174345));
        this.exchangeBSection = this.recordPage.FindDescendant(ScriptLoader.GetString(174432));
        this.exchangeCSection = this.recordPage.FindDescendant(ScriptLoader.GetString(174517));
        // Most sections hold two buttons found by the same pair of names, with one handler per
        // amount, and each lookup runs on its own section so the shared names do not clash. Pack B
        // uses other names: one of its buttons requests the pack and the other opens ShowPackInfo.
        this.packASection.FindDescendant(ScriptLoader.GetString(174582)).SetClickHandler(new CompilerGenerated.VoidCallback(this.RequestPackA1));
        this.packASection.FindDescendant(ScriptLoader.GetString(174645)).SetClickHandler(new CompilerGenerated.VoidCallback(this.RequestPackA2));
        this.packBSection.FindDescendant(ScriptLoader.GetString(174708)).SetClickHandler(new CompilerGenerated.VoidCallback(this.RequestPackB));
        this.packBSection.FindDescendant(ScriptLoader.GetString(174767)).SetClickHandler(new CompilerGenerated.VoidCallback(this.ShowPackInfo));
        this.packCSection.FindDescendant(ScriptLoader.GetString(174582)).SetClickHandler(new CompilerGenerated.VoidCallback(this.RequestPackC1));
        this.packCSection.FindDescendant(ScriptLoader.GetString(174645)).SetClickHandler(new CompilerGenerated.VoidCallback(this.RequestPackC2));
        this.packDSection.FindDescendant(ScriptLoader.GetString(174582)).SetClickHandler(new CompilerGenerated.VoidCallback(this.RequestPackD1));
        this.packDSection.FindDescendant(ScriptLoader.GetString(174645)).SetClickHandler(new CompilerGenerated.VoidCallback(this.RequestPackD2));
        this.packESection.FindDescendant(ScriptLoader.GetString(174582)).SetClickHandler(new CompilerGenerated.VoidCallback(this.RequestPackE1));
        this.packESection.FindDescendant(ScriptLoader.GetString(174645)).SetClickHandler(new CompilerGenerated.VoidCallback(this.RequestPackE2));
        this.packFSection.FindDescendant(ScriptLoader.GetString(174582)).SetClickHandler(new CompilerGenerated.VoidCallback(this.RequestPackF1));
        this.packFSection.FindDescendant(ScriptLoader.GetString(174645)).SetClickHandler(new CompilerGenerated.VoidCallback(this.RequestPackF2));
        this.packGSection.FindDescendant(ScriptLoader.GetString(174582)).SetClickHandler(new CompilerGenerated.VoidCallback(this.RequestPackG1));
        this.packGSection.FindDescendant(ScriptLoader.GetString(174645)).SetClickHandler(new CompilerGenerated.VoidCallback(this.RequestPackG2));
        // Only exchange A and exchange B get buttons here; UpdateRecordLayout positions exchange
        // C, but no handler is bound for it.
        this.exchangeASection.FindDescendant(ScriptLoader.GetString(174582)).SetClickHandler(new CompilerGenerated.VoidCallback(this.ExchangeA1));
        this.exchangeASection.FindDescendant(ScriptLoader.GetString(174645)).SetClickHandler(new CompilerGenerated.VoidCallback(this.ExchangeA2));
        this.exchangeBSection.FindDescendant(ScriptLoader.GetString(174582)).SetClickHandler(new CompilerGenerated.VoidCallback(this.ExchangeB1));
        this.exchangeBSection.FindDescendant(ScriptLoader.GetString(174645)).SetClickHandler(new CompilerGenerated.VoidCallback(this.ExchangeB2));
    }

    /// <summary>
    /// Stores the flag without relaying out. It takes effect on the next Refresh, UpdateLayout or
    /// RequestPurchase call.
    /// </summary>
    public virtual void SetCompactLayout(bool compact)
    {
        this.compactLayout = compact;
    }

    /// <summary>
    /// Switches to the title page. For each page it stops any running animation, then sets
    /// visibility and position from loaded values. It sets both tab selections, rebuilds the title
    /// layout and finally writes currentPage.
    /// </summary>
    private void ShowTitlePage()
    {
        this.titlePage.StopAnimation();
        this.titlePage.SetShown(AssemblyLoader.GetInt(142472) != 0);
        this.titlePage.SetPosition(new Vector4((float)AssemblyLoader.GetInt(142476), (float)AssemblyLoader.GetInt(142480), (float)AssemblyLoader.GetInt(142484), (float)AssemblyLoader.GetInt(142488)));
        this.recordPage.StopAnimation();
        this.recordPage.SetShown(AssemblyLoader.GetInt(142492) != 0);
        this.recordPage.SetPosition(new Vector4((float)AssemblyLoader.GetInt(142496), (float)AssemblyLoader.GetInt(142500), (float)AssemblyLoader.GetInt(142504), (float)AssemblyLoader.GetInt(142508)));
        this.titleTabButton.SetSelected(AssemblyLoader.GetInt(142512) != 0);
        this.recordTabButton.SetSelected(AssemblyLoader.GetInt(142516) != 0);
        // The title content is rebuilt on each switch, so the stock and cost labels match the
        // session at the moment the tab is chosen.
        this.UpdateLayout();
        this.currentPage = AssemblyLoader.GetInt(142520);
    }

    /// <summary>
    /// Mirrors ShowTitlePage with its own set of loaded values and ends with UpdateRecordLayout
    /// instead of UpdateLayout.
    /// </summary>
    private void ShowRecordPage()
    {
        this.titlePage.StopAnimation();
        this.titlePage.SetShown(AssemblyLoader.GetInt(142524) != 0);
        this.titlePage.SetPosition(new Vector4((float)AssemblyLoader.GetInt(142528), (float)AssemblyLoader.GetInt(142532), (float)AssemblyLoader.GetInt(142536), (float)AssemblyLoader.GetInt(142540)));
        this.recordPage.StopAnimation();
        this.recordPage.SetShown(AssemblyLoader.GetInt(142544) != 0);
        this.recordPage.SetPosition(new Vector4((float)AssemblyLoader.GetInt(142548), (float)AssemblyLoader.GetInt(142552), (float)AssemblyLoader.GetInt(142556), (float)AssemblyLoader.GetInt(142560)));
        this.titleTabButton.SetSelected(AssemblyLoader.GetInt(142564) != 0);
        this.recordTabButton.SetSelected(AssemblyLoader.GetInt(142568) != 0);
        this.UpdateRecordLayout();
        this.currentPage = AssemblyLoader.GetInt(142572);
    }

    /// <summary>
    /// Passes an empty mode. Refresh(string) opens the record page only when the mode matches its
    /// loaded record-mode string and opens the title page otherwise.
    /// </summary>
    public override void Refresh()
    {
        this.Refresh(string.Empty);
    }

    /// <summary>
    /// Shows the panel and opens a page. Scrolling and the tabs are set up first, then the
    /// container is reset and animated, and only then is a page chosen, so the page layout runs
    /// with the panel already set to shown.
    /// </summary>
    public override void Refresh(string mode)
    {
        this.mainContainer.SetShown(AssemblyLoader.GetInt(142576) != 0);
        // In compact mode swiping is frozen on both pages and no tab click handlers are bound
        // here, so a tab click changes page only through a handler bound by an earlier call.
        if (this.compactLayout)
        {
            this.titleScroll.StopSwipeScrolling();
            this.recordScroll.StopSwipeScrolling();
        }
        else
        {
            this.titleScroll.ResumeSwipeScrolling();
            this.recordScroll.ResumeSwipeScrolling();
            this.titleTabButton.SetClickHandler(new CompilerGenerated.VoidCallback(this.ShowTitlePage));
            // The record tab depends on a session feature, and its click handler is bound only
            // when that feature is present. The same feature string gates the exchange sections in
            // UpdateRecordLayout.
            if (GameSession.GetInstance().HasFeature(ScriptLoader.GetString(141420)))
            {
                ((JObject)this.recordTabButton).SetShown(AssemblyLoader.GetInt(142580) != 0);
                this.recordTabButton.SetClickHandler(new CompilerGenerated.VoidCallback(this.ShowRecordPage));
            }
            else
            {
                ((JObject)this.recordTabButton).SetShown(AssemblyLoader.GetInt(142584) != 0);
            }
        }
        // The container is reset to position zero before its open animation starts, so each
        // refresh animates from the same starting position.
        this.mainContainer.SetPosition(Message.Zero);
        this.mainContainer.PlayAnimation(new Message(ScriptLoader.GetString(116311)));
        ((JObject)this).SetShown(AssemblyLoader.GetInt(142588) != 0);
        // ExchangeCallback uses the same string as the key for its result ids. Any other mode,
        // including an empty one, goes to the title page.
        if (mode == ScriptLoader.GetString(97425))
        {
            this.ShowRecordPage();
        }
        else
        {
            this.ShowTitlePage();
        }
        // Screen tracking starts after the page is built; Tick ends it when the panel is visible.
        DFGA.GetInstance().TrackScreen(ScriptLoader.GetString(174850));
    }

    /// <summary>
    /// Rebuilds the title page from top to bottom. A running offset starts at a loaded value and,
    /// after each section that takes space, grows by that section's title height plus the spacing.
    /// Each section is placed at -offset - height / a loaded divisor. For example, with offset 0,
    /// spacing 10 and a first title 120 high, the next section uses offset 130. After stacking, the
    /// method fills and colours the stat texts and cost labels, then relays and resets the scroll
    /// area.
    /// </summary>
    public override void UpdateLayout()
    {
        // A non-null active event key turns on the event section. In compact mode a loaded flag
        // replaces that test, so the key can then be null while hasEvent is true.
        string eventKey = GameDataCache.GetInstance().GetActiveEvent();
        bool hasEvent = (eventKey != null);
        if (this.compactLayout)
        {
            hasEvent = (AssemblyLoader.GetInt(142592) != 0);
        }
        // upgradeAvailable sets the stat-row pivots and decides whether pack B is placed at all.
        bool upgradeAvailable = GameRules.GetInstance().IsUpgradeAvailable();
        int combatPower = GameSession.GetInstance().GetCombatPower();
        int requiredPower = GameRules.GetInstance().GetRequiredPower();
        // powerReached is true when the 0-or-1 result of combatPower < requiredPower equals a
        // loaded integer. It decides whether pack B goes at the top of the stack or below pack D,
        // and how the required-power text is tinted.
        bool powerReached = ((combatPower < requiredPower) ? 1 : 0) == AssemblyLoader.GetInt(142596);
        // The two branches set different pivots for the three stat rows and different visibility
        // for the power row. The event button is re-pivoted only when no upgrade is available.
        if (upgradeAvailable)
        {
            this.statRowA.SetPivot(new Vector2((float)AssemblyLoader.GetInt(142600), (float)AssemblyLoader.GetInt(142604)));
            this.statRowB.SetPivot(new Vector2((float)AssemblyLoader.GetInt(142608), (float)AssemblyLoader.GetInt(142612)));
            this.statRowC.SetPivot(new Vector2((float)AssemblyLoader.GetInt(142616), (float)AssemblyLoader.GetInt(142620)));
            this.powerRow.SetShown(AssemblyLoader.GetInt(142624) != 0);
        }
        else
        {
            this.statRowA.SetPivot(new Vector2((float)AssemblyLoader.GetInt(142628), (float)AssemblyLoader.GetInt(142632)));
            this.statRowB.SetPivot(new Vector2((float)AssemblyLoader.GetInt(142636), (float)AssemblyLoader.GetInt(142640)));
            this.statRowC.SetPivot(new Vector2((float)AssemblyLoader.GetInt(142644), (float)AssemblyLoader.GetInt(142648)));
            this.powerRow.SetShown(AssemblyLoader.GetInt(142652) != 0);
            ((JObject)this.eventButton).SetPivot(new Vector2((float)AssemblyLoader.GetInt(142656), (float)AssemblyLoader.GetInt(142660)));
        }
        this.eventActive = hasEvent;
        // spacing, offset and width are loaded on each call. size carries the height of the last
        // title read, and the event section reuses it when a downloaded sprite supplies it.
        float spacing = AssemblyLoader.GetInt(142664);
        float offset = AssemblyLoader.GetInt(142668);
        Vector2 size = default(Vector2);
        float width = AssemblyLoader.GetInt(142672);
        JSprite title = null;
        // Pack B first gets a loaded visibility. When an upgrade is available, one of the two
        // later placements, at the top or below pack D, sets it again.
        this.packBSection.SetShown(AssemblyLoader.GetInt(142676) != 0);
        // When the power target is met, pack B goes first. It is clipped to the shared width and
        // its title height, and the offset advances before the event section is placed.
        if (upgradeAvailable)
        {
            if (powerReached)
            {
                title = (this.packBSection.FindChild(ScriptLoader.GetString(174857)) as JSprite);
                title.TrySetSprite(AnimationLibrary.GetInstance().GetCollection(ScriptLoader.GetString(172040)), ScriptLoader.GetString(174894));
                size = title.GetSize();
                this.packBSection.SetClipRect(new Vector4((float)AssemblyLoader.GetInt(142680), (float)AssemblyLoader.GetInt(142684), width, size.y));
                this.packBSection.SetPosition(new Vector4(AssemblyLoader.GetFloat(142688), (float)AssemblyLoader.GetInt(142692), (float)AssemblyLoader.GetInt(142696), -offset - size.y / AssemblyLoader.GetInt(142700)));
                this.packBSection.FindDescendant(ScriptLoader.GetString(174947)).SetShown(hasEvent);
                this.packBSection.SetShown(AssemblyLoader.GetInt(142704) != 0);
                offset += size.y + spacing;
            }
        }
        // The event title comes from a downloaded image when the cache holds one and from the
        // sprite collection otherwise.
        if (hasEvent)
        {
            string imageUrl = GameDataCache.GetInstance().GetEventImageUrl();
            Sprite eventSprite = null;
            string spriteName = null;
            // With an image URL, a load is requested with OnImagesLoaded as the callback and the
            // cache is read at once. If the sprite is not there yet, spriteName falls back below.
            // Once OnImagesLoaded fires on a shown panel, this method runs again and can use the
            // downloaded image.
            if (!string.IsNullOrEmpty(imageUrl))
            {
                List<string> urls = new List<string>();
                urls.Add(imageUrl);
                OnlineImageManager.GetInstance().LoadImages(urls, new CompilerGenerated.VoidCallback(this.OnImagesLoaded));
                eventSprite = OnlineImageManager.GetInstance().GetSprite(imageUrl);
                // UnityEngine.Object's bool conversion is false for null and for destroyed
                // objects, so a destroyed sprite counts as absent here.
                if (eventSprite)
                {
                    float spriteWidth = eventSprite.rect.width;
                    Rect spriteRect = eventSprite.rect;
                    // The section height follows the downloaded sprite's rect size in pixels.
                    y(ref size, spriteWidth, spriteRect.height);
                }
            }
            else
            {
                // Without a URL, the sprite name is a loaded prefix plus the event key. String
                // concatenation turns a null key, which is possible in compact mode, into the bare
                // prefix.
                spriteName = ScriptLoader.GetString(174994) + eventKey;
            }
            // Only the URL case with no cached sprite reaches here without a name, and it gets the
            // loaded fallback name.
            if (eventSprite == null)
            {
                if (spriteName == null)
                {
                    spriteName = ScriptLoader.GetString(175029);
                }
            }
            title = (this.packASection.FindChild(ScriptLoader.GetString(174857)) as JSprite);
            JSimpleSprite image = (((JObject)title).FindChild(ScriptLoader.GetString(128983)) as JSimpleSprite);
            // On the collection path the fallback sprite is set first and is replaced by the named
            // sprite only if the collection holds it, so an unknown event key still shows the
            // fallback. size is then taken from the title sprite.
            if (!string.IsNullOrEmpty(spriteName) || eventSprite == null)
            {
                title.TrySetSprite(AnimationLibrary.GetInstance().GetCollection(ScriptLoader.GetString(172040)), ScriptLoader.GetString(175029));
                if (title.HasSpriteNamed(spriteName))
                {
                    title.TrySetSprite(spriteName);
                }
                size = title.GetSize();
                ((JObject)image).SetShown(AssemblyLoader.GetInt(142708) != 0);
            }
            else
            {
                ((JObject)image).SetShown(AssemblyLoader.GetInt(142712) != 0);
                // The downloaded sprite goes on the image child's renderer and the title gets a
                // default-collection sprite, so size keeps the downloaded rect's dimensions.
                image.GetSpriteRenderer().sprite = eventSprite;
                title.TrySetSprite(AnimationLibrary.GetInstance().GetDefaultCollection(), ScriptLoader.GetString(8711));
            }
            // The clip rect uses the shared width and the chosen height. The offset is not
            // advanced yet, because whether this section takes space depends on compact mode
            // below.
            this.packASection.SetClipRect(new Vector4((float)AssemblyLoader.GetInt(142716), (float)AssemblyLoader.GetInt(142720), width, size.y));
            this.packASection.SetPosition(new Vector4(AssemblyLoader.GetFloat(142724), (float)AssemblyLoader.GetInt(142728), (float)AssemblyLoader.GetInt(142732), -offset - size.y / AssemblyLoader.GetInt(142736)));
            this.packASection.FindDescendant(ScriptLoader.GetString(174947)).SetShown(hasEvent);
        }
        // The event section and the event arrow are shown, and the section takes space, only
        // outside compact mode when an event is set. In compact mode the section stays hidden and
        // the next section takes its slot.
        if (!this.compactLayout && hasEvent)
        {
            offset += size.y + spacing;
            this.packASection.SetShown(AssemblyLoader.GetInt(142740) != 0);
            ((JObject)this.eventArrow).SetShown(AssemblyLoader.GetInt(142744) != 0);
        }
        else
        {
            this.packASection.SetShown(AssemblyLoader.GetInt(142748) != 0);
            ((JObject)this.eventArrow).SetShown(AssemblyLoader.GetInt(142752) != 0);
        }
        // Packs C and D are placed next in that order with the same title sprite name, and each
        // advances the offset.
        title = (this.packCSection.FindChild(ScriptLoader.GetString(174857)) as JSprite);
        title.TrySetSprite(AnimationLibrary.GetInstance().GetCollection(ScriptLoader.GetString(172040)), ScriptLoader.GetString(175086));
        size = title.GetSize();
        this.packCSection.SetPosition(new Vector4(AssemblyLoader.GetFloat(142756), (float)AssemblyLoader.GetInt(142760), (float)AssemblyLoader.GetInt(142764), -offset - size.y / AssemblyLoader.GetInt(142768)));
        offset += size.y + spacing;
        this.packCSection.SetShown(AssemblyLoader.GetInt(142772) != 0);
        title = (this.packDSection.FindChild(ScriptLoader.GetString(174857)) as JSprite);
        title.TrySetSprite(AnimationLibrary.GetInstance().GetCollection(ScriptLoader.GetString(172040)), ScriptLoader.GetString(175086));
        size = title.GetSize();
        this.packDSection.SetPosition(new Vector4(AssemblyLoader.GetFloat(142776), (float)AssemblyLoader.GetInt(142780), (float)AssemblyLoader.GetInt(142784), -offset - size.y / AssemblyLoader.GetInt(142788)));
        offset += size.y + spacing;
        // When an upgrade is available but the power target is not met, pack B is placed after
        // pack D instead of at the top. It repeats the same clip, position and visibility steps as
        // the first placement.
        if (upgradeAvailable && !powerReached)
        {
            title = (this.packBSection.FindChild(ScriptLoader.GetString(174857)) as JSprite);
            title.TrySetSprite(AnimationLibrary.GetInstance().GetCollection(ScriptLoader.GetString(172040)), ScriptLoader.GetString(174894));
            size = title.GetSize();
            this.packBSection.SetClipRect(new Vector4((float)AssemblyLoader.GetInt(142792), (float)AssemblyLoader.GetInt(142796), width, size.y));
            this.packBSection.SetPosition(new Vector4(AssemblyLoader.GetFloat(142800), (float)AssemblyLoader.GetInt(142804), (float)AssemblyLoader.GetInt(142808), -offset - size.y / AssemblyLoader.GetInt(142812)));
            this.packBSection.FindDescendant(ScriptLoader.GetString(174947)).SetShown(hasEvent);
            this.packBSection.SetShown(AssemblyLoader.GetInt(142816) != 0);
            offset += size.y + spacing;
        }
        // Packs E, F and G follow in that order with a shared title sprite; of these, only pack F
        // gets a loaded visibility here.
        title = (this.packESection.FindChild(ScriptLoader.GetString(174857)) as JSprite);
        title.TrySetSprite(AnimationLibrary.GetInstance().GetCollection(ScriptLoader.GetString(172040)), ScriptLoader.GetString(175123));
        size = title.GetSize();
        this.packESection.SetPosition(new Vector4(AssemblyLoader.GetFloat(142820), (float)AssemblyLoader.GetInt(142824), (float)AssemblyLoader.GetInt(142828), -offset - size.y / AssemblyLoader.GetInt(142832)));
        offset += size.y + spacing;
        title = (this.packFSection.FindChild(ScriptLoader.GetString(174857)) as JSprite);
        title.TrySetSprite(AnimationLibrary.GetInstance().GetCollection(ScriptLoader.GetString(172040)), ScriptLoader.GetString(175123));
        size = title.GetSize();
        this.packFSection.SetPosition(new Vector4(AssemblyLoader.GetFloat(142836), (float)AssemblyLoader.GetInt(142840), (float)AssemblyLoader.GetInt(142844), -offset - size.y / AssemblyLoader.GetInt(142848)));
        offset += size.y + spacing;
        this.packFSection.SetShown(AssemblyLoader.GetInt(142852) != 0);
        title = (this.packGSection.FindChild(ScriptLoader.GetString(174857)) as JSprite);
        title.TrySetSprite(AnimationLibrary.GetInstance().GetCollection(ScriptLoader.GetString(172040)), ScriptLoader.GetString(175123));
        size = title.GetSize();
        this.packGSection.SetPosition(new Vector4(AssemblyLoader.GetFloat(142856), (float)AssemblyLoader.GetInt(142860), (float)AssemblyLoader.GetInt(142864), -offset - size.y / AssemblyLoader.GetInt(142868)));
        offset += size.y + spacing;
        // The stat texts show the session's three stocks and the combat power read at the top of
        // this method.
        this.statTextA.SetText(GameSession.GetInstance().GetStockA().ToString());
        this.statTextB.SetText(GameSession.GetInstance().GetStockB().ToString());
        this.statTextC.SetText(GameSession.GetInstance().GetStockC().ToString());
        this.powerText.SetText(combatPower.ToString());
        // Pack A's two labels show the single cost and the cost times a loaded multiplier, and
        // each is tinted by whether the currency covers it. For example, cost 30 with multiplier
        // 10 gives labels 30 and 300, and with currency 200 only the second label takes the first,
        // not-covered colour.
        int packACost = GameRules.GetInstance().GetPackACost();
        JDynamicText packAHave = (JDynamicText)this.packASection.FindDescendant(ScriptLoader.GetString(175158));
        JDynamicText packARequire = (JDynamicText)this.packASection.FindDescendant(ScriptLoader.GetString(175263));
        packAHave.SetText(packACost.ToString());
        if (packACost > GameSession.GetInstance().GetCurrency())
        {
            packAHave.SetBaseColor(new Color((float)AssemblyLoader.GetInt(142872), (float)AssemblyLoader.GetInt(142876), (float)AssemblyLoader.GetInt(142880)));
        }
        else
        {
            packAHave.SetBaseColor(new Color((float)AssemblyLoader.GetInt(142884), (float)AssemblyLoader.GetInt(142888), (float)AssemblyLoader.GetInt(142892)));
        }
        packARequire.SetText((packACost * AssemblyLoader.GetInt(142896)).ToString());
        if (packACost * AssemblyLoader.GetInt(142900) > GameSession.GetInstance().GetCurrency())
        {
            packARequire.SetBaseColor(new Color((float)AssemblyLoader.GetInt(142904), (float)AssemblyLoader.GetInt(142908), (float)AssemblyLoader.GetInt(142912)));
        }
        else
        {
            packARequire.SetBaseColor(new Color((float)AssemblyLoader.GetInt(142916), (float)AssemblyLoader.GetInt(142920), (float)AssemblyLoader.GetInt(142924)));
        }
        // Each of the four label sprite names gets the language suffix when the collection has a
        // sprite for it and a loaded default suffix otherwise. The names are rebuilt on every call
        // and feed the icons below.
        string language = Localizer.GetInstance().GetLanguage();
        tk2dSpriteCollectionData collection = AnimationLibrary.GetInstance().GetCollection(ScriptLoader.GetString(172040));
        string haveLabel = ScriptLoader.GetString(175368);
        if (collection.GetSpriteDefinition(haveLabel + language) != null)
        {
            haveLabel += language;
        }
        else
        {
            haveLabel += ScriptLoader.GetString(1291);
        }
        string requireLabel = ScriptLoader.GetString(175407);
        if (collection.GetSpriteDefinition(requireLabel + language) != null)
        {
            requireLabel += language;
        }
        else
        {
            requireLabel += ScriptLoader.GetString(1291);
        }
        string buttonLabel = ScriptLoader.GetString(175448);
        if (collection.GetSpriteDefinition(buttonLabel + language) != null)
        {
            buttonLabel += language;
        }
        else
        {
            buttonLabel += ScriptLoader.GetString(1291);
        }
        string errorLabel = ScriptLoader.GetString(175485);
        if (collection.GetSpriteDefinition(errorLabel + language) != null)
        {
            errorLabel += language;
        }
        else
        {
            errorLabel += ScriptLoader.GetString(1291);
        }
        // Each section's icon gets its label sprite, and the last two components of its position
        // come from the icon's own size: -size / a loaded divisor minus a loaded gap. A larger
        // language variant therefore moves further in the negative direction.
        JSprite marbleIcon = (JSprite)this.packASection.FindDescendant(ScriptLoader.GetString(175522));
        marbleIcon.TrySetSprite(AnimationLibrary.GetInstance().GetCollection(ScriptLoader.GetString(172040)), buttonLabel);
        Vector2 iconSize = marbleIcon.GetSize();
        ((JObject)marbleIcon).SetPosition(new Vector4(AssemblyLoader.GetFloat(142928), AssemblyLoader.GetFloat(142932), -iconSize.x / AssemblyLoader.GetFloat(142936) - AssemblyLoader.GetInt(142940), -iconSize.y / AssemblyLoader.GetFloat(142944) - AssemblyLoader.GetInt(142948)));
        marbleIcon = (JSprite)this.packBSection.FindDescendant(ScriptLoader.GetString(175522));
        marbleIcon.TrySetSprite(AnimationLibrary.GetInstance().GetCollection(ScriptLoader.GetString(172040)), errorLabel);
        iconSize = marbleIcon.GetSize();
        ((JObject)marbleIcon).SetPosition(new Vector4(AssemblyLoader.GetFloat(142952), AssemblyLoader.GetFloat(142956), -iconSize.x / AssemblyLoader.GetFloat(142960) - AssemblyLoader.GetInt(142964), -iconSize.y / AssemblyLoader.GetFloat(142968) - AssemblyLoader.GetInt(142972)));
        // Pack B's second text shows the required power from the rules, tinted by powerReached.
        JDynamicText powerRequire = (JDynamicText)this.packBSection.FindDescendant(ScriptLoader.GetString(175569));
        powerRequire.SetText(requiredPower.ToString());
        if (powerReached)
        {
            powerRequire.SetBaseColor(new Color((float)AssemblyLoader.GetInt(142976), (float)AssemblyLoader.GetInt(142980), (float)AssemblyLoader.GetInt(142984)));
        }
        else
        {
            powerRequire.SetBaseColor(new Color((float)AssemblyLoader.GetInt(142988), (float)AssemblyLoader.GetInt(142992), (float)AssemblyLoader.GetInt(142996)));
        }
        // Pack C repeats pack A's cost, multiplier and tint logic with its own cost and loaded
        // values, and adds a count icon.
        int packCCost = GameRules.GetInstance().GetPackCCost();
        JDynamicText packCHave = (JDynamicText)this.packCSection.FindDescendant(ScriptLoader.GetString(175158));
        JDynamicText packCRequire = (JDynamicText)this.packCSection.FindDescendant(ScriptLoader.GetString(175263));
        packCHave.SetText(packCCost.ToString());
        if (packCCost > GameSession.GetInstance().GetCurrency())
        {
            packCHave.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143000), (float)AssemblyLoader.GetInt(143004), (float)AssemblyLoader.GetInt(143008)));
        }
        else
        {
            packCHave.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143012), (float)AssemblyLoader.GetInt(143016), (float)AssemblyLoader.GetInt(143020)));
        }
        packCRequire.SetText((packCCost * AssemblyLoader.GetInt(143024)).ToString());
        if (packCCost * AssemblyLoader.GetInt(143028) > GameSession.GetInstance().GetCurrency())
        {
            packCRequire.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143032), (float)AssemblyLoader.GetInt(143036), (float)AssemblyLoader.GetInt(143040)));
        }
        else
        {
            packCRequire.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143044), (float)AssemblyLoader.GetInt(143048), (float)AssemblyLoader.GetInt(143052)));
        }
        marbleIcon = (JSprite)this.packCSection.FindDescendant(ScriptLoader.GetString(175522));
        marbleIcon.TrySetSprite(AnimationLibrary.GetInstance().GetCollection(ScriptLoader.GetString(172040)), requireLabel);
        iconSize = marbleIcon.GetSize();
        ((JObject)marbleIcon).SetPosition(new Vector4(AssemblyLoader.GetFloat(143056), AssemblyLoader.GetFloat(143060), -iconSize.x / AssemblyLoader.GetFloat(143064) - AssemblyLoader.GetInt(143068), -iconSize.y / AssemblyLoader.GetFloat(143072) - AssemblyLoader.GetInt(143076)));
        // The count icon's offset is the marble icon's full width plus two loaded gaps, so it
        // follows the width of whichever language sprite was chosen.
        JSprite countIcon = (JSprite)this.packCSection.FindDescendant(ScriptLoader.GetString(175670));
        ((JObject)countIcon).SetPosition(new Vector4(AssemblyLoader.GetFloat(143080), AssemblyLoader.GetFloat(143084), -iconSize.x - AssemblyLoader.GetInt(143088) - AssemblyLoader.GetInt(143092), (float)AssemblyLoader.GetInt(143096)));
        // Pack D shows a fixed text tinted by whether stock A is below a loaded threshold. Its
        // second label shows stock A capped by a loaded maximum: with a cap of 5, stock 7 shows 5
        // and stock 3 shows 3.
        JDynamicText packDHave = (JDynamicText)this.packDSection.FindDescendant(ScriptLoader.GetString(175158));
        JDynamicText packDRequire = (JDynamicText)this.packDSection.FindDescendant(ScriptLoader.GetString(175263));
        packDHave.SetText(ScriptLoader.GetString(19877));
        if (GameSession.GetInstance().GetStockA() < AssemblyLoader.GetInt(143100))
        {
            packDHave.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143104), (float)AssemblyLoader.GetInt(143108), (float)AssemblyLoader.GetInt(143112)));
        }
        else
        {
            packDHave.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143116), (float)AssemblyLoader.GetInt(143120), (float)AssemblyLoader.GetInt(143124)));
        }
        int cappedCount = Mathf.Min(GameSession.GetInstance().GetStockA(), AssemblyLoader.GetInt(143128));
        packDRequire.SetText(cappedCount.ToString());
        if (GameSession.GetInstance().GetStockA() < AssemblyLoader.GetInt(143132))
        {
            packDRequire.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143136), (float)AssemblyLoader.GetInt(143140), (float)AssemblyLoader.GetInt(143144)));
        }
        else
        {
            packDRequire.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143148), (float)AssemblyLoader.GetInt(143152), (float)AssemblyLoader.GetInt(143156)));
        }
        marbleIcon = (JSprite)this.packDSection.FindDescendant(ScriptLoader.GetString(175522));
        marbleIcon.TrySetSprite(AnimationLibrary.GetInstance().GetCollection(ScriptLoader.GetString(172040)), requireLabel);
        iconSize = marbleIcon.GetSize();
        ((JObject)marbleIcon).SetPosition(new Vector4(AssemblyLoader.GetFloat(143160), AssemblyLoader.GetFloat(143164), -iconSize.x / AssemblyLoader.GetFloat(143168) - AssemblyLoader.GetInt(143172), -iconSize.y / AssemblyLoader.GetFloat(143176) - AssemblyLoader.GetInt(143180)));
        countIcon = (JSprite)this.packDSection.FindDescendant(ScriptLoader.GetString(175670));
        ((JObject)countIcon).SetPosition(new Vector4(AssemblyLoader.GetFloat(143184), AssemblyLoader.GetFloat(143188), -iconSize.x - AssemblyLoader.GetInt(143192) - AssemblyLoader.GetInt(143196), (float)AssemblyLoader.GetInt(143200)));
        // Pack E repeats pack A's cost, multiplier and tint logic with its own cost.
        int packECost = GameRules.GetInstance().GetPackECost();
        JDynamicText packEHave = (JDynamicText)this.packESection.FindDescendant(ScriptLoader.GetString(175158));
        JDynamicText packERequire = (JDynamicText)this.packESection.FindDescendant(ScriptLoader.GetString(175263));
        packEHave.SetText(packECost.ToString());
        if (packECost > GameSession.GetInstance().GetCurrency())
        {
            packEHave.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143204), (float)AssemblyLoader.GetInt(143208), (float)AssemblyLoader.GetInt(143212)));
        }
        else
        {
            packEHave.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143216), (float)AssemblyLoader.GetInt(143220), (float)AssemblyLoader.GetInt(143224)));
        }
        packERequire.SetText((packECost * AssemblyLoader.GetInt(143228)).ToString());
        if (packECost * AssemblyLoader.GetInt(143232) > GameSession.GetInstance().GetCurrency())
        {
            packERequire.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143236), (float)AssemblyLoader.GetInt(143240), (float)AssemblyLoader.GetInt(143244)));
        }
        else
        {
            packERequire.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143248), (float)AssemblyLoader.GetInt(143252), (float)AssemblyLoader.GetInt(143256)));
        }
        marbleIcon = (JSprite)this.packESection.FindDescendant(ScriptLoader.GetString(175522));
        marbleIcon.TrySetSprite(AnimationLibrary.GetInstance().GetCollection(ScriptLoader.GetString(172040)), haveLabel);
        iconSize = marbleIcon.GetSize();
        ((JObject)marbleIcon).SetPosition(new Vector4(AssemblyLoader.GetFloat(143260), AssemblyLoader.GetFloat(143264), -iconSize.x / AssemblyLoader.GetFloat(143268) - AssemblyLoader.GetInt(143272), -iconSize.y / AssemblyLoader.GetFloat(143276) - AssemblyLoader.GetInt(143280)));
        countIcon = (JSprite)this.packESection.FindDescendant(ScriptLoader.GetString(175670));
        ((JObject)countIcon).SetPosition(new Vector4(AssemblyLoader.GetFloat(143284), AssemblyLoader.GetFloat(143288), -iconSize.x - AssemblyLoader.GetInt(143292) - AssemblyLoader.GetInt(143296), (float)AssemblyLoader.GetInt(143300)));
        // Pack G mirrors pack D, using stock B.
        JDynamicText packGHave = (JDynamicText)this.packGSection.FindDescendant(ScriptLoader.GetString(175158));
        JDynamicText packGRequire = (JDynamicText)this.packGSection.FindDescendant(ScriptLoader.GetString(175263));
        packGHave.SetText(ScriptLoader.GetString(19877));
        if (GameSession.GetInstance().GetStockB() < AssemblyLoader.GetInt(143304))
        {
            packGHave.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143308), (float)AssemblyLoader.GetInt(143312), (float)AssemblyLoader.GetInt(143316)));
        }
        else
        {
            packGHave.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143320), (float)AssemblyLoader.GetInt(143324), (float)AssemblyLoader.GetInt(143328)));
        }
        cappedCount = Mathf.Min(GameSession.GetInstance().GetStockB(), AssemblyLoader.GetInt(143332));
        packGRequire.SetText(cappedCount.ToString());
        if (GameSession.GetInstance().GetStockB() < AssemblyLoader.GetInt(143336))
        {
            packGRequire.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143340), (float)AssemblyLoader.GetInt(143344), (float)AssemblyLoader.GetInt(143348)));
        }
        else
        {
            packGRequire.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143352), (float)AssemblyLoader.GetInt(143356), (float)AssemblyLoader.GetInt(143360)));
        }
        marbleIcon = (JSprite)this.packGSection.FindDescendant(ScriptLoader.GetString(175522));
        marbleIcon.TrySetSprite(AnimationLibrary.GetInstance().GetCollection(ScriptLoader.GetString(172040)), haveLabel);
        iconSize = marbleIcon.GetSize();
        ((JObject)marbleIcon).SetPosition(new Vector4(AssemblyLoader.GetFloat(143364), AssemblyLoader.GetFloat(143368), -iconSize.x / AssemblyLoader.GetFloat(143372) - AssemblyLoader.GetInt(143376), -iconSize.y / AssemblyLoader.GetFloat(143380) - AssemblyLoader.GetInt(143384)));
        countIcon = (JSprite)this.packGSection.FindDescendant(ScriptLoader.GetString(175670));
        ((JObject)countIcon).SetPosition(new Vector4(AssemblyLoader.GetFloat(143388), AssemblyLoader.GetFloat(143392), -iconSize.x - AssemblyLoader.GetInt(143396) - AssemblyLoader.GetInt(143400), (float)AssemblyLoader.GetInt(143404)));
        // Pack F's cost is paid from stock C rather than currency. Its first label is tinted by
        // whether stock C covers one cost.
        int packFCost = GameRules.GetInstance().GetPackFCost();
        JDynamicText packFHave = (JDynamicText)this.packFSection.FindDescendant(ScriptLoader.GetString(175158));
        JDynamicText packFRequire = (JDynamicText)this.packFSection.FindDescendant(ScriptLoader.GetString(175263));
        packFHave.SetText(packFCost.ToString());
        if (GameSession.GetInstance().GetStockC() < packFCost)
        {
            packFHave.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143408), (float)AssemblyLoader.GetInt(143412), (float)AssemblyLoader.GetInt(143416)));
        }
        else
        {
            packFHave.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143420), (float)AssemblyLoader.GetInt(143424), (float)AssemblyLoader.GetInt(143428)));
        }
        // The second label shows how much stock C a capped run uses: integer division gives whole
        // batches, a loaded maximum caps them, and the result is multiplied by the cost. For
        // example, stock 250 at cost 60 gives 4 batches and a label of 240 if the cap is at least
        // 4. The tint compares the batch count with a loaded threshold, and RequestPackF2 uses the
        // same batch count.
        int refineTimes = Mathf.Min(GameSession.GetInstance().GetStockC() / packFCost, AssemblyLoader.GetInt(143432));
        packFRequire.SetText((refineTimes * packFCost).ToString());
        if (refineTimes < AssemblyLoader.GetInt(143436))
        {
            packFRequire.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143440), (float)AssemblyLoader.GetInt(143444), (float)AssemblyLoader.GetInt(143448)));
        }
        else
        {
            packFRequire.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143452), (float)AssemblyLoader.GetInt(143456), (float)AssemblyLoader.GetInt(143460)));
        }
        marbleIcon = (JSprite)this.packFSection.FindDescendant(ScriptLoader.GetString(175522));
        marbleIcon.TrySetSprite(AnimationLibrary.GetInstance().GetCollection(ScriptLoader.GetString(172040)), haveLabel);
        iconSize = marbleIcon.GetSize();
        ((JObject)marbleIcon).SetPosition(new Vector4(AssemblyLoader.GetFloat(143464), AssemblyLoader.GetFloat(143468), -iconSize.x / AssemblyLoader.GetFloat(143472) - AssemblyLoader.GetInt(143476), -iconSize.y / AssemblyLoader.GetFloat(143480) - AssemblyLoader.GetInt(143484)));
        countIcon = (JSprite)this.packFSection.FindDescendant(ScriptLoader.GetString(175670));
        ((JObject)countIcon).SetPosition(new Vector4(AssemblyLoader.GetFloat(143488), AssemblyLoader.GetFloat(143492), -iconSize.x - AssemblyLoader.GetInt(143496) - AssemblyLoader.GetInt(143500), (float)AssemblyLoader.GetInt(143504)));
        // The scroll area is relaid after all sections have moved, then its scroll value is reset
        // to a loaded value, so each rebuild returns to the same scroll point.
        this.titleScroll.UpdateLayout();
        this.titleScroll.SetScrollValue((float)AssemblyLoader.GetInt(143508));
    }

    /// <summary>
    /// Assigns a new vector built from width and height to the caller's variable through the
    /// reference.
    /// </summary>
    private static void y(ref Vector2 size, float width, float height)
    {
        size = new Vector2(width, height);
    }

    /// <summary>
    /// Rebuilds the record page. The have and require label names are resolved as in UpdateLayout.
    /// When the session has the feature, exchanges A, B and C are stacked with the same offset
    /// rule, and A and B get cost labels and icons. Without the feature, A and B only get loaded
    /// visibility values. The scroll area is relaid and reset in both cases.
    /// </summary>
    public virtual void UpdateRecordLayout()
    {
        float spacing = AssemblyLoader.GetInt(143512);
        float offset = AssemblyLoader.GetInt(143516);
        Vector2 size = default(Vector2);
        JSprite title = null;
        string language = Localizer.GetInstance().GetLanguage();
        tk2dSpriteCollectionData collection = AnimationLibrary.GetInstance().GetCollection(ScriptLoader.GetString(172040));
        string haveLabel = ScriptLoader.GetString(175368);
        if (collection.GetSpriteDefinition(haveLabel + language) != null)
        {
            haveLabel += language;
        }
        else
        {
            haveLabel += ScriptLoader.GetString(1291);
        }
        string requireLabel = ScriptLoader.GetString(175407);
        if (collection.GetSpriteDefinition(requireLabel + language) != null)
        {
            requireLabel += language;
        }
        else
        {
            requireLabel += ScriptLoader.GetString(1291);
        }
        // Refresh uses the same feature string to decide whether to show the record tab.
        if (GameSession.GetInstance().HasFeature(ScriptLoader.GetString(141420)))
        {
            title = (this.exchangeASection.FindChild(ScriptLoader.GetString(174857)) as JSprite);
            title.TrySetSprite(AnimationLibrary.GetInstance().GetCollection(ScriptLoader.GetString(172040)), ScriptLoader.GetString(175727));
            size = title.GetSize();
            this.exchangeASection.SetPosition(new Vector4(AssemblyLoader.GetFloat(143520), (float)AssemblyLoader.GetInt(143524), (float)AssemblyLoader.GetInt(143528), -offset - size.y / AssemblyLoader.GetInt(143532)));
            offset += size.y + spacing;
            this.exchangeASection.SetShown(AssemblyLoader.GetInt(143536) != 0);
            title = (this.exchangeBSection.FindChild(ScriptLoader.GetString(174857)) as JSprite);
            title.TrySetSprite(AnimationLibrary.GetInstance().GetCollection(ScriptLoader.GetString(172040)), ScriptLoader.GetString(175776));
            size = title.GetSize();
            this.exchangeBSection.SetPosition(new Vector4(AssemblyLoader.GetFloat(143540), (float)AssemblyLoader.GetInt(143544), (float)AssemblyLoader.GetInt(143548), -offset - size.y / AssemblyLoader.GetInt(143552)));
            offset += size.y + spacing;
            title = (this.exchangeCSection.FindChild(ScriptLoader.GetString(174857)) as JSprite);
            title.TrySetSprite(AnimationLibrary.GetInstance().GetCollection(ScriptLoader.GetString(172040)), ScriptLoader.GetString(175823));
            size = title.GetSize();
            this.exchangeCSection.SetPosition(new Vector4(AssemblyLoader.GetFloat(143556), (float)AssemblyLoader.GetInt(143560), (float)AssemblyLoader.GetInt(143564), -offset - size.y / AssemblyLoader.GetInt(143568)));
            offset += size.y + spacing;
            // Exchange A uses pack A's label logic: the single cost and the cost times a loaded
            // multiplier, each tinted against currency.
            int exchangeACost = GameRules.GetInstance().GetExchangeACost();
            JDynamicText exchangeAHave = (JDynamicText)this.exchangeASection.FindDescendant(ScriptLoader.GetString(175158));
            JDynamicText exchangeARequire = (JDynamicText)this.exchangeASection.FindDescendant(ScriptLoader.GetString(175263));
            exchangeAHave.SetText(exchangeACost.ToString());
            if (exchangeACost > GameSession.GetInstance().GetCurrency())
            {
                exchangeAHave.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143572), (float)AssemblyLoader.GetInt(143576), (float)AssemblyLoader.GetInt(143580)));
            }
            else
            {
                exchangeAHave.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143584), (float)AssemblyLoader.GetInt(143588), (float)AssemblyLoader.GetInt(143592)));
            }
            exchangeARequire.SetText((exchangeACost * AssemblyLoader.GetInt(143596)).ToString());
            if (exchangeACost * AssemblyLoader.GetInt(143600) > GameSession.GetInstance().GetCurrency())
            {
                exchangeARequire.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143604), (float)AssemblyLoader.GetInt(143608), (float)AssemblyLoader.GetInt(143612)));
            }
            else
            {
                exchangeARequire.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143616), (float)AssemblyLoader.GetInt(143620), (float)AssemblyLoader.GetInt(143624)));
            }
            JSprite marbleIcon = (JSprite)this.exchangeASection.FindDescendant(ScriptLoader.GetString(175522));
            marbleIcon.TrySetSprite(AnimationLibrary.GetInstance().GetCollection(ScriptLoader.GetString(172040)), requireLabel);
            Vector2 iconSize = marbleIcon.GetSize();
            ((JObject)marbleIcon).SetPosition(new Vector4(AssemblyLoader.GetFloat(143628), AssemblyLoader.GetFloat(143632), -iconSize.x / AssemblyLoader.GetFloat(143636) - AssemblyLoader.GetInt(143640), -iconSize.y / AssemblyLoader.GetFloat(143644) - AssemblyLoader.GetInt(143648)));
            JSprite countIcon = (JSprite)this.exchangeASection.FindDescendant(ScriptLoader.GetString(175670));
            ((JObject)countIcon).SetPosition(new Vector4(AssemblyLoader.GetFloat(143652), AssemblyLoader.GetFloat(143656), -iconSize.x - AssemblyLoader.GetInt(143660) - AssemblyLoader.GetInt(143664), (float)AssemblyLoader.GetInt(143668)));
            // Exchange B repeats that logic with its own cost and uses the have-label icon.
            int exchangeBCost = GameRules.GetInstance().GetExchangeBCost();
            JDynamicText exchangeBHave = (JDynamicText)this.exchangeBSection.FindDescendant(ScriptLoader.GetString(175158));
            JDynamicText exchangeBRequire = (JDynamicText)this.exchangeBSection.FindDescendant(ScriptLoader.GetString(175263));
            exchangeBHave.SetText(exchangeBCost.ToString());
            if (exchangeBCost > GameSession.GetInstance().GetCurrency())
            {
                exchangeBHave.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143672), (float)AssemblyLoader.GetInt(143676), (float)AssemblyLoader.GetInt(143680)));
            }
            else
            {
                exchangeBHave.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143684), (float)AssemblyLoader.GetInt(143688), (float)AssemblyLoader.GetInt(143692)));
            }
            exchangeBRequire.SetText((exchangeBCost * AssemblyLoader.GetInt(143696)).ToString());
            if (exchangeBCost * AssemblyLoader.GetInt(143700) > GameSession.GetInstance().GetCurrency())
            {
                exchangeBRequire.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143704), (float)AssemblyLoader.GetInt(143708), (float)AssemblyLoader.GetInt(143712)));
            }
            else
            {
                exchangeBRequire.SetBaseColor(new Color((float)AssemblyLoader.GetInt(143716), (float)AssemblyLoader.GetInt(143720), (float)AssemblyLoader.GetInt(143724)));
            }
            marbleIcon = (JSprite)this.exchangeBSection.FindDescendant(ScriptLoader.GetString(175522));
            marbleIcon.TrySetSprite(AnimationLibrary.GetInstance().GetCollection(ScriptLoader.GetString(172040)), haveLabel);
            iconSize = marbleIcon.GetSize();
            ((JObject)marbleIcon).SetPosition(new Vector4(AssemblyLoader.GetFloat(143728), AssemblyLoader.GetFloat(143732), -iconSize.x / AssemblyLoader.GetFloat(143736) - AssemblyLoader.GetInt(143740), -iconSize.y / AssemblyLoader.GetFloat(143744) - AssemblyLoader.GetInt(143748)));
            countIcon = (JSprite)this.exchangeBSection.FindDescendant(ScriptLoader.GetString(175670));
            ((JObject)countIcon).SetPosition(new Vector4(AssemblyLoader.GetFloat(143752), AssemblyLoader.GetFloat(143756), -iconSize.x - AssemblyLoader.GetInt(143760) - AssemblyLoader.GetInt(143764), (float)AssemblyLoader.GetInt(143768)));
            // Visibility for A and B is set only after their labels are filled; this method does
            // not set exchange C's visibility.
            this.exchangeBSection.SetShown(AssemblyLoader.GetInt(143772) != 0);
            this.exchangeASection.SetShown(AssemblyLoader.GetInt(143776) != 0);
        }
        else
        {
            this.exchangeBSection.SetShown(AssemblyLoader.GetInt(143780) != 0);
            this.exchangeASection.SetShown(AssemblyLoader.GetInt(143784) != 0);
        }
        this.recordScroll.UpdateLayout();
        this.recordScroll.SetScrollValue((float)AssemblyLoader.GetInt(143788));
    }

    /// <summary>
    /// Tears the panel down. It ends screen tracking when visible_ is set, which pairs with the
    /// TrackScreen call in Refresh, then clears animations and handlers, releases the children and
    /// hides the panel. The cached widget fields are not cleared here.
    /// </summary>
    public override void Tick()
    {
        if (this.visible_)
        {
            DFGA.GetInstance().EndScreen();
        }
        ((JObject)this).ClearAnimations();
        ((JObject)this).ClearHandlers();
        ((JObject)this).ReleaseChildren();
        ((JObject)this).SetShown(AssemblyLoader.GetInt(143792) != 0);
    }

    /// <summary>
    /// The lobby master runs the send-units coroutine and refreshes the lobby display after an
    /// exchange.
    /// </summary>
    public override void SetLobbyMaster(DFLobbyMaster master)
    {
        this.lobbyMaster = master;
    }

    /// <summary>
    /// Validates a pack request and opens a confirm dialog. In compact mode it skips both: it
    /// builds one LevelRecord per id from a rules table and starts the send-units coroutine
    /// directly, without reading the kind or amount. Otherwise the kind string selects a branch
    /// that checks currency, stock or combat power and builds the message arguments. A failed check
    /// shows a hint or message and returns, and an unknown kind shows a generic message.
    /// </summary>
    public virtual void RequestPurchase(string kind, int amount)
    {
        DFMagiclabPanel.PurchaseRequest request = new DFMagiclabPanel.PurchaseRequest();
        request.kind = kind;
        request.amount = amount;
        if (this.compactLayout)
        {
            // The id list comes from the rules table; Dictionary's indexer throws
            // KeyNotFoundException when the key is absent.
            Dictionary<string, object> table = GameRules.GetInstance().GetTable(ScriptLoader.GetString(170987));
            int[] itemIds = NullSettings.ToIntArray(table[ScriptLoader.GetString(9681)]);
            LevelRecord[] records = new LevelRecord[itemIds.Length];
            int index = AssemblyLoader.GetInt(143796);
            // The loop start and step are loaded values, and the array has one slot per id.
            while (index < records.Length)
            {
                records[index] = new LevelRecord(AssemblyLoader.GetInt(143800), itemIds[index], AssemblyLoader.GetInt(143804));
                index += AssemblyLoader.GetInt(143808);
            }
            this.StartSendUnits(records, (AssemblyLoader.GetInt(143812) != 0), AssemblyLoader.GetInt(143816));
            return;
        }
        // Mathf.Max raises the amount to at least a loaded minimum before any check, so the zero
        // checks below see the raised value.
        request.amount = Mathf.Max(request.amount, AssemblyLoader.GetInt(143820));
        // All four costs are read up front, although each branch uses at most one.
        int packFCost = GameRules.GetInstance().GetPackFCost();
        int packACost = GameRules.GetInstance().GetPackACost();
        int packCCost = GameRules.GetInstance().GetPackCCost();
        int packECost = GameRules.GetInstance().GetPackECost();
        string message = null;
        string[] args = null;
        // The currency packs C, A and E are rejected with the second hint when currency is below
        // cost times amount. The confirm arguments are the amount and the total: amount 10 at cost
        // 30 needs 300 currency and passes "10" and "300".
        if (request.kind == ScriptLoader.GetString(13687))
        {
            if (GameSession.GetInstance().GetCurrency() < packCCost * request.amount)
            {
                DFOverlay.GetInstance().ShowSecondHint();
                return;
            }
            message = ScriptLoader.GetString(175858);
            string[] packCArgs = new string[AssemblyLoader.GetInt(143824)];
            packCArgs[AssemblyLoader.GetInt(143828)] = request.amount.ToString();
            packCArgs[AssemblyLoader.GetInt(143832)] = (packCCost * request.amount).ToString();
            args = packCArgs;
        }
        else if (request.kind == ScriptLoader.GetString(7527))
        {
            if (GameSession.GetInstance().GetCurrency() < packACost * request.amount)
            {
                DFOverlay.GetInstance().ShowSecondHint();
                return;
            }
            message = ScriptLoader.GetString(175915);
            string[] packAArgs = new string[AssemblyLoader.GetInt(143836)];
            packAArgs[AssemblyLoader.GetInt(143840)] = request.amount.ToString();
            packAArgs[AssemblyLoader.GetInt(143844)] = (packACost * request.amount).ToString();
            args = packAArgs;
        }
        else if (request.kind == ScriptLoader.GetString(137040))
        {
            // Pack B ignores the amount and compares combat power with the required power; its
            // message argument is the required power.
            if (GameSession.GetInstance().GetCombatPower() < GameRules.GetInstance().GetRequiredPower())
            {
                DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.GetString(175968), new string[AssemblyLoader.GetInt(143848)], null);
                return;
            }
            message = ScriptLoader.GetString(176021);
            string[] packBArgs = new string[AssemblyLoader.GetInt(143852)];
            packBArgs[AssemblyLoader.GetInt(143856)] = GameRules.GetInstance().GetRequiredPower().ToString();
            args = packBArgs;
        }
        else if (request.kind == ScriptLoader.GetString(176086))
        {
            // The stock packs D and G reject an amount above the stock or equal to zero.
            // RequestPackD2 and RequestPackG2 pass the stock capped by a loaded maximum, so an
            // empty stock yields zero, which is rejected here unless the Max above raised it.
            if (GameSession.GetInstance().GetStockA() < request.amount || request.amount == 0)
            {
                DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.GetString(176115), new string[AssemblyLoader.GetInt(143860)], null);
                return;
            }
            message = ScriptLoader.GetString(176176);
            string[] packDArgs = new string[AssemblyLoader.GetInt(143864)];
            packDArgs[AssemblyLoader.GetInt(143868)] = request.amount.ToString();
            args = packDArgs;
        }
        else if (request.kind == ScriptLoader.GetString(176247))
        {
            if (GameSession.GetInstance().GetCurrency() < packECost * request.amount)
            {
                DFOverlay.GetInstance().ShowSecondHint();
                return;
            }
            message = ScriptLoader.GetString(176270);
            string[] packEArgs = new string[AssemblyLoader.GetInt(143872)];
            packEArgs[AssemblyLoader.GetInt(143876)] = request.amount.ToString();
            packEArgs[AssemblyLoader.GetInt(143880)] = (packECost * request.amount).ToString();
            args = packEArgs;
        }
        else if (request.kind == ScriptLoader.GetString(7514))
        {
            // Pack F checks stock C against cost times amount, so 4 batches at cost 60 need 240; a
            // zero amount is rejected.
            if (GameSession.GetInstance().GetStockC() < packFCost * request.amount || request.amount == 0)
            {
                DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.GetString(176335), new string[AssemblyLoader.GetInt(143884)], null);
                return;
            }
            message = ScriptLoader.GetString(176386);
            string[] packFArgs = new string[AssemblyLoader.GetInt(143888)];
            packFArgs[AssemblyLoader.GetInt(143892)] = request.amount.ToString();
            packFArgs[AssemblyLoader.GetInt(143896)] = (packFCost * request.amount).ToString();
            args = packFArgs;
        }
        else if (request.kind == ScriptLoader.GetString(176441))
        {
            if (GameSession.GetInstance().GetStockB() < request.amount || request.amount == 0)
            {
                DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.GetString(176468), new string[AssemblyLoader.GetInt(143900)], null);
                return;
            }
            message = ScriptLoader.GetString(176527);
            string[] packGArgs = new string[AssemblyLoader.GetInt(143904)];
            packGArgs[AssemblyLoader.GetInt(143908)] = request.amount.ToString();
            args = packGArgs;
        }
        else
        {
            DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.GetString(176596), new string[AssemblyLoader.GetInt(143912)], null);
            return;
        }
        // The confirm callback holds a PurchaseStarter built from this request, so the kind and
        // amount sent are those fixed here even if holdings change before the player confirms.
        DFOverlay.GetInstance().ShowConfirm(message, args, new CompilerGenerated.VoidCallback(new DFMagiclabPanel.PurchaseStarter(request, this).SendPurchase), null);
    }

    /// <summary>
    /// Starts the lobby master's send-units routine as a coroutine on this component. Compact-mode
    /// purchases and PurchaseCallback both use it.
    /// </summary>
    private void StartSendUnits(LevelRecord[] records, bool flag, int count)
    {
        base.StartCoroutine_Auto(this.lobbyMaster.SendUnitsRoutine(records, flag, count));
    }

    /// <summary>
    /// Follows the same steps as the non-compact purchase path but has two currency-priced kinds
    /// and no minimum on the amount. Its kind strings equal those of packs C and F, yet here they
    /// select exchanges A and B and are sent through the item-exchange request rather than the
    /// alchemy request.
    /// </summary>
    public virtual void RequestExchange(string kind, int amount)
    {
        DFMagiclabPanel.ExchangeRequest request = new DFMagiclabPanel.ExchangeRequest();
        request.kind = kind;
        request.amount = amount;
        int exchangeACost = GameRules.GetInstance().GetExchangeACost();
        int exchangeBCost = GameRules.GetInstance().GetExchangeBCost();
        string message = null;
        string[] args = null;
        if (request.kind == ScriptLoader.GetString(13687))
        {
            // Rejects with the second hint when currency is below cost times amount; the confirm
            // arguments are the amount and the total cost.
            if (GameSession.GetInstance().GetCurrency() < exchangeACost * request.amount)
            {
                DFOverlay.GetInstance().ShowSecondHint();
                return;
            }
            message = ScriptLoader.GetString(176639);
            string[] exchangeAArgs = new string[AssemblyLoader.GetInt(143916)];
            exchangeAArgs[AssemblyLoader.GetInt(143920)] = request.amount.ToString();
            exchangeAArgs[AssemblyLoader.GetInt(143924)] = (exchangeACost * request.amount).ToString();
            args = exchangeAArgs;
        }
        else if (request.kind == ScriptLoader.GetString(7514))
        {
            if (GameSession.GetInstance().GetCurrency() < exchangeBCost * request.amount)
            {
                DFOverlay.GetInstance().ShowSecondHint();
                return;
            }
            message = ScriptLoader.GetString(176706);
            string[] exchangeBArgs = new string[AssemblyLoader.GetInt(143928)];
            exchangeBArgs[AssemblyLoader.GetInt(143932)] = request.amount.ToString();
            exchangeBArgs[AssemblyLoader.GetInt(143936)] = (exchangeBCost * request.amount).ToString();
            args = exchangeBArgs;
        }
        else
        {
            DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.GetString(176596), new string[AssemblyLoader.GetInt(143940)], null);
            return;
        }
        // An ExchangeStarter built from this request backs the confirm button.
        DFOverlay.GetInstance().ShowConfirm(message, args, new CompilerGenerated.VoidCallback(new DFMagiclabPanel.ExchangeStarter(request, this).SendExchange), null);
    }

    /// <summary>
    /// With an active event, this formats the event's start and end with a loaded format string and
    /// joins the names of its items with a loaded separator. Ids with no item record are skipped
    /// without adding a separator. Without an event, a loaded message is shown instead.
    /// </summary>
    private void ShowEventInfo()
    {
        string eventKey = GameDataCache.GetInstance().GetActiveEvent();
        if (eventKey != null)
        {
            DateTime start = GameDataCache.GetInstance().GetEventStart(eventKey);
            DateTime end = GameDataCache.GetInstance().GetEventEnd(eventKey);
            List<int> itemIds = GameDataCache.GetInstance().GetEventItemIds(eventKey);
            string itemNames = string.Empty;
            // first begins at a loaded value and is set to another loaded value after the first
            // found name. The separator goes before a name only while first is false, so with a
            // true start flag and a false reset, ids [3, 9, 5] where 9 has no record give name3,
            // then the separator, then name5.
            bool first = AssemblyLoader.GetInt(143944) != 0;
            int index = AssemblyLoader.GetInt(143948);
            while (index < itemIds.Count)
            {
                ItemRecord2 item = GameDataCache.GetInstance().GetItemRecord(itemIds[index]);
                if (item != null)
                {
                    if (first)
                    {
                        first = (AssemblyLoader.GetInt(143952) != 0);
                    }
                    else
                    {
                        itemNames = itemNames + ScriptLoader.GetString(4);
                    }
                    itemNames = itemNames + item.GetName();
                }
                index += AssemblyLoader.GetInt(143956);
            }
            string[] args = new string[AssemblyLoader.GetInt(143960)];
            args[AssemblyLoader.GetInt(143964)] = start.ToString(ScriptLoader.GetString(18958));
            args[AssemblyLoader.GetInt(143968)] = end.ToString(ScriptLoader.GetString(18958));
            args[AssemblyLoader.GetInt(143972)] = itemNames;
            DFOverlay.GetInstance().ShowWrappedMessage(ScriptLoader.GetString(120197), args, null);
        }
        else
        {
            DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.GetString(120283), new string[AssemblyLoader.GetInt(143976)], null);
        }
    }

    /// <summary>
    /// Removes the downloaded sprite from the event image renderer; UpdateLayout sets it again on
    /// its downloaded-image path.
    /// </summary>
    public virtual void ClearImage()
    {
        JSprite title = (this.packASection.FindChild(ScriptLoader.GetString(174857)) as JSprite);
        JSimpleSprite image = (((JObject)title).FindChild(ScriptLoader.GetString(128983)) as JSimpleSprite);
        image.GetSpriteRenderer().sprite = null;
    }

    /// <summary>
    /// Tints the button's label and adds a loaded vector to the button's position. ReleaseButton
    /// adds its own loaded vector, so the button returns to its place only if the two vectors
    /// cancel, and a press without a release leaves it shifted.
    /// </summary>
    internal void PressButton(DFButton2 button)
    {
        JDynamicText label = (((JObject)button).FindChild(ScriptLoader.GetString(10237)) as JDynamicText);
        label.SetBaseColor(new Color(AssemblyLoader.GetFloat(143980), AssemblyLoader.GetFloat(143984), AssemblyLoader.GetFloat(143988), (float)AssemblyLoader.GetInt(143992)));
        ((JObject)button).SetPosition(((JObject)button).GetPosition() + new Vector4((float)AssemblyLoader.GetInt(143996), (float)AssemblyLoader.GetInt(144000), (float)AssemblyLoader.GetInt(144004), (float)AssemblyLoader.GetInt(144008)));
    }

    internal void ReleaseButton(DFButton2 button)
    {
        JDynamicText label = (((JObject)button).FindChild(ScriptLoader.GetString(10237)) as JDynamicText);
        label.SetBaseColor(new Color(AssemblyLoader.GetFloat(144012), AssemblyLoader.GetFloat(144016), AssemblyLoader.GetFloat(144020), (float)AssemblyLoader.GetInt(144024)));
        ((JObject)button).SetPosition(((JObject)button).GetPosition() + new Vector4((float)AssemblyLoader.GetInt(144028), (float)AssemblyLoader.GetInt(144032), (float)AssemblyLoader.GetInt(144036), (float)AssemblyLoader.GetInt(144040)));
    }

    /// <summary>
    /// Opens a wrapped message with a loaded key and an argument array of loaded length.
    /// </summary>
    internal void ShowInfo()
    {
        DFOverlay.GetInstance().ShowWrappedMessage(ScriptLoader.GetString(176771), new string[AssemblyLoader.GetInt(144044)], null);
    }

    /// <summary>
    /// Each handler pairs a kind string with an amount. The A1/A2, C1/C2 and E1/E2 handlers, and
    /// the exchange pairs, differ only in their loaded amounts.
    /// </summary>
    internal void RequestPackA1()
    {
        this.RequestPurchase(ScriptLoader.GetString(7527), AssemblyLoader.GetInt(144048));
    }

    internal void RequestPackA2()
    {
        this.RequestPurchase(ScriptLoader.GetString(7527), AssemblyLoader.GetInt(144052));
    }

    internal void RequestPackB()
    {
        this.RequestPurchase(ScriptLoader.GetString(137040), AssemblyLoader.GetInt(144056));
    }

    /// <summary>
    /// Pack B's second button opens this wrapped message instead of sending a request.
    /// </summary>
    internal void ShowPackInfo()
    {
        DFOverlay.GetInstance().ShowWrappedMessage(ScriptLoader.GetString(176808), new string[AssemblyLoader.GetInt(144060)], null);
    }

    internal void RequestPackC1()
    {
        this.RequestPurchase(ScriptLoader.GetString(13687), AssemblyLoader.GetInt(144064));
    }

    internal void RequestPackC2()
    {
        this.RequestPurchase(ScriptLoader.GetString(13687), AssemblyLoader.GetInt(144068));
    }

    internal void RequestPackD1()
    {
        this.RequestPurchase(ScriptLoader.GetString(176086), AssemblyLoader.GetInt(144072));
    }

    /// <summary>
    /// The amount is stock A capped by a loaded maximum, which matches the count UpdateLayout shows
    /// on pack D.
    /// </summary>
    internal void RequestPackD2()
    {
        this.RequestPurchase(ScriptLoader.GetString(176086), Mathf.Min(GameSession.GetInstance().GetStockA(), AssemblyLoader.GetInt(144076)));
    }

    internal void RequestPackE1()
    {
        this.RequestPurchase(ScriptLoader.GetString(176247), AssemblyLoader.GetInt(144080));
    }

    internal void RequestPackE2()
    {
        this.RequestPurchase(ScriptLoader.GetString(176247), AssemblyLoader.GetInt(144084));
    }

    internal void RequestPackF1()
    {
        this.RequestPurchase(ScriptLoader.GetString(7514), AssemblyLoader.GetInt(144088));
    }

    /// <summary>
    /// Uses the same batch count as pack F's label, whole batches of stock C capped by a maximum:
    /// stock 250 at cost 60 sends 4 if the cap allows.
    /// </summary>
    internal void RequestPackF2()
    {
        int packFCost = GameRules.GetInstance().GetPackFCost();
        this.RequestPurchase(ScriptLoader.GetString(7514), Mathf.Min(GameSession.GetInstance().GetStockC() / packFCost, AssemblyLoader.GetInt(144092)));
    }

    internal void RequestPackG1()
    {
        this.RequestPurchase(ScriptLoader.GetString(176441), AssemblyLoader.GetInt(144096));
    }

    internal void RequestPackG2()
    {
        // Pack G's amount is stock B capped by a loaded maximum, which matches its label.
        this.RequestPurchase(ScriptLoader.GetString(176441), Mathf.Min(GameSession.GetInstance().GetStockB(), AssemblyLoader.GetInt(144100)));
    }

    internal void ExchangeA1()
    {
        this.RequestExchange(ScriptLoader.GetString(13687), AssemblyLoader.GetInt(144104));
    }

    internal void ExchangeA2()
    {
        this.RequestExchange(ScriptLoader.GetString(13687), AssemblyLoader.GetInt(144108));
    }

    internal void ExchangeB1()
    {
        this.RequestExchange(ScriptLoader.GetString(7514), AssemblyLoader.GetInt(144112));
    }

    internal void ExchangeB2()
    {
        this.RequestExchange(ScriptLoader.GetString(7514), AssemblyLoader.GetInt(144116));
    }

    /// <summary>
    /// An image load can finish after the layout that requested it. Relaying out a shown panel lets
    /// the downloaded sprite replace the fallback; a hidden panel picks it up on its next
    /// UpdateLayout.
    /// </summary>
    internal void OnImagesLoaded()
    {
        if (((JObject)this).IsShown())
        {
            this.UpdateLayout();
        }
    }

    /// <summary>
    /// Holds the kind and amount captured when a purchase is requested, carried through the starter
    /// and then the callback.
    /// </summary>
    [Serializable]
    internal sealed class PurchaseRequest
    {
        public PurchaseRequest()
        {
        }

        internal string kind;

        internal int amount;
    }

    /// <summary>
    /// Holds the kind and amount of an exchange request in the same way.
    /// </summary>
    [Serializable]
    internal sealed class ExchangeRequest
    {
        public ExchangeRequest()
        {
        }

        internal string kind;

        internal int amount;
    }

    /// <summary>
    /// Handles the alchemy response for one purchase.
    /// </summary>
    [Serializable]
    internal sealed class PurchaseCallback
    {
        public PurchaseCallback(DFMagiclabPanel.PurchaseRequest request, DFMagiclabPanel owner)
        {
            this.purchase = request;
            this.panel = owner;
        }

        /// <summary>
        /// An error, or a status other than the loaded success value, ticks the countdown and shows
        /// the network error text. On success the action is recorded and the rewards applied. If
        /// the response lists entries, each becomes a LevelRecord, high-grade ones are reported,
        /// and the records go to StartSendUnits. A response without usable entries ticks the
        /// countdown and shows a loaded message.
        /// </summary>
        public void HandlePurchaseResponse(object error, int status, Dictionary<string, object> response)
        {
            if (RuntimeServices.ToBool(error) || status != AssemblyLoader.GetInt(144120))
            {
                DFOverlay.GetInstance().TickCountdown();
                DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().GetErrorMessage(error, response), new string[AssemblyLoader.GetInt(144124)], null);
                return;
            }
            GameSession.GetInstance().RecordAction(ScriptLoader.GetString(176865));
            GameSession.GetInstance().ApplyRewards(response);
            // rewardCount starts at a loaded value and is replaced when the response holds the key
            // equal to pack B's kind string.
            int rewardCount = AssemblyLoader.GetInt(144128);
            if (response.ContainsKey(ScriptLoader.GetString(137040)))
            {
                rewardCount = NullSettings.ToInt(response[ScriptLoader.GetString(137040)]);
            }
            if (response.ContainsKey(ScriptLoader.GetString(138197)))
            {
                // The as-cast gives null when the value is not an array of dictionaries, and that
                // case falls through to the message path below, as does an array no longer than a
                // loaded minimum.
                Dictionary<string, object>[] entries = response[ScriptLoader.GetString(138197)] as Dictionary<string, object>[];
                if (entries != null && entries.Length > AssemblyLoader.GetInt(144132))
                {
                    LevelRecord[] records = new LevelRecord[entries.Length];
                    int recordIndex = AssemblyLoader.GetInt(144136);
                    int index = AssemblyLoader.GetInt(144140);
                    while (index < entries.Length)
                    {
                        // NullSettings converts each entry's fields; a missing field key makes the
                        // dictionary indexer throw.
                        int itemId = NullSettings.ToInt(entries[index][ScriptLoader.GetString(164376)]);
                        int itemCount = NullSettings.ToInt(entries[index][ScriptLoader.GetString(22611)]);
                        LevelRecord record = new LevelRecord(itemId, itemCount, AssemblyLoader.GetInt(144144));
                        // A record at or above a loaded grade sends a notice naming the purchase
                        // kind and the record's name. Pack A's kind is replaced by a loaded
                        // display name in that notice.
                        if (record.GetGrade() >= AssemblyLoader.GetInt(144148))
                        {
                            string kindName = this.purchase.kind;
                            if (kindName == ScriptLoader.GetString(7527))
                            {
                                kindName = ScriptLoader.GetString(105196);
                            }
                            DFNetwork.GetInstance().ReportNotice(ScriptLoader.GetString(176892) + kindName + ScriptLoader.GetString(176925) + record.GetName() + ScriptLoader.GetString(138277));
                        }
                        // recordIndex and index advance by loaded steps into an array sized to
                        // entries.Length.
                        records[recordIndex] = record;
                        recordIndex += AssemblyLoader.GetInt(144152);
                        index += AssemblyLoader.GetInt(144156);
                    }
                    // TickCountdown is not called on this path before the records are handed on.
                    this.panel.StartSendUnits(records, AssemblyLoader.GetInt(144160) != 0, rewardCount);
                    return;
                }
            }
            DFOverlay.GetInstance().TickCountdown();
            DFOverlay.GetInstance().ShowInfoMessage(ScriptLoader.GetString(19926), new string[AssemblyLoader.GetInt(144164)], null);
        }

        /// <summary>
        /// The request whose kind appears in the grade notices.
        /// </summary>
        internal DFMagiclabPanel.PurchaseRequest purchase;

        internal DFMagiclabPanel panel;
    }

    /// <summary>
    /// Built for the confirm button in RequestPurchase.
    /// </summary>
    [Serializable]
    internal sealed class PurchaseStarter
    {
        public PurchaseStarter(DFMagiclabPanel.PurchaseRequest purchase, DFMagiclabPanel owner)
        {
            this.request = purchase;
            this.panel = owner;
        }

        /// <summary>
        /// Closes the confirm dialog, raises the overlay countdown that PurchaseCallback ticks, and
        /// sends the kind and amount with a new callback bound to the same request and panel.
        /// </summary>
        public void SendPurchase()
        {
            DFOverlay.GetInstance().CloseMessage();
            DFOverlay.GetInstance().IncreaseCountdown();
            DFNetwork.GetInstance().RequestAlchemy(this.request.kind, this.request.amount, DFNetwork.EXCEPTION_YESNO_RESET, new CompilerGenerated.ResultCallback(new DFMagiclabPanel.PurchaseCallback(this.request, this.panel).HandlePurchaseResponse));
        }

        internal DFMagiclabPanel.PurchaseRequest request;

        internal DFMagiclabPanel panel;
    }

    /// <summary>
    /// Handles the item-exchange response for one request.
    /// </summary>
    [Serializable]
    internal sealed class ExchangeCallback
    {
        public ExchangeCallback(DFMagiclabPanel.ExchangeRequest exchange, DFMagiclabPanel owner)
        {
            this.request = exchange;
            this.panel = owner;
        }

        /// <summary>
        /// Unlike the purchase callback, this one ticks the countdown before any check, so the
        /// countdown is ticked once per response.
        /// </summary>
        public void HandleExchangeResponse(object error, int status, Dictionary<string, object> response)
        {
            DFOverlay.GetInstance().TickCountdown();
            if (RuntimeServices.ToBool(error) || status != AssemblyLoader.GetInt(144168))
            {
                DFOverlay.GetInstance().ShowInfoMessage(DFNetwork.GetInstance().GetErrorMessage(error, response), new string[AssemblyLoader.GetInt(144172)], null);
                return;
            }
            GameSession.GetInstance().RecordAction(ScriptLoader.GetString(176946));
            GameSession.GetInstance().ApplyRewards(response);
            // The lobby display is refreshed before the id list is read, so a response without
            // that list still triggers the refresh.
            this.panel.lobbyMaster.RefreshDisplay();
            if (!response.ContainsKey(ScriptLoader.GetString(176971)))
            {
                return;
            }
            Dictionary<string, object>[] entries = response[ScriptLoader.GetString(176971)] as Dictionary<string, object>[];
            if (entries == null)
            {
                return;
            }
            // Ids are collected from non-null entries that carry the id key; other entries are
            // skipped.
            List<int> ids = new List<int>();
            int index = AssemblyLoader.GetInt(144176);
            while (index < entries.Length)
            {
                if (entries[index] != null && entries[index].ContainsKey(ScriptLoader.GetString(22495)))
                {
                    ids.Add(NullSettings.ToInt(entries[index][ScriptLoader.GetString(22495)]));
                }
                index += AssemblyLoader.GetInt(144180);
            }
            // When there are more ids than a loaded count, the first id whose item count reaches a
            // loaded threshold sends one notice, and the loop stops there.
            if (ids.Count > AssemblyLoader.GetInt(144184))
            {
                index = AssemblyLoader.GetInt(144188);
                while (index < ids.Count)
                {
                    ItemData data = GameDataCache.GetInstance().GetItemData(ids[index]);
                    if (data != null && data.GetCount() >= AssemblyLoader.GetInt(144192))
                    {
                        DFNetwork.GetInstance().ReportNotice(ScriptLoader.GetString(176990) + this.request.kind + ScriptLoader.GetString(177033) + ids[index].ToString() + ScriptLoader.GetString(138277));
                        break;
                    }
                    index += AssemblyLoader.GetInt(144196);
                }
                // The ids go into a dictionary under the key that equals Refresh's record-mode
                // string. More ids than a loaded count open an item selector; otherwise the batch
                // handler takes them.
                Dictionary<string, object> result = new Dictionary<string, object>();
                result[ScriptLoader.GetString(97425)] = ids.ToArray();
                if (ids.Count > AssemblyLoader.GetInt(144200))
                {
                    DFOverlay.GetInstance().ShowItemSelector(result, ScriptLoader.GetString(21232), null);
                    return;
                }
                DFOverlay.GetInstance().HandleBatchResponse(result, ScriptLoader.GetString(21232), null);
            }
        }

        internal DFMagiclabPanel.ExchangeRequest request;

        internal DFMagiclabPanel panel;
    }

    /// <summary>
    /// Built for the confirm button in RequestExchange.
    /// </summary>
    [Serializable]
    internal sealed class ExchangeStarter
    {
        public ExchangeStarter(DFMagiclabPanel.ExchangeRequest exchange, DFMagiclabPanel owner)
        {
            this.request = exchange;
            this.panel = owner;
        }

        /// <summary>
        /// Follows the same sequence as SendPurchase but sends through RequestItemExchange with an
        /// ExchangeCallback.
        /// </summary>
        public void SendExchange()
        {
            DFOverlay.GetInstance().CloseMessage();
            DFOverlay.GetInstance().IncreaseCountdown();
            DFNetwork.GetInstance().RequestItemExchange(this.request.kind, this.request.amount, DFNetwork.EXCEPTION_YESNO_RESET, new CompilerGenerated.ResultCallback(new DFMagiclabPanel.ExchangeCallback(this.request, this.panel).HandleExchangeResponse));
        }

        internal DFMagiclabPanel.ExchangeRequest request;

        internal DFMagiclabPanel panel;
    }
}
