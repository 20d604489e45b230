/*
 * Controls a popup with two choices: Continue only closes it, while Exit closes it and then fires
 * the level-ended notification. Closing resets Time.timeScale to 1 and deactivates the popup.
 */
using UnityEngine;

public class NoMorePicturesController : MonoBehaviour {
    private LevelSession levelSession;
    private FollowPath playerPath;

    void OnStart()
    {
        GameObject playerGO = GameObject.FindWithTag("Player");
        if (playerGO != null)
            playerPath = playerGO.GetComponent<FollowPath>();
    }

    void OnEnable()
    {
    }

    void OnDestroy()
    {
        playerPath = null;
        levelSession = null;
    }

    public void SetLevelSession(LevelSession levelSession)
    {
        this.levelSession = levelSession;
    }

    public void OnContinueClick()
    {
        Close();
    }

    public void OnExitClick()
    {
        Close();
        // The time scale is restored before the notification fires, so its handlers see normal
        // time.
        NotificationCenter.TriggerOnLevelEnded();
    }

    private void Close()
    {
        Time.timeScale = 1.0f;
        this.gameObject.SetActive(false);
    }
}
