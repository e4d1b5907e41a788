/*
 * Bluetooth transport for macOS built on a native channel. Connect starts a background worker
 * thread that creates the channel and runs its message pump, while the calling thread polls the
 * channel's connection status. SendMessage frames outgoing data with a length and a sequence id
 * under _sendMutex and passes it to the native send call. Incoming data arrives through the
 * exported ChannelData selector, is checked against the same framing and handed to Parent. State
 * changes are reported to Parent, so Parent must be set before any connect, disconnect or failure
 * path runs.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using MonoMac.Foundation;
using MonoMac.ObjCRuntime;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.Casper {
	[Model, CLSCompliant(false)]
	public class MacBthTransport : NSObject, IDeviceTransport {

		/// <summary>
		/// Twelve hex digits built from the address by the byte-array constructor; it is used in
		/// log lines and exposed as SerialNumber.
		/// </summary>
		private readonly string _serialNumber;
		/// <summary>
		/// The raw address that the worker thread passes to CreateBluetoothChannel.
		/// </summary>
		private readonly byte[] _address;

		private DeviceTransportStatus _transportStatus;
		/// <summary>
		/// Reused frame buffer: SendMessage truncates it and writes through _writer, so it is
		/// touched only while _sendMutex is held.
		/// </summary>
		private MemoryStream _writerstorage;
		private BinaryWriter _writer;
		/// <summary>
		/// The worker clears this when it starts, and Disconnect and Disable set it. After the pump
		/// exits, the worker reads it to decide whether the close was unexpected. It is volatile
		/// because those reads and writes happen on different threads.
		/// </summary>
		private volatile bool _intentionalClose;
		private Thread _workerThread;
		/// <summary>
		/// Disconnect records the time here. It starts 100 s in the past, so the first Connect
		/// computes -100000 + 10000 = -90000 ms and does not sleep.
		/// </summary>
		private DateTime _lastConnection = DateTime.Now.AddSeconds(-100);
		private readonly object _sendMutex = new object();
		private int _millisecondsToWaitToReconnect = 10000;
		[SuppressMessage("Microsoft.Reliability", "CA2006:UseSafeHandleToEncapsulateNativeResources", Justification="This can also be closed from the native side, implementing as a SafeHandle might result in double destruction.")]
		private IntPtr _channel;

		#region Constructors
		/// <summary>
		/// Objective-C init path; it leaves the address, serial number and frame writer unassigned.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced), Export("init")]
		public MacBthTransport()
			: base(NSObjectFlag.Empty)
		{
			if (IsDirectBinding) {
				Handle = Messaging.IntPtr_objc_msgSend (Handle, Selector.Init);
			} else {
				Handle = Messaging.IntPtr_objc_msgSendSuper (SuperHandle, Selector.Init);
			}
		}

		static readonly IntPtr _classPtr = Class.GetHandle("NSObject");

		#endregion
		public int Generation {get;set;}

		/// <summary>
		/// Serial number example: AddressFromArray's numeric value is formatted as 12 upper-case
		/// hex digits, zero-padded.
		/// </summary>
		public MacBthTransport(byte[] address) {
			_address = address;
			_serialNumber = string.Format(CultureInfo.InvariantCulture, "{0:X12}", MacBthHelperMethods.AddressFromArray(address));
			_transportStatus = DeviceTransportStatus.Available;
			_writerstorage = new MemoryStream();
			_writer = new BinaryWriter(_writerstorage);
		}

		/// <summary>
		/// Holds _sendMutex for the whole attempt, so sends and disconnects block for up to about
		/// 10 s of reconnect wait plus about 41 s of polling.
		/// </summary>
		public CasperErrorCode Connect() {
			X3Log.DebugLog.WriteLine("BTH:Connecting to brick sn:({0})", _serialNumber);
			lock (_sendMutex) {
				if (State == DeviceTransportStatus.Connected) {
					X3Log.DebugLog.WriteLine("BTH:Already connected sn:({0})", _serialNumber);
					return CasperErrorCode.NoError;
				}
				// If the last disconnect was 3 s ago, dif is -3000 and toWait is 7000 ms; after
				// more than 10 s, toWait is zero or less and no sleep happens.
				var dif = _lastConnection - DateTime.Now;
				int toWait = ((int)dif.TotalMilliseconds)+ _millisecondsToWaitToReconnect;
				X3Log.DebugLog.WriteLine("BTH:Pausing to let previous connection close sn:({0}), {1}ms", _serialNumber, toWait);
				if (toWait > 0)
				{
					Thread.Sleep(toWait);
				}
				X3Log.DebugLog.WriteLine("BTH:Starting connection thread sn:({0})",_serialNumber);
				_workerThread = new Thread(WorkerThread);
				_workerThread.Name = "MacBthTransportWorkerThread";
				_workerThread.IsBackground = true;
				_workerThread.Start();
				// Gives the worker a moment to assign _channel before the first status read.
				Thread.Sleep(50);
				int connStatus=0;
				int i=0;
				// Polls once per second while the status is 1, for at most 41 polls (i from 1 to
				// 41), and logs every fifth second.
				do 
				{
					connStatus = MacBthNativeMethods.BluetoothChannelConnectionStatus(_channel);
					Thread.Sleep(1000);
					i++;
					if (i%5 == 0) {
						X3Log.DebugLog.WriteLine("BTH:Waiting for connection to complete sn:({0}), so far {1} seconds",_serialNumber, i);
					}
				} while ((connStatus == 1) && (i <= 40));
				// Only status 0 counts as success; any other value, including 1 after the polling
				// limit, ends Disabled.
				if (connStatus == 0) {
					X3Log.DebugLog.WriteLine("BTH:Bluetooth Connection Success sn:({0})", _serialNumber);
					State = DeviceTransportStatus.Connected;
					return CasperErrorCode.NoError;
				}
				X3Log.DebugLog.WriteLine("BTH:Bluetooth Connection Failure sn:({0})",_serialNumber);
				State = DeviceTransportStatus.Disabled;
				return CasperErrorCode.NoTransportsAvailable;
			}
		}

		/// <summary>
		/// Marks the close intentional before stopping the pump, so the exiting worker does not set
		/// Disabled itself; only Revive turns Disabled back into Available.
		/// </summary>
		public void Disable() {
			X3Log.DebugLog.WriteLine("BTH: Connection disabled sn:({0})", _serialNumber);
			lock( _sendMutex) {
				_intentionalClose = true;
				DisconnectWorker();
				State = DeviceTransportStatus.Disabled;
			}
		}

		/// <summary>
		/// Ends Available and stamps _lastConnection, so the next Connect waits out the reconnect
		/// gap.
		/// </summary>
		public void Disconnect() {
			X3Log.DebugLog.WriteLine("BTH: Connection disconnected sn:({0})", _serialNumber);
			lock( _sendMutex) {
				_intentionalClose = true;
				DisconnectWorker();
				State = DeviceTransportStatus.Available;
				_lastConnection = System.DateTime.Now;
			}
		}

		public int MaxMessageSize {
			get {
				return 1024;
			}
		}

		public CasperDevice Parent{get;set;}

		/// <summary>
		/// Changes Disabled to Available and leaves every other state unchanged.
		/// </summary>
		public void Revive() {
			X3Log.DebugLog.WriteLine("BTH: Connection revived sn:({0})", _serialNumber);
			if (State == DeviceTransportStatus.Disabled) {
				State = DeviceTransportStatus.Available;
			}
		}

		/// <summary>
		/// An empty buffer returns NoError without checking state or sending. BinaryWriter writes
		/// the frame little-endian: an int16 of payload length plus 2, the int16 sequence id, then
		/// the payload. For example, a 10-byte payload gives header 12 and 14 bytes sent. GetBuffer
		/// may be longer than what was written, so the explicit count limits the send. A failed
		/// send stops the worker and sets Disabled.
		/// </summary>
		public CasperErrorCode SendMessage(byte[] buffer, short sequenceId) {
			if (buffer.Length == 0) {
				return CasperErrorCode.NoError;
			}
			lock (_sendMutex) {
				if (State != DeviceTransportStatus.Connected) {
					return CasperErrorCode.NotConnected;
				}
				_writerstorage.SetLength(0);
				_writer.Write((short)(buffer.Length+2));
				_writer.Write(sequenceId);
				_writer.Write(buffer);
				bool success = MacBthNativeMethods.BluetoothChannelSendData(_channel, buffer.Length + 4, _writerstorage.GetBuffer());
				if (success) {
					return CasperErrorCode.NoError;
				}
				X3Log.DebugLog.WriteLine("BTH: Unable to send message to brick sn:({0})",_serialNumber);
				DisconnectWorker();
				State = DeviceTransportStatus.Disabled;
			}
			return CasperErrorCode.TransportUnavailable;
		}

		public string SerialNumber {
			get {
				return _serialNumber;
			}
		}

		public int TripTime {
			get {
				return 40;
			}
		}

		public DeviceTransportStatus State {
			get {
				return _transportStatus;
			}
			// Parent.UpdateTransport is called only when the value actually changes, so repeating
			// the same state is silent.
			private set {
				bool write = _transportStatus != value;
				_transportStatus = value;
				if (write) {
					Parent.UpdateTransport(this);
				}
			}
		}

		public string UserVisibleType {
			get {
				return "BTH";
			}
		}

		#region Native Transport Objects
		/// <summary>
		/// Runs on the worker thread. The pump call returns once the pump stops. The channel is
		/// then closed and zeroed, and the thread clears its own reference. An exit that Disconnect
		/// or Disable did not request ends in Disabled.
		/// </summary>
		private void WorkerThread() {
			_intentionalClose = false;
			X3Log.DebugLog.WriteLine("BTH: connection worker thread started sn:({0})",_serialNumber);
			_channel = MacBthNativeMethods.CreateBluetoothChannel(_address, this.Handle);
			X3Log.DebugLog.WriteLine("BTH: connection worker thread channel created sn:({0})",_serialNumber);
			//We need to run the runloop for the lifetime of the connection on this thread.
			MacBthNativeMethods.RunBluetoothChannelMessagePump(_channel);
			X3Log.DebugLog.WriteLine("BTH: connection worker thread channel exiting sn:({0})",_serialNumber);
			MacBthNativeMethods.BluetoothChannelClose(_channel);
            _channel = IntPtr.Zero;

			_workerThread = null;
			if (!_intentionalClose) {
				State = DeviceTransportStatus.Disabled;
			}
		}
		#endregion

		#region Methods called by CocoaToolset
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Nope, I'm going to do it anyway.")]
		[Export("ChannelData:data:length:")]
		public virtual void ChannelData(IntPtr channel, IntPtr dataBuffer, int length) {
			int size = 0;
			short seqId = 0;
			try {
				if (length < 4) {
					X3Log.DebugLog.WriteLine("BluetoothTransport : Packet did not match EV3 protocol");
					X3Log.DebugLog.WriteLine("   Mac BT indicated size was {0}, should typically be at least 4", length);
					X3Log.DebugLog.WriteLine("   Typically caused by having iPad/iPhone support enabled on brick");
					X3Log.DebugLog.WriteLine("   Connection will be closed.");
					return;
				}
				size = Marshal.ReadInt16(dataBuffer, 0);
		        if (size >= 2 && size <= MaxMessageSize) {
			        seqId = Marshal.ReadInt16(dataBuffer, 2);
               		size = size-2;
		        } else {
					X3Log.DebugLog.WriteLine("BluetoothTransport : Packet did not match EV3 protocol");
					X3Log.DebugLog.WriteLine("   Packet indicated size was {0}, should typically be less than 1K", size);
					X3Log.DebugLog.WriteLine("   Typically caused by having iPad/iPhone support enabled on brick");
					X3Log.DebugLog.WriteLine("   Connection will be closed.");
					size = 0;
		        }
		    } catch (Exception ex) {
				X3Log.DebugLog.WriteLine("General Execption");
				X3Log.DebugLog.ReportError(ex, "ChannelData");
			}

	        if (size != length-4) {
				X3Log.DebugLog.WriteLine("BTH: Ignoring partial packet messageSize={0}, packetLength={1}.", size, length-4);
				return;
	        }

	        byte[] actualArray = new byte[size];
	        // A zero payload skips the copy and forwards an empty array.
	        if (size > 0)
			{
				Marshal.Copy(dataBuffer + 4, actualArray, 0, size);
			}
			Parent.MessageReceived(actualArray, seqId, this);
		}
		#endregion

		#region Destructor/Disposal

		/// <summary>
		/// Stops the pump, then detaches and joins the worker for up to 10 s, aborting it if the
		/// join times out. Clearing _workerThread first means a later join, such as the one in
		/// Dispose, finds nothing to wait for. Callers hold _sendMutex; the worker's exit path does
		/// not take that lock.
		/// </summary>
		private void DisconnectWorker() {
			X3Log.DebugLog.WriteLine("BTH: DisconnectionWorker sn:({0})",_serialNumber);
				    MacBthNativeMethods.StopBluetoothMessagePump(_channel);
				    X3Log.DebugLog.WriteLine("BTH: DisconnectionWorker channel stoped sn:({0})",_serialNumber);

                    Thread wt = _workerThread;
                    _workerThread = null;
		            if (wt != null) {
                        X3Log.DebugLog.WriteLine("BTH: Waiting to sync with worker thread.");
                        if (!wt.Join(10000)) {
                            X3Log.DebugLog.WriteLine("BTH: Disconnection failed to join worker thread.");
                            wt.Abort();
                        } else {
                            X3Log.DebugLog.WriteLine("BTH: Clean close.");
                        }
		            }
		}
		
        /// <summary>
        /// Same teardown as Disconnect, but it leaves _intentionalClose as it is, takes no lock and
        /// always ends Disabled.
        /// </summary>
        private void DestructionWorker() {
            X3Log.DebugLog.WriteLine("BTH: DestructionWorker sn:({0})",_serialNumber);
			DisconnectWorker();
			State = DeviceTransportStatus.Disabled;
        }
		private bool _disposed;
		/// <summary>
		/// Teardown runs once and only when disposing; the writer and stream are disposed after the
		/// worker has stopped. base.Dispose runs in finally even if teardown throws.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (!_disposed) {
				try {
					if (disposing) {
						DestructionWorker();
						Thread wt = _workerThread;
						_workerThread = null;
						if (wt != null) {
							wt.Join(1000);
						}
						BinaryWriter binaryWriter = _writer;
						_writer = null;
						if (binaryWriter != null) {
							binaryWriter.Dispose();
						}
						MemoryStream memoryStream = _writerstorage;
						_writerstorage = null;
						if (memoryStream != null) {
							memoryStream.Dispose();
						}

					}
				} finally {
					base.Dispose(disposing);
				}
				_disposed = true;
			}
		}



		#endregion
	}
}
