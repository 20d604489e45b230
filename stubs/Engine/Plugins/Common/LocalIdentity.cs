// Helper shared by the sign-in stand-ins (Facebook, Google Play Games, PlayFab): stable ids for the
// one local user, derived from the device id, and the local user's name.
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

	public static string UserName { get { return Environment.UserName; } }
}
