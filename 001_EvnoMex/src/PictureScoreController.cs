/*
 * Scores a list of selected captures one at a time and shows the result: the score cells, the shot
 * type, the rewards and the captain's dialog. Init wires the managers and the score-cell events,
 * so it must run before SetupNextImage. SetupNextImage advances the index and loads the texture.
 * It then recomputes scores (RefreshScores), builds and registers a picture (GeneratePicture) and
 * applies the bonus multiplier to museum value and XP. OnNextButtonClicked collects the current
 * picture's coins. It then raises OnNextPicture, or after the last picture OnNoMorePictures with
 * the running totals.
 */
using System.Collections.Generic;
using MinoVo;
using PBConfig;
using PBGame;
using UnityEngine;
using UnityEngine.UI;
using ZenbeTec;


public class PictureScoreController : WindowController {
	/// <summary>
	/// Speaker id passed to the dialog manager in OnSelectScore.
	/// </summary>
	private const string NPCId = "Captain";

	[SerializeField]
	public float initialCellDisplayDelay = 0.15f;
	[SerializeField]
	public float cellDisplayDelay = 0.10f;

	public delegate void NextPicture();
	public NextPicture OnNextPicture;
	/// <summary>
	/// Receives the session totals that SetupNextImage and GeneratePicture accumulate over every
	/// picture.
	/// </summary>
	public delegate void NoMorePictures(long museumValueEarned, long coinsEarned, long playerXPEarned);
	public NoMorePictures OnNoMorePictures;

	public ItemRewardController itemRewardPanel;
	public PictureDetailController pictureDetailController;

	public RawImage image;
	public Image silhoutteImage;
	public Image silhoutteImage2;
	public Text dialogText;

	public Text animalNameText;
	public Text shotTypeText;

	public LocalizedText newBetterSlotText;
	

	public LocalizedText specialText;
	public LocalizedText scoreText;

	public Text extraPicInfoText;

	public Sprite postCardSprite;

	public FinalScoreTicker totalScore;

	public Text museumValue;

	public GameObject picturePanel;

	public PictureScoreCellController sizeScore;
	public PictureScoreCellController facingScore;
	public PictureScoreCellController positionScore;
	public PictureScoringFinalScore finalScore;

	public Text debugInfo;

	public QuestionBadgeReveal questionBadge;

	public Button nextPictureButton;
	public GameObject pictureBottomBar;
	public GameObject newBetterRibbon;
	public GameObject specialBadge;
	public GameObject groupBadge;

	private DialogManager dialogManager;	
	private List<CaptureScore> currentPictureScores;
	private CaptureAnalyzer captureAnalyzer;
	private LevelSession levelSession;
	private Capture currentCapture;
	private PBGame.PBPicture currentPicture;
	private IPlayerManager playerManager;
	private PlayerObjectivesManager playerObjectivesManager;
	private ICollectionManager collectionManager;
	private IMuseum museum;

	/// <summary>
	/// Running totals across all pictures shown by this controller; nothing shown here resets them.
	/// </summary>
	private long museumValueEarned = 0;
	private long playerXPEarned = 0;
	private long coinsEarned = 0;
	/// <summary>
	/// Per-picture amounts, zeroed at the start of each SetupNextImage call.
	/// </summary>
	private long currentPicMuseumValueEarned = 0;
	private long currentPicPlayerXPEarned = 0;
	private long currentPicCoinsEarned = 0;

	private PictureScoreData currentPictureScoreData;
	private PictureScoreState pictureScoreState;

	private IConfig config;

	private RemoteAssetLoader.IRequest<Sprite> thumbnailRequest;
	
	private PictureScoredInfo picInfo;

	/// <summary>
	/// Starts at -1 so the first SetupNextImage call moves to index 0.
	/// </summary>
	private int currentImageIdx = -1;

	/// <summary>
	/// True when the picture counts as framed for the gallery rather than sold as a postcard; it
	/// picks the objective tracking, the silhouette sprite and the label texts.
	/// </summary>
	private bool currentPicIsGalleryPic = false;

	private int groupBonus = 0;
	private int specialBonus = 0;

	private PictureScoreType currentPictureType;
	private ILocalizationManager localizationManager;

	private SharePreviewController shareController;

