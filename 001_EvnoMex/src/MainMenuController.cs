/*
 * Runs a main menu window whose buttons reveal one by one each time it is enabled. Each handler
 * opens a modal or goes to a place, and most then close the menu.
 */
using System.Collections;
using UnityEngine;

public class MainMenuController : WindowController {

	public GameObject buttonsContainer;

	public float initialCellDisplayDelay = 0.1f;
	public float cellDisplayDelay = 0.02f;

	private GeneralManager generalManager;

	void Awake () {
		generalManager = GeneralManager.Instance;
	}

	public override void OnShow () {}

	/// <summary>
	/// Hides every button first, so the coroutine can reveal them in order.
	/// </summary>
	void OnEnable () {
		foreach (Transform g in buttonsContainer.transform) {
			g.gameObject.SetActive(false);
		}
		StartCoroutine(ShowButtonsCoroutine());
	}

	/// <summary>
	/// With the defaults and five buttons, the first appears at 0.1 s and the last at 0.1 + 4 ×
	/// 0.02 = 0.18 s. WaitForSeconds uses scaled time, so a timeScale of 0 holds the reveal.
	/// </summary>
	public IEnumerator ShowButtonsCoroutine() {
		yield return new WaitForSeconds(initialCellDisplayDelay);

		foreach (Transform element in buttonsContainer.transform) {
			element.gameObject.SetActive(true);
			yield return new WaitForSeconds(cellDisplayDelay);
        }
	}

	public void ShowIAPPremium () {
		dialogModalManager.ShowPremiumIAPModal("MainMenu", null);
		Close();
	}

	public void ShowMarket () {
		dialogModalManager.ShowMarketModal();
		Close();
	}

	public void ShowFriends () {
		generalManager.TakeMeThere.GoTo("ExplorerBuilding", TakeMeThere.FRIENDS_ACTION);
		Close();
	}

	public void ShowExhibit () {}

	public void ShowCharacters () {}

	public void ShowEvents () {}

	public void ShowAchievements () {
		dialogModalManager.ShowAchievementsModal(null);
		Close();
	}

	public void ShowFavoritePictures () {}

	/// <summary>
	/// This handler leaves the menu open behind the settings modal.
	/// </summary>
	public void ShowSettings () {
		dialogModalManager.ShowSettingsModal();
	}

	public void ShowLabModal () {
		dialogModalManager.ShowCameraUpgradeModal();
		Close();
	}
}
