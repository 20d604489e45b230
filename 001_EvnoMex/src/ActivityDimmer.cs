using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A dark full-screen overlay that blocks input while the game waits for a service. It sits on
/// the modals canvas, so it goes with that scene.
/// </summary>
public class ActivityDimmer : MonoBehaviour
{
	private static ActivityDimmer instance;

	public static void Show()
	{
		if (instance == null)
		{
			GameObject dimmer = new GameObject("ActivityDimmer");
			Image image = dimmer.AddComponent<Image>();
			image.color = new Color(0f, 0f, 0f, 0.5f);
			RectTransform rect = image.rectTransform;
			rect.anchorMin = Vector2.zero;
			rect.anchorMax = Vector2.one;
			rect.sizeDelta = Vector2.zero;
			instance = dimmer.AddComponent<ActivityDimmer>();
		}
		// Same canvas lookup as temporary generic modals.
		GameObject canvas = GameObject.Find("2D_UI_Modals");
		if (canvas == null)
		{
			canvas = GameObject.Find("Canvas");
		}
		if (canvas != null)
		{
			instance.transform.SetParent(canvas.transform, false);
		}
		instance.transform.SetAsLastSibling();
		instance.gameObject.SetActive(true);
	}

	public static void Hide()
	{
		if (instance != null)
		{
			instance.gameObject.SetActive(false);
		}
	}
}