	/// <summary>
	/// Hides the base Start: it runs OnShow, then asks Unity to unload assets no longer referenced.
	/// </summary>
	new void Start() {
		OnShow();
		Resources.UnloadUnusedAssets();
	}

	public IList<Capture> SelectedPictures { get; set; }

	public PBGame.PBPicture CurrentPicture {
		get {
			return currentPicture;
		}
	}

	/// <summary>
	/// Subscribes OnSelectScore to the three score cells; OnDestroy removes the same handlers.
	/// </summary>
	public void Init() {		
        config = ConfigProvider.GetConfig();

		museum = GeneralManager.Instance.Player.Museum;

		playerManager = GeneralManager.Instance.PlayerManager;
		localizationManager = GeneralManager.Instance.LocalizationManager;
        dialogManager = new DialogManager(config, GeneralManager.Instance.LuaManager, GeneralManager.Instance.Player);
		
		captureAnalyzer = new CaptureAnalyzer ();
		levelSession = FindObjectOfType<LevelSession> ();
		playerObjectivesManager = GeneralManager.Instance.PlayerObjectivesManager;
		collectionManager = GeneralManager.Instance.CollectionManager;

        facingScore.OnSelectScore += OnSelectScore;
        sizeScore.OnSelectScore += OnSelectScore;
        positionScore.OnSelectScore += OnSelectScore;
	}

	/// <summary>
	/// Needs currentCapture and currentPictureScores set (by SetupNextImage and RefreshScores)
	/// before it is called.
	/// </summary>
	private PictureScoreData GeneratePicture() {
		currentPicture = new PBGame.PBPicture();
		currentPicture.ExhibitUid = levelSession.exhibitUid;
		currentPicture.Level = levelSession.levelUid;
		currentPicture.Filename = currentCapture.Filename;		
		var animals = new List<string>();;
		foreach (var animal in currentCapture.animals) {
			animals.Add(animal.AnimalUid);
		}

		// Stores three entries per score under key, key_pct and key_raw_score; a repeated key
		// makes Dictionary.Add throw here, outside the try block below.
		IDictionary<string, float> pictureScore = new Dictionary<string, float>();
		float tmpAverageScore = 0f;
		int tmpRegularScores = 0;

		foreach (var scoreKey in currentPictureScores) {
			pictureScore.Add(scoreKey.key, scoreKey.score);
			pictureScore.Add (string.Format ("{0}_pct", scoreKey.key), scoreKey.scorePct);
			pictureScore.Add (string.Format ("{0}_raw_score", scoreKey.key), scoreKey.raw_score);
			// Only non-bonus scores count. For regular scores 8, 6 and 10 plus a bonus of 5, the
			// sum is 24 and the average is 8.
			if (!scoreKey.bonus) {
				tmpRegularScores++;
				tmpAverageScore += scoreKey.score;
			}
		}

		currentPicture.Score = pictureScore;
		currentPicture.Animals = animals;
		currentPicture.MainAnimal = currentCapture.MainAnimalId;
		// With no regular scores the average is 0 rather than a division by zero; TotalScore is
		// the rounded sum, not the average.
		currentPicture.AverageScore = tmpRegularScores > 0 ? tmpAverageScore / tmpRegularScores : 0;
		currentPicture.TotalScore = System.Convert.ToInt32 (tmpAverageScore);

		PictureScoreData data = new PictureScoreData();
		data.exhibitUid = levelSession.exhibitUid;
		data.levelUid = levelSession.levelUid;
		data.picture = currentPicture;
		data.scores = currentPictureScores;
		data.capture = currentCapture;

		// Setup the shot type
		SetupShotType ();

		// Any failure below is logged and data is still returned; fields not yet set keep their
		// defaults, and picInfo may still hold the previous picture's result.
		try {
			// Reading the count before incrementing it is what makes IsNewAnimal true for a first
			// picture; swapping the two lines would always give false.
			currentCapture.IsNewAnimal = museum.NumberOfPicturesOfAnimal (currentCapture.MainAnimalId) == 0;
			museum.IncreasePicturesOfAnimal (currentCapture.MainAnimalId);
						
			picInfo = collectionManager.OnPictureScored (data, levelSession.GetUnlockSlots());
			data.masteryEarned = picInfo.masteryEarned;
			data.slotMasteryXP = picInfo.slotMasteryXP;
			data.slotMasteryMV = picInfo.slotMasteryMV;
			data.pictureXP = picInfo.pictureXP;
			data.pictureMV = picInfo.pictureMV;

			currentCapture.IsNewShot = picInfo.state == PictureScoreState.SLOT_IN;
			currentCapture.IsBetterShot = picInfo.state == PictureScoreState.REPLACE;

			pictureScoreState = picInfo.state;

			// Locked slots, lower scores and locked keys still count as gallery pictures, so such
			// shots are not sold even though they did not slot in.
			currentPicIsGalleryPic = pictureScoreState != PictureScoreState.NOT_SLOT_IN || picInfo.slotLocked ||
				picInfo.lowerScored || picInfo.keysLocked;

			questionBadge.SlotShot = currentPicIsGalleryPic;
			questionBadge.SellShot = !currentPicIsGalleryPic;

			
			// GetSellPrice also stores groupBonus and specialBonus as a side effect.
			var coins = GetSellPrice();
			currentPicCoinsEarned = coins;
			coinsEarned += currentPicCoinsEarned;	

			var trackableInfo = new Dictionary<string, object>() {
					{ "score", currentPicture.AverageScore },
					{ "level", string.Format("'{0}'", currentPicture.Level)},
					{ "postcard", !currentPicIsGalleryPic },
					{ "scoreType", (int)currentPictureType },
					{ "animalId", string.Format("'{0}'", currentPicture.MainAnimal ) }
			};

			if (currentCapture.IsNewAnimal) {
				playerObjectivesManager.TrackProgress (ObjectiveMessages.PictureAnimalMessage (currentPicture.MainAnimal), 1, trackableInfo);
				playerObjectivesManager.TrackProgress (ObjectiveMessages.ANIMAL_DISCOVERED, 1, trackableInfo);
			}
			
			playerObjectivesManager.TrackProgress (ObjectiveMessages.PICTURE_SCORE, currentPicture.TotalScore, trackableInfo);
			playerObjectivesManager.TrackProgress(ObjectiveMessages.PictureAnimalMessage(currentPicture.MainAnimal), 1, trackableInfo);
			
			// A gallery picture counts as stored only if it actually slotted in or replaced one;
			// sold pictures add their coin price and bump PicturesSold.
			if (currentPicIsGalleryPic)  {				
				if (pictureScoreState != PictureScoreState.NOT_SLOT_IN) {
					playerObjectivesManager.TrackProgress (ObjectiveMessages.PICTURE_STORED, 1, trackableInfo);				
				}
			} else {			
				playerObjectivesManager.TrackProgress (ObjectiveMessages.PICS_SELL_COLLECT, coins, trackableInfo);

				GeneralManager.Instance.Player.Museum.PicturesSold++;
				playerObjectivesManager.TrackProgress (ObjectiveMessages.PICTURE_SOLD, 1, null);
			}
		} catch (System.Exception e) {
			Debug.LogException (e);
		}

		return data;
	}

