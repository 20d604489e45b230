/*
 * Spins the transform by the Euler step `rot` every fixed update, either forever through `Rotate`
 * or for `duration` seconds through `RotateForSeconds`. Both coroutines read the shared `rot` each
 * step, so a later call changes the step of any rotation already running.
 */
using UnityEngine;
using System.Collections;


public class RotateGO : MonoBehaviour
{
    float duration = 0f;
    Vector3 rot = Vector3.zero;

    public void Rotate( float x, float y, float z )
    {
        rot = new Vector3(x, y, z);
        StartCoroutine(DoRotate());
    }

    public void RotateForSeconds(Vector3 vec, float t)
    {
        duration = t;
        rot = vec;
        StartCoroutine(DoRotateForSeconds());
    }

    IEnumerator DoRotateForSeconds()
    {
        float t_0 = Time.time;
        Vector3 rotation = transform.localEulerAngles;

        // `duration` is re-read on every pass, so a newer `RotateForSeconds` call also changes how
        // long this loop runs.
        while ((Time.time - t_0) < duration)
        {
            rotation += rot;
            transform.localEulerAngles = rotation;
            transform.Rotate(rot);
            yield return new WaitForFixedUpdate();
        }
    }

    IEnumerator DoRotate()
    {
        while (true)
        {
            transform.Rotate(rot);
            yield return new WaitForFixedUpdate();
        }
    }
}
