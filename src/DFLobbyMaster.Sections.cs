/*
 * Lays out the lobby's side buttons and panels, and opens the lobby's sub-pages, mostly through
 * Unity coroutines. RefreshLayout stacks the visible buttons into a table of vertical offsets read
 * from AssemblyLoader. Whether accountSession is null decides which buttons take a slot. It then
 * either tweens or snaps the bottom panel, hero root, chat panel, right container and account bar
 * into place. Page openers pair a panel's Open call with PushHandlers, which gets a VoidCallback
 * and a ListCallback. Most public Show methods only start a nested generator that waits one frame
 * before calling back into the owning lobby.
 */
using UnityEngine;
using System.Collections;

using Core;
using CompilerGenerated;


public partial class DFLobbyMaster : JObject
{
    /// <summary>
    /// Each shown button takes slotOffsets[slot] as the third component of its area and then moves
    /// slot forward. With no session the slots go, in order, to channel, team, mail, event, rank
    /// and battle, which is six buttons. With a session only team, battle and arena are placed,
    /// after an extra slot advance. When immediate is false, panels start at their target plus a
    /// loaded shift and a tween is thrown toward the target. When it is true, targets are set
    /// directly.
    /// </summary>
    public virtual void RefreshLayout( bool immediate )
    {
        // The table's size, contents and starting slot all come from AssemblyLoader. Every later
        // slotOffsets[slot] read must stay below the array length, or the indexer throws
        // IndexOutOfRangeException.
        int[] slotOffsets = new int[AssemblyLoader.GetInt( 134795 )];
        AssemblyLoader.FillArray( slotOffsets, 134799 );
        int slot = AssemblyLoader.GetInt( 134824 );
        //
        if( accountSession == null )
        {
            // Only the no-session branch places the channel button and advances slot. With a
            // session it is just toggled and takes no slot.
            channelButton.SetActive( AssemblyLoader.GetInt( 134828 ) != 0 );
            channelButton.SetArea( new Vector4( (float)AssemblyLoader.GetInt( 134832 ), (float)AssemblyLoader.GetInt( 134836 ), (float)slotOffsets[slot], (float)AssemblyLoader.GetInt( 134840 ) ) );
            slot += AssemblyLoader.GetInt( 134844 );
        }
        else channelButton.SetActive( AssemblyLoader.GetInt( 134848 ) != 0 );
        //
        if( accountSession != null )
        {
            // This runs before the team button reads its offset. With a session, the starting slot
            // and the offsets from a loaded start index onward, at a loaded stride, are all
            // shifted before any button is placed.
            slot += AssemblyLoader.GetInt( 134852 );
            for( int i = AssemblyLoader.GetInt( 134856 ); i < slotOffsets.Length; i += AssemblyLoader.GetInt( 134864 ) ) slotOffsets[i] += AssemblyLoader.GetInt( 134860 );
        }

        // The team button is placed whether or not a session exists, so it always consumes one
        // slot.
        teamButton.SetActive( AssemblyLoader.GetInt( 134868 ) != 0 );
        teamButton.SetArea( new Vector4( (float)AssemblyLoader.GetInt( 134872 ), (float)AssemblyLoader.GetInt( 134876 ), (float)slotOffsets[slot], (float)AssemblyLoader.GetInt( 134880 ) ) );
        slot += AssemblyLoader.GetInt( 134884 );

        if( accountSession == null )
        {
            // The mail button follows the same rule as the channel button: it gets a slot only
            // when accountSession is null.
            mailButton.SetActive( AssemblyLoader.GetInt( 134888 ) != 0 );
            mailButton.SetArea( new Vector4( (float)AssemblyLoader.GetInt( 134892 ), (float)AssemblyLoader.GetInt( 134896 ), (float)slotOffsets[slot], (float)AssemblyLoader.GetInt( 134900 ) ) );
            slot += AssemblyLoader.GetInt( 134904 );
        }
        else mailButton.SetActive( AssemblyLoader.GetInt( 134908 ) != 0 );

        //
        if( accountSession == null )
        {
            // With no session the event button takes the next slot, and its sprite, labels, badge
            // and click handler are then chosen by an unlock check.
            eventButton.SetActive( AssemblyLoader.GetInt( 134912 ) != 0 );
            eventButton.SetArea( new Vector4( (float)AssemblyLoader.GetInt( 134916 ), (float)AssemblyLoader.GetInt( 134920 ), (float)slotOffsets[slot], (float)AssemblyLoader.GetInt( 134924 ) ) );
            slot += AssemblyLoader.GetInt( 134928 );

            // The casts to JSprite and, below, JDynamicText throw InvalidCastException if the
            // named child has another type.
            var mission = (JSprite)eventButton.FindChild( "mission_001_s" );

            var lbl = eventButton.FindChild( ScriptLoader.GetString( 10237 ) );

            var lbl2 = eventButton.FindChild( "mission_bg1" );

            var totalMissionComp = eventButton.FindChild( ScriptLoader.GetString( 8162 ) );

            // The badge text lives in a child of the badge container, found under the same label
            // name used on the button itself.
            var myDynTxt = (JDynamicText)totalMissionComp.FindChild( ScriptLoader.GetString( 10237 ) );
            //
            if( GameSession.GetInstance().IsUnlocked( ScriptLoader.GetString( 170987 ) ) )
            {
                // In the unlocked case the sprite switches, both labels are toggled by loaded
                // flags, and clicks go to CheckStatusStart.
                mission.TrySetSprite( "mission_003_s" );

                lbl.SetActive( AssemblyLoader.GetInt( 134932 ) != 0 );
                lbl2.SetActive( AssemblyLoader.GetInt( 134936 ) != 0 );

                eventButton.SetClickHandler( new VoidCallback( CheckStatusStart ) );

                // The badge number is the sum of pending mission rewards and pending achievement
                // rewards.
                int ctComp = GameSession.GetInstance().GetMissionRewardCount() + GameSession.GetInstance().GetAchievementRewardCount();

                // The badge shows only when the sum is above a loaded threshold; otherwise the
                // container is hidden.
                if( ctComp > AssemblyLoader.GetInt( 134940 ) )
                {
                    totalMissionComp.SetActive( AssemblyLoader.GetInt( 134944 ) != 0 );

                    string txt = ctComp.ToString();

                    myDynTxt.SetText( txt );

                    // The badge width grows with the digit count: txt.Length times a loaded
                    // per-digit width plus loaded padding. A count of 12 gives two digits; a count
                    // of 105 gives three, one per-digit width wider.
                    totalMissionComp.SetSize( new Vector4( AssemblyLoader.GetInt( 134948 ), AssemblyLoader.GetInt( 134952 ), (float)( txt.Length * AssemblyLoader.GetInt( 134956 ) + AssemblyLoader.GetInt( 134960 ) ), (float)AssemblyLoader.GetInt( 134964 ) ) );
                }
                else totalMissionComp.SetActive( AssemblyLoader.GetInt( 134968 ) != 0 );
            }
            else
            {
                // In the locked case the sprite and labels take their other state,
                // ShowNoticeOverlay2 takes the click, and the badge is hidden whatever the reward
                // count.
                mission.TrySetSprite( "mission_002_s" );
                lbl.SetActive( AssemblyLoader.GetInt( 134972 ) != 0 );
                lbl2.SetActive( AssemblyLoader.GetInt( 134976 ) != 0 );
                //
                eventButton.SetClickHandler( new VoidCallback( ShowNoticeOverlay2 ) );

                // The badge stays hidden while the feature is locked, even if rewards are pending.
                totalMissionComp.SetActive( AssemblyLoader.GetInt( 134980 ) != 0 );
            }
        }
        else eventButton.SetActive( AssemblyLoader.GetInt( 134984 ) != 0 );
        //
        if( accountSession == null )
        {
            // The rank button follows the event button's pattern: it takes a slot only with no
            // session, and its look and click are set by an unlock check.
            rankButton.SetActive( AssemblyLoader.GetInt( 134988 ) != 0 );
            rankButton.SetArea( new Vector4( (float)AssemblyLoader.GetInt( 134992 ), (float)AssemblyLoader.GetInt( 134996 ), (float)slotOffsets[slot], (float)AssemblyLoader.GetInt( 135000 ) ) );
            slot += AssemblyLoader.GetInt( 135004 );

            var daily = (JSprite)rankButton.FindChild( "daily_002_s" );
            var dailyLbl = rankButton.FindChild( ScriptLoader.GetString( 10237 ) );
            var dailyLbl2 = rankButton.FindChild( "mission_bg1" );

            // When unlocked, a click runs RunRefreshGuildBattle; when locked, it runs
            // ShowErrorOverlay. The sprite and labels switch with it.
            if( GameSession.GetInstance().IsUnlocked( ScriptLoader.GetString( 13687 ) ) )
            {
                daily.TrySetSprite( ScriptLoader.GetString( 171079 ) );
                dailyLbl.SetActive( AssemblyLoader.GetInt( 135008 ) != 0 );
                dailyLbl2.SetActive( AssemblyLoader.GetInt( 135012 ) != 0 );
                rankButton.SetClickHandler( new VoidCallback( RunRefreshGuildBattle ) );
            }
            else
            {
                daily.TrySetSprite( ScriptLoader.GetString( 171102 ) );
                dailyLbl.SetActive( AssemblyLoader.GetInt( 135016 ) != 0 );
                dailyLbl2.SetActive( AssemblyLoader.GetInt( 135020 ) != 0 );
                rankButton.SetClickHandler( new VoidCallback( ShowErrorOverlay ) );
            }
        }
        else rankButton.SetActive( AssemblyLoader.GetInt( 135024 ) != 0 );
        //
        var battle = (JSprite)battleButton.FindChild( ScriptLoader.GetString( 171145 ) );
        // The battle button's sprite and labels are chosen by its own unlock check on every call,
        // whether or not a session exists.
        var battleLbl = battleButton.FindChild( ScriptLoader.GetString( 10237 ) );
        var battleLbl2 = battleButton.FindChild( "mission_bg1" );

        if( GameSession.GetInstance().IsUnlocked( ScriptLoader.GetString( 6601 ) ) )
        {
            battle.TrySetSprite( ScriptLoader.GetString( 171158 ) );
            battleLbl.SetActive( AssemblyLoader.GetInt( 135028 ) != 0 );
            battleLbl2.SetActive( AssemblyLoader.GetInt( 135032 ) != 0 );
        }
        else
        {
            battle.TrySetSprite( ScriptLoader.GetString( 171183 ) );
            battleLbl.SetActive( AssemblyLoader.GetInt( 135036 ) != 0 );
            battleLbl2.SetActive( AssemblyLoader.GetInt( 135040 ) != 0 );
        }
        // The battle button is placed after the rank slot, so its offset depends on how many
        // earlier buttons took slots.
        battleButton.SetActive( AssemblyLoader.GetInt( 135044 ) != 0 );
        battleButton.SetArea( new Vector4( (float)AssemblyLoader.GetInt( 135048 ), (float)AssemblyLoader.GetInt( 135052 ), (float)slotOffsets[slot], (float)AssemblyLoader.GetInt( 135056 ) ) );
        slot += AssemblyLoader.GetInt( 135060 );

        if( accountSession != null )
        {
            // Arena is the reverse of channel, mail, event and rank: it gets a slot only when a
            // session exists.
            arenaButton.SetActive( AssemblyLoader.GetInt( 135064 ) != 0 );
            arenaButton.SetArea( new Vector4( (float)AssemblyLoader.GetInt( 135068 ), (float)AssemblyLoader.GetInt( 135072 ), (float)slotOffsets[slot], (float)AssemblyLoader.GetInt( 135076 ) ) );
            slot += AssemblyLoader.GetInt( 135080 );
        }
        else arenaButton.SetActive( AssemblyLoader.GetInt( 135084 ) != 0 );

        // Interactable flags are set from loaded values after every button has been placed,
        // including buttons hidden above.
        channelButton.SetInteractable( AssemblyLoader.GetInt( 135088 ) != 0 );
        teamButton.SetInteractable( AssemblyLoader.GetInt( 135092 ) != 0 );
        mailButton.SetInteractable( AssemblyLoader.GetInt( 135096 ) != 0 );
        eventButton.SetInteractable( AssemblyLoader.GetInt( 135100 ) != 0 );
        rankButton.SetInteractable( AssemblyLoader.GetInt( 135104 ) != 0 );
        mainButton.SetInteractable( AssemblyLoader.GetInt( 135108 ) != 0 );
        HeaderButton.SetInteractable( AssemblyLoader.GetInt( 135112 ) != 0 );
        backButton.SetInteractable( AssemblyLoader.GetInt( 135116 ) != 0 );
        createButton.SetInteractable( AssemblyLoader.GetInt( 135120 ) != 0 );
        // These two are toggled here and then set again inside the branches below when no action,
        // message or tutorial step is pending.
        chattingMiniPanel.SetActive( AssemblyLoader.GetInt( 135124 ) != 0 );
        buttonContainer.SetActive( AssemblyLoader.GetInt( 135128 ) != 0 );

        //
        if( pendingAction == null )
        if( pendingMessage == null && accountSession == null )
        {
            // The two stacked ifs without braces form one condition. The scroll filter runs only
            // when pendingAction, pendingMessage and accountSession are all null.
            scrollArea.FilterScrollableComponentsInRange();
        }

        //
        bottomBar.SetActive( AssemblyLoader.GetInt( 135132 ) != 0 );
        // This runs before either branch below sets new areas or throws tweens on these two
        // components.
        bottomPanel.CancelAreaCommand();
        ProgressSlider.CancelAreaCommand();
        //
        if( !immediate )
        {
            // In the animated path, the bottom panel is placed at a loaded area and handed a
            // TintTween with a loaded target and a loaded float.
            bottomPanel.SetActive( AssemblyLoader.GetInt( 135136 ) != 0 );
            bottomPanel.SetArea( new Vector4( (float)AssemblyLoader.GetInt( 135140 ), (float)AssemblyLoader.GetInt( 135144 ), (float)AssemblyLoader.GetInt( 135148 ), (float)AssemblyLoader.GetInt( 135152 ) ) );
            bottomPanel.ThrowSystemAction( new TintTween( new Vector4( (float)AssemblyLoader.GetInt( 135156 ), (float)AssemblyLoader.GetInt( 135160 ), (float)AssemblyLoader.GetInt( 135164 ), (float)AssemblyLoader.GetInt( 135168 ) ), AssemblyLoader.GetFloat( 135172 ) ) );
            //
            heroRoot.CancelAreaCommand();
            heroRoot.SetActive( AssemblyLoader.GetInt( 135176 ) != 0 );
            // The hero root starts at heroRootOffset plus a loaded shift, and its TintTween is
            // given heroRootOffset itself. The chat panel, right container and account bar below
            // follow the same pattern.
            heroRoot.SetArea( heroRootOffset + new Vector4( (float)AssemblyLoader.GetInt( 135180 ), (float)AssemblyLoader.GetInt( 135184 ), (float)AssemblyLoader.GetInt( 135188 ), (float)AssemblyLoader.GetInt( 135192 ) ) );
            heroRoot.ThrowSystemAction( new TintTween( heroRootOffset, AssemblyLoader.GetFloat( 135196 ) ) );
            //
            if( accountSession == null )
            {
                // Chat, event banners and the right container are laid out only when no action,
                // message or tutorial step is pending. accountBar.Refresh still runs whenever
                // there is no session.
                if( pendingAction == null )
                if( pendingMessage == null )
                if( DFUITutorial.GetInstance().GetActiveStep() == null )
                {
                    ShowEventPanel( AssemblyLoader.GetInt( 135200 ) != 0 );
                    //
                    chattingMiniPanel.CancelAreaCommand();
                    chattingMiniPanel.SetActive( AssemblyLoader.GetInt( 135204 ) != 0 );
                    // GetChatPanelOffset is called twice: once as the base for the shifted start
                    // and once as the tween's target.
                    chattingMiniPanel.SetArea( GetChatPanelOffset() + new Vector4( (float)AssemblyLoader.GetInt( 135208 ), (float)AssemblyLoader.GetInt( 135212 ), (float)AssemblyLoader.GetInt( 135216 ), (float)AssemblyLoader.GetInt( 135220 ) ) );
                    chattingMiniPanel.ThrowSystemAction( new TintTween( GetChatPanelOffset(), AssemblyLoader.GetFloat( 135224 ) ) );
                    //
                    RefreshEventButtons();
                    //
                    buttonContainer.CancelAreaCommand();
                    buttonContainer.SetActive( AssemblyLoader.GetInt( 135228 ) != 0 );
                    buttonContainer.SetArea( GetRightPanelOffset() + new Vector4( (float)AssemblyLoader.GetInt( 135232 ), (float)AssemblyLoader.GetInt( 135236 ), (float)AssemblyLoader.GetInt( 135240 ), (float)AssemblyLoader.GetInt( 135244 ) ) );
                    buttonContainer.ThrowSystemAction( new TintTween( GetRightPanelOffset(), AssemblyLoader.GetFloat( 135248 ) ) );
                }
                // This stays outside the pending checks, so the account bar refreshes whenever
                // accountSession is null, even if the panels above are skipped.
                accountBar.Refresh();
            }
            //
            accountBar.CancelAreaCommand();
            accountBar.SetActive( AssemblyLoader.GetInt( 135252 ) != 0 );
            accountBar.SetArea( accountBarOffset + new Vector4( (float)AssemblyLoader.GetInt( 135256 ), (float)AssemblyLoader.GetInt( 135260 ), (float)AssemblyLoader.GetInt( 135264 ), (float)AssemblyLoader.GetInt( 135268 ) ) );
            accountBar.ThrowSystemAction( new TintTween( accountBarOffset, AssemblyLoader.GetFloat( 135272 ) ) );
            //
            ProgressSlider.ThrowSystemAction( new FadeTween( ProgressSlider.GetColor().a, AssemblyLoader.GetInt( 135276 ), AssemblyLoader.GetFloat( 135280 ) ), (float)AssemblyLoader.GetInt( 135284 ), AssemblyLoader.GetInt( 135288 ) != 0 );
        }
        else
        {
            // The immediate path sets the same final states with no tweens. Alpha is set directly
            // here because no fade will bring it in.
            bottomPanel.SetAlpha( (float)AssemblyLoader.GetInt( 135292 ) );
            bottomPanel.SetActive( AssemblyLoader.GetInt( 135296 ) != 0 );
            bottomPanel.SetArea( new Vector4( (float)AssemblyLoader.GetInt( 135300 ), (float)AssemblyLoader.GetInt( 135304 ), (float)AssemblyLoader.GetInt( 135308 ), (float)AssemblyLoader.GetInt( 135312 ) ) );
            //
            heroRoot.SetArea( heroRootOffset );
            // The immediate path places the hero root straight at heroRootOffset with no shift.
            heroRoot.SetActive( AssemblyLoader.GetInt( 135316 ) != 0 );
            //
            if( accountSession == null )
            {
                // The same three-way pending check as the animated path gates the chat panel,
                // banners and right container here.
                if( pendingAction == null )
                if( pendingMessage == null )
                if( DFUITutorial.GetInstance().GetActiveStep() == null )
                {
                    ShowEventPanel( AssemblyLoader.GetInt( 135320 ) != 0 );
                    //
                    chattingMiniPanel.SetArea( GetChatPanelOffset() );
                    chattingMiniPanel.SetActive( AssemblyLoader.GetInt( 135324 ) != 0 );
                    //
                    RefreshEventButtons();
                    //
                    buttonContainer.SetArea( GetRightPanelOffset() );
                    buttonContainer.SetActive( AssemblyLoader.GetInt( 135328 ) != 0 );
                }
                // As in the animated path, the account bar refreshes whenever there is no session.
                accountBar.Refresh();
            }
            //
            accountBar.SetArea( accountBarOffset );
            accountBar.SetActive( AssemblyLoader.GetInt( 135332 ) != 0 );
            //
            ProgressSlider.SetActive( AssemblyLoader.GetInt( 135336 ) != 0 );
        }

        // With a session, this runs after either branch. It cancels the slider's command and
        // overrides the fade or SetActive just applied with loaded alpha and active values.
        if( accountSession != null )
        {
            ProgressSlider.CancelAreaCommand();
            ProgressSlider.SetAlpha( (float)AssemblyLoader.GetInt( 135340 ) );
            ProgressSlider.SetActive( AssemblyLoader.GetInt( 135344 ) != 0 );
        }

        // The alert sprite and quick quest bar are refreshed last, once every button's state is
        // final.
        UpdateAlertSprite();

        quickQuestBar.RefreshUI();
    }