	/// <summary>
	/// Disabling the button guards against collecting coins twice from repeated clicks;
	/// SetupNextImage enables it again. With three pictures, indexes 0 and 1 raise OnNextPicture
	/// and index 2 raises OnNoMorePictures.
	/// </summary>
	public void OnNextButtonClicked() {
		if (!nextPictureButton.enabled) {
			return;
		}

		nextPictureButton.enabled = false;

		CollectPictureCoins ();

		if (currentImageIdx + 1 < SelectedPictures.Count ) {
			if (OnNextPicture != null) {
				OnNextPicture ();
				// The bottom bar comes back only when a next-picture handler is attached.
				pictureBottomBar.SetActive (true);
			}
		} else {
			if (OnNoMorePictures != null) {
				OnNoMorePictures (museumValueEarned, coinsEarned, playerXPEarned);
			}
		}
	}

	/// <summary>
	/// Swaps between the photo and the silhouette: the silhouette takes the photo's previous state
	/// and the photo the opposite. The bar and badges follow the photo's visibility, and the badges
	/// are touched only when their flag is set.
	/// </summary>
	public void ShowPictureDetail() {
		silhoutteImage.gameObject.SetActive (image.gameObject.activeSelf);
		image.gameObject.SetActive (!silhoutteImage.gameObject.activeSelf);
		pictureBottomBar.SetActive (!silhoutteImage.gameObject.activeSelf);
		if (currentCapture.IsBetterShot || currentCapture.IsNewShot || currentCapture.IsNewAnimal) {
			newBetterRibbon.SetActive (!silhoutteImage.gameObject.activeSelf);
		}
		if (currentCapture.IsGroupShot) {
			groupBadge.SetActive (!silhoutteImage.gameObject.activeSelf);
		}
		if (currentCapture.IsSpecialShot) {
			specialBadge.SetActive (!silhoutteImage.gameObject.activeSelf);
		}
	}

