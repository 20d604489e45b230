/*
 * Drives the camera's post effects each frame from static flags. Blur is switched on only while
 * EnableBlur is set and at least one window reported through OnWindowShow is still alive and
 * active.
 */
using UnityEngine;

[RequireComponent(typeof(Blur))]

public class WorldCameraEffectsController : MonoBehaviour
{
	public static bool EnableBloom;
	public static bool EnableColorCorrection;
	public static bool EnableBlur = false;
	
	private MonoBehaviour blur;
	private MonoBehaviour bloom;
	private MonoBehaviour colorCorrection;

	private System.Collections.Generic.List<GameObject> openWindows = new System.Collections.Generic.List<GameObject>();

	void Start()
	{
		WindowController.OnWindowShow += OnWindowShow;
		blur = GetComponent<Blur>();
		bloom = GetComponent<Bloom>();
		colorCorrection = GetComponent<ColorCorrectionCurves>();
		blur.enabled = false;
	}
	
	private void OnDestroy()
	{
		WindowController.OnWindowShow -= OnWindowShow;
	}

	private void OnWindowShow (WindowController window)
	{
		openWindows.Add(window.gameObject);
	}

	void Update()
	{
		bloom.enabled = EnableBloom;
		colorCorrection.enabled = EnableColorCorrection;

		if (!EnableBlur)
		{
			blur.enabled = false;
			return;
		}

		if (openWindows.Count > 0)
		{
			// Closed or destroyed windows are pruned here. Once the list is empty, blur turns off
			// and stays off until another window shows.
			openWindows.RemoveAll(windowObj => windowObj == null || !windowObj.activeInHierarchy);
			blur.enabled = openWindows.Count > 0;
		}
	}
}
