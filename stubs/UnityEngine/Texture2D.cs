// Stand-in for the Unity engine's textures: RGBA pixels, top row first, read from and written to PNG files.
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		internal byte[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
		{
		}

		internal Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new byte[width * height * 4];
		}

		// Unity's rect and destination count from the bottom-left.
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			Texture2D screen = Engine.ScreenImage();
			for (int j = 0; j < (int)source.height; j++)
			{
				int sy = (int)source.y + j, dy = destY + j;
				for (int i = 0; i < (int)source.width; i++)
				{
					int sx = (int)source.x + i, dx = destX + i;
					if (sx < 0 || sy < 0 || sx >= screen.width || sy >= screen.height || dx < 0 || dy < 0 || dx >= width || dy >= height)
						continue;
					System.Array.Copy(screen.pixels, ((screen.height - 1 - sy) * screen.width + sx) * 4, pixels, ((height - 1 - dy) * width + dx) * 4, 4);
				}
			}
		}

		public void ReadPixels(Rect source, int destX, int destY) => ReadPixels(source, destX, destY, true);

		public void Apply()
		{
		}

		public byte[] EncodeToPNG()
		{
			using var stream = new MemoryStream();
			new ImageWriter().WritePng(pixels, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
			return stream.ToArray();
		}

		// The decoded image, or null when the file is missing or no image.
		internal static Texture2D Decode(string path, string name)
		{
			try
			{
				ImageResult image = ImageResult.FromMemory(File.ReadAllBytes(path), StbImageSharp.ColorComponents.RedGreenBlueAlpha);
				return new Texture2D(image.Width, image.Height) { pixels = image.Data, name = name };
			}
			catch (System.Exception)
			{
				return null;
			}
		}
	}
}
