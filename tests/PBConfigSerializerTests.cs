/*
 * Round-trips config objects through PBConfigSerializer: each test builds values in memory, writes
 * them to a stream, reads them back as a requested type and checks every field it set. The tests
 * cover the level table, read both as a dictionary interface and as its own type, the metadata
 * dictionary, and a list mixing two config kinds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PBConfig;
using Xunit;

// The precompiled PBConfigSerializer on the tables the game loads first.
public class PBConfigSerializerTests
{
    /// <summary>
    /// Uses a fresh serializer per call, passes null as Deserialize's second argument, and fails
    /// the test outright if the value writes no bytes.
    /// </summary>
    static object RoundTrip(object value, Type readAs)
    {
        var serializer = new PBConfigSerializer();
        var stream = new MemoryStream();
        serializer.Serialize(stream, value);
        Assert.NotEqual(0, stream.Length);
        // Writing leaves the position at the end, so without rewinding the read would start past
        // all the data.
        stream.Position = 0;
        return serializer.Deserialize(stream, null, readAs);
    }

    /// <summary>
    /// Builds a new table on each call, so the two round trips in the level test share no objects;
    /// level_b leaves AnimalList unset.
    /// </summary>
    static LevelConfigList Levels()
    {
        var encounter = new EncounterConfig { Prefab = "zebra", Weight = 3 };
        var group = new EncountersGroupConfig { Encounters = new List<EncounterConfig> { encounter } };
        return new LevelConfigList {
            ["level_a"] = new LevelConfig {
                Uid = "level_a", Name = "LEVEL_A", SceneName = "SceneA", ExhibitUid = "exhibit_a",
                Order = 2, CollectionMuseumValue = 5000000000L, AnimalList = new List<string> { "zebra", "lion" },
                TourEncounters = new Dictionary<string, TourEncountersConfig> {
                    ["tour_1"] = new TourEncountersConfig { Condition = "day", Groups = new List<EncountersGroupConfig> { group } }
                }
            },
            ["level_b"] = new LevelConfig { Uid = "level_b", Order = 1, CameraUid = "camera_b" }
        };
    }

    [Fact]
    public void LevelTableReadsBackAsTheGameAsksForIt()
    {
        // Config.ParseConfig asks for IDictionary<string, TProto>.
        var read = (IDictionary<string, LevelConfig>)RoundTrip(Levels(), typeof(IDictionary<string, LevelConfig>));

        // Keys must come back in insertion order, even though level_b has the lower Order.
        Assert.Equal(new[] { "level_a", "level_b" }, new List<string>(read.Keys).ToArray());
        LevelConfig a = read["level_a"];
        Assert.Equal("level_a", a.Uid);
        Assert.Equal("LEVEL_A", a.Name);
        Assert.Equal("SceneA", a.SceneName);
        Assert.Equal("exhibit_a", a.ExhibitUid);
        Assert.Equal(2, a.Order);
        // 5000000000 is above int.MaxValue (2147483647), so this checks the full 64-bit value
        // survives.
        Assert.Equal(5000000000L, a.CollectionMuseumValue);
        Assert.Equal(new[] { "zebra", "lion" }, a.AnimalList);
        TourEncountersConfig tour = a.TourEncounters["tour_1"];
        Assert.Equal("day", tour.Condition);
        Assert.Equal("zebra", tour.Groups[0].Encounters[0].Prefab);
        Assert.Equal(3, tour.Groups[0].Encounters[0].Weight);
        Assert.Equal(1, read["level_b"].Order);
        Assert.Equal("camera_b", read["level_b"].CameraUid);
        // A list that was never set stays null rather than becoming empty.
        Assert.Null(read["level_b"].AnimalList);

        Assert.IsType<LevelConfigList>(RoundTrip(Levels(), typeof(LevelConfigList)));
    }

    [Fact]
    public void MetadataDictRoundTrips()
    {
        var metadata = new PBConfigMetadataDict {
            ["LevelConfig"] = new PBConfigMetadata { Hash = "9f2c" },
            ["ShopConfig"] = new PBConfigMetadata { Hash = "" }
        };

        var read = Assert.IsType<PBConfigMetadataDict>(RoundTrip(metadata, typeof(PBConfigMetadataDict)));

        Assert.Equal(2, read.Count);
        Assert.Equal("9f2c", read["LevelConfig"].Hash);
        // An empty hash must read back as an empty string, not null.
        Assert.Equal("", read["ShopConfig"].Hash);
    }

    [Fact]
    public void ConfigListKeepsEachKind()
    {
        var configs = new List<PBConfig.PBConfig> {
            new LevelConfig { Uid = "level_a", SceneName = "SceneA" },
            new ExplorerBuildingConfig { Uid = "camp", JourneyTime = 1.5f, NumberOfVisits = new List<int> { 4, 6 } }
        };

        // Each element must keep its own subclass, with subclass-only fields such as JourneyTime
        // and NumberOfVisits intact.
        var read = (List<PBConfig.PBConfig>)RoundTrip(configs, typeof(List<PBConfig.PBConfig>));

        Assert.Equal(2, read.Count);
        var level = Assert.IsType<LevelConfig>(read[0]);
        Assert.Equal("level_a", level.Uid);
        Assert.Equal("SceneA", level.SceneName);
        var camp = Assert.IsType<ExplorerBuildingConfig>(read[1]);
        Assert.Equal("camp", camp.Uid);
        Assert.Equal(1.5f, camp.JourneyTime);
        Assert.Equal(new[] { 4, 6 }, camp.NumberOfVisits);
    }
}
