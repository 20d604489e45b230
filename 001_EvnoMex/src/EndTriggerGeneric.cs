using UnityEngine;

public class EndTriggerGeneric : MonoBehaviour {

    public GameObject myGameObject;
	bool flag = true;  
	void Start () {
	
	}
    void OnTriggerEnter(Collider actor)
    {
        // Repeated entries just re-activate an already active object.
        if (actor.tag == "Player" && flag)
        {
			myGameObject.SetActive(true);
        }
    }
}
