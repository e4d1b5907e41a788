using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NationalInstruments.CWIMAQControls
{
	/// <summary>
	///  An object that represents configurable options for sizing and spacing for use in OCR.
	/// </summary>
	[ComImport, Guid("26452183-9C45-4FCC-BF8E-CE886C208764"), ClassInterface(ClassInterfaceType.None)]
	public class NIOCRSizeAndSpacingOptionsClass : _NIOCRSizeAndSpacingOptions, NIOCRSizeAndSpacingOptions
	{
		/// <summary>
		/// Extern call into the COM object. Minimum and Maximum are sent as a pair in one call.
		/// </summary>
		[DispId(1610809353)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetCharacterSize([In] int Minimum, [In] int Maximum);
	}
}
