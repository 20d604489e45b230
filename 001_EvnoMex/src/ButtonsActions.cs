using UnityEngine;

/// <summary>
/// Actions for some buttons. Usually used when processing is very simple,
/// </summary>
public class ButtonsActions : MonoBehaviour
{
    /// <summary>
    /// Starts base level after pressing "New game" button
    /// </summary>
    public void OnNewGameClicked()
    {
        // Each scene name must be in the build settings or loading fails.
        Application.LoadLevel("BaseLevel");
    }

    /// <summary>
    /// Starts options menu after pressing "Options" button
    /// </summary>
    public void OnOptionsClicked()
    {
        Application.LoadLevel("OptionsMenu");
    }

    /// <summary>
    /// Starts total results after pressing "Total Results" button
    /// </summary>
    public void OnAlbumClicked()
    {
        Application.LoadLevel("Results");
    }

    /// <summary>
    /// Starts museum menu after pressing "Museum" button
    /// </summary>
    public void OnMuseumClicked()
    {
        Application.LoadLevel("Museum");
    }

    /// <summary>
    /// Starts levels menu after pressing "Levels" button
    /// </summary>
    public void OnLevelsClicked()
    {
        Application.LoadLevel("Levels");
    }

    /// <summary>
    /// Starts rewards menu after pressing "Rewards" button
    /// </summary>
    public void OnRewardsClicked()
    {
        Application.LoadLevel("RewardItems");
    }
}
