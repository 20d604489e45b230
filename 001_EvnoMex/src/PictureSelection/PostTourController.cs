/*
 * Drives the post-tour flow through picture selection, picture scoring and the tour summary by
 * setting parameters on this object's Animator. Awake sets the starting animator state and
 * subscribes to the other controllers' events. Once the selection controller hands over the chosen
 * captures, each scored picture passes through SetupNextScoringPicture, which sets that picture's
 * animator flags and counts gallery pictures, market pictures and new animals. When scoring
 * reports no more pictures, those counts are logged, the level's tour bonus is added, the player
 * is credited and the summary is filled, and either exit route hides the root object.
 */
using UnityEngine;
using UnityEngine.iOS;
using System;
using System.Collections.Generic;

using MinoVo;
using PBConfig;
using PBGame;

namespace PictureSelection
{
    public class PostTourController : MonoBehaviour
    {

        public PictureSelectionController selectionController;
        public PictureScoreController scoreController;
        public TourSummaryController tourSummaryController;
        public CaptainExpression captainExpression;
        public Animator captainFacialAnimator;
        public GameObject rootGameObject;
        public Animator captainPositionAnimator;
        
        
        Animator mainAnimatorController;
        
    	float playerXP;
    	int currentLevel;
        int animalsFound;
    	/// <summary>
    	/// Counts built up per scored picture and reported when scoring ends.
    	/// </summary>
    	int marketPics;
    	int galleryPics;
    	int takenPics;
        ICollectionManager collectionManager;
        
        LevelSession levelSession;
        
        #region Initialization
        
        private void Awake()
        {
            mainAnimatorController = GetComponent<Animator>();
        
            SetupInitialParameters();
            SetupCallbacks();
        }

        void Start()
        {
            // The level session and the capture count are read once here, so the count is the
            // number of captures present at Start.
            collectionManager = GeneralManager.Instance.CollectionManager;
    		levelSession = FindObjectOfType<LevelSession>();
    		takenPics = levelSession.captures.Count;
        }
        
        #endregion
        
        #region Public Methods
        
        /// <summary>
        /// Triggers the captain facil expression, based on the current picture score.
        /// </summary>
        public void TriggerCaptainFacilExpression() {
            PBPicture picture = scoreController.CurrentPicture;

    		// The facial animator picks the expression from this average score when the one-shot
    		// trigger fires.
    		captainFacialAnimator.SetFloat ("Score", picture.AverageScore);
    		captainFacialAnimator.SetTrigger ("OneTimeTrigger");
        }
        
        /// <summary>
        /// An animation-event method that Setups the next picture to be scored.
        /// </summary>
        public void TriggerSetupNextPicture() {
            SetupNextScoringPicture();
        }
            
        #endregion
        
        #region Private Methods
        
        /// <summary>
        /// Initialize animator parameters.
        /// </summary>
        private void SetupInitialParameters(){
            mainAnimatorController.SetTrigger("Capn_Activate");
            mainAnimatorController.SetTrigger("PictureSelection_Activate");
            // These flags start false and are only set true in SetupNextScoringPicture, so one new
            // animal keeps them set for the rest of this object's life.
            mainAnimatorController.SetBool("TourSummary_NewAnimal", false);
            mainAnimatorController.SetBool("TourSummary_NewSlot", false);

    		// Register delegates
    		captainExpression.OnCaptainExpressionEnded += OnCaptainExpressionEnded;

    		// Setup Controllers
            scoreController.Init();
        }
        
        
        /// <summary>
        /// Setups the delegates callback from the score controllers.
        /// </summary>
        private void SetupCallbacks(){
            // Scoring starts from OnReadyToScorePictures; OnNextPicture and OnNoMorePictures then
            // move the animator on.
            selectionController.OnReadyToScorePictures += OnReadyToScorePictures; 
            scoreController.OnNextPicture += OnNextPicture;
            scoreController.OnNoMorePictures += OnNoMorePictures;
    		tourSummaryController.OnGotoItemRewards += OnGotoItemRewards;
            // Both this event and the summary's item-rewards route end in OnGotoWorldmap, which
            // hides the root.
            selectionController.OnGotoWorldmap += OnGotoWorldmap;
        }
        
