/*
 * Builds a scrollable list of in-progress quest objectives as cells under scrollContent, opens the
 * quest detail view for a selected cell, and plays intro and outro animations on the panel. Init
 * must run before Show, because PopulateCells reads questManager, and the event subscriptions in
 * OnEnable are only made if Init ran before the object was enabled. Hide starts the outro, and
 * OnOutroAnimEnded clears the cells, runs the stored callback and deactivates the panel. While the
 * panel is enabled, a newly started quest inserts a single cell, and a take-me-there action raises
 * OnCloseList.
 */
using UnityEngine;
using System.Collections.Generic;
using PBConfig;

public class QuestListController : MonoBehaviour {
	
	public GameObject QuestCellPrefab;
	public GameObject scrollContent;
	private QuestManager questManager;
	private QuestController questController;
	
	private Animator anim;
	
	/// <summary>
	/// Stored by Hide, then invoked once and cleared in OnOutroAnimEnded; a Hide call with no
	/// callback keeps any earlier stored one.
	/// </summary>
	private System.Action endAnimCallback;
	
	public delegate void CloseList();
	public event CloseList OnCloseList;
	
	public void Show() {
		RefreshCells();
		
		if (anim == null) {
			anim = gameObject.GetComponent<Animator>();
		}
		
		gameObject.SetActive(true);
		anim.enabled = true;
		// Evaluating at zero elapsed time applies the animator's current state this frame.
		anim.Update(0f);
	}
	
	public void Hide(System.Action callback = null) {
		// When the panel is already inactive, nothing plays and the callback is neither stored nor
		// invoked.
		if (!gameObject.activeSelf) {
			return;
		}
		
		if (callback != null) {
			endAnimCallback = callback;
		}

		if (anim == null) {
			anim = gameObject.GetComponent<Animator>();
		}

		anim.enabled = true;
		anim.SetTrigger("Outro");
		
		if (questController != null) {
			questController.Close();
		}
	}
	
	public void OnIntroAnimEnded() {
		HideAnimator();
	}
	
	public void OnOutroAnimEnded() {
		// Cells are cleared before the callback runs, and deactivation comes last, which triggers
		// OnDisable and removes the subscriptions.
		ClearCells();

		if (endAnimCallback != null) {
			endAnimCallback();
			endAnimCallback = null;
		}
		
		HideAnimator();
		gameObject.SetActive(false);
	}
	
	public void Init(QuestController questController, QuestManager questManager) {
		this.questController = questController;
		this.questManager = questManager;	
	}

	/// <summary>
	/// If the object is enabled before Init has run, no handlers are added until the next enable.
	/// </summary>
	void OnEnable() {
		if (questController != null) {
			questController.OnTakeMeThereAction += OnHideList;
		}

		if (questManager != null) {
			questManager.OnQuestStarted += OnQuestStarted;
		}		
	}
	
	void OnDisable() {
		if (questController != null) {
			questController.OnTakeMeThereAction -= OnHideList;
		}
		
		if (questManager != null) {
			questManager.OnQuestStarted -= OnQuestStarted;
		}		
	}
	
	void OnDestroy() {
		QuestCellPrefab = null;
	}
	
	private void HideAnimator() {
		// Leftover triggers are cleared so they can't fire when the animator is re-enabled.
		anim.ResetTrigger("Intro");
		anim.ResetTrigger("Outro");		
		anim.enabled = false;
	}
	
	private void OnHideList() {
		if (OnCloseList != null) {
			OnCloseList();
		}
	}
	
	void RefreshCells() {
		ClearCells();
		PopulateCells();
	}
	
	void PopulateCells() {
		List<QuestObjectiveConfig> objectives = questManager.GetObjectivesInProgress();
		
		foreach(QuestObjectiveConfig objectiveConfig in objectives) {
				GameObject cell = CreateCell(objectiveConfig);
				cell.transform.SetParent(scrollContent.transform, false);
		}
	}
	
	GameObject CreateCell(QuestObjectiveConfig objectiveConfig) {
		GameObject cellObject = (GameObject) Instantiate(QuestCellPrefab, Vector3.zero, Quaternion.identity);
		
		QuestListCell cell = cellObject.GetComponent<QuestListCell>();
		// Selecting a cell routes to OnCellSelected, which opens the detail view for that
		// objective's quest.
		cell.OnQuestCellSelected += OnCellSelected;
		cell.Init(questManager, objectiveConfig);
		
		return cellObject;
	}
	
	private void OnCellSelected(QuestObjectiveConfig objectiveConfig) {
		// Looks up the parent quest by the objective's QuestId and passes both configs to
		// questController before showing it.
		QuestConfig questConfig = questManager.GetQuestConfig(objectiveConfig.QuestId);
		
		questController.SetQuestConfig(questConfig, objectiveConfig);
		questController.Show();
	}
	
	private void ClearCells() {
		foreach (Transform child in scrollContent.transform) {
			// Destroy is deferred until the end of the frame, so removing children while iterating
			// them is fine, and old cells stay present during the same frame.
			Destroy(child.gameObject);
		}
	}
	
	private void OnRewardCollected() {
	}
	
	private void OnObjectiveCompleted(QuestObjectiveConfig objective, QuestObjectiveConfig nextObjective) {
	}
	
	private void OnQuestStarted(QuestConfig questConfig, QuestObjectiveConfig objective) {
	
		// Finds the new objective's position in the in-progress list: if it is third in the list,
		// its cell moves to sibling index 2. If it is not found, no cell is added.
		List<QuestObjectiveConfig> objectives = questManager.GetObjectivesInProgress();
		
		int index = 0;
		foreach(QuestObjectiveConfig objectiveConfig in objectives) {
			if (objectiveConfig.Uid.Equals(objective.Uid)) {
				GameObject cell = CreateCell(objectiveConfig);
				cell.transform.SetParent(scrollContent.transform, false);
				cell.transform.SetSiblingIndex(index);
				break;
			}
			
			index++;
		}
	}
}
