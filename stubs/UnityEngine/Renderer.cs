// Stand-in for the engine's UnityEngine.Renderer (the engine does not run here): keeps whether it is enabled and draws nothing.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
	}
}

namespace UnityEngine
{
	/// <summary>
	/// The renderer that sprites and text meshes draw through; here it draws nothing.
	/// </summary>
	public class MeshRenderer : Renderer
	{
	}
}
