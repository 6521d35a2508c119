using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Core;

/// <summary>
/// An animated character on the battle board, the lobby and the result screens. It draws through
/// the first animated sprite among its children, playing clips from the animation set named after
/// the character; it keeps hit points, the effects on it, a motion that bobs it up and down, and a
/// depth in front of or behind the others.
/// </summary>
[System.Serializable]
public class DFBoardCharacter : JObject
{
	/// <summary>
	/// The animation sets characters have loaded, searched by GetOffset.
	/// </summary>
	private static readonly List<tk2dSpriteAnimation> loadedAnimations = new List<tk2dSpriteAnimation>();
	private string characterName;
	private tk2dSpriteAnimation animations;
	private string skin;
	private string animationName;
	private bool animationLoop;
	private MotionModel motion;
	private float motionSpeed = 1f;
	private string forcedLevel;
	private int hp;
	private int maxHp;
	private PlayerStats stats;
	private readonly List<string> effects = new List<string>();
	private DFCharacterDust[] dusts;
	private DFHitManager hitManager;

	/// <summary>
	/// The offset of frame number frame of the clip, read from the bounds of its sprite in the loaded
	/// animation sets; zero when no loaded set has that frame.
	/// </summary>
	public static Vector2 GetOffset(string clipName, int frame)
	{
		for (int i = 0; i < loadedAnimations.Count; i++)
		{
			tk2dSpriteAnimationClip clip = loadedAnimations[i] != null ? loadedAnimations[i].GetClipByName(clipName) : null;
			if (clip == null || frame < 0 || frame >= clip.frames.Length || clip.frames[frame].spriteCollection == null)
				continue;
			tk2dSpriteDefinition definition = clip.frames[frame].spriteCollection.spriteDefinitions[clip.frames[frame].spriteId];
			return new Vector2(definition.boundsData[0].x, definition.boundsData[0].y);
		}
		return Vector2.zero;
	}

	/// <summary>
	/// Shows the character: its animation set is looked up by name and its rest animation played.
	/// </summary>
	public virtual void SetCharacter(string name)
	{
		characterName = name;
		animations = AnimationLibrary.GetInstance().__n8f11b05da785e43e713d0377(name);
		if (animations != null && !loadedAnimations.Contains(animations))
			loadedAnimations.Add(animations);
		if (animationName != null)
			SetAnimation(animationName, animationLoop);
	}

	public void __n5059b0c73676346c7545770b(string name, bool loop = true, bool restart = false)
	{
		SetCharacter(name);
		if (restart && GetSprite() != null)
			GetSprite().PlayFromFrame(0);
	}

	public virtual void SetSkin(string name)
	{
		skin = name;
		if (GetSprite() != null && animations == null)
			GetSprite().TrySetSprite(name);
	}

	public virtual void SetAppearance(string name)
	{
		SetSkin(name);
	}

	/// <summary>
	/// Plays the named clip of the character's animation set on its sprite.
	/// </summary>
	public virtual void SetAnimation(string name, bool loop)
	{
		animationName = name;
		animationLoop = loop;
		JAnimatedSprite sprite = GetSprite();
		if (sprite == null || name == null)
			return;
		if (animations != null)
			sprite.PlayClip(name, animations, false);
		else
			sprite.PlayClip(name, false);
	}

	public void __ndd6af8bada4675afa01944c6(string name, bool loop)
	{
		SetAnimation(name, loop);
	}

	public virtual void PlayMotion(string name, bool loop)
	{
		SetAnimation(name, loop);
	}

	/// <summary>
	/// Back to rest: the forced level ends, and the given animation (or the current one)
	/// plays again.
	/// </summary>
	public virtual void Rest(string name = null)
	{
		forcedLevel = null;
		SetAnimation(name != null ? name : animationName, true);
	}

	public void __nf1833f8544fdcd7c59e04a15(string name = null)
	{
		Rest(name);
	}

	/// <summary>
	/// Walks to the rect (x, y, width, height) in duration seconds playing the named animation, and
	/// returns the time the walk takes.
	/// </summary>
	public virtual float MoveTo(Vector4 target, float duration, string name)
	{
		SetAnimation(name, true);
		PlayAnimation(new TintTween(target, duration));
		return duration;
	}

	/// <summary>
	/// How far into its animation the character starts, so characters side by side do not move in step.
	/// </summary>
	public virtual void SetMotionDelay(float delay)
	{
		JAnimatedSprite sprite = GetSprite();
		if (sprite != null && sprite.GetClipFps() > 0f)
			sprite.PlayFromFrame((int)(delay * sprite.GetClipFps()));
	}

	public void __n8f11b05da785e43e713d0377(float delay)
	{
		SetMotionDelay(delay);
	}

	public virtual void SetTimeScale(float scale)
	{
		if (GetSprite() != null)
			GetSprite().SetTimeScale(scale);
	}

	public void __ncf8435d55f37385edef46d09(float scale)
	{
		SetTimeScale(scale);
	}

	public void __n564521f665be2c789b876705(float scale)
	{
		SetScale(new Vector3(scale, scale, 1f));
	}

	/// <summary>
	/// The even scale a character is shown at (it is set with one number).
	/// </summary>
	public new float GetScale()
	{
		return base.GetScale().x;
	}

	/// <summary>
	/// Starts a bobbing motion: each frame the model advances by speed times the frame time and its
	/// height lifts the character.
	/// </summary>
	public virtual void StartMotion(MotionModel model, float speed, bool restart)
	{
		motion = model;
		motionSpeed = speed;
	}

	/// <summary>
	/// Lifts the character by height above where its rect puts it.
	/// </summary>
	public virtual void SetMotionHeight(float height)
	{
		__n05565904fe65aa6c49626e54(new Vector2(0f, height));
	}