    /// <summary>
    /// Each call makes a new CounterState, so handlers built for different indices never share a
    /// count. _index must be a valid BoardCharacters index.
    /// </summary>
    private void SelectBoardCharacter( int _index )
    {
        CounterState state = new CounterState();
        state.Count = _index;

        // The click handler is the ProcessSelection method of a SelectionHandler that holds this
        // lobby and the state.
        BoardCharacters[state.Count].SetClickHandler( new VoidCallback( new SelectionHandler( this, state ).ProcessSelection ) );
    }

    /// <summary>
    /// Only the board character at a loaded index is toggled.
    /// </summary>
    public virtual void SetBoardActive( bool _bNew )
    {
        BoardCharacters[AssemblyLoader.GetInt( 135348 )].SetActive( _bNew );
    }

    /// <summary>
    /// Forwards unchanged to SetBoardActive.
    /// </summary>
    public virtual void __n61a4be89b037bea171806718( bool _bNew )
    {
        SetBoardActive( _bNew );
    }

    /// <summary>
    /// Close is called only when that board character reports IsShowing, so an unshown character is
    /// left alone.
    /// </summary>
    public virtual void UpdateBoardCharacter()
    {
        if( BoardCharacters[AssemblyLoader.GetInt( 135352 )].IsShowing() )
        {
            BoardCharacters[AssemblyLoader.GetInt( 135356 )].Close();
        }
    }

