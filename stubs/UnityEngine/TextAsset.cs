// Stand-in for the engine's UnityEngine.TextAsset (the engine does not run here): a text file shipped with the game, as Resources.Load reads it.
namespace UnityEngine
{
	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}
}
