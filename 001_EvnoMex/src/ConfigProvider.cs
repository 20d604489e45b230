/*
 * Holds a single static IConfig shared by all callers: SetConfig overwrites it, and GetConfig
 * returns it, or null before any set.
 */
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;

public class ConfigProvider
{
    private static IConfig config;

    public ConfigProvider()
    {
    }

    public static IConfig GetConfig()
    {
        return config;
    }

    public static void SetConfig(IConfig config)
    {
        ConfigProvider.config = config;
    }
}
