// Stand-in for the engine's UnityEngine.AudioClip (the engine does not run here): a named sound that is kept and handed on; nothing is played.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
