public interface IExpressions
{

	//To be used with debug visitors only!!!
	void Speak (DialogCategory dialogCategory, int time);

	void Speak (DialogStep step, int time);

	void Speak (string text, int time);

	/// <summary>
	/// Every overload takes the same int time argument.
	/// </summary>
	void ShowIcon (string icon, int time);

	bool IsShowingBubbleSpeech();

	void SetBubbleSpeechVisibility (bool visible);

}
