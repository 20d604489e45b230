/*
 * Fills the museum info bubble each time it is enabled, reading the player's museum and the
 * island, collection and NPC managers from GeneralManager. It shows the museum value, unlocked
 * over total islands, completed over total albums, visitor capacity, pictures at medal mastery and
 * three per-exhibit mastery rows. Each row pairs a localized island label with a collected over
 * available picture count.
 */
using UnityEngine;
using UnityEngine.UI;
	
public class MuseumValueInfoBubbleController : MonoBehaviour {

	public Text value;
	public Text unlockedIslands;
	public Text wayToGoText;
	public Text albumsCompletedText;
	public Text albumsCompletedCountText;
	public Text totalVisitorsText;
	public Text totalVisitorsCountText;

	public Text IslandMasteryText1;
	public Text IslandMasteryCountText1;
	public Text IslandMasteryText2;
	public Text IslandMasteryCountText2;
	public Text IslandMasteryText3;
	public Text IslandMasteryCountText3;
	public Text totalPictureMasteryText;
	public Text totalPictureMasteryCountText;

	IMuseum museum;
	IPlayer player;
	
	
	void OnEnable()
	{
		player = GeneralManager.Instance.Player;
		museum = player.Museum;
		// Right-aligned in 12 characters with group separators and no decimals, so 1234567 becomes
		// "   1,234,567" under a culture using commas.
		value.text = string.Format("{0,12:N0}",museum.Value);
		int totalIslands = GeneralManager.Instance.IslandManager.getTotalNumberOfIslands();
		unlockedIslands.text = museum.IslandsUnlocked.ToString() + "/" +totalIslands.ToString();

		int albumsTotal = GeneralManager.Instance.CollectionManager.GetNumberOfAlbums();
		int albumsCompleted = GeneralManager.Instance.CollectionManager.AlbumAnimalsCompleted();

		albumsCompletedCountText.text = albumsCompleted.ToString() + "/" + albumsTotal.ToString();
		totalVisitorsCountText.text = GeneralManager.Instance.NPCManager.GetMaxVisitorCapacity().ToString();
		ICollectionManager cm = GeneralManager.Instance.CollectionManager;
		IIslandManager im = GeneralManager.Instance.IslandManager;
		// These exhibit uids drive rows 1 to 3, and each is used both to find its island's name
		// and to count its pictures.
		string islandOne = "WildsExhibit";
		string islandTwo = "ArcticExhibit";
		string islandThree = "DinoExhibit";



		totalPictureMasteryCountText.text = GeneralManager.Instance.CollectionManager.TotalSlotsWithMinMastery(CollectionManager.MASTERY_MEDAL_LEVEL).ToString();
		IslandMasteryText1.text = GetMasteryText(islandOne,im);
		IslandMasteryText2.text = GetMasteryText(islandTwo,im);
		IslandMasteryText3.text = GetMasteryText(islandThree,im);
		
		IslandMasteryCountText1.text = GetMasteryCountText(islandOne,cm);
		IslandMasteryCountText2.text = GetMasteryCountText(islandTwo,cm);
		IslandMasteryCountText3.text = GetMasteryCountText(islandThree,cm);
	}

	string GetMasteryText(string exhibitUid, IIslandManager im)
	{
		string galleryPicText = GeneralManager.Instance.LocalizationManager.getLocalizedText("WORLDHUD_GALLERYPICS");
		// The island is the one holding the exhibit, and its Name serves as the localization key.
		string islandName = GeneralManager.Instance.LocalizationManager.getLocalizedText(im.getIslandWithThisExhibit(exhibitUid).Name);
		return string.Format("{0} {1}",islandName,galleryPicText);
	}

	string GetMasteryCountText(string exhibitUid, ICollectionManager cm)
	{
		// For example, 4 collected of 10 available gives "4/10".
		return string.Format("{0}/{1}",cm.NumOfPicturesPerRegion(exhibitUid),cm.NumAvailablePicturesPerRegion(exhibitUid));
	}
}
