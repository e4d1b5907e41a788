/*
 * Describes one ellipse match as a dispatch-only COM interface. Orientation, both radii and score
 * are read-write doubles, and position is a read-only CWIMAQPoint object.
 */
namespace NationalInstruments.CWIMAQControls
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComImport, Guid("5D7AC907-ADF0-448F-A899-2724AA48877D"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface CWIMAQEllipseMatchReportItem
	{
		/// <summary>
		/// Each get and set pair shares one DispId, so both reach the same COM property.
		/// </summary>
		[DispId(2)]
		double Orientation
		{
			[DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}

		[DispId(3)]
		double MajorRadius
		{
			[DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}

		[DispId(4)]
		double MinorRadius
		{
			[DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}

		[DispId(5)]
		double Score
		{
			[DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}

		/// <summary>
		/// Position has DispId 1 even though it is declared last. With IDispatch, the id picks the
		/// property, not the order of members.
		/// </summary>
		[DispId(1)]
		CWIMAQPoint Position
		{
			// With no setter, callers cannot replace the point. They can only read the CWIMAQPoint
			// object it returns.
			[DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
