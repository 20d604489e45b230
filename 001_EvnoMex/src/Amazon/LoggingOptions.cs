/*
 * Bit-flag enum of logging targets whose values combine, so 3 means Log4Net plus
 * SystemDiagnostics.
 */
using System;

namespace Amazon
{
    [Flags]
    public enum LoggingOptions
    {
        None = 0,
        Log4Net = 1,
        SystemDiagnostics = 2,
        UnityLogger = 4
    }
}
