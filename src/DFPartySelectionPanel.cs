/*
 * Runs a party-formation panel. Five fixed header slots show the current party, and a scrolling
 * pool below lists every character on the lobby roster. LoadParty has to run before the other
 * methods, because it builds the party id list and the multiplayer state that the fill, refresh
 * and status methods read. The click handlers share two selection indices, adjust_selection for a
 * header slot and moved_selection for a pool entry, and both hold -1 when nothing is picked.
 * ApplySelection puts a picked pool character into the picked slot or refuses it, and clicking two
 * filled slots in turn swaps them.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityScript.Lang;
using System;
using JsonFx.Json;
using Boo.Lang.Runtime;
using Core;

[System.Serializable]
public class DFPartySelectionPanel : JObject
{
	private DFLobbyMaster lobby_master;
	
	private JObject header_object;
	
	private JDynamicText header_text;
	
	private DFButton2 portrait_sort_button;
	
	private DFHeroPortrait[] hero_portrait_slots;
	
	private DFObjectPool pool;
	
	private DFButton2 next_step_button;
	
	/// <summary>
	/// Index into ElementNames.All that picks the pool's portrait style. It starts at 1, and
	/// LoadParty replaces it with the session's saved style, or with 0 when that style is not in
	/// the list.
	/// </summary>
	private int portrait_sort_button_state;
	
	private DFButton2 hero_prefs_button;
	
	private JObject hero_prefs_object;
	
	private JDynamicText hero_prefs_text;
	
	private JObject status_bar_object;
	
	private JDynamicText status_bar_text;
	
	private DFButton2 accept_button;
	
	private DFButton2 decline_button;
	
	/// <summary>
	/// Set to true each time a placement or a swap changes the party.
	/// </summary>
	private bool assemblage_mode;

	/// <summary>
	/// Header slot the player picked, or -1 when none is picked.
	/// </summary>
	private int adjust_selection;

	/// <summary>
	/// Roster index of the pool entry the player picked, or -1. FillPortrait draws a frame on the
	/// entry that matches it.
	/// </summary>
	private int moved_selection;

	/// <summary>
	/// Party character ids in slot order. The field is null until LoadParty runs. GetPartyIds hands
	/// out this list itself, so swaps, adds and removals through it change the party directly.
	/// </summary>
	private System.Collections.Generic.List<int> known_party_characters;

	private bool multiplayer_mode;

	/// <summary>
	/// Limit shown in the status bar. When the count goes above it, the status text code gains a
	/// "*" suffix.
	/// </summary>
	private int multiplayer_max_chars;
	
	/// <summary>
	/// Entries keyed by character id. Each value is read as a string-keyed dictionary, and coerced
	/// to one when it is some other type, so that its "dead" and "maxExp" keys can be read.
	/// </summary>
	private System.Collections.Generic.Dictionary<int, object> multiplayer_chars;

	[System.NonSerialized]
	private static float fade_duration = 0.45f;
	
	public DFPartySelectionPanel()
	{
		// The pool style starts at index 1 until LoadParty restores the saved one.
		portrait_sort_button_state = 1;
		adjust_selection = -1;
		moved_selection = -1;
	}
	

	public override void BindControls()
	{
		header_object = (JObject)base.__nf2b7ac36c085b4414e994c3a("HeaderObject");
		header_text = (JDynamicText)header_object.__nf2b7ac36c085b4414e994c3a("HeaderText");
		// The control bound here to RemoveSelected is the one stored as next_step_button, and
		// ClickHandler enables or disables it.
		next_step_button = (DFButton2)header_object.__nf2b7ac36c085b4414e994c3a("PortraitSortButton");
		next_step_button.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(this.RemoveSelected));
		hero_portrait_slots = new DFHeroPortrait[5];
		hero_portrait_slots[0] = (DFHeroPortrait)header_object.__nf2b7ac36c085b4414e994c3a("HeroPortrait1");
		hero_portrait_slots[1] = (DFHeroPortrait)header_object.__nf2b7ac36c085b4414e994c3a("HeroPortrait2");
		hero_portrait_slots[2] = (DFHeroPortrait)header_object.__nf2b7ac36c085b4414e994c3a("HeroPortrait3");
		hero_portrait_slots[3] = (DFHeroPortrait)header_object.__nf2b7ac36c085b4414e994c3a("HeroPortrait4");
		hero_portrait_slots[4] = (DFHeroPortrait)header_object.__nf2b7ac36c085b4414e994c3a("HeroPortrait5");
		// Each slot gets its own callback. CreatePortraitCallback copies the index into a
		// SlotClosure, so every handler knows which slot fired it.
		var slot_index = 0;

		while (slot_index < hero_portrait_slots.Length)
		{
			hero_portrait_slots[slot_index].__n92eba72bd612cf1d4846597b(this.CreatePortraitCallback(slot_index));
			slot_index += 1;
		}

		pool = (DFObjectPool)header_object.__nf2b7ac36c085b4414e994c3a("ScrollingPool");
		hero_prefs_button = header_object.__nf2b7ac36c085b4414e994c3a("PartySetOutButton") as DFButton2;
		hero_prefs_object = header_object.__nf2b7ac36c085b4414e994c3a("PartySelectionCommandsObject");
		hero_prefs_text = (JDynamicText)header_object.__nf2b7ac36c085b4414e994c3a("PartySelectionCommandsObject").__nf2b7ac36c085b4414e994c3a("NameText");
		hero_prefs_button.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(this.CyclePortraitStyle));
		status_bar_object = header_object.__nf2b7ac36c085b4414e994c3a("PartySelectionStatusObject");
		status_bar_text = (JDynamicText)status_bar_object.__nf2b7ac36c085b4414e994c3a("NameText");
		accept_button = (DFButton2)status_bar_object.__nf2b7ac36c085b4414e994c3a("AcceptButton");
		decline_button = (DFButton2)status_bar_object.__nf2b7ac36c085b4414e994c3a("DeclineButton");
	}
	
	public virtual System.Collections.Generic.List<int> GetPartyIds()
	{
		// Returns the live list, not a copy, so callers can change the party in place.
		return known_party_characters;
	}

	/// <summary>
	/// Called by the pool's Populate once for each roster entry. item_index indexes the roster list
	/// that RefreshPool counted.
	/// </summary>
	private void FillPortrait(int item_index, DFHeroPortrait this_portrait)
	{
		DFPartySelectionPanel.PortraitClosure this_index = new DFPartySelectionPanel.PortraitClosure();
		this_index.SlotIndex = item_index;

		PlayerStats lobby = this.GetLobby();
		System.Collections.Generic.List<int> this_list = this.GetPartyIds();
		LevelRecord this_party_character = lobby.__ne7cf46a078fed4fafd0b5e3a()[this_index.SlotIndex];
		this_portrait.SetPortrait(this_party_character);
		var vClass = this_party_character.__n70c756aca20fa6fa9a13a080().__n8f11b05da785e43e713d0377();
		// A character counts as dead when its class reads null or is one of the two merchant
		// classes. In multiplayer the "dead" flag below can only set it to true, never clear it.
		bool vDead = vClass == "MERCHANT_SKILLSELLER" || vClass == "MERCHANT_GAMBLER" || vClass == null;

		// In multiplayer, a "dead" value of 1 in the character's entry also marks it dead.
		if (multiplayer_mode && !vDead && multiplayer_chars != null && multiplayer_chars.ContainsKey(this_party_character.__nbeead77994cf573341ec17b5())){
			var vChar = multiplayer_chars[this_party_character.__nbeead77994cf573341ec17b5()] as System.Collections.Generic.Dictionary<string, object>;
			if (vChar != null && vChar.ContainsKey("dead") && NullSettings.ToFloat(vChar["dead"]) == 1)vDead = true;
		}

		// Party members get a border and the (true, true) call. Dead characters outside the party
		// get a border and the (false, false) call. Everyone else gets no border and the (true,
		// true) call.
		if (this_list.Contains(this_party_character.__nbeead77994cf573341ec17b5()))
		{
			this_portrait.SetBorderVisible(true);
			this_portrait.__n8aabab9ba98811ca008e8883(true, ((true)));
		}
		else if (vDead)
		{
			this_portrait.SetBorderVisible(true);
			this_portrait.__n8aabab9ba98811ca008e8883(false, false);
		}
		else
		{
			this_portrait.SetBorderVisible(false);
			this_portrait.__n8aabab9ba98811ca008e8883(true, ((true)));
		}
		// The frame marks the pool entry that matches moved_selection, so redrawing the pool moves
		// the highlight.
		if (this_index.SlotIndex == this.moved_selection)this_portrait.SetFrame(true);
		else
			this_portrait.SetFrame(false);
		bool show_progress = false;
		if (multiplayer_mode)
		{
			// The overlay shows when the character has a multiplayer entry or is already in the
			// party.
			show_progress = multiplayer_chars != null && multiplayer_chars.ContainsKey(this_party_character.__nbeead77994cf573341ec17b5());
			if (!show_progress) show_progress = this_list != null && this_list.Contains(this_party_character.__nbeead77994cf573341ec17b5());
			float hp_max = 5000f;
			// For example, a cached value of 1200 makes hp_max 1200, while 900 leaves it at 5000.
			if (!(GameDataCache.GetInstance().__n2200a331609a8a933b4c3205() < 1080)) hp_max = GameDataCache.GetInstance().__n2200a331609a8a933b4c3205();
			float hp_cur = 0;
			float hp_per = hp_max;
			if(multiplayer_chars!=null)
			if (multiplayer_chars.ContainsKey(this_party_character.__nbeead77994cf573341ec17b5()))
			{
				var vChar = multiplayer_chars[this_party_character.__nbeead77994cf573341ec17b5()] as System.Collections.Generic.Dictionary<string, object>;
				if (vChar == null) vChar = (Dictionary<string, object>)RuntimeServices.Coerce(multiplayer_chars[this_party_character.__nbeead77994cf573341ec17b5()], typeof(Dictionary<string, object>));
				if (vChar.ContainsKey("dead")) hp_cur = NullSettings.ToFloat(vChar["dead"]);
				// hp_per starts at hp_max and is replaced only when "maxExp" is present. For
				// example, maxExp 600 over a record value of 3 gives 200.
				if (vChar.ContainsKey("maxExp")) hp_per = NullSettings.ToFloat(vChar["maxExp"])/ this_party_character.__n62c5e5f8411632eb7f39af42();

			}
			this_portrait.LayoutEdges(hp_cur, hp_per);
		}
		this_portrait.SetOverlayVisible(show_progress);
		// Every pool portrait gets a fresh SelectHandler that holds its own PortraitClosure. A
		// click on it therefore reports that entry's roster index.
		this_portrait.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(new DFPartySelectionPanel.SelectHandler(this, this_index).Apply));
	}
	
	private void RefreshPool()
	{
		// The modulo keeps the index inside ElementNames.All. The chosen style is written back to
		// the session before the pool is rebuilt.
		string portrait_style = ElementNames.All[this.portrait_sort_button_state % ElementNames.All.Length];
		GameSession.GetInstance().__nab34c342b3b99152861b162b(portrait_style);
		PlayerStats lobby = this.GetLobby();
		
		if (this.multiplayer_mode)
		{
			this.pool.item_size_ = new UnityEngine.Vector2(100f, 100f);
		}
		else
		{
			this.pool.item_size_ = new UnityEngine.Vector2(111f, 111f);
		}

        // Rebuilds the pool with one item per roster character, and each item is drawn by
        // FillPortrait.
        this.pool.Populate(lobby.__ne7cf46a078fed4fafd0b5e3a().Count, new CompilerGenerated.IntCallback3(this.FillPortrait));
	}
	
	/// <summary>
	/// Removes every slot frame, resets both selection indices, disables the next-step button and
	/// redraws the pool.
	/// </summary>
	private void ClearSelection()
	{
		// The loop runs to GameRules.PartySize rather than the array length, so it relies on srl never
		// exceeding the five slots.
		for (int hero_portrait_counter = 0; hero_portrait_counter < GameRules.PartySize; hero_portrait_counter++)
		{
			this.hero_portrait_slots[hero_portrait_counter].SetFrame(false);
		}

        this.adjust_selection = (this.moved_selection = -1);
		this.next_step_button.__n8aabab9ba98811ca008e8883(false);
		this.RefreshPool();
	}
	
	/// <summary>
	/// prev is the picked header slot and next is the picked pool index. When both are set, the
	/// character is placed or refused. When only one is set, just the highlight is redrawn.
	/// </summary>
	private void ApplySelection(int prev, int next)
	{
		DFPartySelectionPanel panel = this;
		PlayerStats lobby = panel.GetLobby();
		
		if (prev != -1 && next != -1)
		{
			System.Collections.Generic.List<LevelRecord> accessible_char = lobby.__ne7cf46a078fed4fafd0b5e3a();
			LevelRecord toBeSelected_ofc = accessible_char[next];
			System.Collections.Generic.List<int> list_of_people = panel.GetPartyIds();
			
			// A character who is already in the party is not placed again, but the selection is
			// still cleared below.
			if (!list_of_people.Contains(toBeSelected_ofc.__nbeead77994cf573341ec17b5()))
			{
				string class_type = toBeSelected_ofc.__n68aa2e2ee5dff96e3355e6c7();

				for (int party_position = 0; party_position < list_of_people.Count; party_position++)
				{
					// The slot being replaced is skipped, so a character can replace a party
					// member of its own class. A matching class in any other slot cancels the pick
					// and shows a message naming that slot's occupant.
					if (party_position != panel.adjust_selection)
					{
						LevelRecord slot_occupant = lobby.__n9652595f37edd08c51dfa265(list_of_people[party_position]);
						if (slot_occupant == null) continue;
						
						if (slot_occupant.__n68aa2e2ee5dff96e3355e6c7() == class_type)
						{
							panel.ClearSelection();
							DFOverlay.GetInstance().ShowInfoMessage("repeatedPartyRole", new string[] { slot_occupant.__n77adfc95029e73b173f60e55() }, null);
							return;
						}
					}
				}
				// A filled slot is overwritten. For an empty slot the id is appended, so picking
				// slot 4 with two members puts the id at index 2.
				if (list_of_people.Count > panel.adjust_selection)
				{
					list_of_people[panel.adjust_selection] = toBeSelected_ofc.__nbeead77994cf573341ec17b5();
				}
				else
				{
					list_of_people.Add(toBeSelected_ofc.__nbeead77994cf573341ec17b5());
				}
				panel.RefreshPool();
				RefreshPortraits();

				assemblage_mode = true;
			}
			// Runs after a placement and after an already-in-party pick alike, so both indices end
			// up at -1.
			panel.ClearSelection();
			if (multiplayer_mode)panel.UpdateStatusText();
			return;
		}
		// With only a pool pick, the pool is redrawn so its frame follows moved_selection. With
		// only a slot pick, just that slot is framed.
		if (prev == -1)
		{
			panel.RefreshPool();
		}
		else
		{
			var hero_portrait_counter = 0;

            while (hero_portrait_counter < GameRules.PartySize){

				this.hero_portrait_slots[hero_portrait_counter].SetFrame(false);
				hero_portrait_counter += 1;
			}

            this.hero_portrait_slots[prev].SetFrame(true);
		}
	}

	/// <summary>
	/// Takes out the party member in the picked slot. It needs a slot to be picked, no pool entry
	/// to be picked, and the slot to be filled. Later members move up one index.
	/// </summary>
	private void RemoveSelected()
	{
		DFPartySelectionPanel w = this;
		if (adjust_selection < 0) return;
		if (moved_selection >= 0) return;
		System.Collections.Generic.List<int> party_memb = GetPartyIds();
		if (party_memb == null) return;
		if (adjust_selection >= party_memb.Count) return;
		party_memb.RemoveAt(adjust_selection);
		adjust_selection = -1;
		for (int party_item = 0; party_item < GameRules.PartySize; party_item++)
		{
			this.hero_portrait_slots[party_item].SetFrame(false);
		}
		this.next_step_button.__n8aabab9ba98811ca008e8883(false);
		RefreshPortraits();
		w.RefreshPool();
		if (multiplayer_mode) w.UpdateStatusText();
	}
	
	/// <summary>
	/// Keeps each id from exclude_list that the lobby resolves and that is not flagged dead, then
	/// sets up the panel for multiplayer and shows it. The multiplayer fields are set before
	/// UpdateStatusText and RefreshPortraits because both read them.
	/// </summary>
	public virtual void LoadParty(System.Collections.Generic.List<int> exclude_list, System.Collections.Generic.Dictionary<int, object> multiplayer_chars, int max_choices)
	{
		DFPartySelectionPanel @out = this;
		PlayerStats master = @out.GetLobby();

		if (exclude_list == null)
		{
			this.known_party_characters = new System.Collections.Generic.List<int>();
		}
		else
		{
			this.known_party_characters = new System.Collections.Generic.List<int>();
			var exclude_counter = 0;

			// For example, for [4, 8, 12] where 8 does not resolve and 12 has "dead" equal to 1,
			// the party becomes [4].
			while (exclude_counter < exclude_list.Count)
			{
				if (master.__n9652595f37edd08c51dfa265(exclude_list[exclude_counter]) != null)
				{
					bool is_dead = false;
					if (multiplayer_chars != null && multiplayer_chars.ContainsKey(exclude_list[exclude_counter]))
					{
						var vChar = multiplayer_chars[exclude_list[exclude_counter]];
						if (!(vChar is Dictionary<string, object>))vChar = (Dictionary<string, object>)RuntimeServices.Coerce(vChar, typeof(Dictionary<string, object>));
						
						Dictionary<string, object> this_ai_party_member = (Dictionary<string, object>)vChar;
						if (this_ai_party_member.ContainsKey("dead") && NullSettings.ToFloat(this_ai_party_member["dead"]) == 1) is_dead = true;
					}

					if (!is_dead) this.known_party_characters.Add(exclude_list[exclude_counter]);
				}
				exclude_counter += 1;
			}
		}
		// Any leftover selection from an earlier load is dropped.
		this.adjust_selection = (this.moved_selection = -1);
		this.next_step_button.__n8aabab9ba98811ca008e8883(false);
		// Every call to LoadParty switches the panel into multiplayer mode.
		this.multiplayer_mode = true;
		this.multiplayer_max_chars = max_choices;
		// The parameter has the same name as the field, so the this. qualifier is what stores it.
		this.multiplayer_chars = multiplayer_chars;
		status_bar_object.__naa885d1d2fc9879a4af1d726(true);
		accept_button.__n92eba72bd612cf1d4846597b(new CompilerGenerated.VoidCallback(this.ShowOptionsOverlay));
		@out.UpdateStatusText();
		this.pool.__n05565904fe65aa6c49626e54(new UnityEngine.Vector2(200f, 50f));
		this.pool.__n0ce3940bebf2b22a5d2108ec(new UnityEngine.Vector4(70f, 20f, 70f, 20f));
		this.header_text.SetCode("labelPartyFormation");
		this.RefreshPortraits();
		this.__naa885d1d2fc9879a4af1d726(true);
		string portrait_style = GameSession.GetInstance().__na7f9045547466ec8dd4ae6db();
		// IndexOf returns -1 for a style that is not in the list, so the next step clamps it to 0.
		this.portrait_sort_button_state = System.Array.IndexOf<string>(ElementNames.All, portrait_style);

        if (this.portrait_sort_button_state < 0)
            this.portrait_sort_button_state = 0;

        this.hero_prefs_text.SetCode("labelPortraits" + portrait_style);
		var hero_portrait_counter = 0;

		while (hero_portrait_counter < this.hero_portrait_slots.Length)
		{
			((DFButton2)this.hero_portrait_slots[hero_portrait_counter]).__n1e41fa5a397c649fafed65ef();
			hero_portrait_counter += 1;
		}

		// Registers ClearPortrait with the pool, so pool portraits get the same call that the loop
		// above makes on the header slots.
		this.pool.__n96a3248e333f607d15a6dfef(new CompilerGenerated.PoolCallback(this.ClearPortrait));
		@out.RefreshPool();
		__n7f5465b4bea12e7c94f8ff2e();
		// The panel's starting value is set first, and then a tween over the same vector is
		// started.
		this.__n9883f0e5243f679c63323ba7(new UnityEngine.Vector4(0f, -400f, 0f, -1030f));
		this.__ncde0a477c1bd5d1169068fae(new TintTween(new UnityEngine.Vector4(0f, -400f, 0f, -1030f), 0.45f));
		__naa885d1d2fc9879a4af1d726(true);
	}

	public virtual void SetPartyLimit(int max_choices)
	{
		DFPartySelectionPanel panel = this;
		multiplayer_max_chars = max_choices;
		panel.UpdateStatusText();
	}

	
	/// <summary>
	/// Only "assemble" replays the tween. Any other mode makes the call with false that LoadParty
	/// makes with true.
	/// </summary>
	public virtual void OnModeChanged(string party_setting)
	{
		__n65d0cdc55364cc2d9439ebcf();
		__n17fe3a39eabb7d60ae4c9e76();
		__nf0f639189843668f480629df();
		if (party_setting == "assemble")
		{
			this.__ncde0a477c1bd5d1169068fae(new TintTween(new UnityEngine.Vector4(0f, -400f, 0f, -1030f), 0.45f), 0f, true);
		}
		else
		{
			__naa885d1d2fc9879a4af1d726(false);
		}
	}

	public override void SetLobby(DFLobbyMaster value)
	{
		lobby_master = value;
	}
	
	/// <summary>
	/// Redraws the five header slots from the party list, with multiplayer sizes and progress edges
	/// when in that mode.
	/// </summary>
	public virtual void RefreshPortraits()
	{
		DFPartySelectionPanel txt = this;
		PlayerStats master = txt.GetLobby();
		System.Collections.Generic.List<int> this_party_group = GetPartyIds();
		bool usedGold = GameSession.GetInstance().__na21b15937d09462bef92a1f7("UsedGold");
		bool usedSilver = GameSession.GetInstance().__na21b15937d09462bef92a1f7("UsedSilver");
		bool usedBronze = GameSession.GetInstance().__na21b15937d09462bef92a1f7("UsedBronze");
		var hero_portrait_counter = 0;

		while (hero_portrait_counter < this.hero_portrait_slots.Length)
		{
			DFHeroPortrait praFemale = this.hero_portrait_slots[hero_portrait_counter];
			if (multiplayer_mode)
			{
				praFemale.__n05565904fe65aa6c49626e54(new UnityEngine.Vector2(100f, 100f));
			}
			else
			{
				praFemale.__n05565904fe65aa6c49626e54(new UnityEngine.Vector2(111f, 110f));
			}

            // With no party list yet, every slot is reset.
            if (this_party_group == null)
			{
				praFemale.RefreshPortrait();
				if (multiplayer_mode)
				{
					praFemale.LayoutEdges(0f, 0f);
				}
			}
			else
			{
				if (this_party_group.Count > hero_portrait_counter)
				{
					LevelRecord wClass = master.__n9652595f37edd08c51dfa265(this_party_group[hero_portrait_counter]);
					praFemale.SetPortrait(wClass);
					if (multiplayer_mode)
					{
						float hp_max = 5000f;
						if (!(GameDataCache.GetInstance().__n2200a331609a8a933b4c3205() < 1080)) hp_max = GameDataCache.GetInstance().__n2200a331609a8a933b4c3205();
						float hp_cur = 0;
						float hp_per = hp_max;
						if (multiplayer_chars != null)
						if (multiplayer_chars.ContainsKey(wClass.__nbeead77994cf573341ec17b5()))
						{
							var vChar = multiplayer_chars[wClass.__nbeead77994cf573341ec17b5()] as System.Collections.Generic.Dictionary<string, object>;
							if (vChar == null) vChar = (Dictionary<string, object>)RuntimeServices.Coerce(multiplayer_chars[wClass.__nbeead77994cf573341ec17b5()], typeof(Dictionary<string, object>));
							if (vChar.ContainsKey("dead")) hp_cur = NullSettings.ToFloat(vChar["dead"]);
							if (vChar.ContainsKey("maxExp")) hp_per = NullSettings.ToFloat(vChar["maxExp"]) / wClass.__n62c5e5f8411632eb7f39af42();
						}

						praFemale.LayoutEdges(hp_cur, hp_per);
					}
				}
				else
				{
					praFemale.RefreshPortrait();
				}
				// Empty slots 0, 1 and 2 get true only while their matching session flag is false.
				// OnClick also refuses those same slots while the flag is false.
				if (this_party_group.Count <= hero_portrait_counter)
				{
					if (hero_portrait_counter == 0)
					{
						praFemale.__nce7a174d9ddf1d6697bcee2a(((usedGold ? 1 : 0) == 0));

					}
					else if (hero_portrait_counter == 1)
					{
						praFemale.__nce7a174d9ddf1d6697bcee2a(((usedSilver ? 1 : 0) == 0));
					}
					else if (hero_portrait_counter == 2)
					{
						praFemale.__nce7a174d9ddf1d6697bcee2a(((usedBronze ? 1 : 0) == 0));
					}
					if (multiplayer_mode)
					{
						praFemale.LayoutEdges(0f, 0f);
					}
				}
			}
			hero_portrait_counter += 1;
		}
	}
	
	private void CyclePortraitStyle()
	{
		DFPartySelectionPanel z = this;
		// The index wraps around. For example, with four styles, state 3 goes to 0.
		portrait_sort_button_state = (portrait_sort_button_state + 1) % ElementNames.All.Length;
		string portrait_style = ElementNames.All[portrait_sort_button_state % ElementNames.All.Length];
		hero_prefs_text.SetCode(("labelPortraits" + portrait_style));
		z.RefreshPool();
	}
	
	private PlayerStats GetLobby()
	{
		return GameSession.GetInstance().__ne52d9c508c502347344d8c07();
	}
	
	/// <summary>
	/// Counts every multiplayer entry, plus each party id that has no entry.
	/// </summary>
	private void UpdateStatusText()
	{
		int this_val = 0;
		if (multiplayer_chars != null) this_val = multiplayer_chars.Count;
		System.Collections.Generic.List<int> this_party_group = GetPartyIds();
		if (this_party_group != null)
		{
			for (int hero_portrait_counter = 0; hero_portrait_counter < this_party_group.Count; hero_portrait_counter++)
			{
				if (multiplayer_chars != null && multiplayer_chars.ContainsKey(this_party_group[hero_portrait_counter])) continue;
				this_val++;
			}
		}
		// For example, 3 entries plus one party id without an entry gives 4. With a limit of 3,
		// the code is "@*" with the arguments "4" and "3".
		this.status_bar_text.SetCode(("@" + ((this_val > multiplayer_max_chars)?"*" : string.Empty)), new string[] { this_val.ToString(), multiplayer_max_chars.ToString() });
	}

	/// <summary>
	/// The decline button runs whatever callable the caller supplies.
	/// </summary>
	public virtual void SetClearCallback(Boo.Lang.ICallable b)
	{
		this.decline_button.__n92eba72bd612cf1d4846597b(b);
	}

	internal Boo.Lang.ICallable CreatePortraitCallback(int slot_index)
	{
		DFPartySelectionPanel.SlotClosure this_number_character = new DFPartySelectionPanel.SlotClosure();

		this_number_character.SlotIndex = slot_index;
		// The handler keeps the closure and the panel, so its OnClick reads and changes the
		// panel's selection state.
		return new CompilerGenerated.VoidCallback(new DFPartySelectionPanel.ClickHandler(this_number_character, this).OnClick);
	}
	
	/// <summary>
	/// Bound to the accept button by LoadParty. It passes a one-element argument array.
	/// </summary>
	internal void ShowOptionsOverlay()
	{
		DFOverlay.GetInstance().ShowWrappedMessage("partyFormationTooltip", new string[1], null);
	}
	
	internal void ClearPortrait(DFHeroPortrait this_portrait)
	{
		((DFButton2)this_portrait).__n1e41fa5a397c649fafed65ef();
	}
	
	[System.Serializable]
	internal sealed class PortraitClosure
	{
		internal int SlotIndex;
	}
	
	[System.Serializable]
	internal sealed class SlotClosure
	{
		internal int SlotIndex;
	}
	
	/// <summary>
	/// Handles a click on one header slot. It either toggles that slot, swaps it with the picked
	/// slot, or picks it.
	/// </summary>
	[System.Serializable]
	internal sealed class ClickHandler
	{
		internal DFPartySelectionPanel.SlotClosure Slot;
		
		internal DFPartySelectionPanel Owner;
		
		public ClickHandler(DFPartySelectionPanel.SlotClosure slot, DFPartySelectionPanel owner)
		{
			Slot = slot;
			Owner = owner;
		}
		
		public void OnClick()
		{
			// Slots 2, 1 and 0 are refused while the bronze, silver and gold flags are false. Each
			// refusal shows only the popup.
			if(!GameSession.GetInstance().__na21b15937d09462bef92a1f7("UsedBronze") && this.Slot.SlotIndex == 2){
				DFOverlay.GetInstance().ShowPopupByName("UsedBronze");
				return;
			}
			if(!GameSession.GetInstance().__na21b15937d09462bef92a1f7("UsedSilver") && this.Slot.SlotIndex == 1)
				DFOverlay.GetInstance().ShowPopupByName("UsedSilver");
			else if(!GameSession.GetInstance().__na21b15937d09462bef92a1f7("UsedGold") && this.Slot.SlotIndex == 0)
				DFOverlay.GetInstance().ShowPopupByName("UsedGold");
			else
			{
				PlayerStats lobby = this.Owner.GetLobby();

				// Clicking the slot that is already picked clears the selection.
				if (this.Owner.adjust_selection == this.Slot.SlotIndex)
				{
					this.Owner.ClearSelection();
				}
				else if (this.Owner.adjust_selection != -1 && this.Owner.adjust_selection != this.Slot.SlotIndex)
				{
					System.Collections.Generic.List<int> party = this.Owner.GetPartyIds();
					// The swap happens only when both slots are filled. For example, with two
					// members, picking slot 0 and then clicking slot 3 does nothing.
					if (this.Slot.SlotIndex >= party.Count || this.Owner.adjust_selection >= party.Count) return;
					int swapped = party[this.Owner.adjust_selection];
					party[this.Owner.adjust_selection] = party[this.Slot.SlotIndex];
					party[this.Slot.SlotIndex] = swapped;
					this.Owner.RefreshPortraits();
					this.Owner.ClearSelection();
					this.Owner.assemblage_mode = true;
				}
				else
				{
					// moved_selection is normally -1 here, so ApplySelection only frames this
					// slot. If a pool entry was picked first, the character is placed instead.
					this.Owner.adjust_selection = this.Slot.SlotIndex;
					this.Owner.ApplySelection(this.Owner.adjust_selection, this.Owner.moved_selection);
					// The next-step button is enabled only while a slot is picked and no pool
					// entry is.
					if (this.Owner.adjust_selection >= 0 && this.Owner.moved_selection < 0)
						this.Owner.next_step_button.__n8aabab9ba98811ca008e8883(true);
					else
						this.Owner.next_step_button.__n8aabab9ba98811ca008e8883(false);
				}
			}
        }
	}
	
	/// <summary>
	/// Handles a click on one pool portrait, using the roster index stored in its closure.
	/// </summary>
	[System.Serializable]
	internal sealed class SelectHandler
	{
		internal DFPartySelectionPanel Owner;
		
		internal DFPartySelectionPanel.PortraitClosure Closure;
		
		public SelectHandler(DFPartySelectionPanel owner, DFPartySelectionPanel.PortraitClosure closure)
		{
			Owner = owner;
			Closure = closure;
		}
		
		public void Apply()
		{
			// If no slot is picked, ApplySelection only redraws the pool, so the frame moves to
			// this entry.
			Owner.moved_selection = this.Closure.SlotIndex;
			Owner.ApplySelection(Owner.adjust_selection, Owner.moved_selection);
		}
	}
}
