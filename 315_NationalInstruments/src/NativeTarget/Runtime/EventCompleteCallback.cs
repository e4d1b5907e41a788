/*
 * Delegate type that native code calls through a Cdecl function pointer, passing one raw
 * event-data pointer.
 */
using System;
using System.Runtime.InteropServices;
using JetBrains.Annotations;

namespace NationalInstruments.NativeTarget.Runtime
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [UsedImplicitly]
    internal delegate void EventCompleteCallback(IntPtr eventData);
}
