using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// This is a private definition for IObjectSafety. A control that surfaces this
/// interface indicates that it can be safely instanciated for scripting or inside a host
/// other than Internet Explorer.
/// </summary>
[ComImport]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("C1018C2E-B99E-487b-A130-6E443792B831")]
internal interface IInterfaceSafety
{
    /// <summary>
    /// PreserveSig returns the HRESULT as the Int32 instead of throwing, so callers must check the
    /// result.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]
    Int32 GetInterfaceSafetyOptions(ref Guid riid, ref Int32 pdwSupportedOptions, ref Int32 pdwEnabledOptions);

    /// <summary>
    /// Same rule: a failure code comes back as the return value, not an exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]
    Int32 SetInterfaceSafetyOptions(ref Guid riid, Int32 dwOptionSetMask, Int32 dwEnabledOptions);
}
