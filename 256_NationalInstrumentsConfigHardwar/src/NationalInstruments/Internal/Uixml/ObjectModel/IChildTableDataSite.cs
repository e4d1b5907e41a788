/*
 * Declares an IUnknown-based COM interface for handing child data, keyed by child GUID and tag, to
 * native code as string or integer values.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Internal.Uixml.ObjectModel;

[Guid("756f14bf-26fd-4501-9207-2e7f63b46276")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComImport]
public interface IChildTableDataSite
{
    /// <summary>
    /// Because the tag is sent as unsigned 32-bit, a negative C# tag becomes a value above
    /// 2147483647 on the native side.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddChildDataString(Guid childID, [MarshalAs(UnmanagedType.U4)] int tagID, [MarshalAs(UnmanagedType.LPWStr)] string value);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void AddChildDataInteger(Guid childID, [MarshalAs(UnmanagedType.U4)] int tagID, [MarshalAs(UnmanagedType.I4)] int value);
}
