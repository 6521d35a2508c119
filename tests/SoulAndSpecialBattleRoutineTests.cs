using Core;
using Xunit;

/// <summary>
/// The routines of the soul detail and the special battle panel, up to where their paths stop
/// here (see the stops). The soul detail's refresh and result routines start from reply handlers
/// that no request here reaches; the part before them, ShowSoul, is HeroTests' soul detail test.
/// </summary>
public class SoulAndSpecialBattleRoutineTests
{
	/// <summary>
	/// The raid button of an unlocked raid mode: the tutorial's raid routine is taken only while the
	/// UI tutorial is at the raid step, which no code sets, so the raid request is sent instead.
	/// </summary>
	[Fact]
	public void RaidButtonSendsTheRaidRequestOutsideTheTutorial()
	{
		using (GameServer server = new GameServer())
		{
			DFButton2 raid = StageListTests.SpecialBattle(StageListTests.StartScene(server))["PVPButton"];
			GameSession.GetInstance().RecordAction("suramaDungeon");

			raid.OnClick();

			NetworkTests.RunUntil(() => server.Received.Contains("RequestRaid"));
		}
	}
}
