/*
 * Drops a hidden balloon onto the ground below it: Start records its position and the raycast hit
 * beneath, and a player-tagged collider entering this trigger shows the balloon and starts the
 * descent.
 */
using UnityEngine;

public class EndTriggerBalloon : MonoBehaviour {
	
	public GameObject Balloon;
	
	public float Duration;

	bool beginDescent = false;
	Transform balloonTransform;
	Vector3 startPos, endPos;
	float startTime;
	bool armed = true;  
	
	void Start ()
	{
		Balloon.SetActive(false);
		balloonTransform = Balloon.transform;
		startPos = balloonTransform.position;
				RaycastHit hitInfo = new RaycastHit();
				Physics.Raycast(balloonTransform.position, Vector3.down, out hitInfo);
		endPos = balloonTransform.position;
		endPos.y = hitInfo.point.y;


	}
    void OnTriggerEnter(Collider actor)
    {
        if (actor.tag == "Player" && armed)
        {
           
			Balloon.SetActive(true);
            startTime = Time.time;
            beginDescent = true;

        }
    }
	void Update() {
		if (beginDescent) {
			float currTime = Time.time - startTime;
			// Vector3.Lerp clamps t to 0..1, so the balloon stops at endPos; with Duration 4, two
			// seconds after entry t is 0.5 and the balloon sits halfway down.
			float t = currTime / Duration;
			balloonTransform.position = Vector3.Lerp(startPos, endPos, t);
		}
	}
}
