/*
 * Each time the bubble is enabled, it refills its text from a localized format string with the
 * player's current social_keys wallet amount.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SocialKeysInfoBubbleController : MonoBehaviour
{
	public Text amountKeysText;

	private void OnEnable () 
	{
		IWalletManager walletManager = GeneralManager.Instance.Player.Wallet;
		string dialog = GeneralManager.Instance.LocalizationManager.getLocalizedText("WORLDHUD_KEYSDESC_AMOUNT");
		amountKeysText.text = String.Format(dialog, walletManager.GetAmount("social_keys"));
	}
}
