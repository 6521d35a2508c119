// Stand-in for the engine's UnityEngine.TextMesh (the engine does not run here): the text and its settings kept, measured through its font; nothing is drawn.
namespace UnityEngine
{
	[RequireComponent(typeof(MeshRenderer))]
	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Color color = new Color(1f, 1f, 1f, 1f);
		public Font font;
		public int fontSize;
		public FontStyle fontStyle;
		public float characterSize = 1f;
		public float lineSpacing = 1f;
		public float offsetZ;
		public float tabSize = 4f;
		public bool richText = true;
		public TextAnchor anchor = TextAnchor.UpperLeft;
		public TextAlignment alignment = TextAlignment.Left;

		/// <summary>
		/// Local size of the text: its measure at the font size (13 when 0), times the character size
		/// over the ten units a font size covers in the engine.
		/// </summary>
		internal Vector3 MeasureSize()
		{
			Vector2 s = Font.Measure(font, text, fontSize > 0 ? fontSize : 13, lineSpacing) * (characterSize / 10f);
			return new Vector3(s.x, s.y, 0f);
		}
	}

	public enum TextAnchor
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		LowerLeft,
		LowerCenter,
		LowerRight
	}

	public enum TextAlignment
	{
		Left,
		Center,
		Right
	}

	public enum FontStyle
	{
		Normal,
		Bold,
		Italic,
		BoldAndItalic
	}
}
