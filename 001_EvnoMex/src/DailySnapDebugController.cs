/*
 * Debug panel that lists the player's daily snap silhouettes in three scroll lists: current,
 * available and used. Each refresh, on enable or after a day reset, destroys a list's rows and
 * builds one prefab row per entry, handing the row its entry before calling Setup.
 */
using System.Collections.Generic;
using MinoVo;
using PBGame;
using UnityEngine;
using UnityEngine.UI;

public class DailySnapDebugController : MonoBehaviour {
	public ScrollRect AvailableSils;
	public ScrollRect CurrentSils;
	public ScrollRect UsedSils;
	public GameObject DailySnapSillhouetteDebug_Prefab;

	[HideInInspector]
	public PBDailySnap dailySnap;

	private void Awake() {
		dailySnap = Singleton<GeneralManager>.Instance.Player.DailySnap;
	}

	private void OnEnable() {
		UpdateSils();
	}

	private void UpdateSils() {
		UpdateSils(CurrentSils, SilsBucket.Current);
		UpdateSils(AvailableSils, SilsBucket.Available);
		UpdateSils(UsedSils, SilsBucket.Used);
	}

	private void UpdateSils(ScrollRect sils, SilsBucket bucket) {
		// Unity defers Destroy to the end of the frame, so the old rows still sit in content while
		// the new ones are added.
		foreach (Transform child in sils.content.transform) {
			Destroy(child.gameObject);
		}

		List<PBDailySnapSil> silsBucket = GetSilsBucketItems(bucket);

		foreach (PBDailySnapSil dailySnapSil in silsBucket) {
			GameObject snapSilPanel = Instantiate(DailySnapSillhouetteDebug_Prefab) as GameObject;
			DailySnapSillhouetteDebug sil = snapSilPanel.GetComponent<DailySnapSillhouetteDebug>();
			snapSilPanel.transform.SetParent(sils.content.transform);
			// Fix the scaling issue after setting parent
			snapSilPanel.transform.localScale = Vector2.one;

			sil.dailySnapSil = dailySnapSil;
			// Setup reads dailySnapSil, so it must be assigned first.
			sil.Setup();
		}
	}

	/// <summary>
	/// The reset runs through DailySnapManager, then all three lists are rebuilt from dailySnap.
	/// </summary>
	public void OnResetDayButton() {
		Singleton<GeneralManager>.Instance.DailySnapManager.ResetDailySnap();
		UpdateSils();
	}

	private List<PBDailySnapSil> GetSilsBucketItems(SilsBucket bucket) {
		switch (bucket) {
			case SilsBucket.Available:
				return this.dailySnap.SilsAvailable;

			case SilsBucket.Current:
				return this.dailySnap.CurrentSils;

			case SilsBucket.Used:
				return this.dailySnap.SilsUsed;
		}

		return null;
	}

	private enum SilsBucket {
		Available,
		Current,
		Used
	}
}
