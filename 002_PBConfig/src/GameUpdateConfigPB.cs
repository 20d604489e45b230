/*
 * Protobuf contract for game update settings: a minimum required version, the latest version, two
 * update messages, two URLs and a list of loading screens.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
    [ProtoContract]
    public class GameUpdateConfigDict: Dictionary<string, GameUpdateConfig>
    {
    }

    [ProtoContract]
    public class GameUpdateConfig : PBConfig
    {
        [ProtoMember(1)]
        override public string Uid { get; set; }

        /// <summary>
        /// Versions are kept as strings, so ordering depends on the code that compares them.
        /// </summary>
        [ProtoMember(2)]
        public string MinRequiredVersion { get; set; }

        [ProtoMember(3)]
        public string LastVersion { get; set; }

        [ProtoMember(4)]
        public string ForceUpdateMessage { get; set; }

        [ProtoMember(5)]
        public string SimpleUpdateMessage { get; set; }

        [ProtoMember(6)]
        public string UpdateURL { get; set; }

        [ProtoMember(7)]
        public string ReviewURL { get; set; }

        [ProtoMember(8)]
        public List<string> LoadingScreens { get; set; }
    }

}
