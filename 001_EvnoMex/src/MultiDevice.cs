/*
 * Provides persistent user and device identifiers kept in PlayerPrefs. The user id falls back to
 * the device id when none is saved. The device id is worked out once, lower-cased and saved, and
 * later calls read the saved value back.
 */
using UnityEngine;

public class MultiDevice
{
    private const string DEVICEID_KEY = "user/udid";
    private const string USERID_KEY = "user/userid";

    public static string GetUserId()
    {
        string userId = PlayerPrefs.GetString(MultiDevice.USERID_KEY, string.Empty);
        if (string.IsNullOrEmpty(userId))
        {
            userId = MultiDevice.GetDeviceId();
        }

        return userId;
    }

    public static void SetUserId(string userId)
    {
        PlayerPrefs.SetString(MultiDevice.USERID_KEY, userId);
        PlayerPrefs.Save();
    }

    public static void ResetUser()
    {
        // The key is deleted without calling Save, and GetUserId then returns the device id.
        PlayerPrefs.DeleteKey(MultiDevice.USERID_KEY);
    }

    public static string GetDeviceId()
    {
        string deviceId = PlayerPrefs.GetString(MultiDevice.DEVICEID_KEY, string.Empty);
        if (string.IsNullOrEmpty(deviceId))
        {
            deviceId = Amplitude.Instance.getDeviceId();
            if (string.IsNullOrEmpty(deviceId))
            {
                deviceId = SystemInfo.deviceUniqueIdentifier;
            }

            // This one specific identifier value is replaced by a freshly generated random GUID.
            if (deviceId.Equals("cd9e459ea708a948d5c2f5a6ca8838cf"))
            {
                deviceId = System.Guid.NewGuid().ToString();
            }
            // Lower-cased before it is saved, so every later read returns the same casing.
            deviceId = deviceId.ToLower();

            PlayerPrefs.SetString(MultiDevice.DEVICEID_KEY, deviceId);
            PlayerPrefs.Save();
        }

        return deviceId;
    }
}
