/*
 * Declares the creatable COM class behind an ellipse match report collection. It offers Item, Add,
 * Remove, RemoveAll and an enumerator, each an extern method the runtime forwards to the COM
 * object by dispatch id. Unlike the edge report class it has no indexed per-item properties, so
 * each match's values are read through the item that Item returns.
 */
namespace NationalInstruments.CWIMAQControls
{
	using System;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// FCanCreate marks the class as creatable, so using new on it creates the COM object for this
	/// Guid.
	/// </summary>
	[ComImport, ClassInterface(ClassInterfaceType.None), DefaultMember("Item"), Guid("2CF48F77-46AC-4ADF-84E8-F3FBEB6E999D"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class CWIMAQEllipseMatchReportClass : _CWIMAQEllipseMatchReport, CWIMAQEllipseMatchReport, IEnumerable
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CWIMAQEllipseMatchReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
		
		/// <summary>
		/// The custom marshaler turns the COM enumerator behind DispId -4 into an IEnumerator for
		/// foreach.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
		
		[DispId(0x101), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Remove([MarshalAs(UnmanagedType.Struct)] object Element);

		[DispId(0x103), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void RemoveAll();

		/// <summary>
		/// NumItems may be omitted, and the call returns one report item.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x200)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CWIMAQEllipseMatchReportItem Add([Optional, MarshalAs(UnmanagedType.Struct)] object NumItems);
	}
}
