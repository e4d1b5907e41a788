/*
 * Wraps a COM collection of CWIMAQSignal objects behind an IDispatch interface. Every call is
 * dispatched by the DispId on its member, so the DispIds must match the control. Member names and
 * declaration order do not matter for dispatch.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace NationalInstruments.CWIMAQControls;

[Guid("2B580929-95F4-11D3-81F7-00C04F6B8CEB")]
[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[DefaultMember("Item")]
[ComImport]
public interface _CWIMAQSignals
{
	/// <summary>
	/// DispId 0 is the default member named by DefaultMember. The key travels as a VARIANT, so
	/// which values it accepts is up to the control.
	/// </summary>
	[DispId(0)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Interface)]
	CWIMAQSignal Item([MarshalAs(UnmanagedType.Struct)] object Item);

	/// <summary>
	/// DispId -4 is the standard new-enumerator slot. The custom marshaler turns the returned
	/// IEnumVARIANT into an IEnumerator, which is what lets foreach walk the collection.
	/// </summary>
	[DispId(-4)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	IEnumerator GetEnumerator();

	[DispId(257)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	void Remove([MarshalAs(UnmanagedType.Struct)] object Element);

	[DispId(259)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	void RemoveAll();

	[DispId(1)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Interface)]
	CWIMAQSignal Add();
}
