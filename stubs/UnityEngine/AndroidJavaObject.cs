// Stand-in for the engine's UnityEngine.AndroidJavaObject (the engine does not run here): a Java object handle on a machine with no Android, so no Java object stands behind it and every call answers the type's default.
namespace UnityEngine
{
	public class AndroidJavaObject : System.IDisposable
	{
		protected readonly string className_;

		public AndroidJavaObject(string className)
		{
			className_ = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Debug.LogWarning("No Android here: " + className_ + "." + methodName + " not called");
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return default(T);
		}

		public T GetStatic<T>(string fieldName)
		{
			Debug.LogWarning("No Android here: " + className_ + "." + fieldName + " not read");
			return default(T);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Call(methodName, args);
		}

		/// <summary>
		/// Releases the handle; no Java reference is held here.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
