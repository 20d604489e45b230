/*
 * Turns three parameterless method calls into C# events; each method raises its event only when a
 * handler is attached, so calls with no subscribers do nothing.
 */
using UnityEngine;

public class FerrisWheelEvents : MonoBehaviour {

	public delegate void SpinFinished();
	public event SpinFinished OnSpinFinished;

	public delegate void LoopStarted();
	public event LoopStarted OnLoopStarted;

	public delegate void PrizeRevealed();
	public event PrizeRevealed OnPrizeRevealed;

	public void OnSpinAnimationEnd()
	{
		if(OnSpinFinished != null) 
			OnSpinFinished();
	}

	public void OnStartLooping()
	{
		if(OnLoopStarted != null)
			OnLoopStarted();
	}

	public void OnPrizeRevealing()
	{
		if(OnPrizeRevealed != null)
			OnPrizeRevealed();
	}

}
