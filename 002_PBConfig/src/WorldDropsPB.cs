/*
 * Protobuf contract for world drop settings: a list of per-type spawn settings and a drops delay.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
    [ProtoContract]
    public class WorldDropsConfigDict: Dictionary<string, WorldDropsConfig>
    {
    }

    /// <summary>
    /// Configuration used for world drops.
    /// </summary>
    [ProtoContract]
    public class WorldDropsConfig : PBConfig
    {
        [ProtoMember(1)]
        override public string Uid { get; set; }

        /// <summary>
        /// Each entry holds an offline spawn rate, an offline cap and a spawn weight. Types carry
        /// no id, so they are told apart only by their position in the list.
        /// </summary>
        [ProtoMember(2)]
        public List<WorldDropTypeConfig> Types { get; set; }

        [ProtoMember(3)]
        public float DropsDelay { get; set; }
    }

    [ProtoContract]
    public class WorldDropTypeConfig
    {
        [ProtoMember(1)]
        public float OfflineSpawnRate { get; set; }

        [ProtoMember(2)]
        public int OfflineMaxDrops { get; set; }

        [ProtoMember(3)]
        public float SpawnWeight { get; set; }
    }

}
