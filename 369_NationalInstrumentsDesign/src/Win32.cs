using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NationalInstruments.Design
{
	/// <summary>
	/// Win32 helper methods.
	/// </summary>
	internal sealed partial class Win32
	{	
		/// <summary>Notification that this window should set the cursor resource.</summary>
		public const int WM_SETCURSOR = 0x0020;
		/// <summary>Notification that the mouse has moved.</summary>
		public const int WM_NCHITTEST = 0x0084;
		/// <summary>WM_HSCROLL</summary>
		public const int WM_HSCROLL = 0x0114;
		/// <summary>WM_VSCROLL</summary>
		public const int WM_VSCROLL = 0x0115;

		/// <summary> 
		/// Gets the handle to the window which has the keyboard focus, if the window is associated with this process.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr GetFocus();

		/// <summary> 
		/// Sets focus to the specified window. The window must be attached to the calling thread's message queue.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern IntPtr SetFocus(HandleRef hWnd);

		/// <summary>No public constructor</summary>
		private Win32 ()
		{
		}

		/// <summary>Returns the low word of the given value</summary>
		public static int GetLOWORD(int param)
		{
			// Masking keeps only bits 0-15, so the result is always in 0..65535. For example,
			// 0x00050003 gives 3.
			return (int)(unchecked( param & 0xFFFF));
		}

		/// <summary>Returns the high word of the given value</summary>
		public static int GetHIWORD(int param)
		{
			// The right shift on a negative int copies the sign bit into the upper bits, and the
			// mask clears them again. For example, 0xFFFF0003 gives 65535, not -1, and 0x00050003
			// gives 5.
			return (int)(unchecked((param >> 16) & 0xFFFF));
		}

		/// <summary>
		/// The IAxDataSocketServerManager interface.
		/// </summary>
		[Guid("10C2D662-8B04-11d2-860C-006097B7CE79"),
		ComImport(),
		InterfaceType(ComInterfaceType.InterfaceIsDual)]
		internal interface IAxDataSocketServerManager
		{
			/// <summary>
			/// For a ComImport dual interface, methods map to vtable slots in the order they are
			/// declared. Keep About before Quit and add no members between them.
			/// </summary>
			[DispId(unchecked((int)0x60080000))]
			void About();
			[DispId(unchecked((int)0x60080001))]
			void Quit();
		}
	}
}
