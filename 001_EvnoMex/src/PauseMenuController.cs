/*
 * Pause window that freezes scaled game time while shown and restores normal speed when closed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenuController : WindowController {
	public GameObject retryButton;
	public GameObject continueButton;
	public GameObject exitTourButton;
	
	private void Awake() {
		
	}
	
	private void Pause(){
		// A timeScale of 0 stops Time.deltaTime-based motion and physics; unscaled time keeps
		// running.
		Time.timeScale = 0;
	}

	private void UnPause(){
		Time.timeScale = 1;
	}
	
	public override void OnClose() {
		UnPause();
	}
	
	public override void OnShow() {
		Pause();
	}
	
	public void Quit() {
		Close();
		Singleton<GeneralManager>.Instance.LoadWorldmap();
	}
	
	public void Retry() {
		Close();
		Singleton<GeneralManager>.Instance.RetryLevel();
	}
}
