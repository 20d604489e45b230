/*
 * Animates a Text label from its current number toward newAmount over about counterUpdateTime
 * seconds, using the label text itself as the running value. Update starts the coroutine when
 * startCounting is set and the label differs from newAmount; OnFinishCounting fires when the time
 * runs out.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SimpleTicker : MonoBehaviour {
	public long baseAmount;
	public long newAmount;
	public bool startCounting;
	public Text currentAmountLabel;
	public float counterUpdateTime = 4f;
	public float updateTime = 0.25f;
	
	public delegate void FinishCounting();
	public FinishCounting OnFinishCounting;
	
	private bool countingDown = false;
	private float remainingTime = 0f;
	private bool updating = false;
	
	// Use this for initialization
	void OnEnable () {
		updating = false;
		currentAmountLabel.text = baseAmount.ToString();
	}
	
	
	public void SetupToCountingDown()
	{
		newAmount = 0;
		countingDown = true;
	}
	
	// Update is called once per frame
	void Update () {
		// The label must always parse as a number, with or without the leading "+" written by the
		// coroutine.
		long currentAmount = long.Parse(currentAmountLabel.text);
		if(startCounting && newAmount != currentAmount && !updating) 
			StartCounting ();
	}
	
	public void StartCounting()
	{
		updating = true;
		startCounting = true;
		StartCoroutine (UpdateAmount (newAmount));
	}

	IEnumerator UpdateAmount(long newAmount)
	{
		remainingTime = counterUpdateTime;

		long currentAmount = long.Parse(currentAmountLabel.text);
		bool spending = countingDown;

		while (remainingTime > 0)
		{
			remainingTime -= Time.deltaTime;
			currentAmount = long.Parse(currentAmountLabel.text);
			
			long difference = (newAmount - currentAmount);
			// With 1.0 s left and updateTime 0.25, updatesRemaining is 4, so a difference of 10
			// adds ceil(2.5) = 3 this frame; under 0.25 s left, the whole difference is added.
			long updatesRemaining = (long)Math.Floor(remainingTime / updateTime);
			
			long amountToAdd = (updatesRemaining <= 0 ? difference : (long)Math.Ceiling(difference / (double)updatesRemaining));
			// A zero step becomes ±1 so the count keeps moving, and the clamp below stops it from
			// passing the target.
			amountToAdd = amountToAdd == 0 ? (spending ? -1 : 1) : amountToAdd;

			currentAmount += amountToAdd;

			currentAmount = spending ? System.Math.Max(currentAmount, newAmount) : System.Math.Min(currentAmount, newAmount);

			currentAmountLabel.text = "+" + currentAmount.ToString();
			
			yield return null;
		}
		
		updating = false;
		if (OnFinishCounting != null)
		{
			OnFinishCounting();
		}
	}
}
