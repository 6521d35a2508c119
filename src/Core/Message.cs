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
