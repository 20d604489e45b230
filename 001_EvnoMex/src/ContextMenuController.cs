/*
 * Drives a pooled popup for one building. The manager hands it a BuildingState and later calls
 * Show, which reads the upgrade status, subscribes to the state's construction-finished event and
 * fills in the name, region image and progress views. While the popup is active, Update refreshes
 * the remaining time and progress, and it switches back to the normal view once construction
 * completes. Close undoes Show by restoring tooltips, hiding the object and unsubscribing, so each
 * Show needs a matching Close.
 */
using MinoVo;
using UnityEngine;
using UnityEngine.UI;

public class ContextMenuController : MonoBehaviour, IContextMenu, IContextMenuManagerRequired, IDialogModalManagerRequired
{
	public Text nameText;
	public Transform regionImageAnchor;
	
	public Button collectButton;
	public Button upgradeButton;
	public GameObject collectTextPanel;
	public Text collectText;
	
	public Text upgradeName;
	public Text upgradeRemainingTimeText;
	public Slider upgradeProgress;
	
	public GameObject normalView;
	public GameObject upgradingView;
	
	public Image blueRibbonLeft;
	public Image blueRibbonRight;
		
	protected IDialogModalManager dialogModalManager;
	private IContextMenuManager contextManager;
	
	private BuildingState buildingState;
	
	/// <summary>
	/// Time gathered since the last half-second refresh in Update.
	/// </summary>
	private float secondsCounter;
	private bool canCollect;
	
	/// <summary>
	/// True when the building reports no upgrade available. Show sets it, and subclasses read it to
	/// choose between an upgrade modal and the max-level message.
	/// </summary>
	protected bool maxLevelReached;
	private bool isUpgrading;
	
	// PRIVATE API
	
	void Start()
	{
		secondsCounter = 0.0f;
	}
	
	void OnDestroy()
	{
		this.dialogModalManager = null;
		this.contextManager = null;
		this.buildingState = null;
	}

	// PUBLIC API
	
	public virtual void Show()
	{
		if(collectText != null)
		{
			collectText.text = string.Empty;
		}

		isUpgrading = false;
		
		if(this.buildingState != null)
		{
			isUpgrading = this.buildingState.IsUnderConstructionOrUpgrading();
			// This handler is removed again in Close. Until then, OnConstructionFinished switches
			// the view back when the work ends.
			buildingState.OnConstructionFinished += OnConstructionFinished;
		}
		
		UpdateCollectAmount();
		
		canCollect = false;
		
		if(this.collectButton != null)
		{
			collectButton.interactable = canCollect;
			
			collectTextPanel.SetActive(canCollect);
			if(canCollect)
			{
			}
		}
		
		maxLevelReached = false;
		
		if(upgradeButton != null)
		{
			if(this.buildingState != null)
			{
				maxLevelReached = !this.buildingState.UpgradeAvailable;
			}
			
			// This only tints the button images. The button stays clickable, so OnUpgradeButton
			// can still show the max-level message.
			SetButtonState(upgradeButton, !maxLevelReached);
		}
		
		this.gameObject.SetActive(true);
		
		UpdateInProgress();

		UpdateRegionTitle();
	}
	
	public virtual void Close()
	{
		if(buildingState != null)
		{
			this.buildingState.EnableTooltips();
		}

		this.gameObject.SetActive(false);
		
		if(this.buildingState != null)
		{
			buildingState.OnConstructionFinished -= OnConstructionFinished;
		}
	}
	
	protected virtual void UpdateInProgress()
	{
		normalView.SetActive(!isUpgrading);
		upgradingView.SetActive(isUpgrading);
		
		if(isUpgrading)
		{
            if (upgradeName != null)
            {
                upgradeName.text = GeneralManager.Instance.LocalizationManager.getLocalizedText(buildingState.BuildingConfig.Name);
            }
			if(upgradeRemainingTimeText != null)
			{
				upgradeRemainingTimeText.text = Util.SecondsToStringFormat(buildingState.ConstructionRemainingTime(),
															   			   TimeStringFormatType.ALL,
															   			   3);
			}
			
			if(upgradeProgress != null)
			{
				upgradeProgress.value = buildingState.ConstructionPercentage();
			}
		}
		else if(nameText != null)
		{
			nameText.text = GeneralManager.Instance.LocalizationManager.getLocalizedText(buildingState.BuildingConfig.Name);

			if(blueRibbonLeft != null && blueRibbonRight != null)
			{
				// The ribbon width grows by 150 for every two characters of the localized name,
				// using integer division. A 10-letter name gives 5 * 150 = 750 and a width of
				// 1599.6, and an 11-letter name gives the same width.
				int letters                      = nameText.text.Length;
				Vector2 sizeDelta                = blueRibbonLeft.rectTransform.sizeDelta;
				
				int baseNumberLettersToSizeDelta = 150;
				
				int valueToAddToBaseRightSizeDelta	          = (letters / 2) * baseNumberLettersToSizeDelta;
				float newSizeDeltaXBaseRibbons	              = 849.6f + valueToAddToBaseRightSizeDelta;
				               
				// Both ribbons get the same x size. Each ribbon keeps the height from its current
				// sizeDelta.
				sizeDelta = blueRibbonLeft.rectTransform.sizeDelta;
	            sizeDelta.x = newSizeDeltaXBaseRibbons;
	            blueRibbonLeft.rectTransform.sizeDelta = sizeDelta;
					
				sizeDelta = blueRibbonRight.rectTransform.sizeDelta;
	            sizeDelta.x = newSizeDeltaXBaseRibbons;
	            blueRibbonRight.rectTransform.sizeDelta = sizeDelta;
			}
		}
	}
	
