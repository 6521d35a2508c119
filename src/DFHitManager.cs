using UnityEngine;
using Core;

/// <summary>
/// The pool of hit marks: its children, shown one after the other where a hit lands and faded out.
/// </summary>
[System.Serializable]
public class DFHitManager : JObject
{
	private int nextHit;

	/// <summary>
	/// Shows hit mark number index (wrapping round the pool) where it is.
	/// </summary>
	public virtual void PlayHit(int index)
	{
		if (cChildren == null || cChildren.Count == 0)
			return;
		JObject hit = cChildren[Mathf.Abs(index) % cChildren.Count];
		hit.StopAnimation();
		hit.SetActive(true);
		hit.PlayAnimation(new FadeTween(1f, 0f, 0.3f));
	}

	public void __n4bcf3576ff5b7b3116d64c01(int index)
	{
		PlayHit(index);
	}

	/// <summary>
	/// Shows the next hit mark of the pool at the position.
	/// </summary>
	public virtual void PlayHitAt(Vector2 position)
	{
		if (cChildren == null || cChildren.Count == 0)
			return;
		cChildren[nextHit % cChildren.Count].__n05565904fe65aa6c49626e54(position);
		PlayHit(nextHit);
		nextHit = (nextHit + 1) % cChildren.Count;
	}

	public void __n641ef384dbbd35bbdb32e748(Vector2 position)
	{
		PlayHitAt(position);
	}

	/// <summary>
	/// Hides every hit mark.
	/// </summary>
	public virtual void ReleaseObjects()
	{
		nextHit = 0;
		if (cChildren != null)
			for (int i = 0; i < cChildren.Count; i++)
			{
				cChildren[i].StopAnimation();
				cChildren[i].SetActive(false);
			}
	}

	public void __n4674d5929bf80d90d5d455d3()
	{
		ReleaseObjects();
	}
}
