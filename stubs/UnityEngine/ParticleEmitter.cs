// Stand-in for the engine's UnityEngine.ParticleEmitter (the engine does not run here): the legacy particle component; the sizes and lifetimes of the particles it would emit are kept, nothing is emitted.
namespace UnityEngine
{
	public class ParticleEmitter : Component
	{
		public float minSize;
		public float maxSize;
		public float minEnergy;
		public float maxEnergy;
	}
}
