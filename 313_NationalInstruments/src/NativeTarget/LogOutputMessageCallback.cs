/*
 * Logging callback that native code calls with the cdecl convention. It receives source and
 * message strings through the Utf8Marshaler custom marshaler, an int severity and a one-byte bool.
 * Native code holds only a function pointer, so the delegate instance must stay referenced while
 * native code may call it.
 */
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void LogOutputMessageCallback(
        [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")] string source,
        [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "NationalInstruments.NativeTarget.Runtime.Utf8Marshaler, NationalInstruments.NativeTarget.Runtime, Version=9.0.0.0, Culture=neutral, PublicKeyToken=null")] string message,
        int severity,
        [MarshalAs(UnmanagedType.U1)] bool highlightSource);
}
