/*
 * Keeps the lobby's stack of open pages and moves the lobby panels as that stack changes. Three
 * parallel stacks hold an entry for each open page: a close handler, a cancel handler and the
 * header code that was showing before the page opened. Both push methods grow all three stacks in
 * step, and PopHandler shrinks them in step and restores the saved header. A push that brings the
 * stack to a depth read from AssemblyLoader.ccv runs RefreshPanels. A pop that empties the stack
 * runs RefreshLayout, unless a request is pending. The ConfigureChatPanel methods give the chat
 * mini panel a key and two callbacks; the first mode's callbacks are the two layout methods at the
 * end.
 */
using UnityEngine;
using Core;

public partial class DFLobbyMaster
    :JObject
{

    /*

        Methods

    */

    public virtual Boo.Lang.ICallable PopHandler() {
        // Only closeHandlers is checked, so this relies on the three stacks having the same
        // length. Both push methods below keep that true by pushing to all three in step.
        if(this.closeHandlers.Count == 0)
        {
            // Returning null here is what makes GoBack do nothing when no page is open.
            Debug.LogWarning(ScriptLoader.cda( 170770));
            return null;
        }
        // All three stacks must be popped together, so that the next pop still takes entries that
        // belong to the same page.
        Boo.Lang.ICallable s = ((Boo.Lang.ICallable)( this.closeHandlers.Pop()));
        Boo.Lang.ICallable r = ((Boo.Lang.ICallable)( this.cancelHandlers.Pop()));
        // Example: with header code L showing, pushing a page with text S stores L and shows S.
        // Pushing another page with T stores S and shows T. Popping then restores S, and a second
        // pop restores L.
        string ls = ((string)( this.panelStack.Pop()));


        this.headerText.SetCode(ls);
        // The layout is rebuilt only when the last page closes, and not while BeginRequest has set
        // isBusy. CancelRequest clears the flag but does not rebuild anything.
        if(this.closeHandlers.Count == 0)
        {

            if(this.isBusy == false)
            this.RefreshLayout(AssemblyLoader.ccv(134135) != 0);

        }
        return s;
    }

    /// <summary>
    /// Saves the current header code before replacing it with the fixed string from
    /// ScriptLoader.cda, so PopHandler can restore it. The save must come before SetCode, or the
    /// replacement text would be stored instead.
    /// </summary>
    public virtual void PushHandlers(
        Boo.Lang.ICallable a,
        Boo.Lang.ICallable b)
    {
        closeHandlers.Push(a);
        cancelHandlers.Push(b);
        panelStack.Push(headerText.GetCode());
        headerText.SetCode(ScriptLoader.cda(170916));
        // The count is compared after the pushes, so it sees the new depth. RefreshPanels runs
        // only on the push that reaches exactly this count, not on deeper pushes.
        if(this.closeHandlers.Count == AssemblyLoader.ccv(134139))
            this.RefreshPanels();
    }
    /// <summary>
    /// Same as PushHandlers, except that the caller's text becomes the header. Its depth check
    /// reads AssemblyLoader.ccv with a different key than PushHandlers uses.
    /// </summary>
    public virtual void PushHandlersWithText(
        string a,
        Boo.Lang.ICallable b,
        Boo.Lang.ICallable d
    ){
        this.closeHandlers.Push(b);
        this.cancelHandlers.Push(d);

        this.panelStack.Push(this.headerText.GetCode());

        this.headerText.SetCode(a);
        if(this.closeHandlers.Count == AssemblyLoader.ccv(134143))
            this.RefreshPanels();
    }

    /// <summary>
    /// The names other panels use for PushHandlers: a page that opens hands its close handler and
    /// its close-at-once list callback to the lobby's stacks.
    /// </summary>
    public virtual void __n4ff41ff56dd37f40c7b22378(Boo.Lang.ICallable a, Boo.Lang.ICallable b) { PushHandlers(a, b); }
    public virtual void SetBackHandlers(Boo.Lang.ICallable a, Boo.Lang.ICallable b) { PushHandlers(a, b); }
    public virtual void PagePush(Boo.Lang.ICallable a, Boo.Lang.ICallable b) { PushHandlers(a, b); }
    public virtual void OnLoadComplete(Boo.Lang.ICallable a, Boo.Lang.ICallable b) { PushHandlers(a, b); }
    public virtual void Suspend(Boo.Lang.ICallable a, Boo.Lang.ICallable b) { PushHandlers(a, b); }
    private void PushBackHandler(Boo.Lang.ICallable a, Boo.Lang.ICallable b) { PushHandlers(a, b); }
    private void LoadAssets(Boo.Lang.ICallable a, Boo.Lang.ICallable b) { PushHandlers(a, b); }
    /// <summary>
    /// Same pairing as the aliases above, but the header text comes from the caller instead of the
    /// fixed string PushHandlers sets.
    /// </summary>
    public virtual void __n2b01fda9fa15ad948fe9ea1d(string a, Boo.Lang.ICallable b, Boo.Lang.ICallable d) { PushHandlersWithText(a, b, d); }

    /// <summary>
    /// Closes the top page: its handlers are popped and its close handler runs. With nothing
    /// stacked only PopHandler's warning is logged.
    /// </summary>
    public virtual void GoBack() {
        Boo.Lang.ICallable handler = PopHandler();
        // The handler is called with an empty argument array only after the stacks are popped, so
        // the header and the stack depth are already restored when it runs.
        if(handler != null)
            handler.Call(new object[0]);
    }
    /// <summary>
    /// Each of these three names calls GoBack unchanged.
    /// </summary>
    public virtual void __nd10c8375d0a88efd1bb0fa1a() { GoBack(); }
    public virtual void Resume() { GoBack(); }
    public virtual void PopPage() { GoBack(); }

    /// <summary>
    /// Drops the top page's handlers without running them, for a page that has closed itself.
    /// </summary>
    public virtual void __n167fa3bd837a7c1db48f1fdd() { PopHandler(); }
    public virtual void PopCallback() { PopHandler(); }
    /// <summary>
    /// Delegates to ClearStacks.
    /// </summary>
    public virtual void __nb81e891b59d623f0d364dc15() { ClearStacks(); }

    /// <summary>
    /// While a page waits on the server the lobby counts as busy, so closing the last page does not
    /// rebuild the layout under it; a failed request clears it again.
    /// </summary>
    public virtual void BeginRequest() { isBusy = true; }
    public virtual void CancelRequest() { isBusy = false; }

    /// <summary>
    /// Chooses between two fixed Vector4 values depending on CanOpenTutorial. RefreshPanels and the
    /// last method add their own deltas to this base. The last method also uses it unchanged when
    /// it builds the chat panel's tween.
    /// </summary>
    private Vector4 GetChatPanelOffset(){
        DFLobbyMaster right = this;
        return (right.CanOpenTutorial() == false) ? (new Vector4( AssemblyLoader.ccv(134163) , AssemblyLoader.ccv(134167) , AssemblyLoader.ccv(134171) , AssemblyLoader.ccv(134175) )) : (new Vector4( AssemblyLoader.ccv(134147) , AssemblyLoader.ccv(134151) , AssemblyLoader.ccv(134155) , AssemblyLoader.ccv(134159) ));
    }

    /// <summary>
    /// First chat panel mode. It passes a value chosen by CanOpenTutorial, then sets a z depth,
    /// then registers a key with LayoutPanelsCompact and __ne3d1a4cbec6d9cd2ccc33420 as its two
    /// callbacks.
    /// </summary>
    private void ConfigureChatPanelFirst(){
        DFLobbyMaster right = this;

        if(right.CanOpenTutorial() == true) this.chattingMiniPanel.__n4723b615355a86ae37d121b1( AssemblyLoader.ccv(134179));
        else this.chattingMiniPanel.__n4723b615355a86ae37d121b1( AssemblyLoader.ccv(134183));

        {
            int depth = AssemblyLoader.ccv(134187);
            // Vector3 is a struct, so the position is copied, its z changed, and the copy assigned
            // back. The change only takes effect through that assignment.
            UnityEngine.Vector3 position = this.chattingMiniPanel.Cache.localPosition;
            position.z = depth;
            this.chattingMiniPanel.Cache.localPosition = position;
        }
        this.chattingMiniPanel.__n0d116a395bbdbc523e3143ff(ScriptLoader.cda(138747), (Boo.Lang.ICallable)(new CompilerGenerated.VoidCallback(((DFLobbyMaster)this).LayoutPanelsCompact)), (Boo.Lang.ICallable)(new CompilerGenerated.VoidCallback(((DFLobbyMaster)this).__ne3d1a4cbec6d9cd2ccc33420)));
    }

    /// <summary>
    /// Second chat panel mode. Unlike the first, it starts by passing a fixed Vector4 to
    /// __n9883f0e5243f679c63323ba7 and does not check CanOpenTutorial. Its callbacks are
    /// ToggleGuildChatVisibility and ToggleGuildChatMessages.
    /// </summary>
    private void ConfigureChatPanelSecond(){
        ((JObject)this.chattingMiniPanel).__n9883f0e5243f679c63323ba7(new Vector4( AssemblyLoader.ccv(134191) , AssemblyLoader.ccv(134195) , AssemblyLoader.ccv(134199) , AssemblyLoader.ccv(134203) ));
        this.chattingMiniPanel.__n4723b615355a86ae37d121b1( AssemblyLoader.ccv(134207));

        {
            int depth = AssemblyLoader.ccv(134211);
            UnityEngine.Vector3 position = this.chattingMiniPanel.Cache.localPosition;
            position.z = depth;
            this.chattingMiniPanel.Cache.localPosition = position;
        }
        this.chattingMiniPanel.__n0d116a395bbdbc523e3143ff(ScriptLoader.cda(22231), (Boo.Lang.ICallable)(new CompilerGenerated.VoidCallback(ToggleGuildChatVisibility)), (Boo.Lang.ICallable)(new CompilerGenerated.VoidCallback(ToggleGuildChatMessages)));
    }

    /// <summary>
    /// Third chat panel mode. It takes the same steps as the second, with its own values and key
    /// and the champion road callbacks.
    /// </summary>
    private void ConfigureChatPanelThird(){
        ((JObject)this.chattingMiniPanel).__n9883f0e5243f679c63323ba7(new Vector4( AssemblyLoader.ccv(134215) , AssemblyLoader.ccv(134219) , AssemblyLoader.ccv(134223) , AssemblyLoader.ccv(134227) ));
        this.chattingMiniPanel.__n4723b615355a86ae37d121b1( AssemblyLoader.ccv(134231));

        {
            int depth = AssemblyLoader.ccv(134235);
            UnityEngine.Vector3 position = this.chattingMiniPanel.Cache.localPosition;
            position.z = depth;
            this.chattingMiniPanel.Cache.localPosition = position;
        }
        this.chattingMiniPanel.__n0d116a395bbdbc523e3143ff(ScriptLoader.cda(12170), (Boo.Lang.ICallable)(new CompilerGenerated.VoidCallback(ToggleChampionRoadChat)), (Boo.Lang.ICallable)(new CompilerGenerated.VoidCallback(ToggleChampionRoadAlerts)));
    }
    /// <summary>
    /// Like GetChatPanelOffset, picks one of two Vector4 values depending on CanOpenTutorial. It is
    /// buttonContainer's base position in all three layout methods.
    /// </summary>
    private Vector4 GetRightPanelOffset(){
        DFLobbyMaster right = this;
        return (right.CanOpenTutorial() == false) ? (new Vector4( AssemblyLoader.ccv(134255) , AssemblyLoader.ccv(134259) , AssemblyLoader.ccv(134263) , AssemblyLoader.ccv(134267) )) : (new Vector4( AssemblyLoader.ccv(134239) , AssemblyLoader.ccv(134243) , AssemblyLoader.ccv(134247) , AssemblyLoader.ccv(134251) ));
    }
    /// <summary>
    /// Runs when a push reaches the trigger depth. It first sets a keyed flag on each of the nine
    /// header and navigation buttons. Then each of the five panels that passes
    /// __n421dd6c30feb9149b349ae67 gets __n7f5465b4bea12e7c94f8ff2e, followed by a TintTween built
    /// from its base plus a fixed delta. Panels that fail the check are left as they are.
    /// </summary>
    public virtual void RefreshPanels(){

        DFLobbyMaster umb = this;
    	this.channelButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(134271) != 0);
    	this.teamButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(134275) != 0);
    	this.mailButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(134279) != 0);
    	this.eventButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(134283) != 0);
    	this.rankButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(134287) != 0);

        
    	this.mainButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(134291) != 0);
    	this.HeaderButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(134295) != 0);
    	this.backButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(134299) != 0);
    	this.createButton.__n8aabab9ba98811ca008e8883(AssemblyLoader.ccv(134303) != 0);
    	if(this.heroRoot.__n421dd6c30feb9149b349ae67())
    	{
    		this.heroRoot.__n7f5465b4bea12e7c94f8ff2e();
    		this.heroRoot.__ncde0a477c1bd5d1169068fae((AnimationBase)(new TintTween(((Vector4)( this.heroRootOffset + (new Vector4( AssemblyLoader.ccv(134307) , AssemblyLoader.ccv(134311) , AssemblyLoader.ccv(134315) , AssemblyLoader.ccv(134319) )))), AssemblyLoader.uiy(134323))), AssemblyLoader.ccv(134327), AssemblyLoader.ccv(134331) != 0);
    	}
    	// The chat panel and buttonContainer take their base from the getters that depend on
    	// CanOpenTutorial. heroRoot, eventPanel and accountBar use their stored offset fields.
    	if(((JObject)this.chattingMiniPanel).__n421dd6c30feb9149b349ae67())
    	{
    		((JObject)this.chattingMiniPanel).__n7f5465b4bea12e7c94f8ff2e();
    		((JObject)this.chattingMiniPanel).__ncde0a477c1bd5d1169068fae((AnimationBase)(new TintTween(((Vector4)( umb.GetChatPanelOffset() + (new Vector4( AssemblyLoader.ccv(134335) , AssemblyLoader.ccv(134339) , AssemblyLoader.ccv(134343) , AssemblyLoader.ccv(134347) )))), AssemblyLoader.uiy(134351))), AssemblyLoader.ccv(134355), AssemblyLoader.ccv(134359) != 0);
    	}
    	if(this.buttonContainer.__n421dd6c30feb9149b349ae67())
    	{
    		this.buttonContainer.__n7f5465b4bea12e7c94f8ff2e();
    		this.buttonContainer.__ncde0a477c1bd5d1169068fae((AnimationBase)(new TintTween(((Vector4)( umb.GetRightPanelOffset() + (new Vector4( AssemblyLoader.ccv(134363) , AssemblyLoader.ccv(134367) , AssemblyLoader.ccv(134371) , AssemblyLoader.ccv(134375) )))), AssemblyLoader.uiy(134379))), AssemblyLoader.ccv(134383), AssemblyLoader.ccv(134387) != 0);
    	}
    	if(((JObject)this.eventPanel).__n421dd6c30feb9149b349ae67())
    	{
    		((JObject)this.eventPanel).__n7f5465b4bea12e7c94f8ff2e();
    		((JObject)this.eventPanel).__ncde0a477c1bd5d1169068fae((AnimationBase)(new TintTween(((Vector4)( this.eventOffset + (new Vector4( AssemblyLoader.ccv(134391) , AssemblyLoader.ccv(134395) , AssemblyLoader.ccv(134399) , AssemblyLoader.ccv(134403) )))), AssemblyLoader.uiy(134407))), AssemblyLoader.ccv(134411), AssemblyLoader.ccv(134415) != 0);
    	}
    	if(((JObject)this.accountBar).__n421dd6c30feb9149b349ae67())
    	{
    		((JObject)this.accountBar).__n7f5465b4bea12e7c94f8ff2e();
    		((JObject)this.accountBar).__ncde0a477c1bd5d1169068fae((AnimationBase)(new TintTween(((Vector4)( this.accountBarOffset + (new Vector4( AssemblyLoader.ccv(134419) , AssemblyLoader.ccv(134423) , AssemblyLoader.ccv(134427) , AssemblyLoader.ccv(134431) )))), AssemblyLoader.uiy(134435))), AssemblyLoader.ccv(134439), AssemblyLoader.ccv(134443) != 0);
    	}
    	// Swipe scrolling is stopped before bottomBar and bottomPanel change. bottomPanel is
    	// tweened without the check the five panels above must pass.
    	this.scrollArea.StopSwipeScrolling();
    	this.bottomBar.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(134447) != 0);
    	this.bottomPanel.__n7f5465b4bea12e7c94f8ff2e();
    	this.bottomPanel.__ncde0a477c1bd5d1169068fae((AnimationBase)(new TintTween(new Vector4( AssemblyLoader.ccv(134451) , AssemblyLoader.ccv(134455) , AssemblyLoader.ccv(134459) , AssemblyLoader.ccv(134463) ), AssemblyLoader.uiy(134467))), AssemblyLoader.ccv(134471), AssemblyLoader.ccv(134475) != 0);
    	// When accountSession compares equal to null, the slider also gets a FadeTween after its
    	// value and flag are set. Otherwise it only gets a value and a flag, read from other keys.
    	if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator( this.accountSession,  null))
    	{
    		((JObject)this.ProgressSlider).__n7f5465b4bea12e7c94f8ff2e();
    		((JObject)this.ProgressSlider).__na5d1bfc41f7c667e3904d7c6( AssemblyLoader.ccv(134479));
    		((JObject)this.ProgressSlider).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(134483) != 0);
    		((JObject)this.ProgressSlider).__ncde0a477c1bd5d1169068fae((AnimationBase)(new FadeTween( AssemblyLoader.ccv(134487),  AssemblyLoader.ccv(134491), AssemblyLoader.uiy(134495))));
    	}
            else
    	{
    		((JObject)this.ProgressSlider).__n7f5465b4bea12e7c94f8ff2e();
    		((JObject)this.ProgressSlider).__na5d1bfc41f7c667e3904d7c6( AssemblyLoader.ccv(134499));
    		((JObject)this.ProgressSlider).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(134503) != 0);
    	}

    }
    /// <summary>
    /// This method and ShowOptionalButtons make the same two calls on PvpToggle and ProgressSlider.
    /// They differ only in the keys the flags are read from.
    /// </summary>
    public virtual void __ncdad3a60b3f2f99164e94fdc(){
    	this.PvpToggle.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(134507) != 0);
    	((JObject)this.ProgressSlider).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(134511) != 0);
    }
    public virtual void ShowOptionalButtons(){
    	this.PvpToggle.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(134515) != 0);
    	((JObject)this.ProgressSlider).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(134519) != 0);
    }
    /// <summary>
    /// Registered as a chat panel callback by ConfigureChatPanelFirst. It repeats the checked tween
    /// pattern of RefreshPanels, with its own deltas, for heroRoot, eventPanel, accountBar,
    /// PvpToggle (based on buttonRowBounds) and buttonContainer. It touches no buttons, bottomBar
    /// or ProgressSlider, and gives the chat panel only a flag at the end.
    /// </summary>
    public virtual void LayoutPanelsCompact(){
        DFLobbyMaster umb = this;
    	if(this.heroRoot.__n421dd6c30feb9149b349ae67())
    	{
    		this.heroRoot.__n7f5465b4bea12e7c94f8ff2e();
    		this.heroRoot.__ncde0a477c1bd5d1169068fae((AnimationBase)(new TintTween(((Vector4)( this.heroRootOffset + (new Vector4( AssemblyLoader.ccv(134523) , AssemblyLoader.ccv(134527) , AssemblyLoader.ccv(134531) , AssemblyLoader.ccv(134535) )))), AssemblyLoader.uiy(134539))), AssemblyLoader.ccv(134543), AssemblyLoader.ccv(134547) != 0);
    	}
    	if(((JObject)this.eventPanel).__n421dd6c30feb9149b349ae67())
    	{
    		((JObject)this.eventPanel).__n7f5465b4bea12e7c94f8ff2e();
    		((JObject)this.eventPanel).__ncde0a477c1bd5d1169068fae((AnimationBase)(new TintTween(((Vector4)( this.eventOffset + (new Vector4( AssemblyLoader.ccv(134551) , AssemblyLoader.ccv(134555) , AssemblyLoader.ccv(134559) , AssemblyLoader.ccv(134563) )))), AssemblyLoader.uiy(134567))), AssemblyLoader.ccv(134571), AssemblyLoader.ccv(134575) != 0);
    	}
    	if(((JObject)this.accountBar).__n421dd6c30feb9149b349ae67())
    	{
    		((JObject)this.accountBar).__n7f5465b4bea12e7c94f8ff2e();
    		((JObject)this.accountBar).__ncde0a477c1bd5d1169068fae((AnimationBase)(new TintTween(((Vector4)( this.accountBarOffset + (new Vector4( AssemblyLoader.ccv(134579) , AssemblyLoader.ccv(134583) , AssemblyLoader.ccv(134587) , AssemblyLoader.ccv(134591) )))), AssemblyLoader.uiy(134595))), AssemblyLoader.ccv(134599), AssemblyLoader.ccv(134603) != 0);
    	}
    	if(this.PvpToggle.__n421dd6c30feb9149b349ae67())
    	{
    		this.PvpToggle.__n7f5465b4bea12e7c94f8ff2e();
    		this.PvpToggle.__ncde0a477c1bd5d1169068fae((AnimationBase)(new TintTween(((Vector4)( this.buttonRowBounds + (new Vector4( AssemblyLoader.ccv(134607) , AssemblyLoader.ccv(134611) , AssemblyLoader.ccv(134615) , AssemblyLoader.ccv(134619) )))), AssemblyLoader.uiy(134623))), AssemblyLoader.ccv(134627), AssemblyLoader.ccv(134631) != 0);
    	}
    	if(this.buttonContainer.__n421dd6c30feb9149b349ae67())
    	{
    		this.buttonContainer.__n7f5465b4bea12e7c94f8ff2e();
    		this.buttonContainer.__ncde0a477c1bd5d1169068fae((AnimationBase)(new TintTween(((Vector4)( umb.GetRightPanelOffset() + (new Vector4( AssemblyLoader.ccv(134635) , AssemblyLoader.ccv(134639) , AssemblyLoader.ccv(134643) , AssemblyLoader.ccv(134647) )))), AssemblyLoader.uiy(134651))), AssemblyLoader.ccv(134655), AssemblyLoader.ccv(134659) != 0);
    	}
    	// Same order as in RefreshPanels: scrolling stops before bottomPanel is moved.
    	this.scrollArea.StopSwipeScrolling();
    	this.bottomPanel.__n7f5465b4bea12e7c94f8ff2e();
    	this.bottomPanel.__ncde0a477c1bd5d1169068fae((AnimationBase)(new TintTween(new Vector4( AssemblyLoader.ccv(134663) , AssemblyLoader.ccv(134667) , AssemblyLoader.ccv(134671) , AssemblyLoader.ccv(134675) ), AssemblyLoader.uiy(134679))), AssemblyLoader.ccv(134683), AssemblyLoader.ccv(134687) != 0);
    	((JObject)this.chattingMiniPanel).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(134691) != 0);
    }
    /// <summary>
    /// The other callback registered by ConfigureChatPanelFirst. Unlike the two methods above, it
    /// checks no panel first. Each panel gets __n7f5465b4bea12e7c94f8ff2e, a keyed flag and a
    /// TintTween built from its base alone, where RefreshPanels and LayoutPanelsCompact add a delta
    /// to that base.
    /// </summary>
    public virtual void __ne3d1a4cbec6d9cd2ccc33420(){

        DFLobbyMaster umb = this;
    	this.heroRoot.__n7f5465b4bea12e7c94f8ff2e();
    	this.heroRoot.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(134695) != 0);
    	this.heroRoot.__ncde0a477c1bd5d1169068fae((AnimationBase)(new TintTween(this.heroRootOffset, AssemblyLoader.uiy(134699))));
    	// eventPanel is not tweened directly here; ShowEventPanel receives a keyed flag instead.
    	umb.ShowEventPanel(AssemblyLoader.ccv(134703) != 0);
    	((JObject)this.accountBar).__n7f5465b4bea12e7c94f8ff2e();
    	((JObject)this.accountBar).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(134707) != 0);
    	// Only the next line depends on this null test. Despite the indentation, the accountBar
    	// tween after it runs in either case.
    	if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator( this.accountSession,  null))
    	this.accountBar.__nccbc7e295b64b8522d1a9776();
    ((JObject)this.accountBar).__ncde0a477c1bd5d1169068fae((AnimationBase)(new TintTween(this.accountBarOffset, AssemblyLoader.uiy(134711))));
    this.PvpToggle.__n7f5465b4bea12e7c94f8ff2e();
    this.PvpToggle.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(134715) != 0);
    this.PvpToggle.__ncde0a477c1bd5d1169068fae((AnimationBase)(new TintTween(this.buttonRowBounds, AssemblyLoader.uiy(134719))));
    // scrollArea gets __n168ecebe5a48f35a3e7490a6 here, where the other two layout methods call
    // StopSwipeScrolling.
    this.scrollArea.__n168ecebe5a48f35a3e7490a6();
    this.bottomPanel.__n7f5465b4bea12e7c94f8ff2e();
    this.bottomPanel.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(134723) != 0);
    this.bottomPanel.__ncde0a477c1bd5d1169068fae((AnimationBase)(new TintTween(new Vector4( AssemblyLoader.ccv(134727) , AssemblyLoader.ccv(134731) , AssemblyLoader.ccv(134735) , AssemblyLoader.ccv(134739) ), AssemblyLoader.uiy(134743))));
    ((JObject)this.chattingMiniPanel).__n7f5465b4bea12e7c94f8ff2e();
    ((JObject)this.chattingMiniPanel).__n9883f0e5243f679c63323ba7(((Vector4)(umb.GetChatPanelOffset() + (new Vector4( AssemblyLoader.ccv(134747) , AssemblyLoader.ccv(134751) , AssemblyLoader.ccv(134755) , AssemblyLoader.ccv(134759) )))));
    ((JObject)this.chattingMiniPanel).__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(134763) != 0);
    ((JObject)this.chattingMiniPanel).__ncde0a477c1bd5d1169068fae((AnimationBase)(new TintTween(((Vector4)umb.GetChatPanelOffset()), AssemblyLoader.uiy(134767))));
    // As with the chat panel above, buttonContainer is first given its base plus a delta through
    // __n9883f0e5243f679c63323ba7 and then tweened with the base alone. RefreshEventButtons runs
    // after that first call and before the flag is set.
    this.buttonContainer.__n7f5465b4bea12e7c94f8ff2e();
    this.buttonContainer.__n9883f0e5243f679c63323ba7(((Vector4)(umb.GetRightPanelOffset() + (new Vector4( AssemblyLoader.ccv(134771) , AssemblyLoader.ccv(134775) , AssemblyLoader.ccv(134779) , AssemblyLoader.ccv(134783) )))));
    umb.RefreshEventButtons();
    this.buttonContainer.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(134787) != 0);
    this.buttonContainer.__ncde0a477c1bd5d1169068fae((AnimationBase)(new TintTween(((Vector4)umb.GetRightPanelOffset()), AssemblyLoader.uiy(134791))));
    }



}
