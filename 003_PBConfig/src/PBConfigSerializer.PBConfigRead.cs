/*
 * Deserializes a PBConfig.PBConfig from a protobuf-net ProtoReader, where each concrete config
 * kind arrives as a nested sub-message under its own field number in the range 100 to 149. A
 * single loop reads field headers. A recognised number first promotes the current instance to the
 * matching subtype, carrying over any data it already holds, then passes the sub-message to the
 * Read overload for that subtype and keeps the object it returns. Any other field is skipped, and
 * a null instance at a skipped field or at the end of the message is reported through
 * ThrowCannotCreateInstance. Callers must use the returned reference, because it can differ from
 * the one they passed in.
 */
using ProtoBuf;
using PBConfig;

public sealed partial class PBConfigSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Reads fields until ReadFieldHeader returns zero or less, which marks the end of the current
    /// message or sub-item. config may be null or an instance the caller already built. The result
    /// is whatever config holds after the last field, which may be a newly created subtype
    /// instance. Example: for a message holding only field 110 with config null, a null LevelConfig
    /// is passed to the LevelConfig overload, and that overload's return value is returned from
    /// here.
    /// </summary>
    private static PBConfig.PBConfig Read(PBConfig.PBConfig config, ProtoReader reader) {
      int fieldNumber;
      // The assignment inside the condition both fetches the next header and tests it. A value of
      // 0 ends the loop, so an empty message goes straight to the null check after the loop.
      while ((fieldNumber = reader.ReadFieldHeader()) > 0) {
        // Declared once and reassigned in each branch, the token pairs each StartSubItem with its
        // matching EndSubItem.
        SubItemToken token;
        // Field 100 carries an AchievementConfig sub-message.
        if (fieldNumber == 100) {
          // Promotion happens only when an instance exists and is not already an AchievementConfig
          // or a type derived from it. A null config skips this block and is passed on as null.
          if (config != null && !(config is AchievementConfig)) {
            AchievementConfig created = new AchievementConfig();
            // NoteObject registers the new instance with the reader before it is filled, so
            // reference tracking records the object that will actually be returned instead of the
            // old one.
            ProtoReader.NoteObject(created, reader);
            // Merge copies the data already read into the old instance across to created and
            // returns the target. This keeps values seen before this field from being lost, and
            // config now points at the subtype instance.
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          // After the block above, this cast cannot fail for a non-null config. For a null config
          // it simply yields null.
          AchievementConfig subtype = (AchievementConfig)config;
          // StartSubItem confines the reader to the length-delimited sub-message, so the nested
          // Read stops at its end instead of consuming later fields of the outer message.
          token = ProtoReader.StartSubItem(reader);
          // Because subtype is statically an AchievementConfig, C# overload resolution picks the
          // Read overload whose parameter type best matches it. Its return value replaces config.
          config = Read(subtype, reader);
          // EndSubItem must receive the same token and restores the outer message bounds. Without
          // it the reader would stay confined to the finished sub-item.
          ProtoReader.EndSubItem(token, reader);
          // Jumps to the next header so that the fallback skip at the bottom of the loop does not
          // run for a handled field.
          continue;
        }
        // Field 101 is an AnimalConfig, handled with the same sequence as field 100: promote,
        // bound, read, close.
        if (fieldNumber == 101) {
          if (config != null && !(config is AnimalConfig)) {
            AnimalConfig created = new AnimalConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          AnimalConfig subtype = (AnimalConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Example: config is an AnimalConfig when field 102 arrives. It is not a BankConfig, so a
        // new BankConfig receives the merged data and replaces it, and all later fields apply to
        // that BankConfig.
        if (fieldNumber == 102) {
          if (config != null && !(config is BankConfig)) {
            BankConfig created = new BankConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          BankConfig subtype = (BankConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 103 reads a CameraConfig. The type check runs on every occurrence, so a repeated
        // 103 reuses the existing CameraConfig instead of creating another.
        if (fieldNumber == 103) {
          if (config != null && !(config is CameraConfig)) {
            CameraConfig created = new CameraConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          CameraConfig subtype = (CameraConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 104 reads a CollectionConfig through the same promote, read and close steps.
        if (fieldNumber == 104) {
          if (config != null && !(config is CollectionConfig)) {
            CollectionConfig created = new CollectionConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          CollectionConfig subtype = (CollectionConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 105 reads a DecorationConfig. When several different subtype fields appear, each
        // promotion replaces the previous instance, so the subtype of the last one read determines
        // the result.
        if (fieldNumber == 105) {
          if (config != null && !(config is DecorationConfig)) {
            DecorationConfig created = new DecorationConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          DecorationConfig subtype = (DecorationConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 106 reads a DialogConfig in the same way.
        if (fieldNumber == 106) {
          if (config != null && !(config is DialogConfig)) {
            DialogConfig created = new DialogConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          DialogConfig subtype = (DialogConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 107 reads an ExhibitConfig. The merge in the promotion step carries over what the
        // earlier instance held.
        if (fieldNumber == 107) {
          if (config != null && !(config is ExhibitConfig)) {
            ExhibitConfig created = new ExhibitConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          ExhibitConfig subtype = (ExhibitConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 108 reads an ExplorerBuildingConfig through the same sequence.
        if (fieldNumber == 108) {
          if (config != null && !(config is ExplorerBuildingConfig)) {
            ExplorerBuildingConfig created = new ExplorerBuildingConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          ExplorerBuildingConfig subtype = (ExplorerBuildingConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 109 reads a LabConfig. Here, as in every branch, StartSubItem must come before the
        // nested Read, and EndSubItem after it.
        if (fieldNumber == 109) {
          if (config != null && !(config is LabConfig)) {
            LabConfig created = new LabConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          LabConfig subtype = (LabConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 110 reads a LevelConfig the same way.
        if (fieldNumber == 110) {
          if (config != null && !(config is LevelConfig)) {
            LevelConfig created = new LevelConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          LevelConfig subtype = (LevelConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 111 reads a LobbyConfig.
        if (fieldNumber == 111) {
          if (config != null && !(config is LobbyConfig)) {
            LobbyConfig created = new LobbyConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          LobbyConfig subtype = (LobbyConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 112 reads a LockItemConfig through the same promote, read and close steps.
        if (fieldNumber == 112) {
          if (config != null && !(config is LockItemConfig)) {
            LockItemConfig created = new LockItemConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          LockItemConfig subtype = (LockItemConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 113 reads a LockReasonConfig.
        if (fieldNumber == 113) {
          if (config != null && !(config is LockReasonConfig)) {
            LockReasonConfig created = new LockReasonConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          LockReasonConfig subtype = (LockReasonConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 114 reads a ParkingLotConfig in the same way.
        if (fieldNumber == 114) {
          if (config != null && !(config is ParkingLotConfig)) {
            ParkingLotConfig created = new ParkingLotConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          ParkingLotConfig subtype = (ParkingLotConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 115 reads a PictureScoreConfig.
        if (fieldNumber == 115) {
          if (config != null && !(config is PictureScoreConfig)) {
            PictureScoreConfig created = new PictureScoreConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          PictureScoreConfig subtype = (PictureScoreConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 116 reads a PlayerLevelConfig through the same sequence.
        if (fieldNumber == 116) {
          if (config != null && !(config is PlayerLevelConfig)) {
            PlayerLevelConfig created = new PlayerLevelConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          PlayerLevelConfig subtype = (PlayerLevelConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 117 reads an ItemRewardCategoryConfig.
        if (fieldNumber == 117) {
          if (config != null && !(config is ItemRewardCategoryConfig)) {
            ItemRewardCategoryConfig created = new ItemRewardCategoryConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          ItemRewardCategoryConfig subtype = (ItemRewardCategoryConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 118 reads an ItemRewardConfig in the same way.
        if (fieldNumber == 118) {
          if (config != null && !(config is ItemRewardConfig)) {
            ItemRewardConfig created = new ItemRewardConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          ItemRewardConfig subtype = (ItemRewardConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 120 reads a ShopConfig. Any field number that matches none of these branches falls
        // through to the skip at the bottom of the loop.
        if (fieldNumber == 120) {
          if (config != null && !(config is ShopConfig)) {
            ShopConfig created = new ShopConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          ShopConfig subtype = (ShopConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 121 reads a VehicleConfig.
        if (fieldNumber == 121) {
          if (config != null && !(config is VehicleConfig)) {
            VehicleConfig created = new VehicleConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          VehicleConfig subtype = (VehicleConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 122 reads a ZoneConfig through the same steps.
        if (fieldNumber == 122) {
          if (config != null && !(config is ZoneConfig)) {
            ZoneConfig created = new ZoneConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          ZoneConfig subtype = (ZoneConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 123 reads a MarketConfig.
        if (fieldNumber == 123) {
          if (config != null && !(config is MarketConfig)) {
            MarketConfig created = new MarketConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          MarketConfig subtype = (MarketConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 124 reads a MarketCategoryConfig in the same way.
        if (fieldNumber == 124) {
          if (config != null && !(config is MarketCategoryConfig)) {
            MarketCategoryConfig created = new MarketCategoryConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          MarketCategoryConfig subtype = (MarketCategoryConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 125 reads a GiftRewardConfig.
        if (fieldNumber == 125) {
          if (config != null && !(config is GiftRewardConfig)) {
            GiftRewardConfig created = new GiftRewardConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          GiftRewardConfig subtype = (GiftRewardConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 126 reads an IslandConfig through the same sequence.
        if (fieldNumber == 126) {
          if (config != null && !(config is IslandConfig)) {
            IslandConfig created = new IslandConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          IslandConfig subtype = (IslandConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 127 reads a SocialGiftRewardConfig.
        if (fieldNumber == 127) {
          if (config != null && !(config is SocialGiftRewardConfig)) {
            SocialGiftRewardConfig created = new SocialGiftRewardConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          SocialGiftRewardConfig subtype = (SocialGiftRewardConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 128 reads a BuildingUnlockedItemsConfig.
        if (fieldNumber == 128) {
          if (config != null && !(config is BuildingUnlockedItemsConfig)) {
            BuildingUnlockedItemsConfig created = new BuildingUnlockedItemsConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          BuildingUnlockedItemsConfig subtype = (BuildingUnlockedItemsConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 129 reads a LevelUnlockedItemsConfig in the same way.
        if (fieldNumber == 129) {
          if (config != null && !(config is LevelUnlockedItemsConfig)) {
            LevelUnlockedItemsConfig created = new LevelUnlockedItemsConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          LevelUnlockedItemsConfig subtype = (LevelUnlockedItemsConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 130 reads an IAPConfig.
        if (fieldNumber == 130) {
          if (config != null && !(config is IAPConfig)) {
            IAPConfig created = new IAPConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          IAPConfig subtype = (IAPConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 131 reads a LocalNotificationConfig through the same steps.
        if (fieldNumber == 131) {
          if (config != null && !(config is LocalNotificationConfig)) {
            LocalNotificationConfig created = new LocalNotificationConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          LocalNotificationConfig subtype = (LocalNotificationConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 132 reads a MuseumConfig.
        if (fieldNumber == 132) {
          if (config != null && !(config is MuseumConfig)) {
            MuseumConfig created = new MuseumConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          MuseumConfig subtype = (MuseumConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 133 reads a MusicConfig.
        if (fieldNumber == 133) {
          if (config != null && !(config is MusicConfig)) {
            MusicConfig created = new MusicConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          MusicConfig subtype = (MusicConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 134 reads a CameraIslandConfig in the same way.
        if (fieldNumber == 134) {
          if (config != null && !(config is CameraIslandConfig)) {
            CameraIslandConfig created = new CameraIslandConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          CameraIslandConfig subtype = (CameraIslandConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 135 reads a GameUpdateConfig.
        if (fieldNumber == 135) {
          if (config != null && !(config is GameUpdateConfig)) {
            GameUpdateConfig created = new GameUpdateConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          GameUpdateConfig subtype = (GameUpdateConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 136 reads a QuestConfig through the same sequence.
        if (fieldNumber == 136) {
          if (config != null && !(config is QuestConfig)) {
            QuestConfig created = new QuestConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          QuestConfig subtype = (QuestConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 137 reads a QuestCategoryConfig.
        if (fieldNumber == 137) {
          if (config != null && !(config is QuestCategoryConfig)) {
            QuestCategoryConfig created = new QuestCategoryConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          QuestCategoryConfig subtype = (QuestCategoryConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 138 reads a WorldDropRewardConfig.
        if (fieldNumber == 138) {
          if (config != null && !(config is WorldDropRewardConfig)) {
            WorldDropRewardConfig created = new WorldDropRewardConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          WorldDropRewardConfig subtype = (WorldDropRewardConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 139 reads a WorldDropsConfig in the same way.
        if (fieldNumber == 139) {
          if (config != null && !(config is WorldDropsConfig)) {
            WorldDropsConfig created = new WorldDropsConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          WorldDropsConfig subtype = (WorldDropsConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 140 reads a PromotionButtonConfig.
        if (fieldNumber == 140) {
          if (config != null && !(config is PromotionButtonConfig)) {
            PromotionButtonConfig created = new PromotionButtonConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          PromotionButtonConfig subtype = (PromotionButtonConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 141 reads a PromotionModalConfig.
        if (fieldNumber == 141) {
          if (config != null && !(config is PromotionModalConfig)) {
            PromotionModalConfig created = new PromotionModalConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          PromotionModalConfig subtype = (PromotionModalConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 142 reads an IAPCategoryConfig through the same steps.
        if (fieldNumber == 142) {
          if (config != null && !(config is IAPCategoryConfig)) {
            IAPCategoryConfig created = new IAPCategoryConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          IAPCategoryConfig subtype = (IAPCategoryConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 143 is read into a SocialGiftRewardConfig using the same promote, read and close
        // sequence.
        if (fieldNumber == 143) {
          if (config != null && !(config is SocialGiftRewardConfig)) {
            SocialGiftRewardConfig created = new SocialGiftRewardConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          SocialGiftRewardConfig subtype = (SocialGiftRewardConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 144 reads a SocialConfig.
        if (fieldNumber == 144) {
          if (config != null && !(config is SocialConfig)) {
            SocialConfig created = new SocialConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          SocialConfig subtype = (SocialConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 145 reads a TextConfig in the same way.
        if (fieldNumber == 145) {
          if (config != null && !(config is TextConfig)) {
            TextConfig created = new TextConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          TextConfig subtype = (TextConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 146 reads a DailySnapConfig.
        if (fieldNumber == 146) {
          if (config != null && !(config is DailySnapConfig)) {
            DailySnapConfig created = new DailySnapConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          DailySnapConfig subtype = (DailySnapConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 147 reads a DailySnapWeightsConfig.
        if (fieldNumber == 147) {
          if (config != null && !(config is DailySnapWeightsConfig)) {
            DailySnapWeightsConfig created = new DailySnapWeightsConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          DailySnapWeightsConfig subtype = (DailySnapWeightsConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 148 reads a DailySnapCategoryConfig through the same sequence.
        if (fieldNumber == 148) {
          if (config != null && !(config is DailySnapCategoryConfig)) {
            DailySnapCategoryConfig created = new DailySnapCategoryConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          DailySnapCategoryConfig subtype = (DailySnapCategoryConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Field 149, the highest number handled, reads a DailySnapPrizeConfig.
        if (fieldNumber == 149) {
          if (config != null && !(config is DailySnapPrizeConfig)) {
            DailySnapPrizeConfig created = new DailySnapPrizeConfig();
            ProtoReader.NoteObject(created, reader);
            config = (PBConfig.PBConfig)ProtoReader.Merge(reader, config, created);
          }
          DailySnapPrizeConfig subtype = (DailySnapPrizeConfig)config;
          token = ProtoReader.StartSubItem(reader);
          config = Read(subtype, reader);
          ProtoReader.EndSubItem(token, reader);
          continue;
        }
        // Only field numbers without a branch above reach this point. If config is still null, no
        // instance exists to receive the field, so ThrowCannotCreateInstance is called for the
        // base type.
        if ((object)config == null) {
          ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(PBConfig.PBConfig));
          // This assignment runs only if the throw helper returns, and it leaves config null.
          config = null;
        }
        // SkipField discards the payload of the unrecognised field whatever its wire type, which
        // keeps the reader aligned on the next header.
        reader.SkipField();
      }
      // After the loop, a config that is still null, for example from an empty message read with
      // null input, is reported the same way.
      if ((object)config == null) {
        ProtoBuf.Meta.TypeModel.ThrowCannotCreateInstance(typeof(PBConfig.PBConfig));
        config = null;
      }
      // Returns the instance that may have been replaced. The caller must store this value rather
      // than rely on the argument it passed.
      return config;
    }
}
