using System.IO;
using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;

/// <summary>
/// A local save is a file plus PlayerPrefs entries holding the owning UID, the save number and an
/// HMAC-MD5 of the file bytes, used to detect edits to the file.
/// </summary>
public class LocalGameSave
{
	public const string SAVENUMBER_KEY = "SaveNumber";
	public const string SAVEHMAC_KEY = "SaveHMAC";
    public const string SAVEUSER_KEY = "SaveUser";

	public static string GetFilename() {
		return Path.Combine(Application.persistentDataPath, "Game.bin");
	}
    /// <summary>
    /// Bundled copy in streaming assets, used when no persistent file exists.
    /// </summary>
    public static string GetBinaryFilename() {
		return Path.Combine(Application.streamingAssetsPath, "Game.bin");
	}

    public static void Delete()
    {
        File.Delete(GetFilename());
    }

	public static void Store(IPlayer player, byte[] pbBytes) {

		try {
			// The file is written first. The PlayerPrefs entries that describe it are flushed
			// together by Save.
			File.WriteAllBytes(GetFilename(), pbBytes);
            PlayerPrefs.SetString (SAVEUSER_KEY, RPCService.GetUID());
			PlayerPrefs.SetInt (SAVENUMBER_KEY, player.PlayerDO.SaveNumber);
			string hash = GetSaveHMAC(pbBytes);
			PlayerPrefs.SetString(SAVEHMAC_KEY, hash);
			PlayerPrefs.Save();
		}catch(Exception e) {
			Debug.LogError(String.Format("Error saving game to local file.\n{0}", e.ToString()));
		}
	}

	//Will return null is there is no saved game, or the save is invalid (modified by someone hopefully)
	public static PBGame.PBPlayer Load(int saveNumber) {
		try {
            string saveUser = PlayerPrefs.GetString	(SAVEUSER_KEY, null);

            // A save owned by another UID is ignored. When no UID is stored, any user passes.
            if (!String.IsNullOrEmpty(saveUser) && !saveUser.Equals(RPCService.GetUID())) {
                return null;
            }

			int localSaveNumber = PlayerPrefs.GetInt (SAVENUMBER_KEY, 0);
			// The local save wins only when it is strictly newer: server 12 and local 12 returns
			// null.
			if(saveNumber >= localSaveNumber) {
				//The save from the server is up to date with the local one, return null
                return null;
			}

            byte[] bytes = null;
            bool isFromBinary = false;

            if(File.Exists(GetFilename())) {
                bytes = File.ReadAllBytes (GetFilename());
            }else{
                bytes = ReadFileFromBinary(GetBinaryFilename());
                isFromBinary = true;
            }
			string hash = GetSaveHMAC(bytes);
			string storedHash = PlayerPrefs.GetString(SAVEHMAC_KEY, string.Empty);

			// The bundled file bypasses both the HMAC check and the save-number check.
			if(hash.Equals(storedHash) || isFromBinary) {
				PBGame.PBPlayer loadedPlayer = PBHelper.DecodeByteArrayPB<PBGame.PBPlayer>(bytes);
				if(loadedPlayer.SaveNumber == localSaveNumber || isFromBinary)
					return loadedPlayer; //We've already tested that it better than the save from the server, no need to compare the strings
			}
			else {
                Debug.Log("Invalid local save HMAC");
				//If the hmac doesn't match, someone has probably modified tried to cheat by modifying the file. Return null
				return null;
			}

		}catch(Exception) {
            Debug.Log("Couldn't load local save");
		}

		return null;
	}

    private static byte[] ReadFileFromBinary(string filePath) {
        byte[] bytes = null;
        WWW binLoader = new WWW(filePath);        
        while( !binLoader.isDone ) {
        }
        bytes = binLoader.bytes;  
        binLoader.Dispose();

        return bytes;
    }

	public static string GetSaveHMAC(byte[] saveBytes) {
		var encoding = new System.Text.ASCIIEncoding();
		byte[] keyByte = encoding.GetBytes("SAVE_HMAC_KEY");
		HMACMD5 hmacmd5= new HMACMD5(keyByte);
		// The 16-byte digest becomes a 24-character Base64 string, which is compared as-is with
		// SAVEHMAC_KEY.
		return Convert.ToBase64String(hmacmd5.ComputeHash(saveBytes));
	}

}
