using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Called when a panel recording ends, with the recorded log file's name (a native UTF-8 string, or a zero pointer
	/// when the recording could not start) and its length. The native runtime calls it back, so it keeps the C calling convention.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void RecordCompleteCallback(IntPtr logFileName, int logFileLength);
}
