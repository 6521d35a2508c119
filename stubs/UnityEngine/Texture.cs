// Stand-in for the engine's UnityEngine.Texture and Texture2D (the engine does not run here): an image's size read from the PNG or JPEG header; nothing is drawn.
namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Takes a PNG or JPEG file's bytes and the size from its header; other data is refused and
		/// leaves the texture as it was.
		/// </summary>
		public bool LoadImage(byte[] data)
		{
			int w, h;
			if (!ReadSize(data, out w, out h))
				return false;
			width = w;
			height = h;
			return true;
		}

		private static bool ReadSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d == null || d.Length < 24)
				return false;
			if (d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
			{
				w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
				h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
				return true;
			}
			if (d[0] != 0xFF || d[1] != 0xD8)
				return false;
			// JPEG: walk the segments to a start-of-frame marker, which holds height then width.
			for (int i = 2; i + 9 < d.Length; )
			{
				if (d[i] != 0xFF)
					return false;
				int marker = d[i + 1];
				int length = (d[i + 2] << 8) | d[i + 3];
				if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
				{
					h = (d[i + 5] << 8) | d[i + 6];
					w = (d[i + 7] << 8) | d[i + 8];
					return true;
				}
				i += 2 + length;
			}
			return false;
		}
	}
}
