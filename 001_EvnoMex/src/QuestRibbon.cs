/*
 * Quest ribbon that shows a complete or new badge based on quest manager state, and animates in
 * and out. The badge state is recomputed on Init, on Show, when a quest starts and when an
 * objective completes. Init must run before Show or destruction, since both use questManager, and
 * OnDestroy removes the handlers Init added. Hide stores a callback that OnOutroAnimEnd runs after
 * hiding both badges.
 */
using UnityEngine;
using PBConfig;

public class QuestRibbon : MonoBehaviour {
	public GameObject completeBadge;
	public GameObject newBadge;

	private QuestManager questManager;
	
	private System.Action endAnimCallback;
	
	private Animator anim;
	
	void Awake() {
		anim = gameObject.GetComponent<Animator>();
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnDestroy() {
		questManager.OnQuestStarted -= OnQuestStarted;
		questManager.OnObjectiveCompleted -= OnObjectiveCompleted;
	}
	
	public void Init(QuestManager questManager) {
		this.questManager = questManager;
		
		questManager.OnQuestStarted += OnQuestStarted;
		questManager.OnObjectiveCompleted += OnObjectiveCompleted;
		
		CheckQuestCompletion();
	}
	
	public void Show() {
		anim.enabled = true;
		
		// Both triggers are cleared first so a pending opposite trigger can't play after this one.
		ResetAnimatorTriggers();
		anim.SetTrigger("Intro");
		anim.Update(0f);
		
		UpdateBadgeState();
	}
	
	public void Hide(System.Action callback = null) {
		
		// A null callback leaves any earlier stored callback in place.
		if (callback != null) {
			endAnimCallback = callback;
		}
		
		anim.enabled = true;
		
		ResetAnimatorTriggers();
		anim.SetTrigger("Outro");
		anim.Update(0f);
	}
	
	public void OnOpenQuestList() {	
	}
	
	public void OnOutroAnimEnd() {
		// Badges are hidden on outro, and Show re-evaluates them through UpdateBadgeState.
		newBadge.SetActive(false);
		completeBadge.SetActive(false);
		
		if(endAnimCallback != null) {
			endAnimCallback();
			endAnimCallback = null;
		}
		
		HideAnimator();
	}
	
	public void OnIntroAnimEnd() {
		HideAnimator();
	}
	
	private void UpdateBadgeState() {
		// The two badges are exclusive: complete shows only with quests to claim and none recently
		// started, and new only in the reverse case. When both or neither condition holds, no
		// badge shows.
		completeBadge.SetActive(questManager.HasQuestsToClaim() && !questManager.HasRecentStartedQuests());
		newBadge.SetActive(!questManager.HasQuestsToClaim() && questManager.HasRecentStartedQuests());
	}
    
    private void HideAnimator() {
		ResetAnimatorTriggers();
		anim.enabled = false;
	}
    
   	private void ResetAnimatorTriggers() {
		anim.ResetTrigger("Intro");
		anim.ResetTrigger("Outro");
	}
	
	private void OnQuestStarted(QuestConfig quest, QuestObjectiveConfig objective) {
		UpdateBadgeState();
	}
	
	private void OnObjectiveCompleted(QuestObjectiveConfig objective, QuestObjectiveConfig nextObjective) {
		CheckQuestCompletion();
	}
	
	private void OnQuestClaimedReward(QuestConfig quest, QuestObjectiveConfig objective) {
		CheckQuestCompletion();
	}
	
	private void CheckQuestCompletion() {
		UpdateBadgeState();
	}
}