	/// <summary>
	/// The price is recomputed here; the same amount was already added to coinsEarned in
	/// GeneratePicture. A picture not marked Persist is removed through DeletePicture.
	/// </summary>
	public void CollectPictureCoins() {
		playerManager.Collect ("regular", GetSellPrice());				
		
		if (!currentPicture.Persist) {
			// delete picture
			GeneralManager.Instance.DeletePicture(currentCapture);
		}
	}

	/// <summary>
	/// Price is the config price times AverageScore/10 times the bonus multiplier, rounded. For
	/// example, with a price of 50, an average of 8 and bonus raw scores of 10 and 20: 50 × 0.8 ×
	/// 1.3 = 52.
	/// </summary>
	public int GetSellPrice() {
		float score = currentPicture.AverageScore / 10;
		
		float config_price = 0;
		// A slotted picture uses the collection's slot price; otherwise the main animal's
		// PictureSellPrice applies.
		if (currentPicture.Slot != CollectionManager.NO_SLOT) {
			config_price = collectionManager.GetSlotSellPrice (currentPicture.ExhibitUid, currentCapture.MainAnimalId, currentPicture.Slot);
		} else {
			var animalConfig = GetMainAnimalConfig ();
			config_price = animalConfig.PictureSellPrice;
		}

		return (int)Mathf.Round(config_price * score * GetBonusMultiplier());
	}		

	/// <summary>
	/// The GroupAward and PoseAward raw scores act as percentages added to 1. For example, raw
	/// scores of 10 and 15 give 1.25.
	/// </summary>
	private float GetBonusMultiplier() {
		CaptureScore groupPoseScore = currentPictureScores.Find(x => x.key.Equals("GroupAward"));				
		CaptureScore specialScore = currentPictureScores.Find(x => x.key.Equals("PoseAward"));

		float bonusMultiplierFactor = 1 + (groupPoseScore.raw_score + specialScore.raw_score) / 100.0f;
		groupBonus = groupPoseScore.raw_score;
		specialBonus = specialScore.raw_score;

		return bonusMultiplierFactor;
	}

	/// <summary>
	/// Looks up the main animal's entry in the animal config collection by its id and casts it.
	/// </summary>
	private AnimalConfig GetMainAnimalConfig() {		
		var animalConfigs = config.Get<AnimalConfig> ();
		var animalConfig = (AnimalConfig)animalConfigs [currentCapture.MainAnimalId];

		return animalConfig;
	}

	/// <summary>
	/// Cancelling the pending thumbnail keeps a late load callback from writing to images being
	/// destroyed.
	/// </summary>
	void OnDestroy() {
        facingScore.OnSelectScore -= OnSelectScore;
        sizeScore.OnSelectScore -= OnSelectScore;
        positionScore.OnSelectScore -= OnSelectScore;

		if (thumbnailRequest != null) {
			thumbnailRequest.Cancel();
			thumbnailRequest = null;
		}
	}

	/// <summary>
	/// The score list must be refreshed before GeneratePicture and GetBonusMultiplier read it.
	/// </summary>
	private void RefreshScores() {
		currentPictureScores = captureAnalyzer.GenerateScore (currentCapture);

		PopulateScores ();
	}

	private void PopulateScores()
	{	
       	SetupScore("FacingAward", facingScore, DialogCategory.FACING_SCORE);
       	SetupScore("SizeAward", sizeScore, DialogCategory.SIZE_SCORE);
       	SetupScore("PositionAward", positionScore, DialogCategory.POSITION_SCORE);
		
		SetupGroupScore();
		SetupSpecialScore();
	}

