using System;

namespace Core
{
	/// <summary>
	/// A step in an element's animations that tells its owner to show a section (JObject.ShowSection)
	/// when its turn comes, after the delay it is played with; then it ends and calls back.
	/// </summary>
	[Serializable]
	public sealed class Message : AnimationBase
	{
		/// <summary>
		/// Where a section sits when shown (at its anchor) and when put aside (one parent width to
		/// the right); positions are shares of the parent plus fixed amounts (JObject.SetPosition).
		/// </summary>
		public static readonly UnityEngine.Vector4 ShownPosition = UnityEngine.Vector4.zero;

		public static readonly UnityEngine.Vector4 AsidePosition = new UnityEngine.Vector4(1f, 0f, 0f, 0f);

		public static readonly UnityEngine.Vector4 Zero = ShownPosition;

		public static readonly UnityEngine.Vector4 StartPosition = ShownPosition;

		/// <summary>
		/// The screen the layout is made for.
		/// </summary>
		public static readonly UnityEngine.Vector4 FullScreenBounds = new UnityEngine.Vector4(0f, 0f, 1020f, 540f);

		public static readonly UnityEngine.Vector4 ScreenBounds = FullScreenBounds;

		/// <summary>
		/// Tints (red, green, blue, alpha): as drawn, and see-through.
		/// </summary>
		public static readonly UnityEngine.Vector4 ShownTint = new UnityEngine.Vector4(1f, 1f, 1f, 1f);

		public static readonly UnityEngine.Vector4 HiddenTint = new UnityEngine.Vector4(1f, 1f, 1f, 0f);

		private string section;

		public Message(string section)
		{
			this.section = section;
		}

		/// <summary>
		/// It has no length: it applies and ends in the frame it starts.
		/// </summary>
		public override float GetDuration()
		{
			return 0f;
		}

		protected override void Apply(float progress)
		{
			owner.ShowSection(section);
		}
	}
}
