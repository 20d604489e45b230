// Writes the data the start reads from StreamingAssets: the starter save Game.bin (a PBPlayer, protobuf) and
// Configs/ (each table as base64 protobuf in <Name>-<hash>.bin, hash = SHA-1 of the file's text, listed in
// ConfigMeta.bin). Rows here are those the start needs; each job area adds its own in Rows.<Area>.cs (a static
// method named Rows<Area> in this partial class, run in name order before the tables are written) and reruns.
// Run: dotnet run --project 001_EvnoMex/StreamingAssets/MakeData
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using PBConfig;
using PBGame;

static partial class MakeData
{
	static readonly string Root = Path.GetFullPath(Path.Combine(Here(), ".."));
	static readonly string ConfigDir = Path.Combine(Root, "Configs");
	static readonly PBConfigMetadataDict Meta = new PBConfigMetadataDict();
	// Every table by name, written after the area files' Rows* methods (Rows.<Area>.cs) have added their rows.
	static readonly SortedDictionary<string, object> Tables = new SortedDictionary<string, object>(StringComparer.Ordinal);
	// A new player: level 1 with an empty museum; Player and Museum fill in every other collection.
	static readonly PBPlayer Player = new PBPlayer { Museum = new PBMuseum(), Level = 1 };

	static string Here([CallerFilePath] string file = "") => Path.GetDirectoryName(file);

	static void Main()
	{
		if (Directory.Exists(ConfigDir)) Directory.Delete(ConfigDir, true);
		Directory.CreateDirectory(ConfigDir);

		Table("MuseumConfig", new MuseumConfigDict {
			["Museum"] = new MuseumConfig { Uid = "Museum" },
		});
		// GeneralManager.EvaluateLocks never yields while LockManager has no lock item: one Camera-target lock
		// (a Camera target has no unlock side effects) that player level 1 passes.
		Table("LockItemConfig", new LockItemConfigList {
			["start"] = new LockItemConfig { Uid = "start", Target = "start", TargetType = (int)LockTargetType.Camera, Type = (int)LockItemType.Player, Level = "0", Value_1 = "1" },
		});
		Table("MusicConfig", new MusicConfigDict());
		Table("PlayerLevelConfig", new PlayerLevelConfigList {
			["1"] = new PlayerLevelConfig { Uid = "1", Level = 1, RequiredXP = 0 },
		});
		// The text table is named by LocalizationManager.GetSystemLanguageTextConfigName (English here).
		Table("TextConfigEN", new TextConfigDict {
			["LOADING_STEP_6"] = new TextConfig { Uid = "LOADING_STEP_6", Text = "Loading" },
		});
		// Config.EnquequeRequiredFiles reads this table's metadata entry unconditionally; no file is required yet.
		Table("RequiredFilesConfig", new RequiredFilesConfig());

		foreach (MethodInfo rows in typeof(MakeData).GetMethods(BindingFlags.Static | BindingFlags.NonPublic).OrderBy(m => m.Name, StringComparer.Ordinal))
			if (rows.Name.StartsWith("Rows")) rows.Invoke(null, null);
		foreach (KeyValuePair<string, object> table in Tables) Write(table.Key, table.Value);

		using (FileStream file = File.Create(Path.Combine(ConfigDir, "ConfigMeta.bin"))) {
			new PBConfigSerializer().Serialize(file, Meta);
		}

		using (FileStream file = File.Create(Path.Combine(Root, "Game.bin"))) {
			new PBGameSerializer.PBGameSerializer().Serialize(file, Player);
		}
	}

	static void Table(string name, object rows)
	{
		Tables[name] = rows;
	}

	/// <summary>The table's rows as declared, for an area file to add rows to or change.</summary>
	static T Table<T>(string name) where T : new()
	{
		if (!Tables.ContainsKey(name)) Tables[name] = new T();
		return (T)Tables[name];
	}

	static void Write(string name, object rows)
	{
		MemoryStream stream = new MemoryStream();
		new PBConfigSerializer().Serialize(stream, rows);
		string text = Convert.ToBase64String(stream.ToArray());
		string hash = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
		File.WriteAllText(Path.Combine(ConfigDir, name + "-" + hash + ".bin"), text);
		Meta[name] = new PBConfigMetadata { Hash = hash };
	}
}
