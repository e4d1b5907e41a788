using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.NativeTarget.Runtime
{
    /// <summary>
    /// Provides the callback signature for diagnostics log data.
    /// </summary>
    /// <param name="file">Associated file of the diagnostic entry. May be <see langword="null"/>.</param>
    /// <param name="line">The line of source code from which this diagnostic entry came. May be 0.</param>
    /// <param name="rcsid">Unused.</param>
    /// <param name="level">Enumerated <see cref="DebugOutputLevel"/>. </param>
    /// <param name="uid">Unused.</param>
    /// <param name="message">The string of the log message.</param>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
    public delegate void LogEntryCallback([MarshalAs(UnmanagedType.LPStr)] string file,
                                          int line,
                                          [MarshalAs(UnmanagedType.LPStr)] string rcsid,
                                          DebugOutputLevel level,
                                          int uid,
                                          [MarshalAs(UnmanagedType.LPStr)] string message);
}
