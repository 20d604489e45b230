/*
 * Sprite version of the async image. It finds or adds a UI Image to act as the graphic the base
 * class toggles, assigns each loaded sprite to it, then runs an optional per-load sprite callback
 * before the base completion handling.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class AsyncImage : BaseAsyncImage<Sprite>
{
	private Image image;
	
	private Action<Sprite> _onImageLoaded;
	
	protected override void SubInit()
	{
		if (image == null)
		{
			image = GetComponent<Image>();
			if (image == null)
			{
				image = gameObject.AddComponent<Image>();
			}
		}
		
		graphic = image;
	}

	public override void Clear()
	{
		base.Clear();
		image.sprite = null;
	}

	public void Load(string name, Action<Sprite> onImageLoaded)
	{
		_onImageLoaded = onImageLoaded;
		Load(name, false, null);
	}
	
	protected override void OnImageLoaded(UnityEngine.Object sprite)
	{
		// A null result leaves the previous sprite in place.
		if (sprite != null)
		{
			image.sprite = sprite as Sprite;
		}
		
		if (_onImageLoaded != null)
		{
			_onImageLoaded(sprite as Sprite);
		}
		
		base.OnImageLoaded(sprite);
	}
}
