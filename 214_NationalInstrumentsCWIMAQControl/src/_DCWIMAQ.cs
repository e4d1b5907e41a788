/*
 * Declares the main IDispatch interface of the acquisition control. It covers session control,
 * image acquisition and extraction, triggers, signal waiting and occurrences, lookup tables, style
 * files and raw attributes. Calls are routed by DispId, so each DispId must match the control.
 * Most methods return an int produced by the control, which the caller receives unchanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using NationalInstruments.CWIMAQControls;

namespace NationalInstruments.CWIMAQControls;

[Guid("8655EE91-D864-11D0-B521-00A024D63828")]
[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
[ComImport]
public partial interface _DCWIMAQ
{
	/// <summary>
	/// The file path is marshaled as a BSTR. Unlike most members, neither style method returns an
	/// int.
	/// </summary>
	[DispId(514)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	void ImportStyle([MarshalAs(UnmanagedType.BStr)] string FileName);

	[DispId(513)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	void ExportStyle([MarshalAs(UnmanagedType.BStr)] string FileName);

	[DispId(23)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	int Start();

	[DispId(24)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	int Stop();

	[DispId(25)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	int Reset();

	[DispId(27)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	int AcquireImage();

	/// <summary>
	/// This method is hidden in the type library. Line, action and polarity are enum values passed
	/// straight through, and GetTrigger reads the action and polarity back for a line.
	/// </summary>
	[DispId(28)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[TypeLibFunc(TypeLibFuncFlags.FHidden)]
	int SetTrigger(CWIMAQTriggerLines Line, CWIMAQTriggerActions Action, CWIMAQTriggerPolarities Polarity);

	[DispId(29)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	int LoadInterfaceDefaults();

	/// <summary>
	/// Action and Polarity are ref so the control can write the line's current setting into the
	/// caller's variables.
	/// </summary>
	[DispId(30)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[TypeLibFunc(TypeLibFuncFlags.FHidden)]
	void GetTrigger(CWIMAQTriggerLines Line, ref CWIMAQTriggerActions Action, ref CWIMAQTriggerPolarities Polarity);

	[DispId(31)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[TypeLibFunc(TypeLibFuncFlags.FHidden)]
	int GetTriggerStatus(CWIMAQTriggerLines Line, ref bool Status);

	/// <summary>
	/// Window is an OLE_HANDLE carried as an int. The three optional VARIANTs may be omitted, in
	/// which case C# passes Type.Missing.
	/// </summary>
	[DispId(32)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[TypeLibFunc(TypeLibFuncFlags.FHidden)]
	int WindowPlot([ComAliasName("stdole.OLE_HANDLE")] int Window, [Optional] [MarshalAs(UnmanagedType.Struct)] object ImageIndex, [Optional] [MarshalAs(UnmanagedType.Struct)] object WindowXPosition, [Optional] [MarshalAs(UnmanagedType.Struct)] object WindowYPosition);

	[DispId(33)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	int Configure();

	[DispId(53)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	void SetUserLookupTable(CWIMAQLookupTableTypes LookupTable, [MarshalAs(UnmanagedType.Struct)] object LookupTableArray);

	/// <summary>
	/// SignalLineNumber and Timeout are optional VARIANTs. Omitting them sends Type.Missing.
	/// </summary>
	[DispId(54)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	int WaitOnSignal(CWIMAQSignalSources Signal, CWIMAQSignalPolarities SignalPolarity, [Optional] [MarshalAs(UnmanagedType.Struct)] object SignalLineNumber, [Optional] [MarshalAs(UnmanagedType.Struct)] object Timeout);

	/// <summary>
	/// ImageIndex is a VARIANT passed by reference, so the control can write a value back alongside
	/// the int result.
	/// </summary>
	[DispId(55)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	int ExtractImage([MarshalAs(UnmanagedType.Struct)] object ImageToExtract, [MarshalAs(UnmanagedType.Struct)] ref object ImageIndex);

	[DispId(56)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	int ReleaseImage();

	[DispId(57)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	int SaveImageToDisk([MarshalAs(UnmanagedType.BStr)] string FileName, [MarshalAs(UnmanagedType.Interface)] CWIMAQImage SourceImage);

	/// <summary>
	/// UserData uses the same VARIANT type as the UserData parameter of SignalOccurrence in
	/// _DCWIMAQEvents.
	/// </summary>
	[DispId(61)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	int EnableSignalOccurrence(CWIMAQSignalSources Signal, CWIMAQSignalPolarities SignalPolarity, bool Rearm, [Optional] [MarshalAs(UnmanagedType.Struct)] object SignalLineNumber, [Optional] [MarshalAs(UnmanagedType.Struct)] object UserData);

	[DispId(62)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	int DisableSignalOccurrences();

	/// <summary>
	/// get_Attribute and set_Attribute share DispId 63, forming one indexed property keyed by the
	/// attribute number and the typeUINT flag. The value is a VARIANT in both directions, and A_3
	/// is the value to write.
	/// </summary>
	[DispId(63)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[TypeLibFunc(TypeLibFuncFlags.FHidden)]
	[return: MarshalAs(UnmanagedType.Struct)]
	object get_Attribute(int Attribute, bool typeUINT);

	[DispId(63)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	[TypeLibFunc(TypeLibFuncFlags.FHidden)]
	void set_Attribute(int Attribute, bool typeUINT, [MarshalAs(UnmanagedType.Struct)] object A_3);

	/// <summary>
	/// DispId -552 is the standard about-box slot.
	/// </summary>
	[DispId(-552)]
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
	void AboutBox();
}
