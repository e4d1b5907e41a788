/*
 * Declares the managed side of a COM type library for image acquisition and vision work: creatable
 * COM class wrappers, IDispatch-only interfaces for barcode report entries, integer enums that
 * mirror the library's constants, designer toolbox entries, and an event sink type. A caller
 * creates a wrapper class with new, which activates the COM class named by its Guid. Each extern
 * member has no managed body, so the runtime forwards the call to the underlying COM object,
 * marshaling strings as BSTR and loosely typed arguments as VARIANT. Collection wrappers hand back
 * item interfaces from Item and Add, and they expose a COM enumerator so foreach works. The
 * toolbox items only fix the names the designer shows, and the multicaster keeps the vision
 * control it was built for.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using System.Collections;
using System.Runtime.CompilerServices;


namespace NationalInstruments.CWIMAQControls
{
	/// <summary>
	/// Implements the vision events interface for one AxCWIMAQVision control, whose reference it
	/// receives at construction.
	/// </summary>
	public class AxCWIMAQVisionEventMulticaster : 
		NationalInstruments.CWIMAQControls._DCWIMAQVisionEvents

	{
		/// <summary>
		/// Assigned only by the constructor and never reassigned in this class; the constructor
		/// stores whatever it is given, null included, without checking.
		/// </summary>
		private NationalInstruments.CWIMAQControls.AxCWIMAQVision parent;

		public AxCWIMAQVisionEventMulticaster(NationalInstruments.CWIMAQControls.AxCWIMAQVision parent)
		{
			this.parent = parent;
		}

	}

	/// <summary>
	/// Designer toolbox entry for the CWIMAQ control. It is Serializable because ToolboxItem state
	/// is persisted, and its two constructors cover creating the entry from a type and restoring it
	/// from saved data.
	/// </summary>
	[Serializable]
	internal class AxCWIMAQToolboxItem: ToolboxItem
	{
		public AxCWIMAQToolboxItem(Type type): base(type){}

		/// <summary>
		/// This constructor skips the type-based base constructor and restores the entry through
		/// ToolboxItem.Deserialize, so a restored item takes its state from the saved data instead
		/// of running Initialize again.
		/// </summary>
		public AxCWIMAQToolboxItem(SerializationInfo info, StreamingContext context)
		{
			Deserialize(info, context);
		}

		/// <summary>
		/// base.Initialize fills the entry from the type, including its display name, so the
		/// assignment must come after it. If the two lines were swapped, the base call would
		/// overwrite the fixed name.
		/// </summary>
		public override void Initialize(Type type)
		{
			base.Initialize(type);

			DisplayName = "CWIMAQ";
		}
	}
	/// <summary>
	/// Follows the same pattern as the previous entry, for the viewer control; only the display
	/// name differs.
	/// </summary>
	[Serializable]
	internal class AxCWIMAQViewerToolboxItem: ToolboxItem
	{
		public AxCWIMAQViewerToolboxItem(Type type): base(type){}

		public AxCWIMAQViewerToolboxItem(SerializationInfo info, StreamingContext context)
		{
			Deserialize(info, context);
		}

		public override void Initialize(Type type)
		{
			base.Initialize(type);

			DisplayName = "CWIMAQViewer";
		}
	}
	/// <summary>
	/// Follows the same pattern again, for the vision control; the display name set in Initialize
	/// is the only difference.
	/// </summary>
	[Serializable]
	internal class AxCWIMAQVisionToolboxItem: ToolboxItem
	{
		public AxCWIMAQVisionToolboxItem(Type type): base(type){}

		public AxCWIMAQVisionToolboxItem(SerializationInfo info, StreamingContext context)
		{
			Deserialize(info, context);
		}

		public override void Initialize(Type type)
		{
			base.Initialize(type);

			DisplayName = "CWIMAQVision";
		}
	}
	/// <summary>
	/// Grades are numbered from 0 in declaration order: F=0, D=1, C=2, B=3, A=4. A larger value
	/// therefore means a better grade. Inserting a member in the middle would shift every later
	/// value and change the integers exchanged with COM.
	/// </summary>
	public enum CWIMAQAIMGrades
	{
		cwimaqAIMGradeF,
		cwimaqAIMGradeD,
		cwimaqAIMGradeC,
		cwimaqAIMGradeB,
		cwimaqAIMGradeA,
	}
	/// <summary>
	/// Creatable wrapper for the COM class with this Guid. With ClassInterface None, no class
	/// interface is generated, so callers reach its members through the two interfaces it
	/// implements.
	/// </summary>
	[ComImport, Guid("F7C32E08-B708-47EE-85E7-30FE718F6D38"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
	public class CWIMAQAVISessionClass : _CWIMAQAVISession, NationalInstruments.CWIMAQControls.CWIMAQAVISession
	{
		/// <summary>
		/// The DispId values on these members are the ids from the type library. The jump from 5 to
		/// 14 is kept as given, because renumbering would point a call at a different member.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
		public virtual extern void Open([In, MarshalAs(UnmanagedType.BStr)] string Path);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
		public virtual extern void Close();
		/// <summary>
		/// Path is passed as a BSTR. The four trailing arguments are optional VARIANTs, so callers
		/// may leave any of them out, and whatever object is supplied goes to COM without a
		/// compile-time type check.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
		public virtual extern void Create([In, MarshalAs(UnmanagedType.BStr)] string Path, [In, Optional, MarshalAs(UnmanagedType.Struct)] object FramesPerSecond, [In, Optional, MarshalAs(UnmanagedType.Struct)] object MaxDataSize, [In, Optional, MarshalAs(UnmanagedType.Struct)] object FilterName, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Quality);
		/// <summary>
		/// DestImage is passed as a COM interface to be filled from frame FrameNumber. Data is an
		/// optional in-only VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
		public virtual extern void ReadFrame([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage DestImage, int FrameNumber, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Data);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
		public virtual extern void WriteFrame([In, MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage, [In, Optional, MarshalAs(UnmanagedType.Struct)] object Data);
		/// <summary>
		/// Filters is an in/out VARIANT passed by reference, so the names are read from the
		/// caller's variable after the call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
		public virtual extern void GetFilterNames([In, Out, MarshalAs(UnmanagedType.Struct)] ref object Filters);
	}
	/// <summary>
	/// Numbered from 0 in declaration order: even=0, odd=1, all=2.
	/// </summary>
	public enum CWIMAQAcquireFieldModes
	{
		cwimaqEvenField,
		cwimaqOddField,
		cwimaqAllFields,
	}
	/// <summary>
	/// One-shot is 0, which is also the default value of an uninitialized field of this type;
	/// continuous is 1.
	/// </summary>
	public enum CWIMAQAcquisitionTypes
	{
		cwimaqAcquisitionOneShot,
		cwimaqAcquisitionContinuous,
	}
	[ComImport, Guid("1C03D1AB-A83C-4FB8-B5AD-FA2E605EF37E"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
	public class CWIMAQAnnulusClass : _CWIMAQAnnulus, NationalInstruments.CWIMAQControls.CWIMAQAnnulus
	{
		/// <summary>
		/// CopyTo uses dispatch id 256 on both the annulus and the arc, which keeps it apart from
		/// Initialize's low id.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(256)]
		public virtual extern void CopyTo([In, MarshalAs(UnmanagedType.Interface)] CWIMAQAnnulus DestAnnulus);
		/// <summary>
		/// All six parameters are plain floats with no marshaling attributes, so argument order
		/// alone decides which value becomes the center, a radius or an angle. Swapping InnerRadius
		/// and OuterRadius still compiles.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
		public virtual extern void Initialize(float CenterX, float CenterY, float InnerRadius, float OuterRadius, float StartAngle, float EndAngle);
	}
	[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("76BE52CF-1314-4524-8480-5E6F6F904E52")]
	public class CWIMAQArcClass : _CWIMAQArc, NationalInstruments.CWIMAQControls.CWIMAQArc
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(256)]
		public virtual extern void CopyTo([In, MarshalAs(UnmanagedType.Interface)] CWIMAQArc DestArc);
		/// <summary>
		/// Unlike the annulus, the arc is placed by its bounding oval's left, top, width and height
		/// rather than by a center and radii; it then takes the same start and end angles.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
		public virtual extern void Initialize(float OvalLeft, float OvalTop, float OvalWidth, float OvalHeight, float StartAngle, float EndAngle);
	}
	/// <summary>
	/// DefaultMember("Item") together with DispId 0 marks Item as the default member. Implementing
	/// IEnumerable lets foreach walk the collection through GetEnumerator.
	/// </summary>
	[ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), DefaultMember("Item"), Guid("45C9BE66-D2A8-49F7-BF5C-04A37034D4A1")]
	public class CWIMAQArcsClass : _CWIMAQArcs, NationalInstruments.CWIMAQControls.CWIMAQArcs, IEnumerable
	{
		/// <summary>
		/// The key is passed as a VARIANT, so its type is not checked at compile time.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CWIMAQArc Item([In, MarshalAs(UnmanagedType.Struct)] object Item);
		/// <summary>
		/// DispId -4 is the standard COM new-enum id. The custom marshaler wraps the IEnumVARIANT
		/// returned by COM as a managed IEnumerator, which foreach then consumes.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
		public virtual extern IEnumerator GetEnumerator();
		/// <summary>
		/// Each collection class in this file uses the same ids: Item 0, enumerator -4, Remove 257,
		/// RemoveAll 259, Add 512.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(257)]
		public virtual extern void Remove([In, MarshalAs(UnmanagedType.Struct)] object Element);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(259)]
		public virtual extern void RemoveAll();
		/// <summary>
		/// NumItems is optional, and the signature returns a single CWIMAQArc interface whatever
		/// count is passed.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(512)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CWIMAQArc Add([In, Optional, MarshalAs(UnmanagedType.Struct)] object NumItems);
		/// <summary>
		/// The collection's CopyTo uses id 513, while the element classes use 256 for their own
		/// CopyTo.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(513)]
		public virtual extern void CopyTo([In, MarshalAs(UnmanagedType.Interface)] CWIMAQArcs DestArcs);
	}
	/// <summary>
	/// Numbered from 0 in declaration order, so Cluster=0 and InterVar=4.
	/// </summary>
	public enum CWIMAQAutoThresholdMethods
	{
		cwimaqATMethodCluster,
		cwimaqATMethodEntropy,
		cwimaqATMethodMetric,
		cwimaqATMethodMoments,
		cwimaqATMethodInterVar,
	}
	public enum CWIMAQAxisOrientations
	{
		cwimaqAxisOrientationDirect,
		cwimaqAxisOrientationIndirect,
	}
	/// <summary>
	/// The raw flag value 0x10 goes through the short overload of TypeLibType instead of a named
	/// TypeLibTypeFlags member. The members still number from 0.
	/// </summary>
	[TypeLibType((short) 0x10)]
	public enum CWIMAQBarcode2DCellShapes
	{
		cwimaqBarcode2DCellShapeSquare,
		cwimaqBarcode2DCellShapeRound,
	}
	[TypeLibType((short) 0x10)]
	public enum CWIMAQBarcode2DContrasts
	{
		/// <summary>
		/// All is 0, so a default-initialized value of this enum selects it.
		/// </summary>
		cwimaqBarcode2DContrastAll,
		cwimaqBarcode2DContrastBlackOnWhite,
		cwimaqBarcode2DContrastWhiteOnBlack,
	}
	/// <summary>
	/// Same collection shape and ids as the arcs collection, but without a CopyTo member.
	/// </summary>
	[ComImport, Guid("924B3A15-0FF0-4AC4-8499-170C7CE3C63E"), DefaultMember("Item"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
	public class CWIMAQBarcode2DReportClass : _CWIMAQBarcode2DReport, NationalInstruments.CWIMAQControls.CWIMAQBarcode2DReport, IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CWIMAQBarcode2DReportItem Item([In, MarshalAs(UnmanagedType.Struct)] object Item);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
		public virtual extern IEnumerator GetEnumerator();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(257)]
		public virtual extern void Remove([In, MarshalAs(UnmanagedType.Struct)] object Element);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(259)]
		public virtual extern void RemoveAll();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(512)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CWIMAQBarcode2DReportItem Add([In, Optional, MarshalAs(UnmanagedType.Struct)] object NumItems);
	}
	/// <summary>
	/// This interface is IDispatch-only, so each call is resolved by the DispId on its accessor,
	/// not by its position in the declaration. That is why BoundingPoints can carry id 4 while
	/// being declared last.
	/// </summary>
	[ComImport, Guid("8E861A1A-DE18-4408-9A5B-E16126AE2FF0"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface CWIMAQBarcode2DReportItem
	{
	    [DispId(1)]
	    CWIMAQBarcode2DTypes Type
	    {
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
	        get;
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
	        set;
	    }
        [DispId(2)]
        bool Binary
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
            set;
        }
        [DispId(3)]
        string Data
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)]
            set;
        }
        /// <summary>
        /// Id 5 follows Data's 3 because id 4 belongs to BoundingPoints further down.
        /// </summary>
        [DispId(5)]
        int NumErrorsCorrected
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)]
            set;
        }
        [DispId(6)]
        int NumErasuresCorrected
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(6)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(6)]
            set;
        }
        [DispId(7)]
        int Rows
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(7)]
            set;
        }
        [DispId(8)]
        int Columns
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(8)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(8)]
            set;
        }
        /// <summary>
        /// Get-only; the point collection is returned as a COM interface.
        /// </summary>
        [DispId(4)]
        CWIMAQPoints BoundingPoints
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
	/// <summary>
	/// SearchMultiple is 0, and the two single-search modes follow as 1 and 2.
	/// </summary>
	[TypeLibType((short) 0x10)]
	public enum CWIMAQBarcode2DSearchModes
	{
		cwimaqBarcode2DSearchMultiple,
		cwimaqBarcode2DSearchSingleConservative,
		cwimaqBarcode2DSearchSingleAggressive,
	}
	[TypeLibType((short) 0x10)]
	public enum CWIMAQBarcode2DShapes
	{
		cwimaqBarcode2DShapeSquare,
		cwimaqBarcode2DShapeRectangular,
	}
	/// <summary>
	/// PDF417 is 0, and the six DataMatrix members take 1 through 6 in declaration order, so ECC200
	/// is 6.
	/// </summary>
	public enum CWIMAQBarcode2DTypes
	{
		cwimaqBarcode2DTypePDF417,
		cwimaqBarcode2DTypeDataMatrixECC000,
		cwimaqBarcode2DTypeDataMatrixECC050,
		cwimaqBarcode2DTypeDataMatrixECC080,
		cwimaqBarcode2DTypeDataMatrixECC100,
		cwimaqBarcode2DTypeDataMatrixECC140,
		cwimaqBarcode2DTypeDataMatrixECC200,
	}
	/// <summary>
	/// Same collection layout and dispatch ids as the 2D report, with one-dimensional report items
	/// as elements.
	/// </summary>
	[ComImport, Guid("5C626B92-B718-11D3-B04D-00A024D8324D"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), DefaultMember("Item")]
	public class CWIMAQBarcodeReportClass : _CWIMAQBarcodeReport, NationalInstruments.CWIMAQControls.CWIMAQBarcodeReport, IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CWIMAQBarcodeReportItem Item([In, MarshalAs(UnmanagedType.Struct)] object Item);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(EnumeratorToEnumVariantMarshaler))]
		public virtual extern IEnumerator GetEnumerator();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(257)]
		public virtual extern void Remove([In, MarshalAs(UnmanagedType.Struct)] object Element);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(259)]
		public virtual extern void RemoveAll();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(512)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CWIMAQBarcodeReportItem Add([In, Optional, MarshalAs(UnmanagedType.Struct)] object NumItems);
	}
	/// <summary>
	/// Also IDispatch-only, so its members are matched by the ids 1 to 5 on the accessors.
	/// </summary>
	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("F4C68035-FEBA-4005-8FF3-D51AA405D3D3"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface CWIMAQBarcodeReportItem
	{
	    [DispId(1)]
	    string OutputCharacter1
	    {
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
	        get;
	        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(1)]
	        set;
	    }
        [DispId(2)]
        string OutputCharacter2
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(2)]
            set;
        }
        [DispId(3)]
        CWIMAQBarcodeTypes Type
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(3)]
            set;
        }
        /// <summary>
        /// Exposed as a settable double like the other properties.
        /// </summary>
        [DispId(4)]
        double ConfidenceLevel
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(4)]
            set;
        }
        [DispId(5)]
        string Text
        {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(5)]
            set;
        }
    }
	/// <summary>
	/// Each member is a distinct power of two from 1 to 0x400, eleven bits with no overlap, and
	/// none of them is 0. A combined value such as CODE39 | EAN13 = 2 | 0x20 = 0x22 still shows
	/// each member by its own bit.
	/// </summary>
	public enum CWIMAQBarcodeTypes
	{
		cwimaqBarcodeTypeCODABAR = 1,
		cwimaqBarcodeTypeCODE39 = 2,
		cwimaqBarcodeTypeCODE93 = 4,
		cwimaqBarcodeTypeCODE128 = 8,
		cwimaqBarcodeTypeEAN8 = 0x10,
		cwimaqBarcodeTypeEAN13 = 0x20,
		cwimaqBarcodeType2_OF_5 = 0x40,
		cwimaqBarcodeTypeMSI = 0x80,
		cwimaqBarcodeTypeUPCA = 0x100,
		cwimaqBarcodeTypePHARMACODE = 0x200,
		cwimaqBarcodeTypeRSSLIMITED = 0x400,
	}
	/// <summary>
	/// Numbered from 0 in declaration order: inside=0, outside=1.
	/// </summary>
	public enum CWIMAQBaselineOrientations
	{
		cwimaqBaselineOrientationInside,
		cwimaqBaselineOrientationOutside,
	}
}
