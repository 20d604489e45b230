/*
 * Holds back the base loader's finish until a NotificationCenter OnLoaderDone event arrives. Awake
 * subscribes and clears the flag, the event handler sets it, and LoadingFinished starts a
 * coroutine that polls the flag before calling the base LoadingFinished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PictureSelectionLevelLoader : LevelLoader {

	public Animator captainAnimator;

	private bool miniLevelDestroyed;

	public override void Awake () {
		base.Awake();

		NotificationCenter.OnLoaderDone += OnLoaderDone;

		this.miniLevelDestroyed = false;
	}

	public override void OnDestroy() {
		base.OnDestroy();

		NotificationCenter.OnLoaderDone -= OnLoaderDone;
	}
	
	protected override void LoadingStarted() {

	}
	
	protected override void LoadingFinished () {
		StartCoroutine (WaitOutroAnim ());
	}
	
	IEnumerator WaitOutroAnim() {
		// The flag is checked once a second, so the finish can lag the event by up to a second.
		while (!this.miniLevelDestroyed) {
			yield return new WaitForSeconds(1);
		}
		base.LoadingFinished();
	}
	
	void  OnLoaderDone() {
		this.miniLevelDestroyed = true;
	}
	
}
