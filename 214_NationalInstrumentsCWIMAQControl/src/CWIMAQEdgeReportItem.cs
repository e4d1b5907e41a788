/*
 * Describes one edge in an edge report as a dispatch-only COM interface. Its read-write contrast,
 * polarity and position are fetched and set through IDispatch by dispatch id.
 */
namespace NationalInstruments.CWIMAQControls
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComImport, Guid("60E0D112-DBE6-4BB6-48B9-D6303648D630"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface CWIMAQEdgeReportItem
	{
		/// <summary>
		/// Each getter and setter pair shares one DispId, so both reach the same COM property.
		/// </summary>
		[DispId(1)]
		float Contrast
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
			set;
		}

		/// <summary>
		/// Polarity is typed as CWIMAQEdgePolarities here, while the report class's get_Polarity
		/// returns a plain int.
		/// </summary>
		[DispId(2)]
		CWIMAQEdgePolarities Polarity
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
			set;
		}

		[DispId(3)]
		float Position
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
			get;
			[DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}
	}
}
