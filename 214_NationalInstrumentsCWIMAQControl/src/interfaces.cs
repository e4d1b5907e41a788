/*
 * Declares the COM dispatch interfaces through which .NET code drives an unmanaged imaging
 * component: particle classification, particle filter and selection data, particle, pattern-match
 * and peak/valley reports, and points. Every interface is marked ComImport with an IDispatch
 * binding, so no member has a managed body; each call is sent to the COM object through IDispatch
 * using the dispatch ID on that member. Seven of the nine interfaces are collections with one
 * shared layout: Item at ID 0, enumeration at -4, Remove at 257, RemoveAll at 259 and Add at 512.
 * Objects pass between interfaces as interface-typed parameters, so the caller hands in the report
 * objects that the component works on.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NationalInstruments.CWIMAQControls
{
	/// <summary>
	///Defines the methods to classify an image.
	///</summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[Guid("7C8D4730-79BA-4073-8EEC-D654FAF44A10")]
	public interface _CWIMAQParticleClassifier
	{
		/// <summary>
		/// Dispatch IDs 514, 519 and 528 are not contiguous, and each must match the type library
		/// entry exactly because the call is dispatched by number, not by name. Regions is a
		/// VARIANT marked optional, so callers may leave it out and the component receives a
		/// missing-argument variant.
		/// </summary>
		[DispId(514)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void Classify([MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [MarshalAs(UnmanagedType.Interface)] CWIMAQClassifierReport ClassifierReport, [Optional] [MarshalAs(UnmanagedType.Struct)] object Regions);

		/// <summary>
		/// Options is passed as a COM interface pointer, while Report is an optional VARIANT that
		/// callers can leave out.
		/// </summary>
		[DispId(519)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void TrainNearestNeighbor([MarshalAs(UnmanagedType.Interface)] CWIMAQNearestNeighborEngineOptions Options, [Optional] [MarshalAs(UnmanagedType.Struct)] object Report);

		/// <summary>
		/// The method returns nothing, so the results reach the caller only through the
		/// AccuracyReport object passed in.
		/// </summary>
		[DispId(528)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void GetAccuracy([MarshalAs(UnmanagedType.Interface)] CWIMAQClassifierAccuracyReport AccuracyReport);
	}

	/// <summary>
	/// The Guid must equal the interface ID the COM object answers to. DefaultMember("Item") makes
	/// Item the default member for late-bound clients, which matches Item's dispatch ID 0, the
	/// standard ID for an object's default value.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[DefaultMember("Item")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[Guid("21428F8C-4E44-4D1F-A696-540761937CC1")]
	public interface _CWIMAQParticleFilter2Data
	{
		/// <summary>
		/// The key arrives as a VARIANT, so the managed side does no type check; which kinds of
		/// index the call accepts is decided by the component.
		/// </summary>
		[DispId(0)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQParticleFilter2DataItem Item([MarshalAs(UnmanagedType.Struct)] object Item);

		/// <summary>
		/// ID -4 is the standard new-enumerator dispatch ID. The custom marshaler wraps the
		/// IEnumVARIANT returned by the component as an IEnumerator, which is what lets foreach
		/// walk the collection. The marshaler is named by an assembly-qualified string, so it is
		/// resolved by name at run time.
		/// </summary>
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();

		/// <summary>
		/// The element to remove is passed as a VARIANT, so the argument is not type-checked before
		/// the call reaches the component.
		/// </summary>
		[DispId(257)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void Remove([MarshalAs(UnmanagedType.Struct)] object Element);

		[DispId(259)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void RemoveAll();

		/// <summary>
		/// NumItems is optional and may be omitted, and the call returns one item interface.
		/// </summary>
		[DispId(512)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQParticleFilter2DataItem Add([Optional] [MarshalAs(UnmanagedType.Struct)] object NumItems);
	}

	/// <summary>
	/// This has the same member layout and dispatch IDs as _CWIMAQParticleFilter2Data, but its Guid
	/// and item type differ, so a reference to one cannot be cast to the other.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[DefaultMember("Item")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[Guid("780F8DA0-6623-11D3-B034-00A024D8324D")]
	public interface _CWIMAQParticleFilterData
	{
		[DispId(0)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQParticleFilterDataItem Item([MarshalAs(UnmanagedType.Struct)] object Item);

		/// <summary>
		/// Enumeration relies on the same named custom marshaler as the other collections, so each
		/// collection here depends on that assembly being loadable.
		/// </summary>
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();

		[DispId(257)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void Remove([MarshalAs(UnmanagedType.Struct)] object Element);

		[DispId(259)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void RemoveAll();

		/// <summary>
		/// Add is typed to return CWIMAQParticleFilterDataItem, unlike the Filter2 collection, even
		/// though both use dispatch ID 512.
		/// </summary>
		[DispId(512)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQParticleFilterDataItem Add([Optional] [MarshalAs(UnmanagedType.Struct)] object NumItems);
	}

	/// <summary>
	///Stores the measurement reports from a particle analysis.
	///</summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[DefaultMember("Item")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[Guid("D945E9B1-3B7F-4348-8EB6-6DA3474B9607")]
	public interface _CWIMAQParticleReport
	{
		/// <summary>
		/// Item yields CWIMAQParticleReportItem objects that wrap the component's own report
		/// entries.
		/// </summary>
		[DispId(0)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQParticleReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);

		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();

		[DispId(257)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void Remove([MarshalAs(UnmanagedType.Struct)] object Element);

		/// <summary>
		/// RemoveAll uses dispatch ID 259, so it remains a separate entry from Remove at 257.
		/// </summary>
		[DispId(259)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void RemoveAll();

		[DispId(512)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQParticleReportItem Add([Optional] [MarshalAs(UnmanagedType.Struct)] object NumItems);
	}

	/// <summary>
	/// The Guid identifies this interface to the component, so it must not be changed or shared
	/// with another declaration.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[DefaultMember("Item")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[Guid("C3227534-CBD8-4440-2CAC-FEC77048FEC7")]
	public interface _CWIMAQParticleSelectionData
	{
		[DispId(0)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQParticleSelectionDataItem Item([MarshalAs(UnmanagedType.Struct)] object Item);

		/// <summary>
		/// Enumerating gives CWIMAQParticleSelectionDataItem objects, but they are typed as object
		/// in the IEnumerator.
		/// </summary>
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();

		[DispId(257)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void Remove([MarshalAs(UnmanagedType.Struct)] object Element);

		[DispId(259)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void RemoveAll();

		[DispId(512)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQParticleSelectionDataItem Add([Optional] [MarshalAs(UnmanagedType.Struct)] object NumItems);
	}

	/// <summary>
	/// Pattern-match results use the same collection layout, so code that walks one report type can
	/// be adapted to this one by changing only the item type.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[DefaultMember("Item")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[Guid("FA975D27-79D7-4EBA-8FE6-C9ABCC778445")]
	public interface _CWIMAQPatternMatchReport
	{
		[DispId(0)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQPatternMatchReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);

		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();

		/// <summary>
		/// Remove takes the same VARIANT argument as the other collections, and the component
		/// decides what kind of key it accepts.
		/// </summary>
		[DispId(257)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void Remove([MarshalAs(UnmanagedType.Struct)] object Element);

		[DispId(259)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void RemoveAll();

		[DispId(512)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQPatternMatchReportItem Add([Optional] [MarshalAs(UnmanagedType.Struct)] object NumItems);
	}

	/// <summary>
	///Stores all peak/valley report items from a peak/valley search.
	///</summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[DefaultMember("Item")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[Guid("84B661B2-5E60-4897-8FFA-C2DEF442FC0C")]
	public interface _CWIMAQPeakValleyReport
	{
		/// <summary>
		/// Each returned CWIMAQPeakValleyReportItem is a COM object reached through the dispatch
		/// interface.
		/// </summary>
		[DispId(0)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQPeakValleyReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);

		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();

		[DispId(257)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void Remove([MarshalAs(UnmanagedType.Struct)] object Element);

		[DispId(259)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void RemoveAll();

		/// <summary>
		/// Add, like the other collections, has an optional NumItems VARIANT and returns a single
		/// item interface.
		/// </summary>
		[DispId(512)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQPeakValleyReportItem Add([Optional] [MarshalAs(UnmanagedType.Struct)] object NumItems);
	}

	/// <summary>
	///Represents an x, y pair of floating point numbers.
	///</summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[Guid("CD371473-DA66-4668-8D2A-FFCE2B8F9E81")]
	public interface _CWIMAQPoint
	{
		/// <summary>
		/// The property and both of its accessors carry dispatch ID 1, so get and set map to the
		/// read and write forms of one dispatch member. The value is a single-precision float.
		/// </summary>
		[DispId(1)]
		float X
		{
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// Y follows the same pattern with dispatch ID 2, so the IDs of X and Y must not be
		/// swapped.
		/// </summary>
		[DispId(2)]
		float Y
		{
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(2)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			set;
		}

		/// <summary>
		/// CopyTo writes into a DestPoint the caller already holds instead of returning a new
		/// point, so that object must exist before the call.
		/// </summary>
		[DispId(256)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void CopyTo([MarshalAs(UnmanagedType.Interface)] CWIMAQPoint DestPoint);

		/// <summary>
		/// Initialize sets both coordinates in one dispatch call instead of two separate property
		/// writes.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void Initialize(float X, float Y);
	}

	/// <summary>
	///
	///<para>x,y pairs given as two arrays</para>
	///
	///</summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[DefaultMember("Item")]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[Guid("7DB70CC6-5EB2-4444-A597-1C7883ACFE94")]
	public interface _CWIMAQPoints
	{
		/// <summary>
		/// Item returns CWIMAQPoint, so each element exposes the X and Y members declared above.
		/// </summary>
		[DispId(0)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQPoint Item([MarshalAs(UnmanagedType.Struct)] object Item);

		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();

		[DispId(257)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void Remove([MarshalAs(UnmanagedType.Struct)] object Element);

		[DispId(259)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void RemoveAll();

		[DispId(512)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQPoint Add([Optional] [MarshalAs(UnmanagedType.Struct)] object NumItems);

		/// <summary>
		/// This collection-level CopyTo uses dispatch ID 513, beyond the common collection layout,
		/// and fills an existing CWIMAQPoints object.
		/// </summary>
		[DispId(513)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void CopyTo([MarshalAs(UnmanagedType.Interface)] CWIMAQPoints DestPoints);

		/// <summary>
		/// The X and Y values go in as two separate VARIANTs instead of an array of points,
		/// matching the two-array form in the summary.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void Initialize([MarshalAs(UnmanagedType.Struct)] object XPointArray, [MarshalAs(UnmanagedType.Struct)] object YPointArray);

		/// <summary>
		/// Both arguments are VARIANTs passed by reference, so the component writes its arrays back
		/// into the caller's variables, and the results are read from those variables once the call
		/// returns.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		void GetCoords([MarshalAs(UnmanagedType.Struct)] ref object XPointArray, [MarshalAs(UnmanagedType.Struct)] ref object YPointArray);
	}
}
