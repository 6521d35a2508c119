using System.Collections;
using System.Collections.Generic;
using Core;
using UnityEngine;

/// <summary>
/// Fireworks over a screen object: the effect is spawned from the AnimationLibrary under the
/// object and handed back when its time is up, or when stopped.
/// </summary>
public class DFFireWorks
{
	private static DFFireWorks instance_;

	/// <summary>
	/// The fireworks shown now, with the object each is shown over.
	/// </summary>
	private readonly Dictionary<GameObject, JObject> shown_ = new Dictionary<GameObject, JObject>();

	private JObject last_target_;

	private const string EFFECT = "fireworks";

	public static DFFireWorks GetInstance()
	{
		if (instance_ == null)
			instance_ = new DFFireWorks();
		return instance_;
	}

	public static DFFireWorks getInstance()
	{
		return GetInstance();
	}

	public static DFFireWorks Instance()
	{
		return GetInstance();
	}

	/// <summary>
	/// Shows fireworks over the target for the given seconds; looping ones stay until stopped.
	/// </summary>
	public void Play(JObject target, float duration, bool loop)
	{
		if (target == null)
			return;
		last_target_ = target;
		GameObject effect = AnimationLibrary.GetInstance().Spawn(EFFECT, target.Cache);
		shown_[effect] = target;
		if (!loop)
			target.StartCoroutine(EndAfter(effect, duration));
	}

	public void Play(JObject target, float duration)
	{
		Play(target, duration, false);
	}

	public void __n97ae777c54464fb76b4a9f1f(JObject target, float duration, bool loop)
	{
		Play(target, duration, loop);
	}

	public void __n97ae777c54464fb76b4a9f1f(JObject target, float duration)
	{
		Play(target, duration, false);
	}

	/// <summary>
	/// Fireworks again over the last object they were shown over, until stopped.
	/// </summary>
	public void Launch()
	{
		Play(last_target_, 0f, true);
	}

	public void __n01ba4719c80b6fe911b091a7()
	{
		Launch();
	}

	private IEnumerator EndAfter(GameObject effect, float duration)
	{
		yield return new WaitForSeconds(duration);
		End(effect);
	}

	private void End(GameObject effect)
	{
		JObject target;
		if (shown_.TryGetValue(effect, out target))
		{
			shown_.Remove(effect);
			AnimationLibrary.GetInstance().Despawn(effect, target.Cache);
		}
	}

	/// <summary>
	/// Ends every fireworks shown.
	/// </summary>
	public void Stop()
	{
		foreach (GameObject effect in new List<GameObject>(shown_.Keys))
			End(effect);
	}

	public void reset()
	{
		Stop();
	}
}