    /// <summary>
    /// The animation named by the argument is preloaded before any board character is refreshed.
    /// Four characters at loaded indices then refresh: one with the string, one plainly, one
    /// delayed and one timed, the last two by loaded floats.
    /// </summary>
    public virtual void EnterLobby( string _gemExchangeAdd )
    {
        AnimationLibrary.GetInstance().Preload( _gemExchangeAdd );

        BoardCharacters[AssemblyLoader.GetInt( 135360 )].RefreshExplore( _gemExchangeAdd );
        BoardCharacters[AssemblyLoader.GetInt( 135364 )].RefreshExplore();
        BoardCharacters[AssemblyLoader.GetInt( 135368 )].RefreshExploreDelayed( (float)AssemblyLoader.GetInt( 135372 ) );
        BoardCharacters[AssemblyLoader.GetInt( 135376 )].RefreshExploreTimed( (float)AssemblyLoader.GetInt( 135380 ) );
    }

    /// <summary>
    /// This works like EnterLobby except for its second refresh step, which _forced picks.
    /// </summary>
    public virtual void EnterLobbyWithMode( string _gemExchangeAdd, string _forced )
    {
        AnimationLibrary.GetInstance().Preload( _gemExchangeAdd );

        BoardCharacters[AssemblyLoader.GetInt( 135384 )].RefreshExplore( _gemExchangeAdd );

        // The == operator compares string contents. "friends_in" forces that level with a loaded
        // flag, "quest_in" calls ForceLevelQuestIn, and anything else, including null, falls back
        // to RefreshExplore.
        if( _forced == "friends_in" ) BoardCharacters[AssemblyLoader.GetInt( 135388 )].ForceLevel( "friends_in", AssemblyLoader.GetInt( 135392 ) != 0 );
        else if( _forced == "quest_in" ) BoardCharacters[AssemblyLoader.GetInt( 135396 )].ForceLevelQuestIn();
        else BoardCharacters[AssemblyLoader.GetInt( 135400 )].RefreshExplore();

        BoardCharacters[AssemblyLoader.GetInt( 135404 )].RefreshExploreDelayed( (float)AssemblyLoader.GetInt( 135408 ) );
        BoardCharacters[AssemblyLoader.GetInt( 135412 )].RefreshExploreTimed( (float)AssemblyLoader.GetInt( 135416 ) );
    }

