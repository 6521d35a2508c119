/*
 * Positions the lobby's board characters and side NPCs, and hands stage, load, offer and named
 * requests to coroutines built by the game object. LayoutCharacters picks one of four size and
 * label tables from a value built up by adding a constant for each of the quest, guild and extra
 * flags. It applies that table to one board slot per entry, then places either the first NPC
 * requested by its arguments or the full set of side NPCs. LayoutScrollingCharacters instead
 * spreads the entries along the scroll area from their index alone. Each Start method wraps a game
 * routine in StartCoroutine_Auto, and several public names forward to one body. ProcessNextCall
 * pops closeHandlers and panelStack together to go back one step, and CollectSpritesGenerator
 * rebuilds the entry list before loading the entries' animations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Core;
using UnityEngine;

public partial class DFLobbyMaster : JObject
{
	/// <summary>
	/// The four flags are taken in the order guide, merchant, tertiary, quaternary, so with several
	/// set only the first one's NPC is placed. When none is set, the session and rules decide which
	/// of the quest, guild, extra, tertiary, quaternary and event NPCs appear and with which
	/// Vector4. Every Vector4 passed on in this method is multiplied by scale, which is
	/// refreshCooldown.
	/// </summary>
	private void LayoutCharacters(bool showGuide, bool showMerchant, bool showTertiary, bool showQuaternary)
	{
		// scale and npcScale start equal; npcScale is a separate value because the quaternary NPC
		// gets it times a further float constant while its Vector4 still uses scale.
		float scale = refreshCooldown;
		float npcScale = scale;
		// The quest NPC needs both the session check on its key and the rules test below; the same
		// key string is passed again when questNpc is filled in.
		bool showQuest = GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(170501));
		if (showQuest)
		{
			// The Boo equality result becomes 1 or 0 and is compared with a constant, so showQuest
			// stays true for only one of the two outcomes of the null test on the GameRules value.
			showQuest = (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(GameRules.GetInstance().__ne03a8233d0128c8a4c6cb905(), null) ? 1 : 0) == AssemblyLoader.ccv(132731);
		}
		// The guild NPC is gated twice in the same way: first by the session check on its key,
		// then by a GameRules flag.
		bool showGuild = GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(170530));
		if (showGuild)
		{
			showGuild = GameRules.GetInstance().__nbfce63de1d968e6fe96eeff1();
		}
		// The extra NPC has only the session check, with no rules test after it.
		bool showExtra = GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(12170));
		// layout starts at a constant and gets one more constant for each of showQuest, showGuild
		// and showExtra. Its final value picks the size and label table below and later the
		// Vector4 for the quest, guild, extra and tertiary NPCs.
		int layout = AssemblyLoader.ccv(132735);
		// sizes, labels and visible all have BoardCharacters.Length entries, so any index valid
		// for BoardCharacters is valid for all three.
		Vector2[] sizes = new Vector2[BoardCharacters.Length];
		string[] labels = new string[BoardCharacters.Length];
		bool[] visible = new bool[BoardCharacters.Length];
		if (showQuest) layout += AssemblyLoader.ccv(132739);
		if (showGuild) layout += AssemblyLoader.ccv(132743);
		if (showExtra) layout += AssemblyLoader.ccv(132747);
		// Every slot starts with the same visibility value; only the second and third tables
		// override single slots afterwards.
		for (int w = AssemblyLoader.ccv(132751); w < BoardCharacters.Length; w += AssemblyLoader.ccv(132759))
		{
			visible[w] = AssemblyLoader.ccv(132755) != 0;
		}
		// Each branch fills sizes and labels slot by slot, and labels only ever take one of two
		// strings. A slot that no branch writes keeps default(Vector2) and a null label.
		if (layout == AssemblyLoader.ccv(132763))
		{
			sizes[AssemblyLoader.ccv(132767)] = new Vector2(AssemblyLoader.ccv(132771), AssemblyLoader.ccv(132775));
			labels[AssemblyLoader.ccv(132779)] = ScriptLoader.cda(9012);
			sizes[AssemblyLoader.ccv(132783)] = new Vector2(AssemblyLoader.ccv(132787), AssemblyLoader.ccv(132791));
			labels[AssemblyLoader.ccv(132795)] = ScriptLoader.cda(8722);
			sizes[AssemblyLoader.ccv(132799)] = new Vector2(AssemblyLoader.ccv(132803), AssemblyLoader.ccv(132807));
			labels[AssemblyLoader.ccv(132811)] = ScriptLoader.cda(9012);
			sizes[AssemblyLoader.ccv(132815)] = new Vector2(AssemblyLoader.ccv(132819), AssemblyLoader.ccv(132823));
			labels[AssemblyLoader.ccv(132827)] = ScriptLoader.cda(8722);
			sizes[AssemblyLoader.ccv(132831)] = new Vector2(AssemblyLoader.ccv(132835), AssemblyLoader.ccv(132839));
			labels[AssemblyLoader.ccv(132843)] = ScriptLoader.cda(8722);
			sizes[AssemblyLoader.ccv(132847)] = new Vector2(AssemblyLoader.ccv(132851), AssemblyLoader.ccv(132855));
			labels[AssemblyLoader.ccv(132859)] = ScriptLoader.cda(9012);
			sizes[AssemblyLoader.ccv(132863)] = new Vector2(AssemblyLoader.ccv(132867), AssemblyLoader.ccv(132871));
			labels[AssemblyLoader.ccv(132875)] = ScriptLoader.cda(8722);
			sizes[AssemblyLoader.ccv(132879)] = new Vector2(AssemblyLoader.ccv(132883), AssemblyLoader.ccv(132887));
			labels[AssemblyLoader.ccv(132891)] = ScriptLoader.cda(9012);
			sizes[AssemblyLoader.ccv(132895)] = new Vector2(AssemblyLoader.ccv(132899), AssemblyLoader.ccv(132903));
			labels[AssemblyLoader.ccv(132907)] = ScriptLoader.cda(8722);
			sizes[AssemblyLoader.ccv(132911)] = new Vector2(AssemblyLoader.ccv(132915), AssemblyLoader.ccv(132919));
			labels[AssemblyLoader.ccv(132923)] = ScriptLoader.cda(8722);
		}
		else if (layout == AssemblyLoader.ccv(132927))
		{
			// Second table; unlike the first, it also sets one entry of visible.
			sizes[AssemblyLoader.ccv(132931)] = new Vector2(AssemblyLoader.ccv(132935), AssemblyLoader.ccv(132939));
			labels[AssemblyLoader.ccv(132943)] = ScriptLoader.cda(9012);
			sizes[AssemblyLoader.ccv(132947)] = new Vector2(AssemblyLoader.ccv(132951), AssemblyLoader.ccv(132955));
			labels[AssemblyLoader.ccv(132959)] = ScriptLoader.cda(8722);
			sizes[AssemblyLoader.ccv(132963)] = new Vector2(AssemblyLoader.ccv(132967), AssemblyLoader.ccv(132971));
			labels[AssemblyLoader.ccv(132975)] = ScriptLoader.cda(9012);
			sizes[AssemblyLoader.ccv(132979)] = new Vector2(AssemblyLoader.ccv(132983), AssemblyLoader.ccv(132987));
			labels[AssemblyLoader.ccv(132991)] = ScriptLoader.cda(8722);
			sizes[AssemblyLoader.ccv(132995)] = new Vector2(AssemblyLoader.ccv(132999), AssemblyLoader.ccv(133003));
			labels[AssemblyLoader.ccv(133007)] = ScriptLoader.cda(8722);
			sizes[AssemblyLoader.ccv(133011)] = new Vector2(AssemblyLoader.ccv(133015), AssemblyLoader.ccv(133019));
			labels[AssemblyLoader.ccv(133023)] = ScriptLoader.cda(8722);
			sizes[AssemblyLoader.ccv(133027)] = new Vector2(AssemblyLoader.ccv(133031), AssemblyLoader.ccv(133035));
			labels[AssemblyLoader.ccv(133039)] = ScriptLoader.cda(9012);
			sizes[AssemblyLoader.ccv(133043)] = new Vector2(AssemblyLoader.ccv(133047), AssemblyLoader.ccv(133051));
			labels[AssemblyLoader.ccv(133055)] = ScriptLoader.cda(8722);
			sizes[AssemblyLoader.ccv(133059)] = new Vector2(AssemblyLoader.ccv(133063), AssemblyLoader.ccv(133067));
			labels[AssemblyLoader.ccv(133071)] = ScriptLoader.cda(8722);
			visible[AssemblyLoader.ccv(133075)] = AssemblyLoader.ccv(133079) != 0;
		}
		else if (layout == AssemblyLoader.ccv(133083))
		{
			// Third table; it sets two entries of visible.
			sizes[AssemblyLoader.ccv(133087)] = new Vector2(AssemblyLoader.ccv(133091), AssemblyLoader.ccv(133095));
			labels[AssemblyLoader.ccv(133099)] = ScriptLoader.cda(9012);
			sizes[AssemblyLoader.ccv(133103)] = new Vector2(AssemblyLoader.ccv(133107), AssemblyLoader.ccv(133111));
			labels[AssemblyLoader.ccv(133115)] = ScriptLoader.cda(8722);
			sizes[AssemblyLoader.ccv(133119)] = new Vector2(AssemblyLoader.ccv(133123), AssemblyLoader.ccv(133127));
			labels[AssemblyLoader.ccv(133131)] = ScriptLoader.cda(9012);
			sizes[AssemblyLoader.ccv(133135)] = new Vector2(AssemblyLoader.ccv(133139), AssemblyLoader.ccv(133143));
			labels[AssemblyLoader.ccv(133147)] = ScriptLoader.cda(8722);
			sizes[AssemblyLoader.ccv(133151)] = new Vector2(AssemblyLoader.ccv(133155), AssemblyLoader.ccv(133159));
			labels[AssemblyLoader.ccv(133163)] = ScriptLoader.cda(8722);
			sizes[AssemblyLoader.ccv(133167)] = new Vector2(AssemblyLoader.ccv(133171), AssemblyLoader.ccv(133175));
			labels[AssemblyLoader.ccv(133179)] = ScriptLoader.cda(9012);
			sizes[AssemblyLoader.ccv(133183)] = new Vector2(AssemblyLoader.ccv(133187), AssemblyLoader.ccv(133191));
			labels[AssemblyLoader.ccv(133195)] = ScriptLoader.cda(8722);
			sizes[AssemblyLoader.ccv(133199)] = new Vector2(AssemblyLoader.ccv(133203), AssemblyLoader.ccv(133207));
			labels[AssemblyLoader.ccv(133211)] = ScriptLoader.cda(8722);
			visible[AssemblyLoader.ccv(133215)] = AssemblyLoader.ccv(133219) != 0;
			visible[AssemblyLoader.ccv(133223)] = AssemblyLoader.ccv(133227) != 0;
		}
		else
		{
			// Any other layout value falls through to this table, which leaves visible as the loop
			// set it.
			sizes[AssemblyLoader.ccv(133231)] = new Vector2(AssemblyLoader.ccv(133235), AssemblyLoader.ccv(133239));
			labels[AssemblyLoader.ccv(133243)] = ScriptLoader.cda(9012);
			sizes[AssemblyLoader.ccv(133247)] = new Vector2(AssemblyLoader.ccv(133251), AssemblyLoader.ccv(133255));
			labels[AssemblyLoader.ccv(133259)] = ScriptLoader.cda(8722);
			sizes[AssemblyLoader.ccv(133263)] = new Vector2(AssemblyLoader.ccv(133267), AssemblyLoader.ccv(133271));
			labels[AssemblyLoader.ccv(133275)] = ScriptLoader.cda(9012);
			sizes[AssemblyLoader.ccv(133279)] = new Vector2(AssemblyLoader.ccv(133283), AssemblyLoader.ccv(133287));
			labels[AssemblyLoader.ccv(133291)] = ScriptLoader.cda(9012);
			sizes[AssemblyLoader.ccv(133295)] = new Vector2(AssemblyLoader.ccv(133299), AssemblyLoader.ccv(133303));
			labels[AssemblyLoader.ccv(133307)] = ScriptLoader.cda(8722);
			sizes[AssemblyLoader.ccv(133311)] = new Vector2(AssemblyLoader.ccv(133315), AssemblyLoader.ccv(133319));
			labels[AssemblyLoader.ccv(133323)] = ScriptLoader.cda(8722);
			sizes[AssemblyLoader.ccv(133327)] = new Vector2(AssemblyLoader.ccv(133331), AssemblyLoader.ccv(133335));
			labels[AssemblyLoader.ccv(133339)] = ScriptLoader.cda(9012);
			sizes[AssemblyLoader.ccv(133343)] = new Vector2(AssemblyLoader.ccv(133347), AssemblyLoader.ccv(133351));
			labels[AssemblyLoader.ccv(133355)] = ScriptLoader.cda(8722);
			sizes[AssemblyLoader.ccv(133359)] = new Vector2(AssemblyLoader.ccv(133363), AssemblyLoader.ccv(133367));
			labels[AssemblyLoader.ccv(133371)] = ScriptLoader.cda(8722);
			sizes[AssemblyLoader.ccv(133375)] = new Vector2(AssemblyLoader.ccv(133379), AssemblyLoader.ccv(133383));
			labels[AssemblyLoader.ccv(133387)] = ScriptLoader.cda(8722);
		}
		// When any of the four flags is set, four slots get fixed sizes and all take the same
		// label, replacing what the chosen table wrote for them.
		bool singlePage = showGuide || showMerchant || showQuaternary || showTertiary;
		if (singlePage)
		{
			sizes[AssemblyLoader.ccv(133391)] = new Vector2(AssemblyLoader.ccv(133395), AssemblyLoader.ccv(133399));
			sizes[AssemblyLoader.ccv(133403)] = new Vector2(AssemblyLoader.ccv(133407), AssemblyLoader.ccv(133411));
			sizes[AssemblyLoader.ccv(133415)] = new Vector2(AssemblyLoader.ccv(133419), AssemblyLoader.ccv(133423));
			sizes[AssemblyLoader.ccv(133427)] = new Vector2(AssemblyLoader.ccv(133431), AssemblyLoader.ccv(133435));
			labels[AssemblyLoader.ccv(133439)] = ScriptLoader.cda(8722);
			labels[AssemblyLoader.ccv(133443)] = ScriptLoader.cda(8722);
			labels[AssemblyLoader.ccv(133447)] = ScriptLoader.cda(8722);
			labels[AssemblyLoader.ccv(133451)] = ScriptLoader.cda(8722);
		}
		// entries is read once. Each record index addresses BoardCharacters, sizes, labels and
		// visible directly, so entries must not hold more records than BoardCharacters has slots.
		List<LevelRecord> records = entries;
		int index;
		for (index = AssemblyLoader.ccv(133455); index < records.Count; index += AssemblyLoader.ccv(133495))
		{
			// Every slot that has a record gets the fixed setup call and the record's value before
			// the branch below. Slots cut short on a single page still carry their record.
			BoardCharacters[index].__nc6ec5f2115913eda9ab851d9(AssemblyLoader.ccv(133459));
			BoardCharacters[index].__n5059b0c73676346c7545770b(records[index].__n1f18d650d205d71d934c3646(), AssemblyLoader.ccv(133463) != 0, AssemblyLoader.ccv(133467) != 0);
			// On a single page, slots from a fixed index on get only the visibility call with a
			// constant. They skip the banner, the size, the visible array and the label.
			if (singlePage && index >= AssemblyLoader.ccv(133471))
			{
				BoardCharacters[index].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133475) != 0);
				continue;
			}
			// Banner length is BannerDuration times npcScale, so it grows with the same factor as
			// the board.
			BoardCharacters[index].__n8f11b05da785e43e713d0377(BannerDuration * npcScale);
			// The last two components are the slot's table size times scale, each divided by a
			// float constant; the first two components are fixed.
			BoardCharacters[index].__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(133479), AssemblyLoader.ccv(133483), sizes[index].x * scale / AssemblyLoader.uiy(133487), sizes[index].y * scale / AssemblyLoader.uiy(133491)));
			// Visibility comes from the visible array, so the per-table overrides reach only slots
			// that get past the single-page cut above.
			BoardCharacters[index].__naa885d1d2fc9879a4af1d726(visible[index]);
			BoardCharacters[index].__nf1833f8544fdcd7c59e04a15(labels[index]);
		}
		// Slots with no record get only one visibility call with a fixed value. Their record, size
		// and label are left as an earlier layout set them.
		for (index = records.Count; index < BoardCharacters.Length; index += AssemblyLoader.ccv(133503))
		{
			BoardCharacters[index].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133499) != 0);
		}
		// Guide request: guideNpc is placed and filled with its key and a GameSession value, and
		// every other side NPC gets the visibility call with a constant.
		if (showGuide)
		{
			guideNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133507) != 0);
			guideNpc.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(133511), AssemblyLoader.ccv(133515), AssemblyLoader.ccv(133519), AssemblyLoader.ccv(133523)) * scale);
			guideNpc.__n681952bf0a0f7ca811b5e07c(ScriptLoader.cda(170553), GameSession.GetInstance().__n1d862ab0c2c6246bdfa5a7e5(), npcScale, scale);
			merchantNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133527) != 0);
			tertiaryNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133531) != 0);
			quaternaryNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133535) != 0);
			eventNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133539) != 0);
			questNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133543) != 0);
			guildNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133547) != 0);
			extraNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133551) != 0);
		}
		else if (showMerchant)
		{
			// Merchant request follows the guide branch's pattern with its own key and GameSession
			// value.
			merchantNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133555) != 0);
			merchantNpc.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(133559), AssemblyLoader.ccv(133563), AssemblyLoader.ccv(133567), AssemblyLoader.ccv(133571)) * scale);
			merchantNpc.__n681952bf0a0f7ca811b5e07c(ScriptLoader.cda(170584), GameSession.GetInstance().__ncde0a477c1bd5d1169068fae(), npcScale, scale);
			guideNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133575) != 0);
			tertiaryNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133579) != 0);
			quaternaryNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133583) != 0);
			eventNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133587) != 0);
			questNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133591) != 0);
			guildNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133595) != 0);
			extraNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133599) != 0);
		}
		else if (showTertiary)
		{
			// Tertiary request, same pattern with the tertiary key and GameSession value.
			tertiaryNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133603) != 0);
			tertiaryNpc.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(133607), AssemblyLoader.ccv(133611), AssemblyLoader.ccv(133615), AssemblyLoader.ccv(133619)) * scale);
			tertiaryNpc.__n681952bf0a0f7ca811b5e07c(ScriptLoader.cda(170609), GameSession.GetInstance().__n7f5465b4bea12e7c94f8ff2e(), npcScale, scale);
			guideNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133623) != 0);
			merchantNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133627) != 0);
			quaternaryNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133631) != 0);
			eventNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133635) != 0);
			questNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133639) != 0);
			guildNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133643) != 0);
			extraNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133647) != 0);
		}
		else if (showQuaternary)
		{
			// Quaternary request, same pattern; here plain npcScale is passed, where the default
			// branch multiplies it by a constant.
			quaternaryNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133651) != 0);
			quaternaryNpc.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(133655), AssemblyLoader.ccv(133659), AssemblyLoader.ccv(133663), AssemblyLoader.ccv(133667)) * scale);
			quaternaryNpc.__n681952bf0a0f7ca811b5e07c(ScriptLoader.cda(170646), GameSession.GetInstance().__n65d0cdc55364cc2d9439ebcf(), npcScale, scale);
			guideNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133671) != 0);
			tertiaryNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133675) != 0);
			merchantNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133679) != 0);
			eventNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133683) != 0);
			questNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133687) != 0);
			guildNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133691) != 0);
			extraNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133695) != 0);
		}
		else
		{
			// No NPC requested: guide and merchant are always placed, each with a key string other
			// than the one its own request branch uses.
			guideNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133699) != 0);
			guideNpc.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(133703), AssemblyLoader.ccv(133707), AssemblyLoader.ccv(133711), AssemblyLoader.ccv(133715)) * scale);
			guideNpc.__n681952bf0a0f7ca811b5e07c(ScriptLoader.cda(123331), GameSession.GetInstance().__n1d862ab0c2c6246bdfa5a7e5(), npcScale, scale);
			merchantNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133719) != 0);
			merchantNpc.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(133723), AssemblyLoader.ccv(133727), AssemblyLoader.ccv(133731), AssemblyLoader.ccv(133735)) * scale);
			merchantNpc.__n681952bf0a0f7ca811b5e07c(ScriptLoader.cda(168182), GameSession.GetInstance().__ncde0a477c1bd5d1169068fae(), npcScale, scale);
			// The quest NPC's Vector4 depends only on whether layout equals a constant, and it
			// gets DateTime.MinValue where guide and merchant get a GameSession value.
			if (showQuest)
			{
				questNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133739) != 0);
				if (layout == AssemblyLoader.ccv(133743))
				{
					questNpc.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(133747), AssemblyLoader.ccv(133751), AssemblyLoader.ccv(133755), AssemblyLoader.ccv(133759)) * scale);
				}
				else
				{
					questNpc.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(133763), AssemblyLoader.ccv(133767), AssemblyLoader.ccv(133771), AssemblyLoader.ccv(133775)) * scale);
				}
				questNpc.__n681952bf0a0f7ca811b5e07c(ScriptLoader.cda(170501), DateTime.MinValue, npcScale, scale);
			}
			else
			{
				questNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133779) != 0);
			}
			// The quest case is tested before layout, so whenever the quest NPC is shown it alone
			// decides the guild NPC's Vector4.
			if (showGuild)
			{
				guildNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133783) != 0);
				if (showQuest)
				{
					guildNpc.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(133787), AssemblyLoader.ccv(133791), AssemblyLoader.ccv(133795), AssemblyLoader.ccv(133799)) * scale);
				}
				else if (layout == AssemblyLoader.ccv(133803))
				{
					guildNpc.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(133807), AssemblyLoader.ccv(133811), AssemblyLoader.ccv(133815), AssemblyLoader.ccv(133819)) * scale);
				}
				else
				{
					guildNpc.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(133823), AssemblyLoader.ccv(133827), AssemblyLoader.ccv(133831), AssemblyLoader.ccv(133835)) * scale);
				}
				guildNpc.__n681952bf0a0f7ca811b5e07c(ScriptLoader.cda(170530), DateTime.MinValue, npcScale, scale);
			}
			else
			{
				guildNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133839) != 0);
			}
			// The extra NPC has three Vector4 choices picked by layout and, like quest and guild,
			// is filled with DateTime.MinValue.
			if (showExtra)
			{
				extraNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133843) != 0);
				if (layout == AssemblyLoader.ccv(133847))
				{
					extraNpc.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(133851), AssemblyLoader.ccv(133855), AssemblyLoader.ccv(133859), AssemblyLoader.ccv(133863)) * scale);
				}
				else if (layout == AssemblyLoader.ccv(133867))
				{
					extraNpc.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(133871), AssemblyLoader.ccv(133875), AssemblyLoader.ccv(133879), AssemblyLoader.ccv(133883)) * scale);
				}
				else
				{
					extraNpc.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(133887), AssemblyLoader.ccv(133891), AssemblyLoader.ccv(133895), AssemblyLoader.ccv(133899)) * scale);
				}
				extraNpc.__n681952bf0a0f7ca811b5e07c(ScriptLoader.cda(170681), DateTime.MinValue, npcScale, scale);
			}
			// The tertiary NPC is gated only by the session check of its own key, which is then
			// passed as its name. Once it is shown, the merchant gets a second Vector4 that
			// replaces the one set above, so this step must come after the merchant's first
			// placement.
			if (GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(168189)))
			{
				tertiaryNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133903) != 0);
				if (layout < AssemblyLoader.ccv(133907))
				{
					tertiaryNpc.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(133911), AssemblyLoader.ccv(133915), AssemblyLoader.ccv(133919), AssemblyLoader.ccv(133923)) * scale);
				}
				else
				{
					tertiaryNpc.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(133927), AssemblyLoader.ccv(133931), AssemblyLoader.ccv(133935), AssemblyLoader.ccv(133939)) * scale);
				}
				tertiaryNpc.__n681952bf0a0f7ca811b5e07c(ScriptLoader.cda(168189), GameSession.GetInstance().__n7f5465b4bea12e7c94f8ff2e(), npcScale, scale);
				merchantNpc.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(133943), AssemblyLoader.ccv(133947), AssemblyLoader.ccv(133951), AssemblyLoader.ccv(133955)) * scale);
			}
			// The quaternary NPC is the only side NPC whose npcScale is multiplied by a further
			// float constant.
			if (GameSession.GetInstance().__na21b15937d09462bef92a1f7(ScriptLoader.cda(168208)))
			{
				quaternaryNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133959) != 0);
				quaternaryNpc.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(133963), AssemblyLoader.ccv(133967), AssemblyLoader.ccv(133971), AssemblyLoader.ccv(133975)) * scale);
				quaternaryNpc.__n681952bf0a0f7ca811b5e07c(ScriptLoader.cda(168208), GameSession.GetInstance().__n65d0cdc55364cc2d9439ebcf(), npcScale * AssemblyLoader.uiy(133979), scale);
			}
			// The event NPC appears only when GameDataCache returns a non-empty name; null and
			// empty both take the else branch. It uses the two-argument fill and gets its
			// visibility call after being filled.
			string eventName = GameDataCache.GetInstance().__n078518fe2a4de331183b7ea3();
			if (!string.IsNullOrEmpty(eventName))
			{
				eventNpc.__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(133983), AssemblyLoader.ccv(133987), AssemblyLoader.ccv(133991), AssemblyLoader.ccv(133995)) * scale);
				eventNpc.__n681952bf0a0f7ca811b5e07c(eventName, GameDataCache.GetInstance().__n0f6cb7d0e44b643c213ddd9c());
				eventNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(133999) != 0);
			}
			else
			{
				eventNpc.__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(134003) != 0);
			}
		}
	}
	/// <summary>
	/// Scrolling variant: slots with a record are placed from their index and the record count
	/// alone, with no size table, labels or side NPCs. Both scale and bannerScale come from
	/// refreshCooldown.
	/// </summary>
	private void LayoutScrollingCharacters()
	{
		float scale = refreshCooldown;
		float bannerScale = scale;
		// size comes from this object's __nabaf3907d9d8ae0f0abff3e5, and only its x is used, in
		// the horizontal term below.
		Vector2 size = this.__nabaf3907d9d8ae0f0abff3e5();
		List<LevelRecord> records = entries;
		int index;
		for (index = AssemblyLoader.ccv(134007); index < records.Count; index += AssemblyLoader.ccv(134103))
		{
			BoardCharacters[index].__nc6ec5f2115913eda9ab851d9(AssemblyLoader.ccv(134011));
			BoardCharacters[index].__n5059b0c73676346c7545770b(records[index].__n1f18d650d205d71d934c3646(), AssemblyLoader.ccv(134015) != 0, AssemblyLoader.ccv(134019) != 0);
			// The label call takes no argument here, where LayoutCharacters passes a string from
			// its labels table.
			BoardCharacters[index].__nf1833f8544fdcd7c59e04a15();
			BoardCharacters[index].__n8f11b05da785e43e713d0377(BannerDuration * bannerScale);
			// column is index plus a constant, plus another constant when the record count is a
			// multiple of a constant. It is then divided as an int, so the remainder is dropped
			// before it becomes the float offset.
			int column = index + AssemblyLoader.ccv(134023);
			if (records.Count % AssemblyLoader.ccv(134027) == 0) column += AssemblyLoader.ccv(134031);
			column /= AssemblyLoader.ccv(134035);
			float offset = column;
			// offset is shifted by a float constant for counts divisible by a constant and
			// multiplied by a constant on indices divisible by a constant. The vertical term uses
			// Mathf.Abs(offset), so the sign of offset changes only the horizontal term.
			if (records.Count % AssemblyLoader.ccv(134039) == 0) offset -= AssemblyLoader.uiy(134043);
			if (index % AssemblyLoader.ccv(134047) == 0) offset *= AssemblyLoader.ccv(134051);
			// The scroll area is reset and swiping stopped inside the loop, so this runs once per
			// record, and not at all when entries is empty.
			scrollArea.SetScrollValue(AssemblyLoader.ccv(134055));
			scrollArea.StopSwipeScrolling();
			// Horizontal: size.x over a float constant, plus fixed terms and offset times a
			// constant, all times scale over a float constant. Vertical: a fixed term plus the
			// magnitude of offset times a constant, scaled the same way.
			BoardCharacters[index].__n9883f0e5243f679c63323ba7(new Vector4(AssemblyLoader.ccv(134059), AssemblyLoader.ccv(134063), (size.x / AssemblyLoader.uiy(134067) + AssemblyLoader.ccv(134071) + AssemblyLoader.ccv(134075) * offset + AssemblyLoader.ccv(134079)) * scale / AssemblyLoader.uiy(134083), (AssemblyLoader.ccv(134087) + AssemblyLoader.ccv(134091) * Mathf.Abs(offset)) * scale / AssemblyLoader.uiy(134095)));
			// Every slot with a record gets the same fixed visibility value.
			BoardCharacters[index].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(134099) != 0);
		}
		// Slots past the record count get only the visibility call with a fixed value.
		for (index = records.Count; index < BoardCharacters.Length; index += AssemblyLoader.ccv(134111))
		{
			BoardCharacters[index].__naa885d1d2fc9879a4af1d726(AssemblyLoader.ccv(134107) != 0);
		}
	}
	/// <summary>
	/// Each call builds a fresh generator, so the entry list is rebuilt whenever the returned
	/// enumerator runs.
	/// </summary>
	public virtual IEnumerator GetRoutine()
	{
		return new CollectSpritesGenerator(this).GetEnumerator();
	}
	/// <summary>
	/// The game object builds the routine from stage, action and args; the lobby only starts it as
	/// a coroutine on itself.
	/// </summary>
	public virtual void StartActionCoroutine(StageData stage, string action, List<string> args)
	{
		StartCoroutine_Auto(game.__ncba92ea7a343d28b3b27c89c(stage, action, args));
	}
	/// <summary>
	/// The names other panels use for StartActionCoroutine: a stage is entered with its action and
	/// party.
	/// </summary>
	public virtual void __nbe6554d953b60391e44550af(StageData stage, string action, List<string> args)
	{
		StartActionCoroutine(stage, action, args);
	}
	/// <summary>
	/// A second public name with the same body as __nbe6554d953b60391e44550af: both call
	/// StartActionCoroutine.
	/// </summary>
	public virtual void StartBattle(StageData stage, string action, List<string> args)
	{
		StartActionCoroutine(stage, action, args);
	}
	/// <summary>
	/// Starts the game's routine for the TimedOffer with no change to lobby state first.
	/// </summary>
	public virtual void StartMenuCoroutine(TimedOffer offer)
	{
		StartCoroutine_Auto(game.__n0809816b19008b1bb002bf1b(offer));
	}
	/// <summary>
	/// isRetrying is set to a fixed value only when accountSession exists; otherwise it keeps its
	/// earlier value when the routine starts.
	/// </summary>
	public virtual void StartLoadCoroutine(PlayerStats stats, List<string> names)
	{
		if (accountSession != null) isRetrying = AssemblyLoader.ccv(134115) != 0;
		StartCoroutine_Auto(game.__n84b3b1124371f1d3d34703bb(stats, names));
	}
	/// <summary>
	/// Same body as StartLoadCoroutine, under a second name.
	/// </summary>
	public virtual void StartPvpMatch(PlayerStats stats, List<string> names)
	{
		StartLoadCoroutine(stats, names);
	}
	/// <summary>
	/// Forwards to StartNamedCoroutine unchanged.
	/// </summary>
	public virtual void __nd388221116240aed3ee378a5(PlayerStats stats, string name)
	{
		StartNamedCoroutine(stats, name);
	}
	/// <summary>
	/// Unlike StartLoadCoroutine, this sets isRetrying whatever accountSession holds, and it logs
	/// the name before the routine starts.
	/// </summary>
	public virtual void StartNamedCoroutine(PlayerStats stats, string name)
	{
		isRetrying = AssemblyLoader.ccv(134119) != 0;
		Debug.Log(ScriptLoader.cda(170716) + name);
		StartCoroutine_Auto(game.__ndae7a39abaccc4e57c44986b(stats, name));
	}
	/// <summary>
	/// pendingLabel is read at call time, so callers set it first, as StartSpecialBattle does.
	/// Unity runs a started coroutine up to its first yield before the start call returns, so that
	/// part runs before the DFGA call.
	/// </summary>
	public virtual void StartPendingCoroutine()
	{
		Debug.Log(ScriptLoader.cda(170741) + pendingLabel);
		StartCoroutine_Auto(game.__n1d3ca788db08546310207f0e(pendingLabel));
		DFGA.GetInstance().__n2f0fd1e89b8de1d57292742e();
	}
	/// <summary>
	/// Starts the special battle of this id through the pending routine.
	/// </summary>
	public virtual void StartSpecialBattle(string battleId)
	{
		// pendingLabel must be written before StartPendingCoroutine, which reads it for both the
		// log line and the routine.
		pendingLabel = battleId;
		StartPendingCoroutine();
	}
	/// <summary>
	/// Back on the main lobby after a special battle: the page stacks are emptied and the lobby is
	/// laid out again with its panels sliding in.
	/// </summary>
	public virtual void ReturnToMain()
	{
		ClearStacks();
		RefreshLayout(false);
	}
	/// <summary>
	/// Goes back one step: the top close handler is called and the header popped with it is
	/// restored. closeHandlers and panelStack are popped together, so they must be pushed in pairs,
	/// or the header shown will belong to another step.
	/// </summary>
	public virtual void ProcessNextCall()
	{
		// closeHandlers is tested again below, so unless starting the pending routine pushed a
		// handler, the method then warns and returns.
		if (accountSession != null && closeHandlers.Count == 0)
		{
			StartPendingCoroutine();
		}
		if (closeHandlers.Count == 0)
		{
			Debug.LogWarning(ScriptLoader.cda(170770));
			return;
		}
		// isBusy is set before the handler runs and read after it, so a handler that changes it
		// decides whether the layout refresh below happens.
		isBusy = AssemblyLoader.ccv(134123) != 0;
		Boo.Lang.ICallable handler = closeHandlers.Pop();
		// The handler receives an object array of fixed length as its argument list.
		handler.Call(new object[AssemblyLoader.ccv(134127)]);
		// The header popped alongside the handler is handed to headerText through SetCode.
		string header = panelStack.Pop();
		headerText.SetCode(header);
		// Only when the last handler has been popped and isBusy is still false does the layout
		// refresh.
		if (closeHandlers.Count == 0 && !isBusy)
		{
			RefreshLayout(AssemblyLoader.ccv(134131) != 0);
		}
		// The two network calls run only once the stacks are empty, the tutorial call returns null
		// and DFNetwork's check holds; the call without arguments comes before the one with a
		// string.
		if (closeHandlers.Count == 0 && DFUITutorial.GetInstance().__n45c04f355207740cd6f585ae() == null && DFNetwork.GetInstance().__n1d88e9361d2516fcec3294ae())
		{
			DFNetwork.GetInstance().__n067ed4c6df693296a14bf61f();
			DFNetwork.GetInstance().__nab897fbdedfa502b2d839b6a(ScriptLoader.cda(170883));
		}
	}

	/// <summary>
	/// Gathers the animations of the heroes on the board and loads them without the loading
	/// overlay.
	/// </summary>
	[Serializable]
	internal sealed class CollectSpritesGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		/// <summary>
		/// The lobby whose entries and loader the routine uses; the constructor sets it once.
		/// </summary>
		internal DFLobbyMaster owner;

		public CollectSpritesGenerator(DFLobbyMaster owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// BuildEntryList runs first so entries is current before animations are gathered, one per
		/// entry in order, looked up by its animation name. If entries is still null,
		/// LoadSpriteAssets is started anyway with two empty lists.
		/// </summary>
		public override IEnumerator<Coroutine> GetEnumerator()
		{
			owner.BuildEntryList();
			var animations = new List<tk2dSpriteAnimation>();
			if (owner.entries != null)
			{
				foreach (LevelRecord entry in owner.entries)
					animations.Add(AnimationLibrary.GetInstance().GetAnimation(entry.GetAnimationName()));
			}
			// The generator yields a single Coroutine: the loader started on the owner with an
			// empty sprite collection list, the gathered animations and false.
			yield return owner.StartCoroutine(owner.LoadSpriteAssets(new List<tk2dSpriteCollectionData>(), animations, false));
		}
	}
}
