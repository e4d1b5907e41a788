/*
 * Declares a dual COM interface with two extern calls, one passing a minimum and maximum int for
 * width and one for height, each forwarded to the COM object.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;

namespace NationalInstruments.CWIMAQControls
{
	[ComImport, Guid("72AE1873-26D2-44CC-B453-2043E0645668"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface _NIOCRBoundingRectangle
	{
		[DispId(1610809350)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetWidth([In] int Minimum, [In] int Maximum);

		[DispId(1610809351)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetHeight([In] int Minimum, [In] int Maximum);
	}
}
