using System.Collections;
using UnityEngine;

/// <summary>
/// Shows a collected currency's icon at the point of collection on the HUD and, unless told to
/// keep it there, flies it on to its counter through HUDFlyingResourceManager. DialogModalManager
/// moves this object above every modal.
/// </summary>
public class HUDCollectEffectManager : MonoBehaviour
{
	/// <summary>
	/// Seconds the icon stays at the collection point before it flies.
	/// </summary>
	public float showTime = 0.5f;

	public static HUDCollectEffectManager instance;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}

	/// <summary>
	/// position is on the screen (the HUD canvas). Without flyToHud the icon stays until the
	/// caller destroys it. The counters are updated by the callers (MuseumHUDTickersController), so
	/// amount and resetCollectFPS change nothing here.
	/// </summary>
	public static Transform Create(Vector3 position, string currencyType, long amount, bool flyToHud = true, bool resetCollectFPS = false)
	{
		GameObject effect = new GameObject("CollectEffect_" + currencyType);
		effect.transform.SetParent(instance.transform, false);
		effect.transform.position = position;
		GameObject icon = HUDFlyingResource.GetIconForCurrencyType(currencyType);
		if (icon != null)
		{
			icon.transform.SetParent(effect.transform, false);
		}
		if (flyToHud)
		{
			instance.StartCoroutine(instance.FlyRoutine(effect, currencyType));
		}
		return effect.transform;
	}

	public static Transform CreateWorldPos(Vector3 worldPosition, string currencyType, long amount)
	{
		return Create(Camera.main.WorldToScreenPoint(worldPosition), currencyType, amount);
	}

	private IEnumerator FlyRoutine(GameObject effect, string currencyType)
	{
		yield return new WaitForSeconds(showTime);
		if (effect != null)
		{
			// The flying copy has its own icon and stays where the anchor was once it is gone.
			HUDFlyingResourceManager.Create(effect.transform, currencyType);
			Destroy(effect);
		}
	}
}
