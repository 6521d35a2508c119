/*
 * Fills one pooled scroll list with reward rows in five modes: world tier rewards from GameRules,
 * collection rewards passed in, pending tier rewards from a ScoreLayout, and two views read from a
 * nested "locked_by" entry. Each public refresh method stores a mode string in type_, passes false
 * to the ten index labels, resets the cancel label, and builds per-row lists of reward
 * dictionaries through MathUtil.GetRewards. It then calls pool_.Populate with a binder that reads
 * those lists by row index. Every binder ends in populate_prize_container, which lays out up to
 * four prize slots per row. BindControls must run before any refresh, since all of them use the
 * controls it looks up.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Core;

[System.Serializable]
public class DFRewardTierPanel : JObject 
{
	/// <summary>
	/// Set only by SetLobbyMaster; OnCloseRequested dereferences it, so it must be assigned before
	/// the claim button callback can fire.
	/// </summary>
	DFLobbyMaster lobby_;
	JObject top_;
	DFObjectPool pool_;
	JUIScrollableArea pool_scrollable_;
	/// <summary>
	/// Mode string written at the start of each refresh; populate_prize_container reads it to
	/// change slot spacing in the "complete_tier" mode.
	/// </summary>
	string type_;
	JDynamicText info1_;
	JObject top_container_;
	/// <summary>
	/// Built once, on the first RefreshTiers call, and reused after that; the two lists below are
	/// parallel to it and share its row index.
	/// </summary>
	List<Dictionary<string,object>[]> info1_all_;
	List<float> info1_all_expire_in_;
	/// <summary>
	/// Holds each tier's "level_rank" value, or 0 when the key is absent; fill_world_prizes uses it
	/// to choose the row text.
	/// </summary>
	List<int> info1_num_per_page_;
	/// <summary>
	/// Same three parallel lists as the info1 set, but for collection rewards; rebuilt whenever a
	/// non-null collection is passed in.
	/// </summary>
	List<Dictionary<string,object>[]> info2_all_;
	List<float> info2_all_expire_in_;
	List<int> info2_num_per_page_;
	/// <summary>
	/// Ten labels bound to pool_index1 through pool_index10; only RefreshPendingRewards fills and
	/// places them.
	/// </summary>
	JDynamicText[] indexes_;
	/// <summary>
	/// Flattened reward rows across all pending tiers, parallel with tier_bracket_num_per_page_,
	/// which holds the number shown as "top $$".
	/// </summary>
	List<Dictionary<string,object>[]> tier_bracket_;
	List<int> tier_bracket_num_per_page_;
	/// <summary>
	/// Row count for the ShowBranchTiers view, read from "prize_strikes"; it can exceed the number
	/// of reward sets in u_tiers_.
	/// </summary>
	int tier_qualifying_points_;
	/// <summary>
	/// Shared by ShowBranchTiers and ShowBranchLevels; whichever ran last owns the contents that
	/// fill_wall or fill_tier_prizes reads.
	/// </summary>
	List<Dictionary<string,object>[]> u_tiers_;
	/// <summary>
	/// Row index that splits fill_wall rows into qualified, current and later rows.
	/// </summary>
	int u_cur_tier_;
	float u_secs_to_next_stage_;
	/// <summary>
	/// Parallel to u_tiers_ in ShowBranchLevels, holding the integer parsed from each dictionary
	/// key.
	/// </summary>
	List<int> all_tier_;
	/// <summary>
	/// Threshold compared against each all_tier_ value in fill_tier_prizes.
	/// </summary>
	int tier_strikes_;
	DFButton2 claim_btn_;
	DFButton2 cancel_btn_;
	JDynamicText cancel_label_;
	
	public DFRewardTierPanel() : base() {}
	
	/// <summary>
	/// pool_ is looked up before info1_, top_container_ and the index labels because those are
	/// found as children of the pool.
	/// </summary>
	public override void BindControls()
	{
		top_ = __nf2b7ac36c085b4414e994c3a("top");
		pool_ = (DFObjectPool) __n25537ca1b3e6d7e7066c7690("pool");
		pool_scrollable_ = (JUIScrollableArea) pool_.__nf2b7ac36c085b4414e994c3a("scroll_area");
		info1_ = (JDynamicText) pool_.__n25537ca1b3e6d7e7066c7690("pool_info1");
		top_container_ = pool_.__n25537ca1b3e6d7e7066c7690("pool_top_container");
		// Names are built as "pool_index" + (i + 1), so slot 0 binds pool_index1 and slot 9 binds
		// pool_index10.
		indexes_ = new JDynamicText[ 10 ];
		for ( int i=0 ; i < indexes_.Length ; ++i )
		indexes_[i] = (JDynamicText) pool_.__n25537ca1b3e6d7e7066c7690("pool_index" + (i + 1));
		claim_btn_ = (DFButton2) __n25537ca1b3e6d7e7066c7690("reward");
		// Registers OnCloseRequested as the claim button callback, tying the button to the lobby
		// call there.
		claim_btn_.__n92eba72bd612cf1d4846597b( new CompilerGenerated.VoidCallback( OnCloseRequested ) );
		cancel_btn_ = (DFButton2) __n25537ca1b3e6d7e7066c7690("cancel");
		cancel_label_ = (JDynamicText) cancel_btn_.__nf2b7ac36c085b4414e994c3a("timer");
	}

	public override void SetLobbyMaster( DFLobbyMaster which_lobby ) { lobby_ = which_lobby; }

	/// <summary>
	/// Clamps a negative time to 0 and falls back to "ui.check_back_later" when no key is given.
	/// Every caller in this class passes 0f, so the Vector4 third value is 0 and the Vector2 x
	/// value is (0 - 360) / 1920 = -0.1875.
	/// </summary>
	void set_cancel_label( string key, float expire_in )
	{
		if ( expire_in < 0f ) expire_in = 0f;
		if ( key == null ) key = "ui.check_back_later";
		cancel_btn_.__n0ce3940bebf2b22a5d2108ec( new Vector4(360,0,expire_in,40) );
		cancel_btn_.__n05565904fe65aa6c49626e54( new Vector2((expire_in - 360f) / 1920f, 0.5f) );
		cancel_label_.SetCode( key );
	}

	public virtual void RefreshTiers()
	{
		type_ = "tier_rank_rewards";
		for ( int i=0 ; i < indexes_.Length ; ++i ) indexes_[i].__naa885d1d2fc9879a4af1d726(false);
		set_cancel_label( null, 0f );
		claim_btn_.__n8aabab9ba98811ca008e8883(false);
		
		Dictionary<string,object>[] all_tiers = GameRules.GetInstance().__ne707bb0255363ce4af4d59c8();
		// Only the first call reads the rules; later calls show the cached rows even if GameRules
		// would now return something different.
		if ( info1_all_ == null )
		{
			info1_all_ = new List<Dictionary<string, object>[]>();
			info1_all_expire_in_ = new List<float>();
			info1_num_per_page_ = new List<int>();
			for ( int i=0 ; i < all_tiers.Length ; ++i ) {
				info1_all_.Add( MathUtil.GetRewards( all_tiers[i] ) );
				info1_all_expire_in_.Add( NullSettings.ToFloat( all_tiers[i]["expire_in_seconds"] ) );
				// A missing "level_rank" stores 0, which makes fill_world_prizes show the
				// reset-time text for that row.
				info1_num_per_page_.Add( all_tiers[i].ContainsKey("level_rank") ? NullSettings.ToInt( all_tiers[i]["level_rank"] ) : 0 );
			}
		}
		
		info1_.SetCode("ui.world_promotion_rewards_desc");
		Vector2 sz = info1_.GetTextSize();
		// Top margin is the description height plus 25; a 40 pixel tall description gives a margin
		// of 65.
		pool_.margin_.y = 10 + sz.y + 10 + 5;
		pool_.Populate( info1_all_.Count, new CompilerGenerated.ItemBinder( fill_world_prizes ) );
		pool_.SetScrollPosition(0f);
		info1_.__n9883f0e5243f679c63323ba7( new Vector4(500,-5,-1f,22) );
		info1_.__naa885d1d2fc9879a4af1d726(true);
		top_container_.__n9883f0e5243f679c63323ba7( new Vector4(0,-1f,-1f,-sz.y-5) );
		top_container_.__naa885d1d2fc9879a4af1d726(true);
		// Bottom of the scroll content moves down by the same description height: with sz.y of 40
		// it is -70 - 40 - 5 = -115.
		pool_scrollable_.content_area_ = new Vector4(0,-30,0,-70 - sz.y - 5);
		__n7f5465b4bea12e7c94f8ff2e();
		// This tail sequence is shared by every refresh; only this Vector4 differs, 410/310 here
		// against 420/320 in the other modes.
		__n0ce3940bebf2b22a5d2108ec( new Vector4(0,410,0,310) );
		__n9883f0e5243f679c63323ba7( new Vector4(0,-20,-1f,-1f) );
		__ncde0a477c1bd5d1169068fae( new TintTween(new Vector4(0,-20,1,1),0.5f) );
		__naa885d1d2fc9879a4af1d726(true);		
	}
	
	public virtual void __nfde4c946876aece4741849c3(Dictionary<string,object>[] coll)
	{
		type_ = "collection_rewards_coll";
		for ( int i=0 ; i < indexes_.Length ; ++i ) indexes_[i].__naa885d1d2fc9879a4af1d726(false);
		set_cancel_label( null, 0f );
		claim_btn_.__n8aabab9ba98811ca008e8883(false);
		
		// The collection list is rebuilt from each coll passed in. A null coll on a later call
		// keeps the list from the previous call.
		if ( info2_all_ == null || coll != null )
		{
			info2_all_ = new List<Dictionary<string, object>[]>();
			info2_all_expire_in_ = new List<float>();
			info2_num_per_page_ = new List<int>();
			// coll must be non-null on the first call, since info2_all_ is still null and the loop
			// reads coll.Length.
			for ( int i=0 ; i < coll.Length ; ++i ) {
				info2_all_.Add( MathUtil.GetRewards( coll[i] ) );
				info2_all_expire_in_.Add( NullSettings.ToFloat( coll[i]["expire_in_seconds"] ) );
				info2_num_per_page_.Add( coll[i].ContainsKey("level_rank") ? NullSettings.ToInt( coll[i]["level_rank"] ) : 0 );
			}
		}
		
		info1_.SetCode("ui.collection_promotion_rewards_desc");
		Vector2 sz = info1_.GetTextSize();
		pool_.margin_.y = 10 + sz.y + 10 + 5;
		pool_.Populate( info2_all_.Count, new CompilerGenerated.ItemBinder( fill_collection_prizes ) );
		pool_.SetScrollPosition(0f);
		info1_.__n9883f0e5243f679c63323ba7( new Vector4(500,-5,-1f,22) );
		info1_.__naa885d1d2fc9879a4af1d726(true);
		top_container_.__n9883f0e5243f679c63323ba7( new Vector4(0,-1f,-1f,-sz.y-5) );
		top_container_.__naa885d1d2fc9879a4af1d726(true);
		pool_scrollable_.content_area_ = new Vector4(0,-30,0,-70 - sz.y - 5);
		__n7f5465b4bea12e7c94f8ff2e();
		__n0ce3940bebf2b22a5d2108ec( new Vector4(0,420,0,320) );
		__n9883f0e5243f679c63323ba7( new Vector4(0,-20,-1f,-1f) );
		__ncde0a477c1bd5d1169068fae( new TintTween(new Vector4(0,-20,1,1),0.5f) );
		__naa885d1d2fc9879a4af1d726(true);		
	}
	
	/// <summary>
	/// Lists pending tiers from the last tier down to the first, with one "Tier N" label above each
	/// tier's block of rows and a recorded gap between blocks.
	/// </summary>
	public virtual void RefreshPendingRewards( ScoreLayout data )
	{
		type_ = "tier_rewards_tier";
		claim_btn_.__n8aabab9ba98811ca008e8883(false);
		tier_bracket_ = new List<Dictionary<string,object>[]>();
		tier_bracket_num_per_page_ = new List<int>();
		for ( int i=0 ; i < indexes_.Length ; ++i ) indexes_[i].__naa885d1d2fc9879a4af1d726(false);
		set_cancel_label( null, 0f );
		
		List<int> spaces = new List<int>();
		int total = 0;
		float a_bit_more = 0f;
		info1_.SetCode("<color=#999>You are currently in $$ Tier.  Unlocked Tiers will provide you the following rewards:</color>", new string[] { data.__n1f18d650d205d71d934c3646().ToString() });
		Vector2 sz = info1_.GetTextSize();
		pool_.margin_.y = 10 + sz.y + 10 + 5 + a_bit_more;
		List<IndexedEntry[]> tier_prizes = data.__nbeead77994cf573341ec17b5();
		for ( int i=0 ; i < tier_prizes.Count ; ++i )
		{
			// i counts display order and index is the real tier position, so with four tiers i = 0
			// reads tier index 3 and shows it as "Tier 4".
			int index = tier_prizes.Count - 1 - i;
			IndexedEntry[] prizes = tier_prizes[index];
			// A null tier is skipped, but i still advances, so its indexes_ slot is never set and
			// stays off.
			if ( prizes == null )
				continue;

			// Marks the last row of the previous block as a gap position; with blocks of 2 and 3
			// rows, spaces becomes [1].
			if ( total > 0 )
			spaces.Add( total - 1 );
			
			// Only the first ten tiers in display order get a label; later tiers still add rows
			// without one.
			if ( i < indexes_.Length ) {
				indexes_[i].SetCode("<color=#999999>Tier $$</color>", new string[] { (index + 1).ToString() } );
				// Label y tracks the rows already placed: with margin 65, item height 100 and
				// total 2 it is -65 - 200 - 10 = -275; the a_bit_more term is zero because
				// a_bit_more stays 0.
				indexes_[i].__n9883f0e5243f679c63323ba7( new Vector4(500,5,10,-pool_.margin_.y - total * pool_.item_size_.y - 10 - (spaces.Count - 1) * a_bit_more) );
				indexes_[i].__naa885d1d2fc9879a4af1d726(true);
			}
			
			total += prizes.Length;
			for ( int j=0 ; j < prizes.Length ; ++j ) {
				tier_bracket_.Add( MathUtil.GetRewards( prizes[j].__nef6cbd2161eaea7943ce8693() ) );
				// The second value of each entry is what populate_tier_pool shows as the "top $$"
				// rank.
				tier_bracket_num_per_page_.Add( prizes[j].__n084fed08b978af4d7d196a74() );
			}
		}
		// The gap list and gap size go to the pool so it can insert space after each recorded row.
		pool_.Populate( tier_bracket_.Count, new CompilerGenerated.ItemBinder( populate_tier_pool ), spaces, a_bit_more );
		pool_.SetScrollPosition(0f);
		info1_.__n9883f0e5243f679c63323ba7( new Vector4(500,-5,-1f,22) );
		info1_.__naa885d1d2fc9879a4af1d726(true);
		top_container_.__n9883f0e5243f679c63323ba7( new Vector4(0,-1f,-1f,-sz.y-5) );
		top_container_.__naa885d1d2fc9879a4af1d726(true);
		pool_scrollable_.content_area_ = new Vector4(0,-30,0,-70 - sz.y - 5 - a_bit_more);
		__n7f5465b4bea12e7c94f8ff2e();
		__n0ce3940bebf2b22a5d2108ec( new Vector4(0,420,0,320) );
		__n9883f0e5243f679c63323ba7( new Vector4(0,-20,-1f,-1f) );
		__ncde0a477c1bd5d1169068fae( new TintTween(new Vector4(0,-20,1,1),0.5f) );
		__naa885d1d2fc9879a4af1d726(true);		
	}

	public virtual void ShowBranchTiers( Dictionary<string,object> level, int rank, float expire_in, string tier )
	{
		type_ = "complete_tier";
		claim_btn_.__n8aabab9ba98811ca008e8883(false);
		for ( int i=0 ; i < indexes_.Length ; ++i ) indexes_[i].__naa885d1d2fc9879a4af1d726(false);
		set_cancel_label( tier, 0f );
		
		// A null level returns after the mode and labels are reset but before any pool or panel
		// calls.
		if ( level == null )
			return;
		Dictionary<string,object> lk = null;
		if ( level.ContainsKey("locked_by") ) lk = level["locked_by"] as Dictionary<string,object>;
		
		// Nothing beyond the resets happens unless "locked_by" holds a dictionary.
		if ( lk != null )
		{
			tier_qualifying_points_ = 0;
			u_tiers_ = new List<Dictionary<string,object>[]>();
			u_cur_tier_ = rank;
			u_secs_to_next_stage_ = expire_in;
			if ( lk.ContainsKey("prize_strikes") )
				tier_qualifying_points_ = NullSettings.ToInt( lk["prize_strikes"] );
			if ( lk.ContainsKey("locked_by") ) {
				// The inner "locked_by" must be a dictionary array here; null entries are skipped,
				// so u_tiers_ positions can differ from array positions.
				Dictionary<string,object>[] tiers = lk["locked_by"] as Dictionary<string,object>[];
				if ( tiers != null )
				for ( int i=0 ; i < tiers.Length ; ++i )
				if ( tiers[i] != null )					
					u_tiers_.Add( MathUtil.GetRewards( tiers[i] ) );
			}
			
			// With no rows to draw or no rewards to draw from, the method returns before
			// populating or showing the panel.
			if ( tier_qualifying_points_ == 0 || u_tiers_.Count == 0 )
				return;
			
			pool_.margin_.y = 15;
			info1_.__naa885d1d2fc9879a4af1d726(true);
			top_container_.__naa885d1d2fc9879a4af1d726(true);
			pool_scrollable_.content_area_ = new Vector4(0,0,0,-5);
			// Row count comes from prize_strikes, not u_tiers_.Count; with 5 points and 3 reward
			// sets, rows 3 and 4 reuse the last set through fill_wall.
			pool_.Populate( tier_qualifying_points_, new CompilerGenerated.ItemBinder( fill_wall ) );
			pool_.SetScrollPosition(0f);
			
			__n7f5465b4bea12e7c94f8ff2e();
			__n0ce3940bebf2b22a5d2108ec( new Vector4(0,420,0,320) );
			__n9883f0e5243f679c63323ba7( new Vector4(0,-20,-1f,-1f) );
			__ncde0a477c1bd5d1169068fae( new TintTween(new Vector4(0,-20,1,1),0.5f) );
			__naa885d1d2fc9879a4af1d726(true);
		}
	}
	
	public virtual void ShowBranchLevels( Dictionary<string,object> data, int which_tier, string tier )
	{
		type_ = "complete_tier_internal";
		claim_btn_.__n8aabab9ba98811ca008e8883(false);
		for ( int i=0 ; i < indexes_.Length ; ++i ) indexes_[i].__naa885d1d2fc9879a4af1d726(false);
		set_cancel_label( tier, 0f );

		if ( data == null )
			return;
		Dictionary<string,object> lk = null;
		if ( data.ContainsKey("locked_by") ) lk = data["locked_by"] as Dictionary<string,object>;
		if ( lk == null )
			return;
		u_tiers_ = new List<Dictionary<string,object>[]>();
		all_tier_ = new List<int>();
		// which_tier becomes the threshold fill_tier_prizes compares each row's key against.
		tier_strikes_ = which_tier;
		if ( lk.ContainsKey("locked_by") )
		{
			// In this mode the inner "locked_by" is a dictionary keyed by tier number strings,
			// unlike the array ShowBranchTiers expects.
			Dictionary<string,object> tbracket = lk["locked_by"] as Dictionary<string,object>;
			if ( tbracket != null )
			foreach( string nq in tbracket.Keys )
			{
				// Entries whose value converts to false through the Boo runtime are skipped; a
				// truthy value must be a Dictionary or the cast on the next line throws.
				if ( Boo.Lang.Runtime.RuntimeServices.ToBool( tbracket[nq] ) ) {
					u_tiers_.Add( MathUtil.GetRewards( (Dictionary<string,object>) tbracket[nq] ) );
					// The key is stored at the same position as its rewards, so row order follows
					// the dictionary's enumeration order.
					all_tier_.Add( NullSettings.ToInt( nq ) );
				}
			}
		}

		if ( u_tiers_.Count == 0 )
			return;
		
		pool_.margin_.y = 0;
		info1_.__naa885d1d2fc9879a4af1d726(true);
		top_container_.__naa885d1d2fc9879a4af1d726(true);
		pool_scrollable_.content_area_ = new Vector4(0,0,0,0);
		pool_.Populate( u_tiers_.Count, new CompilerGenerated.ItemBinder( fill_tier_prizes ) );
		pool_.SetScrollPosition(0f);
		__n7f5465b4bea12e7c94f8ff2e();
		__n0ce3940bebf2b22a5d2108ec( new Vector4(0,420,0,320) );
		__n9883f0e5243f679c63323ba7( new Vector4(0,-20,-1f,-1f) );
		__ncde0a477c1bd5d1169068fae( new TintTween(new Vector4(0,-20,1,1),0.5f) );
		__naa885d1d2fc9879a4af1d726(true);
	}

	/// <summary>
	/// "ui.reward1" starts a tween toward the base rect (0,-20,-1,-1) shifted by (0,-100,0,100),
	/// giving (0,-120,-1,99); any other key passes false to the panel instead.
	/// </summary>
	public override void HandleAction( string key )
	{
		__n7f5465b4bea12e7c94f8ff2e();
		if ( key == "ui.reward1" )
		{
			Vector4 rect = new Vector4(0, -20, -1f, -1f);
			__ncde0a477c1bd5d1169068fae( new TintTween(rect + new Vector4(0,-100,0,100),0.5f), 0.2f, false );
		}
		else __naa885d1d2fc9879a4af1d726(false);
	}

	/// <summary>
	/// Pool binder for RefreshTiers; which_item indexes the three parallel info1 lists.
	/// </summary>
	void fill_world_prizes( int which_item, JObject obj ) {
		Dictionary<string,object>[] prizes = info1_all_[which_item];
		JTimer expire_in = (JTimer) obj.__nf2b7ac36c085b4414e994c3a("timer");
		expire_in.Refresh();
		expire_in.__n9883f0e5243f679c63323ba7( new Vector4(500,-100,350,20) );
		// A positive expiry or a rank of 0 shows the reset time, so 12.5 prints "12.50s";
		// otherwise expiry 0 with rank 10 shows "top 10".
		if ( info1_all_expire_in_[which_item] > 0 || info1_num_per_page_[which_item] == 0 )
			expire_in.SetCode("<color=#999999>affects next reset in $$.</color>", new string[] { info1_all_expire_in_[which_item].ToString("#0.00s") });
		else
			expire_in.SetCode("<color=#999999>Awarded by reaching top $$ at end of week</color>", new string[] { info1_num_per_page_[which_item].ToString() });
		JObject coll_container = obj.__nf2b7ac36c085b4414e994c3a("coll_container");
		JObject coll_container_title = obj.__nf2b7ac36c085b4414e994c3a("coll_container_title");
		coll_container.__naa885d1d2fc9879a4af1d726(false);
		coll_container_title.__naa885d1d2fc9879a4af1d726(false);
		JObject title = obj.__nf2b7ac36c085b4414e994c3a("title");
		title.__naa885d1d2fc9879a4af1d726(false);
		populate_prize_container( obj, prizes );
	}

	/// <summary>
	/// Collection twin of fill_world_prizes, reading the info2 lists with the same text rule.
	/// </summary>
	void fill_collection_prizes( int which_item, JObject obj ) {
		Dictionary<string,object>[] prizes = info2_all_[which_item];
		JTimer expire_in = (JTimer) obj.__nf2b7ac36c085b4414e994c3a("timer");
		expire_in.Refresh();
		expire_in.__n9883f0e5243f679c63323ba7( new Vector4(500,-100,350,20) );
		if ( info2_all_expire_in_[which_item] > 0 || info2_num_per_page_[which_item] == 0 )
			expire_in.SetCode("<color=#999999>affects next reset in $$.</color>", new string[] { info2_all_expire_in_[which_item].ToString("#0.00s") });
		else
			expire_in.SetCode("<color=#999999>Awarded by reaching top $$ at end of week</color>", new string[] { info2_num_per_page_[which_item].ToString() });
		JObject coll_container = obj.__nf2b7ac36c085b4414e994c3a("coll_container");
		JObject coll_container_title = obj.__nf2b7ac36c085b4414e994c3a("coll_container_title");
		coll_container.__naa885d1d2fc9879a4af1d726(false);
		coll_container_title.__naa885d1d2fc9879a4af1d726(false);
		JObject title = obj.__nf2b7ac36c085b4414e994c3a("title");
		title.__naa885d1d2fc9879a4af1d726(false);			
		populate_prize_container( obj, prizes );
	}
	
	/// <summary>
	/// Pool binder for RefreshPendingRewards; every row shows the "top $$" text with its entry's
	/// rank value.
	/// </summary>
	void populate_tier_pool( int which_item, JObject child ) {
		Dictionary<string,object>[] prizes = tier_bracket_[which_item];
		
		JTimer expire_in = (JTimer) child.__nf2b7ac36c085b4414e994c3a("timer");
		expire_in.Refresh();
		expire_in.__n9883f0e5243f679c63323ba7( new Vector4(500,-5,350,20) );
		expire_in.SetCode("<color=#999999>Awarded by reaching top $$ at end of week</color>", new string[] { tier_bracket_num_per_page_[which_item].ToString() });
		
		JObject coll_container = child.__nf2b7ac36c085b4414e994c3a("coll_container");
		JObject coll_container_title = child.__nf2b7ac36c085b4414e994c3a("coll_container_title");
		JObject title = child.__nf2b7ac36c085b4414e994c3a("title");
		coll_container.__naa885d1d2fc9879a4af1d726(false);
		coll_container_title.__naa885d1d2fc9879a4af1d726(false);
		title.__naa885d1d2fc9879a4af1d726(false);
		populate_prize_container( child, prizes );
	}
	
	/// <summary>
	/// Pool binder for ShowBranchTiers; rows past the end of u_tiers_ reuse the last reward set.
	/// </summary>
	void fill_wall( int item, JObject child )
	{
		Dictionary<string,object>[] prizes = null;
		if ( item < u_tiers_.Count ) prizes = u_tiers_[item];
		else prizes = u_tiers_[u_tiers_.Count-1];
		
		JTimer timer = (JTimer) child.__nf2b7ac36c085b4414e994c3a("timer");
		timer.__n9883f0e5243f679c63323ba7( new Vector4(500,-5,350,20) );
		
		JObject title = child.__nf2b7ac36c085b4414e994c3a("title");
		title.__n9883f0e5243f679c63323ba7( new Vector4(500,0,-1f,22) );
		JObject coll_container = child.__nf2b7ac36c085b4414e994c3a("coll_container");
		JObject coll_container_title = child.__nf2b7ac36c085b4414e994c3a("coll_container_title");
		coll_container.__naa885d1d2fc9879a4af1d726(false);
		coll_container_title.__naa885d1d2fc9879a4af1d726(false);
		// 800/1920 is about 0.4167, the same value fill_tier_prizes passes as 0.4166666.
		coll_container_title.__n05565904fe65aa6c49626e54( new Vector2(800/1920f,30/230f) );
		
		// With u_cur_tier_ = 2, rows 0 and 1 show the qualifying text numbered 1 and 2, row 2
		// shows the countdown, and rows 3 and up show the strikes text.
		if ( item < u_cur_tier_ )
		{
			timer.Refresh();
			timer.SetCode("ui.qualifying", new string[] { (item + 1).ToString() });
			timer.__n9883f0e5243f679c63323ba7( new Vector4(500,5,350,-25) );
			title.__naa885d1d2fc9879a4af1d726(true);
		}
		else if ( item == u_cur_tier_ )
		{
			if ( u_secs_to_next_stage_ > 0f ) {
				timer.SetCode("ui.only_first_to", new string[] { string.Empty });
				timer.use_hours_ = true;
				// The target time is the local clock plus the remaining seconds given to
				// ShowBranchTiers.
				timer.SetTargetTime( DateTime.Now.AddSeconds( u_secs_to_next_stage_ ) );
			}
			else timer.SetCode("You didn't qualify in time!");
			title.__naa885d1d2fc9879a4af1d726(true);
		}
		else {
			timer.Refresh();
			timer.SetCode("ui.qualifying_strikes", new string[] { (item + 1).ToString() });
			title.__naa885d1d2fc9879a4af1d726(false);
		}
		
		populate_prize_container( child, prizes );
	}
	
	/// <summary>
	/// Pool binder for ShowBranchLevels; its text depends on each row's key value, not on the row
	/// index.
	/// </summary>
	void fill_tier_prizes( int item, JObject child )
	{
		Dictionary<string,object>[] prizes = null;
		if ( item < u_tiers_.Count ) prizes = u_tiers_[item];
		else prizes = u_tiers_[u_tiers_.Count-1];
		
		JTimer timer = (JTimer) child.__nf2b7ac36c085b4414e994c3a("timer");
		timer.__n9883f0e5243f679c63323ba7( new Vector4(500,-5,350,20) );
		
		JObject title = child.__nf2b7ac36c085b4414e994c3a("title");
		title.__n9883f0e5243f679c63323ba7( new Vector4(500,0,-1f,22) );
		JObject coll_container = child.__nf2b7ac36c085b4414e994c3a("coll_container");
		JObject coll_container_title = child.__nf2b7ac36c085b4414e994c3a("coll_container_title");
		coll_container.__naa885d1d2fc9879a4af1d726(false);
		coll_container_title.__naa885d1d2fc9879a4af1d726(false);
		coll_container_title.__n05565904fe65aa6c49626e54( new Vector2(0.4166666f,30/230f) );
		
		// With which_tier 3, a row keyed 2 shows "qualifying tier 3" and a row keyed 5 shows "out
		// of 6", both numbered key + 1.
		if ( all_tier_[item] <= tier_strikes_ )
		{
			timer.Refresh();
			timer.SetCode("ui.qualifying_tier", new string[] { (all_tier_[item] + 1).ToString() });
			timer.__n9883f0e5243f679c63323ba7( new Vector4(500,5,350,-25) );
			title.__naa885d1d2fc9879a4af1d726(true);
		}
		else
		{
			timer.Refresh();
			timer.SetCode("ui.out_of", new string[] { (all_tier_[item] + 1).ToString() });
			title.__naa885d1d2fc9879a4af1d726(false);
		}
		
		populate_prize_container( child, prizes );
	}

	/// <summary>
	/// Fills slots prize1 to prize4 from the front with min(prize count, 4) entries and passes
	/// false to every remaining slot; a null prize array passes false to all four.
	/// </summary>
	void populate_prize_container( JObject parent, Dictionary<string,object>[] prizes )
	{
		DFRewardItem[] prize_opt = new DFRewardItem[] { 
			parent.__nf2b7ac36c085b4414e994c3a("prize1") as DFRewardItem,
			parent.__nf2b7ac36c085b4414e994c3a("prize2") as DFRewardItem,
			parent.__nf2b7ac36c085b4414e994c3a("prize3") as DFRewardItem,
			parent.__nf2b7ac36c085b4414e994c3a("prize4") as DFRewardItem
		};
		int j=0;
		float over_shoot_x = 0f;
		// type_ holds the mode of the latest refresh, so only ShowBranchTiers rows get the 30 unit
		// step.
		if ( type_ == "complete_tier" ) over_shoot_x = 30f;
		if ( prizes != null )
		for ( ; j < Mathf.Min(prizes.Length, prize_opt.Length) ; prize_opt[j].__naa885d1d2fc9879a4af1d726(true), prize_opt[j].__nd219416fecc60285212eb11f(20), prize_opt[j].__nbabbe814463230d8abf59ea5( prizes[j] ), prize_opt[j].__n9883f0e5243f679c63323ba7( new Vector4(0,0,210-over_shoot_x*j,-50) ), ++j );
		for ( ; j < prize_opt.Length ; prize_opt[j].__naa885d1d2fc9879a4af1d726(false), ++j );
	}

	/// <summary>
	/// Claim button callback set in BindControls; it needs lobby_ assigned and passes false to the
	/// claim button after the lobby call.
	/// </summary>
	internal void OnCloseRequested()
	{
		lobby_.__nd10c8375d0a88efd1bb0fa1a();
		claim_btn_.__n8aabab9ba98811ca008e8883(false);
	}
}
