/*
 * Delegate matching IMAQError in _DCWIMAQEvents parameter for parameter, with the description
 * marshaled as a BSTR.
 */
using System.Runtime.InteropServices;

namespace NationalInstruments.CWIMAQControls;

[ComVisible(false)]
public delegate void _DCWIMAQEvents_IMAQErrorEventHandler(int StatusCode, int ContextID, [MarshalAs(UnmanagedType.BStr)] string ContextDescription);
