/*
 * Exposes a COM collection of CWIMAQStraightEdge objects through IDispatch. Lookup, enumeration
 * and both removals use the same DispIds as the signals collection. Add sits at DispId 512 instead
 * and takes an optional argument.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace NationalInstruments.CWIMAQControls;

[Guid("F40F5219-A4F6-435B-936B-0CC929ACE355")]
[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[DefaultMember("Item")]
[ComImport]
public interface _CWIMAQStraightEdges
{
	[DispId(0)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Interface)]
	CWIMAQStraightEdge Item([MarshalAs(UnmanagedType.Struct)] object Item);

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

	/// <summary>
	/// NumItems is optional and is sent as a VARIANT. Omitting it from C# passes Type.Missing, and
	/// the control alone decides what is added and which object is returned.
	/// </summary>
	[DispId(512)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.Interface)]
	CWIMAQStraightEdge Add([Optional] [MarshalAs(UnmanagedType.Struct)] object NumItems);
}
