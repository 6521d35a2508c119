using System.Collections.Generic;
using UnityEngine;
using Core;
using Xunit;

/// <summary>
/// Running skills: a style's routine is started by its start handler, which Initialize sets from the skill name.
/// </summary>
public class RunningSkillTests
{
	[Fact]
	public void StyledSkillStopsAtItsLevelSoPlayingItRunsNoRoutine()
	{
		EngineLoop.Reset();
		DFRunningSkill running = new GameObject("RunningSkill").AddComponent<DFRunningSkill>();
		// The passive style's key stands at the hidden offset (1), where the level is parsed from.
		LevelRecord hero = new LevelRecord(new Dictionary<string, object> { { ScriptLoader.cda(22611), 3 }, { ScriptLoader.cda(8288), "x" + ScriptLoader.cda(180624) } });
		PlayerStats party = new PlayerStats(new List<LevelRecord> { hero });
		party.__n4e94a349ac855273f3075374(new[] { hero.GetId() });

		Assert.Throws<System.FormatException>(() => running.Initialize(party, 0));
		Assert.False(running.PlayRoutine(new[] { new Vector2(1f, 1f) }, null, 0f, 1f).MoveNext());
	}
}
