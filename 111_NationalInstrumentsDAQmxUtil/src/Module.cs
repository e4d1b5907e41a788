// Written new: the C runtime's part of this mixed-mode module, which the tree lacks (the compiler emitted it beside the
// module's managed code). Its start and stop go to the C runtime's own entry points (msvcr90.dll, as 367's Crt names
// them), kept as DllImport: without the runtime, a call throws DllNotFoundException, which DAQmxUtilWrapper reports as 0.
using System.Runtime.InteropServices;

internal static class Module
{
    [DllImport("msvcr90.dll", EntryPoint = "_crt_dll_initialize", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int __crt_dll_initialize();

    [DllImport("msvcr90.dll", EntryPoint = "_crt_dll_terminate", CallingConvention = CallingConvention.Cdecl)]
    internal static extern int __crt_dll_terminate();
}