	void Update()
	{
		secondsCounter += Time.deltaTime;
		
		// The counter resets to zero instead of subtracting 0.5, so the refresh runs about twice a
		// second and any leftover time is dropped.
		if(secondsCounter > 0.5f)
		{
			secondsCounter = 0;
			
			if(isUpgrading)
			{
				if(upgradeRemainingTimeText != null)
				{
					upgradeRemainingTimeText.text = Util.SecondsToStringFormat(buildingState.ConstructionRemainingTime(),
							   											       TimeStringFormatType.ALL,
							   											       3);
				}
				
				if(upgradeProgress != null)
				{
					upgradeProgress.value = buildingState.ConstructionPercentage();
				}
				
				// When the work finishes, the upgrade button is grayed out and the view switches
				// back to normal. This is the same result OnConstructionFinished gives.
				if(buildingState.HasCompletedConstructionOrUpgrading())
				{
					isUpgrading = false;
					SetButtonState(upgradeButton, false);
					UpdateInProgress();
				}
			}
		}
	}
	
	public virtual void SetBuildingState(BuildingState buildingState)
	{
		this.buildingState = buildingState;
	}

	// METHODS from IDialogModalManagerRequired	
	
	public void SetDialogModalManager(IDialogModalManager manager)
	{
		this.dialogModalManager = manager;
	}
	
	// METHODS from IContextMenuManagerRequired
	
	public void SetContextMenuManager(IContextMenuManager contextManager)
	{
		this.contextManager = contextManager;
	}
	
	// UI BUTTON CALLBACKS
	
	public void OnCloseButton()
	{
		// Tooltips are restored here and again in Close, because the manager calls Close on its
		// current menu.
		this.buildingState.EnableTooltips();
		this.contextManager.CloseContextMenu();
	}
	
	public virtual void OnUpgradeButton()
	{
		OnCloseButton();
		
		// The menu is already closed before this early return, so it closes even when nothing else
		// happens.
		if(this.buildingState.HasCompletedConstructionOrUpgrading())
		{
			return;
		}	
		
		if(!maxLevelReached)
		{
			this.dialogModalManager.ShowLockBuildingModal(this.buildingState);
		}
		else
		{
            string message = string.Format(GeneralManager.Instance.LocalizationManager.getLocalizedText("FLEETING_MAX_LEVEL"),
                GeneralManager.Instance.LocalizationManager.getLocalizedText(buildingState.BuildingConfig.Name));
			NotificationCenter.TriggerOnFloatingText(message);
		}
	}
	
	public virtual void OnCollectButton()
	{
	}
	
	// PRIVATE API HELPERS
	
	private void UpdateCollectAmount()
	{
	}
	
	private void UpdateRegionTitle()
	{
		// Only the first child is replaced. Unity destroys it at the end of the frame, so for that
		// frame the old and new images both sit under the anchor.
		if(regionImageAnchor.childCount > 0)
		{
			Destroy(regionImageAnchor.GetChild(0).gameObject);
		}

		string uid = buildingState.GetRegionImage();
		GameObject regionPrefab = Resources.Load<GameObject>(uid);

		GameObject regionInstance = Instantiate(regionPrefab) as GameObject;
		regionInstance.transform.SetParent(regionImageAnchor, false);
	}

	private void OnConstructionFinished(IBuildingState buildingState)
	{
		isUpgrading = false;
		UpdateInProgress();
	}
	
	private void SetButtonState(Button button, bool enabled)
	{
		// Passing true includes inactive children, so hidden images are tinted as well.
		Image[] childs = button.GetComponentsInChildren<Image>(true);
		
		foreach(Image child in childs)
		{
			child.color = enabled ? Color.white : Color.gray;
		}
	}
}
