// TRIAL SCAFFOLD ONLY (never merged to main): an empty stand-in so that the other files' errors show. Delete this file when the real type is written.
namespace UnityEngine { public class AudioClip : Object {} public class ParticleEmitter : Component {} public class AudioSource : Behaviour {} }
