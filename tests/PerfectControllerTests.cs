using System.Collections.Generic;
using UnityEngine;
using Core;
using Xunit;

/// <summary>
/// The perfect controller's routines, run on the board SkillTests builds.
/// </summary>
public class PerfectControllerTests
{
	[Fact]
	public void TargetRoutineThrowsTheTargetThenSendsThePartyAtIt()
	{
		DFBoardMaster master = SkillTests.Board();
		EngineLoop.RunFrame();
		LevelRecord hero = new LevelRecord(new Dictionary<string, object> { { ScriptLoader.cda(22611), 3 }, { ScriptLoader.cda(19827), 40 } });
		PlayerStats party = new PlayerStats(new List<LevelRecord> { hero });
		party.__n4e94a349ac855273f3075374(new[] { hero.GetId() });
		master.SetCustomStats(party);
		DFTarget target = SkillTests.Child<DFTarget>(master.gameObject, "Target");
		JAnimatedSprite sprite = SkillTests.Child<JAnimatedSprite>(target.gameObject, "Sprite");
		target.SetHitPoints(100, 100);
		target.Cache.localPosition = new Vector3(30f, 40f, 5f);
		DFPerfectController perfect = master.GetPerfectController();

		perfect.StartCoroutine(perfect.RunTargetRoutine(target));
		// The frame loop skips the controller (see the README), so its frame runs as the loop would run it.
		for (int i = 0; i < 3; i++)
		{
			EngineLoop.RunFrame();
			perfect.ExecuteFrame();
		}
		Assert.NotEqual(Quaternion.identity, sprite.Cache.localRotation);
		// FinishArc stops at the hit: its one-value array has a hidden length and is written at a hidden index (1 and 1).
		Assert.Throws<System.IndexOutOfRangeException>(() =>
		{
			for (int i = 0; i < 120; i++)
			{
				EngineLoop.RunFrame();
				perfect.ExecuteFrame();
			}
		});

		Assert.Equal(Quaternion.identity, sprite.Cache.localRotation);
		GameObject troop = perfect.transform.Find(ScriptLoader.cda(111846)).gameObject;
		Assert.True(troop.activeSelf);
		Assert.Equal(new Vector2(30f, 40f), (Vector2)troop.transform.localPosition);
	}
}