    // ------------------------
    public virtual void ShowStatus( LevelRecord _bp )
    {
        // The page opens with the ScriptLoader string that most openers in this class pass as
        // their open argument.
        ShowStatusWithText( _bp, ScriptLoader.GetString( 115941 ) );
    }

    /// <summary>
    /// The panel is filled with the record before handlers are pushed and before it opens, so it
    /// opens already showing the record.
    /// </summary>
    public virtual void ShowStatusWithText( LevelRecord _bp, string _zOrder )
    {
        statusPanel.RefreshUI( _bp );
        PushHandlers( new VoidCallback( RunRefreshFriends ), new ListCallback( RefreshStatus ) );

        statusPanel.Open( _zOrder );
    }

    /// <summary>
    /// Forwards unchanged to ShowStatus.
    /// </summary>
    public virtual void __n85f9939add16376680d73ff4( LevelRecord _bp )
    {
        ShowStatus( _bp );
    }

    /// <summary>
    /// A hero picked on the lobby board opens its status.
    /// </summary>
    public virtual void SelectEntry( LevelRecord _bp )
    {
        ShowStatus( _bp );
    }

    /// <summary>
    /// Uses the same default open string as ShowStatus.
    /// </summary>
    public virtual void ShowStatusDetails( LevelRecord _bp )
    {
        ShowStatusDetails( _bp, ScriptLoader.GetString( 115941 ) );
    }

    /// <summary>
    /// This differs from ShowStatusWithText only in the pushed pair and in calling OpenDetails
    /// instead of Open.
    /// </summary>
    public virtual void ShowStatusDetails( LevelRecord _bp, string _zOrder )
    {
        statusPanel.RefreshUI( _bp );
        PushHandlers( new VoidCallback( RunRefreshFriendsOnShow ), new ListCallback( RefreshStatusDetails ) );

        statusPanel.OpenDetails( _zOrder );
    }

    /// <summary>
    /// The panel gets a ScriptLoader view-change string, then the whole lobby is laid out again
    /// with a loaded immediate flag.
    /// </summary>
    private void ResetStatus()
    {
        statusPanel.HandleViewChange( ScriptLoader.GetString( 20955 ) );
        RefreshLayout( AssemblyLoader.GetInt( 135420 ) != 0 );
    }
    // ------------------------

