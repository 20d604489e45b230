using UnityEngine;

/// <summary>
/// Pops a floating text prefab over its object, e.g. over an animal when it is photographed.
/// </summary>
public class FloatingTextEmitter : MonoBehaviour
{
	public GameObject floatingTextPrefab;
	public float lifetime = 1.5f;

	public void ShowFloatingText()
	{
		GameObject text = Instantiate(floatingTextPrefab, transform.position, transform.rotation) as GameObject;
		Destroy(text, lifetime);
	}
}
