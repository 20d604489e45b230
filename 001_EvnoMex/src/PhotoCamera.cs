/*
 * Builds a camera's current and next-level zoom, stability and capacity by reading upgrade lists
 * from CameraConfig at the given upgrade levels. It also holds the colour mode and turns stability
 * into a random blur amount, and it builds a localized level name.
 */
using MinoVo;
using PBConfig;
using UnityEngine;
using System;

// This class represents a Camera in the app specifying its level and characteristics.
public class PhotoCamera
{
	public enum ColorMode : int
	{
		COLOR = 0,
		BnW = 1,
		SEPIA = 2
	};
	
	// Uid of the camera configuration.
	private string uid;
	
	// Maximum zoom of the camera.
	private float zoom;
	// Percentage of image stability (picture blur).
	private float stability;
	// Number of pictures the camera can hold.
	private int capacity;
	// Upgrade/config levels;
	private int zoomUpgrade, stabilityUpgrade, capacityUpgrade;
	
	private ColorMode colorMode;
	
	// Next level stats
	private float nextZoom;
	private float nextStability;
	private int nextCapacity;

	private CameraConfig cameraConfig;
	
	/// <summary>
	/// A null upgrade list leaves that stat at 0. An upgrade level past the end of its list is not
	/// guarded here.
	/// </summary>
	public PhotoCamera(string Uid, int zoomUpgrade, int stabilityUpgrade, int capacityUpgrade, CameraConfig config)
	{
		uid = Uid;
		cameraConfig = config;

		if (null != config.ZoomUpgrades)
		{
			zoom = config.ZoomUpgrades[zoomUpgrade];
		}

		if (null != config.StabilityUpgrades)
		{
			stability = config.StabilityUpgrades[stabilityUpgrade];
		}

		if (null != config.CapacityUpgrades)
		{
			capacity = config.CapacityUpgrades[capacityUpgrade];
		}

		this.zoomUpgrade = zoomUpgrade;
		this.stabilityUpgrade = stabilityUpgrade;
		this.capacityUpgrade = capacityUpgrade;

		// Next-level stats are only set when a higher entry exists. Otherwise they stay 0. For
		// example, with 3 zoom entries at level 2, nextZoom stays 0.
		if (null != config.ZoomUpgrades && config.ZoomUpgrades.Count - 1 > zoomUpgrade)
		{
			nextZoom = config.ZoomUpgrades[zoomUpgrade + 1];
		}

		if (null != config.StabilityUpgrades && config.StabilityUpgrades.Count - 1 > stabilityUpgrade)
		{
			nextStability = config.StabilityUpgrades[stabilityUpgrade + 1];
		}
	
		if (null != config.CapacityUpgrades && config.CapacityUpgrades.Count - 1 > capacityUpgrade)
		{
			nextCapacity = config.CapacityUpgrades[capacityUpgrade + 1];
		}
	}
	public string Uid
	{
		get { return uid; }
	}

	public float Zoom
	{ 
		get{ return zoom; }
	}
	public float Stability
	{ 
		get{ return stability; }
	}

	public int Capacity
	{ 
		get{ return capacity; }
	}
	
	public int ZoomUpgrade
	{
		get{ return zoomUpgrade; }
	}
	public int StabilityUpgrade
	{ 
		get{ return stabilityUpgrade; }
	}

	public int CapacityUpgrade
	{ 
		get{ return capacityUpgrade; }
	}
	
	public float NextZoom
	{
		get
		{
			return nextZoom;
		}
	}
	
	public float NextStability
	{
		get
		{
			return nextStability;
		}
	}
	
	public int NextCapacity
	{
		get
		{
			return nextCapacity;
		}
	}
	
	// return the amount of blur in the picture (gaussian blur radius amount)
	public float GetBlurLevel()
	{	
		// A lower stability gives a higher chance of blur. SetStability changes the result of this
		// method.
		int diff = Convert.ToInt32(100f - stability);
        var rand = new System.Random();       
       
		// Next(1, 101) returns 1 to 100, so blur happens with a chance of (diff-1)/100. For
		// example, stability 70 gives diff 30 and a 29% chance, with a radius from 0 up to but not
		// including 5.
		if (rand.Next(1, 101) < diff)
		{
			return Convert.ToSingle(rand.NextDouble() * 5);
		}
		return 0f;
	}
	
	public float GetMaxZoom()
	{
		return zoom;
	}
	
	public void SetColorMode(ColorMode colorMode)
	{
		this.colorMode = colorMode;
	}
	
	public ColorMode GetColorMode()
	{
		return colorMode;
	}
	
	public void SetStability(float stability)
	{
		this.stability = stability;
	}
	
	/// <summary>
	/// This is the total number of zoom entries, not the number of upgrades still left.
	/// </summary>
	public int AvailableZoomUpgrades
	{
		get 
		{ 
			return cameraConfig.ZoomUpgrades.Count;
		}
	}

    /// <summary>
    /// The level text for the current zoom upgrade is used as a format string, and the lens name is
    /// filled in as {0}.
    /// </summary>
    public string GetLevelName()
    {
        ILocalizationManager lm = Singleton<GeneralManager>.Instance.LocalizationManager;
        string lensName = lm.getLocalizedText("CAMERA_" + cameraConfig.Uid + "_NAME");
        string levelStr = lm.getLocalizedText("LEVELHUD_LENS_" + zoomUpgrade);
        return string.Format(levelStr, lensName);
    }
	
	/// <summary>
	/// The match is exact and case-sensitive. Any other attribute name returns 0.
	/// </summary>
	public int GetAttributeLevel(string attribute)
	{
		switch (attribute)
		{
			case "Zoom":
				return ZoomUpgrade;
			case "Stability":
				return StabilityUpgrade;
			case "Capacity":
				return CapacityUpgrade;
			default:
				return 0;
		}
	}
}
