/*
 * Declares dispatch-only COM interfaces through which .NET code drives image-analysis report
 * collections, ranges and rectangles held by an unmanaged component. Every call is routed through
 * IDispatch by DispId, so the DispId values, not member order or names, must match the type
 * library. The collection interfaces share one shape: a default Item lookup, a COM enumerator
 * exposed as IEnumerator, Remove, RemoveAll and Add. The two statistics reports add hidden indexed
 * accessors that read or write one field of the item at a given index.
 */
using System;
using System.Reflection;
using System.Security;
using System.Runtime.InteropServices;
namespace NationalInstruments.CWIMAQControls
{
	/// <summary>
	/// InterfaceType 2 makes this a pure IDispatch interface, and TypeLibType 4112 combines the
	/// FDispatchable and FHidden flags.
	/// </summary>
	[ComImport, Guid("6D2A8D81-4BC3-11D1-B608-00A024D63828"), InterfaceType((short) 2), TypeLibType((short) 4112)]
	public interface _CWIMAQProfileReport
	{
		/// <summary>
		/// DispId 0 is the default member, so late-bound callers reach it when indexing the object
		/// directly; the key travels as a VARIANT.
		/// </summary>
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQProfileReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
		/// <summary>
		/// DispId -4 is the standard new-enum id, and the custom marshaler wraps the returned
		/// IEnumVARIANT so that foreach works on the managed side.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		System.Collections.IEnumerator GetEnumerator();
		/// <summary>
		/// Remove takes the element as a VARIANT, so any value the COM side accepts as an index or
		/// key can be passed.
		/// </summary>
		[DispId(0x101)]
		void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
		[DispId(0x103)]
		void RemoveAll();
		/// <summary>
		/// Add returns the item interface directly, so no follow-up Item lookup is needed to reach
		/// it; the count argument is optional and is sent as a VARIANT.
		/// </summary>
		[DispId(0x200)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQProfileReportItem Add([Optional] [MarshalAs(UnmanagedType.Struct)] object NumItems);
		/// <summary>
		/// Each set_/get_ pair shares one DispId, forming a single indexed property that IDispatch
		/// splits into put and get calls; TypeLibFunc 0x40 hides these accessors from type
		/// browsers.
		/// </summary>
		[DispId(3), TypeLibFunc((short) 0x40)]
		void set_EndPointX(int Index, int A_2);
		/// <summary>
		/// The getter takes only the index, while the setter takes the index first and the new
		/// value last, matching the property-put convention.
		/// </summary>
		[TypeLibFunc((short) 0x40), DispId(3)]
		int get_EndPointX(int Index);
		[TypeLibFunc((short) 0x40), DispId(4)]
		void set_EndPointY(int Index, int A_2);
		[DispId(4), TypeLibFunc((short) 0x40)]
		int get_EndPointY(int Index);
		/// <summary>
		/// The statistics are single-precision floats, whereas the point coordinates above are
		/// integers.
		/// </summary>
		[DispId(5), TypeLibFunc((short) 0x40)]
		void set_MaxValue(int Index, float A_2);
		[TypeLibFunc((short) 0x40), DispId(5)]
		float get_MaxValue(int Index);
		[DispId(6), TypeLibFunc((short) 0x40)]
		void set_Mean(int Index, float A_2);
		[TypeLibFunc((short) 0x40), DispId(6)]
		float get_Mean(int Index);
		[DispId(7), TypeLibFunc((short) 0x40)]
		void set_MinValue(int Index, float A_2);
		[DispId(7), TypeLibFunc((short) 0x40)]
		float get_MinValue(int Index);
		[TypeLibFunc((short) 0x40), DispId(8)]
		void set_StartPointX(int Index, int A_2);
		[TypeLibFunc((short) 0x40), DispId(8)]
		int get_StartPointX(int Index);
		[DispId(9), TypeLibFunc((short) 0x40)]
		void set_StartPointY(int Index, int A_2);
		[DispId(9), TypeLibFunc((short) 0x40)]
		int get_StartPointY(int Index);
		[TypeLibFunc((short) 0x40), DispId(10)]
		void set_StdDeviation(int Index, float A_2);
		[DispId(10), TypeLibFunc((short) 0x40)]
		float get_StdDeviation(int Index);
	}

	/// <summary>
	/// Has the same collection shape as the profile report but no per-index accessors;
	/// DefaultMember lets reflection-based callers treat Item as the indexer.
	/// </summary>
	[ComImport, DefaultMember("Item"), InterfaceType((short) 2), TypeLibType((short) 4112), Guid("0BB043FB-8487-409C-8A70-1F54DD5FE073")]
	public interface _CWIMAQQRDataTokens
	{
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQQRDataToken Item([MarshalAs(UnmanagedType.Struct)] object Item);
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		System.Collections.IEnumerator GetEnumerator();
		[DispId(0x101)]
		void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
		[DispId(0x103)]
		void RemoveAll();
		[DispId(0x200)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQQRDataToken Add([Optional] [MarshalAs(UnmanagedType.Struct)] object NumItems);
	}

