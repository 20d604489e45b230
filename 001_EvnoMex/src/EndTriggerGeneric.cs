/*
 * Activates myGameObject when a player-tagged collider enters this trigger; armed never changes
 * here.
 */
using UnityEngine;

public class EndTriggerGeneric : MonoBehaviour {

    public GameObject myGameObject;
	bool armed = true;  
	void Start () {
	
	}
    void OnTriggerEnter(Collider actor)
    {
        if (actor.tag == "Player" && armed)
        {
			myGameObject.SetActive(true);
        }
    }
}
