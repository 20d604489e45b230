using System;
using System.IO;
using PBGame;
using ProtoBuf;
using ProtoBuf.Meta;
using Unity.IO.Compression;
using System.Text;
using UnityEngine;


/// <summary>
/// Meant to be a swiss-army knife class for manipulating protobuffer objects in various ways
/// </summary>

abstract class PBHelper
{
    /// <summary>
    /// Six ASCII characters, one byte each, written in plain text before the compressed payload.
    /// </summary>
    public const string GAMESAVE_HEADER ="SNAP00";


	protected PBHelper ()
	{

	}


    /// <summary>
    /// Six bytes is a multiple of three, so they encode to exactly 8 Base64 characters with no
    /// padding. That makes this string a literal prefix of any encoded save, which is what the
    /// StartsWith check relies on.
    /// </summary>
    private static string GAMESAVE_HEADER_BASE64 = Convert.ToBase64String(Encoding.ASCII.GetBytes(GAMESAVE_HEADER));
    private static byte[] GAMESAVE_HEADER_BYTES = Encoding.ASCII.GetBytes(GAMESAVE_HEADER);
    public static T DecodeByteArrayPB<T> (byte[] bytes)
    {
        PBGameSerializer.PBGameSerializer model = new PBGameSerializer.PBGameSerializer();

        T proto;

        using (MemoryStream ms = new MemoryStream(bytes))
        {
            proto = (T)model.Deserialize(ms, null, typeof(T));
        }

        return proto;
    }

    public static byte[] EncodePBToByteArray (object proto) 
    {
        PBGameSerializer.PBGameSerializer model = new PBGameSerializer.PBGameSerializer();

        using (MemoryStream ms = new MemoryStream())
        {
            model.Serialize(ms, proto);   
            return ms.ToArray();
        }
    }
    
    public static string BytesToCompressedBase64(byte[] bytes)
    {
        // Layout is header bytes followed by raw DEFLATE data, all Base64 encoded.
        using (MemoryStream pbStream = new MemoryStream ()) {

            // Write the header in plaintext
            pbStream.Write(GAMESAVE_HEADER_BYTES, 0, GAMESAVE_HEADER_BYTES.Length);

            // Write the payload as DEFLATE - leave open so we can get the bytes
            using (DeflateStream gz = new DeflateStream (pbStream, CompressionMode.Compress, true)) {
                // The DeflateStream has to be disposed before ToArray so its last block is
                // flushed. leaveOpen keeps pbStream usable after that.
                gz.Write (bytes, 0, bytes.Length);
            }

            return Convert.ToBase64String(pbStream.ToArray());
        }
    }

    public static byte[] BytesFromCompressedBase64(string base64)
    {

        // A string without the header throws here before any decoding. Text that is not valid
        // Base64 fails later, in FromBase64String.
        if (!base64.StartsWith (GAMESAVE_HEADER_BASE64)) {
            throw new Exception ("INVALID HEADER");
        }

        byte[] all = Convert.FromBase64String (base64);
        using (MemoryStream ms = new MemoryStream(all)) {

            //Strip the HEADER
            using (MemoryStream pbStream = new MemoryStream ()) {
                // Strip the header - annoying there isn't a standard ASCII implementation of Encoding
                for (int i = 0, j = GAMESAVE_HEADER.Length; i < j; i++) {
                    // Skips the header bytes. The string length equals the byte count because each
                    // ASCII character is one byte.
                    ms.ReadByte ();
                }

                // The bytestream is now the compressed data - pipe that through the decompressed
                // filestream to our memory stream
                using (DeflateStream gz = new DeflateStream (ms, CompressionMode.Decompress)) {
                    Extensions.CopyTo (gz, pbStream);
                }
                return pbStream.ToArray ();
            }

        }
    }


}
