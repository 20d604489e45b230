/*
 * Circles the object around center about axis each frame. It eases its distance toward radius at
 * radiusSpeed units per second.
 */
using UnityEngine;

public class OrbitObject : MonoBehaviour
{
    public Transform center;
    public Vector3 axis = Vector3.up;
    public float radius = 2.25f;
    public float radiusSpeed = 0.5f;
    public float rotationSpeed = 100f;

    // Update is called once per frame
    void Update()
    {
        transform.RotateAround(center.position, axis, Time.deltaTime * rotationSpeed);
        
        Vector3 desiredPosition = (transform.position - center.position).normalized * radius + center.position;
        // Keeping the current height limits the radius correction to the other two axes.
        desiredPosition.y = transform.position.y;

        transform.position = Vector3.MoveTowards(transform.position, desiredPosition, Time.deltaTime * radiusSpeed);
    }
}
