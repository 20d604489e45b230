/*
 * Stops the vehicle's FollowPath while any animal is inside its trigger. Colliders resolve to
 * their root object, and roots tagged checkTag are tracked once each. When the last one leaves,
 * movement resumes after two seconds, but only if none has entered again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PausePlayerVehicle : MonoBehaviour {
	
	private List<GameObject> animalList;

	public string checkTag = "Animal";

	FollowPath followPath;

	void Start () {
		animalList = new List<GameObject>(); 
		followPath = gameObject.GetComponent<FollowPath>();
	}    
	
	void OnTriggerEnter(Collider other) {
        // Colliders without GetRootGameObject, or with no root, are ignored.
        GetRootGameObject rootGOController = other.GetComponent<GetRootGameObject>();
        if (rootGOController == null)
            return;
        GameObject goHit = rootGOController.RootGO;

        if (goHit == null)
            return;

        if( animalList == null )
        {
            return;
        }

		if (goHit.tag == checkTag && !animalList.Contains(goHit)) {      
			followPath.StopMovement();
			animalList.Add(goHit);
		}
	}   
	
	void OnTriggerExit(Collider other) {
        GetRootGameObject rootGOController = other.GetComponent<GetRootGameObject>();
        if (rootGOController == null)
            return;
        GameObject goGet = rootGOController.RootGO;

        if (goGet == null)
	        return;
        if (animalList == null)
        {
            return;
        }

        // Exits skip the tag check, because only roots already in the list matter.
        if (animalList.Contains(goGet)) {
			animalList.Remove(goGet);
			if( animalList.Count == 0 )
			{
                StartCoroutine(Wait(2f));
			}
		}
	}   

	IEnumerator Wait(float time)
	{
		yield return new WaitForSeconds(time);
		// Recheck, since an animal may have entered during the wait. Each time the list empties, a
		// separate coroutine starts.
		if( animalList.Count == 0 )
		{
			followPath.ResumeMovement();
		}
	}
}
