/*
 * Shows this HUD only while the world map is in archipelago view. It tracks that state from
 * WorldmapControls events so that ShowHUD can restore it after HideHUD.
 */
using UnityEngine;
using MinoVo;

public class ArchipelagoHUD : MonoBehaviour
{
	bool hudVisible;

	private void Awake()
	{
		WorldmapControls.OnChangingToIslandView += OnChangingToIslandView;
		WorldmapControls.OnAchipelagoView += OnAchipelagoView;
		// Starts hidden. The handlers are subscribed first, so they still fire while the object is
		// inactive.
		gameObject.SetActive(false);
	}

	private void OnDestroy()
	{
		WorldmapControls.OnChangingToIslandView -= OnChangingToIslandView;
		WorldmapControls.OnAchipelagoView -= OnAchipelagoView;
	}

	private void Start()
	{
	}

	public void ShowHUD()
	{
		gameObject.SetActive(hudVisible);
	}

	public void HideHUD()
	{
		gameObject.SetActive(false);
	}

	private void OnChangingToIslandView()
	{
		hudVisible = false;
		gameObject.SetActive(hudVisible);
	}

	private void OnAchipelagoView()
	{
		hudVisible = true;
		gameObject.SetActive(hudVisible);
	}
}
