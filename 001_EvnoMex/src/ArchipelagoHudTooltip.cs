/*
 * A world-map tooltip for one island. SetIslandId loads the island's config, instantiates the
 * island's title prefab under titleHolder, and fills a row of star images from the fraction of the
 * region's pictures collected. Static WorldmapControls events show it on the archipelago view and
 * hide it when switching to an island; the handlers are added in Awake and removed in OnDestroy,
 * so they keep working while the object is inactive. OnEnable turns it to face the main camera
 * each time it is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ArchipelagoHudTooltip : MonoBehaviour
{
	public Sprite emptyStarSprite;
	public Sprite fullStarSprite;

	public List<Image> starsList;
	public GameObject starsHolder;
	public RectTransform titleHolder;
	public Text totalImagesText;
	public Text completedImageText;
	
	private Dictionary<string, string> islandIdSpriteMap =
	new Dictionary<string, string>
	{
		{"Main", 	"ArchipelagoHUD_HubTitle_P"},
		{"Wilds", 	"ArchipelagoHUD_WildsTitle_P"},
		{"Arctic", 	"ArchipelagoHUD_ArcticTitle_P"},
		{"Dino", 	"ArchipelagoHUD_DinoTitle_P"}
	};

    private PBConfig.IslandConfig islandConfig;
	private IConfig config;
	private CollectionManager collectionManager;

	void Awake()
	{
		collectionManager = Singleton<GeneralManager>.Instance.CollectionManager;
		config = ConfigProvider.GetConfig();

		WorldmapControls.OnAchipelagoView += OnAchipelagoView;
		WorldmapControls.OnChangingToIslandView += OnChangingToIslandView;
	}

	void OnEnable()
    {
        Vector3 lookTarget = transform.position + (Camera.main.transform.rotation * Vector3.forward);
        Vector3 lookUp = Camera.main.transform.rotation * Vector3.up;

		// lookUp is trick to avoid flip
        transform.LookAt(lookTarget, lookUp);
    }

	void OnDestroy()
	{
		WorldmapControls.OnAchipelagoView -= OnAchipelagoView;
		WorldmapControls.OnChangingToIslandView -= OnChangingToIslandView;
	}

	void OnDisable()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	}
	
	// Public methods

	public void SetIslandId(string islandId)
	{
		islandConfig = (PBConfig.IslandConfig) config.Get<PBConfig.IslandConfig>()[islandId];
		// The "Main" island gets no stars and shows "--" for both counts.
		bool showStars = !islandId.Equals("Main");
		starsHolder.SetActive(showStars);

		// place title corresponding to island
		GameObject titlePrefab = Resources.Load<GameObject>(islandIdSpriteMap[islandId]);
		GameObject titleObj = Instantiate(titlePrefab) as GameObject;
		titleObj.transform.SetParent(titleHolder, false);

		// init stars
		foreach (var image in starsList)
		{
			image.sprite = emptyStarSprite;
		}

		if (showStars)
		{
			// stars
			string exhibitId = islandConfig.ExhibitId;
			int numPictures = collectionManager.NumOfPicturesPerRegion(exhibitId);
			int numAvailablePictures = collectionManager.NumAvailablePicturesPerRegion(exhibitId);

			totalImagesText.text = numAvailablePictures.ToString();
			completedImageText.text = numPictures.ToString();

			int numFullStar = 0;
			if (numAvailablePictures > 0)
			{
				// With 7 of 10 pictures and 3 stars, 0.7 * 3 = 2.1, floored to 2 full stars. The
				// float cast keeps the division from truncating to 0.
				numFullStar = Mathf.FloorToInt((float)numPictures/numAvailablePictures * starsList.Count);
			}

			// If numPictures exceeds numAvailablePictures, numFullStar can pass starsList.Count;
			// the second bound caps the loop.
			for (int i = 0; i < numFullStar && i < starsList.Count; i++)
			{
				Image image = starsList[i];
				image.sprite = fullStarSprite;
			}
		}
		else
		{
			totalImagesText.text = "--";
			completedImageText.text = "--";
		}

	}

	// Event Handlers

    private void OnAchipelagoView()
    {
        this.gameObject.SetActive(true);
    }

    private void OnChangingToIslandView()
    {
        this.gameObject.SetActive(false);
    }
}
