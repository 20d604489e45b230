/*
 * Glides this object to where a target stood when GoTo was called, stepping once per fixed update.
 * It either covers the path in a set duration or closes a fixed fraction of the remaining gap each
 * step. Each GoTo starts another coroutine, and all of them share the same fields.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MoveTowardsGO : MonoBehaviour
{

    private GameObject targetGO;
    private float t_0;
    private Vector3 start_pos = Vector3.zero;
    private Vector3 end_pos = Vector3.zero;

    private float duration;
    private float speed;
    private bool useSpeed;

    public void GoTo(GameObject _targetGO, float _duration, float _speed, bool _useSpeed)
    {
        targetGO = _targetGO;
        // The end point is sampled once, so later movement of the target is not followed.
        end_pos = targetGO.transform.position;
        duration = _duration;
        speed = _speed;
        useSpeed = _useSpeed;
        StartCoroutine(DoGoTo());
    }

    public void GoTo(GameObject _targetGO, float _duration)
    {
        targetGO = _targetGO;
        end_pos = targetGO.transform.position;
        duration = _duration;
        speed = 0;
        useSpeed = false;
        StartCoroutine(DoGoTo());
    }

    private IEnumerator DoGoTo()
    {
        if (targetGO != null)
        {
            t_0 = Time.time;
            start_pos = transform.position;

            // The loop ends only within 0.01 units of the end point.
            while (Vector3.Distance(transform.position, end_pos) > 0.01f)
            {
                if (useSpeed)
                {
                    // The lerp uses speed as a fixed fraction between the two points, measured
                    // from the current position each step.
                    transform.position = Vector3.Lerp(transform.position, end_pos, speed);
                }
                else
                {
                    // Lerp clamps this fraction to 1. After duration seconds the object sits on
                    // the end point, and the loop exits.
                    float t_fraction = (Time.time - t_0) / duration;
                    transform.position = Vector3.Lerp(start_pos, end_pos, t_fraction);
                }


                yield return new WaitForFixedUpdate();
            }
        }
    }

}
