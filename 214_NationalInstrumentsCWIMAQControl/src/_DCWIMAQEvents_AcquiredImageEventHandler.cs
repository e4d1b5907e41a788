/*
 * Delegate whose parameters mirror AcquiredImage in _DCWIMAQEvents, with ComVisible(false) keeping
 * it out of COM.
 */
using System.Runtime.InteropServices;

namespace NationalInstruments.CWIMAQControls;

[ComVisible(false)]
public delegate void _DCWIMAQEvents_AcquiredImageEventHandler([MarshalAs(UnmanagedType.Struct)] ref object ImageIndex);
