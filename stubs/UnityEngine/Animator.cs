// Stand-in for the engine's UnityEngine.Animator (the engine does not run here): the component that plays an object's animation controller; no controller runs here.
namespace UnityEngine
{
	public class Animator : Behaviour
	{
	}
}
