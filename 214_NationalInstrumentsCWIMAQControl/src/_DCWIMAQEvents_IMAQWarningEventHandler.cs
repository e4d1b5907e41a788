/*
 * Delegate matching IMAQWarning in _DCWIMAQEvents parameter for parameter, with the description
 * marshaled as a BSTR.
 */
using System.Runtime.InteropServices;

namespace NationalInstruments.CWIMAQControls;

[ComVisible(false)]
public delegate void _DCWIMAQEvents_IMAQWarningEventHandler(int StatusCode, int ContextID, [MarshalAs(UnmanagedType.BStr)] string ContextDescription);