	public void __n98b725727c05e2017c618fcf(float height)
	{
		SetMotionHeight(height);
	}

	public override void ExecuteFrame()
	{
		base.ExecuteFrame();
		if (motion != null)
		{
			motion.__n68aa2e2ee5dff96e3355e6c7(Time.deltaTime * motionSpeed);
			SetMotionHeight(motion.__n4d7b3ef7300acf70c892d832());
		}
	}

	public void __nc6ec5f2115913eda9ab851d9(float z)
	{
		SetDepth(z);
	}

	public virtual void Highlight()
	{
		SetAlpha(1f);
	}

	public void __n5d35afa8160ff7c78041b274()
	{
		Highlight();
	}

	/// <summary>
	/// A short flash: the character fades in from half alpha.
	/// </summary>
	public virtual void PlayHighlight()
	{
		PlayAnimation(new FadeTween(0.5f, 1f, 0.2f));
	}

	public void __n7845cbb5ec4799754c2dc06c()
	{
		PlayHighlight();
	}

	public void __naf2c6f1512d1cabedeaf129e()
	{
		PlayHighlight();
	}

	public virtual void Select()
	{
		PlayHighlight();
	}

	/// <summary>
	/// Plays the current animation from its first frame.
	/// </summary>
	public virtual void Preview()
	{
		SetAnimation(animationName, animationLoop);
		if (GetSprite() != null)
			GetSprite().PlayFromFrame(0);
	}

	public virtual bool IsShowing()
	{
		return IsVisible();
	}

	/// <summary>
	/// Plays the level's animation and keeps it until the character rests; instant starts it at its
	/// last frame.
	/// </summary>
	public virtual void ForceLevel(string level, bool instant)
	{
		forcedLevel = level;
		SetAnimation(level, !instant);
	}

	public virtual void ForceLevelQuestIn()
	{
		ForceLevel("quest_in", false);
	}

	/// <summary>
	/// Plays the explore animation again: the named one, or the forced level or current one.
	/// </summary>
	public virtual void RefreshExplore(string name = null)
	{
		if (name != null)
			SetAnimation(name, true);
		else
			SetAnimation(forcedLevel != null ? forcedLevel : animationName, true);
	}

	public virtual void RefreshExploreDelayed(float delay)
	{
		StartCoroutine(RefreshAfter(delay, false));
	}

	/// <summary>
	/// Refreshes the explore animation every seconds seconds while the character is active.
	/// </summary>
	public virtual void RefreshExploreTimed(float seconds)
	{
		StartCoroutine(RefreshAfter(seconds, true));
	}

	private IEnumerator RefreshAfter(float seconds, bool repeat)
	{
		do
		{
			yield return new WaitForSeconds(seconds);
			RefreshExplore();
		}
		while (repeat && gameObject.activeSelf);
	}

	/// <summary>
	/// Shows the stats on the character (mode picks the layout) and shows it.
	/// </summary>
	public virtual void ShowStats(PlayerStats value, int mode)
	{
		stats = value;
		SetActive(true);
	}

	public virtual void ApplyEffect(string effect)
	{
		if (effect != null && !effects.Contains(effect))
			effects.Add(effect);
	}

	public void __n101e92e312f838d36a0367f8(string effect)
	{
		ApplyEffect(effect);
	}

	/// <summary>
	/// Takes the named effects of the map (and the effect, if any) onto the character.
	/// </summary>
	public virtual void ReceiveEffect(int[] parties, bool show, string effect, Dictionary<string, int> named, bool loop)
	{
		ApplyEffect(effect);
		if (named != null)
			foreach (string key in named.Keys)
				ApplyEffect(key);
	}

	public virtual void setS10Effect()
	{
		ApplyEffect("S10");
	}

	public virtual void ResetEffects()
	{
		effects.Clear();
		SetColor(new Color(1f, 1f, 1f, 1f));
	}

	public virtual void RestoreState()
	{
		ResetEffects();
		SetAnimation(animationName, true);
	}

	public void __n835caae41adc78fb8fd05768()
	{
		RestoreState();
	}

	/// <summary>
	/// Heals up to the maximum and returns the hit points gained.
	/// </summary>
	public virtual int Heal(int amount)
	{
		int before = hp;
		hp = Mathf.Min(maxHp, hp + Mathf.Max(0, amount));
		return hp - before;
	}

	public virtual void SetHitPoints(int value, int max)
	{
		hp = value;
		maxHp = max;
	}

	public virtual void SetDusts(DFCharacterDust[] value)
	{
		dusts = value;
	}

	public void __n37f7510cba6b76d8d24293f0(DFCharacterDust[] value)
	{
		SetDusts(value);
	}

	public virtual void SetHitManager(DFHitManager manager)
	{
		hitManager = manager;
	}

	public void __n5e85a80a2860b31e0ded8881(DFHitManager manager)
	{
		SetHitManager(manager);
	}

	/// <summary>
	/// Ends the motion and the effects and stops the sprite, for the end of a battle.
	/// </summary>
	public virtual void ReleaseObjects()
	{
		motion = null;
		ResetEffects();
		if (GetSprite() != null)
			GetSprite().Stop();
	}

	public void __n4674d5929bf80d90d5d455d3()
	{
		ReleaseObjects();
	}

	/// <summary>
	/// The first animated sprite among the children, or null.
	/// </summary>
	public virtual JAnimatedSprite GetSprite()
	{
		if (cChildren != null)
			for (int i = 0; i < cChildren.Count; i++)
				if (cChildren[i] is JAnimatedSprite)
					return (JAnimatedSprite)cChildren[i];
		return null;
	}
}
