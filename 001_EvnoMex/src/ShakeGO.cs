/*
 * Jitters the object randomly about a stored position, then puts it back.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShakeGO : MonoBehaviour
{

    private float duration;
    private float t_0;
    private Vector3 orig = Vector3.zero;
    private float amount = 1.0f;
    private float delay_between_shakes = 0.02f;

    public void Shake(float _duration, float _amount)
    {
        duration = _duration;
        amount = _amount;
        StartCoroutine(DoShake());
    }

    private IEnumerator DoShake()
    {
        t_0 = Time.time;
        // The object returns to this spot at the end.
        orig = transform.position;
        while (Time.time - t_0 < duration)
        {
            // Each offset lies within amount of the start, and a new one comes every 0.02 seconds
            // until duration passes.
            transform.position = orig + Random.insideUnitSphere * amount;
            yield return new WaitForSeconds(delay_between_shakes);
        }
        transform.position = orig;
    }

}
