/*
 * Gives read-only access to the points of the edges found along one line. It is a dispatch-only
 * COM interface whose single property returns a CWIMAQPoints object.
 */
namespace NationalInstruments.CWIMAQControls
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;

	[ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("26872AE3-63E3-40BC-9B91-22B0217222B0")]
	public interface CWIMAQEdgesOnLine
	{
		[DispId(1)]
		CWIMAQPoints Points
		{
			[DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
	}
}