	/// <summary>
	/// Follows the same collection contract, with its own DispId numbering for the statistic
	/// accessors starting at 3.
	/// </summary>
	[ComImport, Guid("8300B181-4BA9-11D1-B608-00A024D63828"), TypeLibType((short) 4112), InterfaceType((short) 2)]
	public interface _CWIMAQQuantifyReport
	{
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQQuantifyReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		System.Collections.IEnumerator GetEnumerator();
		[DispId(0x101)]
		void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
		[DispId(0x103)]
		void RemoveAll();
		[DispId(0x200)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQQuantifyReportItem Add([Optional] [MarshalAs(UnmanagedType.Struct)] object NumItems);
		/// <summary>
		/// These DispIds overlap numerically with the profile report's but refer to different
		/// fields, because DispIds are scoped to each interface.
		/// </summary>
		[TypeLibFunc((short) 0x40), DispId(3)]
		void set_MaxValue(int Index, float A_2);
		[DispId(3), TypeLibFunc((short) 0x40)]
		float get_MaxValue(int Index);
		[DispId(4), TypeLibFunc((short) 0x40)]
		void set_Mean(int Index, float A_2);
		[DispId(4), TypeLibFunc((short) 0x40)]
		float get_Mean(int Index);
		[TypeLibFunc((short) 0x40), DispId(5)]
		void set_MinValue(int Index, float A_2);
		[TypeLibFunc((short) 0x40), DispId(5)]
		float get_MinValue(int Index);
		[DispId(6), TypeLibFunc((short) 0x40)]
		void set_Percent(int Index, float A_2);
		[TypeLibFunc((short) 0x40), DispId(6)]
		float get_Percent(int Index);
		[TypeLibFunc((short) 0x40), DispId(7)]
		void set_StdDeviation(int Index, float A_2);
		[TypeLibFunc((short) 0x40), DispId(7)]
		float get_StdDeviation(int Index);
		[DispId(8), TypeLibFunc((short) 0x40)]
		void set_Surface(int Index, float A_2);
		[DispId(8), TypeLibFunc((short) 0x40)]
		float get_Surface(int Index);
	}

	/// <summary>
	/// Initialize sets both bounds in one call.
	/// </summary>
	[ComImport, Guid("4A40B5E0-64D3-4CE3-B59A-661A5A961A3B"), InterfaceType((short) 2), TypeLibType((short) 4112)]
	public interface _CWIMAQRange
	{
		[DispId(3)]
		void Initialize(float Min, float Max);
	}

	[ComImport, DefaultMember("Item"), Guid("CDDE46C3-45AA-4FDF-970D-DAD59F75732C"), InterfaceType((short) 2), TypeLibType((short) 4112)]
	public interface _CWIMAQRanges
	{
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQRange Item([MarshalAs(UnmanagedType.Struct)] object Item);
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		System.Collections.IEnumerator GetEnumerator();
		[DispId(0x101)]
		void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
		[DispId(0x103)]
		void RemoveAll();
		[DispId(0x200)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQRange Add([Optional] [MarshalAs(UnmanagedType.Struct)] object NumItems);
		/// <summary>
		/// Initialize receives two arrays wrapped as VARIANTs, one of minimums and one of maximums.
		/// It sits at DispId 1, separate from the single range's own Initialize at DispId 3.
		/// </summary>
		[DispId(1)]
		void Initialize([MarshalAs(UnmanagedType.Struct)] object MinValueArray, [MarshalAs(UnmanagedType.Struct)] object MaxValueArray);
	}

	[ComImport, InterfaceType((short) 2), Guid("AAAB6E72-3626-4068-9CCB-016C5AF26CCB"), TypeLibType((short) 4112)]
	public interface _CWIMAQRectangle
	{
		/// <summary>
		/// CopyTo writes into a rectangle the caller already holds rather than returning one.
		/// </summary>
		[DispId(0x100)]
		void CopyTo([MarshalAs(UnmanagedType.Interface)] CWIMAQRectangle DestRectangle);
		/// <summary>
		/// The dimensions are floats, so fractional positions and sizes can be passed.
		/// </summary>
		[DispId(5)]
		void Initialize(float Left, float Top, float Width, float Height);
		[DispId(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQRotatedRectangle MakeRotatedRectangle();
	}

	/// <summary>
	/// This match report collection exposes only the shared collection members, with no indexed
	/// field accessors.
	/// </summary>
	[ComImport, DefaultMember("Item"), TypeLibType((short) 4112), Guid("04245864-2C39-4710-906B-F57BE073790A"), InterfaceType((short) 2)]
	public interface _CWIMAQRectangleMatchReport
	{
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQRectangleMatchReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		System.Collections.IEnumerator GetEnumerator();
		[DispId(0x101)]
		void Remove([MarshalAs(UnmanagedType.Struct)] object Element);
		[DispId(0x103)]
		void RemoveAll();
		[DispId(0x200)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQRectangleMatchReportItem Add([Optional] [MarshalAs(UnmanagedType.Struct)] object NumItems);
	}
}
