// Stand-in for the engine's UnityEngine.Collider and BoxCollider (the engine does not run here): the box's centre and size kept; no physics runs.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = new Vector3(1f, 1f, 1f);
	}
}
