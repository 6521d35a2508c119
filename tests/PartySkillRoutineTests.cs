using UnityEngine;
using Xunit;

/// <summary>
/// The party skill's flash and effect routines, and the result panel's result sequence.
/// </summary>
public class PartySkillRoutineTests
{
	/// <summary>
	/// The flash shows the damage rectangle in its colour and fades it out over its frames; the
	/// effects keep the skill active, updating each frame, while a pooled sprite is claimed, and
	/// put the pool back to idle once it is released.
	/// </summary>
	[Fact]
	public void PartySkillFlashFadesItsRectangleAndItsEffectsEndWhenThePoolIsReleased()
	{
		DFPartySkill skill = SkillTests.Board().GetPartySkill();
		EngineLoop.RunFrame();
		tk2dBaseSprite rect = skill.FindChild("DamageRect").GetComponent<tk2dBaseSprite>();

		skill.StartCoroutine(skill.FlashColor(new Color(1f, 0f, 0f, 1f)));
		Assert.True(rect.GetComponent<Renderer>().enabled);
		Assert.Equal(new Color(1f, 0f, 0f, 1f), rect.color);
		EngineLoop.RunFrames(5);
		Assert.Equal(0.5f, rect.color.a, 3);
		EngineLoop.RunFrames(5);
		Assert.False(rect.GetComponent<Renderer>().enabled);

		int slot = skill.FindFreeAnimatedSprite();
		Renderer sprite = skill.FindChild("AnimatedSprite_" + slot).GetComponentInChildren<Renderer>();
		sprite.enabled = true;
		skill.StartCoroutine(skill.PlayEffects());
		for (int i = 0; i < 3; i++)
		{
			skill.ExecuteFrame();
			EngineLoop.RunFrame();
		}
		Assert.True(sprite.enabled);
		skill.ReleaseAnimatedSprite(slot);
		skill.ExecuteFrame();
		EngineLoop.RunFrame();
		Assert.False(sprite.enabled);
	}

	/// <summary>
	/// The result sequence brings the reward slots kept back at zero scale back one a frame, then
	/// gives the buttons back (the return button always).
	/// </summary>
	[Fact]
	public void ResultSequenceBringsTheKeptSlotsBackThenTheButtons()
	{
		EngineLoop.Reset();
		GameObject scene = new GameObject("Result");
		scene.SetActive(false);
		DFDungeonResultPanel panel = BattleTests.ResultPanel(scene.transform);
		scene.SetActive(true);
		EngineLoop.RunFrame();
		JObject last = panel.FindChild("UImiscsPanel/UImisc3Panel/UIitemRuby5");
		JObject back = panel.FindChild("UImiscsPanel/UIreturnButton");
		last.SetScale(Vector3.zero);
		back.SetActive(false);

		panel.StartCoroutine(panel.PlayResultSequence());
		EngineLoop.RunFrames(4);
		Assert.Equal(Vector3.zero, last.GetScale());
		Assert.False(back.gameObject.activeSelf);
		EngineLoop.RunFrames(2);
		Assert.Equal(new Vector3(1f, 1f, 1f), last.GetScale());
		Assert.True(back.gameObject.activeSelf);
	}
}
