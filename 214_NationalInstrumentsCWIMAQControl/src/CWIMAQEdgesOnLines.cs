/*
 * Exposes a dispatch-only COM collection of CWIMAQEdgesOnLine objects. Count gives its size, Item
 * reads an entry, Add, Remove and RemoveAll change the contents, and GetEnumerator supports
 * foreach. Every call is sent to the COM object by dispatch id.
 */
namespace NationalInstruments.CWIMAQControls
{
	using System;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Collections;
	using NationalInstruments.CWIMAQControls;

	[ComImport, Guid("DB647DE3-D84E-45E4-F9AA-B3F27A2AB3F2"), DefaultMember("Item"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface CWIMAQEdgesOnLines
	{
		/// <summary>
		/// Count is a short and also has a setter, so it cannot hold values above 32767.
		/// </summary>
		[DispId(0x100)]
		short Count
		{
			[DispId(0x100), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x100)]
			set;
		}

		/// <summary>
		/// The index is sent as a VARIANT. DispId 0 together with DefaultMember makes Item the
		/// default member.
		/// </summary>
		[DispId(0), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQEdgesOnLine Item([MarshalAs(UnmanagedType.Struct)] object Item);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();

		/// <summary>
		/// Element is sent as a VARIANT, and the COM object decides which entry it names.
		/// </summary>
		[DispId(0x101), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Remove([MarshalAs(UnmanagedType.Struct)] object Element);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x103)]
		void RemoveAll();

		/// <summary>
		/// NumItems is optional and sent as a VARIANT. The call returns one CWIMAQEdgesOnLine.
		/// </summary>
		[DispId(0x200), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQEdgesOnLine Add([MarshalAs(UnmanagedType.Struct), Optional] object NumItems);
	}
}
