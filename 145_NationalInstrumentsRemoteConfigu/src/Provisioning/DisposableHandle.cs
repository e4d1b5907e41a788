/*
 * Owns a Win32 handle as a SafeHandle that treats INVALID_HANDLE_VALUE as invalid and closes the
 * handle on release or disposal.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.RemoteConfiguration.Wpf.Provisioning
{
	internal class DisposableHandle : SafeHandle
	{
		public DisposableHandle(IntPtr handle)
			: base(NativeMethods.INVALID_HANDLE_VALUE, ownsHandle: true)
		{
			SetHandle(handle);
		}

		public static implicit operator IntPtr(DisposableHandle handle)
		{
			return handle.handle;
		}

		public override bool IsInvalid
		{
			get { return handle == NativeMethods.INVALID_HANDLE_VALUE; }
		}

		public void CloseHandle()
		{
			ReleaseHandle();
		}

		protected override bool ReleaseHandle()
		{
			if (handle != NativeMethods.INVALID_HANDLE_VALUE)
			{
				NativeMethods.CloseHandle(handle);
				// Resetting the field means a later CloseHandle call or SafeHandle release skips
				// the native close, so the handle is closed only once.
				handle = NativeMethods.INVALID_HANDLE_VALUE;
			}
			return true;
		}
	}
}
