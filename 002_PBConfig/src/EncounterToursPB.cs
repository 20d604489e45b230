/*
 * Protobuf contract that maps string keys to lists of tour numbers. It also holds a string for a
 * zip resource.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
    [ProtoContract]
    public class EncounterToursConfigDict: Dictionary<string, EncounterToursConfig>
    {
    }

    [ProtoContract]
    public class EncounterToursConfig : PBConfig
    {
        [ProtoMember(1)]
        override public string Uid { get; set; }

        [ProtoMember(2)]
        public Dictionary<string, TourList> TourList { get; set; }

        [ProtoMember(3)]
        public string EncounterToursZip { get; set; }
    }

    /// <summary>
    /// Wraps a list of ints in its own contract so it can be a dictionary value. The property above
    /// shares its name with this type.
    /// </summary>
    [ProtoContract]
    public class TourList
    {
        [ProtoMember(1)]
        public List<int> Tours { get; set; }
    }
}
