/*
 * Declares a dual COM interface for a character entry. Two extern calls pass a caller-supplied
 * CWIMAQImage to the COM object and return an int, and a third call sets a bool reference flag.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;
namespace NationalInstruments.CWIMAQControls
{
	[ComImport, Guid("BACAF6CC-2F88-4B94-A02F-83C8A8644FA6"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface _NIOCRCharInfo
	{
		[DispId(1610809347)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetInternalImage([In] [MarshalAs(UnmanagedType.Interface)] CWIMAQImage Image);

		[DispId(1610809348)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int GetCharacterImage([In] [MarshalAs(UnmanagedType.Interface)] CWIMAQImage Image);

		[DispId(1610809352)]

		[MethodImpl(MethodImplOptions.InternalCall)]
		void SetReferenceChar([In] bool IsReferenceChar);
	}
}