	/// <summary>
	/// Fills one cell from the score with the given key and stores the dialog category on the cell.
	/// </summary>
	private void SetupScore(string awardKey, PictureScoreCellController cell, DialogCategory cat) {

        CaptureScore score = currentPictureScores.Find(x => x.key.Equals(awardKey));
		cell.title.SetTextId(score.title);
        cell.score.text = score.score.ToString();
        cell.dialogCategory = cat;
	}

	/// <summary>
	/// Any positive group score marks the capture as a group shot, which ShowPictureDetail uses for
	/// the badge.
	/// </summary>
	private void SetupGroupScore() {
        CaptureScore score = currentPictureScores.Find(x => x.key.Equals("GroupAward"));
		currentCapture.IsGroupShot = score.score > 0;
	}

	private void SetupSpecialScore() {
        CaptureScore score = currentPictureScores.Find(x => x.key.Equals("PoseAward"));
		currentCapture.IsSpecialShot = score.score > 0;

		var mainAnimal = currentCapture.mainAnimal;
		specialText.SetTextId (PictureScoreUtil.GetSpecialTagDescription(mainAnimal) );
	}

	/// <summary>
	/// Priority is better shot, then new shot, then new animal; if none applies the text keeps
	/// whatever it showed before.
	/// </summary>
	private void SetupNewBetterRibbon() {
		if (currentCapture.IsBetterShot) {
			newBetterSlotText.SetTextId ("PICSCORE_BETTERSCORE");
		} else if (currentCapture.IsNewShot) {
			newBetterSlotText.SetTextId ("PICSCORE_NEWSHOT");
		} else if (currentCapture.IsNewAnimal) {
			newBetterSlotText.SetTextId ("PICSCORE_NEWANIMAL");
		}
	}

	private void FillScoreTypeText() {
		switch (currentPictureType) {
		case PictureScoreType.REGULAR:
			scoreText.SetTextId ("PICSCORE_SHOT_REGULAR");
			break;
		case PictureScoreType.PRO:
			scoreText.SetTextId ("PICSCORE_SHOT_PRO");
			break;
		case PictureScoreType.EXPERT:
			scoreText.SetTextId ("PICSCORE_SHOT_EXPERT");
			break;
		case PictureScoreType.PERFECT:
			scoreText.SetTextId ("PICSCORE_SHOT_PERFECT");
			break;
		}
	}

	/// <summary>
	/// Averages in [0,6) are regular, [6,9) pro and [9,10) expert; everything else, including 10
	/// and above or negative, is perfect. For example, 8.5 gives PRO.
	/// </summary>
	private void SetupShotType() {
		if (currentPicture.AverageScore >= 0 && currentPicture.AverageScore < 6) {
			currentPictureType = PictureScoreType.REGULAR;
		} else if (currentPicture.AverageScore >= 6 && currentPicture.AverageScore < 9) {
			currentPictureType = PictureScoreType.PRO;
		} else if (currentPicture.AverageScore >= 9 && currentPicture.AverageScore < 10) {
			currentPictureType = PictureScoreType.EXPERT;
		} else {
			currentPictureType = PictureScoreType.PERFECT;
		}
	}

	private void ResetPicture() {
	}

	/// <summary>
	/// Uses the HD image name when supported. It clears both sprites and cancels any earlier
	/// request so an older load can't overwrite the new one.
	/// </summary>
	private void SetSilhoutteThumbnail(string thumbnailName){	
		var remoteAssetLoader = GeneralManager.Instance.GetComponent<RemoteAssetLoader>();
		var image = thumbnailName;
		
		if (Util.SupportsHD()) {
			image = Util.HDImageName(thumbnailName, false);
		}
		
		silhoutteImage.sprite = null;
		silhoutteImage2.sprite = null;
		if (thumbnailRequest != null) {
			thumbnailRequest.Cancel();
		}
		thumbnailRequest = remoteAssetLoader.LoadImageAsync<Sprite>(image, OnSilhoutteImageLoaded, AssetDownloadManager.Priority.HIGHEST, null);
	}
	
	/// <summary>
	/// Results that are null or not a Sprite are ignored, leaving the sprites cleared.
	/// </summary>
	private void OnSilhoutteImageLoaded(Object sprite) {
		if (sprite != null) {
			var spr = sprite as Sprite;
			if (spr != null) {
				silhoutteImage.sprite = spr;
				silhoutteImage2.sprite = spr;
			}
		}
	}

