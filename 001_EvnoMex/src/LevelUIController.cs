/*
 * Links the in-level HUD to game events. Awake subscribes to static TakeShot, NotificationCenter
 * and HudActions events, and OnDestroy removes the same handlers so the static events drop this
 * object. The handlers show the picture preview, pause with timeScale 0 to show a no-pictures or
 * film-roll dialog, and set Animator bools for the intro, letterbox and iris wipe.
 * AnimationOutroEnd ends the session and loads the PictureSelection scene.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class LevelUIController : MonoBehaviour {

	public HudActions HUD;
	public GameObject picturePreview;
	public GameObject debugWindow;
	public PauseMenuController pauseMenu;
	public GameObject oldNoMorePictures;
	public GameObject noMorePictures;
	public MiniRollsController miniRollsController;

	private PreviewController preview;
	private LevelSession levelSession;
	private bool disableRunOutOfPicturesDialog;
	private bool hasThrownBalls = false;
	/// <summary>
	/// Stays true when no config exists. It is cleared after the film-roll window is shown once.
	/// </summary>
	private bool miniRollsModalEnabled = true;

	private void Awake () {
		// Both no-pictures dialogs get this scene's level session.
		levelSession = FindObjectOfType<LevelSession>();
		TakeShot.OnPictureTaken += OnPictureTaken;
		TakeShot.OnRunOutOfPictures += OnRunOutOfPictures;
		TakeShot.OnNoRollsPictureTaken += OnNoRollsPictureTaken;
		NotificationCenter.OnLevelEnded += OnEndLevel;
		NotificationCenter.OnLevelLetterBox += ShowLetterbox;
		HudActions.OnThrowItem += OnThrowBallClicked;

		IConfig config = GeneralManager.Instance.Config;
		if (config != null) {
			IDictionary ci = config.Get<PBConfig.MuseumConfig>();
			// Expects a "Museum" entry; the as cast yields null if the entry has another type.
			PBConfig.MuseumConfig m = ci["Museum"] as PBConfig.MuseumConfig;

			IPlayerManager playerManager = GeneralManager.Instance.PlayerManager;
			// The film-roll window is offered when the config sells rolls and its Lua predicate
			// passes; otherwise running out of pictures shows the old dialog.
			miniRollsModalEnabled = m.EnableMiniRollsSell && GeneralManager.Instance.LuaManager.CachedEvaluateExpression(m.MiniRollsEnablePredicate);

		}
		NoMorePicturesController c = noMorePictures.GetComponent<NoMorePicturesController>();
		c.SetLevelSession(levelSession);

		c = oldNoMorePictures.GetComponent<NoMorePicturesController>();
		c.SetLevelSession(levelSession);
	}

	/// <summary>
	/// The intro bool is set one frame after the preview, HUD and film-roll wiring.
	/// </summary>
	private IEnumerator Start () {
		preview = picturePreview.GetComponent<PreviewController>();
		HUD.SetLevelUIController(this);
		miniRollsController.SetTakeShot(HUD.TakeShot);
		miniRollsController.SetLevelSession(levelSession);
		yield return null;
		GetComponent<Animator>().SetBool("intro", true);
	}

	public void ShowDebugModal () {
		if (!debugWindow.activeSelf) {
			debugWindow.SetActive(true);
		}
	}

	public void OnPictureTaken (Texture picture) {
		preview.SetPicture(picture);
		preview.Show();
	}

	public void Pause () {
		pauseMenu.Show();
	}

	private void OnDestroy () {
		TakeShot.OnPictureTaken -= OnPictureTaken;
		TakeShot.OnRunOutOfPictures -= OnRunOutOfPictures;
		TakeShot.OnNoRollsPictureTaken -= OnNoRollsPictureTaken;
		NotificationCenter.OnLevelEnded -= OnEndLevel;
		NotificationCenter.OnLevelLetterBox -= ShowLetterbox;
		HudActions.OnThrowItem -= OnThrowBallClicked;
	}

	public void ShowLetterbox() {
		GetComponent<Animator>().SetBool("letterbox", true);
	}

	private void OnEndLevel () {
		GetComponent<Animator>().SetBool("iriswipe", true);
	}

	/// <summary>
	/// Order: end the session, disable the main camera and HUD, then load PictureSelection through
	/// its loading level. The loader is enabled only when loading ends.
	/// </summary>
	public void AnimationOutroEnd () {
		levelSession.EndLevel();
		Camera.main.gameObject.SetActive(false);
		HUD.gameObject.SetActive(false);

		LevelLoaderConfig config = GeneralManager.Instance.LoadLevel("PictureSelection","PictureSelectionLoadingLevel");
		config.OnLoadingEnd += StartLoader;
	}

	/// <summary>
	/// Freezes scaled time and shows the film-roll window at most once per level. After that,
	/// running out of pictures falls back to the old dialog.
	/// </summary>
	private void OnNoRollsPictureTaken () {
		if (miniRollsModalEnabled) {
			Time.timeScale = 0;
			miniRollsController.gameObject.SetActive(true);
			miniRollsModalEnabled = false;
		}
	}

	/// <summary>
	/// Sets timeScale to 0 before opening a dialog. When miniRollsModalEnabled is already false,
	/// for example after the film-roll window has been shown, the old dialog opens.
	/// </summary>
	private void OnRunOutOfPictures () {
		if (!disableRunOutOfPicturesDialog) {
			Time.timeScale = 0;
			if (miniRollsModalEnabled) {
				noMorePictures.SetActive(true);
			} else {
				oldNoMorePictures.SetActive(true);
			}
		}
	}

	private void StartLoader (LevelLoaderConfig loader) {
		loader.EnableLoader();
	}

	/// <summary>
	/// From then on, running out of pictures neither pauses nor shows a dialog.
	/// </summary>
	public void DisableRunOutOfPicturesDialog () {
		disableRunOutOfPicturesDialog = true;
	}

	public void OnThrowBallClicked(string ballId) {
		hasThrownBalls = true;
	}
}
