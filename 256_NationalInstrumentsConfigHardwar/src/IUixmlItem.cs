/*
 * Declares the managed view of an IUnknown-based COM interface for a hardware item. It exposes the
 * item's property bags, address and state strings, current operation, view flags, rename,
 * permissions, firmware actions and calibration password change. The runtime calls each method by
 * its slot in declaration order, so members must not be reordered, inserted or removed unless the
 * native vtable changes to match. BSTR results are converted to managed strings and then freed by
 * the marshaler.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Config.Hardware;

[Guid("77565372-30FE-4F2E-B9FC-89DE5F49A588")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComImport]
public interface IUixmlItem
{
    /// <summary>
    /// The returned native-sized pointer is handed back as a plain number; the runtime neither
    /// interprets nor releases what it points to.
    /// </summary>
    [return: MarshalAs(UnmanagedType.SysInt)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    nint GetItemPropertyBag();

    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    string GetIPAddresses();

    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    string GetStateString();

    /// <summary>
    /// The enum travels as a 32-bit integer, so a native value with no matching enum member still
    /// comes through unchecked.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    NationalInstruments.Internal.MAX.Interop.ItemOperation GetCurrentOperation();

    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    string SerializeItemDefinition();

    /// <summary>
    /// Bool here is a four-byte Win32 BOOL, and the Guid is passed by value as a 16-byte struct.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetViewIsDirty([MarshalAs(UnmanagedType.Bool)] bool isDirty, Guid viewID);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetViewIsValid([MarshalAs(UnmanagedType.Bool)] bool isValid, Guid viewID);

    [return: MarshalAs(UnmanagedType.SysInt)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    nint GetBagForSave();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetNameForRename([MarshalAs(UnmanagedType.BStr)] string newName);

    [return: MarshalAs(UnmanagedType.BStr)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    string GetPermissions();

    [MethodImpl(MethodImplOptions.InternalCall)]
    void BeginUpdateFirmwareVersion([MarshalAs(UnmanagedType.BStr)] string versionString, [MarshalAs(UnmanagedType.Bool)] bool alwaysOverwrite);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void BeginUpdateFirmwareImage([MarshalAs(UnmanagedType.BStr)] string fullFilePath, [MarshalAs(UnmanagedType.Bool)] bool alwaysOverwrite);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void BeginEraseFirmware();

    /// <summary>
    /// The status comes back as a 32-bit integer, with progress and detail returned through out
    /// parameters.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I4)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    NationalInstruments.Internal.SystemApi.FirmwareStatus CheckFirmwareStatus([MarshalAs(UnmanagedType.I4)] out int percentComplete, [MarshalAs(UnmanagedType.BStr)] out string detailedResult);

    [MethodImpl(MethodImplOptions.InternalCall)]
    void ChangeCalibrationPassword();

    /// <summary>
    /// Has no MarshalAs, so COM interop's default two-byte VARIANT_BOOL marshaling applies.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool GetIsItemConfigurable();
}
