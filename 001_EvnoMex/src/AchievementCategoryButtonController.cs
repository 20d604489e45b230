using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Controller for the category button
/// </summary>
public class AchievementCategoryButtonController : MonoBehaviour {

    // Reference to the achievements menu
    private AchievementsMenuController amc;

    // The category code
    public String category;

    // The image
    public Image icon;

    // Sprite when selected
    public Sprite selectedIcon;

    // Sprite when not selected
	public Sprite unSelectedIcon;

    /// <summary>
    /// Sets a reference to the achievements menu
    /// </summary>
    /// <param name="value">The amc</param>
    public void SetAchievementsMenuController(AchievementsMenuController value) {   
        // Must be called before SetCategoryInPanel, which uses this reference without a null
        // check.
        amc = value;
    }
    
    /// <summary>
    /// Sets the category in the panel
    /// </summary>
    public void SetCategoryInPanel() {
        // The menu is asked to show this button's category.
        amc.UpdateScreen(category);
    }

    /// <summary>
    /// Sets the button activated or not
    /// </summary>
    /// <param name="value">True if should be avaible</param>
    public void SetActivated(bool value) {
        // Enables or disables this button
        gameObject.GetComponent<Button>().interactable = value;
        
        // Updates the icon image
        icon.sprite = value ? unSelectedIcon : selectedIcon;
    }
}
