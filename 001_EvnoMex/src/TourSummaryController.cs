/*
 * Fills the end-of-tour summary window: the captain's dialog lines, counts of sold and gallery
 * pictures, and the found-animal text and thumbnail. OnNextClicked hands control to whoever set
 * OnGotoItemRewards. The DialogManager is built once in Awake and read on each enable. Thumbnails
 * load asynchronously, so the image is set later in OnImageLoaded. A ReplayKit preview button
 * appears when a recording is available.
 */
using System.Collections;
using MinoVo;
using PBConfig;
using UnityEngine;
using UnityEngine.iOS;
using UnityEngine.UI;

public class TourSummaryController : WindowController
{
	public delegate void GotoItemRewards();

	public GotoItemRewards OnGotoItemRewards;

	public SummaryXPCounter playerXP;

	public SummaryCounter museumValue;

	public SummaryCounter coinsAmount;

	public Image animalThumbnail;

	public Text dialogText;

	public Text animalsFoundText;

	public Text marketPicSoldText;

	public Text galleryPicsText;

	private DialogManager dialogManager;

	public GameObject replaykitButton;

	private void Awake()
	{
		IConfig buildConfig = ConfigProvider.GetConfig();
		dialogManager = new DialogManager(buildConfig, Singleton<GeneralManager>.Instance.LuaManager, Singleton<GeneralManager>.Instance.Player);
	}

	private void OnEnable()
	{
		dialogText.text = string.Empty;
		// If no captain dialog of this category is found, the text stays empty.
		DialogStep specificDialog = dialogManager.GetSpecificDialog("Captain", DialogCategory.ITEM_REWARDS);
		if (specificDialog != null)
		{
			string lines = string.Empty;
			// Appends every line from NextLine, each followed by a newline, until NextLine returns
			// null. Two lines "A" and "B" give "A\nB\n".
			for (string line = null; (line = specificDialog.NextLine()) != null; lines += line + "\n")
			{
			}
			dialogText.text = lines;
		}
		// OnEnable only turns the button on. PreviewVideo is what hides it.
		if (ReplayKit.recordingAvailable)
		{
			replaykitButton.SetActive(true);
		}
	}

	public void SetPlayerChanges(int playerLevelUp, float xpDiff)
	{
	}

	public void SetPicsSummary(int marketPics, int galleryPics)
	{
		// 3 gives "3 <localized text>". Zero or any negative count shows the separate "none" text
		// instead.
		if (marketPics > 0)
		{
			marketPicSoldText.text = string.Format("{0} {1}", marketPics, Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText("TOURSUMMARY_POSTCARDSOLD"));
		}
		else
		{
			marketPicSoldText.text = Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText("TOURSUMMARY_NOPOSTCARDSOLD");
		}
		if (galleryPics > 0)
		{
			galleryPicsText.text = string.Format("{0} {1}", galleryPics, Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText("TOURSUMMARY_CAPTAINSPIC"));
		}
		else
		{
			galleryPicsText.text = Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText("TOURSUMMARY_NOCAPTAINSPIC");
		}
	}

	public void SetValuesEarned(long museumValueEarned, long playerXPEarned, long coinsEarned)
	{
	}

	public void SetMultipleAnimalsFound(int quantity)
	{
		RemoteAssetLoader assetLoader = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>();
		// The thumbnail is assigned later by OnImageLoaded, but the text is set right away.
		assetLoader.LoadAssetAsync<Sprite>("Generic_Animal_Icon", OnImageLoaded, AssetDownloadManager.Priority.NORMAL, null);
		animalsFoundText.text = string.Format("{0} {1}", quantity, Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText("TOURSUMMARY_ANIMALSFOUND"));
	}

	public void NewAnimalFound(string collectionUid, string animalUid)
	{
		IDictionary collectionConfigs = ConfigProvider.GetConfig().Get<CollectionConfig>();
		IDictionary animalConfigs = ConfigProvider.GetConfig().Get<AnimalConfig>();
		// For an unknown collection, both the text and the thumbnail keep their earlier values.
		if (!collectionConfigs.Contains(collectionUid))
		{
			return;
		}
		CollectionConfig collectionConfig = collectionConfigs[collectionUid] as CollectionConfig;
		RemoteAssetLoader assetLoader = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>();
		assetLoader.LoadAssetAsync<Sprite>(collectionConfig.Thumbnail, OnImageLoaded, AssetDownloadManager.Priority.NORMAL, null);
		// An unknown animal still loads the collection thumbnail but leaves the text unchanged.
		// The animal's Name is used as a localization key.
		if (animalConfigs.Contains(animalUid))
		{
			AnimalConfig animalConfig = animalConfigs[animalUid] as AnimalConfig;
			animalsFoundText.text = string.Format("{0} {1}", Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText(animalConfig.Name), Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText("TOURSUMMARY_NEWANIMAL"));
		}
	}

	private void OnImageLoaded(Object sprite)
	{
		// A failed load passes null, which keeps the current sprite.
		if (sprite != null)
		{
			animalThumbnail.sprite = (Sprite)sprite;
		}
	}

	public void OnNextClicked()
	{
		// Nothing happens unless a handler has been assigned.
		if (OnGotoItemRewards != null)
		{
			OnGotoItemRewards();
		}
	}

	public void PreviewVideo()
	{
		// Music is stopped before the preview starts playing.
		Singleton<GeneralManager>.Instance.MusicManager.StopAllMusic();
		ReplayKit.Preview();
		replaykitButton.SetActive(false);
	}
}
