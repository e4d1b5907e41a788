#pragma warning disable 1591 // "XML doc comment 'member' is not well-formed."
#pragma warning disable 1587 // "Comment is not well-formed."

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.NativeTarget.Runtime
{
    /// <summary>
    /// A managed callback that is configured to call into unmanaged LabVIEW code.
    /// </summary>
    /// <param name="viIdentifier">An identifier for the VI that supplied the data.</param>
    /// <param name="signalDataInfo">An array of values that describe the data for probes and/or indicators.</param>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
    public delegate void NotifyProbeDataAvailableCallback(MarshallableExecutableRuntimeId viIdentifier,
                                                          SignalDataInfo signalDataInfo);

    /// <summary>
    /// A callback that mediates starting highlight execution in the native layer.
    /// </summary>
    /// <param name="viIdentifier">An identifier for the VI that supplied the debugging data.</param>
    /// <param name="signalDataInfoArraySize">The size of the array</param>
    /// <param name="signalDataInfoArray">An array of structures that describes the data for each wire being highlighted.</param>
    /// <param name="finishedHighlightingOpaqueCookieArgument">A value that is passed to the highlighting code when the debugger
    /// is finished highlighting.  The native layer can determine whether the cookie is meaningful and take 
    /// appropriate action or ignore the value if it is not meaningful.</param>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi, BestFitMapping = false, ThrowOnUnmappableChar = true)]
    public delegate void StartHighlightingCallback(MarshallableExecutableRuntimeId viIdentifier,
                                                   int signalDataInfoArraySize,
                                                   [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] SignalDataInfo[] signalDataInfoArray,
                                                   uint finishedHighlightingOpaqueCookieArgument);
}
