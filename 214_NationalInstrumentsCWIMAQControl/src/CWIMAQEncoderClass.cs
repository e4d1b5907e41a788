/*
 * Declares the COM class for an encoder and adds ResetPosition, an extern call sent to the COM
 * object as dispatch id 6. Because of PreserveSig, its int result is returned as declared.
 */
namespace NationalInstruments.CWIMAQControls
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	[ComImport, Guid("C067E4F9-D0A8-449D-BC6B-E25DAEEAF3DA"), ClassInterface(ClassInterfaceType.None)]
	public class CWIMAQEncoderClass : _CWIMAQEncoder, CWIMAQEncoder
	{
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
		public virtual extern int ResetPosition();
	}
}
