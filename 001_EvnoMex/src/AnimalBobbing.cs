/*
 * Moves the object to `destination` over a quarter second, then bobs it up and down on a sine wave
 * until it is destroyed. Nothing runs until `Go` is called, or until `Start` calls it when
 * `auto_start` is set. `DoStates` checks `bob_state` once per fixed step. State 0 starts `DoMove`,
 * which sets 1 while travelling and 2 on arrival. State 2 starts `DoBob` and moves on to 3.
 */
using UnityEngine;
using System.Collections;

public class AnimalBobbing : MonoBehaviour
{
    public float amplitude = 1.0f;
    public float period = 1.0f;
    public bool auto_start = false;
    public GameObject destination;
    public int bob_state = 0;

    private Vector3 orig_pos = Vector3.zero;
    private float t_0 = Time.time;
    private Vector3 start_pos = Vector3.zero;

    void Start()
    {
        if (auto_start)
        {
            Go();
        }
    }
    
    public void Go()
    {
        StartCoroutine(DoStates());
    }

    IEnumerator DoStates()
    {
        while (true)
        {
            switch (bob_state)
            {
                // `StartCoroutine` runs `DoMove` up to its first yield at once, so `bob_state` is
                // already 1 and the next poll won't start a second move.
                case 0:
                    StartCoroutine(DoMove());
                    break;
                case 2:
                    StartCoroutine(DoBob());
                    // Moving to 3 leaves only the default case, so `DoBob` starts exactly once.
                    bob_state = 3;
                    break;
                default:
                    break;
            }
            yield return new WaitForFixedUpdate();
        }
    }

    IEnumerator DoMove()
    {
        bob_state = 1;
        if (destination != null)
        {
            t_0 = Time.time;
            start_pos = transform.position;
            while (Vector3.Distance(transform.position, destination.transform.position) > 0.01f) // move to destination/pond
            {
                // `Lerp` clamps `fraction` to 1, so after 0.25 s the object sits on the
                // destination and the loop ends. At 0.125 s it is halfway.
                float fraction = (Time.time - t_0) / 0.25f;
                transform.position = Vector3.Lerp(start_pos, destination.transform.position, fraction);
                yield return new WaitForFixedUpdate();
            }
        }
        Debug.Log("BOB");
        bob_state = 2;
    }

    IEnumerator DoBob()
    {
        t_0 = Time.time;
        orig_pos = transform.position;

        while (true)
        {
            // Dividing time by `period` makes one full cycle last 2π·`period` seconds. With
            // `period` 1 that is about 6.28 s.
            transform.position = orig_pos + new Vector3(0f, amplitude * Mathf.Sin((Time.time - t_0) / period), 0f);

            yield return new WaitForFixedUpdate();
        }
    }
}
