/*
 * Declares the IDispatch interface of a structuring element, whose single member, SetSize, sends
 * width and height as two ints under DispId 4.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace NationalInstruments.CWIMAQControls;

[Guid("B32CB171-400C-11D1-B5F5-00A024D63828")]
[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[ComImport]
public interface _CWIMAQStructuringElement
{
	[DispId(4)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	void SetSize(int Width, int Height);
}