    public virtual void ShowFusion( string _category, LevelRecord _bp, string _from )
    {
        // Handlers are pushed before the fusion page opens with the caller's category, record and
        // origin.
        PushHandlers( new VoidCallback( RunOpenStore ), new ListCallback( OpenFusion ) );
        fusionPanel.OpenFusion( _category, _bp, _from );
    }

    /// <summary>
    /// Unity runs the generator's steps up to its first yield at once. Steps after a yield return
    /// null resume on the next frame.
    /// </summary>
    private void StartRefreshLobby()
    {
        StartCoroutine_Auto( RefreshLobbyRoutine() );
    }

    private IEnumerator RefreshLobbyRoutine()
    {
        return new PauseLobbyGenerator( this ).GetEnumerator();
    }

    /// <summary>
    /// After one frame, the entrance becomes ShowFusion's category, and null is passed as the
    /// origin.
    /// </summary>
    public virtual void EnterDungeon( string _entrance, LevelRecord _bp )
    {
        StartCoroutine_Auto( EnterDungeonRoutine( _entrance, _bp ) );
    }

    private IEnumerator EnterDungeonRoutine( string _entrance, LevelRecord _bp )
    {
        return new EnterDungeonEnumerator( _entrance, _bp, this ).GetEnumerator();
    }

    /// <summary>
    /// The status page and the fusion panel both refresh with the same default string. The status
    /// page also opens.
    /// </summary>
    public virtual void RefreshStatusAndFusion( string _entrance, LevelRecord _bp )
    {
        statusPanel.RefreshUI( _bp );
        statusPanel.Open( ScriptLoader.GetString( 115941 ) );
        fusionPanel.Refresh( ScriptLoader.GetString( 115941 ) );
    }

    /// <summary>
    /// Only the record reaches the generator, which acts before its first yield, so the team page
    /// opens within this call.
    /// </summary>
    public virtual void ShowTeam( string _entrance, LevelRecord _bp )
    {
        StartCoroutine_Auto( ShowTeamRoutine( _entrance, _bp ) );
    }

    private IEnumerator ShowTeamRoutine( string _entrance, LevelRecord _bp )
    {
        return new ApplyEntryGenerator( _bp, this ).GetEnumerator();
    }

    /// <summary>
    /// _bNew chooses the open argument: the default string when true, null when false.
    /// </summary>
    public virtual void ShowQuest( LevelRecord _bp, bool _bNew )
    {
        StartCoroutine_Auto( ShowQuestRoutine( _bp, _bNew ) );
    }

    private IEnumerator ShowQuestRoutine( LevelRecord _bp, bool _bNew )
    {
        return new ShowQuestEnumerator( _bp, _bNew, this ).GetEnumerator();
    }

    /// <summary>
    /// The mail page opens on the frame after this call.
    /// </summary>
    public virtual void ShowMail( LevelRecord _bp )
    {
        StartCoroutine_Auto( ShowMailRoutine( _bp ) );
    }

    private IEnumerator ShowMailRoutine( LevelRecord _bp )
    {
        return new RemoveEntryGenerator( _bp, this ).GetEnumerator();
    }

    /// <summary>
    /// The detailed status opens after one frame, through the default-string overload.
    /// </summary>
    public virtual void ShowRank( LevelRecord _bp )
    {
        StartCoroutine_Auto( ShowRankRoutine( _bp ) );
    }

    private IEnumerator ShowRankRoutine( LevelRecord _bp )
    {
        return new SelectEntryGenerator( _bp, this ).GetEnumerator();
    }

    /// <summary>
    /// The store opens and its handlers are pushed within this call, before the generator's yield.
    /// </summary>
    public virtual void ShowShop( LevelRecord _bp )
    {
        StartCoroutine_Auto( ShowShopRoutine( _bp ) );
    }

    private IEnumerator ShowShopRoutine( LevelRecord _bp )
    {
        return new PlayEntryGenerator( _bp, this ).GetEnumerator();
    }

    /// <summary>
    /// Forwards unchanged to ShowChat.
    /// </summary>
    public virtual void __n4a35ad75f928b2364bae7003( string header_set, string message_set )
    {
        ShowChat( header_set, message_set );
    }

    /// <summary>
    /// The info message appears one frame later, with the message as its only line.
    /// </summary>
    public virtual void ShowChat( string header_set, string message_set )
    {
        StartCoroutine_Auto( ShowChatRoutine( header_set, message_set ) );
    }

    private IEnumerator ShowChatRoutine( string header_set, string message_set )
    {
        return new ConnectGenerator( header_set, message_set, this ).GetEnumerator();
    }

    /// <summary>
    /// The board is laid out again on the next frame.
    /// </summary>
    private void StartBoardRoutine()
    {
        StartCoroutine_Auto( BoardRoutine() );
    }

    private IEnumerator BoardRoutine()
    {
        return new BoardEnumerator( this ).GetEnumerator();
    }

    /// <summary>
    /// The team heroes page opens on the next frame.
    /// </summary>
    private void StartTeamRoutine()
    {
        StartCoroutine_Auto( TeamRoutine() );
    }

    private IEnumerator TeamRoutine()
    {
        return new RefreshStatusGenerator( this ).GetEnumerator();
    }

    /// <summary>
    /// The stacked ifs mean the refresh request is sent only when no close handlers remain and the
    /// session has expired. With handlers present, the main panel opens even if the session has
    /// expired.
    /// </summary>
    private void OnCloseRequested()
    {
        if( closeHandlers.Count == 0 )
        if( GameSession.GetInstance().IsSessionExpired() )
        {
            // The overlay countdown is raised before the request is sent. HandleRefreshResponse
            // receives the reply, and the early return skips ShowMainPanel.
            DFOverlay.GetInstance().IncreaseCountdown();

            DFNetwork.GetInstance().SendRequest( DFNetwork.EXCEPTION_CB, new ResultCallback( HandleRefreshResponse ) );
            return;
        }
        ShowMainPanel();
    }

    /// <summary>
    /// Unlike ShowTeamHeroes2, this pushes handlers before opening the panel.
    /// </summary>
    private void ShowMainPanel()
    {
        PushHandlers( new VoidCallback( RunResetIdleMail ), new ListCallback( OpenQuests ) );

        questPanel.Open( ScriptLoader.GetString( 115941 ) );
    }

    /// <summary>
    /// The quest panel gets the view-change string, then the lobby is laid out again with a loaded
    /// immediate flag.
    /// </summary>
    private void ResetMainPanel()
    {
        questPanel.HandleViewChange( ScriptLoader.GetString( 20955 ) );
        RefreshLayout( AssemblyLoader.GetInt( 135424 ) != 0 );
    }

