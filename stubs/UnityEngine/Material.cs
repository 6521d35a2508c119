// Stand-in for the engine's UnityEngine.Material and Shader (the engine does not run here): a shader by name and the textures set by property name; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		private readonly Dictionary<string, Texture> textures_ = new Dictionary<string, Texture>();
		public Shader shader;

		public Material(Shader shader)
		{
			this.shader = shader;
			name = shader == null ? string.Empty : shader.name;
		}

		public void SetTexture(string propertyName, Texture texture)
		{
			textures_[propertyName] = texture;
		}

		public Texture GetTexture(string propertyName)
		{
			Texture t;
			return textures_.TryGetValue(propertyName, out t) ? t : null;
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// Shaders are named; every name is found, as the engine finds the ones built into the game.
		/// </summary>
		public static Shader Find(string name)
		{
			Shader s = new Shader();
			s.name = name;
			return s;
		}
	}
}
