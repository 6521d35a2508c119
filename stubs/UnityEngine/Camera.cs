// Stand-in for the engine's UnityEngine.Camera (the engine does not run here): holds its values and draws nothing.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float depth;

		/// <summary>
		/// The first enabled camera whose object is tagged "MainCamera", as in the engine.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in EngineLoop.objects_)
					if (go != null && go.tag == "MainCamera" && go.activeInHierarchy)
					{
						Camera c = go.GetComponent<Camera>();
						if (c != null && c.enabled)
							return c;
					}
				return null;
			}
		}
	}
}
