/*
 * One wheel slot: SetPrize stores a prize and fills the thumbnail from its category icon and the
 * label from its value, while IsWinner triggers the win animation and Reset snaps it back to Idle.
 */
using UnityEngine;
using UnityEngine.UI;
using FerrisWheel;
using PBConfig;

public class FerrisWheelPrize : MonoBehaviour {
	public Image thumbnail;
	public Text prizeText;
	public Text debugPrizeText;
	public Animator winAnimator;

	private Prize prize;
	private FerrisWheelManager manager;

	public void SetFerrisWheelManager(FerrisWheelManager manager)
	{
		this.manager = manager;
	}

	public void SetPrize(Prize prize, string debug = null)
	{
		this.prize = prize;
		UpdatePrize();
		debugPrizeText.text = string.Empty;
	}

	public void IsWinner()
	{
		winAnimator.SetTrigger("Winner");
	}

	public void Reset()
	{
		winAnimator.CrossFade("Idle", 0f);
		winAnimator.Update(0.1f);
	}

	private void UpdatePrize()
	{
		string categoryPath = FerrisWheelManager.GetIconForCategory(prize.Type);

		// A minilevel prize shows its level's localized name instead of a number.
		if(!prize.Type.Equals("minilevel"))
		{
			prizeText.text = prize.Value.ToString();
		}
		else
		{
			LevelConfig levelConfig = GeneralManager.Instance.GetLevelConfig(prize.Minilevel);
			prizeText.text = GeneralManager.Instance.LocalizationManager.getLocalizedText(levelConfig.Name);
		}

		thumbnail.sprite = Resources.Load<Sprite>(categoryPath);
	}
}
