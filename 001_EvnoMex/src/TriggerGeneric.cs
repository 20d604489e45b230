/*
 * Logs a message each time a player-tagged collider enters this trigger.
 */
using UnityEngine;

public class TriggerGeneric : MonoBehaviour {
	
    void OnTriggerEnter(Collider actor)
    {
        if (actor.tag == "Player")
            Debug.Log("TRIGGERED");
    }
}
