/*
 * Declares COM dispatch interfaces through which .NET code drives image-processing objects:
 * images, kernels, lines, a classifier, a file dialog and several report collections. Every
 * interface is IDispatch-only, so each call is routed by its DispId rather than by vtable order,
 * and the order of members here carries no meaning. The report collections share one shape: Item
 * at dispatch id 0, an enumerator at -4, and Remove, RemoveAll and Add at 257, 259 and 512.
 * Arguments typed as object travel as COM VARIANTs, and all behavior comes from the COM objects
 * behind these interfaces.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Reflection;
using System.Collections;
namespace NationalInstruments.CWIMAQControls
{	
	/// <summary>
	/// Dispatch interface for CWIMAQHistogramReport Class
	/// </summary>
	[ComImport]
	[Guid("944C86A1-40D6-11D1-B5F6-00A024D63828")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	public interface _CWIMAQHistogramReport
	{	
		/// <summary>
		/// Dispatch id 0 is the COM default-value member. The argument is marshaled as a VARIANT,
		/// so any value can be passed, and the COM object decides how it selects an item.
		/// </summary>
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQHistogramReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item );

				
		/// <summary>
		/// Dispatch id -4 is the standard COM new-enum id. The custom marshaler wraps the returned
		/// IEnumVARIANT as an IEnumerator, which lets C# foreach walk the report items.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie="")]
		System.Collections.IEnumerator GetEnumerator();
		
		/// <summary>
		/// Element is a VARIANT like the Item argument, so the same kinds of value can name the
		/// entry to remove.
		/// </summary>
		[DispId(257)]
		void Remove([MarshalAs(UnmanagedType.Struct)] object Element );

		
		
		[DispId(259)]
		void RemoveAll();

		
		/// <summary>
		/// NumItems is optional. When it is left out, passing System.Reflection.Missing.Value omits
		/// it from the dispatch call, and the COM object picks the default.
		/// </summary>
		[DispId(512)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQHistogramReportItem Add([Optional, MarshalAs(UnmanagedType.Struct)] object NumItems );

				
		
		/// <summary>
		/// C# cannot declare indexed properties, so each indexed property appears as a get_/set_
		/// method pair. Both methods of a pair share one DispId, here 3, and Index selects the
		/// entry that is read or written.
		/// </summary>
		[DispId(3)]
		[System.Runtime.CompilerServices.SpecialName]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void set_Interval(int Index, float A_2);
		
		/// <summary>
		/// Reads the same dispatch member that set_Interval writes, at the same Index.
		/// </summary>
		[DispId(3)]
		[System.Runtime.CompilerServices.SpecialName]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		float get_Interval(int Index);
		
		/// <summary>
		/// Dispatch id 4 pairs with get_MaxValue below. A_2 is the value written at Index.
		/// </summary>
		[DispId(4)]
		[System.Runtime.CompilerServices.SpecialName]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void set_MaxValue(int Index, float A_2);
		
		[DispId(4)]
		[System.Runtime.CompilerServices.SpecialName]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		float get_MaxValue(int Index);
		
		/// <summary>
		/// Dispatch ids 5 through 8 repeat the pattern for Mean, MinValue, StartValue and
		/// StdDeviation, with each getter and setter sharing one id.
		/// </summary>
		[DispId(5)]
		[System.Runtime.CompilerServices.SpecialName]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void set_Mean(int Index, float A_2);
		
		[DispId(5)]
		[System.Runtime.CompilerServices.SpecialName]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		float get_Mean(int Index);
		
		
		[DispId(6)]
		[System.Runtime.CompilerServices.SpecialName]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void set_MinValue(int Index, float A_2);
		
		[DispId(6)]
		[System.Runtime.CompilerServices.SpecialName]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		float get_MinValue(int Index);
		
		[DispId(7)]
		[System.Runtime.CompilerServices.SpecialName]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void set_StartValue(int Index, float A_2);
		
		[DispId(7)]
		[System.Runtime.CompilerServices.SpecialName]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		float get_StartValue(int Index);
		
		[DispId(8)]
		[System.Runtime.CompilerServices.SpecialName]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void set_StdDeviation(int Index, float A_2);
		
		[DispId(8)]
		[System.Runtime.CompilerServices.SpecialName]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		float get_StdDeviation(int Index);
	}

	/// <summary>
	/// Dispatch interface for CWIMAQImage Class
	/// </summary>
	[ComImport]
	[Guid("14D72A72-ED6F-11D0-B559-00A024D63828")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	public interface _CWIMAQImage
	{
		/// <summary>
		/// Each property here maps to a single DispId that serves both get and put. Ids 18 and 19
		/// for Channel and BitDepth sit apart from the rest because dispatch ids need not follow
		/// declaration order.
		/// </summary>
		[DispId(1)]
		CWIMAQImageTypes Type { get; set; }


		[DispId(2)]
		int BorderWidth { get; set; }


		[DispId(3)]
		int SkipCount { get; set; }


		[DispId(4)]
		int MaskOffsetX { get; set; }


		[DispId(5)]
		int MaskOffsetY { get; set; }


		[DispId(18)]
		int Channel { get; set; }


		[DispId(19)]
		int BitDepth { get; set; }

		
		/// <summary>
		/// Height and Width are read-only. SetSize is the way to change them.
		/// </summary>
		[DispId(6)]
		int Height { get; }

		
		[DispId(7)]
		int Width { get; }

		
		/// <summary>
		/// Takes Width first and Height second, the same order as the Width/Height arguments of
		/// ImageToArray.
		/// </summary>
		[DispId(8)]
		void SetSize(int Width, int Height );

		
		[DispId(9)]
		void ArrayToImage([MarshalAs(UnmanagedType.Struct)] object Array );

		
		/// <summary>
		/// All four bounds are optional VARIANTs, so a caller can supply only some of them. The
		/// pixel data comes back as a VARIANT unboxed to object, and the caller has to cast it to
		/// the array type it expects.
		/// </summary>
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object ImageToArray([Optional, MarshalAs(UnmanagedType.Struct)] object Left, [Optional, MarshalAs(UnmanagedType.Struct)] object Top, [Optional, MarshalAs(UnmanagedType.Struct)] object Width, [Optional, MarshalAs(UnmanagedType.Struct)] object Height );

		
		[DispId(11)]
		bool IsClear { get; }

		
		[DispId(12)]
		CWIMAQOverlays Overlays { [return: MarshalAs(UnmanagedType.Interface)] get; }

		
		[DispId(13)]
		bool HasAnyVisionInfo { get; }

		
		[DispId(14)]
		bool IsTemplate { get; }

		
		[DispId(15)]
		bool IsCalibrated { get; }

		
		[DispId(16)]
		bool HasOverlay { get; }

		
		/// <summary>
		/// Returns a point object that is a separate dispatch member from the int MaskOffsetX and
		/// MaskOffsetY properties.
		/// </summary>
		[DispId(17)]
		CWIMAQPoint MaskOffset { [return: MarshalAs(UnmanagedType.Interface)] get; }

		
		[DispId(20)]
		bool IsGrayscaleTemplate { get; }

		
		[DispId(21)]
		bool IsColorTemplate { get; }

		
		[DispId(22)]
		void RemoveVisionInfo(int infoTypes );

		
		[DispId(23)]
		bool HasCustomData { get; }

		
		[DispId(24)]
		bool IsGeometricTemplate { get; }

		
		[DispId(25)]
		bool IsGoldenTemplate { get; }
	}

	/// <summary>
	/// Dispatch interface for CWIMAQImageClassifier Class
	/// </summary>
	[ComImport]
	[Guid("8A88093F-0362-40A6-966B-96EAE886B045")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	public interface _CWIMAQImageClassifier
	{
		
		/// <summary>
		/// Returns nothing. Results come back only through the caller-supplied ClassifierReport.
		/// Regions is optional and may be left out.
		/// </summary>
		[DispId(514)]
		void Classify([MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [MarshalAs(UnmanagedType.Interface)] CWIMAQClassifierReport ClassifierReport, [Optional, MarshalAs(UnmanagedType.Struct)] object Regions );

				
		
		/// <summary>
		/// Report is optional. Training takes its settings from the Options object that is passed
		/// in.
		/// </summary>
		[DispId(519)]
		void TrainNearestNeighbor([MarshalAs(UnmanagedType.Interface)] CWIMAQNearestNeighborEngineOptions Options, [Optional, MarshalAs(UnmanagedType.Struct)] object Report );

				
		
		/// <summary>
		/// Writes its results into the AccuracyReport the caller passes, because the method has no
		/// return value.
		/// </summary>
		[DispId(528)]
		void GetAccuracy([MarshalAs(UnmanagedType.Interface)] CWIMAQClassifierAccuracyReport AccuracyReport );
	}

	/// <summary>
	/// Dispatch interface for CWIMAQImageDialog Class
	/// </summary>
	[ComImport]
	[Guid("BC204547-A2EF-4B1F-9065-6C4E30F75E31")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	public interface _CWIMAQImageDialog
	{
		
		[DispId(5)]
		void ShowOpen();
	}



	/// <summary>
	/// Dispatch interface for CWIMAQKernel Class
	/// </summary>
	[ComImport]
	[Guid("E8EAC711-4952-11D1-B606-00A024D63828")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	public interface _CWIMAQKernel
	{
		
		[DispId(4)]
		void SetSize(int Width, int Height );

		
		/// <summary>
		/// Family, Size and KernelNumber are passed straight to the COM object, and the int result
		/// is returned unchanged.
		/// </summary>
		[DispId(5)]
		int LoadKernel(CWIMAQKernelFamilies Family, int Size, int KernelNumber );
	}

	/// <summary>
	/// Dispatch interface for CWIMAQLCDSegmentsReport Class
	/// </summary>
	[ComImport]
	[Guid("5C626B91-B718-11D3-B04D-00A024D8324D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[DefaultMember("Item")]
	public interface _CWIMAQLCDSegmentsReport
	{
		
		/// <summary>
		/// Unlike the histogram report above, this interface also has DefaultMember("Item"). That
		/// makes Item the default member for .NET reflection as well as for COM.
		/// </summary>
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQLCDSegmentsReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item );

				
		/// <summary>
		/// Dispatch id -4 uses the same enumerator marshaling as the histogram report.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie="")]
		System.Collections.IEnumerator GetEnumerator();
		
		[DispId(257)]
		void Remove([MarshalAs(UnmanagedType.Struct)] object Element );

		
		
		[DispId(259)]
		void RemoveAll();

		
		[DispId(512)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQLCDSegmentsReportItem Add([Optional, MarshalAs(UnmanagedType.Struct)] object NumItems );

	}

	/// <summary>
	/// Dispatch interface for CWIMAQLine Class
	/// </summary>
	[ComImport]
	[Guid("C827B0B2-3994-4A24-83DC-CEB847A3FB8C")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	public interface _CWIMAQLine
	{
		
		/// <summary>
		/// Copies into a DestLine the caller has already created, rather than returning a new line.
		/// </summary>
		[DispId(256)]
		void CopyTo([MarshalAs(UnmanagedType.Interface)] CWIMAQLine DestLine );

		
		/// <summary>
		/// Sets the line from two endpoints, (X1, Y1) and (X2, Y2), given as floats.
		/// </summary>
		[DispId(3)]
		void Initialize(float X1, float Y1, float X2, float Y2 );
	}

	/// <summary>
	/// Dispatch interface for CWIMAQLineMatchReport Class
	/// </summary>
	[ComImport]
	[Guid("805D2B00-F70E-48CD-84CA-9488C4C41D38")]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
	[DefaultMember("Item")]
	public interface _CWIMAQLineMatchReport
	{
		
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQLineMatchReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item );

				
		
		/// <summary>
		/// Dispatch id -4 again has its IEnumVARIANT wrapped so the match items can be walked with
		/// foreach.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", MarshalCookie="")]
		System.Collections.IEnumerator GetEnumerator();

	
		[DispId(257)]
		void Remove([MarshalAs(UnmanagedType.Struct)] object Element );

		
		
		[DispId(259)]
		void RemoveAll();

		
		/// <summary>
		/// Like the other reports' Add, NumItems is optional and the new item is returned through
		/// its interface.
		/// </summary>
		[DispId(512)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CWIMAQLineMatchReportItem Add([Optional, MarshalAs(UnmanagedType.Struct)] object NumItems );
	}
}
