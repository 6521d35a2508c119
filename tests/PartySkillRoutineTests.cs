using UnityEngine;
using Xunit;

/// <summary>
/// The party skill's flash and effect routines, and the result panel's result sequence.
/// </summary>
public class PartySkillRoutineTests
{
	/// <summary>
	/// The object at path (names split by '/') below parent, with component T; the objects on the
	/// way are plain JObjects, made where missing.
	/// </summary>
	private static T Node<T>(Component parent, string path) where T : Component
	{
		Transform at = parent.transform;
		string[] names = path.Split('/');
		for (int i = 0; i < names.Length; i++)
		{
			Transform next = at.Find(names[i]);
			if (next == null)
			{
				next = new GameObject(names[i]).transform;
				next.SetParent(at);
				if (i < names.Length - 1)
					next.gameObject.AddComponent<JObject>();
				else
					next.gameObject.AddComponent<T>();
			}
			at = next;
		}
		return at.GetComponent<T>();
	}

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
		DFDungeonResultPanel panel = scene.AddComponent<DFDungeonResultPanel>();
		Node<JDynamicText>(panel, "ResultLog/texITitle");
		Node<JDynamicText>(panel, "UImiscsPanel/UImisc3Panel/texIRanking");
		for (int i = 0; i < 6; i++)
			Node<DFRewardItem>(panel, "UImiscsPanel/UImisc3Panel/UIitemRuby" + i);
		foreach (string name in new[] { "Exp", "FairyKiss", "UImisc3Panel", "UImisc4Panel", "UImisc5Panel", "Order" })
			Node<JDynamicText>(panel, "UImiscsPanel/" + name + "/texIValue");
		foreach (string name in new[] { "UIreturnButton", "UIventureButton", "UIventureSelectButton", "UItoTownButton", "UIrewardButton" })
			Node<DFButton2>(panel, "UImiscsPanel/" + name);
		Node<JObject>(panel, "UImiscsPanel/UIrewardButton/UIventureStatus");
		Node<JDynamicText>(panel, "UImiscsPanel/UIrewardButton/texIventureLV");
		for (int i = 0; i < 2; i++)
		{
			Node<DFBoardCharacter>(panel, "UImiscsPanel/UImisc6Panel/UIparty" + i);
			Node<JDynamicText>(panel, "UImiscsPanel/UImisc6Panel/UIIparty" + i);
			Node<JDynamicText>(panel, "UImiscsPanel/UImisc6Panel/Exp" + i);
		}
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
