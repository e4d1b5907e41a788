/*
 * Delegate mirroring SignalOccurrence in _DCWIMAQEvents parameter for parameter, including
 * UserData as a by-reference VARIANT. ComVisible(false) keeps it out of COM.
 */
using System.Runtime.InteropServices;

namespace NationalInstruments.CWIMAQControls;

[ComVisible(false)]
public delegate void _DCWIMAQEvents_SignalOccurrenceEventHandler(int Signal, int SignalLineNumber, [MarshalAs(UnmanagedType.Struct)] ref object UserData, int StatusCode, int ContextID, [MarshalAs(UnmanagedType.BStr)] string ContextDescription);
