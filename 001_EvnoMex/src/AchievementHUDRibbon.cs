/*
 * Shows a ribbon for the last achievement completed according to the AchievementManager, which
 * must be set through SetAchievementManager before Show runs. Show sets the localized name and
 * star count on the Animator and fires the slide-in trigger. TriggerStarAnimation reveals one
 * star, and TriggerEndOfAnimation hides the ribbon and raises OnAnimationEnded. The canShowRibbon
 * flag makes Show do nothing until TriggerEndOfAnimation has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementHUDRibbon : MonoBehaviour
{
	private const string ACHIEVEMENT_COMPLETED = "slide_in";
	private const string ACHIEVEMENT_STARS_NUM = "stars";
	
	public Animator[] starsAnim;
	
	public GameObject[] emptyStars;
	public GameObject[] fullStars;
	public LocalizedText achievementNameText;
	
	private Animator animator;
	private int numStars;
	private AchievementManager achievementManager;
	private bool canShowRibbon = true;
	
	public delegate void AnimationEnded();
	public event AnimationEnded OnAnimationEnded;
	
//-------------------------------------------------------------------------------------------------------------------//
		
	public void SetAchievementManager(AchievementManager manager)
	{
		achievementManager = manager;
	}
	
	void Awake()
	{
	}
	
	void Start ()
	{
	}
	
	void Update () 
	{	
	}
	
	void OnEnable()
	{
	}
	
	void OnDisable()
	{
	}
	
	void OnDestroy()
	{
	}
	
	public void Show()
	{	
		if(animator == null)
			animator = GetComponent<Animator>();
		
		string achievementCompleted = achievementManager.GetLastAchievementCompleted();
		if(achievementCompleted == null)
			return;
		
		PBConfig.AchievementConfig config = achievementManager.GetAchievementConfig(achievementCompleted);
		
		if(canShowRibbon && config != null)
		{
			gameObject.SetActive(true);
			canShowRibbon = false;
			
			// Clearing the last achievement means a later Show returns early until the manager
			// records a new one.
			achievementManager.ResetLastAchievement();

			achievementNameText.SetTextId(config.Name);
			
			numStars = achievementManager.GetNumberOfStarsForAchievement(achievementCompleted);
			animator.SetInteger(ACHIEVEMENT_STARS_NUM, numStars);
			animator.SetTrigger(ACHIEVEMENT_COMPLETED);
			
			for(int i=0; i<3; ++i)
			{
				fullStars[i].SetActive((i < numStars));
				// Slot numStars gets neither object; with numStars 1, slot 0 is full, slot 1 is
				// blank and slot 2 is empty.
				emptyStars[i].SetActive((i > numStars));
				starsAnim[i].enabled = false;
			}
		}
	}
	
	public void TriggerEndOfAnimation()
	{
		gameObject.SetActive(false);
		canShowRibbon = true;
		
		if(OnAnimationEnded != null)
			OnAnimationEnded();
	}
	
	public void TriggerStarAnimation()
	{
		// Indexes with numStars, so numStars must be below the array length; it fills the slot
		// Show left blank.
		starsAnim[numStars].enabled = true;
		starsAnim[numStars].Update(0f);
		fullStars[numStars].SetActive(true);
	}
}
