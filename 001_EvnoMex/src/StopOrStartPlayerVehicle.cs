/*
 * Fetches the player's FollowPath at Start and lets events stop or resume its movement.
 */
using UnityEngine;

public class StopOrStartPlayerVehicle : MonoBehaviour
{
    private FollowPath followPath;
    private GameObject player;

    void Start()
    {
        // Assumes the main camera sits two levels below the player root.
        player = Camera.main.gameObject.transform.parent.parent.gameObject;
        followPath = player.GetComponent<FollowPath>();
    }

    public void StopVehicle()
    {
        followPath.StopMovement();
    }

    public void StartVehicle()
    {
        followPath.ResumeMovement();
    }
}
