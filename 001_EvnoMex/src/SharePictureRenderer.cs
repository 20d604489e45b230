using UnityEngine;

/// <summary>
/// Renders a picture into a new readable texture for sharing.
/// </summary>
public static class SharePictureRenderer
{
	/// <summary>
	/// The pixels are read but not uploaded; callers Apply the result.
	/// </summary>
	public static Texture2D FromTexture(Texture2D source)
	{
		RenderTexture target = RenderTexture.GetTemporary(source.width, source.height, 0, RenderTextureFormat.Default);
		Graphics.Blit(source, target);
		RenderTexture previous = RenderTexture.active;
		// ReadPixels reads the active target.
		RenderTexture.active = target;
		Texture2D result = new Texture2D(source.width, source.height, TextureFormat.RGB24, false);
		result.ReadPixels(new Rect(0, 0, source.width, source.height), 0, 0);
		RenderTexture.active = previous;
		RenderTexture.ReleaseTemporary(target);
		return result;
	}
}
