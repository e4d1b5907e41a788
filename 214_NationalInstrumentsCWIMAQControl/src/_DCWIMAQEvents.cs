/*
 * Declares the IDispatch event interface that the control calls on a connected sink. Unlike the
 * other interfaces it is not hidden, and each DispId must match the event the control raises.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NationalInstruments.CWIMAQControls;

[Guid("8655EE92-D864-11D0-B521-00A024D63828")]
[TypeLibType(TypeLibTypeFlags.FDispatchable)]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[ComImport]
public interface _DCWIMAQEvents
{
	/// <summary>
	/// ImageIndex arrives as a VARIANT by reference, so a sink may assign to it.
	/// </summary>
	[DispId(1)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	void AcquiredImage([MarshalAs(UnmanagedType.Struct)] ref object ImageIndex);

	[DispId(2)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	void IMAQError(int StatusCode, int ContextID, [MarshalAs(UnmanagedType.BStr)] string ContextDescription);

	[DispId(3)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	void IMAQWarning(int StatusCode, int ContextID, [MarshalAs(UnmanagedType.BStr)] string ContextDescription);

	/// <summary>
	/// UserData is a by-reference VARIANT. The status code, context id and BSTR description follow
	/// the same layout as IMAQError.
	/// </summary>
	[DispId(4)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	void SignalOccurrence(int Signal, int SignalLineNumber, [MarshalAs(UnmanagedType.Struct)] ref object UserData, int StatusCode, int ContextID, [MarshalAs(UnmanagedType.BStr)] string ContextDescription);
}
