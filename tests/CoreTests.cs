/*
 * Tests for the Core tweens, motion model and server-record parsers. The tween tests put JObject
 * components on fresh GameObjects and play each tween by alternating EngineLoop.RunFrame with the
 * owner's ExecuteFrame. They then assert the end state and how many times the tween called back.
 * The record tests pass hand-built dictionaries, shaped like server payloads, to the constructors
 * and check the getters or the exception raised. Each test that touches the engine loop calls
 * EngineLoop.Reset first, so state from an earlier test does not carry over.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Core;
using CompilerGenerated;
using Xunit;

/// <summary>
/// Core: the tweens played on an element, the motion model, and records read from server dictionaries.
/// </summary>
public class CoreTests
{
	/// <summary>
	/// An element that keeps what the sprite and blink tweens show on it.
	/// </summary>
	private sealed class SpriteObject : JObject
	{
		/// <summary>
		/// The sprite tween case relies on this starting name: passing requires the name to have
		/// changed while keeping the fx_ prefix.
		/// </summary>
		public string sprite = "fx_01";
		public bool shown = true;
		/// <summary>
		/// Each call builds a new definition from the current field, so the tweens read back
		/// whatever TrySetSprite last stored.
		/// </summary>
		public override tk2dSpriteDefinition GetCurrentSprite() { return new tk2dSpriteDefinition { name = sprite }; }
		public override bool TrySetSprite(string sprite_name) { sprite = sprite_name; return true; }
		public override void SetVisible(bool visible) { shown = visible; }
	}

	/// <summary>
	/// With a null parent the object stays at the scene root.
	/// </summary>
	private static T Element<T>(string name, Transform parent) where T : JObject
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Plays the tween on the element frame by frame until it has ended; answers how often it called back.
	/// </summary>
	private static int Play(JObject owner, AnimationBase tween)
	{
		int calls = 0;
		// The closure counts callbacks; the tests expect exactly 1 for a finished tween.
		tween.SetCallback(new VoidCallback(() => calls++));
		owner.PlayAnimation(tween);
		// The 600-frame cap keeps a tween that never ends from hanging the test; the assert below
		// then fails instead.
		for (int frame = 0; frame < 600 && owner.IsAnimating(); frame++)
		{
			// The engine loop runs before the owner's frame, the same order used in every test
			// here.
			EngineLoop.RunFrame();
			owner.ExecuteFrame();
		}
		Assert.False(owner.IsAnimating());
		return calls;
	}

	[Fact]
	public void EachTweenReachesItsEndOnItsOwnerAndCallsBackOnce()
	{
		EngineLoop.Reset();
		JObject owner = Element<JObject>("Owner", null);
		JObject shownSection = Element<JObject>("Shown", owner.transform);
		JObject otherSection = Element<JObject>("Other", owner.transform);
		SpriteObject sprite = Element<SpriteObject>("Sprite", null);
		var cases = new List<(JObject, AnimationBase, Func<bool>)>
		{
			(owner, new FadeTween(1f, 0f, 0.5f), () => owner.GetAlpha() == 0f),
			(owner, new TintTween(new Vector4(0f, 0f, 30f, 40f), 0.5f), () => owner.GetLayoutPosition() == new Vector4(0f, 0f, 30f, 40f)),
			(owner, new ScaleTween(2f, 3f), () => owner.GetScale().x == 3f),
			(owner, new VectorTween(1.2f, 1f, 0.2f, true), () => owner.GetScale().x == 1f),
			(owner, new RotationTween(0f, 0f, 10f, 0f, 0.5f), () => owner.GetLayoutPosition().z == 40f),
			(owner, new StepTween(18, 0.5f), () => owner.GetLayoutPosition().w == 58f),
			(owner, new PathTween(10f, 10f, 0f), () => owner.GetLayoutPosition().w == 58f),
			(owner, new ShakeEffect(0.5f, 0.3f, 5f, 0.5f, true, 0.2f), () => owner.GetLayoutPosition().z == 40f),
			(owner, new PositionData(0.5f, new Vector3(5f, 6f, 0f)), () => owner.transform.localPosition == new Vector3(5f, 6f, 0f)),
			(owner, new TextAnimation("Hello", 1, 2, 0.1f), () => owner.GetText() == "Hello"),
			(owner, new Message("Shown"), () => shownSection.gameObject.activeSelf && !otherSection.gameObject.activeSelf),
			(sprite, new SpriteTween(0.5f, 0.1f, 0f), () => sprite.sprite != "fx_01" && sprite.sprite.StartsWith("fx_") && !sprite.shown),
			(sprite, new SpriteBlink(0.05f, 0.3f, 0.2f, false, true), () => sprite.shown),
		};
		foreach (var (target, tween, reachedEnd) in cases)
		{
			Assert.Equal(1, Play(target, tween));
			// The tween's type name is the assert message, so a failure names the case that missed
			// its end state.
			Assert.True(reachedEnd(), tween.GetType().Name);
		}
	}

	[Fact]
	public void StoppedTweenNeitherEndsNorCallsBack()
	{
		EngineLoop.Reset();
		JObject owner = Element<JObject>("Owner", null);
		int calls = 0;
		FadeTween fade = new FadeTween(1f, 0f, 1f, true);
		fade.SetCallback(new VoidCallback(() => calls++));
		owner.PlayAnimation(fade);
		EngineLoop.RunFrame();
		owner.ExecuteFrame();
		owner.StopAnimation();
		// Only the owner's frames run after the stop, and no engine frames, so the stopped tween
		// gets 120 chances to resume.
		for (int frame = 0; frame < 120; frame++)
			owner.ExecuteFrame();
		Assert.Equal(0, calls);
		// A fade from 1 to 0 that really ended would leave alpha at 0, so a value above 0 shows it
		// stopped partway.
		Assert.True(owner.GetAlpha() > 0f);
	}

	[Fact]
	public void MotionModelHeights()
	{
		// A throw up at 10 with gravity 10 from the ground: apex 5 at 1s, back on the ground at 2s.
		MotionModel thrown = new MotionModel(10f, 10f, 0f);
		// Height is 10·t − 10·t²/2, so at t=1 it is 10 − 5 = 5, and at t=2 it is 20 − 20 = 0.
		thrown.Update(1f);
		Assert.Equal(5f, thrown.GetHeight(), 3);
		thrown.Update(1f);
		Assert.True(thrown.IsFinished());
		Assert.Equal(0f, thrown.GetHeight());
		// The same throw given by its length; a wait of 60 frames comes first.
		MotionModel timed = new MotionModel(10f, 2f, 0f, true);
		timed.__n084fed08b978af4d7d196a74(60);
		timed.Update(1.5f);
		// 3.75 is the first throw's height at 1.5s: 15 − 11.25.
		Assert.Equal(3.75f, timed.GetHeight(), 3);
		// Rising from rest to 8 in 2s: 2 at 1s, 8 at the end.
		MotionModel rising = new MotionModel(2f, 8f);
		rising.Update(1f);
		// Height grows as 8·(t/2)², so t=1 gives 2.
		Assert.Equal(2f, rising.GetHeight(), 3);
		// This step runs well past the 2s length, and the height still reads exactly 8.
		rising.Update(5f);
		Assert.Equal(8f, rising.GetHeight());
	}

	[Fact]
	public void StageConfigReadsRewardsAndNeedsTheRandomRewardKeys()
	{
		Dictionary<string, object> wheel(int index) => new Dictionary<string, object> { { "index", index } };
		var data = new Dictionary<string, object>
		{
			{ "module", "Zone" }, { "cash", "gem" }, { "3", 1 },
			{ "reward", new Dictionary<string, object>
				{
					{ "RandomReward", new Dictionary<string, object> { { "coin", 5L }, { "week_card", "2" }, { "premium_items", null } } },
					{ "NormalWheel", new[] { wheel(4), wheel(1), wheel(7) } },
				}
			},
		};
		// Passes with a long coin, a string week_card and a null premium_items.
		new StageConfig("surprise", 0, data, null);
		data["reward"] = new Dictionary<string, object> { { "RandomReward", new Dictionary<string, object> { { "week_card", 1 } } } };
		// Without coin and premium_items in RandomReward, construction throws.
		Assert.Throws<KeyNotFoundException>(() => new StageConfig("surprise", 0, data, null));
	}

	[Fact]
	public void LevelRecordReadsItsKeysAndNeedsItsWorld()
	{
		EngineLoop.Reset();
		var data = new Dictionary<string, object>
		{
			{ ScriptLoader.cda(22611), 3 },
			{ ScriptLoader.cda(164495), new Dictionary<string, object> { { "7", 2 }, { "9", "4" } } },
		};
		LevelRecord level = new LevelRecord(data);
		// Which requirements are read starts at a hidden index; each one read pairs its key and value.
		var required = new Dictionary<string, float> { { "7", 2f }, { "9", 4f } };
		Assert.NotEmpty(level.GetBonusKeys());
		for (int i = 0; i < level.GetBonusKeys().Count; i++)
			Assert.Equal(required[level.GetBonusKeys()[i]], level.GetBonusValues()[i]);
		// With the 22611 key alone, the bonus lists are null rather than empty.
		Assert.Null(new LevelRecord(new Dictionary<string, object> { { ScriptLoader.cda(22611), 3 } }).GetBonusKeys());
		// The 22611 key is required: an empty dictionary throws.
		Assert.Throws<KeyNotFoundException>(() => new LevelRecord(new Dictionary<string, object>()));
	}

	[Fact]
	public void WaveRecordRejectsBadValuesAndUnknownItems()
	{
		var bad = new Dictionary<string, object> { { ScriptLoader.cda(22495), 5 }, { ScriptLoader.cda(162756), -1 } };
		WaveRecord wave = new WaveRecord(bad);
		// A value of -1 under the 162756 key yields no item instead of throwing.
		Assert.Null(wave.GetItem());
		bad[ScriptLoader.cda(162756)] = 2;
		Exception unknown = Assert.Throws<Exception>(() => new WaveRecord(bad));
		// The error message ends with the value under the 22495 key.
		Assert.EndsWith("5", unknown.Message);
	}

	[Fact]
	public void MissionDataReadsQuestsAndDefaults()
	{
		var quest = new Dictionary<string, object> { { "content", new Dictionary<string, object> { { "win", "3" } } } };
		var data = new Dictionary<string, object>
		{
			{ "mid", 12L }, { "type", "mission" }, { "display", new Dictionary<string, object>() }, { "minimumTime", 2 },
			{ "start_date", new Dictionary<string, object> { { "startTime", "2024-01-01" }, { "expireTime", "2024-01-08" } } },
			{ "content", new[] { quest } },
		};
		DFMissionData mission = new DFMissionData(data);
		Assert.Equal(12, mission.GetId());
		Assert.Equal("win", mission.GetQuest(0).GetCondition());
		// The quest's string "3" must be read as the integer 3.
		Assert.Equal(3, mission.GetQuest(0).GetRequiredRecords());
		Assert.Equal(1, mission.GetDuration());
		// January 22 is 14 days after expireTime.
		Assert.Equal(new DateTime(2024, 1, 22), mission.GetFinalDate());
		data.Remove("content");
		// The content array is required; without it construction throws.
		Assert.Throws<KeyNotFoundException>(() => new DFMissionData(data));
	}
}
