/*
 * Debug row for one daily snap silhouette. Setup writes the entry's exhibit, animal, slot and
 * keyword fields into whichever text and toggle references are assigned. It loads either the slot
 * thumbnail, when no photo exists, or the taken photo, then shows one encounter id from the slot's
 * config. The toggle writes back to the entry's Unveiled flag.
 */
using System.Linq;
using MinoVo;
using PBConfig;
using PBGame;
using UnityEngine;
using UnityEngine.UI;

public class DailySnapSillhouetteDebug : MonoBehaviour {
	public AsyncRawImage SillhouetteRawImage;
	public Text ExhibitUidText;
	public Text AnimalUidText;
	public Text SlotIndexText;
	public Text KeywordLetterText;
	public Toggle UnveiledToggle;
	public Text EncounterIds;
	public Button AddPhotoButton;

	[HideInInspector]
	public PBDailySnapSil dailySnapSil;

	public void Setup() {
		if (ExhibitUidText != null) {
			ExhibitUidText.text = this.dailySnapSil.ExhibitUid;
		}

		if (AnimalUidText != null) {
			AnimalUidText.text = this.dailySnapSil.AnimalUid;
		}

		if (SlotIndexText != null) {
			SlotIndexText.text = this.dailySnapSil.SlotIndex.ToString();
		}

		if (KeywordLetterText != null) {
			KeywordLetterText.text = this.dailySnapSil.KeywordLetter.ToString();
		}

		if (UnveiledToggle != null) {
			UnveiledToggle.isOn = this.dailySnapSil.Unveiled;
		}

		if (SillhouetteRawImage != null) {
			if (this.dailySnapSil.Picture == null) {
				LoadThumbnailSil();
			} else {
				LoadPhoto();
			}
		}

		// Unlike the fields above, this part always runs: it needs EncounterIds assigned and a
		// slot config with a non-null encounter list, since First throws when none has one.
		int slotIndex = this.dailySnapSil.SlotIndex;

		CollectionConfig collectionConfig =
			Singleton<GeneralManager>.Instance.CollectionManager.GetCollectionConfig(this.dailySnapSil.ExhibitUid)[
				this.dailySnapSil.AnimalUid];
		string levelUid = collectionConfig.SlotLevelUids[slotIndex];

		var collectionSlots = Singleton<GeneralManager>.Instance.CollectionManager.GetSlots(collectionConfig);
		var snapSlots = collectionSlots[slotIndex];

		SlotConfig snapSlotConfig = snapSlots.First(x => x.encounter != null);

		// Random.Range with int arguments excludes the maximum, so any index from 0 to Count - 1
		// can be picked and the shown id can differ between Setup calls.
		string encounterId = snapSlotConfig.encounter[Random.Range(0, snapSlotConfig.encounter.Count)];

		EncounterIds.text = "[ " + encounterId + " ]";
	}

	private void LoadThumbnailSil() {
		CollectionConfig collectionConfig =
			Singleton<GeneralManager>.Instance.CollectionManager.GetCollectionConfig(this.dailySnapSil.ExhibitUid)[
				this.dailySnapSil.AnimalUid];

		// A slot index beyond the thumbnail list leaves the image empty.
		if (collectionConfig.SlotThumbnails.Count > this.dailySnapSil.SlotIndex) {
			SillhouetteRawImage.Load(collectionConfig.SlotThumbnails[this.dailySnapSil.SlotIndex]);
		}
	}

	private void LoadPhoto() {
		SillhouetteRawImage.LoadFile(this.dailySnapSil.Picture.Filename.GetPictureThumbnailPath());
	}

	public void OnUnveiledToggle(bool value) {
		// Reads the toggle instead of the value argument; both agree when the toggle itself raises
		// the call.
		this.dailySnapSil.Unveiled = UnveiledToggle.isOn;
	}
}
