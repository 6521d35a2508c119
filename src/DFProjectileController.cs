using UnityEngine;
using System.Collections;
using Core;

/// <summary>
/// Launches projectiles at targets: its children are the projectiles, used one after the other.
/// A projectile waits for its delay, is placed at the start and flies to the target.
/// </summary>
[System.Serializable]
public class DFProjectileController : JObject
{
	private DFBoardMaster boardMaster;
	private int nextProjectile;

	public override void SetBoardMaster(DFBoardMaster master)
	{
		boardMaster = master;
	}

	/// <summary>
	/// Sends the next projectile from start to the target after delay seconds, flying flightTime
	/// seconds, and returns the time from now until it lands.
	/// </summary>
	public virtual float Launch(Vector2 start, DFTarget target, float delay, string name, float flightTime)
	{
		if (cChildren != null && cChildren.Count > 0)
		{
			JObject projectile = cChildren[nextProjectile % cChildren.Count];
			nextProjectile = (nextProjectile + 1) % cChildren.Count;
			StartCoroutine(FlyRoutine(projectile, start, target, delay, flightTime));
		}
		return delay + flightTime;
	}

	public float __n0b27023f12875a648daaa5ed(Vector2 start, DFTarget target, float delay, string name, float flightTime)
	{
		return Launch(start, target, delay, name, flightTime);
	}

	/// <summary>
	/// Marks the target as aimed at: after delay seconds it flashes for duration seconds.
	/// </summary>
	public virtual void Aim(DFTarget target, float delay, float duration)
	{
		StartCoroutine(FlashRoutine(target, delay, duration));
	}

	public void __n2c1b38f4028911632285f7f5(DFTarget target, float delay, float duration)
	{
		Aim(target, delay, duration);
	}

	private IEnumerator FlyRoutine(JObject projectile, Vector2 start, DFTarget target, float delay, float flightTime)
	{
		if (delay > 0f)
			yield return new WaitForSeconds(delay);
		Vector3 end = target.transform.localPosition;
		projectile.StopAnimation();
		projectile.SetActive(true);
		projectile.SetPosition(new Vector4(0f, 0f, start.x, start.y));
		projectile.PlayAnimation(new TintTween(new Vector4(0f, 0f, end.x, end.y), flightTime));
		yield return new WaitForSeconds(flightTime);
		projectile.SetActive(false);
	}

	private IEnumerator FlashRoutine(DFTarget target, float delay, float duration)
	{
		if (delay > 0f)
			yield return new WaitForSeconds(delay);
		target.PlayAnimation(new FadeTween(0.5f, 1f, duration));
	}
}
