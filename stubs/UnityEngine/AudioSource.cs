// Stand-in for the engine's UnityEngine.AudioSource (the engine does not run here): the component that plays a clip; it records that it plays, and no sound is made.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public float volume = 1f;

		public bool loop;

		public bool isPlaying { get; private set; }

		/// <summary>
		/// Starts the clip after a delay given in samples; here it is only marked as playing.
		/// </summary>
		public void Play(ulong delay = 0)
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}
}
