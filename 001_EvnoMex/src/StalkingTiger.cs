/*
 * Keeps turning toward the object named "FPC Parent Pivot" each fixed step when LookAtForever is
 * set. GoTo glides it to a destination over duration seconds, 0.25 by default.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StalkingTiger : MonoBehaviour
{

    private GameObject destination;
    private float t_0;
    private Vector3 start_pos = Vector3.zero;
    private float duration = 0.25f;
    private GameObject player;
    public bool LookAtForever = true;

    void Start()
    {
        player = GameObject.Find("FPC Parent Pivot");

        if (LookAtForever)
        {
            StartCoroutine(RotateTowardsPlayer());
        }
    }

    private IEnumerator RotateTowardsPlayer()
    {

        // If no such object was found, the coroutine ends at once and the tiger never turns.
        if (player != null)
        {
            while (true)
            {
                transform.LookAt(player.transform);
                yield return new WaitForFixedUpdate();
            }
        }
    }

    public void GoTo(GameObject _destination)
    {
        destination = _destination;
        StartCoroutine(DoGoTo());
    }

    public void GoTo(GameObject _destination, float _duration)
    {
        destination = _destination;
        StartCoroutine(DoGoTo());
        // Setting duration after starting is harmless here. On the first step the elapsed time is
        // zero, so the fraction is zero whatever duration is.
        duration = _duration;
    }

    private IEnumerator DoGoTo()
    {

        if (destination != null)
        {
            t_0 = Time.time;
            start_pos = transform.position;
            while (Vector3.Distance(transform.position, destination.transform.position) > 0.01f)
            {
                float t_fraction = (Time.time - t_0) / duration;
                // The destination is read each step, so a moving destination is followed.
                transform.position = Vector3.Lerp(start_pos, destination.transform.position, t_fraction);
                yield return new WaitForFixedUpdate();
            }
        }
    }

}
