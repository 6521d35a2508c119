// Stand-in for the engine's UnityEngine.AndroidJavaClass (the engine does not run here): a Java class handle on a machine with no Android (see AndroidJavaObject).
namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
