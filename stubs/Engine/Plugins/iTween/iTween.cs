// Stand-in for iTween: MoveTo adds a component that moves the object to the position over the given
// time on the engine loop (iTween's default easeOutExpo); Stop removes the object's tweens.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float time, elapsed;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = position;
		tween.time = time;
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) Destroy(tween);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float k = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		transform.position = Vector3.Lerp(from, to, k >= 1f ? 1f : 1f - Mathf.Pow(2f, -10f * k));
		if (k >= 1f) Destroy(this);
	}
}