        /// <summary>
        /// Setups the next scoring picture.
        /// </summary>
        private void SetupNextScoringPicture(){
            var capture = scoreController.SetupNextImage();
            
            bool isGroupShot = false;
            bool isNotNormalShot = false;
            bool isSpecialShot = false;
            // A null capture leaves all three picture flags false.
            if(capture != null){
                isGroupShot = capture.IsGroupShot;
                // A new shot, a better shot or a new animal each counts as a non-normal shot.
                isNotNormalShot = capture.IsNewShot || capture.IsBetterShot || capture.IsNewAnimal;
                isSpecialShot = capture.IsSpecialShot;

                if (capture.IsNewAnimal){
                    var curPictureScoreData = scoreController.GetCurrentPictureScoreData();
                    var collectionConfig = collectionManager.GetCollectionConfig(curPictureScoreData);
                    mainAnimatorController.SetBool("TourSummary_NewAnimal", true);
                    mainAnimatorController.SetBool("TourSummary_NewSlot", true);
                    
                    // The summary hears about the animal only when a collection config exists, but
                    // the animal count grows either way.
                    if(collectionConfig != null){
                        tourSummaryController.NewAnimalFound(collectionConfig.Uid, capture.MainAnimalId);
                    }
                    animalsFound++;
                }
                            
                if(capture.IsNewShot){
                    mainAnimatorController.SetBool("TourSummary_NewSlot", true);
                }

    			var scoreInfo = scoreController.GetCurrentPictureScoreInfo();
                // A picture counts as gallery when its state isn't HaveActiveMomento or it scored
                // lower. Otherwise it counts as market unless its slot is locked, and then neither
                // count grows.
                if((scoreInfo.state != CollectionState.HaveActiveMomento) || scoreInfo.lowerScored)
                {
    				galleryPics += 1;
    			}
    			else if(!scoreInfo.slotLocked){ 
    				marketPics += 1;
    			}
            }
            
            // Set on every call, so flags from the previous picture don't carry over.
            mainAnimatorController.SetBool("PictureScore_GroupShot_Activate",isGroupShot);
            mainAnimatorController.SetBool("PictureScore_NewBetter_Activate",isNotNormalShot);
            mainAnimatorController.SetBool("PictureScore_Special_Activate",isSpecialShot);
        }

        #endregion
        
        #region Callbacks

        void OnReadyToScorePictures(List<Capture> captures) {
            // Captures have to be handed over before SetupNextScoringPicture asks the score
            // controller for its first image.
            scoreController.SelectedPictures = captures;
            SetupNextScoringPicture();
            mainAnimatorController.SetTrigger("PictureScore_Activate");
        }
        
        void OnCaptainExpressionEnded(){
    		mainAnimatorController.SetTrigger("CaptainReaction_Finished");
        }
        
        void OnNextPicture() {
            mainAnimatorController.SetTrigger("PictureScore_MorePictures");
    		mainAnimatorController.SetTrigger("PictureScore_NextButton_Press");
        }
        
        void OnNoMorePictures(long museumValueEarned, long coinsEarned, long playerXPEarned) {
    		// Logged before the tour bonus is added, using the gallery, market and taken counts
    		// gathered so far.
    		LogPictureResults();

    		mainAnimatorController.SetTrigger("PictureScore_NextButton_Press");
            mainAnimatorController.SetTrigger("TourSummary_Activate");
            captainPositionAnimator.SetTrigger("TourSummary_Activate");
            
    		// add the tour bonus for the player's current level
    		int currentLevel = GeneralManager.Instance.Player.CurrentLevel;
    		var playerLevelDict = ConfigProvider.GetConfig().Get<PlayerLevelConfig>();
    		// The bonus applies only when the player level is below the number of level configs,
    		// and it is looked up with the level as a string key; level 3 reads entry "3" and adds
    		// its TourMV and TourXP.
    		if(currentLevel < playerLevelDict.Count)
    		{
    			PlayerLevelConfig levelConfig = (PlayerLevelConfig)playerLevelDict[
                    currentLevel.ToString()];
    			museumValueEarned += levelConfig.TourMV;
    			playerXPEarned += levelConfig.TourXP;
            }

    		UpdatePlayer(museumValueEarned,playerXPEarned);

    		tourSummaryController.SetPicsSummary(marketPics,galleryPics);
            // Coins are only shown in the summary; UpdatePlayer credits just XP and museum value.
            tourSummaryController.SetValuesEarned(museumValueEarned, playerXPEarned, coinsEarned);
            
            // The multiple-animals message appears only for two or more new animals.
            if (animalsFound > 1)
            	tourSummaryController.SetMultipleAnimalsFound(animalsFound);
        }
        
        void UpdatePlayer(long museumValueEarned, long playerXPEarned) {
            var playerManager = GeneralManager.Instance.PlayerManager;
            playerManager.AddXPToPlayer (playerXPEarned);
            
    		// Museum value is raised through the notification event, not through the player
    		// manager.
    		NotificationCenter.TriggerOnMuseumValueIncreased(museumValueEarned);
        }
        
    	void LogPictureResults()
    	{
    		var playerMuseum = GeneralManager.Instance.Player.Museum;

    		var eventParams = new Dictionary<string, object>
    			{
    				{ "Exhibit_Uid", levelSession.exhibitUid},
    				{ "Level_Uid", levelSession.levelUid},
    				{ "Current_Play", playerMuseum.CurrentPlayOnLevel(levelSession.exhibitUid, levelSession.levelUid) - 1},
    				{ "Gallery_Pics",galleryPics},
    				{ "Postcard_Pics",marketPics},
    				{ "Pictures_Taken",takenPics}
    			};
    			
    		Analytics.LogEvent("End_Tour", eventParams);
    	}
        
        void OnGotoItemRewards() {
            // An available ReplayKit recording is discarded before leaving, as on the selection
            // screen's museum path.
            if( ReplayKit.recordingAvailable )
                ReplayKit.Discard();
     		
    		GeneralManager.Instance.LoadWorldmap();
        	OnGotoWorldmap();
        }
        
        void OnGotoWorldmap() {        
    		rootGameObject.SetActive(false);
        }
    	#endregion

    }
}
