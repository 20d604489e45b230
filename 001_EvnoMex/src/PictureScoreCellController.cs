/*
 * A score cell whose Select raises OnSelectScore with its dialog category and the score label's
 * current text, when there is a subscriber.
 */
using UnityEngine;
using UnityEngine.UI;

using PBConfig;

public class PictureScoreCellController : MonoBehaviour
{
	public DialogCategory dialogCategory;
	public LocalizedText title;
	public Text score;

    public delegate void SelectScore(DialogCategory dialogCategory, string score);
    public event SelectScore OnSelectScore;

	public void Select()
	{
		Debug.Log("Select");
		if(OnSelectScore != null)
			OnSelectScore(dialogCategory, score.text);
	}
}
