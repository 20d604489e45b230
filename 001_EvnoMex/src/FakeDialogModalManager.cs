/*
 * Implements IDialogModalManager with members that do nothing: the constructor and every Show,
 * Hide and Set method have empty bodies, so a call leaves no trace whatever its arguments.
 * Callbacks passed in, such as purchase, result, confirm or cancel callbacks, are never invoked,
 * so a caller that only continues from one of them will not continue.
 */
using PBConfig;
using PBGame;

public class FakeDialogModalManager : IDialogModalManager
{
    public FakeDialogModalManager()
    {
    }

	public void ShowHud()
	{
	}

	public void HideHud()
	{
	}
	
	public void ShowUpgradeModal(IBuildingState buildingState)
	{ }
	
	public void ShowAlbumCollection(string exhibitUid, string animalUid = null, int slotIdx = 0)
	{ }
	
	public void ShowLevelSelectionModal(string exhibitUid, string levelUid = "")
	{ }
		
	public void ShowNoMoreWorkers(string buildingName)
	{ }
	
	/// <summary>
	/// The price and itemUid are ignored, and callback never runs, so no purchase result is
	/// reported.
	/// </summary>
	public void ShowNoMoreCurrencyModal(Price price, NotEnoughController.ResourcePurchasedCallback callback = null, string itemUid = "")
	{ }
	
	public void ShowExplorerVisitModal(ExplorerState explorerState)
	{ }
	
	public void ShowExplorerGiftsModal(PBGift gift)
	{ }
	
	public void ShowExplorerFavoritesModal(ExplorerState explorerState)
	{ }
	
	public void ShowSocialLoginModal()
	{ }
	
	public void ShowSocialSetupProfileModal()
	{ }
	
	public void ShowSocialInviteFriendsModal()
	{ }
	
	public void ShowSocialModal()
	{ }

	public void ShowSocialLeaderboardModal()
	{ }
	
	public void ShowDebugMapModal()
	{ }
	
	public void ShowLabMenu(Lab lab, string cameraUid = null)
	{ }
	
	public void ShowBankMenu(BankState bankState)
	{ }
	
	public void ShowAchievementsModal(string achievementId = null)
	{ }
	
	public void ShowMarketModal()
	{ }
	
	public void ShowMarketCategoryModal(string categoryUid)
	{ }
	
	public void ShowAksFriendsModal()
	{ }

	public void ShowPremiumIAPModal(string source = "", string category = null)
	{ }

	public void ShowInboxModal()
	{ }
	
	public void ShowMainMenu()
	{ }
	
	public void ShowSocialGiftsModal(PBGift gift)
	{ }
	
	public void ShowGenericModal(string title, string message)
	{ }
	
	/// <summary>
	/// Neither button text is used, and the result callback is never called, so no choice ever
	/// comes back to the caller.
	/// </summary>
	public void ShowGenericModal(string title, string message, GenericModalController.GenericModalResult callback, string mainButtonText, string secondaryButtonText = null)
	{ }

    #pragma warning disable 0612
	/// <summary>
	/// Warning 0612, which flags use of an obsolete member, is switched off from the directive
	/// above to the end of the file, so it covers every member below as well.
	/// </summary>
	public void ShowLevelUpModal(PlayerLevelConfig playerLevelConfig, bool enqueue = true)
	{ }
	
	/// <summary>
	/// The dialog, building state and NPC id are not stored, so no dialog is shown or recorded.
	/// </summary>
	public void ShowDialogModal(Dialog dialog, IBuildingState buildingState, string NPCId)
	{ }
	
	public void ShowDialogModal(string titleId, string messageId, string NPCId, string buttonTextId)
	{ }
	
	public void ShowSettingsModal()
	{ }
	
	public void ShowCameraUpgradeModal()
	{ }
	
	/// <summary>
	/// The given LabState is not kept, so nothing here holds lab state afterwards.
	/// </summary>
	public void SetLabState(LabState labState)
	{ }

	/// <summary>
	/// Neither okCallback nor cancelCallback runs, so a flow that waits for a premium confirmation
	/// gets neither answer.
	/// </summary>
	public void ShowPremiumConfirmation(long price, PremiumConfirmationController.ConfirmCallback okCallback = null, PremiumConfirmationController.CancelCallback cancelCallback = null)
	{ }
	
	public void ShowUnBarrenModal(string islandUid, string message)
	{ }

	/// <summary>
	/// callback is never invoked, so no roll purchase is reported back.
	/// </summary>
	public void ShowNoMoreRollsModal(NotEnoughRollsController.ResourcePurchasedCallback callback, string itemUid = "")
	{ }

	public void ShowFeedbackModal()
	{ }
	
	public void ShowFriendsModal()
	{ }
	
	public void ShowAccountInfo()
	{ }
	
	public void ShowDailySnapModal(string source)
	{ }
	
	public void ShowFerrisWheelModal(bool forceReSpin = false)
	{ }
	
	public void ShowFerrisWheelModalDelayed()
	{ }
	
	public void ShowExhibitUpgradeModal(IBuildingState buildingState)
	{ }
	
	public void ShowLockBuildingModal(IBuildingState buildingState)
	{ }
	
	public void ShowEndOfGameModal(EndOfGameModalType type)
	{ }
}
