/*
 * Sprite version of the HD image loader: it uses the object's Image, adding one if there is none,
 * loads the image named after its current sprite, and swaps in the loaded sprite when one arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class HDImage : BaseHDImage<Sprite> {

	private Image image;

	protected override void SubInit() {
		if (image == null) {
			image = GetComponent<Image>();
			if (image == null) {
				image = gameObject.AddComponent<Image>();
			}
		}
		graphic = image;
		imageName = image.sprite.name;
	}

	protected override void Clear () {
		base.Clear ();
		image.sprite = null;
	}

	protected override void OnImageLoaded(UnityEngine.Object sprite) {
		if (sprite != null) {
			image.sprite = (Sprite)sprite;
		}
		base.OnImageLoaded (sprite);
	}
}
