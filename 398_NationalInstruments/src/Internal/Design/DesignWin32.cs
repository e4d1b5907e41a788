/*
 * Gathers Win32 message constants, two focus P/Invoke calls, word-splitting helpers and a dual COM
 * interface declaration in a holder whose private constructor prevents instances.
 */
namespace NationalInstruments.Internal.Design
{
using System;
using System.Security;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Win32 constants and functions used at design time.
	/// </summary>
	internal sealed class DesignWin32
	{
		public const int WM_SETCURSOR = 0x0020;
		public const int WM_NCHITTEST = 0x0084;
		public const int WM_HSCROLL = 0x0114;
		public const int WM_VSCROLL = 0x0115;

		private DesignWin32()
		{
		}

		[DllImport( "user32.dll" )]
		public static extern IntPtr GetFocus();

		[DllImport( "user32.dll" )]
		public static extern IntPtr SetFocus( HandleRef hWnd );

		public static int GetLOWORD( int param )
		{
			return( param & 0xFFFF );
		}

		/// <summary>
		/// Shifts right 16 bits, then masks. For example, 0x00050003 yields 5 here and 3 from
		/// GetLOWORD, and a negative param such as -1 still yields 0xFFFF.
		/// </summary>
		public static int GetHIWORD( int param )
		{
			return( ( param >> 16 ) & 0xFFFF );
		}

		[
		ComImport,
		Guid("10C2D662-8B04-11D2-860C-006097B7CE79"),
		InterfaceType(ComInterfaceType.InterfaceIsDual)
		]
		internal interface IAxDataSocketServerManager
		{
			[DispId(1610809344)]
			void About();
			[DispId(1610809345)]
			void Quit();
		}
	}
}
