/*
 * A Unity UI cell that shows one camera island config as a thumbnail, a localized name, a
 * selection mark and a badge. The thumbnail is requested asynchronously from RemoteAssetLoader and
 * assigned when the callback arrives. Taps go to subscribers through OnSelect and OnBadgeSelect,
 * which receive the config and this cell.
 */
using UnityEngine;
using UnityEngine.UI;
using PBConfig;

public class CameraUpgradeVerticalCell : MonoBehaviour {

	// cached gameObjects
	public Image thumbnail;
	public LocalizedText nameText;
	public GameObject selectionMark;
	public Sprite newBadgeSprite;
	public Sprite fillBadgeSprite;
	public Image badge;
	
	// Data.
	private CameraIslandConfig cameraIslandConfig;
	/// <summary>
	/// Kept so Start can apply a selection that SetStatus set before the object started.
	/// </summary>
	private bool selected;
	public delegate void SelectDelegate(CameraIslandConfig cameraIslandConfig, CameraUpgradeVerticalCell controller);
	public event SelectDelegate OnSelect;
	public delegate void BadSelectDelegate(CameraIslandConfig cameraIslandConfig, CameraUpgradeVerticalCell controller);
	public event BadSelectDelegate OnBadgeSelect;

	void Start () {
		selectionMark.SetActive(selected);
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void SetCameraGroup(CameraIslandConfig cameraIslandConfig)
	{
		this.cameraIslandConfig = cameraIslandConfig;
		SetImage(cameraIslandConfig.Thumbnail);
	}

	public void SetName(string name)
	{
		nameText.SetTextId(name);
	}
	
	/// <summary>
	/// This hides the selection mark but leaves selected unchanged, so call SetStatus after
	/// SetCameraGroup or SetImage to show a selection.
	/// </summary>
	public void SetImage(string imageName) {
		// Asychronously load image.
		RemoteAssetLoader remoteAssetLoader = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>();
		remoteAssetLoader.LoadImageAsync<Sprite>(imageName, OnImageLoaded, AssetDownloadManager.Priority.HIGHEST, null);
		
		// clear other settings
		
		selectionMark.SetActive(false);
	}
	
	/// <summary>
	/// A null result keeps the current thumbnail.
	/// </summary>
	private void OnImageLoaded(Object sprite) {
		// Assign the loaded image to the picture view
		if (sprite != null) {
			thumbnail.sprite = (Sprite) sprite;
		}
	}
	
	public void Select() {
		if (OnSelect != null) {
			OnSelect(this.cameraIslandConfig, this);
		}
	}

	/// <summary>
	/// OnSelect fires first, so a badge tap also selects the cell.
	/// </summary>
	public void OnBadgeClicked()
	{
		if (OnSelect != null) 
			OnSelect(this.cameraIslandConfig, this);
		if (OnBadgeSelect != null)
			OnBadgeSelect(this.cameraIslandConfig, this);
	}
	
	public void SetStatus(bool active)
	{
		selected = active;
		
		selectionMark.SetActive(active);
	}

	public void SetUnlockedBadge()
	{
		badge.sprite = newBadgeSprite;
		badge.gameObject.SetActive(true);
	}

	public void SetNewPicture()
	{
		badge.sprite = fillBadgeSprite;
		badge.gameObject.SetActive(true);
	}
}
