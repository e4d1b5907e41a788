/*
 * Declares a hidden COM interface for an OCR object. It covers training, reading and verifying
 * text on CWIMAQImage inputs, loading and saving OCR files, getters for the option and
 * character-set objects, and a read/write ExceptionOnError flag. Each member is an extern call
 * that the runtime forwards to the COM object. Calls bound through the vtable depend on the exact
 * declaration order, so members must not be reordered, inserted or removed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace NationalInstruments.CWIMAQControls
{
	[ComImport, Guid("9FF95054-AE30-4459-91B5-CEC1E3181F44"), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface NIOCR___v0
	{
		/// <summary>
		/// Placeholder that reserves the leading vtable slots so the members below land on their
		/// COM positions; it is not meant to be called.
		/// </summary>
		[SpecialName]
		void _VtblGap7_482();
		[DispId(1745027078)]
		bool ExceptionOnError
		{
			[DispId(1745027078)]
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[DispId(1745027078)]
			[param: In]
			[MethodImpl(MethodImplOptions.InternalCall)]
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

		[DispId(1610809357)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int Train([In] [MarshalAs(UnmanagedType.Interface)] CWIMAQImage Image, [In] [MarshalAs(UnmanagedType.BStr)] string CharacterValue, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object ObjectIndex, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Regions);

		/// <summary>
		/// ReadText is hidden from type library browsers but has the same signature as ReadText2.
		/// ReadString is passed in and receives the string that the COM side writes back.
		/// </summary>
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

		[DispId(-552)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void About();

		/// <summary>
		/// The three trailing arguments are VARIANTs that may be omitted. CharacterSetDescription
		/// is passed by reference, so the callee can replace the caller's value.
		/// </summary>
		[DispId(1610809359)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int ReadOCRFile([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object ReadOCRFileOptions, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object AppendToCharacterSet, [In] [Out] [Optional] [MarshalAs(UnmanagedType.Struct)] ref object CharacterSetDescription);

		[DispId(1610809360)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int WriteOCRFile([In] [MarshalAs(UnmanagedType.BStr)] string Filename, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object CharacterSetDescription);

		/// <summary>
		/// VerificationScores is a by-reference VARIANT that the COM call fills in. ExpectedText is
		/// required, while Regions may be omitted.
		/// </summary>
		[DispId(1610809371)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int VerifyText([In] [MarshalAs(UnmanagedType.Interface)] CWIMAQImage Image, [In] [MarshalAs(UnmanagedType.Struct)] object ExpectedText, [In] [Out] [MarshalAs(UnmanagedType.Struct)] ref object VerificationScores, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Regions);

		[DispId(1610809381)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		int ReadText2([In] [MarshalAs(UnmanagedType.Interface)] CWIMAQImage Image, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string ReadString, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object Regions, [In] [Optional] [MarshalAs(UnmanagedType.Struct)] object characterReport);
	}
}
