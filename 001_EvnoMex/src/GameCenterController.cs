/*
 * Stores the player passed to SetPlayer and, once authentication succeeds, copies the local user's
 * name and id onto that player.
 */
using UnityEngine;
using PBGame;

public class GameCenterController: MonoBehaviour, IPlayerRequired
{
    private IPlayer player;

    public GameCenterController() {}

    public void SetPlayer(IPlayer player) {
        this.player = player;
    }

    private void Awake()
    { 

    }

    public void Login() {
    }

    private void OnGCAuthenticated(bool isLoggedIn)
    {
        // SetPlayer must run first, because this writes to player; a failed login leaves the
        // player unchanged.
        if (isLoggedIn)
        {
            player.GCName = Social.localUser.userName;
            player.GameCenterId = Social.localUser.id;
        }
    }

}
