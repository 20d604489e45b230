using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The tutorial's speech box: the speaker's portrait, the text and a continue button. A message
/// stays up until the next one or Hide.
/// </summary>
public class TutorialMessageController : MonoBehaviour
{
	public Text messageText;
	public Button continueButton;
	/// <summary>
	/// One per speaker, each named by the speaker's id ("Captain", "Lou"...).
	/// </summary>
	public GameObject[] portraits;

	private bool continuePressed;

	void Awake()
	{
		continueButton.onClick.AddListener(() => continuePressed = true);
	}

	public void Show(string npc, string text)
	{
		foreach (GameObject portrait in portraits)
		{
			portrait.SetActive(portrait.name == npc);
		}
		messageText.text = text;
		continuePressed = false;
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Ends when the continue button is pressed after the last Show.
	/// </summary>
	public IEnumerator WaitForContinueCoroutine()
	{
		while (!continuePressed)
		{
			yield return null;
		}
	}
}
