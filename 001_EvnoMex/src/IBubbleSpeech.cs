/// <summary>
/// Shows text or an icon for an integer time, raises selected and ended events, and supports reset,
/// visibility and activity checks.
/// </summary>
public interface IBubbleSpeech
{
	event BubbleSpeechSelected OnBubbleSpeechSelected;

	event BubbleSpeechEnded OnBubbleSpeechEnded;

	void ShowText(string text, int time);

	void ShowIcon(string icon, int time);

	void Reset();

	void SetVisibility(bool visible);

	bool IsActive();

	void SetWorldmapControls(WorldmapControls cameraController);
}
