/*
 * A static event hub that lets game systems announce things to each other without holding
 * references to each other. Each notice has a delegate type, a static event OnX and a static
 * TriggerOnX method. Publishers call a trigger, listeners add handlers to the matching event, and
 * the trigger invokes them with the arguments unchanged. Every trigger does nothing when no
 * handler is attached, and it catches any exception a handler throws, logging it with
 * Debug.LogException so the publisher continues normally. No instance is ever needed, and no state
 * is kept besides the handler lists.
 */
using UnityEngine;
using PBConfig;
using PBGame;

/**
Documentation:
@summary: on Listener level we could use the script execution order settings in unity: http://answers.unity3d.com/questions/116192/how-do-i-specify-the-order-of-script-execution.html

can be set also in the editor: http://docs.unity3d.com/Manual/class-MonoManager.html
right click on the script and choose: Edit...
or even in the editor : edit ->project settings -> script execution order

@see  http://forum.unity3d.com/threads/question-about-order-script-execution-and-awake-start-functions-c-unity3d.87303/
!!! do not use start or awake on the notifications system!
!!! cannot set execution order to events!!
 */

public class NotificationCenter
{
	/// <summary>
	/// The delegate sets the handler signature; the IBuildingState passed to the trigger is handed
	/// to every handler as is, with no null check on it.
	/// </summary>
	public delegate void ConstructionFinished(IBuildingState buildingState);
	/// <summary>
	/// Declared as an event, so code outside this class can only add or remove handlers with += and
	/// -=; raising it must go through the trigger below.
	/// </summary>
	public static event ConstructionFinished OnConstructionFinished;

