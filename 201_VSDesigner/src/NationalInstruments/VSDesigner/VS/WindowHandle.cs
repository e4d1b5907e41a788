using System;

namespace NationalInstruments.VSDesigner.VS
{
	/// <summary>
	/// The handle of a window that the integration parents its dialogs and editors to.
	/// </summary>
	public class WindowHandle : System.Windows.Forms.IWin32Window
	{
		private readonly IntPtr handle;

		public WindowHandle(IntPtr handle)
		{
			this.handle = handle;
		}

		public IntPtr Handle
		{
			get { return handle; }
		}
	}
}
