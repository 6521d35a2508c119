// Stand-in for the engine's UnityEngine.Input (the engine does not run here): the pointer, keys and typed text that the host or a test feeds in.
// The machine has one pointer, as a touch screen does: every mouse button reports that pointer.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		private static bool pointer_;
		private static bool pointer_down_;
		private static readonly HashSet<KeyCode> keys_down_ = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; set; }

		/// <summary>
		/// Text typed since the last frame; '\b' stands for backspace and '\n' for enter, as in the engine.
		/// </summary>
		public static string inputString { get; set; } = string.Empty;

		public static int touchCount
		{
			get { return 0; }
		}

		public static bool GetMouseButton(int button)
		{
			return pointer_;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return pointer_down_;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keys_down_.Contains(key);
		}

		/// <summary>
		/// Presses or releases the pointer from this frame on.
		/// </summary>
		public static void SetPointer(bool down)
		{
			if (down != pointer_)
				pointer_down_ = down;
			pointer_ = down;
		}

		/// <summary>
		/// Presses a key for the coming frame.
		/// </summary>
		public static void PressKey(KeyCode key)
		{
			keys_down_.Add(key);
		}

		internal static void EndFrame()
		{
			pointer_down_ = false;
			keys_down_.Clear();
			inputString = string.Empty;
		}

		internal static void Reset()
		{
			EndFrame();
			pointer_ = false;
			mousePosition = new Vector3(0f, 0f, 0f);
		}
	}

	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		KeypadEnter = 271,
		Menu = 319
	}
}
