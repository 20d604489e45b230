// Stand-in for Unity.IO.Compression (Unity's port of System.IO.Compression): raw DEFLATE through the
// runtime's own System.IO.Compression.DeflateStream.
using System.IO;

namespace Unity.IO.Compression
{
	public enum CompressionMode { Decompress, Compress }

	public class DeflateStream : System.IO.Compression.DeflateStream
	{
		public DeflateStream(Stream stream, CompressionMode mode) : this(stream, mode, false) { }

		public DeflateStream(Stream stream, CompressionMode mode, bool leaveOpen)
			: base(stream, mode == CompressionMode.Compress ? System.IO.Compression.CompressionMode.Compress : System.IO.Compression.CompressionMode.Decompress, leaveOpen) { }
	}
}
