// Writes the data the start reads from StreamingAssets: the starter save Game.bin (a PBPlayer, protobuf) and
// Configs/ (each table as base64 protobuf in <Name>-<hash>.bin, hash = SHA-1 of the file's text, listed in
// ConfigMeta.bin). Rows are only those the start needs; job issues add theirs here and rerun.
// Run: dotnet run --project 001_EvnoMex/StreamingAssets/MakeData
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using PBConfig;
using PBGame;

static class MakeData
{
	static readonly string Root = Path.GetFullPath(Path.Combine(Here(), ".."));
	static readonly string ConfigDir = Path.Combine(Root, "Configs");
	static readonly PBConfigMetadataDict Meta = new PBConfigMetadataDict();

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

		using (FileStream file = File.Create(Path.Combine(ConfigDir, "ConfigMeta.bin"))) {
			new PBConfigSerializer().Serialize(file, Meta);
		}

		// A new player: level 1 with an empty museum; Player and Museum fill in every other collection.
		PBPlayer player = new PBPlayer { Museum = new PBMuseum(), Level = 1 };
		using (FileStream file = File.Create(Path.Combine(Root, "Game.bin"))) {
			new PBGameSerializer.PBGameSerializer().Serialize(file, player);
		}
	}

	static void Table(string name, object rows)
	{
		MemoryStream stream = new MemoryStream();
		new PBConfigSerializer().Serialize(stream, rows);
		string text = Convert.ToBase64String(stream.ToArray());
		string hash = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
		File.WriteAllText(Path.Combine(ConfigDir, name + "-" + hash + ".bin"), text);
		Meta[name] = new PBConfigMetadata { Hash = hash };
	}
}
