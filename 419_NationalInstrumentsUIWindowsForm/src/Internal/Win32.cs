using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.UI.WindowsForms.Internal
{
	/// <summary>
	/// The Windows API calls of the controls (written new: declared nowhere in the tree; the calls are those the
	/// controls make): redraw suspension, mouse hover tracking and the printer check. They are the Windows API
	/// itself; where it is missing (Mono on Linux) a call reports the missing entry point.
	/// </summary>
	internal static class Win32
	{
		private const uint TME_HOVER = 0x00000001;

		[StructLayout(LayoutKind.Sequential)]
		internal struct TRACKMOUSEEVENT
		{
			public uint cbSize;
			public uint dwFlags;
			public IntPtr hwndTrack;
			public uint dwHoverTime;

			/// <summary>A request for one hover notice on the window after the time in milliseconds.</summary>
			public TRACKMOUSEEVENT(IntPtr hwndTrack, uint hoverTime)
			{
				cbSize = (uint)Marshal.SizeOf(typeof(TRACKMOUSEEVENT));
				dwFlags = TME_HOVER;
				this.hwndTrack = hwndTrack;
				dwHoverTime = hoverTime;
			}
		}

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		internal static extern IntPtr SendMessage(HandleRef hWnd, int msg, int wParam, int lParam);

		[DllImport("user32.dll")]
		[return: MarshalAs(UnmanagedType.Bool)]
		internal static extern bool TrackMouseEvent(ref TRACKMOUSEEVENT eventTrack);

		[DllImport("gdi32.dll")]
		internal static extern int GetDeviceCaps(IntPtr hdc, int index);
	}
}