	public static void TriggerOnConstructionFinished(IBuildingState buildingState)
	{
		// Once a handler throws, the multicast invocation stops, so handlers after it in the list
		// are not called for this trigger; the exception is logged and not rethrown.
		try
		{
			// With no handlers attached, the event field is null and calling it would throw; this
			// check turns the trigger into a no-op.
			if (null != OnConstructionFinished)
			{
				OnConstructionFinished(buildingState);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	public delegate void DecorationPlaced(DecorationConfig decorationConfig);
	/// <summary>
	/// Static events keep their handlers, and the objects those handlers belong to, referenced
	/// until they are removed, so listeners should unsubscribe when they go away.
	/// </summary>
	public static event DecorationPlaced OnDecorationPlaced;

	public static void TriggerOnDecorationPlaced(DecorationConfig decorationConfig)
	{
		try
		{
			if (null != OnDecorationPlaced)
			{
				OnDecorationPlaced(decorationConfig);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	public delegate void PictureScored(PictureScoreData psd, PictureScoredInfo info);
	public static event PictureScored OnPictureScored;

	public static void TriggerOnPictureScored(PictureScoreData psd, PictureScoredInfo info)
	{
		try
		{
			if (null != OnPictureScored)
			{
				OnPictureScored(psd, info);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// A long payload; the trigger forwards it without any range check, so zero or negative values
	/// reach handlers as passed.
	/// </summary>
	public delegate void MuseumValueIncreased(long value);
	public static event MuseumValueIncreased OnMuseumValueIncreased;

	public static void TriggerOnMuseumValueIncreased(long value)
	{
		try
		{
			if (null != OnMuseumValueIncreased)
			{
				OnMuseumValueIncreased(value);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	public delegate void PictureTaken(GameObject animal);
	public static event PictureTaken OnPictureTaken;

	public static void TriggerOnPictureTaken(GameObject animal)
	{
		try
		{
			if (null != OnPictureTaken)
			{
				OnPictureTaken(animal);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	public delegate void PlayerLevelUp(PlayerLevelConfig playerLevelConfig);
	public static event PlayerLevelUp OnPlayerLevelUp;

	public static void TriggerOnPlayerLevelUp(PlayerLevelConfig playerLevelConfig)
	{
		try
		{
			if (null != OnPlayerLevelUp)
			{
				OnPlayerLevelUp(playerLevelConfig);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// CollectionCompleted takes a LevelConfig, while CollectionSlotCompleted below takes only an
	/// animal uid string.
	/// </summary>
	public delegate void CollectionCompleted(LevelConfig levelConfig);
	public static event CollectionCompleted OnCollectionCompleted;

	public static void TriggerOnCollectionCompleted(LevelConfig levelConfig)
	{
		try
		{
			if (null != OnCollectionCompleted)
			{
				OnCollectionCompleted(levelConfig);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	public delegate void CollectionSlotCompleted(string animalUid);
	public static event CollectionSlotCompleted OnCollectionSlotCompleted;

	public static void TriggerOnCollectionSlotCompleted(string animalUid)
	{
		try
		{
			// The operands of the null check are in the reverse order from the other triggers; the
			// result is identical.
			if (OnCollectionSlotCompleted != null)
			{
				OnCollectionSlotCompleted(animalUid);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// The single bool is forwarded unchanged, so this one event serves both true and false states
	/// and handlers must branch on it.
	/// </summary>
	public delegate void PlacementMode(bool state);
	public static event PlacementMode OnPlacementMode;

	public static void TriggerOnPlacementMode(bool state)
	{
		try
		{
			if (null != OnPlacementMode)
			{
				OnPlacementMode(state);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// GiftAdded, GiftClaimed and MoveCameraToGift share the PBGift parameter but are separate
	/// events; a handler on one receives none of the others.
	/// </summary>
	public delegate void GiftAdded(PBGift gift);
	public static event GiftAdded OnGiftAdded;

	public static void TriggerOnGiftAdded(PBGift gift)
	{
		try
		{
			if (null != OnGiftAdded)
			{
				OnGiftAdded(gift);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	public delegate void GiftClaimed(PBGift gift);
	public static event GiftClaimed OnGiftClaimed;

	public static void TriggerOnGiftClaimed(PBGift gift)
	{
		try
		{
			if (null != OnGiftClaimed)
			{
				OnGiftClaimed(gift);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	public delegate void MoveCameraToGift(PBGift gift);
	public static event MoveCameraToGift OnMoveCameraToGift;

	public static void TriggerOnMoveCameraToGift(PBGift gift)
	{
		try
		{
			if (null != OnMoveCameraToGift)
			{
				OnMoveCameraToGift(gift);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// The delegate's own defaults, 65 for zoomValue and a null callback, apply only when the event
	/// is invoked with fewer arguments; this class's trigger always passes all three.
	/// </summary>
	public delegate void CameraFocus(Vector3 position, float zoomValue=65f, System.Action callback=null);
	public static event CameraFocus OnCameraFocus;

	/// <summary>
	/// The parameter order differs from the delegate: the trigger takes the callback second and
	/// distance third, then passes distance as zoomValue. For example, TriggerOnCameraFocus(pos)
	/// invokes handlers with (pos, 40, null), not 65.
	/// </summary>
	public static void TriggerOnCameraFocus(Vector3 position, System.Action callback = null, float distance = 40f)
	{
		try
		{
			if (null != OnCameraFocus)
			{
				OnCameraFocus(position, distance, callback);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	public delegate void InboxItemAdded(InboxItem item);
	public static event InboxItemAdded OnInboxItemAdded;

	public static void TriggerOnInboxItemAdded(InboxItem item)
	{
		try
		{
			if (null != OnInboxItemAdded)
			{
				OnInboxItemAdded(item);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	public delegate void InboxItemsUpdated();
	public static event InboxItemsUpdated OnInboxItemsUpdated;

	public static void TriggerOnInboxItemsUpdated()
	{
		try
		{
			if (null != OnInboxItemsUpdated)
			{
				OnInboxItemsUpdated();
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// ArtifactFound and GiftShopItemFound have identical (int, int) signatures, and swapping
	/// museumValue and playerXp at a call site would still compile, so the argument order matters.
	/// </summary>
	public delegate void ArtifactFound(int museumValue, int playerXp);
	public static event ArtifactFound OnArtifactFound;

	public static void TriggerOnArtifactFound(int museumValue, int playerXp)
	{
		try
		{
			if (null != OnArtifactFound)
			{
				OnArtifactFound(museumValue, playerXp);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	public delegate void GiftShopItemFound(int museumValue, int playerXp);
	public static event GiftShopItemFound OnGiftShopItemFound;

	public static void TriggerOnGiftShopItemFound(int museumValue, int playerXp)
	{
		try
		{
			if (null != OnGiftShopItemFound)
			{
				OnGiftShopItemFound(museumValue, playerXp);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// Only the level uid string is passed; handlers must resolve it themselves.
	/// </summary>
	public delegate void TourStarted(string levelUid);
	public static event TourStarted OnTourStarted;

	public static void TriggerOnTourStarted(string levelUid)
	{
		try
		{
			if (null != OnTourStarted)
			{
				OnTourStarted(levelUid);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// updatedAttribute is a free string passed through unchanged; nothing here restricts its
	/// values.
	/// </summary>
	public delegate void CameraUpgraded(CameraConfig cameraConfig, string updatedAttribute, int cameraLevel);
	public static event CameraUpgraded OnCameraUpgraded;

	public static void TriggerOnCameraUpgraded(CameraConfig cameraConfig, string updatedAttribute, int cameraLevel)
	{
		try
		{
			if (null != OnCameraUpgraded)
			{
				OnCameraUpgraded(cameraConfig, updatedAttribute, cameraLevel);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	public delegate void AchievementCompleted(AchievementConfig achievementConfig);
	public static event AchievementCompleted OnAchievementCompleted;

	public static void TriggerOnAchievementCompleted(AchievementConfig achievementConfig)
	{
		try
		{
			if (null != OnAchievementCompleted)
			{
				OnAchievementCompleted(achievementConfig);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// The message string is forwarded verbatim; any localization is up to the publisher or the
	/// handler.
	/// </summary>
	public delegate void FloatingText(string message);
	public static event FloatingText OnFloatingText;

	public static void TriggerOnFloatingText(string message)
	{
		try
		{
			if (null != OnFloatingText)
			{
				OnFloatingText(message);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// Hands over both the building's state and its GameObject in one call.
	/// </summary>
	public delegate void BuildingAdded(IBuildingState buildingState, GameObject go);
	public static event BuildingAdded OnBuildingAdded;

	public static void TriggerOnBuildingAdded(IBuildingState buildingState, GameObject go)
	{
		try
		{
			if (null != OnBuildingAdded)
			{
				OnBuildingAdded(buildingState, go);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// Separate from OnPlacementMode; raising one does not raise the other.
	/// </summary>
	public delegate void PlacementModeCanceled();
	public static event PlacementModeCanceled OnPlacementModeCanceled;

	public static void TriggerOnPlacementModeCanceled()
	{
		try
		{
			if (null != OnPlacementModeCanceled)
			{
				OnPlacementModeCanceled();
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// A parameterless completion notice. Handlers attached after the trigger fires do not get it,
	/// since events keep no history.
	/// </summary>
	public delegate void LoadLevelAsyncCompleted();
	public static event LoadLevelAsyncCompleted OnLoadLevelAsyncCompleted;

	public static void TriggerOnLoadLevelAsyncCompleted()
	{
		try
		{
			if (null != OnLoadLevelAsyncCompleted)
			{
				OnLoadLevelAsyncCompleted();
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

    /// <summary>
    /// OnLoaderDone and OnLoaderActive are independent; nothing in this class orders them or stops
    /// either from firing twice.
    /// </summary>
    public delegate void LoaderDone();
    public static event LoaderDone OnLoaderDone;

    public static void TriggerOnLoaderDone()
    {
        try
        {
            if (null != OnLoaderDone)
            {
                OnLoaderDone();
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogException(ex);
        }
    }

    public delegate void LoaderActive();
    public static event LoaderActive OnLoaderActive;

    public static void TriggerOnLoaderActive()
    {
        try
        {
            if (null != OnLoaderActive)
            {
                OnLoaderActive();
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogException(ex);
        }
    }

	public delegate void LevelLetterBox();
	public static event LevelLetterBox OnLevelLetterBox;

	public static void TriggerOnLevelLetterBox()
	{
		try
		{
			if (null != OnLevelLetterBox)
			{
				OnLevelLetterBox();
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// Nothing is stored between calls, so triggering this twice runs every handler twice.
	/// </summary>
	public delegate void LevelEnded();
	public static event LevelEnded OnLevelEnded;

	public static void TriggerOnLevelEnded()
	{
		try
		{
			if (null != OnLevelEnded)
			{
				OnLevelEnded();
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	public delegate void SocialUserLoaded();
	public static event SocialUserLoaded OnSocialUserLoaded;

	public static void TriggerOnSocialUserLoaded()
	{
		try
		{
			if (null != OnSocialUserLoaded)
			{
				OnSocialUserLoaded();
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// Login and logout are two separate parameterless events; nothing here tracks the current
	/// login state.
	/// </summary>
	public delegate void GooglePlayLogin();
	public static event GooglePlayLogin OnGooglePlayLogin;

	public static void TriggerOnGooglePlayLogin()
	{
		try
		{
			if (null != OnGooglePlayLogin)
			{
				OnGooglePlayLogin();
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	public delegate void GooglePlayLogout();
	public static event GooglePlayLogout OnGooglePlayLogout;

	public static void TriggerOnGooglePlayLogout()
	{
		try
		{
			if (null != OnGooglePlayLogout)
			{
				OnGooglePlayLogout();
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// AcceptGift passes one PBWorldDrop, while AcceptAllGifts below carries none; handlers of one
	/// are not run by the other's trigger.
	/// </summary>
	public delegate void AcceptGift(PBWorldDrop drop);
	public static event AcceptGift OnAcceptGift;

	public static void TriggerOnAcceptGift(PBWorldDrop drop)
	{
		try
		{
			if (null != OnAcceptGift)
			{
				OnAcceptGift(drop);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	public delegate void AcceptAllGifts();
	public static event AcceptAllGifts OnAcceptAllGifts;

	public static void TriggerOnAcceptAllGifts()
	{
		try
		{
			if (null != OnAcceptAllGifts)
			{
				OnAcceptAllGifts();
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	public delegate void LeaderboardsLoaded();
	public static event LeaderboardsLoaded OnLeaderboardsLoaded;

	public static void TriggerOnLeaderboardsLoaded()
	{
		try
		{
			if (null != OnLeaderboardsLoaded)
			{
				OnLeaderboardsLoaded();
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// The LeaderboardType value is forwarded so handlers can tell boards apart;
	/// OnLeaderboardsLoaded above is a separate event with no arguments.
	/// </summary>
	public delegate void LeaderboardLoaded(MinoVo.Social.LeaderboardType type);
	public static event LeaderboardLoaded OnLeaderboardLoaded;

	public static void TriggerOnLeaderboardLoaded(MinoVo.Social.LeaderboardType type)
	{
		try
		{
			if (null != OnLeaderboardLoaded)
			{
				OnLeaderboardLoaded(type);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	public delegate void AllLocksEvaluated();
	public static event AllLocksEvaluated OnAllLocksEvaluated;

	public static void TriggerOnAllLocksEvaluated()
	{
		try
		{
			if (null != OnAllLocksEvaluated)
			{
				OnAllLocksEvaluated();
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// DailySnapStarted, DailySnapEnded and DailySnapCompleted are three independent events;
	/// raising Completed does not raise Ended, since each trigger calls only its own event.
	/// </summary>
	public delegate void DailySnapStarted();
	public static event DailySnapStarted OnDailySnapStarted;

	public static void TriggerOnDailySnapStarted()
	{
		try
		{
			if (null != OnDailySnapStarted)
			{
				OnDailySnapStarted();
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	public delegate void DailySnapEnded();
	public static event DailySnapEnded OnDailySnapEnded;

	public static void TriggerOnDailySnapEnded()
	{
		try
		{
			if (null != OnDailySnapEnded)
			{
				OnDailySnapEnded();
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	public delegate void DailySnapCompleted();
	public static event DailySnapCompleted OnDailySnapCompleted;

	public static void TriggerOnDailySnapCompleted()
	{
		try
		{
			if (null != OnDailySnapCompleted)
			{
				OnDailySnapCompleted();
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// Day and week changes are separate events; this class does not raise the week event when the
	/// day one fires.
	/// </summary>
	public delegate void DayOfWeekChanged();
	public static event DayOfWeekChanged OnDayOfWeekChanged;

	public static void TriggerOnDayOfWeekChanged()
	{
		try
		{
			if (null != OnDayOfWeekChanged)
			{
				OnDayOfWeekChanged();
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	public delegate void WeekOfYearChanged();
	public static event WeekOfYearChanged OnWeekOfYearChanged;

	public static void TriggerOnWeekOfYearChanged()
	{
		try
		{
			if (null != OnWeekOfYearChanged)
			{
				OnWeekOfYearChanged();
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	/// <summary>
	/// Beginner tutorial start and end are separate triggers; a listener that needs both must
	/// subscribe to each.
	/// </summary>
	public delegate void TutorialBeginnerStarted();
	public static event TutorialBeginnerStarted OnTutorialBeginnerStarted;

	public static void TriggerOnTutorialBeginnerStarted()
	{
		try
		{
			if (null != OnTutorialBeginnerStarted)
			{
				OnTutorialBeginnerStarted();
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogException(ex);
		}
	}

	public delegate void TutorialBeginnerEnded();
	public static event TutorialBeginnerEnded OnTutorialBeginnerEnded;

	public static void TriggerOnTutorialBeginnerEnded()
	{
		try
		{
			if (null != OnTutorialBeginnerEnded)
			{
				OnTutorialBeginnerEnded();
			}
		}
		catch (System.Exception ex)
		{
			// As with every trigger here, a failing handler is only logged, so callers of the
			// tutorial triggers get no signal that a listener failed.
			Debug.LogException(ex);
		}
	}
}
