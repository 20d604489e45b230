/*
 * Feeds textures into a RawImage through BaseAsyncImage<Texture2D>. SubInit finds or adds the
 * RawImage and hands it to the base as its graphic. LoadFile reads a local file over WWW on a
 * coroutine, choosing the HD file name when HD is set and supported, then routes the texture
 * through OnImageLoaded.
 */
using System.Collections;
using PBGameSerializer;
using PBGame;
using Object = UnityEngine.Object;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using MinoVo;
using MinoVo.AssetBundleSystem;
using System;

public class AsyncRawImage : BaseAsyncImage<Texture2D>
{
	private RawImage rawImage;

	protected override void SubInit()
	{
		rawImage = GetComponent<RawImage>();
		if(rawImage == null)
		{
			rawImage = gameObject.AddComponent<RawImage>();
		}
		graphic = rawImage;
	}
	
	public override void Clear()
	{
		base.Clear();
		rawImage.texture = null;
	}

	public void LoadFile(string filename, MonoBehaviour coroutineHolder = null)
	{
        Init();
		StopRequest();

		string targetFilename = filename;
		
		if(HD && Util.SupportsHD())
		{
			targetFilename = Util.HDImageName(filename, false);
		}

		// A caller can pass another behaviour to host the coroutine, for example when this object
		// is inactive and Unity will not start a coroutine on it.
		if (coroutineHolder == null)
		{
			coroutineHolder = this;
		}

		coroutineHolder.StartCoroutine(LoadFileRoutine(targetFilename));
	}

	IEnumerator LoadFileRoutine(string filename)
	{
		WWW www = new WWW("file://" + filename);
		yield return www;
		
		// The texture is applied only if the request returned no error.
		if (gameObject != null && string.IsNullOrEmpty(www.error))
		{
			OnImageLoaded(www.textureNonReadable);
		}

		www.Dispose();
	}

	protected override void OnImageLoaded(Object asset)
	{
		Texture2D texture = asset as Texture2D;
		if (texture != null)
		{
			rawImage.texture = texture;
		}

		base.OnImageLoaded(asset);
	}

}
