/*
 * Drives the lobby's loading and header display. Small methods wrap Boo generator classes whose
 * enumerators are run as Unity coroutines, so no step of a routine happens until StartCoroutine
 * advances it. The routines chain through the owner. A mode switch sets pendingAction and loads a
 * screen. Screen loading sets currentTab, merges sprite animations while the loading overlay is
 * up, and then calls RefreshLayout. RefreshDisplay rebuilds the header and the refresh-button
 * countdown from GameSession, and runs again after server data is applied and on a finished timer
 * tick. BuildEntryList fills entries from accountSession, and CompareEntries orders LevelRecord
 * pairs in a way that depends on pendingAction.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;

public partial class DFLobbyMaster : JObject
{
	/// <summary>
	/// Passes each lobby panel a bool through __naa885d1d2fc9879a4af1d726. Each bool is an
	/// AssemblyLoader.ccv value compared with zero, so any nonzero value gives true.
	/// </summary>
	void RefreshPanelVisibility(){
		dungeonPanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132411) != 0);
		specialBattlePanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132415) != 0);
		storePanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132419) != 0);
		magicLabPanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132423) != 0);
		soulDetailPanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132427) != 0);
		statusPanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132431) != 0);
		fusionPanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132435) != 0);
		partyHpMeter.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132439) != 0);
		FireworksRoot.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132443) != 0);
		emblemSprite.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132447) != 0);
		questPanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132451) != 0);
		previewPanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132455) != 0);
		quickQuestBar.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132459) != 0);
		roulette.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132463) != 0);
		friendsPanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132467) != 0);
		teamHeroesPanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132471) != 0);
		miniPartyPanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132475) != 0);
		partySelectionPanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132479) != 0);
		accountStatsPanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132483) != 0);
		eventMap.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132487) != 0);
		skillTreePanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132491) != 0);
		pvpPanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132495) != 0);
		rewardTierPanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132499) != 0);
		leaderboardPanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132503) != 0);
		vipPanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132507) != 0);
		packagesPanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132511) != 0);
		guildPanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132515) != 0);
		rosterPanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132519) != 0);
		guildBattlePanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132523) != 0);
		championRoadPanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132527) != 0);
		missionPanel.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132531) != 0);

		// The chat panel is looked up at call time, not held in a field, so it is touched only
		// when GetInstance returns an instance that tests true. Without it, the other panels are
		// still set.
		if (DFChattingPanel.GetInstance())
			DFChattingPanel.GetInstance().__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132535) != 0);
	}

	/// <summary>
	/// Like every IEnumerator wrapper here, this only builds the generator. None of its steps run
	/// until the enumerator is advanced, normally by StartCoroutine.
	/// </summary>
	public virtual IEnumerator RunSelectionRoutine(string mode, bool flag, Core.LevelRecord record, Core.TimedOffer offer, bool secondFlag)
	{
		return new CoroutineGenerator(mode, flag, record, offer, secondFlag, this).GetEnumerator();
	}

	public virtual IEnumerator RunLoadRoutine(Core.PlayerStats stats, string mode)
	{
		return new LoadRoutineGenerator(stats, mode, this).GetEnumerator();
	}

	/// <summary>
	/// The flag decides whether the loading overlay is set blocking and shown while the animations
	/// are merged.
	/// </summary>
	IEnumerator LoadSpriteAssets(List<tk2dSpriteCollectionData> collections, 
		List<tk2dSpriteAnimation> animations, bool flag)
	{
		return new SpriteLoadGenerator(collections, animations, flag, this).GetEnumerator();
	}

	//collect the entries and reload the audio clip of each distinct entry
	void BuildEntryList()
	{
		// With no account session there is nothing to read, so entries keeps whatever list it held
		// before.
		if (object.ReferenceEquals(accountSession, null))
			return;

		accountSession.__nb4cc09a903fa62a167ff8ad0(Core.AssemblyLoader.ccv(132539));

		// uniqueKeys is created once and kept across calls, so a key whose audio was loaded in an
		// earlier call is not loaded again.
		if (object.ReferenceEquals(uniqueKeys, null))
			uniqueKeys = new List<string>();

		// Unlike uniqueKeys, entries is rebuilt on every call, so it holds only the records of the
		// current session.
		entries = new List<Core.LevelRecord>();

		Core.LevelRecord[] records = accountSession.__n37421fb83261f3ac6e20752a();
		// Both the start index and the step come from AssemblyLoader.ccv.
		for (int i = Core.AssemblyLoader.ccv(132543); i < records.Length; i += Core.AssemblyLoader.ccv(132547))
		{
			var key = records[i].__n1f18d650d205d71d934c3646();

			// Every record is added, duplicates included; the key check below limits only the
			// audio work.
			entries.Add(records[i]);

			// For example, records with keys A, B, A give three entries but only two loads and two
			// new audioClips items.
			if (uniqueKeys.Contains(key))
				continue;

			uniqueKeys.Add(key);

			Core.AnimationLibrary.GetInstance().__n2f0fd1e89b8de1d57292742e(key);
			// The same path, a ScriptLoader.cda prefix followed by the GameDataCache value for the
			// key, is built again in the next statement. Both must change together so the two
			// calls refer to one asset.
			Core.AnimationLibrary.GetInstance().__n88a570240d07fd1ed883b7b9(Core.ScriptLoader.cda(11134) + Core.GameDataCache.GetInstance().__nbd4fc42a21f1f860a1030e6e(key).__n8655173af1ec080de2dae0c6());

			audioClips.Add(Core.AnimationLibrary.GetInstance().__nb0dc5c381a7c21a3fa9fdc2b(
				Core.ScriptLoader.cda(11134) + Core.GameDataCache.GetInstance().__nbd4fc42a21f1f860a1030e6e(key).__n8655173af1ec080de2dae0c6()));
		}
	}

	/// <summary>
	/// Returns one of several AssemblyLoader.ccv values, and the first test that decides wins. The
	/// order is: the pendingAction cases on __nbeead77994cf573341ec17b5, then the GameSession rank,
	/// then __n8f11b05da785e43e713d0377, then __nba3f41a0f9a89d07b7bfb26e.
	/// </summary>
	int CompareEntries(Core.LevelRecord first, Core.LevelRecord second)
	{
		// Only for the two pendingAction values checked here does the zero/nonzero test come
		// before the ranks. Any other mode goes straight to the rank comparison.
		if (pendingAction == Core.ScriptLoader.cda(8420))
		{
			if (first.__nbeead77994cf573341ec17b5() == 0 && second.__nbeead77994cf573341ec17b5() != 0)
				return Core.AssemblyLoader.ccv(132551);
			if (first.__nbeead77994cf573341ec17b5() != 0 && second.__nbeead77994cf573341ec17b5() == 0)
				return Core.AssemblyLoader.ccv(132555);
			// This second pair tests against a ccv value instead of zero, and runs only when
			// neither zero test above decided.
			if (first.__nbeead77994cf573341ec17b5() == Core.AssemblyLoader.ccv(132559) && second.__nbeead77994cf573341ec17b5() != Core.AssemblyLoader.ccv(132563))
				return Core.AssemblyLoader.ccv(132567);
			if (first.__nbeead77994cf573341ec17b5() != Core.AssemblyLoader.ccv(132571) && second.__nbeead77994cf573341ec17b5() == Core.AssemblyLoader.ccv(132575))
				return Core.AssemblyLoader.ccv(132579);
		}
		else if (pendingAction == Core.ScriptLoader.cda(6764))
		{
			// In this mode only the zero test is applied before falling through to the ranks.
			if (first.__nbeead77994cf573341ec17b5() == 0 && second.__nbeead77994cf573341ec17b5() != 0)
				return Core.AssemblyLoader.ccv(132583);
			if (first.__nbeead77994cf573341ec17b5() != 0 && second.__nbeead77994cf573341ec17b5() == 0)
				return Core.AssemblyLoader.ccv(132587);
		}

		int firstRank = Core.GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n2aebe12132ddb192f4a5160f(first);
		int secondRank = Core.GameSession.GetInstance().__ne52d9c508c502347344d8c07().__n2aebe12132ddb192f4a5160f(second);

		// Ranks at or above the threshold are mirrored against GameRules.PartySize before comparing, so
		// their order is reversed relative to lower ranks.
		if(firstRank >= Core.AssemblyLoader.ccv(132591))
			firstRank = Core.GameRules.PartySize - firstRank;
		// For example, with PartySize 6 and a rank of 5 that reaches the threshold, 6 - 5 = 1, so
		// it now compares below an unmirrored rank of 2.
		if(secondRank >= Core.AssemblyLoader.ccv(132595))
			secondRank = Core.GameRules.PartySize - secondRank;

		if (firstRank > secondRank)
			return Core.AssemblyLoader.ccv(132599);

		if (firstRank < secondRank)
			return Core.AssemblyLoader.ccv(132603);

		// Equal ranks fall through to __n8f11b05da785e43e713d0377, and a tie there falls through
		// to __nba3f41a0f9a89d07b7bfb26e.
		if (first.__n8f11b05da785e43e713d0377() > second.__n8f11b05da785e43e713d0377())
			return Core.AssemblyLoader.ccv(132607);

		if (first.__n8f11b05da785e43e713d0377() < second.__n8f11b05da785e43e713d0377())
			return Core.AssemblyLoader.ccv(132611);
		
		if (first.__nba3f41a0f9a89d07b7bfb26e() > second.__nba3f41a0f9a89d07b7bfb26e())
			return Core.AssemblyLoader.ccv(132615);

		// The false branch of this conditional is the full tie, where every compared value
		// matched.
		return first.__nba3f41a0f9a89d07b7bfb26e() < second.__nba3f41a0f9a89d07b7bfb26e() ? Core.AssemblyLoader.ccv(132619) : Core.AssemblyLoader.ccv(132623);
	}

	public virtual IEnumerator RunEntryRoutine()
	{
		return new EntryRoutineGenerator(this).GetEnumerator();
	}

	/// <summary>
	/// The audio call happens when this method is called, not when the coroutine is stepped. The
	/// returned enumerator is empty, so a coroutine started on it has nothing to wait for.
	/// </summary>
	public virtual IEnumerator PlayLobbyMusic()
	{
		DFAudioPlayer.GetInstance().__n4d7b3ef7300acf70c892d832(Core.ScriptLoader.cda(107993), Core.AssemblyLoader.ccv(132627), Core.AssemblyLoader.uiy(132631), Core.AssemblyLoader.ccv(132635) != 0);

		return UnityScript.Lang.UnityRuntimeServices.EmptyEnumerator;
	}

	/// <summary>
	/// This Dictionary overload goes to ServerDataGenerator. The Color overload further down shares
	/// the name but only tints the lobby.
	/// </summary>
	IEnumerator ApplyServerData(Dictionary<string, object> data)
	{
		return new ServerDataGenerator(data, this).GetEnumerator();
	}

	/// <summary>
	/// Runs the entry routine, then the intro, and only then sets isLoaded.
	/// </summary>
	IEnumerator RunStartupSequence()
	{
		return new StartupSequenceGenerator(this).GetEnumerator();
	}

	public virtual void RefreshDisplay()
	{
		var session = Core.GameSession.GetInstance();
		levelText.SetText(session.__nc555eab45d08845ae9f10d45().ToString());
		rankText.SetText(session.__nbd4fc42a21f1f860a1030e6e().ToString());

		int maxStamina = Core.GameSession.GetInstance().__n6e61200f6320e9f257233a7b();
		int stamina = session.__n5ef358b2b0d9ec7733f53e68();
		// The progress text is the current value, a ScriptLoader.cda separator and the maximum.
		// For example, 30 and 50 give "30", the separator, then "50".
		progressText.SetText(stamina + Core.ScriptLoader.cda(360) + maxStamina);

		// At or above the maximum, including values over it, the timer gets one ccv flag and the
		// text one colour. Below it, the timer is given the session's target time and both parts
		// get other colours.
		if (stamina >= maxStamina)
		{
			refreshTimer.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132639) != 0);
			progressText.__n9883f0e5243f679c63323ba7(new Vector4(Core.AssemblyLoader.uiy(132643), Core.AssemblyLoader.uiy(132647), Core.AssemblyLoader.ccv(132651), Core.AssemblyLoader.ccv(132655)));
		}
		else
		{
			refreshTimer.__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132659) != 0);
			// The timer counts toward the time returned by __nffd2b38b328fe2e10d03587f.
			refreshTimer.SetTargetTime(session.__nffd2b38b328fe2e10d03587f());
			progressText.__n9883f0e5243f679c63323ba7(new Vector4(Core.AssemblyLoader.uiy(132663), Core.AssemblyLoader.uiy(132667), Core.AssemblyLoader.ccv(132671), Core.AssemblyLoader.uiy(132675)));
			refreshTimer.__n9883f0e5243f679c63323ba7(new Vector4(Core.AssemblyLoader.uiy(132679), Core.AssemblyLoader.uiy(132683), Core.AssemblyLoader.ccv(132687), Core.AssemblyLoader.ccv(132691)));
		}

		// The child of mainButton found by this cda name takes the session's bool directly.
		mainButton.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(158006)).__naa885d1d2fc9879a4af1d726(session.__nca358758f6d27e6cf4527293());

		// refreshButton has two layouts. When this is true, the countdown child is wired up.
		// Otherwise three children are set from ccv flags and isPending, and no timer is touched.
		if (Core.GameSession.GetInstance().__n434437dd2e551013d4d24b6c())
		{
			// DialogPanel serves only as a holder here, so PanelPresenter can reach the same timer
			// when the countdown calls back.
			var timerState = new DialogPanel();

			// The child under this cda name is cast to JTimer and later to JDynamicText, so it
			// must be both or the casts throw.
			timerState.Timer = (JTimer)refreshButton.__n25537ca1b3e6d7e7066c7690(Core.ScriptLoader.cda(170437));
			refreshButton.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(98723)).__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132695) != 0);

			// DateTime.Now is local time. Once the session time is at or before it, the timer is
			// refreshed and given a fixed code instead of a countdown.
			if (Core.GameSession.GetInstance().__nf25a3ecbac0116fdbb747757() <= System.DateTime.Now)
			{
				refreshButton.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(17390)).__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132699) != 0);
				refreshButton.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(158006)).__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132703) != 0);

				timerState.Timer.Refresh();
				((JDynamicText)(timerState.Timer)).SetCode(Core.ScriptLoader.cda(170460));
			}
			else
			{
				refreshButton.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(17390)).__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132707) != 0);
				// This child is turned on only when isPending, as 0 or 1, equals a ccv value. The
				// branch below uses the same test.
				refreshButton.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(158006)).__naa885d1d2fc9879a4af1d726(((int)(((isPending ? 1 : 0))) == Core.AssemblyLoader.ccv(132711)));

				timerState.Timer.Refresh();
				((JDynamicText)(timerState.Timer)).SetCode(String.Empty);
				// The countdown ends a ccv number of seconds after the session time, not at it.
				// When it ends, PanelPresenter.Present runs with timerState and this lobby.
				timerState.Timer.SetTargetTime(Core.GameSession.GetInstance().__nf25a3ecbac0116fdbb747757().AddSeconds((double)Core.AssemblyLoader.ccv(132715)));
				timerState.Timer.SetCallback((Boo.Lang.ICallable)new CompilerGenerated.CountdownCallback(new PanelPresenter(timerState, this).Present));
			}
		}
		else
		{
			refreshButton.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(17390)).__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132719) != 0);
			refreshButton.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(158006)).__naa885d1d2fc9879a4af1d726(((int)(((isPending ? 1 : 0))) == Core.AssemblyLoader.ccv(132723)));
			refreshButton.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(98723)).__naa885d1d2fc9879a4af1d726(Core.AssemblyLoader.ccv(132727) != 0);
		}
		
		// The gift child is on when either of the two session checks returns true.
		giftButton.__nf2b7ac36c085b4414e994c3a(Core.ScriptLoader.cda(158006)).__naa885d1d2fc9879a4af1d726(
		(Core.GameSession.GetInstance().__nb4cc09a903fa62a167ff8ad0() || Core.GameSession.GetInstance().__n97593e9d571686f39790eeee()));
	}

	/// <summary>
	/// Only the level text changes; rank, stamina and the buttons keep their values until the next
	/// RefreshDisplay.
	/// </summary>
	public virtual void SetLevel(int level)
	{
		levelText.SetText(level.ToString());
	}

	/// <summary>
	/// Intermediate ticks do nothing. On the finished tick the whole header is rebuilt, which also
	/// restarts or clears the countdown.
	/// </summary>
	void OnTimerTick(float elapsed, bool finished)
	{
		if (finished)
			RefreshDisplay();
	}

	IEnumerator ShowIntro()
	{
		return new IntroGenerator(this).GetEnumerator();
	}

	/// <summary>
	/// Shares its name with the dictionary overload; C# picks this one for a Color argument.
	/// </summary>
	IEnumerator ApplyServerData(Color color)
	{
		return new ColorApplyGenerator(color, this).GetEnumerator();
	}

	IEnumerator PlayHideAnimation()
	{
		return new HideAnimationGenerator(this).GetEnumerator();
	}

	/// <summary>
	/// Forwards two empty lists, so the overlay still shows and the layout still refreshes even
	/// when there are no sprites.
	/// </summary>
	public virtual IEnumerator LoadScreenAssets(string screen)
	{
		return new ScreenGenerator(screen, this).GetEnumerator();
	}

	/// <summary>
	/// currentTab changes in the first step, before any waiting happens.
	/// </summary>
	public virtual IEnumerator LoadScreenAssets(string screen, List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations)
	{
		return new ScreenAssetsGenerator(screen, collections, animations, this).GetEnumerator();
	}

	/// <summary>
	/// Enters a lobby mode: its screen is loaded, the lobby laid out, then what it was handed is
	/// opened: a hero's status, a timed offer's menu; the event panel slides in when asked.
	/// </summary>
	[Serializable]
	internal sealed class CoroutineGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		/// <summary>
		/// Becomes pendingAction before the load starts.
		/// </summary>
		internal string mode;
		internal bool flag;
		/// <summary>
		/// May be null; null skips ShowStatus.
		/// </summary>
		internal Core.LevelRecord record;
		/// <summary>
		/// May be null; null skips StartMenuCoroutine.
		/// </summary>
		internal Core.TimedOffer offer;
		/// <summary>
		/// Passed to ShowEventPanel, which runs last whatever record and offer were.
		/// </summary>
		internal bool secondFlag;
		internal DFLobbyMaster owner;

		public CoroutineGenerator(string mode, bool flag, Core.LevelRecord record, Core.TimedOffer offer, bool secondFlag, DFLobbyMaster owner)
		{
			this.mode = mode;
			this.flag = flag;
			this.record = record;
			this.offer = offer;
			this.secondFlag = secondFlag;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// Set before the screen loads because CompareEntries reads pendingAction, so any
			// comparison from here on follows the new mode.
			owner.pendingAction = mode;
			// Waits for the whole screen load, including its overlay frame, before the layout is
			// refreshed.
			yield return owner.StartCoroutine(owner.LoadScreenAssets(mode));
			owner.RefreshLayout(flag);
			if (record != null)
				owner.ShowStatus(record);
			if (offer != null)
				owner.StartMenuCoroutine(offer);
			owner.ShowEventPanel(secondFlag);
		}
	}

	/// <summary>
	/// Takes the account session and mode, loads the mode's screen and lays the board out again.
	/// </summary>
	[Serializable]
	internal sealed class LoadRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal Core.PlayerStats stats;
		internal string mode;
		internal DFLobbyMaster owner;

		public LoadRoutineGenerator(Core.PlayerStats stats, string mode, DFLobbyMaster owner)
		{
			this.stats = stats;
			this.mode = mode;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// accountSession is replaced before the load, and BuildEntryList reads this field.
			owner.accountSession = stats;
			owner.pendingAction = mode;
			yield return owner.StartCoroutine(owner.LoadScreenAssets(mode));
			// ResetIdleBoard comes before RefreshLayout(false), the same order as in the entry
			// routine.
			owner.ResetIdleBoard();
			owner.RefreshLayout(false);
		}
	}

	/// <summary>
	/// Keeps the animations not yet held by the lobby; with the flag set the loading overlay
	/// blocks the screens for the frame the load takes.
	/// </summary>
	[Serializable]
	internal sealed class SpriteLoadGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal List<tk2dSpriteCollectionData> collections;
		internal List<tk2dSpriteAnimation> animations;
		internal bool flag;
		internal DFLobbyMaster owner;

		public SpriteLoadGenerator(List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations, bool flag, DFLobbyMaster owner)
		{
			this.collections = collections;
			this.animations = animations;
			this.flag = flag;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			if (flag)
			{
				// Blocking is set before the overlay is shown.
				owner.game.GetLoadingOverlay().SetBlocking(true);
				owner.game.GetLoadingOverlay().Show();
			}
			// Created lazily and kept across loads, so animations gather up as more screens are
			// loaded.
			if (owner.spriteAnimations == null)
				owner.spriteAnimations = new List<tk2dSpriteAnimation>();
			foreach (tk2dSpriteAnimation animation in animations)
			{
				// Null entries and ones already held are skipped, so loading the same screen twice
				// adds nothing.
				if (animation != null && !owner.spriteAnimations.Contains(animation))
					owner.spriteAnimations.Add(animation);
			}
			// This single yield is the only wait, so the overlay stays up for exactly one frame
			// before Hide.
			yield return null;
			// Hide is called only when this routine showed the overlay; a call with the flag off
			// does not hide it.
			if (flag)
				owner.game.GetLoadingOverlay().Hide();
		}
	}

	/// <summary>
	/// Lays the board out from the session's heroes, shows the header values and starts the lobby
	/// music before the panels slide in.
	/// </summary>
	[Serializable]
	internal sealed class EntryRoutineGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFLobbyMaster owner;

		public EntryRoutineGenerator(DFLobbyMaster owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// The board is reset and the header filled before the music coroutine is started.
			owner.ResetIdleBoard();
			owner.RefreshDisplay();
			// PlayLobbyMusic does its work when called and yields nothing, so this wait holds back
			// RefreshLayout only as long as the started coroutine takes to end.
			yield return owner.StartCoroutine(owner.PlayLobbyMusic());
			owner.RefreshLayout(false);
		}
	}

	/// <summary>
	/// One frame after the attendance day shows, the session takes the attendance data and the
	/// header is shown again.
	/// </summary>
	[Serializable]
	internal sealed class ServerDataGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal Dictionary<string, object> data;
		internal DFLobbyMaster owner;

		public ServerDataGenerator(Dictionary<string, object> data, DFLobbyMaster owner)
		{
			this.data = data;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// The data is applied one frame later, and the dictionary is read only then, so a
			// change made to it in that frame is what gets applied.
			yield return null;
			Core.GameSession.GetInstance().__nf038decc242e73ab95e6a7bc(data);
			// Runs after the session update, so the header shows the values just applied.
			owner.RefreshDisplay();
		}
	}

	/// <summary>
	/// Runs the entry, then the intro, and marks the lobby loaded.
	/// </summary>
	[Serializable]
	internal sealed class StartupSequenceGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal DFLobbyMaster owner;

		public StartupSequenceGenerator(DFLobbyMaster owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// Each step starts only after the previous coroutine has finished.
			yield return owner.StartCoroutine(owner.RunEntryRoutine());
			yield return owner.StartCoroutine(owner.ShowIntro());
			// Set only after both routines finish; if the coroutine is stopped earlier, isLoaded
			// keeps its old value.
			owner.isLoaded = true;
		}
	}

	/// <summary>
	/// Slides the panels in, then after the transition shows the account session's notice, if any.
	/// </summary>
	[Serializable]
	internal sealed class IntroGenerator : Boo.Lang.GenericGenerator<object>
	{
		internal DFLobbyMaster owner;

		public IntroGenerator(DFLobbyMaster owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<object> GetEnumerator()
		{
			owner.RefreshLayout(false);
			// WaitForSeconds follows Time.timeScale, so with a scale of 0 the notice is held back.
			yield return new WaitForSeconds(TransitionDuration);
			owner.ShowBatteryNotice();
		}
	}

	/// <summary>
	/// Tints the lobby with the colour and gives it a frame.
	/// </summary>
	[Serializable]
	internal sealed class ColorApplyGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal Color color;
		internal DFLobbyMaster owner;

		public ColorApplyGenerator(Color color, DFLobbyMaster owner)
		{
			this.color = color;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// SetColor happens in the first step; the yield only keeps the coroutine running one
			// frame longer.
			owner.SetColor(color);
			yield return null;
		}
	}

	/// <summary>
	/// Slides the panels out and waits for the transition to end.
	/// </summary>
	[Serializable]
	internal sealed class HideAnimationGenerator : Boo.Lang.GenericGenerator<object>
	{
		internal DFLobbyMaster owner;

		public HideAnimationGenerator(DFLobbyMaster owner)
		{
			this.owner = owner;
		}

		public override IEnumerator<object> GetEnumerator()
		{
			// The wait matches the intro's TransitionDuration, so a caller yielding on this
			// routine resumes once the transition has had its full time.
			owner.RefreshPanels();
			yield return new WaitForSeconds(TransitionDuration);
		}
	}

	/// <summary>
	/// Loads a screen that needs no sprites of its own.
	/// </summary>
	[Serializable]
	internal sealed class ScreenGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal string screen;
		internal DFLobbyMaster owner;

		public ScreenGenerator(string screen, DFLobbyMaster owner)
		{
			this.screen = screen;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// New lists are made on each call, so nothing is shared between loads.
			yield return owner.StartCoroutine(owner.LoadScreenAssets(screen, new List<tk2dSpriteCollectionData>(), new List<tk2dSpriteAnimation>()));
		}
	}

	/// <summary>
	/// Makes the screen the current tab, loads its sprites behind the loading overlay and lays the
	/// lobby out at once.
	/// </summary>
	[Serializable]
	internal sealed class ScreenAssetsGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal string screen;
		internal List<tk2dSpriteCollectionData> collections;
		internal List<tk2dSpriteAnimation> animations;
		internal DFLobbyMaster owner;

		public ScreenAssetsGenerator(string screen, List<tk2dSpriteCollectionData> collections, List<tk2dSpriteAnimation> animations, DFLobbyMaster owner)
		{
			this.screen = screen;
			this.collections = collections;
			this.animations = animations;
			this.owner = owner;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// Set before the load, so currentTab already names the new screen while the overlay is
			// up.
			owner.currentTab = screen;
			yield return owner.StartCoroutine(owner.LoadSpriteAssets(collections, animations, true));
			// Passes true here, while the entry and load routines pass false.
			owner.RefreshLayout(true);
		}
	}
}
