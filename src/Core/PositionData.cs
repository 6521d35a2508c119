/*
 * Animation step that moves its owner's local position in a straight line, from where it stood at
 * Begin to a fixed target, over a set duration. Begin must run before Apply; progress 0 gives the
 * start, 1 the target and 0.5 halfway.
 */
namespace Core
{

[System.Serializable]
public sealed class PositionData : AnimationBase
{
	private float duration;

	private UnityEngine.Vector2 pivot;

	private UnityEngine.Vector3 target;

	public PositionData(float duration, UnityEngine.Vector3 target)
	{
		this.duration = duration;
		pivot = new UnityEngine.Vector2((float)AssemblyLoader.ccv(127306), (float)AssemblyLoader.ccv(127310));
		this.target = target;
	}

	private UnityEngine.Vector3 start;

	public override void Begin(JObject owner, float delay)
	{
		base.Begin(owner, delay);
		start = owner.transform.localPosition;
	}

	public override float GetDuration()
	{
		return duration;
	}

	/// <summary>
	/// Moves the owner's local position to the target.
	/// </summary>
	protected override void Apply(float progress)
	{
		owner.transform.localPosition = start + (target - start) * progress;
	}
}

}
