/*
 * A preview overlay shows a given texture or, when none is given, a capture of the screen. It
 * freezes game time while shown and fires the flyout animation trigger after a delay. Hiding it
 * raises the static OnPreviewUnloaded event, and UnPause restores normal time separately.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PreviewController : MonoBehaviour 
{
	public delegate void PreviewUnloaded();
	public static event PreviewUnloaded OnPreviewUnloaded;

	public RawImage picture;
	private Animator anim;

	public float previewUnloadTime = 0.2f;

	private Vector3 START_POSITION = new Vector3 (0, 0, 0);

	private int flyoutHash = Animator.StringToHash("flyout");

	void Start () {
		anim = GetComponent<Animator>();
	}

	public void SetPicture(Texture picture)
	{
		if (picture != null) {
			this.picture.texture = picture;
		} else {
			// With no texture, a new RGB texture the size of the screen is filled from the active
			// render target, and Apply uploads those pixels so the RawImage can display them.
			int width = Screen.width;
			int height = Screen.height;
			Texture2D myTexture = new Texture2D(width, height, TextureFormat.RGB24, false);

			myTexture.ReadPixels( new Rect(0, 0, width, height), 0, 0);
			myTexture.Apply();
			this.picture.texture = myTexture;
		}
	}

	public void UnPause()
	{
		Time.timeScale = 1;
	}

	public void UnloadPreview()
	{
		gameObject.SetActive (false);
		// The event is null when nothing has subscribed, so the check avoids a
		// NullReferenceException.
		if (OnPreviewUnloaded != null) 
		{
			OnPreviewUnloaded ();
		}
	}

	public void Show() 
	{
		gameObject.SetActive (true);
		transform.localPosition = START_POSITION;
		StartCoroutine (WaitForFlyOutPreview ());
		Time.timeScale = 0;
	}

	public void FlyOutPreview()
	{
		anim.SetTrigger (flyoutHash);
	}

	public IEnumerator WaitForFlyOutPreview()
	{
		yield return new WaitForSeconds (previewUnloadTime);
		FlyOutPreview ();
	}
}
