/*
 * Spins the object about its local up axis by rotSpeed degrees per second.
 */
using UnityEngine;

public class RotateLightRay : MonoBehaviour {
	public float rotSpeed = 1f;
	void Update () {
		this.transform.Rotate(Vector3.up * Time.deltaTime * rotSpeed);
	}
}
