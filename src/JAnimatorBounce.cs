/*
 * Bounces the owner until stopped: each Advance passes __n05565904fe65aa6c49626e54 an offset of
 * |sin(2πt/period)|·distance, which never goes below zero.
 */
using System;
using UnityEngine;
[Serializable]
public class JAnimatorBounce : Core.AnimationBase
{
	private float distance;

	private float period;

	public JAnimatorBounce(float dist, float dur)
	{
		distance = dist;
		period = dur;
	}

	public override void Animate(float time, float duration)
	{
		owner.__n05565904fe65aa6c49626e54(new Vector2(0f, Mathf.Abs(Mathf.Sin(time / period * (float)Math.PI * 2f) * distance)));
	}
}
