/*
 * Base SafeHandle for native connections. A zero pointer means invalid, and disposal releases the
 * handle through CNVDispose, with a negative status counted as failure. ConnectionStatus asks the
 * native side afresh on every read.
 */
using System;
using System.Runtime.InteropServices;
namespace NationalInstruments.NetworkVariable.Internal
{
	internal abstract class ConnectionHandle : SafeHandle
	{
		protected ConnectionHandle() : base(IntPtr.Zero, true)
		{
		}
		public ConnectionStatus ConnectionStatus
		{
			get
			{
				ConnectionStatus status;
				ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVGetConnectionStatus(this, ConnectionAttribute.ConnectionStatus, out status));
				return status;
			}
		}
		public override bool IsInvalid
		{
			get
			{
				return this.handle == IntPtr.Zero;
			}
		}
		protected override bool ReleaseHandle()
		{
			int status = NetworkVariableDll.CNVDispose(handle);
			return status >= 0;
		}
	}
}
