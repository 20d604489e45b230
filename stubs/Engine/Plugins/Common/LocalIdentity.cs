// Helper shared by the sign-in stand-ins (Facebook, Google Play Games, PlayFab): stable ids made from a seed, and
// the person who signs in on this device. A host chooses the person as the person would type their login, with
// the environment variable UNITY_SIGN_IN_PERSON, "id:name" (e.g. "ada:Ada Lovelace"); without it the person is
// the device's own user (its id the device id, its name the local account's).
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

internal static class LocalIdentity
{
	public static string Hex(string seed, int length)
	{
		byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(seed));
		return Convert.ToHexString(hash).Substring(0, length);
	}

	public static string DeviceHex(string kind, int length)
	{
		return Hex(kind + ":" + SystemInfo.deviceUniqueIdentifier, length);
	}

	/// <summary>The person who signs in now: id and name.</summary>
	public static string[] Person()
	{
		string person = Environment.GetEnvironmentVariable("UNITY_SIGN_IN_PERSON");
		if (string.IsNullOrEmpty(person)) return new[] { SystemInfo.deviceUniqueIdentifier, Environment.UserName };
		string[] parts = person.Split(':', 2);
		return new[] { parts[0], parts.Length > 1 ? parts[1] : parts[0] };
	}
}
