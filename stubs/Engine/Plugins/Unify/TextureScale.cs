// Stand-in for the Unify community script TextureScale: resizes a Texture2D in place by resampling
// its pixels (bilinear or nearest point).
using UnityEngine;

public static class TextureScale
{
	public static void Bilinear(Texture2D tex, int newWidth, int newHeight) { Scale(tex, newWidth, newHeight, true); }

	public static void Point(Texture2D tex, int newWidth, int newHeight) { Scale(tex, newWidth, newHeight, false); }

	static void Scale(Texture2D tex, int newWidth, int newHeight, bool bilinear)
	{
		Color[] src = tex.GetPixels();
		int w = tex.width, h = tex.height;
		var dst = new Color[newWidth * newHeight];
		float rx = (float)w / newWidth, ry = (float)h / newHeight;
		for (int y = 0; y < newHeight; y++)
		{
			for (int x = 0; x < newWidth; x++)
			{
				if (!bilinear)
				{
					dst[y * newWidth + x] = src[(int)(y * ry) * w + (int)(x * rx)];
					continue;
				}
				float fx = Mathf.Max(0f, (x + 0.5f) * rx - 0.5f), fy = Mathf.Max(0f, (y + 0.5f) * ry - 0.5f);
				int x0 = Mathf.Min((int)fx, w - 1), y0 = Mathf.Min((int)fy, h - 1);
				int x1 = Mathf.Min(x0 + 1, w - 1), y1 = Mathf.Min(y0 + 1, h - 1);
				float tx = fx - x0, ty = fy - y0;
				Color bottom = Color.Lerp(src[y0 * w + x0], src[y0 * w + x1], tx);
				Color top = Color.Lerp(src[y1 * w + x0], src[y1 * w + x1], tx);
				dst[y * newWidth + x] = Color.Lerp(bottom, top, ty);
			}
		}
		tex.Resize(newWidth, newHeight);
		tex.SetPixels(dst);
		tex.Apply();
	}
}
