/*
 * Extends the building context menu for exhibits. It adds tour and gallery buttons and new-content
 * badges, and its upgrade path opens the exhibit upgrade modal instead of the lock modal.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExhibitContextMenu : ContextMenuController
{
	public Button tourButton;
	public Button galleriaButton;
	public Button itemsButton;
	
	public GameObject badges;
	public GameObject newBadge;
	public GameObject slotInBadge;
	
	private ExhibitState exhibit;
	private string galleryDefaultAnimal;
	
	// PUBLIC API
	
	public override void SetBuildingState(BuildingState buildingState)
	{
		base.SetBuildingState(buildingState);
		
		// The cast throws if the manager passes a state that is not an ExhibitState.
		exhibit = (ExhibitState)buildingState;
		
		SetupBadges();
	}
	
	public void OnStartTourButton()
	{
		this.dialogModalManager.ShowLevelSelectionModal(this.exhibit.BuildingConfig.Uid, string.Empty);
		OnCloseButton();
	}
	
	public void OnGalleriaButton()
	{
		// galleryDefaultAnimal is null until SetGalleryDefaultAnimal is called.
		this.dialogModalManager.ShowAlbumCollection(this.exhibit.BuildingConfig.Uid, this.galleryDefaultAnimal, 0);
		OnCloseButton();
	}
	
	public void OnItemsButton()
	{
	}
	
	public void SetGalleryDefaultAnimal(string animalUid)
	{
		this.galleryDefaultAnimal = animalUid;
	}
	
	// OVERRIDES DO ContextMenuController
	public override void OnUpgradeButton()
	{
		// Follows the base upgrade flow. It closes first and skips when the work has finished;
		// otherwise it picks the exhibit modal or the max-level text.
		OnCloseButton();
		
		if(this.exhibit.HasCompletedConstructionOrUpgrading())
		{
			return;
		}
		
		
		if(!maxLevelReached)
		{
			this.dialogModalManager.ShowExhibitUpgradeModal(this.exhibit);
		}
		else
		{
            string message = string.Format(GeneralManager.Instance.LocalizationManager.getLocalizedText("FLEETING_MAX_LEVEL"),
                GeneralManager.Instance.LocalizationManager.getLocalizedText(exhibit.BuildingConfig.Name));
			NotificationCenter.TriggerOnFloatingText(message);
		}
	}
	
	private void SetupBadges()
	{
		bool hasNewSlots = exhibit.HasUnlockedNewSlots();
		bool hasFilledPicture = exhibit.HasFillNewPictures();
		
		// At most one badge shows. New slots take priority, and the slot badge appears only for
		// filled pictures when there are no new slots.
		slotInBadge.SetActive(hasFilledPicture && !hasNewSlots);
		newBadge.SetActive(hasNewSlots);
	}
}
