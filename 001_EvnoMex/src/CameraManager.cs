/*
 * Tracks which cameras the player owns, how far each one's zoom, stability and capacity have been
 * upgraded, and looks up per-level prices, times and lock state from the camera config.
 * InitializeCache builds island-ordered lookup lists from the two config dictionaries. The query
 * methods rebuild a PhotoCamera from the player's stored PBCamera plus its CameraConfig on each
 * call. The Upgrade methods write to player.Cameras and raise a notification. The per-attribute
 * Get/Is methods all route through three shared methods keyed by the ZOOM, STABILITY and CAPACITY
 * strings.
 */
using System;
using PBConfig;
using PBGame;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class CameraManager : ICameraManager
{
    /// <summary>
    /// These three strings select an attribute in the switch statements, form the suffix of lock
    /// uids such as "cam1_Zoom", and are passed to the upgrade notification, so changing one
    /// changes all three uses.
    /// </summary>
    public const string ZOOM = "Zoom";
    public const string STABILITY = "Stability";
    public const string CAPACITY = "Capacity";

    IPlayer player;
    IDictionary config, cameraIslandsConfig;
    ILockManager lockManager;

    /// <summary>
    /// Stays null until InitializeCache runs; GetCamerasForIslandUid uses that null to trigger lazy
    /// initialization.
    /// </summary>
    Dictionary<string, List<CameraConfig>> cameraConfigByIslandUid;
    /// <summary>
    /// Also null until InitializeCache runs, and GetCameraIslands does not initialize it.
    /// </summary>
    List<CameraIslandConfig> cameraIslands;

    public CameraManager(IPlayer player, IDictionary config, IDictionary cameraIslandsConfig, ILockManager lockManager)
    {
        this.player = player;
        this.config = config;
        this.cameraIslandsConfig = cameraIslandsConfig;
        this.lockManager = lockManager;
    }

    /// <summary>
    /// Rebuilds both caches from scratch, so calling it again after the configs change replaces the
    /// old lists. Every value in cameraIslandsConfig must be a CameraIslandConfig and every value
    /// in config a CameraConfig, or the foreach casts throw.
    /// </summary>
    public void InitializeCache()
    {
        cameraIslands = new List<CameraIslandConfig>();

        foreach (CameraIslandConfig island in cameraIslandsConfig.Values)
        {
            cameraIslands.Add(island);
        }

        cameraConfigByIslandUid = new Dictionary<string, List<CameraConfig>>();

        foreach (CameraConfig camera in config.Values)
        {
            string key = camera.IslandUid;

            // A null IslandUid fails this test, so cameras without an island are left out of every
            // group.
            if (key is string)
            {
                if (!cameraConfigByIslandUid.ContainsKey(key))
                {
                    cameraConfigByIslandUid[key] = new List<CameraConfig>();
                }

                cameraConfigByIslandUid[key].Add(camera);
            }
        }

        // Each island's list is sorted only after all its cameras have been added, so the comparer
        // sees the complete group.
        foreach (var key in cameraConfigByIslandUid.Keys)
        {
            cameraConfigByIslandUid[key].Sort(new CameraConfigOrderComparer());
        }

        cameraIslands.Sort(new CameraIslandConfigOrderComparer());
    }

    /// <summary>
    /// Returns the cached list itself, so a caller that changes it changes what later callers get.
    /// An island uid with no cameras gives null, not an empty list.
    /// </summary>
    public List<CameraConfig> GetCamerasForIslandUid(string islandUid)
    {
        if (cameraConfigByIslandUid == null)
        {
            InitializeCache();
        }

        List<CameraConfig> cameras = null;
        cameraConfigByIslandUid.TryGetValue(islandUid, out cameras);
        return cameras;
    }

    /// <summary>
    /// Returns null if InitializeCache has not been called yet.
    /// </summary>
    public List<CameraIslandConfig> GetCameraIslands()
    {
        return cameraIslands;
    }

    /// <summary>
    /// A uid the player already owns is left unchanged, so existing upgrade progress is never
    /// reset. A new camera starts at zero for all three attributes.
    /// </summary>
    public void AddCamera(string Uid)
    {
        if (player.Cameras.ContainsKey(Uid))
            return;
        PBCamera cam = new PBCamera();
        cam.Zoom = 0;
        cam.Stability = 0;
        cam.Capacity = 0;
        player.Cameras.Add(Uid, cam);
    }

    /// <summary>
    /// Builds a fresh PhotoCamera on each call from the stored levels and the config entry. It
    /// returns null when the player does not own the uid, and every lock, price and availability
    /// check below relies on that null.
    /// </summary>
    public PhotoCamera GetCamera(string Uid)
    {
        IDictionary<string, PBCamera> ourCameras = player.Cameras;
        PhotoCamera cam = null;
        if (ourCameras.ContainsKey(Uid))
        {
            PBCamera pCam = ourCameras[Uid];

            CameraConfig config = this.config[Uid] as CameraConfig;
            cam = new PhotoCamera(Uid, pCam.Zoom, pCam.Stability, pCam.Capacity, config);
        }
        return cam;
    }

    public CameraConfig GetCameraConfig(string Uid)
    {
        return this.config[Uid] as CameraConfig;
    }

    /// <summary>
    /// The lock is checked for ZoomUpgrade + 1, so a camera with ZoomUpgrade 2 asks whether
    /// "uid_Zoom" level 3 is locked. A camera the player does not own is reported as unlocked.
    /// </summary>
    public bool IsZoomUpgradeLocked(string Uid)
    {
        var camera = GetCamera(Uid);

        if (camera != null)
        {
            string cameraLockUid = Uid + "_" + CameraManager.ZOOM;
            return this.lockManager.IsLocked(cameraLockUid, LockTargetType.Camera, camera.ZoomUpgrade + 1);
        }

        return false;

    }
    public bool IsCapacityUpgradeLocked(string Uid)
    {
        var camera = GetCamera(Uid);

        if (camera != null)
        {
            string cameraLockUid = Uid + "_" + CameraManager.CAPACITY;
            return this.lockManager.IsLocked(cameraLockUid, LockTargetType.Camera, camera.CapacityUpgrade + 1);
        }

        return false;
    }
    public bool IsStabilityUpgradeLocked(string Uid)
    {
        var camera = GetCamera(Uid);

        if (camera != null)
        {
            string cameraLockUid = Uid + "_" + CameraManager.STABILITY;
            return this.lockManager.IsLocked(cameraLockUid, LockTargetType.Camera, camera.StabilityUpgrade + 1);
        }

        return false;
    }

    /// <summary>
    /// Uses the same lock uid and level as IsZoomUpgradeLocked. A camera the player does not own
    /// yields an empty string.
    /// </summary>
    public string ZoomLockedReason(string Uid)
    {
        var camera = GetCamera(Uid);

        if (camera != null)
        {
            string cameraLockUid = Uid + "_" + CameraManager.ZOOM;
            return this.lockManager.LockedReasonText(cameraLockUid, LockTargetType.Camera, camera.ZoomUpgrade + 1, true);
        }

        return string.Empty;
    }

    public string CapacityLockedReason(string Uid)
    {
        var camera = GetCamera(Uid);

        if (camera != null)
        {
            string cameraLockUid = Uid + "_" + CameraManager.CAPACITY;
            return this.lockManager.LockedReasonText(cameraLockUid, LockTargetType.Camera, camera.CapacityUpgrade + 1, true);
        }

        return string.Empty;
    }
    public string StabilityLockedReason(string Uid)
    {
        var camera = GetCamera(Uid);

        if (camera != null)
        {
            string cameraLockUid = Uid + "_" + CameraManager.STABILITY;
            return this.lockManager.LockedReasonText(cameraLockUid, LockTargetType.Camera, camera.StabilityUpgrade + 1, true);
        }

        return string.Empty;
    }


    /// <summary>
    /// This does not check availability, locks or price, so callers must do those checks first. An
    /// unowned uid does nothing and sends no notification. The notification carries the value after
    /// the increment.
    /// </summary>
    public void UpgradeCameraZoom(string Uid)
    {
        IDictionary<string, PBCamera> ourCameras = player.Cameras;
        if (ourCameras.ContainsKey(Uid))
        {
            ourCameras[Uid].Zoom++;
            NotificationCenter.TriggerOnCameraUpgraded(this.config[Uid] as CameraConfig, CameraManager.ZOOM, ourCameras[Uid].Zoom);
        }
    }

    public void UpgradeCameraStability(string Uid)
    {
        IDictionary<string, PBCamera> ourCameras = player.Cameras;
        if (ourCameras.ContainsKey(Uid))
        {
            ourCameras[Uid].Stability++;
            NotificationCenter.TriggerOnCameraUpgraded(this.config[Uid] as CameraConfig, CameraManager.STABILITY, ourCameras[Uid].Stability);
        }
    }

    public void UpgradeCameraCapacity(string Uid)
    {
        IDictionary<string, PBCamera> ourCameras = player.Cameras;
        if (ourCameras.ContainsKey(Uid))
        {
            ourCameras[Uid].Capacity++;
            NotificationCenter.TriggerOnCameraUpgraded(this.config[Uid] as CameraConfig, CameraManager.CAPACITY, ourCameras[Uid].Capacity);
        }
    }

    /// <summary>
    /// attribute must be one of the three constants; any other string leaves upgradePrice null and
    /// the Count check throws.
    /// </summary>
    public Price GetAttributeUpgradePrice(string Uid, string attribute)
    {
        PhotoCamera cam = GetCamera(Uid);
        if (cam != null)
        {
            CameraConfig config = this.config[Uid] as CameraConfig;
            IList<Price> upgradePrice = null;
            int upgradeLevel = 0;
            switch (attribute)
            {
                case CameraManager.ZOOM:
                    upgradePrice = config.ZoomPrices;
                    upgradeLevel = cam.ZoomUpgrade;
                    break;
                case CameraManager.STABILITY:
                    upgradePrice = config.StabilityPrices;
                    upgradeLevel = cam.StabilityUpgrade;
                    break;
                case CameraManager.CAPACITY:
                    upgradePrice = config.CapacityPrices;
                    upgradeLevel = cam.CapacityUpgrade;
                    break;
            }

            // The current upgrade level indexes the price for the next step. With 3 zoom prices,
            // ZoomUpgrade 2 returns prices[2], and ZoomUpgrade 3 falls through to null, which is
            // also the result for an unowned camera.
            if (upgradePrice.Count > upgradeLevel)
            {
                return upgradePrice[upgradeLevel];
            }
        }

        return null;
    }

    /// <summary>
    /// Uses the same indexing as GetAttributeUpgradePrice, but over the upgrade-time lists. It
    /// returns 0 when the camera is not owned or no time entry exists for the current level.
    /// </summary>
    public float GetAttributeUpgradeTime(string Uid, string attribute)
    {
        PhotoCamera cam = GetCamera(Uid);
        if (cam != null)
        {
            CameraConfig config = this.config[Uid] as CameraConfig;
            IList<float> upgradeTimes = null;
            int upgradeLevel = 0;
            switch (attribute)
            {
                case CameraManager.ZOOM:
                    upgradeTimes = config.ZoomUpgradeTimes;
                    upgradeLevel = cam.ZoomUpgrade;
                    break;
                case CameraManager.STABILITY:
                    upgradeTimes = config.StabilityUpgradeTimes;
                    upgradeLevel = cam.StabilityUpgrade;
                    break;
                case CameraManager.CAPACITY:
                    upgradeTimes = config.CapacityUpgradeTimes;
                    upgradeLevel = cam.CapacityUpgrade;
                    break;
            }

            if (upgradeTimes.Count > upgradeLevel)
            {
                return upgradeTimes[upgradeLevel];
            }

        }

        return 0f;
    }

    /// <summary>
    /// Availability depends only on the price list's length, so the number of prices sets an
    /// attribute's maximum upgrade count. The time list is not consulted.
    /// </summary>
    public bool IsAttributeUpgradeAvailable(string Uid, string attribute)
    {
        PhotoCamera cam = GetCamera(Uid);
        if (cam != null)
        {
            CameraConfig config = this.config[Uid] as CameraConfig;

            IList<Price> upgradePrice = null;
            int upgradeLevel = 0;
            switch (attribute)
            {
                case CameraManager.ZOOM:
                    upgradePrice = config.ZoomPrices;
                    upgradeLevel = cam.ZoomUpgrade;
                    break;
                case CameraManager.STABILITY:
                    upgradePrice = config.StabilityPrices;
                    upgradeLevel = cam.StabilityUpgrade;
                    break;
                case CameraManager.CAPACITY:
                    upgradePrice = config.CapacityPrices;
                    upgradeLevel = cam.CapacityUpgrade;
                    break;
            }

            return upgradePrice.Count > upgradeLevel;
        }

        return false;
    }

    /// <summary>
    /// The nine wrappers below each fix the attribute argument of one of the three shared methods
    /// above.
    /// </summary>
    public Price GetZoomUpgradePrice(string Uid)
    {
        return GetAttributeUpgradePrice(Uid, CameraManager.ZOOM);
    }

    public Price GetStabilityUpgradePrice(string Uid)
    {
        return GetAttributeUpgradePrice(Uid, CameraManager.STABILITY);
    }

    public Price GetCapacityUpgradePrice(string Uid)
    {
        return GetAttributeUpgradePrice(Uid, CameraManager.CAPACITY);
    }

    public float GetZoomUpgradeTime(string Uid)
    {
        return GetAttributeUpgradeTime(Uid, CameraManager.ZOOM);
    }

    public float GetStabilityUpgradeTime(string Uid)
    {
        return GetAttributeUpgradeTime(Uid, CameraManager.STABILITY);
    }

    public float GetCapacityUpgradeTime(string Uid)
    {
        return GetAttributeUpgradeTime(Uid, CameraManager.CAPACITY);
    }

    public bool IsZoomUpgradeAvailable(string Uid)
    {
        return IsAttributeUpgradeAvailable(Uid, CameraManager.ZOOM);
    }

    public bool IsStabilityUpgradeAvailable(string Uid)
    {
        return IsAttributeUpgradeAvailable(Uid, CameraManager.STABILITY);
    }

    public bool IsCapacityUpgradeAvailable(string Uid)
    {
        return IsAttributeUpgradeAvailable(Uid, CameraManager.CAPACITY);
    }

    /// <summary>
    /// Picks uniformly at random among owned cameras that still have a zoom price for their current
    /// level and whose next zoom level is not locked. Stability and capacity are ignored. It
    /// returns null when no camera qualifies.
    /// </summary>
    public PhotoCamera GetUpgradableCamera()
    {
        IDictionary<string, PBCamera> cameras = player.Cameras;
        List<string> validCameras = new List<string>();

        foreach (string key in cameras.Keys)
        {
            if (this.IsZoomUpgradeAvailable(key) && !IsZoomUpgradeLocked(key))
            {
                validCameras.Add(key);
            }
        }

        PhotoCamera camera = null;
        if (validCameras.Count > 0)
        {
            var random = new System.Random();
            // Next's upper bound is exclusive, so the index always falls within validCameras.
            int randomIndex = random.Next(0, validCameras.Count);
            string cameraUid = validCameras[randomIndex];
            camera = GetCamera(cameraUid);
        }

        return camera;
    }
}
