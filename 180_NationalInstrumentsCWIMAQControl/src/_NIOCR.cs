/*
 * Declares the dual, dispatchable COM interface for the OCR object's methods, without the
 * properties found on NIOCR___v0 and NIOCR___v1. Each call is an extern forwarded to the COM
 * object. Train and the reading and verification methods take a CWIMAQImage, while ReadOCRFile and
 * WriteOCRFile take a file name as a BSTR. Because the interface is dual, callers can bind either
 * by vtable order or by dispatch id, so both the order and the ids must stay as declared.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NationalInstruments.CWIMAQControls
{
	/// <summary>
	/// FNonExtensible tells late-bound callers that the set of dispatch members is fixed and cannot
	/// grow at run time.
	/// </summary>
	[ComImport, Guid("35966355-7C7C-4F84-AD7B-79EB048E3366"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface _NIOCR
	{
		[DispId(1610809357)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Train([In] [MarshalAs(UnmanagedType.Interface)] CWIMAQImage Image, [In] [MarshalAs(UnmanagedType.BStr)] string CharacterValue, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object ObjectIndex, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Regions);

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(1610809358)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int ReadText([In] [MarshalAs(UnmanagedType.Interface)] CWIMAQImage Image, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string ReadString, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Regions, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object characterReport);

		[DispId(-552)]

		[MethodImpl(MethodImplOptions.InternalCall)]
		void About();

		[DispId(1610809359)]

		[MethodImpl(MethodImplOptions.InternalCall)]
		int ReadOCRFile([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object ReadOCRFileOptions, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object AppendToCharacterSet, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object CharacterSetDescription);

		/// <summary>
		/// CharacterSetDescription may be omitted, and Filename is marshaled as a BSTR.
		/// </summary>
		[DispId(1610809360)]

		[MethodImpl(MethodImplOptions.InternalCall)]
		int WriteOCRFile([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object CharacterSetDescription);

		[DispId(1610809371)]

		[MethodImpl(MethodImplOptions.InternalCall)]
		int VerifyText([In] [MarshalAs(UnmanagedType.Interface)] CWIMAQImage Image, [In] [MarshalAs(UnmanagedType.Struct)] object ExpectedText, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object VerificationScores, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Regions);

		/// <summary>
		/// Has the same signature as the hidden ReadText, with ReadString handed back by reference.
		/// </summary>
		[DispId(1610809381)]

		[MethodImpl(MethodImplOptions.InternalCall)]
		int ReadText2([In] [MarshalAs(UnmanagedType.Interface)] CWIMAQImage Image, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string ReadString, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Regions, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object characterReport);
	}
}