	/// <summary>
	/// Past the end of the list it returns null, leaves the button disabled and only unloads unused
	/// assets.
	/// </summary>
	public Capture SetupNextImage() {	
		currentImageIdx++;
		currentPicMuseumValueEarned = 0;
		currentPicPlayerXPEarned = 0;
		currentPicCoinsEarned = 0;
		currentCapture = null;
		currentPicIsGalleryPic = false;
		if (currentImageIdx < SelectedPictures.Count) {
			nextPictureButton.enabled = true;
			currentCapture = SelectedPictures[currentImageIdx];
			var animalConfig = GetMainAnimalConfig();

            image.texture = Util.LoadPicture(currentCapture.Filename, false, false);
			
			// Order matters: scores, then the picture registration, then the market values that
			// feed the reward math below.
			RefreshScores();
			currentPictureScoreData = GeneratePicture();	
			CalculateMarketPictureXPAndMV();

			totalScore.Amount = currentPicture.AverageScore;	
            // Opens with the captain's greeting for this picture's average score.
            OnSelectScore(DialogCategory.SCORE_GREETING, currentPicture.AverageScore.ToString());
			SetupNewBetterRibbon();

			// Both picture and mastery amounts are scaled and truncated separately. For example,
			// pictureMV 100 and slotMasteryMV 30 at 1.25 give 125 + 37 = 162.
			float bonusMultiplierFactor = GetBonusMultiplier();
			currentPicMuseumValueEarned += (int)(currentPictureScoreData.pictureMV * bonusMultiplierFactor);
			currentPicPlayerXPEarned += (int)(currentPictureScoreData.pictureXP * bonusMultiplierFactor);
			currentPicMuseumValueEarned += (int)(currentPictureScoreData.slotMasteryMV * bonusMultiplierFactor);
			currentPicPlayerXPEarned += (int)(currentPictureScoreData.slotMasteryXP * bonusMultiplierFactor);

			museumValueEarned += currentPicMuseumValueEarned;
			playerXPEarned += currentPicPlayerXPEarned;

			FillScoreTypeText();
			finalScore.Score = currentPicture.AverageScore;
			UpdateRewardsPanel ();
			#region debug purposes
			debugInfo.text = string.Empty;
			#endregion
			// Drops any in-flight thumbnail before the silhouette is chosen for this picture.
			if (thumbnailRequest != null) {
				thumbnailRequest.Cancel();
				thumbnailRequest = null;
			}
			
			if (currentPicIsGalleryPic)  {
				CollectionConfig info = collectionManager.GetCollectionConfig(currentPictureScoreData);
				// The slot thumbnail loads only when the slot index is within the config's
				// thumbnail list.
				if (info != null && info.SlotThumbnails != null && picInfo.slot < info.SlotThumbnails.Count) {
					SetSilhoutteThumbnail(info.SlotThumbnails[picInfo.slot]);				
				}
				shotTypeText.text = localizationManager.getLocalizedText("PICSCORE_CAPTAINSPIC") + GetPicExtraInfoText();
				animalNameText.text = info == null ? localizationManager.getLocalizedText(animalConfig.Name) : string.Format("{0} - {1}", 
						                          	localizationManager.getLocalizedText(animalConfig.Name), 
						                          	localizationManager.getLocalizedText(info.SlotTitles[picInfo.slot]));
			} else {
				// Sold pictures show the postcard sprite instead of a slot silhouette.
				silhoutteImage.sprite = postCardSprite;
				silhoutteImage2.sprite = postCardSprite;
				shotTypeText.text = localizationManager.getLocalizedText("PICSCORE_POSTCARDPIC") + GetPicExtraInfoText();
				animalNameText.text = localizationManager.getLocalizedText(animalConfig.Name);
			}
		}				

		Resources.UnloadUnusedAssets();

		return currentCapture;
	}

	private void UpdateRewardsPanel () {
	}

