/*
 * Sight tests for the distance conditions. WithinSight rejects a target at or beyond the squared
 * range, or at or beyond the angle from the viewer's forward. When raycast is set, the first
 * collider hit along the direction must belong to the target transform itself.
 */
using UnityEngine;

namespace EvnoMex.NodeCanvas.Utils
{
    public static class AIUtils
    {
        public static bool WithinSight(Transform transform, Transform targetTransform, float fieldOfViewAngle, float sqrViewMagnitude, bool raycast = true)
        {
            Vector3 direction = targetTransform.position - transform.position;
            if (Vector3.SqrMagnitude(direction) >= sqrViewMagnitude)
            {
                return false;
            }

            float angle = Vector3.Angle(direction, transform.forward);

            // Vector3.Angle is unsigned and 3D, so 70 allows a cone of 70 degrees to each side of
            // forward.
            if (angle >= fieldOfViewAngle)
            {
                return false;
            }

            if (raycast)
            {
                RaycastHit hitInfo;
                // The ray has no length limit; range was already checked above.
                if (Physics.Raycast(transform.position, direction, out hitInfo))
                {
                    if (!hitInfo.transform.Equals(targetTransform))
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        public static bool LineOfSight(Transform transform, Transform targetTransform, Vector3 direction)
        {
            RaycastHit hitInfo;
            if (Physics.Raycast(transform.position, direction.normalized, out hitInfo))
            {
                if (hitInfo.transform.Equals(targetTransform))
                {
                    return true;
                }
            }
            return false;
        }

        public static void DrawLineOfSight(Transform transform, float fieldOfViewAngle, float viewMagnitude)
        {
        }
    }
}
