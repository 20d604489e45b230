/*
 * Shows the player's current level and XP bar fill, read from the GeneralManager singleton, and
 * drives the element's slide animations through Animator triggers. TriggerHUDSlideIn stores a
 * callback and fires "SlideIn"; the callback runs only when TriggerOnSlideInFinish is called.
 * StartCounting waits two seconds, then fires "SlideOut".
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using PBAvatar;
using PBAvatar.Customization;
using PBPurchase;
using PBShopping;

public class PlayerLevelHUDElement : MonoBehaviour 
{
	public Image playerXPBar;
	public Text levelText;
	
	private Animator animator;
	private System.Action callback;
	private IPlayer player;
	private IPlayerManager playerManager;
	private IMuseum museum;
	private IWalletManager walletManager;
	
	// Use this for initialization
	void Start () 
	{
		animator = gameObject.GetComponent<Animator>();
	}
	
	void OnEnable()
	{
		
	}

	public void SetPlayerChanges(int levelUp, float diff)
	{
		player = Singleton <GeneralManager>.Instance.Player;
		playerManager = Singleton <GeneralManager>.Instance.PlayerManager;
		
		levelText.text = player.CurrentLevel.ToString();
		playerXPBar.fillAmount = playerManager.XPProgress();
	}
	
	public void IncreaseXP(long amount)
	{
		
		StartCounting();
	}
	
	public void TriggerHUDSlideIn(System.Action callback)
	{
		this.callback = callback;
		// The animator is fetched in Start, so a call before Start skips the trigger, but the
		// callback is still kept for TriggerOnSlideInFinish.
		if (animator != null)
		{
			animator.SetTrigger("SlideIn");
		}
	}
	
	public void TriggerOnSlideInFinish()
	{
		if (callback != null)
		{
			callback();
		}
	}
	
	public void StartCounting()
	{
		StartCoroutine(UpdateAmount());
	}
	
	/// <summary>
	/// The two-second wait is the time the element stays on screen before sliding out.
	/// </summary>
	IEnumerator UpdateAmount()
	{
		yield return new WaitForSeconds(2);
		if (animator != null)
		{
			animator.SetTrigger("SlideOut");
		}
	}
}