    /// <summary>
    /// A null entrance makes the reload routine skip opening a dungeon at its end.
    /// </summary>
    public virtual void ReloadLobby()
    {
        ReloadLobbyTo( null );
    }

    /// <summary>
    /// Stacks are cleared within this call, and the rest of the reload runs on the next frame.
    /// </summary>
    public virtual void ReloadLobbyTo( string _entrance )
    {
        StartCoroutine_Auto( ReloadLobbyRoutine( _entrance ) );
    }

    private IEnumerator ReloadLobbyRoutine( string _entrance )
    {
        return new JoinRoomGenerator( _entrance, this ).GetEnumerator();
    }

    /// <summary>
    /// Mode starts as the 7514 string. Without that record the stage keeps it. With it and a 101801
    /// record, mode becomes the 115792 string only if a 101820 record exists and the cache has the
    /// stage, otherwise the 101820 string. Without a 101801 record, mode becomes the 101801 string
    /// only once its record count reaches a loaded threshold.
    /// </summary>
    private void ShowDungeonResult( StageConfig _stage, int _sub, string _zOrder )
    {
        string mode = ScriptLoader.GetString( 7514 );
        string stageId = _stage.GetId();

        if( GameSession.GetInstance().HasRecord( stageId, ScriptLoader.GetString( 7514 ) ) )
        {
            if( GameSession.GetInstance().HasRecord( stageId, ScriptLoader.GetString( 101801 ) ) )
            {
                if( GameSession.GetInstance().HasRecord( stageId, ScriptLoader.GetString( 101820 ) ) && GameDataCache.GetInstance().HasEntry( stageId ) )
                    mode = ScriptLoader.GetString( 115792 );
                else
                    mode = ScriptLoader.GetString( 101820 );
            }
            else if( GameSession.GetInstance().GetRecordCount( stageId, ScriptLoader.GetString( 101801 ) ) >= AssemblyLoader.GetInt( 135428 ) )
            {
                // For example, a stage with 7514 records but too few 101801 records never reaches
                // this line and keeps the starting mode.
                mode = ScriptLoader.GetString( 101801 );
            }
        }

        // Only a VoidCallback is pushed; the list callback is null.
        PushHandlers( new VoidCallback( ConfigureDungeonAutoBattle ), null );

        // The loading overlay is shown, blocking by a loaded flag, before the dungeon data is
        // applied.
        game.GetLoadingOverlay().SetBlocking( AssemblyLoader.GetInt( 135432 ) != 0 );
        game.GetLoadingOverlay().Show();

        dungeonPanel.ApplyDungeonData( _stage, mode, _sub, _zOrder );
    }

    private void StartMailboxRoutine()
    {
        StartCoroutine_Auto( MailboxRoutine() );
    }

    private IEnumerator MailboxRoutine()
    {
        return new LeaveRoomGenerator( this ).GetEnumerator();
    }

    /// <summary>
    /// If GetStage returns null, the overload throws a NullReferenceException when it calls
    /// _stage.GetId().
    /// </summary>
    public virtual void OpenDungeon( string _stageId )
    {
        StageConfig stage = GameDataCache.GetInstance().GetStage( _stageId );
        OpenDungeon( stage );
    }

    /// <summary>
    /// This repeats ShowDungeonResult's mode rule with its own loaded threshold. It pushes no
    /// handlers, shows no loading overlay, and passes a loaded sub value and a null open argument.
    /// </summary>
    private void OpenDungeon( StageConfig _stage )
    {
        string mode = ScriptLoader.GetString( 7514 );
        string stageId = _stage.GetId();

        if( GameSession.GetInstance().HasRecord( stageId, ScriptLoader.GetString( 7514 ) ) )
        {
            if( GameSession.GetInstance().HasRecord( stageId, ScriptLoader.GetString( 101801 ) ) )
            {
                if( GameSession.GetInstance().HasRecord( stageId, ScriptLoader.GetString( 101820 ) ) && GameDataCache.GetInstance().HasEntry( stageId ) )
                    mode = ScriptLoader.GetString( 115792 );
                else
                    mode = ScriptLoader.GetString( 101820 );
            }
            else if( GameSession.GetInstance().GetRecordCount( stageId, ScriptLoader.GetString( 101801 ) ) >= AssemblyLoader.GetInt( 135436 ) )
            {
                mode = ScriptLoader.GetString( 101801 );
            }
        }

        dungeonPanel.ApplyDungeonData( _stage, mode, AssemblyLoader.GetInt( 135440 ), null );
    }

    /// <summary>
    /// The dungeon panel gets the same view-change string the other reset methods use.
    /// </summary>
    public virtual void ResetDungeonPanel()
    {
        dungeonPanel.HandleViewChange( ScriptLoader.GetString( 20955 ) );
    }

    /// <summary>
    /// The first event overlay, index 0, shows on the next frame.
    /// </summary>
    private void StartNoticeRoutine2()
    {
        StartCoroutine_Auto( NoticeRoutine2() );
    }

    private IEnumerator NoticeRoutine2()
    {
        return new NoticeEnumerator( this ).GetEnumerator();
    }

    /// <summary>
    /// The text is shown one frame later as a message header with no lines.
    /// </summary>
    public virtual void ShowNotice( string _txt )
    {
        StartCoroutine_Auto( ShowNoticeRoutine( _txt ) );
    }

    private IEnumerator ShowNoticeRoutine( string _txt )
    {
        return new FindPlayerGenerator( _txt, this ).GetEnumerator();
    }

    /// <summary>
    /// The guild panel activates and its handlers are pushed within this call.
    /// </summary>
    private void StartGuildRoutine2()
    {
        StartCoroutine_Auto( GuildRoutine2() );
    }

    private IEnumerator GuildRoutine2()
    {
        return new CancelLobbyGenerator( this ).GetEnumerator();
    }

    /// <summary>
    /// The panel opens before its handlers are pushed.
    /// </summary>
    private void ShowTeamHeroes2()
    {
        teamHeroesPanel.Open( ScriptLoader.GetString( 115941 ) );
        PushHandlers( new VoidCallback( RunRefreshStatusOnShow ), new ListCallback( OpenTeamHeroesList ) );
    }

    /// <summary>
    /// Unlike ResetStatus and ResetMainPanel, this does not lay the lobby out again.
    /// </summary>
    private void ResetTeamHeroes()
    {
        teamHeroesPanel.HandleViewChange( ScriptLoader.GetString( 20955 ) );
    }

    /// <summary>
    /// The mail panel opens on the next frame.
    /// </summary>
    private void ShowMailbox()
    {
        StartCoroutine_Auto( ShowMailboxRoutine() );
    }

