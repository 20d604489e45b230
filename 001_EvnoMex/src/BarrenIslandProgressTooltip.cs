/*
 * Shows an unlocking island's progress. Init must supply the island before the object is enabled,
 * because OnEnable and Start read it. The view refreshes on enable and then about once a second
 * from Update, showing progress, remaining time and the instant-finish price.
 */
using UnityEngine;
using UnityEngine.UI;
using MinoVo;
using LoadableMapTypes = MWCommon.Map.WorldMap.LoadableMapTypes;

public class BarrenIslandProgressTooltip : MonoBehaviour {
	public Slider progressBar;
	public Text timeLeftLabel;
	public Text instantFinishLabel;
	public Transform titleAnchor;
	
	private Island island;
	private float updateTime;
	private TimeManager timeManager;
	
	public void Init(Island island)
	{
		this.island = island;
	}
	
	void OnEnable()
	{
		UpdateView();
	}
	
	void Start()
	{
		LoadTitleImage();
	}
	
	void LoadTitleImage()
	{
		// The prefab name is built from the island uid plus a fixed suffix, e.g. uid 7 gives
		// SubmenuTitle_7_P.
		var titleName = string.Format("SubmenuTitle_{0}_{1}", island.GetUid(), "P");
		var titlePrefab = Resources.Load<GameObject>(titleName);
		var titleObj = Instantiate(titlePrefab) as GameObject;
		titleObj.transform.SetParent(titleAnchor, false);
	}
	
	void Update()
	{
		updateTime += Time.deltaTime;
		// update once a second
		if (updateTime > 1f)
		{
			UpdateView();
		}
	}
	
	void UpdateView()
	{
		updateTime = 0f;

		float totalTime = island.GetUnlockDuration();
		float remainingTime = island.GetUnlockRemainingTime();
		// Fraction elapsed, e.g. 100 s total with 25 s left gives 0.75.
		var progressValue = 1f - remainingTime / totalTime;
		// update progress bar
		progressBar.value = progressValue;
		// update time left label
		timeLeftLabel.text = Util.SecondsToStringFormat(remainingTime, TimeStringFormatType.ALL, 3);

		// update instant finish label
		long ifPrice = island.GetInstantFinishPrice();
		instantFinishLabel.text = (
			ifPrice > 0 ?
			Util.FormatCurrency(ifPrice) :
			Singleton<GeneralManager>.Instance.LocalizationManager.getLocalizedText("UPGRADE_FREE")
		);
	}
}
