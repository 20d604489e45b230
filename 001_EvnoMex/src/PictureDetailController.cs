/*
 * Detail window for one Capture that shows its picture, lets the player select or deselect it, and
 * can open a share preview. Capture must be set before OnShow loads its file. Select, deselect and
 * close are reported through events. OnClose clears every subscriber so that handlers from one
 * showing do not fire on the next.
 */
using UnityEngine;
using UnityEngine.UI;
using MinoVo;

public class PictureDetailController : WindowController
{
    public RawImage image;
    public Image newBadge;
    public Text animalName;
    public Text levelName;

	private SharePreviewController shareController;

    public delegate void PictureSelected (Capture capture);
	public event    PictureSelected OnPictureSelected;
	public delegate void PictureDeselected (Capture capture);
	public event    PictureDeselected OnPictureDeselected;
	public delegate void DetailClosed ();
	public event    DetailClosed OnDetailClosed;

	void Awake()
	{
	}

	public override void OnShow ()
	{
		this.image.texture = Util.LoadPicture( this.Capture.Filename, false, false );
	}

	public override void OnClose ()
	{
		this.gameObject.SetActive (false);

		if (OnDetailClosed != null)
			OnDetailClosed();

		// Cleared only after OnDetailClosed has run, so each opener subscribes afresh.
		OnPictureSelected = null;
		OnPictureDeselected = null;
		OnDetailClosed = null;
	}

	public void SelectImage()
	{
		if (OnPictureSelected != null)
			OnPictureSelected(this.Capture);

		Close ();
	}

	public void DeselectImage()
	{
		if (OnPictureDeselected != null)
			OnPictureDeselected(this.Capture);

		Close ();
	}

	public Capture Capture { get; set; }

	public string AnimalName {
		set {
			this.animalName.text = value;
		}
	}

	public string LevelName {
		set {
			this.levelName.text = value;
		}
	}

	public void SharePicture()
	{
		// The share texture is built from the texture on screen, so OnShow must already have
		// loaded it.
		var tex = SharePictureRenderer.FromTexture( this.image.texture as Texture2D );
		tex.Apply( updateMipmaps:false );

		GameObject prefab = Resources.Load<GameObject>("SharePreviewModal_P");
		var go = Instantiate (prefab) as GameObject;
		this.shareController = go.GetComponent<SharePreviewController>();
		this.shareController.picturePreview.texture = tex;
		this.shareController.sourceModal = "PictureSelect";
		// Tracking the preview lets Escape close it before this window, and the handler drops the
		// reference once the preview closes.
		this.shareController.OnSharePreviewClosed += OnSharePreviewClosed;
		go.transform.SetParent(gameObject.transform, false);
	}

	private void OnSharePreviewClosed()
	{
		this.shareController = null;
	}

	void Update()
	{
		// Escape closes the share preview when one is open, otherwise this window.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (this.shareController != null)
				this.shareController.Close();
			else
				Close();
		}
	}

}
