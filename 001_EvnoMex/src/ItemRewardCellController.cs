/*
 * Shows one item reward and, on its first selection, rolls random rewards and reports them. Init
 * starts an async sprite load, which OnTextureLoaded applies, and sets the localized name. After
 * that, SelectItem acts only once, because the selected flag blocks any repeat until Init is
 * called again.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ItemRewardCellController : MonoBehaviour {

	public delegate void ItemSelected(PBConfig.ItemRewardConfig itemReward, int currencyAmount, int museumValue, int playerXp);
	public event ItemSelected OnItemSelected;

	public Animator animator;

	public Text prizeText;
	public LocalizedText nameText;

	public Image image;
	public Image rewardIcon;

	bool selected;
	private PBConfig.ItemRewardConfig itemRewardConfig;

	public void Init(PBConfig.ItemRewardConfig itemRewardConfig) {
		this.itemRewardConfig = itemRewardConfig;
		RemoteAssetLoader remoteAssetLoader = Singleton<GeneralManager>.Instance.GetComponent<RemoteAssetLoader>();
		remoteAssetLoader.LoadImageAsync<Sprite>(itemRewardConfig.Image, OnTextureLoaded, AssetDownloadManager.Priority.HIGHEST, null);

		nameText.SetTextId (itemRewardConfig.Name);
		selected = false;
	}

	public void SelectItem() {
		if (selected == false && this.itemRewardConfig != null) {
			selected = true;
			int currencyAmount = 0;
			int museumValue = 0;
			int playerXP = 0;

			string iconString = string.Empty;
			try {
				// Each config array holds a min and max pair. Integer Random.Range excludes the
				// max, so a pair of 10 and 20 yields 10 to 19, and equal values yield that value.
				currencyAmount = UnityEngine.Random.Range(this.itemRewardConfig.CurrencyAmount [0], this.itemRewardConfig.CurrencyAmount [1]);
				museumValue = UnityEngine.Random.Range(this.itemRewardConfig.MuseumValue[0], this.itemRewardConfig.MuseumValue[1]);
				playerXP = UnityEngine.Random.Range(this.itemRewardConfig.PlayerXP [0], this.itemRewardConfig.PlayerXP [1]);
				animator.SetTrigger ("doSpin");
				animator.SetBool ("CashMoney", this.itemRewardConfig.CurrencyType.Equals("regular"));

				iconString = MinoVo.Util.GetIconForCurrency(this.itemRewardConfig.CurrencyType);
				rewardIcon.sprite = Resources.Load<Sprite>(iconString);
			} finally {
				prizeText.text = "+" + currencyAmount.ToString ();
				OnItemSelected(this.itemRewardConfig, currencyAmount, museumValue, playerXP);	
			}
		}	
	}

	public void OnTextureLoaded(UnityEngine.Object sprite) {
		image.sprite = sprite as Sprite;
	}
}
