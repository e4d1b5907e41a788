using System;
using System.Security;
using System.Security.Permissions;
using System.Windows.Interop;

using static NationalInstruments.Core.NativeMethods;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Instances of this delegate must point to code that implements
	/// a window procedure. 
	/// </summary>
	/// <param name="hWnd">Hwnd of the window.</param>
	/// <param name="msg">message number.</param>
	/// <param name="wParameter">Message-specific data.</param>
	/// <param name="lParameter">Message-specific data.</param>
	/// <returns>
	/// Message-specific data.
	/// </returns>
	/// <remarks>
	/// This delegate is constructed by the <see cref="HwndWrapper"/>
	/// constructors to describe the receiver's window behavior, and
	/// is reference by the .net Win32 window class that is constructed
	/// for receivers.
	///
	/// The delegate must be pinned for the lifetime of the window.
	/// the identity of the delegate object should not be lost (it
	/// should not be decorated with RemotingProxy for example).
	/// </remarks>
	public unsafe delegate IntPtr WindowProcedure(
		IntPtr hWnd,
		int msg,
		IntPtr wParameter,
		IntPtr lParameter);
}
