/*
 * Protobuf contract for a music track. It can report the track file as a required download, using
 * the base class's GetRequiredFiles override hook.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig
{
    [ProtoContract]
    public class MusicConfig : PBConfig
    {
        [ProtoMember(1)]
        override public string Uid { get; set; }

        [ProtoMember(2)]
        public string Filename { get; set; }

        [ProtoMember(3)]
        public int DownloadPriority { get; set; }

        [ProtoMember(4)]
        public float Volume { get; set; }

        /// <summary>
        /// With Filename "a" and DownloadPriority 3, this returns one entry ["a", "3"]. A null or
        /// empty filename returns null, not an empty list.
        /// </summary>
        public override IList<IList<string>> GetRequiredFiles()
        {
            if (!string.IsNullOrEmpty(Filename))
            {
                var files = new List<IList<string>>();
                files.Add(new List<string>() { Filename, DownloadPriority.ToString() });
                return files;
            }
            return null;
        }
    }
}
