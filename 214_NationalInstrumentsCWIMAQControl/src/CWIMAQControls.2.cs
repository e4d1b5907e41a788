/*
 * Declares the COM interop types for a particle report collection and its items so .NET code can
 * call the native component through late-bound dispatch. The class forwards every call to the COM
 * object by dispatch ID, and its bodies are supplied by the runtime rather than by C#. The
 * collection returns item objects from Item and Add, lets callers remove them with Remove and
 * RemoveAll, and supports foreach through GetEnumerator. Its hidden, index-based get_/set_ pairs
 * read and write one measurement of the particle at a given Index without first fetching that
 * item.
 */
namespace NationalInstruments.CWIMAQControls
{


	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	
    #region Interop

	/// <summary>
	/// A COM-imported class that .NET code can create: the runtime builds the native object from
	/// this GUID. ClassInterface((short)0) is ClassInterfaceType.None, so no extra class interface
	/// is generated and callers reach members only through the listed interfaces. TypeLibType(2) is
	/// the FCanCreate flag.
	/// </summary>
	[ComImport, Guid("8300B186-4BA9-11D1-B608-00A024D63828"), TypeLibType(2), ClassInterface((short)0)]
	public class CWIMAQFullParticleReportClass : _CWIMAQFullParticleReport, CWIMAQFullParticleReport, IEnumerable
	{
		/// <summary>
		/// Dispatch ID 0 makes Item the default member, which late-bound callers use for indexing.
		/// The key is marshaled as a VARIANT, so the native side decides which key types it accepts
		/// and how it handles an unknown key.
		/// </summary>
		[DispId(0)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CWIMAQFullParticleReportItem Item([MarshalAs(UnmanagedType.Struct)] object Item);

		/// <summary>
		/// Dispatch ID -4 is the standard new-enumerator member. The custom marshaler wraps the
		/// native enumerator as a .NET IEnumerator, which lets foreach over this class work.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(-4)]
		public virtual extern IEnumerator GetEnumerator();

		/// <summary>
		/// The element to remove is passed as a VARIANT, the same way Item receives its key.
		/// </summary>
		[DispId(0x101)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void Remove([MarshalAs(UnmanagedType.Struct)] object Element);

		/// <summary>
		/// Takes no arguments and returns nothing. Any item references obtained earlier from Item
		/// or Add are still COM objects the caller holds.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		[DispId(0x103)]
		public virtual extern void RemoveAll();

		/// <summary>
		/// NumItems is marked Optional, so C# callers may leave it out and the runtime passes
		/// Type.Missing in its place. The return is the item interface, the same type Item returns.
		/// </summary>
		[DispId(0x200)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern CWIMAQFullParticleReportItem Add([MarshalAs(UnmanagedType.Struct), Optional] object NumItems);
		/// <summary>
		/// Each indexed measurement uses one dispatch ID for both the setter and the getter, as COM
		/// property put/get does. For example, set_HoleArea and get_HoleArea both use ID 3.
		/// TypeLibFunc(0x40) is the FHidden flag, which hides these members from type-library
		/// browsers. Index selects the particle, and A_2 carries the value written.
		/// </summary>
		[DispId(3), TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall), PreserveSig]
		public virtual extern void set_HoleArea(int Index, int A_2);
		[DispId(3), TypeLibFunc(0x40), PreserveSig, MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int get_HoleArea(int Index);

		/// <summary>
		/// Same pattern as HoleArea, on dispatch ID 4, for an int value.
		/// </summary>
		[TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(4)]
		public virtual extern void set_HoleNumber(int Index, int A_2);

		[TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(4)]
		public virtual extern int get_HoleNumber(int Index);

		/// <summary>
		/// HolePerimeter, like Perimeter and the Sigma members, carries a float rather than an int,
		/// so callers must match that type.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), TypeLibFunc(0x40), DispId(5)]
		public virtual extern void set_HolePerimeter(int Index, float A_2);

		[TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(5)]
		public virtual extern float get_HolePerimeter(int Index);

		/// <summary>
		/// The four IncludeRect members, IDs 6 to 9, exchange Height, Left, Top and Width as
		/// separate ints for one Index. The item interface instead exposes a BoundingRectangle
		/// object.
		/// </summary>
		[DispId(6), TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void set_IncludeRectHeight(int Index, int A_2);

		[DispId(6), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), TypeLibFunc(0x40)]
		public virtual extern int get_IncludeRectHeight(int Index);

		[TypeLibFunc(0x40), DispId(7), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void set_IncludeRectLeft(int Index, int A_2);

		[TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(7)]
		public virtual extern int get_IncludeRectLeft(int Index);
		[DispId(8), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), TypeLibFunc(0x40)]
		public virtual extern void set_IncludeRectTop(int Index, int A_2);
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), TypeLibFunc(0x40), DispId(8)]
		public virtual extern int get_IncludeRectTop(int Index);

		[TypeLibFunc(0x40), DispId(9), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void set_IncludeRectWidth(int Index, int A_2);

		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), TypeLibFunc(0x40), DispId(9)]
		public virtual extern int get_IncludeRectWidth(int Index);
		[TypeLibFunc(0x40), DispId(10), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void set_Perimeter(int Index, float A_2);
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), TypeLibFunc(0x40), DispId(10)]
		public virtual extern float get_Perimeter(int Index);
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(11), TypeLibFunc(0x40)]
		public virtual extern void set_ProjectionX(int Index, int A_2);
		[TypeLibFunc(0x40), DispId(11), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern int get_ProjectionX(int Index);
		[DispId(12), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), TypeLibFunc(0x40)]
		public virtual extern void set_ProjectionY(int Index, int A_2);
		[DispId(12), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), TypeLibFunc(0x40)]
		public virtual extern int get_ProjectionY(int Index);
		[DispId(13), TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void set_SegmentMax(int Index, int A_2);
		[TypeLibFunc(0x40), DispId(13), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern int get_SegmentMax(int Index);
		/// <summary>
		/// SegmentMaxPointX and SegmentMaxPointY, IDs 14 and 15, split one point into two ints. The
		/// item interface returns the same point as a single CWIMAQPoint.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(14), TypeLibFunc(0x40)]
		public virtual extern void set_SegmentMaxPointX(int Index, int A_2);
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), TypeLibFunc(0x40), DispId(14)]
		public virtual extern int get_SegmentMaxPointX(int Index);
		[TypeLibFunc(0x40), DispId(15), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void set_SegmentMaxPointY(int Index, int A_2);
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), TypeLibFunc(0x40), DispId(15)]
		public virtual extern int get_SegmentMaxPointY(int Index);
		[DispId(0x10), TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void set_SigmaX(int Index, float A_2);
		[TypeLibFunc(0x40), DispId(0x10), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern float get_SigmaX(int Index);
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), TypeLibFunc(0x40), DispId(0x11)]
		public virtual extern void set_SigmaXX(int Index, float A_2);
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), TypeLibFunc(0x40), DispId(0x11)]
		public virtual extern float get_SigmaXX(int Index);
		[DispId(0x12), TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void set_SigmaXY(int Index, float A_2);
		[TypeLibFunc(0x40), DispId(0x12), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern float get_SigmaXY(int Index);
		[TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(0x13)]
		public virtual extern void set_SigmaY(int Index, float A_2);
		[TypeLibFunc(0x40), DispId(0x13), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern float get_SigmaY(int Index);
		[DispId(20), TypeLibFunc(0x40), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
		public virtual extern void set_SigmaYY(int Index, float A_2);
		[DispId(20), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), TypeLibFunc(0x40)]
		public virtual extern float get_SigmaYY(int Index);
		/// <summary>
		/// Surface is the last indexed pair, on ID 0x15 (21), again as a float. The IDs run in
		/// order from 3 to 21 in this class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), TypeLibFunc(0x40), DispId(0x15)]
		public virtual extern void set_Surface(int Index, float A_2);
		[MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), TypeLibFunc(0x40), DispId(0x15)]
		public virtual extern float get_Surface(int Index);
	}

	/// <summary>
	/// InterfaceType(2) is InterfaceIsIDispatch, so every call is routed through IDispatch by
	/// dispatch ID rather than through vtable slots. TypeLibType(0x1000) is the FDispatchable flag.
	/// Instances come back from Item or Add on the collection.
	/// </summary>
	[ComImport, InterfaceType(2), Guid("C10C0F7C-9017-455A-AA5A-46E542AD5402"), TypeLibType(0x1000)]
	public interface CWIMAQFullParticleReportItem
	{
		/// <summary>
		/// Dispatch IDs here belong to this interface alone and differ from the collection's
		/// numbering. For example, HoleArea is 2 here but 3 on the collection. The collection's IDs
		/// must not be reused here.
		/// </summary>
		[DispId(1)]
		int Area { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }

		[DispId(2)]
		int HoleArea { [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(3)]
		int HoleNumber { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set; }

		[DispId(4)]
		float HolePerimeter { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// The IDs jump from 4 to 6 because ID 5 belongs to BoundingRectangle, declared further
		/// down.
		/// </summary>
		[DispId(6)]
		float Perimeter { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(7)]
		int ProjectionX { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(8)]
		int ProjectionY { [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(8), MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(9)]
		int SegmentMax { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; [DispId(9), MethodImpl(MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// The IDs jump from 9 to 11 because ID 10 belongs to SegmentMaxPoint, declared at the end.
		/// </summary>
		[DispId(11)]
		float SigmaX { [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(11), MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(12)]
		float SigmaXX { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(13)]
		float SigmaXY { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(14)]
		float SigmaY { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] set; }

		[DispId(15)]
		float SigmaYY { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; [DispId(15), MethodImpl(MethodImplOptions.InternalCall)] set; }

		[DispId(0x10)]
		float Surface { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)] get; [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)] set; }

		/// <summary>
		/// Read-only, because only a getter is declared. It returns a rectangle object, where the
		/// collection exposes four separate IncludeRect values.
		/// </summary>
		[DispId(5)]
		CWIMAQRectangle BoundingRectangle { [return: MarshalAs(UnmanagedType.Interface)][DispId(5)][MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] get; }

		/// <summary>
		/// Read-only, on ID 10. It returns a point object, where the collection exposes separate X
		/// and Y values under IDs 14 and 15.
		/// </summary>
		[DispId(10)]
		CWIMAQPoint SegmentMaxPoint { [return: MarshalAs(UnmanagedType.Interface)][DispId(10), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)] get; }
	}
    #endregion
}
