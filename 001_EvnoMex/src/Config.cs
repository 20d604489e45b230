/*
 * Loads game data tables, each a dictionary of entries, either through one RPC request or from
 * files already on the device, and keeps them in memory by table name for Get. Each table type is
 * listed in configTypes, and its name is derived from the type. A metadata dictionary records the
 * hash of each stored table. ReadConfigMetadata must run first: it loads and checks that metadata.
 * The parse pass then fills configs, writes any newly received table to the persistent folder,
 * updates the hashes, saves the metadata, raises OnConfigLoaded and preloads the files named by
 * RequiredFilesConfig.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PBConfig;

public class Config : IConfig {
    /// <summary>
    /// Table name to deserialized entries; filled by ParseConfig, ReadConfig, Add and UpdateConfig.
    /// </summary>
    private Dictionary<string, IDictionary> configs = new Dictionary<string, IDictionary>();
    private string                          configMetadataFile;
    private string                          configMetadataBundleFile;
    /// <summary>
    /// Table name to stored hash. It is null until ReadConfigMetadata runs, so Load and LoadLocally
    /// call that first.
    /// </summary>
    private PBConfigMetadataDict            configMetadataDict;
    private string                          persistentDataPath = Application.persistentDataPath;
    private string                          bundleDataPath     = string.Format("{0}/Configs", Application.streamingAssetsPath);
    private RemoteAssetLoader               ral;
    /// <summary>
    /// Holds the last RPC response; LoadSavedConfig uses its own local empty dictionary instead.
    /// </summary>
    private IDictionary<string, object>     result;

    private interface IConfigType {
        string GetName();
        void Parse(IDictionary<string, object> result, Config cfg);
    }

    private class ConfigType<T> : IConfigType {
        public ConfigType() {}

        public string GetName() {
            // Keeps only the text after the last dot, so a type printed as Ns.ShopConfig gives the
            // key ShopConfig.
            string[] typeParts = typeof(T).ToString().Split('.');
            return typeParts[typeParts.Length - 1];
        }

        public void Parse(IDictionary<string, object> result, Config cfg) {
            // Passes the short type name explicitly, which is the same key ParseConfig would
            // derive itself.
            cfg.ParseConfig<T>(result, GetName());
        }
    }

    private List<IConfigType> configTypes = new List<IConfigType>() {
        new ConfigType<BundleIndex.BundleIndexConfig>(),
        new ConfigType<ExhibitConfig>(),
        new ConfigType<ShopConfig>(),
        new ConfigType<LockItemConfig>(),
        new ConfigType<LevelConfig>(),
        new ConfigType<LobbyConfig>(),
        new ConfigType<AchievementConfig>(),
        new ConfigType<ItemRewardConfig>(),
        new ConfigType<ItemRewardCategoryConfig>(),
        new ConfigType<PictureScoreConfig>(),
        new ConfigType<DecorationConfig>(),
        new ConfigType<PlayerLevelConfig>(),
        new ConfigType<CollectionConfig>(),
        new ConfigType<ExplorerBuildingConfig>(),
        new ConfigType<AnimalConfig>(),
        new ConfigType<BankConfig>(),
        new ConfigType<DialogConfig>(),
        new ConfigType<CameraConfig>(),
        new ConfigType<LabConfig>(),
        new ConfigType<ParkingLotConfig>(),
        new ConfigType<MuseumConfig>(),
        new ConfigType<MarketConfig>(),
        new ConfigType<MarketCategoryConfig>(),
        new ConfigType<IslandConfig>(),
        new ConfigType<IAPConfig>(),
        new ConfigType<GiftRewardConfig>(),
        new ConfigType<SocialGiftRewardConfig>(),
        new ConfigType<LocalNotificationConfig>(),
        new ConfigType<LevelUnlockedItemsConfig>(),
        new ConfigType<BuildingUnlockedItemsConfig>(),
        new ConfigType<LockReasonConfig>(),
        new ConfigType<MusicConfig>(),
        new ConfigType<VisitorConfig>(),
        new ConfigType<CameraIslandConfig>(),
        new ConfigType<GameUpdateConfig>(),
        new ConfigType<QuestConfig>(),
        new ConfigType<QuestCategoryConfig>(),
        new ConfigType<WorldDropRewardConfig>(),
        new ConfigType<WorldDropsConfig>(),
        new ConfigType<PromotionButtonConfig>(),
        new ConfigType<PromotionModalConfig>(),
        new ConfigType<IAPCategoryConfig>(),
        new ConfigType<SocialConfig>(),
        new ConfigType<DailySnapConfig>(),
        new ConfigType<DailySnapWeightsConfig>(),
        new ConfigType<EncounterToursConfig>(),
        new ConfigType<DailySnapPrizeConfig>(),
        new ConfigType<DailySnapCategoryConfig>()
    };

    public Config() {}

    public Config(RemoteAssetLoader ral) {
        configMetadataFile = string.Format("{0}/{1}.bin", persistentDataPath, "ConfigMeta");
        configMetadataBundleFile = string.Format("{0}/{1}.bin", bundleDataPath, "ConfigMeta");
        this.ral = ral;
    }

    public event ConfigLoaded OnConfigLoaded;
    public event ConfigFailed OnConfigFailed;

    private string GetKey<T>() {
        string[] typeParts = typeof(T).ToString().Split('.');
        return typeParts[typeParts.Length - 1];
    }

    public void Add(string key, IDictionary records) {
        // Dictionary.Add throws if the key is already present, unlike the indexer writes used
        // elsewhere.
        configs.Add(key ,records);
    }

    public virtual IDictionary Get(string key) {
        if(!configs.ContainsKey(key)) {
            // The empty dictionary is not stored, so entries written into it are lost and
            // HasConfig stays false.
            return new Dictionary<string, PBConfig.PBConfig>();
        }
        return configs[key];
    }

    public virtual IDictionary Get<T>() where T : class {
        string key = GetKey<T>();
        return Get(key);
    }

    public virtual bool HasConfig(string key) {
        return configs.ContainsKey(key);
    }

    public void Load() {
        ReadConfigMetadata();
        Dictionary<string, object> request = new Dictionary<string, object>();
        foreach(IConfigType configType in configTypes) {
            // An empty string is sent for a table with no known hash.
            request[configType.GetName()] = string.Empty;
        }
        request["RequiredFilesConfig"] = string.Empty;
        request[LocalizationManager.GetSystemLanguageTextConfigName()] = string.Empty;
        // Tables that have metadata send their stored hash instead of the empty string.
        foreach(string key in configMetadataDict.Keys) {
            if(request.ContainsKey(key)) {
                request[key] = configMetadataDict[key].Hash;
            }
        }
        RPCRequest rpcRequest = RPCFactory.Config(request, OnRequestCompleted);
        RPCService rpcService = Singleton<GeneralManager>.Instance.GetComponent<RPCService>();
        rpcService.AddRequest(rpcRequest);
    }

    public void LoadLocally() {
        ReadConfigMetadata();
        LoadSavedConfig();
    }

    private void OnRequestCompleted(RPCResponse response) {
        result = (IDictionary<string, object>)response.Result;
        if(!response.Success) {
            OnConfigFailed();
            return;
        }

        // Each listed table is taken from the response when present, or else read from disk by
        // ReadConfig.
        foreach(IConfigType configType in configTypes) {
            configType.Parse(result, this);
        }
        // Runs only after every listed table, BundleIndexConfig included, has been placed in
        // configs.
        ral.LoadBundleIndex(this);
        ParseConfig<TextConfig>(result, LocalizationManager.GetSystemLanguageTextConfigName());
        EnquequeRequiredFiles(result);

        // Saved after all parse steps, so the file holds every hash updated above.
        SaveConfigMetadata();

        if(OnConfigLoaded != null) {
            OnConfigLoaded();
        }
    }

    private void LoadSavedConfig() {
        // With an empty result, every ParseConfig call falls through to ReadConfig, so only files
        // already on disk are used.
        IDictionary<string, object> result = new Dictionary<string, object>();
        foreach(IConfigType configType in configTypes) {
            configType.Parse(result, this);
        }
        ral.LoadBundleIndex(this);
        ParseConfig<TextConfig>(result, LocalizationManager.GetSystemLanguageTextConfigName());
        EnquequeRequiredFiles(result);

        SaveConfigMetadata();

        if(OnConfigLoaded != null) {
            OnConfigLoaded();
        }
    }

    private void ParseConfig<TProto>(IDictionary<string, object> result, string configName = null) {
        if(configName == null) {
            configName = GetKey<TProto>();
        }
        // A response entry holds the file name, the hash and the base64 data. The table is
        // deserialized, kept in memory, written to disk and its hash recorded.
        if(result.ContainsKey(configName)) {
            IDictionary<string, object> configObj = (IDictionary<string, object>)result[configName];
            string configFilename = (string)configObj["filename"];
            string configHash = (string)configObj["hash"];
            string configByteStr = (string)configObj["data"];
            IDictionary<string, TProto> configEntries = PBConfigSerializerWrapper.DeserializeConfigStringBase64<TProto>(configByteStr);
            configs[configName] = (IDictionary)configEntries;
            SaveConfigBase64(configFilename, configByteStr);
            if(!configMetadataDict.ContainsKey(configName)) {
                configMetadataDict[configName] = new PBConfigMetadata();
            }
            configMetadataDict[configName].Hash = configHash;
        }
        else {
            // A table missing from the result is loaded from the file named by its stored hash, if
            // there is one.
            ReadConfig<TProto>(configName);
        }
    }

    public void UpdateConfig<T>(IDictionary newObjects) where T : PBConfig.PBConfig {
        string key = GetKey<T>();
        if(configs.ContainsKey(key)) {
            // Existing entries with the same key are overwritten and the others are kept. The cast
            // assumes the stored dictionary was built for T.
            IDictionary<string, T> oldObjects = (IDictionary<string, T>)configs[key];
            foreach(string entryKey in newObjects.Keys) {
                oldObjects[entryKey] = (T)newObjects[entryKey];
            }
        } else {
            // When the table is absent, the given dictionary is stored as it is.
            configs[key] = newObjects;
        }
    }

    private void SaveConfigBase64(string filename, string configBase64) {
        // The file name comes from the response, so the resolved path is checked before writing.
        string path = string.Format("{0}/{1}", persistentDataPath, filename);
        if(!IsInsideFolder(persistentDataPath, path)) {
            Debug.LogWarning("Configuration file: " + filename + " is outside the data folder, not saved.");
            return;
        }
        using(StreamWriter writer = new StreamWriter(path)) {
            writer.Write(configBase64);
        }
    }

    private static bool IsInsideFolder(string folder, string path) {
        // The trailing slash ensures that a sibling folder whose name starts with the same text
        // does not match.
        string baseDir = Path.GetFullPath(folder + "/");
        string fullPath = Path.GetFullPath(path);
        // Resolves paths such as "a/../../x" before comparing. The length test rejects a path that
        // is the folder itself.
        return fullPath.Length > baseDir.Length && fullPath.StartsWith(baseDir, StringComparison.Ordinal);
    }

    private void ReadConfig<TProto>(string configName) {
        if(configMetadataDict.ContainsKey(configName)) {
            string hash = configMetadataDict[configName].Hash;
            // Files are named name-hash.bin in both folders, so only the file for the recorded
            // hash is read.
            string bundleConfigFile = string.Format("{0}/{1}-{2}.bin", bundleDataPath, configName, hash);
            string persistentConfigFile = string.Format("{0}/{1}-{2}.bin", persistentDataPath, configName, hash);
            IDictionary<string, TProto> configData = PBConfigSerializerWrapper.DeserializeConfigBase64<TProto>(persistentConfigFile);
            // The persistent copy is preferred; the bundled copy is used when the persistent one
            // yields null.
            if(configData == null) {
                configData = PBConfigSerializerWrapper.DeserializeConfigBase64<TProto>(bundleConfigFile);
            }
            // If neither file loads, the table stays absent and Get returns an empty dictionary.
            if(configData != null) {
                configs[configName] = (IDictionary)configData;
            }
        }
    }

    private void SaveConfigMetadata() {
        PBConfigSerializerWrapper.SerializeConfigMetadata(configMetadataDict, configMetadataFile);
    }

    private bool VerifyFile(string configName, string storedHash, string filePath) {
        // Verify if file is missing or corrupted due to external factor.
        bool fileVerified = true;
        // A missing file fails at once, and the hash is not computed.
        fileVerified = File.Exists(filePath);
        if(!fileVerified) {
            Debug.LogWarning("Configuration file: " + configName + "-" + storedHash + ".bin not found.");
        }
        if(fileVerified) {
            using (FileStream file = File.OpenRead(filePath)) {
                HashAlgorithm sha = new SHA1CryptoServiceProvider();
                // The SHA-1 bytes become lowercase hex without dashes (for example "0A-FF" gives
                // "0aff"), the form in which stored hashes are compared.
                string shouldBeHash = BitConverter.ToString(sha.ComputeHash(file));
                shouldBeHash = shouldBeHash.Replace("-", string.Empty).ToLower();
                // The comparison is ordinal and case-sensitive, so a stored hash with uppercase
                // letters never matches.
                fileVerified = string.Equals(shouldBeHash, storedHash);
                if (!fileVerified) {
                    Debug.LogWarning("Configuration file: " + configName + " hash differs: " +
                        "{'shouldBe': '" + shouldBeHash + "', 'current': '" + storedHash + "'}");
                }
            }
        }
        return fileVerified;
    }

    private void ReadConfigMetadata() {
        // The persistent metadata is tried first, then the bundled copy, then an empty dictionary,
        // so the field is never null afterwards.
        configMetadataDict = PBConfigSerializerWrapper.DeserializeConfigMetadata(configMetadataFile);
        if(configMetadataDict == null) {
            configMetadataDict = PBConfigSerializerWrapper.DeserializeConfigMetadata(configMetadataBundleFile);
        }
        if(configMetadataDict == null) {
            configMetadataDict = new PBConfigMetadataDict();
        }

        IDictionary<string, string> newFilesToLoad = new Dictionary<string, string>();
        IDictionary<string, string> corruptedFiles = new Dictionary<string, string>();
        // A persistent file that fails verification is deleted. Its metadata entry stays only when
        // the bundled file with the same hash verifies, for ReadConfig to fall back to; otherwise
        // the entry is dropped, so Load asks for the table again.
        foreach(string configName in configMetadataDict.Keys) {
            string persistentConfigFile = string.Format("{0}/{1}-{2}.bin", persistentDataPath, configName, configMetadataDict[configName].Hash);
            bool fileVerified = VerifyFile(configName, configMetadataDict[configName].Hash, persistentConfigFile);
            if(!fileVerified) {
                corruptedFiles[configName] = persistentConfigFile;
                string bundleConfigFile = string.Format("{0}/{1}-{2}.bin", bundleDataPath, configName, configMetadataDict[configName].Hash);
                bool bundledFileVerified = VerifyFile(configName, configMetadataDict[configName].Hash, bundleConfigFile);
                if(!bundledFileVerified) {
                    newFilesToLoad[configName] = persistentConfigFile;
                }
            }
        }
        // Deletions and removals are collected first and applied after the loop, so the dictionary
        // is not changed while it is being enumerated.
        foreach (KeyValuePair<string, string> pair in corruptedFiles) {
            File.Delete(pair.Value);
        }
        foreach (KeyValuePair<string, string> pair in newFilesToLoad) {
            configMetadataDict.Remove(pair.Key);
        }
    }

    private void EnquequeRequiredFiles(IDictionary<string, object> result) {
        // Handled like ParseConfig, but the data is a list of file names rather than a table, and
        // it is not kept in configs.
        string configName = GetKey<RequiredFilesConfig>();
        List<string> requiredFiles = null;
        if(result.ContainsKey(configName)) {
            IDictionary<string, object> config = (IDictionary<string, object>)result[configName];
            string configFilename = (string)config["filename"];
            string configHash = (string)config["hash"];
            string configByteStr = (string)config["data"];
            requiredFiles = PBConfigSerializerWrapper.DeserializeListStringBase64(configByteStr);
            SaveConfigBase64(configFilename, configByteStr);
            if(!configMetadataDict.ContainsKey(configName)) {
                configMetadataDict[configName] = new PBConfigMetadata();
            }
            configMetadataDict[configName].Hash = configHash;
        }
        else if(configMetadataDict.ContainsKey(configName)) {
            string hash = configMetadataDict[configName].Hash;
            string bundleConfigFile = string.Format("{0}/{1}-{2}.bin", bundleDataPath, configName, hash);
            string persistentConfigFile = string.Format("{0}/{1}-{2}.bin", persistentDataPath, configName, hash);
            // The persistent copy is tried first, then the bundled one.
            requiredFiles = PBConfigSerializerWrapper.DeserializeListBase64(persistentConfigFile);
            if(requiredFiles == null){
                requiredFiles = PBConfigSerializerWrapper.DeserializeListBase64(bundleConfigFile);
            }
        }

        if(requiredFiles != null) {
            // Preloading.
            foreach(string file in requiredFiles) {
                // Each named file is handed to the asset loader at normal priority; the list is
                // not stored.
                ral.PreloadAsset(file, AssetDownloadManager.Priority.NORMAL);
            }
        }
    }
}