	/// <summary>
	/// The score string is parsed with float.Parse, so it must be numeric; dialog lines are joined
	/// with a newline after each, and the score and animal placeholders are substituted.
	/// </summary>
	public void OnSelectScore(DialogCategory dialogCategory, string score = "0") {
		var info = new Dictionary<string, object>() {
            { "score", float.Parse(score) },
			{ "encounterId", string.Format("'{0}'", currentCapture.MainEncounterId )},
			{ "galleryPic", picInfo.state != PictureScoreState.NOT_SLOT_IN },
			{ "locked", picInfo.slotLocked },
			{ "keyslocked", picInfo.keysLocked },
			{ "lowerScore", picInfo.lowerScored },
			{ "mastery", picInfo.mastered }
		};

        var step = dialogManager.GetSpecificDialog(NPCId, dialogCategory, info);
        if (step != null) {
            var dialog = string.Empty;
            string toAppend = null;
    		while ((toAppend = step.NextLine()) != null) {
        	    dialog = dialog + toAppend + "\n";
            }        
            dialogText.text = dialog.Replace("<score>", score).Replace("<animal>", currentCapture.MainAnimalId);
        }
    }

	/// <summary>
	/// Sums raw scores of every entry, bonus awards included.
	/// </summary>
	public int GetPictureMuseumValue() {
		int pictureValue = 0;
		foreach (var score in currentPictureScores) {
			pictureValue += score.raw_score;
		}

		return pictureValue;
	}

	public PictureScoreData GetCurrentPictureScoreData() {
		return currentPictureScoreData;
	}

	public PictureScoredInfo GetCurrentPictureScoreInfo() {
		return picInfo;
	}

	/// <summary>
	/// Only pictures that did not slot in get their XP and museum value from the main animal's
	/// config, replacing what the collection returned.
	/// </summary>
	private void CalculateMarketPictureXPAndMV() {
		var animalConfig = GetMainAnimalConfig ();
		if (pictureScoreState == PictureScoreState.NOT_SLOT_IN) {
			currentPictureScoreData.pictureXP = animalConfig.PictureXP;
			currentPictureScoreData.pictureMV = animalConfig.PictureMuseumValue;
		}
	}

	/// <summary>
	/// Starts with a framed or sold suffix, then the first matching status replaces it, in order:
	/// replaced, slot locked, lower score, mastered, keys locked.
	/// </summary>
	private string GetPicExtraInfoText() {		
		string text = string.Empty;

		if (currentPicIsGalleryPic)  {				
			text = " - " + localizationManager.getLocalizedText("PICSCORE_FRAMED");
		} else {			
			text = " - " + localizationManager.getLocalizedText("PICSCORE_SOLD");
		}

		if (picInfo.state == PictureScoreState.REPLACE) {
			text = " - " + localizationManager.getLocalizedText("PICSCORE_FRAMED_BETTER");
		} else if (picInfo.slotLocked) {
			text = " - " + localizationManager.getLocalizedText("PICSCORE_LOCKED");
		} else if (picInfo.lowerScored) {
			text = " - " + localizationManager.getLocalizedText("PICSCORE_LOWERESCORE");
		} else if (picInfo.mastered) {
			text = " - " + localizationManager.getLocalizedText("PICSCORE_MASTERED");
		} else if (picInfo.keysLocked) {
			text = " - " + localizationManager.getLocalizedText("PICSCORE_KEYS_LOCKED");
		}

		return text;
	}

	/// <summary>
	/// Renders the share texture and loads the preview prefab from Resources. It parents the prefab
	/// under this window, keeping its local transform.
	/// </summary>
	public void SharePicture() {
		// Instantiate SharePreview		
		Texture2D resultTexture = SharePictureRenderer.FromTexture(image.texture as Texture2D);
		resultTexture.Apply(false);

		GameObject o = (GameObject)Resources.Load ("SharePreviewModal_P", typeof(GameObject));		
		GameObject go = Instantiate(o) as GameObject;
		shareController = go.GetComponent<SharePreviewController> ();
		shareController.picturePreview.texture = resultTexture;
		shareController.sourceModal = "PictureScore";
		shareController.OnSharePreviewClosed += OnSharePreviewClosed;
		go.transform.SetParent (gameObject.transform, false);		
	}

	/// <summary>
	/// Cleared so Escape no longer targets a closed preview.
	/// </summary>
	private void OnSharePreviewClosed() {
		shareController = null;
	}

	/// <summary>
	/// Escape only closes an open share preview; otherwise it does nothing here.
	/// </summary>
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (shareController != null) {				
				shareController.Close();
			} 
		}
	}
}
