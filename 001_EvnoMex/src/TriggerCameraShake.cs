/*
 * When a collider tagged `Player` enters this trigger, adds a `CameraShake` set to `ShakeTime` to
 * it, unless it already has one.
 */
using UnityEngine;

public class TriggerCameraShake : MonoBehaviour {

	CameraShake cameraShake;
	public float ShakeTime = 3.0f;

	void OnTriggerEnter(Collider actor) {

		if(actor.tag == "Player") {

			if(actor.GetComponent<CameraShake>() == null) {

				cameraShake = actor.gameObject.AddComponent<CameraShake>();
				cameraShake.TimeToShake = ShakeTime;
                
				cameraShake.enabled = true;
			}
		}
	}
}
