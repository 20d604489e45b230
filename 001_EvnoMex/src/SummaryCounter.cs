using UnityEngine;

public class SummaryCounter : MonoBehaviour 
{
	public CurrencyHUDElement hudElement;
	public SimpleTicker ticker;
	public long amount;

	// Use this for initialization
	void OnEnable () 
	{
		// Get the starting currency amount
		ticker.baseAmount = 0;
	}
	
	public void TriggerHUDSlideIn()
	{
		StartCounting();
	}

	public void StartCounting()
	{
		// newAmount is set before counting starts because the coroutine reads it when it begins.
		ticker.newAmount = amount;
		ticker.StartCounting();
	}
}
