/*
 * Holds one awaited reply for a CasperDevice. Buffer, Status and Event are internal, so other code
 * in the assembly fills the reply and signals Event, while callers block in ReceiveMessage or
 * TryReceiveMessage. Dispose stores an ObjectDisposedException in Status and sets the event, so
 * waiters wake and see it.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;

namespace NationalInstruments.Casper {
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "The Code Analysis rules for Disposable Objects emit too many false positives for this class's use case.")]
	public sealed class PendingResponse {
		private readonly CasperDevice _parent;

		public PendingResponse(CasperDevice parent) {
			_parent = parent;
		}

		public bool MessageReady {
			get {
				return Event.IsSet;
			}
		}

		internal static bool TimingDebug = false;
		internal readonly ManualResetEventSlim Event = new ManualResetEventSlim(false);
		internal readonly DateTime StartTime = DateTime.Now;
		internal byte[] Buffer;
		internal Exception Status;

		/// <summary>
		/// Status is checked before the wait result, so a stored exception is thrown even when the
		/// event was set; an unset event gives TimeoutException.
		/// </summary>
		public byte[] ReceiveMessage(int timeout) {
			bool set = Event.Wait(timeout);
			if (Status != null) {
				throw Status;
			}
			if (set) {
				Debug.Assert(Buffer != null, "Data receive event was signalled, but the response buffer was empty.");
				return Buffer;
			}
			throw new TimeoutException("ReceiveMessage timed out.");
		}

		public byte[] ReceiveMessage() {
			return ReceiveMessage(1000);
		}

		private static byte[] _emptyCommand = new byte[0];
		/// <summary>
		/// Waits in slices of at most 100 ms and sends an empty command through the parent after
		/// each slice that times out. With timeout 250, it waits 100, 100 and 50 ms, sending up to
		/// three empty commands. A timeout of zero or less skips the loop and returns false. A
		/// stored Status also returns false without throwing.
		/// </summary>
		public bool TryReceiveMessage(out byte[] message, int timeout) {
			bool failed = true;
			int totalWait = 0;
			while ((totalWait < timeout) && (failed != false)) {
				int nextWait = Math.Min(100, timeout-totalWait);
				totalWait = totalWait + nextWait;
				failed = !Event.Wait(nextWait);
				if (failed) {
					_parent.SendMessage(_emptyCommand, false);
				}
			}
			message = null;
			if (failed || Status != null) {
				if (TimingDebug) {
					Console.WriteLine("Message timed out");
				}
				message = null;
				return false;
			}
			if (TimingDebug) {
				var dur = (DateTime.Now - StartTime).TotalMilliseconds;
				Console.WriteLine("Response Time: {0}", dur);
			}
			message = Buffer;
			return true;
		}

		public bool TryReceiveMessage(out byte[] message) {
			return TryReceiveMessage(out message, 1000);
		}
		bool _disposed;
		[SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification="TODO")]
		public void Dispose() {
			Dispose(true);
		}
		[SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations", Justification="TODO")]
		private void Dispose(bool freeManagedObjectsAlso) {
			if (!_disposed) {
				if (freeManagedObjectsAlso) {
					Status = new ObjectDisposedException("The CasperDevice was disposed of with PendingResponses");
					if (Event != null) {
						Event.Set();
						Event.Dispose();
					}
				}
			}
			_disposed = true;
		}
	}
}
