/*
 * A self-destroying tap effect. Create instantiates the prefab at a world position with uniform
 * scale and returns its controller. Each LateUpdate copies the main camera's rotation until more
 * than five seconds have accumulated, and then destroys the object.
 */
using UnityEngine;

public class CoinTapEffectController : MonoBehaviour
{
	private float time;

	// Use this for initialization
	void Start ()
	{
		time = 0;
	}

	public static CoinTapEffectController Create(GameObject prefab, Vector3 worldPos, float scale)
	{
		GameObject obj = Instantiate(prefab) as GameObject;
		obj.transform.position = worldPos;
		obj.transform.localScale = new Vector3(scale, scale, scale);
		return obj.GetComponent<CoinTapEffectController>();
	}
	
	void LateUpdate ()
	{
		time += Time.deltaTime;

		if(time > 5)
		{
			Object.Destroy(gameObject);
			return;
		}

		Camera camera = Camera.main;
		if (camera != null)
		{
			transform.rotation = camera.transform.rotation;
		}
	}
}
