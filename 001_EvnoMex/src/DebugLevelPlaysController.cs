/*
 * Shows and adjusts the play count for one exhibit and level set in the inspector. Start loads the
 * count from debugController, and the increment and decrement handlers change it there and display
 * the returned value.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugLevelPlaysController : MonoBehaviour
{
    public string exhibit;
    public string level;
    public Text playsLabel;

    public DebugController debugController;

    private void Start()
    {
        var plays = debugController.GetNumPlaysPerLevel(exhibit, level);
        playsLabel.text = plays.ToString();
    }

    public void IncLevelPlays()
    {
        var value = debugController.IncLevelPlays(exhibit, level);
        playsLabel.text = value.ToString();
    }

    public void DecLevelPlays()
    {
        var value = debugController.DecLevelPlays(exhibit, level);
        playsLabel.text = value.ToString();
    }
}