    private IEnumerator ShowMailboxRoutine()
    {
        return new MailboxListEnumerator( this ).GetEnumerator();
    }

    /// <summary>
    /// The routine waits until the owner's EventRoutine coroutine finishes.
    /// </summary>
    private void StartEventRoutine2()
    {
        StartCoroutine_Auto( EventRoutine2() );
    }

    /// <summary>
    /// The badge is a child of the create button, found by a ScriptLoader name.
    /// </summary>
    public virtual void SetCreateBadgeVisible( bool _visible )
    {
        createButton.FindChild( ScriptLoader.GetString( 158006 ) ).SetActive( _visible );
    }

    private IEnumerator EventRoutine2()
    {
        return new EventEnumerator( this ).GetEnumerator();
    }

    /// <summary>
    /// The event banners are rebuilt on the next frame.
    /// </summary>
    public virtual void ShowEvents()
    {
        StartCoroutine_Auto( EventsRoutine() );
    }

    private IEnumerator EventsRoutine()
    {
        return new EventsEnumerator( this ).GetEnumerator();
    }

    /// <summary>
    /// The PvP overlay opens on the next frame.
    /// </summary>
    private void StartArenaRoutine()
    {
        StartCoroutine_Auto( ArenaRoutine() );
    }

    private IEnumerator ArenaRoutine()
    {
        return new ArenaEnumerator( this ).GetEnumerator();
    }

    /// <summary>
    /// The main quest page opens on the next frame.
    /// </summary>
    private void StartQuestRoutine()
    {
        StartCoroutine_Auto( QuestRoutine() );
    }

    private IEnumerator QuestRoutine()
    {
        return new QuestEnumerator( this ).GetEnumerator();
    }

    /// <summary>
    /// Holds the lobby for a frame while the header data is asked for again, then shows the header.
    /// </summary>
    [System.Serializable]
    internal sealed class PauseLobbyGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        /// <summary>
        /// Every generator below keeps the lobby it calls back into in a field like this one.
        /// </summary>
        internal DFLobbyMaster owner;

        public PauseLobbyGenerator( DFLobbyMaster owner )
        {
            this.owner = owner;
        }

