/*
 * Declares a second hidden COM interface under a different GUID, whose members match NIOCR___v0 in
 * set and in order. It covers OCR training, reading and verification, OCR file input and output,
 * the option objects and the ExceptionOnError flag. Calls go straight to the COM object through
 * the runtime. Vtable binding follows declaration order, so the listed order must match the layout
 * of the COM interface with this GUID.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NationalInstruments.CWIMAQControls
{
	[ComImport, TypeLibType(TypeLibTypeFlags.FHidden)]
	[Guid("50DA4290-0F58-4254-A459-8367FAADD384")]
	public interface NIOCR___v1
	{
		/// <summary>
		/// Reserves the vtable slots ahead of ExceptionOnError so that later members map to the
		/// right entries; it is not a usable member.
		/// </summary>
		[SpecialName]
		void _VtblGap7_482();

		[DispId(1745027078)]
		bool ExceptionOnError
		{
			[DispId(1745027078)]

			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			// The setter passes the new bool into the COM object, and the getter reads it back
			// through the same dispatch id.
			[DispId(1745027078)]

			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(1745027077)]
		NIOCRProcessingOptions ProcessingOptions
		{
			[DispId(1745027077)]

			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(1745027076)]
		NIOCRReadOptions ReadOptions
		{
			[DispId(1745027076)]

			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(1745027075)]
		NIOCRSizeAndSpacingOptions SizeAndSpacingOptions
		{
			[DispId(1745027075)]

			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// ObjectIndex and Regions are optional VARIANT arguments. CharacterValue is marshaled as a
		/// BSTR and Image as a COM interface pointer.
		/// </summary>
		[DispId(1610809357)]

		[MethodImpl(MethodImplOptions.InternalCall)]
		int Train([In] [MarshalAs(UnmanagedType.Interface)] CWIMAQImage Image, [In] [MarshalAs(UnmanagedType.BStr)] string CharacterValue, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object ObjectIndex, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Regions);

		[DispId(1610809358)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]

		[MethodImpl(MethodImplOptions.InternalCall)]
		int ReadText([In] [MarshalAs(UnmanagedType.Interface)] CWIMAQImage Image, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string ReadString, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Regions, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object characterReport);

		[DispId(1745027072)]
		NIOCRCharSetInfo CharacterSetInfo
		{
			[DispId(1745027072)]

			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// DispId -552 is the standard about-box member.
		/// </summary>
		[DispId(-552)]

		[MethodImpl(MethodImplOptions.InternalCall)]
		void About();

		[DispId(1610809359)]

		[MethodImpl(MethodImplOptions.InternalCall)]
		int ReadOCRFile([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object ReadOCRFileOptions, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object AppendToCharacterSet, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object CharacterSetDescription);

		[DispId(1610809360)]

		[MethodImpl(MethodImplOptions.InternalCall)]
		int WriteOCRFile([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object CharacterSetDescription);

		[DispId(1610809371)]

		[MethodImpl(MethodImplOptions.InternalCall)]
		int VerifyText([In] [MarshalAs(UnmanagedType.Interface)] CWIMAQImage Image, [In] [MarshalAs(UnmanagedType.Struct)] object ExpectedText, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object VerificationScores, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Regions);

		/// <summary>
		/// ReadText2 has the same argument list as ReadText but is visible in the type library.
		/// ReadString is an in/out BSTR, so the callee replaces the caller's string.
		/// </summary>
		[DispId(1610809381)]

		[MethodImpl(MethodImplOptions.InternalCall)]
		int ReadText2([In] [MarshalAs(UnmanagedType.Interface)] CWIMAQImage Image, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string ReadString, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Regions, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object characterReport);
	}
}
