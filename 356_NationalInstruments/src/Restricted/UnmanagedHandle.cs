using System;

namespace NationalInstruments.Restricted
{
	/// <summary>
	/// Owns a native handle and closes it once: on <see cref="Dispose"/>, or from the finalizer when it was never disposed.
	/// </summary>
	[Serializable]
	public abstract class UnmanagedHandle : IDisposable
	{
		private readonly IntPtr _handle;
		private bool _closed;

		protected UnmanagedHandle(IntPtr handle)
		{
			_handle = handle;
		}

		~UnmanagedHandle()
		{
			Close();
		}

		/// <summary>The native handle value, still valid until the handle is closed.</summary>
		public IntPtr ToHandle()
		{
			return _handle;
		}

		/// <summary>Passes the handle where a native call takes the raw value.</summary>
		public static implicit operator IntPtr(UnmanagedHandle handle)
		{
			return handle.ToHandle();
		}

		public void Dispose()
		{
			Close();
			GC.SuppressFinalize(this);
		}

		/// <summary>Releases the native handle; called once.</summary>
		protected abstract void CloseHandle();

		private void Close()
		{
			lock (this)
			{
				if (_closed)
				{
					return;
				}
				_closed = true;
			}
			CloseHandle();
		}
	}
}