        /// <summary>
        /// isSuspended stays true for the frame between StartRefresh and RefreshDisplay. If the
        /// coroutine is stopped during that frame, the flag is not reset.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            owner.isSuspended = true;
            owner.StartRefresh();
            yield return null;
            owner.RefreshDisplay();
            owner.isSuspended = false;
        }
    }

    /// <summary>
    /// One frame later the hero picked for the entrance goes to the fusion page.
    /// </summary>
    [System.Serializable]
    internal sealed class EnterDungeonEnumerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        /// <summary>
        /// The entrance is later passed to ShowFusion as its category.
        /// </summary>
        internal string entrance;
        internal LevelRecord bp;
        internal DFLobbyMaster owner;

        public EnterDungeonEnumerator( string entrance, LevelRecord bp, DFLobbyMaster owner )
        {
            this.entrance = entrance;
            this.bp = bp;
            this.owner = owner;
        }

        /// <summary>
        /// The record goes to ShowFusion with a null origin.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            yield return null;
            owner.ShowFusion( entrance, bp, null );
        }
    }

    /// <summary>
    /// Opens the team page on the hero; going back hands the team page back.
    /// </summary>
    [System.Serializable]
    internal sealed class ApplyEntryGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal LevelRecord bp;
        internal DFLobbyMaster owner;

        public ApplyEntryGenerator( LevelRecord bp, DFLobbyMaster owner )
        {
            this.bp = bp;
            this.owner = owner;
        }

        /// <summary>
        /// All three steps run before the yield, so they happen inside StartCoroutine_Auto. The
        /// record is set before the team page opens.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            owner.statusPanel.SetRecord( bp );
            owner.teamHeroesPanel.Open( ScriptLoader.GetString( 115941 ) );
            owner.PushHandlers( new VoidCallback( owner.RunRefreshStatus ), new ListCallback( owner.OpenTeamHeroes ) );
            yield return null;
        }
    }

    /// <summary>
    /// Opens the quest page, playing its intro only for a new quest.
    /// </summary>
    [System.Serializable]
    internal sealed class ShowQuestEnumerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal LevelRecord bp;
        internal bool bNew;
        internal DFLobbyMaster owner;

        public ShowQuestEnumerator( LevelRecord bp, bool bNew, DFLobbyMaster owner )
        {
            this.bp = bp;
            this.bNew = bNew;
            this.owner = owner;
        }

        /// <summary>
        /// Handlers are pushed before the quest panel opens, as in ShowMainPanel.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            owner.PushHandlers( new VoidCallback( owner.RunResetIdleMail ), new ListCallback( owner.OpenQuests ) );
            owner.questPanel.Open( bNew ? ScriptLoader.GetString( 115941 ) : null );
            yield return null;
        }
    }

    /// <summary>
    /// Opens the mail page one frame later.
    /// </summary>
    [System.Serializable]
    internal sealed class RemoveEntryGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal LevelRecord bp;
        internal DFLobbyMaster owner;

        public RemoveEntryGenerator( LevelRecord bp, DFLobbyMaster owner )
        {
            this.bp = bp;
            this.owner = owner;
        }

        /// <summary>
        /// The mail panel opens once the next frame starts.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            yield return null;
            owner.ShowMailPanel();
        }
    }

    /// <summary>
    /// Opens the hero's detailed status one frame later.
    /// </summary>
    [System.Serializable]
    internal sealed class SelectEntryGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal LevelRecord bp;
        internal DFLobbyMaster owner;

        public SelectEntryGenerator( LevelRecord bp, DFLobbyMaster owner )
        {
            this.bp = bp;
            this.owner = owner;
        }

        /// <summary>
        /// Uses the overload that supplies the default open string.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            yield return null;
            owner.ShowStatusDetails( bp );
        }
    }

    /// <summary>
    /// Opens the store page; going back lays the board out again.
    /// </summary>
    [System.Serializable]
    internal sealed class PlayEntryGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal LevelRecord bp;
        internal DFLobbyMaster owner;

        public PlayEntryGenerator( LevelRecord bp, DFLobbyMaster owner )
        {
            this.bp = bp;
            this.owner = owner;
        }

        /// <summary>
        /// The store opens before its handlers are pushed, and both run within the starting call.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            owner.storePanel.Open();
            owner.PushHandlers( new VoidCallback( owner.RunOpenQuests ), new ListCallback( owner.OpenStore ) );
            yield return null;
        }
    }

    /// <summary>
    /// Shows the chat message under its header one frame later.
    /// </summary>
    [System.Serializable]
    internal sealed class ConnectGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal string header_set;
        internal string message_set;
        internal DFLobbyMaster owner;

        public ConnectGenerator( string header_set, string message_set, DFLobbyMaster owner )
        {
            this.header_set = header_set;
            this.message_set = message_set;
            this.owner = owner;
        }

        /// <summary>
        /// The message body is wrapped in a one-element array under the header.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            yield return null;
            DFOverlay.GetInstance().ShowInfoMessage( header_set, new string[] { message_set }, null );
        }
    }

    /// <summary>
    /// Lays the board out again one frame later.
    /// </summary>
    [System.Serializable]
    internal sealed class BoardEnumerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal DFLobbyMaster owner;

        public BoardEnumerator( DFLobbyMaster owner )
        {
            this.owner = owner;
        }

        /// <summary>
        /// The idle board is laid out again on the next frame.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            yield return null;
            owner.ResetIdleBoard();
        }
    }

    /// <summary>
    /// Opens the team heroes page one frame later.
    /// </summary>
    [System.Serializable]
    internal sealed class RefreshStatusGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal DFLobbyMaster owner;

        public RefreshStatusGenerator( DFLobbyMaster owner )
        {
            this.owner = owner;
        }

        /// <summary>
        /// This calls ShowTeamHeroes2, which opens the panel and then pushes handlers.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            yield return null;
            owner.ShowTeamHeroes2();
        }
    }

    /// <summary>
    /// Drops every open page, lays the lobby out again and opens the entrance's dungeon, if one is given.
    /// </summary>
    [System.Serializable]
    internal sealed class JoinRoomGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal string _entrance;
        internal DFLobbyMaster owner;

        public JoinRoomGenerator( string _entrance, DFLobbyMaster owner )
        {
            this._entrance = _entrance;
            this.owner = owner;
        }

        /// <summary>
        /// Stacks are cleared at once. The board, display and animated layout follow on the next
        /// frame, and any dungeon opens last, over the fresh lobby.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            owner.ClearStacks();
            yield return null;
            owner.ResetIdleBoard();
            owner.RefreshDisplay();
            owner.RefreshLayout( false );
            // Only a non-null entrance opens a dungeon, looked up by stage id.
            if( _entrance != null ) owner.OpenDungeon( _entrance );
        }
    }

    /// <summary>
    /// Opens the dungeon list page; going back hands the dungeon panel back.
    /// </summary>
    [System.Serializable]
    internal sealed class LeaveRoomGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal DFLobbyMaster owner;

        public LeaveRoomGenerator( DFLobbyMaster owner )
        {
            this.owner = owner;
        }

        /// <summary>
        /// The dungeon panel activates and its handlers are pushed before the yield.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            owner.dungeonPanel.SetActive( true );
            owner.PushHandlers( new VoidCallback( owner.ResetDungeonPanel ), new ListCallback( owner.OpenDungeonList ) );
            yield return null;
        }
    }

    /// <summary>
    /// Shows the first running event notice one frame later.
    /// </summary>
    [System.Serializable]
    internal sealed class NoticeEnumerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal DFLobbyMaster owner;

        public NoticeEnumerator( DFLobbyMaster owner )
        {
            this.owner = owner;
        }

        /// <summary>
        /// Index 0 selects the first event overlay.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            yield return null;
            owner.ShowEventOverlay( 0 );
        }
    }

    /// <summary>
    /// Shows the notice text one frame later.
    /// </summary>
    [System.Serializable]
    internal sealed class FindPlayerGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal string _txt;
        internal DFLobbyMaster owner;

        public FindPlayerGenerator( string _txt, DFLobbyMaster owner )
        {
            this._txt = _txt;
            this.owner = owner;
        }

        /// <summary>
        /// The text becomes the header, with an empty line array.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            yield return null;
            DFOverlay.GetInstance().ShowInfoMessage( _txt, new string[0], null );
        }
    }

    /// <summary>
    /// Opens the guild page; going back closes it at once.
    /// </summary>
    [System.Serializable]
    internal sealed class CancelLobbyGenerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal DFLobbyMaster owner;

        public CancelLobbyGenerator( DFLobbyMaster owner )
        {
            this.owner = owner;
        }

        /// <summary>
        /// The guild panel activates and its handlers are pushed before the yield.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            owner.guildPanel.SetActive( true );
            owner.PushHandlers( new VoidCallback( owner.RunOpenGuild ), new ListCallback( owner.ResetIdleStatus ) );
            yield return null;
        }
    }

    /// <summary>
    /// Opens the mailbox one frame later.
    /// </summary>
    [System.Serializable]
    internal sealed class MailboxListEnumerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal DFLobbyMaster owner;

        public MailboxListEnumerator( DFLobbyMaster owner )
        {
            this.owner = owner;
        }

        /// <summary>
        /// The mail panel opens once the next frame starts.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            yield return null;
            owner.ShowMailPanel();
        }
    }

    /// <summary>
    /// Runs the event map page.
    /// </summary>
    [System.Serializable]
    internal sealed class EventEnumerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal DFLobbyMaster owner;

        public EventEnumerator( DFLobbyMaster owner )
        {
            this.owner = owner;
        }

        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            // Yielding a Coroutine makes Unity resume this generator only after EventRoutine
            // finishes.
            yield return owner.StartCoroutine( owner.EventRoutine() );
        }
    }

    /// <summary>
    /// Builds the event banners again one frame later.
    /// </summary>
    [System.Serializable]
    internal sealed class EventsEnumerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal DFLobbyMaster owner;

        public EventsEnumerator( DFLobbyMaster owner )
        {
            this.owner = owner;
        }

        /// <summary>
        /// The event banners are rebuilt once the next frame starts.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            yield return null;
            owner.RefreshEventButtons();
        }
    }

    /// <summary>
    /// Asks for the arena one frame later; its reply opens the page.
    /// </summary>
    [System.Serializable]
    internal sealed class ArenaEnumerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal DFLobbyMaster owner;

        public ArenaEnumerator( DFLobbyMaster owner )
        {
            this.owner = owner;
        }

        /// <summary>
        /// The PvP overlay opens once the next frame starts.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            yield return null;
            owner.OpenPvpOverlay();
        }
    }

    /// <summary>
    /// Opens the main quest page one frame later.
    /// </summary>
    [System.Serializable]
    internal sealed class QuestEnumerator : Boo.Lang.GenericGenerator<Coroutine>
    {
        internal DFLobbyMaster owner;

        public QuestEnumerator( DFLobbyMaster owner )
        {
            this.owner = owner;
        }

        /// <summary>
        /// The main quest page opens through ShowMainPanel, which pushes handlers before opening
        /// it.
        /// </summary>
        public override System.Collections.Generic.IEnumerator<Coroutine> GetEnumerator()
        {
            yield return null;
            owner.ShowMainPanel();
        }
    }
}
