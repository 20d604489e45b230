/*
 * Shows one reward: it clears the async icon, loads the icon for the given currency and sets the
 * amount text.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardItem : MonoBehaviour 
{
	public AsyncImage asyncIcon;
	public Text amountText;

	public void SetCurrency(string currency, string amount)
	{
        asyncIcon.Clear();
        asyncIcon.Load(MinoVo.Util.GetIconForCurrency(currency));
        amountText.text = amount;
	}
}
