// Stand-in for the engine's UnityEngine.Font, GUIStyle and GUIContent (the engine does not run here): text measured from a font's character advance and line height; nothing is drawn.
namespace UnityEngine
{
	public class Font : Object
	{
		/// <summary>
		/// Width of one character as a share of the font size (every character the same width).
		/// </summary>
		public float advance = 0.5f;

		/// <summary>
		/// Height of one line as a share of the font size.
		/// </summary>
		public float lineHeight = 1f;

		public Font()
		{
		}

		public Font(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// Width and height of a text at a font size: the longest line's characters times the
		/// advance, and the lines times the line height. A null font measures as the default one.
		/// </summary>
		internal static Vector2 Measure(Font font, string text, int fontSize, float lineSpacing)
		{
			float adv = font == null ? 0.5f : font.advance;
			float line = font == null ? 1f : font.lineHeight;
			if (string.IsNullOrEmpty(text))
				return Vector2.zero;
			string[] lines = text.Split('\n');
			int longest = 0;
			foreach (string l in lines)
				longest = Mathf.Max(longest, l.Length);
			return new Vector2(longest * adv * fontSize, lines.Length * line * fontSize * lineSpacing);
		}
	}

	public class GUIContent
	{
		public string text;

		public GUIContent(string text)
		{
			this.text = text;
		}
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;

		/// <summary>
		/// The size the content takes in this style; a font size of 0 stands for the default, 13.
		/// </summary>
		public Vector2 CalcSize(GUIContent content)
		{
			return Font.Measure(font, content.text, fontSize > 0 ? fontSize : 13, 1f);
		}
	}
}
