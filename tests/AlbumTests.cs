using System.Collections.Generic;
using System.Linq;
using PBGame;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The album: the exhibit's new-picture tooltip opens its album (CollectionController) on the shipped
// config's Reef_Turtle page, the World save's exhibit; its scroll rects make the cells from the prefabs the scene names.
public class AlbumTests
{
	const string Exhibit = "ReefExhibit";

	[Fact]
	public void TheExhibitsTooltipOpensItsAlbumWithItsAnimalsAndTheSavedPictureInItsSlot()
	{
		using (GameBoot boot = new GameBoot()) {
			// The save's album: the turtle's slot holds a new picture, scored 10 (first mastery).
			WorldScene world = WorldTests.World(boot, save => {
				PBCollectionSlot slot = new PBCollectionSlot { State = (int)CollectionSlotState.FIRST_TIME_MASTERY, Mastery = 1,
					Picture = new PBPicture { MainAnimal = "Turtle", AverageScore = 10, Filename = "turtle.jpg" } };
				PBAnimalCollection turtle = new PBAnimalCollection { AnimalUid = "Turtle", State = (int)AnimalCollectionState.HAS_NEW, UsedSlots = 1,
					Slots = new Dictionary<int, PBCollectionSlot> { [0] = slot } };
				save.Museum.Collections = new Dictionary<string, PBCollection> { [Exhibit] = new PBCollection { CollectionData = new Dictionary<string, PBAnimalCollection> { ["Turtle"] = turtle } } };
				save.Museum.NumPicturesPerAnimal = new Dictionary<string, int> { ["Turtle"] = 1 };
			}, prefabs: w => {
				w.Prefab<CollectionAnimalCellController>("AnimalCell");
				w.Prefab<CollectionRequirementCellController>("PictureCell");
				w.Prefab<FloatingText2D>("FloatingText").gameObject.AddComponent<Text>();
				w.Prefab<MuseumTooltip>("Museum_Tooltip");
				CollectionController album = w.Dialogs.albumModalPrefab.GetComponent<CollectionController>();
				album.animalsLoopScrollRect.prefabSource.prefabName = "AnimalCell";
				album.animalPicturesLoopScrollRect.prefabSource.prefabName = "PictureCell";
			});
			world.RunFrames(3);
			ExhibitState exhibit = (ExhibitState)boot.Game.BuildingManager.GetBuildingState(Exhibit);
			MuseumTooltip tooltip = exhibit.GetCurrentTooltip().GetComponent<MuseumTooltip>();
			Assert.True(tooltip.galleryBadge.activeSelf);
			tooltip.OpenAlbumModal();
			world.RunFrames(10);

			CollectionController album = world.Museum.GetComponentInChildren<CollectionController>();
			Assert.False(world.Dialogs.GetComponentInChildren<MuseumHUD>(true).gameObject.activeSelf);
			CollectionAnimalCellController turtle = album.animalsLoopScrollRect.content.GetComponentsInChildren<CollectionAnimalCellController>().Single();
			Assert.Equal("Turtle", turtle.AnimalUid);
			Assert.Equal(("1", "1"), (turtle.completedSlotsCount.text, turtle.totalSlotsCount.text));
			Assert.True(turtle.selectionMark.activeSelf && turtle.badgeObject.activeSelf);
			CollectionRequirementCellController slot = album.animalPicturesLoopScrollRect.content.GetComponentsInChildren<CollectionRequirementCellController>().Single();
			Assert.False(slot.locked);
			Assert.True(slot.badgeObject.activeSelf && slot.masteryIcons[0].gameObject.activeSelf && !slot.masteryIcons[1].gameObject.activeSelf);
			Assert.Equal(1, boot.Player.Museum.GetTimesAlbumWasOpened(Exhibit));

			// Tapping the new picture's badge reveals it: the slot is seen, and the animal's badge goes.
			slot.Select();
			Assert.Equal((int)CollectionSlotState.CURRENT, boot.Game.CollectionManager.GetCollection(Exhibit).GetSlot("Turtle", 0).State);
			Assert.False(turtle.badgeObject.activeSelf);
			// The next tap opens the slot's detail, with the slot's title and description.
			slot.Select();
			Assert.True(album.detailPanel.gameObject.activeSelf);
			Assert.Equal(("Turtle 1", "Turtle 1 desc"), (album.detailPanel.title.text, album.detailPanel.description.text));
			world.NoErrors();
		}
	}

	[Fact]
	public void APictureThatCompletesAnAlbumRaisesTheMuseumValueByItsLevels()
	{
		using (GameBoot boot = new GameBoot()) {
			// The lion's second slot holds a picture; the first waits for a score of 9.
			WorldTests.World(boot, save => {
				PBAnimalCollection lion = new PBAnimalCollection { AnimalUid = "Lion", State = (int)AnimalCollectionState.HAS_NEW, UsedSlots = 1, Slots = new Dictionary<int, PBCollectionSlot> {
					[1] = new PBCollectionSlot { State = (int)CollectionSlotState.CURRENT, Picture = new PBPicture { MainAnimal = "Lion", AverageScore = 5, Filename = "lion5.jpg" } } } };
				save.Museum.Collections = new Dictionary<string, PBCollection> { ["SavannaExhibit"] = new PBCollection { CollectionData = new Dictionary<string, PBAnimalCollection> { ["Lion"] = lion } } };
				save.Museum.NumPicturesPerAnimal = new Dictionary<string, int> { ["Lion"] = 1 };
			});
			// The album's level gives 50 for the completed album.
			((PBConfig.LevelConfig)boot.Game.Config.Get<PBConfig.LevelConfig>()["Savanna_1"]).CollectionMuseumValue = 50;
			long value = boot.Player.Museum.Value;

			// A tour's picture, scored as the picture score window hands it on.
			PBPicture picture = new PBPicture { MainAnimal = "Lion", ExhibitUid = "SavannaExhibit", Level = "Savanna_1", AverageScore = 9, Filename = "lion9.jpg" };
			boot.Game.CollectionManager.OnPictureScored(new PictureScoreData { exhibitUid = "SavannaExhibit", levelUid = "Savanna_1", picture = picture, capture = new Capture() });
			Assert.True(boot.Game.CollectionManager.GetCollection("SavannaExhibit").IsCollectionCompleted());
			Assert.Equal(value + 50, boot.Player.Museum.Value);
		}
	}

	[Fact]
	public void APageWhoseOnlyUnlockedSlotIsHiddenShowsItsLockedSlots()
	{
		using (GameBoot boot = new GameBoot()) {
			Assert.True(boot.Start());
			// The lion's first slot is hidden until it holds a picture; its second is locked (five pictures).
			((PBConfig.CollectionConfig)boot.Game.Config.Get<PBConfig.CollectionConfig>()["Savanna_Lion"]).HiddenSlots[0] = true;
			boot.Game.CollectionManager.GetCollection("SavannaExhibit");
			Assert.Equal(new[] { 1 }, boot.Game.CollectionManager.GetVisibleSlots("SavannaExhibit", "Lion"));
		}
	}
}
