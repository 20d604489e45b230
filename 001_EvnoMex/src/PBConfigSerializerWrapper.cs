/*
 * Reads protobuf-encoded config data through PBConfigSerializer from a disk file, a URL or a
 * Base64 string, and writes a single metadata dictionary to disk. Readers that take a path fetch
 * URL paths with Unity's WWW, waiting synchronously, and open other paths with File. The Base64
 * variants decode text to bytes before deserializing. Each method creates its own serializer and
 * shares no state. Every method catches all exceptions, and the readers return null on any
 * failure, so callers must check for null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Linq;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections;

public class PBConfigSerializerWrapper
{
    public PBConfigSerializerWrapper()
    {
    }

    public static IList<TProto> DeserializeConfig<TProto>(string filePath)
    {
        try
        {
            PBConfigSerializer configSerializer = new PBConfigSerializer();
            IList<TProto> config;
            if (filePath.Contains("://"))
            {
                WWW www = new WWW(filePath);
                while (!www.isDone)
                {
                }
                MemoryStream stream = new MemoryStream(www.bytes);
                // The as cast yields null instead of throwing when the result isn't an
                // IList<TProto>.
                config = configSerializer.Deserialize(stream, null, typeof (IList<TProto>)) as IList<TProto>;
                www.Dispose();
            }
            else
            {
                using (FileStream file = File.OpenRead(filePath))
                {
                    config = configSerializer.Deserialize(file, null, typeof (IList<TProto>)) as IList<TProto>;
                }
            }
            return config;
        }
        catch (Exception e)
        {
            // Any failure, including a parse error, lands here and is logged as a missing file;
            // the caller just gets null.
            Debug.Log("File does not exists in: " + filePath);
            return null;
        }
    }

    public static void SerializeConfigMetadata(PBConfig.PBConfigMetadataDict configMetadataDict, string filePath)
    {
        try
        {
            PBConfigSerializer configSerializer = new PBConfigSerializer();
            // File.Create truncates an existing file, so the previous metadata is replaced rather
            // than appended to.
            using (FileStream file = File.Create(filePath))
            {
                configSerializer.Serialize(file, configMetadataDict);
            }
        }
        catch (Exception e)
        {
            // Failure is only logged; the method returns normally, so callers can't tell whether
            // the file was written.
            Debug.LogError("Failed to save configmetadata " + e.Message);
        }
    }

    public static PBConfig.PBConfigMetadataDict DeserializeConfigMetadata(string filePath)
    {
        try
        {
            PBConfigSerializer configSerializer = new PBConfigSerializer();
            PBConfig.PBConfigMetadataDict config;
            // Same URL-or-file split as DeserializeConfig, but it expects one metadata dictionary
            // instead of a list.
            if (filePath.Contains("://"))
            {
                WWW www = new WWW(filePath);
                while (!www.isDone)
                {
                }
                MemoryStream stream = new MemoryStream(www.bytes);
                config = configSerializer.Deserialize(stream, null, typeof (PBConfig.PBConfigMetadataDict)) as PBConfig.PBConfigMetadataDict;
                www.Dispose();
            }
            else
            {
                using (FileStream file = File.OpenRead(filePath))
                {
                    config = configSerializer.Deserialize(file, null, typeof (PBConfig.PBConfigMetadataDict)) as PBConfig.PBConfigMetadataDict;
                }
            }
            return config;
        }
        catch (Exception e)
        {
            // Unlike the other readers, failures here return null without logging anything.
            return null;
        }
    }

    public static IDictionary<string, TProto> DeserializeConfigStringBase64<TProto>(string configBase64)
    {
        try
        {
            PBConfigSerializer configSerializer = new PBConfigSerializer();

            IDictionary<string, TProto> config;
            // Invalid Base64 throws FormatException and a null string throws
            // ArgumentNullException; both are caught below and give null.
            byte[] data = Convert.FromBase64String(configBase64);
            MemoryStream stream = new MemoryStream(data);
            config = configSerializer.Deserialize(stream, null, typeof (IDictionary<string, TProto>)) as IDictionary<string, TProto>;
            return config;
        }
        catch (Exception e)
        {
            Debug.Log("Error when deserializing " + typeof (TProto).ToString());
            return null;
        }
    }

    public static IDictionary<string, TProto> DeserializeConfigBase64<TProto>(string filePath)
    {
        try
        {
            PBConfigSerializer configSerializer = new PBConfigSerializer();
            IDictionary<string, TProto> config;
            string base64;
            if (filePath.Contains("://"))
            {
                WWW www = new WWW(filePath);
                while (!www.isDone)
                {
                }
                // Here the downloaded or read content is Base64 text, not raw protobuf bytes, so
                // it is taken as a string and decoded first.
                base64 = www.text;
                www.Dispose();
            }
            else
            {
                base64 = File.ReadAllText(filePath);
            }
            byte[] data = Convert.FromBase64String(base64);
            MemoryStream stream = new MemoryStream(data);
            config = configSerializer.Deserialize(stream, null, typeof (IDictionary<string, TProto>)) as IDictionary<string, TProto>;
            return config;
        }
        catch (Exception e)
        {
            Debug.Log("File does not exists in: " + filePath + " " + e.Message);
            return null;
        }
    }

    public static List<string> DeserializeListStringBase64(string configBase64)
    {
        try
        {
            PBConfigSerializer configSerializer = new PBConfigSerializer();

            byte[] data = Convert.FromBase64String(configBase64);
            MemoryStream stream = new MemoryStream(data);
            // Decodes to a list of strings; a payload of another type yields null through the as
            // cast.
            return configSerializer.Deserialize(stream, null, typeof (List<string>)) as List<string>;
        }
        catch (Exception e)
        {
            Debug.Log("Error when deserializing " + typeof (List<string>).ToString());
            return null;
        }
    }

    public static List<string> DeserializeListBase64(string filePath)
    {
        try
        {
            PBConfigSerializer configSerializer = new PBConfigSerializer();
            string base64;
            if (filePath.Contains("://"))
            {
                WWW www = new WWW(filePath);
                while (!www.isDone)
                {
                }
                base64 = www.text;
                www.Dispose();
            }
            else
            {
                base64 = File.ReadAllText(filePath);
            }
            byte[] data = Convert.FromBase64String(base64);
            MemoryStream stream = new MemoryStream(data);
            return configSerializer.Deserialize(stream, null, typeof (List<string>)) as List<string>;
        }
        catch (Exception e)
        {
            // As above, any failure, including bad Base64, is logged as a missing file and returns
            // null.
            Debug.Log("File does not exists in: " + filePath);
            return null;
        }
    }
}
