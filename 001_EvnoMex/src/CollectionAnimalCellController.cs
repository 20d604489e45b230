/*
 * Renders one animal cell in the collection grid from data held by the parent
 * CollectionController. ScrollCellIndex fills the cell for a list index: it starts an async
 * thumbnail load, writes the slot counts, picks a badge and sets selection. Selection goes back
 * through the controller's SelectAnimal. The pending image request is cancelled when a new image
 * is requested or when the cell is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using PBGame;
using PBConfig;
using PBSpecies;

public class CollectionAnimalCellController : MonoBehaviour
{
	public Image thumbnail;
	public Text completedSlotsCount;
	public Text totalSlotsCount;
	public GameObject selectionMark;

	public Sprite newBadgeSprite;
	public Sprite fillBadgeSprite;

	public GameObject badgeObject;
	public Image badge;
	public Material lockedAnimal;

	/// <summary>
	/// These flags hold the badge and selection state so that Start can apply them to the objects.
	/// </summary>
	private bool badgeActive = false;
	private bool selectionActive = false;

	private bool showSilhouette = false;
	
	/// <summary>
	/// The in-flight thumbnail load, kept so that it can be cancelled.
	/// </summary>
	private RemoteAssetLoader.IRequest<Sprite> imageRequest;
	private CollectionController collectionController;
	
	private void Start()
	{
		this.selectionMark.SetActive(this.selectionActive);
		this.badgeObject.SetActive(this.badgeActive);
	}
	
	private void Update()
	{
		
	}
	
	public void ScrollCellIndex(int idx)
	{
		// The parent controller is looked up on every call. A CollectionController must exist
		// above this cell, and idx must be in range of its list.
		this.collectionController = gameObject.GetComponentInParent<CollectionController>();
		CollectionController.AnimalCellData animalCellData = this.collectionController.animalsCellDataList[idx];
		this.showSilhouette = animalCellData.showSilhouette;
		this.SetImage(animalCellData.collectionConfig.Thumbnail);
		
		this.completedSlotsCount.text = animalCellData.collection.GetAnimalCollectionUsedSlots(animalCellData.collectionConfig.AnimalUid).ToString();
		this.totalSlotsCount.text = animalCellData.totalSlots.ToString();

		this.AnimalUid = animalCellData.collectionConfig.AnimalUid;

		// Newly unlocked slots take badge priority over new pictures. Silhouette (locked) animals
		// never show a badge.
		if (!showSilhouette && animalCellData.collection.HasAnimalUnlockedNewSlots(animalCellData.collectionConfig.AnimalUid) == true)
		{
			SetUnlockedBadge();
		}
		else if (!showSilhouette && animalCellData.collection.HasAnimalFillNewPictures(animalCellData.collectionConfig.AnimalUid) == true)
		{
			SetNewPicture();
		}
		else
		{
			SetNoBadge();
		}
		
		// A cell not matching the current selection clears its mark, so it doesn't keep one from
		// earlier data.
		if(this.collectionController.currentAnimalId.Equals(this.AnimalUid))
		{
			Select();
		}
		else
		{
			SetStatus(false);
		}
	}

	void OnDestroy()
	{
		if(this.imageRequest != null)
		{
			this.imageRequest.Cancel();
			this.imageRequest = null;
		}
	}

	public void SetImage				(string imageName)
	{
		RemoteAssetLoader assetLoader = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>();

		// The old sprite is cleared so it isn't visible while the new image loads.
		this.thumbnail.sprite = null;
		
		if(this.imageRequest != null)
		{
			this.imageRequest.Cancel();
		}

		imageRequest = assetLoader.LoadAssetAsync<Sprite>(imageName, this.OnImageLoaded, AssetDownloadManager.Priority.NORMAL);
		
		this.selectionMark.SetActive(this.badgeActive);
		this.badgeObject.SetActive(this.badgeActive);
	}

	public string AnimalUid { get; set; }

	/// <summary>
	/// A null result leaves the thumbnail empty.
	/// </summary>
	private void OnImageLoaded(UnityEngine.Object sprite)
	{
		if(sprite != null)
		{
			this.thumbnail.sprite = (Sprite)sprite;

			// Silhouettes use the lockedAnimal material with a fixed tint. Otherwise the color and
			// material are reset, because the same cell may have shown a silhouette before.
			if(this.showSilhouette)
			{
				this.thumbnail.material = this.lockedAnimal;
				this.thumbnail.color = new Color32(117, 112, 83, 255);
			}
			else
			{
				this.thumbnail.color = Color.white;
				this.thumbnail.material = null;
			}
		}
	}

	public void Select()
	{
		this.collectionController.SelectAnimal(this);
	}

	public void OnBadgeClicked()
	{
		this.collectionController.SelectAnimal(this);
	}

	public void SetStatus			(bool active)
	{
		this.selectionActive = active;
		this.selectionMark.SetActive(active);
	}
	
	public void SetNoBadge						()
	{
		this.badgeActive = false;

		this.badgeObject.SetActive(false);
	}
	
	public void SetUnlockedBadge					()
	{
		this.badgeActive = true;
		
		this.badge.sprite = this.newBadgeSprite;
	
		this.badgeObject.SetActive(true);
	}

	public void SetNewPicture			()
	{
		this.badgeActive = true;
		
		this.badge.sprite = this.fillBadgeSprite;
		
		this.badgeObject.SetActive(true);
	}
}
