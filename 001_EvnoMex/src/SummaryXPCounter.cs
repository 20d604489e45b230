/*
 * Counts an XP amount up from zero on a SimpleTicker: OnEnable resets the ticker base to 0, and
 * TriggerHUDSlideIn or StartCounting hands amount to the ticker and starts it.
 */
using UnityEngine;
using PBAvatar;
using Game;
using PBAvatar.Customization;
using PBPurchase;
using PBShopping;

public class SummaryXPCounter : MonoBehaviour 
{
	public PlayerLevelHUDElement hudElement;
	public SimpleTicker ticker;
	public long amount;
	
	// Use this for initialization
	void OnEnable () 
	{
		// Get the starting currency amount
		ticker.baseAmount = 0;
	}
	
	public void SetPlayerChanges(int levelUp, float diff)
	{
	}

	public void TriggerHUDSlideIn()
	{
		StartCounting();
	}
	
	public void StartCounting()
	{
		ticker.newAmount = amount;
		ticker.StartCounting();
	}
}
