using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One currency of an upgrade price: its icon and amount, red while the player has too little,
/// with what the missing part costs in premium.
/// </summary>
public class UpgradePriceCellController : MonoBehaviour
{
	public Image icon;
	public Text amountText;
	public Text premiumCostText;

	public void Init(string currency, long requiredAmount, long currentAmount, long missingPremiumCost)
	{
		icon.sprite = Resources.Load<Sprite>(MinoVo.Util.GetIconForCurrency(currency));
		amountText.text = MinoVo.Util.FormatCurrency(requiredAmount);
		bool missing = currentAmount < requiredAmount;
		amountText.color = missing ? Color.red : Color.white;
		premiumCostText.text = missing ? MinoVo.Util.FormatCurrency(missingPremiumCost) : string.Empty;
	}
}
