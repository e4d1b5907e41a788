/*
 * Declares the creatable COM class behind an edge report collection. Every method is extern, and
 * the runtime forwards each call to the COM object by its dispatch id. Items are read with Item,
 * added with Add, dropped with Remove or RemoveAll, and walked with foreach through GetEnumerator.
 * Polarity, Position and Score are indexed properties, so one item's value is read or written by
 * passing its index.
 */
namespace NationalInstruments.CWIMAQControls
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Collections;
	using NationalInstruments.CWIMAQControls;

	/// <summary>
	/// With ClassInterfaceType.None, callers reach the members only through the listed interfaces.
	/// Using new on this ComImport class creates the COM object for this Guid.
	/// </summary>
	[ComImport, Guid("80202B90-AC70-11D1-B66B-00A024D63828"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public class CWIMAQEdgeReportClass : _CWIMAQEdgeReport, CWIMAQEdgeReport, IEnumerable
	{
		/// <summary>
		/// DispId 0 makes Item the default member. The index is sent as a VARIANT.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CWIMAQEdgeReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
		
		/// <summary>
		/// DispId -4 marks the enumerator. The custom marshaler wraps the returned COM enumerator
		/// as an IEnumerator so foreach works.
		/// </summary>
		[DispId(-4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern IEnumerator GetEnumerator();
		
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x101)]
		public virtual extern void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
		
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x103)]
		public virtual extern void RemoveAll();
		
		/// <summary>
		/// NumItems is optional and sent as a VARIANT. The call returns one CWIMAQEdgeReportItem.
		/// </summary>
		[DispId(0x200), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CWIMAQEdgeReportItem Add([Optional, MarshalAs(UnmanagedType.Struct)] object NumItems);
		
		/// <summary>
		/// Index picks the item and prop2 is the new value. The getter and setter share DispId 3,
		/// and TypeLibFunc 0x40 (FHidden) hides them from browsers.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), TypeLibFunc(0x40), DispId(3), SpecialName]
		public virtual extern void set_Polarity(int Index, int prop2);
		[TypeLibFunc(0x40), SpecialName, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
		public virtual extern int get_Polarity(int Index);

		[DispId(4), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, TypeLibFunc(0x40)]
		public virtual extern void set_Position(int Index, float prop2);
		[SpecialName, TypeLibFunc(0x40), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
		public virtual extern float get_Position(int Index);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5), TypeLibFunc(0x40), SpecialName]
		public virtual extern void set_Score(int Index, float prop2);
		[SpecialName, MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5), TypeLibFunc(0x40)]
		public virtual extern float get_Score(int Index);
	}
}
