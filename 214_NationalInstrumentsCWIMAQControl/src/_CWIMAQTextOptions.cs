/*
 * Exposes text formatting settings as read-write IDispatch properties. Each getter and setter
 * carries its property's DispId, so reads and writes reach the same dispatched property. No value
 * is checked or converted on this side.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace NationalInstruments.CWIMAQControls;

[Guid("5AA816D7-22C5-480D-9A37-5D08C4A79E30")]
[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[ComImport]
public interface _CWIMAQTextOptions
{
	[DispId(1)]
	string FontName
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		set;
	}

	/// <summary>
	/// Size is a plain int; the interface enforces no unit or range.
	/// </summary>
	[DispId(2)]
	int Size
	{
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		set;
	}

	[DispId(3)]
	CWIMAQTextStyles Style
	{
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		set;
	}

	[DispId(4)]
	CWIMAQHorizontalTextAlignments HorizontalAlignment
	{
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		set;
	}

	[DispId(5)]
	CWIMAQVerticalTextAlignments VerticalAlignment
	{
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		set;
	}

	[DispId(6)]
	float Angle
	{
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		set;
	}

	/// <summary>
	/// ForeColor and BackColor are OLE_COLOR values carried as uint, not as System.Drawing.Color.
	/// Use ColorTranslator.ToOle and FromOle to convert between the two.
	/// </summary>
	[DispId(7)]
	[ComAliasName("stdole.OLE_COLOR")]
	uint ForeColor
	{
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		set;
	}

	[DispId(8)]
	[ComAliasName("stdole.OLE_COLOR")]
	uint BackColor
	{
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		get;
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		set;
	}
}
