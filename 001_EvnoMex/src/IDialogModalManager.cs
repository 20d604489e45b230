/*
 * Single entry point for the game's modal dialogs: HUD visibility, building upgrade and lock
 * screens, album and level selection, market, social, explorer, lab, settings and end-of-game.
 * Most methods take the state object the modal needs, such as an IBuildingState or ExplorerState.
 * Several take delegate types declared on controller classes to report purchases, confirmations or
 * generic results back to the caller.
 */
using PBConfig;
using PBGame;

public interface IDialogModalManager
{
	void ShowHud();

	void HideHud();

	void ShowUpgradeModal(IBuildingState buildingState);

	/// <summary>
	/// Only exhibitUid is required, since animalUid defaults to null and slotIdx to 0.
	/// </summary>
	void ShowAlbumCollection(string exhibitUid, string animalUid = null, int slotIdx = 0);

	void ShowLevelSelectionModal(string exhibitUid, string levelUid = "");

	void ShowNoMoreWorkers(string buildingName);

	/// <summary>
	/// The callback is a delegate type declared on NotEnoughController, so the purchase result
	/// comes back through that type.
	/// </summary>
	void ShowNoMoreCurrencyModal(Price price, NotEnoughController.ResourcePurchasedCallback callback, string itemUid = "");

	void ShowExplorerVisitModal(ExplorerState explorerState);

	void ShowExplorerGiftsModal(PBGift gift);

	void ShowExplorerFavoritesModal(ExplorerState explorerState);

	void ShowSocialLoginModal();

	void ShowSocialSetupProfileModal();

	void ShowSocialInviteFriendsModal();

	void ShowSocialModal();

	void ShowSocialLeaderboardModal();

	void ShowDebugMapModal();

	void ShowLabMenu(Lab lab, string cameraUid = null);

	void ShowAchievementsModal(string achievementId = null);

	void ShowMarketModal();

	void ShowMarketCategoryModal(string categoryUid);

	void ShowAksFriendsModal();

	void ShowPremiumIAPModal(string source = "", string category = null);

	void ShowInboxModal();

	void ShowSocialGiftsModal(PBGift gift);

	void ShowLevelUpModal(PlayerLevelConfig playerLevelConfig, bool enqueue = true);

	void ShowGenericModal(string title, string message);

	/// <summary>
	/// The longer overload adds a result callback and button labels, and secondaryButtonText may be
	/// left out as null.
	/// </summary>
	void ShowGenericModal(string title, string message, GenericModalController.GenericModalResult callback, string mainButtonText, string secondaryButtonText = null);

	/// <summary>
	/// The two overloads build a dialog either from a Dialog plus building state or from text ids
	/// alone.
	/// </summary>
	void ShowDialogModal(Dialog dialog, IBuildingState buildingState, string NPCId);

	void ShowDialogModal(string titleId, string messageId, string NPCId, string buttonTextId);

	void ShowSettingsModal();

	void SetLabState(LabState labState);

	void ShowCameraUpgradeModal();

	/// <summary>
	/// Both confirmation callbacks default to null, so either may be left out.
	/// </summary>
	void ShowPremiumConfirmation(long price, PremiumConfirmationController.ConfirmCallback okCallback = null, PremiumConfirmationController.CancelCallback cancelCallback = null);

	void ShowNoMoreRollsModal(NotEnoughRollsController.ResourcePurchasedCallback callback, string itemUid = "");

	void ShowFeedbackModal();

	void ShowFriendsModal();

	void ShowAccountInfo();

	void ShowDailySnapModal(string source);

	void ShowFerrisWheelModal(bool forceReSpin = false);

	void ShowFerrisWheelModalDelayed();

	void ShowExhibitUpgradeModal(IBuildingState buildingState);

	void ShowLockBuildingModal(IBuildingState buildingState);

	void ShowEndOfGameModal(EndOfGameModalType type);
}
