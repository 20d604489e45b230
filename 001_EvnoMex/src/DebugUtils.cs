/*
 * Assertion helpers that throw a plain Exception when the condition is false; because of
 * Conditional("DEBUG"), calls and their arguments are dropped from builds without DEBUG.
 */
using System;
using System.Diagnostics;
using ProtoBuf;

public class DebugUtils
{
    [Conditional("DEBUG")]
    public static void Assert(bool condition, string message)
    {
        if (!condition)
        {
            throw new Exception(message);
        }
    }

    [Conditional("DEBUG")]
    public static void Assert(bool condition)
    {
        if (!condition)
        {
            throw new Exception(string.Empty);
        }
    }
}
