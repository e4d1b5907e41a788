using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.VSDesigner.DLLs
{
	/// <summary>
	/// The Windows functions, structures and interface ids the integration calls.
	/// </summary>
	public sealed class Win32Dll
	{
		private Win32Dll()
		{
		}

		/// <summary>
		/// The interface id of stdole's IPictureDisp.
		/// </summary>
		public static Guid IID_IPictureDisp = new Guid("7BF80981-BF32-101A-8BBB-00AA00300CAB");

		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;

			public RECT(int left, int top, int right, int bottom)
			{
				this.left = left;
				this.top = top;
				this.right = right;
				this.bottom = bottom;
			}
		}

		/// <summary>
		/// The header of a WM_NOTIFY message.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct NMHDR
		{
			public IntPtr hwndFrom;
			public UIntPtr idFrom;
			public uint code;
		}

		/// <summary>
		/// The NM_CUSTOMDRAW notification of a common control.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct NMCUSTOMDRAW
		{
			public NMHDR hdr;
			public uint dwDrawStage;
			public IntPtr hdc;
			public RECT rc;
			public UIntPtr dwItemSpec;
			public uint uItemState;
			public IntPtr lItemlParam;
		}

		/// <summary>
		/// The NM_CUSTOMDRAW notification of a tree view.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct NMTVCUSTOMDRAW
		{
			public NMCUSTOMDRAW nmcd;
			public uint clrText;
			public uint clrTextBk;
			public int iLevel;
		}

		/// <summary>
		/// Describes the image that OleCreatePictureIndirect wraps: 20 bytes, the size of the structure's largest form.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct PICTDESC
		{
			public uint cbSizeofStruct;
			public uint picType;
			public IntPtr hImage;
			public IntPtr hPal;
			public int yExt;
		}

		/// <summary>
		/// The kinds of picture a PICTDESC describes (OLE's PICTYPE values).
		/// </summary>
		public enum PictureType : uint
		{
			PICTYPE_BITMAP = 1,
		}

		/// <summary>
		/// The PICTDESC type of a bitmap.
		/// </summary>
		public const uint PICTYPE_BITMAP = (uint)PictureType.PICTYPE_BITMAP;

		[DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern IntPtr LoadLibrary(string fileName);

		[DllImport("kernel32.dll", SetLastError = true)]
		public static extern bool FreeLibrary(IntPtr module);

		[DllImport("user32.dll", SetLastError = true)]
		public static extern bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint);

		[DllImport("user32.dll", SetLastError = true)]
		public static extern int SetFocus(IntPtr hWnd);

		[DllImport("user32.dll", SetLastError = true)]
		public static extern int InvalidateRect(IntPtr hWnd, ref RECT rect, bool erase);

		[DllImport("user32.dll", SetLastError = true)]
		public static extern int UpdateWindow(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern bool DrawFrameControl(IntPtr hdc, ref RECT rect, uint type, uint state);

		[DllImport("oleaut32.dll")]
		public static extern int OleCreatePictureIndirect(ref PICTDESC pictDesc, ref Guid riid, bool own, ref stdole.IPictureDisp picture);
	}
}
