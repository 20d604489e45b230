/*
 * Holds a three-float vector that protobuf-net serializes, with x, y and z as tags 1, 2 and 3.
 */
namespace PBAnimalLevelConfig
{
    using ProtoBuf;


    [ProtoContract()]
    public class PBVector3
    {
        public PBVector3() {
            x = 0.0f;
            y = 0.0f;
            z = 0.0f;
        }
        public PBVector3( float x, float y, float z ) { this.x = x; this.y = y; this.z = z; }

        /// <summary>
        /// Changing these tag numbers breaks reading previously serialized data.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1)]
        public float x;

        [global::ProtoBuf.ProtoMember(2)]
        public float y;

        [global::ProtoBuf.ProtoMember(3)]
        public float z;
    }

}
