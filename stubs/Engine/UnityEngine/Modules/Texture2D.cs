// Stand-in for the Unity engine (UnityEngine.Texture2D): keeps its pixels in memory; encodes and reads PNG.
// There is no JPEG encoder here: EncodeToJPG writes the same PNG bytes as EncodeToPNG.
using System;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Texture2D : Texture
	{
		Color32[] pixels;
		public TextureFormat format { get; private set; }
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.format = format; Size(width, height); }
		void Size(int w, int h) { m_width = w; m_height = h; pixels = new Color32[w * h]; }

		/// <summary>
		/// Coordinates out of range are always clamped to the edge here, where Unity clamps or
		/// repeats them by the texture's wrap mode: on a 4×4 texture GetPixel(5, -1) gives the
		/// pixel at (3, 0).
		/// </summary>
		public Color GetPixel(int x, int y) => pixels.Length == 0 ? default(Color) : pixels[Mathf.Clamp(y, 0, m_height - 1) * m_width + Mathf.Clamp(x, 0, m_width - 1)];
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < m_width && y < m_height) pixels[y * m_width + x] = c; }
		public Color[] GetPixels() => Array.ConvertAll(pixels, c => (Color)c);
		public void SetPixels(Color[] colors) { for (int i = 0; i < pixels.Length && i < colors.Length; i++) pixels[i] = colors[i]; }
		/// <summary>
		/// Does nothing, as pixels set are read back as they are; Unity uploads them to the GPU
		/// here.
		/// </summary>
		public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false) { }
		public bool Resize(int width, int height) { Size(width, height); return true; }
		public bool Resize(int width, int height, TextureFormat format, bool hasMipMap) { this.format = format; return Resize(width, height); }
		// Nothing is ever drawn, so there is no frame to read: the pixels stay as they are.
		public void ReadPixels(Rect source, int destX, int destY) { }

		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			for (int y = m_height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < m_width; x++) { Color32 c = pixels[y * m_width + x]; raw.WriteByte(c.r); raw.WriteByte(c.g); raw.WriteByte(c.b); raw.WriteByte(c.a); }
			}
			var compressed = new MemoryStream();
			using (var zs = new ZLibStream(compressed, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var ihdr = new byte[13];
			BE(ihdr, 0, m_width); BE(ihdr, 4, m_height); ihdr[8] = 8; ihdr[9] = 6;
			Chunk(png, "IHDR", ihdr); Chunk(png, "IDAT", compressed.ToArray()); Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		public byte[] EncodeToJPG() => EncodeToPNG();
		public byte[] EncodeToJPG(int quality) => EncodeToPNG();

		// Reads 8-bit PNGs (grey, grey+alpha, RGB, RGBA; not interlaced, not palette). Anything else: false, texture unchanged.
		public bool LoadImage(byte[] data)
		{
			try
			{
				if (data == null || data.Length < 33 || data[0] != 137 || data[1] != 80) return false;
				int w = RBE(data, 16), h = RBE(data, 20), type = data[25];
				int channels = type == 0 ? 1 : type == 4 ? 2 : type == 2 ? 3 : type == 6 ? 4 : 0;
				if (data[24] != 8 || channels == 0 || data[28] != 0) return false;
				var idat = new MemoryStream();
				for (int p = 8; p + 8 <= data.Length;)
				{
					int len = RBE(data, p); string chunkType = System.Text.Encoding.ASCII.GetString(data, p + 4, 4);
					if (chunkType == "IDAT") idat.Write(data, p + 8, len);
					p += 12 + len;
				}
				idat.Position = 0;
				var raw = new MemoryStream();
				using (var zs = new ZLibStream(idat, CompressionMode.Decompress)) zs.CopyTo(raw);
				byte[] filtered = raw.ToArray();
				int stride = w * channels;
				var prev = new byte[stride];
				var cur = new byte[stride];
				var decoded = new Color32[w * h];
				for (int y = 0; y < h; y++)
				{
					int filter = filtered[y * (stride + 1)];
					Array.Copy(filtered, y * (stride + 1) + 1, cur, 0, stride);
					for (int i = 0; i < stride; i++)
					{
						int a = i >= channels ? cur[i - channels] : 0, up = prev[i], c = i >= channels ? prev[i - channels] : 0;
						int predictor = filter == 1 ? a : filter == 2 ? up : filter == 3 ? (a + up) / 2 : filter == 4 ? Paeth(a, up, c) : 0;
						cur[i] = (byte)(cur[i] + predictor);
					}
					for (int x = 0; x < w; x++)
					{
						int o = x * channels;
						decoded[(h - 1 - y) * w + x] = channels >= 3 ? new Color32(cur[o], cur[o + 1], cur[o + 2], channels == 4 ? cur[o + 3] : (byte)255)
							: new Color32(cur[o], cur[o], cur[o], channels == 2 ? cur[o + 1] : (byte)255);
					}
					var s = prev; prev = cur; cur = s;
				}
				m_width = w; m_height = h; pixels = decoded;
				return true;
			}
			catch (Exception) { return false; }
		}

		static int Paeth(int a, int b, int c) { int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c); return pa <= pb && pa <= pc ? a : pb <= pc ? b : c; }
		static void BE(byte[] b, int o, int v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
		static int RBE(byte[] b, int o) => (b[o] << 24) | (b[o + 1] << 16) | (b[o + 2] << 8) | b[o + 3];
		static void Chunk(Stream s, string type, byte[] body)
		{
			var head = new byte[8];
			BE(head, 0, body.Length);
			for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
			s.Write(head, 0, 8); s.Write(body, 0, body.Length);
			uint crc = Crc(Crc(0xFFFFFFFF, head, 4, 4), body, 0, body.Length) ^ 0xFFFFFFFF;
			var tail = new byte[4];
			BE(tail, 0, (int)crc);
			s.Write(tail, 0, 4);
		}
		internal static uint Crc32(byte[] b) => Crc(0xFFFFFFFF, b, 0, b.Length) ^ 0xFFFFFFFF;
		static uint Crc(uint crc, byte[] b, int o, int n)
		{
			for (int i = o; i < o + n; i++)
			{
				crc ^= b[i];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			return crc;
		}
	}
}
