/// <summary>
/// Reports visitor speech start and end to dialogEngine around the base Speak call. On selection it
/// only resets the bubble.
/// </summary>
public class VisitorsAI : NPCAI 
{	
	protected override void OnBubbleSpeechSelected()
	{
		bubbleSpeech.Reset();
	}

	public override void Speak(DialogStep step, int time) 
	{
		dialogEngine.VisitorDialogShown();
		base.Speak (step, time);
	}

	protected override void OnBubbleSpeechEnded()
	{
		dialogEngine.VisitorDialogEndShowing();
	}
}
