/*
 * Carries framed messages to and from a device over a Bluetooth serial-port link. Connect runs
 * under the send lock: it waits out a reconnect delay, may pair with a PIN from the manager's
 * authenticator or from a built-in default, opens the socket and starts a background receive
 * thread. SendMessage builds each frame in a reusable memory buffer and writes it under the same
 * lock. The receive thread reads frames and hands each payload to the parent device until the link
 * fails or a length field is out of range. On exit it tears the link down and sets the state back
 * to Available. Every state change is reported to Parent through the State setter, so Parent must
 * be set before Connect.
 */
using System;
using System.Linq;
using InTheHand.Net;
using InTheHand.Net.Sockets;
using System.Threading;
using System.Net.Sockets;
using InTheHand.Net.Bluetooth;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using X3Log = NationalInstruments.X3.Shared.X3Log;

namespace NationalInstruments.Casper
{
	[SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed")]
	public sealed class BluetoothTransport : IDeviceTransport, IDisposable
	{
		/// <summary>
		/// Fallback used when the manager supplies no authenticator. It ignores its arguments and
		/// always returns the same fixed PIN, so Connect attempts pairing on every call.
		/// </summary>
		private static AuthenticateTransport _defaultAthenticateTransport = new AuthenticateTransport(AuthenticateWith1234Once);

		//Mutex
		private object _sendMutex = new object();

		//Bluetooth LC
		private BluetoothDeviceInfo _info;
		/// <summary>
		/// Taken from the device address in the constructor. It is used for SerialNumber and for
		/// log lines.
		/// </summary>
		private string _serialNumber;

		//Status Updates
		private DeviceTransportStatus _transportStatus;

		//Writing
		private MemoryStream _writerStorage;
		/// <summary>
		/// Frames are assembled here and then copied to the network stream in a single Write.
		/// </summary>
		private BinaryWriter _writer;

		//Bluetooth components
		private BluetoothClient _bthclient;
		private NetworkStream _stream;
		private BinaryReader _reader;

		//Here to manage connection closures and timings
		private DateTime _lastConnection = DateTime.Now.AddSeconds(-100);
		/// <summary>
		/// Minimum gap in milliseconds between a Disconnect and the next Connect. _lastConnection
		/// starts 100 seconds in the past, so the first Connect never waits.
		/// </summary>
		private int _millisecondsToWaitToReconnect = 5000;

		//Thread stuff
		private Thread _receiveWorker;

		/// <summary>
		/// Set by Dispose so that its cleanup runs only once.
		/// </summary>
		private bool _disposed;

		/// <summary>
		/// The transport starts Available with an empty frame buffer. No connection is opened until
		/// Connect is called.
		/// </summary>
		public BluetoothTransport(BluetoothDeviceInfo info)
		{
			this._info = info;
			this._serialNumber = info.DeviceAddress.ToString();
			this._transportStatus = DeviceTransportStatus.Available;
			this._writerStorage = new MemoryStream();
			this._writer = new BinaryWriter(this._writerStorage);
		}

		public int Generation
		{
			get;
			set;
		}

		/// <summary>
		/// Returns NoError at once if already connected. Otherwise it may sleep, optionally pair,
		/// connect, and start the receive thread. The result code tells the caller whether a PIN is
		/// needed, the link is unusable, or the connection succeeded.
		/// </summary>
		public CasperErrorCode Connect()
		{
			lock (_sendMutex)
			{
				if (this.State == DeviceTransportStatus.Connected)
				{
					return CasperErrorCode.NoError;
				}

				//Make sure we wait to connect after x seconds
				int timewait = (int)(this._lastConnection - DateTime.Now).TotalMilliseconds + _millisecondsToWaitToReconnect;
				// Example: a Disconnect 2000 ms ago gives timewait = -2000 + 5000 = 3000, so the
				// thread sleeps 3 s. The sleep holds the send lock, so concurrent SendMessage
				// calls block as well.
				if (timewait > 0)
				{
					Console.WriteLine("Waiting for {0} milliseconds...", timewait);
					Thread.Sleep(timewait);
				}
				X3Log.DebugLog.WriteLine("Connecting to brick via BTH");
				//Authenticate
				AuthenticateTransport authenticateTransport = this.Parent.Manager.AuthenticateTransport ?? _defaultAthenticateTransport;

				//Try setting up the conneciton
				BluetoothEndPoint ep = new BluetoothEndPoint(this._info.DeviceAddress, BluetoothService.SerialPort);
				// A fresh client is created on every attempt, because a failed attempt disposes it
				// and a disconnect closes it.
				this._bthclient = new BluetoothClient();
				this._info.Refresh();

				// The authenticator's answer picks the path. Null skips pairing and connects
				// directly. An empty string returns AuthenticationNeeded so the caller can obtain
				// a PIN. Any other value is used as the pairing PIN.
				string pin = authenticateTransport("BTH", this.Parent.SerialNumber);

				if (pin != null)
				{
					if (string.IsNullOrEmpty(pin))
					{
						X3Log.DebugLog.WriteLine("Bluetooth Authentication Needed");
						return CasperErrorCode.AuthenticationNeeded;
					}

					// A failed pairing returns TransportUnavailable without changing State.
					if (!BluetoothSecurity.PairRequest(this._info.DeviceAddress, pin))
					{
						X3Log.DebugLog.WriteLine("Bluetooth Connection Failed: {0}", this.SerialNumber);
						return CasperErrorCode.TransportUnavailable;
					}
				}
				try
				{
					this._bthclient.Connect(ep);
				}
				catch (SocketException socketException)
				{
					X3Log.DebugLog.WriteLine("Bluetooth Connection SocketException {0}", _serialNumber);
					X3Log.DebugLog.WriteLine("Bluetooth exception {0}", socketException);

					//Dispose client and break
					if (this._bthclient != null)
					{
						this._bthclient.Dispose();
					}
					this._bthclient = null;

					//Check if we still have a BT radio
					if (BluetoothRadio.PrimaryRadio == null)
					{
						// With no radio left the transport becomes Disabled and stays so until
						// Revive.
						this.State = DeviceTransportStatus.Disabled;
						return CasperErrorCode.TransportUnavailable;
					}

					//Check error from OS
					if (socketException.SocketErrorCode == SocketError.InvalidArgument)
					{
						// State is left unchanged here, so the caller can retry after obtaining a
						// PIN.
						return CasperErrorCode.AuthenticationNeeded;
					}

					// It seems that if the Brick needs to be authenticated
					// this is the error that comes back from this layer
					// The next attempt to connect attempts to connect with
					// an hard coded pin, or e we query use.
					if (socketException.SocketErrorCode == SocketError.AddressAlreadyInUse)
					{
						this.State = DeviceTransportStatus.Available;
						return CasperErrorCode.AuthenticationNeeded;
					}

					// Any other socket error disables the transport.
					this.State = DeviceTransportStatus.Disabled;
					return CasperErrorCode.TransportUnavailable;
				}
				catch (Exception) // uncatched general exceptions
				{
					X3Log.DebugLog.WriteLine("Bluetooth Connection: " + _serialNumber);
					throw;
				}

				//After connection
				try
				{
					X3Log.DebugLog.WriteLine("Bluetooth Connection Successful: {0}", _serialNumber);
					this._stream = _bthclient.GetStream();
					this._reader = new BinaryReader(_stream);
					// An infinite timeout lets the receive thread block on an idle link instead of
					// failing while waiting for the next frame.
					this._stream.ReadTimeout = -1;	//No read timeout please, it leads to headaches

					//Boot the worker thread
					this._receiveWorker = new Thread(RecvWorker);
					this._receiveWorker.Name = "BluetoothTportWorker: " + this.Parent.SerialNumber;
					// A background thread, so it does not keep the process alive on exit.
					this._receiveWorker.IsBackground = true;
					this._receiveWorker.Start();

					// State is set only after the thread has started, and the change notifies the
					// parent.
					this.State = DeviceTransportStatus.Connected;
					return CasperErrorCode.NoError;
				}
				catch (InvalidOperationException invalidOperationExection)
				{
					X3Log.DebugLog.WriteLine("Bluetooth connection Failed: " + _serialNumber);
					X3Log.DebugLog.WriteLine("Bluetooth InvalidOperationException: {0} ", invalidOperationExection);
					this.State = DeviceTransportStatus.Available;
					return CasperErrorCode.TransportUnavailable;
				}
			}
		}

		/// <summary>
		/// Closes the link and marks the transport Disabled. Only Revive moves it back to
		/// Available.
		/// </summary>
		public void Disable()
		{
			lock (_sendMutex)
			{
				DisconnectWorker();
				this.State = DeviceTransportStatus.Disabled;
			}
		}

		/// <summary>
		/// Recording the time makes the next Connect wait at least _millisecondsToWaitToReconnect.
		/// </summary>
		public void Disconnect()
		{
			lock (_sendMutex)
			{
				//Close everything. Set last conection and state.
				DisconnectWorker();
				this.State = DeviceTransportStatus.Available;
				this._lastConnection = DateTime.Now;
			}
		}

		/// <summary>
		/// Upper bound on the length field accepted by RecvWorker. SendMessage does not check
		/// against it.
		/// </summary>
		public int MaxMessageSize
		{
			get { return 1024; }
		}

		public CasperDevice Parent
		{
			get;
			set;
		}

		/// <summary>
		/// Only a Disabled transport changes, and it becomes Available. Connected and Available are
		/// left untouched.
		/// </summary>
		public void Revive()
		{
			if (State == DeviceTransportStatus.Disabled)
			{
				State = DeviceTransportStatus.Available;
			}
		}

		public CasperErrorCode SendMessage(byte[] buffer, short sequenceId)
		{
			// An empty payload returns NoError without checking State or writing anything.
			if (buffer.Length == 0)
				return CasperErrorCode.NoError;

			try
			{
				lock (_sendMutex)
				{
					if (this.State != DeviceTransportStatus.Connected)
					{
						return CasperErrorCode.NotConnected;
					}

					// Seeking reuses the storage without truncating it, so only the first
					// buffer.Length + 4 bytes are sent. Example: a 10-byte payload writes a length
					// of 12 and sends 14 bytes.
					this._writer.Seek(0, SeekOrigin.Begin);
					// The length field counts the 2-byte sequence id plus the payload, which is
					// what RecvWorker subtracts on the other side. It is cast to short, so
					// payloads above 32765 bytes give a negative field.
					this._writer.Write((short)(buffer.Length + 2));
					this._writer.Write(sequenceId);
					this._writer.Write(buffer);

					// GetBuffer returns the backing array, which may be longer than the current
					// frame. That is why the Write below passes an explicit count.
					byte[] combinedBuffer = this._writerStorage.GetBuffer();
					if (_stream != null && _stream.CanWrite)
					{
						this._stream.Write(combinedBuffer, 0, buffer.Length + 4);
						this._stream.Flush();
					}
					else
					{
						X3Log.DebugLog.WriteLine("BTH: stream is not read for write operations yet.");

						//Disconnect and set device to disabled
						DisconnectWorker();
						this.State = DeviceTransportStatus.Disabled;
						return CasperErrorCode.TransportUnavailable;
					}
				}
			}
			catch (IOException ioException)
			{
				X3Log.DebugLog.WriteLine("Bluetooth IOException e:{0} ", ioException);
				// Both IO and null-reference failures close the link and disable the transport.
				// Other exceptions are logged and rethrown.
				DisconnectWorker();
				this.State = DeviceTransportStatus.Disabled;
				return CasperErrorCode.TransportUnavailable;
			}
			catch (NullReferenceException)
			{
				X3Log.DebugLog.WriteLine("Bluetooth NullReferenceException");
				DisconnectWorker();
				this.State = DeviceTransportStatus.Disabled;
				return CasperErrorCode.TransportUnavailable;
			}
			catch (Exception e)
			{
				X3Log.DebugLog.WriteLine("Bluetooth exception e:{0} ", e);
				throw;
			}

			return CasperErrorCode.NoError;
		}

		public string SerialNumber
		{
			get { return this._serialNumber; }
		}

		public DeviceTransportStatus State
		{
			get
			{
				return this._transportStatus;
			}

			private set
			{
				// Parent.UpdateTransport is called only on a real change, so assigning the current
				// value again sends no notification.
				bool changed = this._transportStatus != value;
				this._transportStatus = value;
				if (changed)
				{
					this.Parent.UpdateTransport(this);
				}
			}
		}

		public int TripTime
		{
			// Fixed value, higher than the TCP transport's 10.
			get { return 40; }
		}

		public string UserVisibleType
		{
			get { return "BTH"; }
		}

		/// <summary>
		/// Closes the client, then waits up to one second for the receive thread to finish. The
		/// stream and reader are left for RecvWorker's cleanup to dispose.
		/// </summary>
		private void DisconnectWorker()
		{
			var client = this._bthclient;
			this._bthclient = null;
			if (client != null)
			{
				client.Close();
			}

			var recieveWorker = this._receiveWorker;
			this._receiveWorker = null;
			if (recieveWorker != null)
			{
				recieveWorker.Join(1000);	//Wait one second for thread to compyete
			}
		}

		/// <summary>
		/// Each frame is a 16-bit length, a 16-bit sequence id, then length − 2 payload bytes.
		/// Example: a length of 12 reads the id and then 10 bytes. A length of 0, 1 or above 1024
		/// ends the loop and closes the connection.
		/// </summary>
		private void RecvWorker()
		{
			int size;
			short sequenceID;
			byte[] buffer;

			try
			{
				while (true)
				{
					//Size includes opcode (2 bytes)
					size = this._reader.ReadUInt16();

					//Update is parsed, we don't want to crash due to invalid arguments being provided
					if (size >= 2 && size <= this.MaxMessageSize)
					{
						sequenceID = this._reader.ReadInt16();
						size -= 2;
						// ReadBytes can return fewer bytes than asked for if the stream ends
						// mid-frame.
						buffer = this._reader.ReadBytes(size);

						//Call message recieved
						this.Parent.MessageReceived(buffer, sequenceID, this);
					}
					else
					{
						break;
					}
				}
				X3Log.DebugLog.WriteLine("BluetoothTransport : Packet did not match EV3 protocol");
				X3Log.DebugLog.WriteLine("   Packet indicated size was {0}, should typically be less than 1K", size);
				X3Log.DebugLog.WriteLine("   Typically caused by having iPad/iPhone support enabled on brick", size);
				X3Log.DebugLog.WriteLine("   Connection will be closed.", size);
			}
			catch (IOException e)
			{
				X3Log.DebugLog.WriteLine("BTH: Connection closed by peer. {0}", e);
			}
			catch (InvalidOperationException e)
			{
				X3Log.DebugLog.WriteLine("BTH: Bumpy shutdown of BT connection {0}", e);
			}
			catch (ArgumentOutOfRangeException e)
			{
				X3Log.DebugLog.WriteLine("BTH: Couldn't read full packet {0}", e);
			}
			finally
			{
				// Every exit, including exceptions not caught above, disposes the client, stream
				// and reader. It also returns State to Available, which notifies the parent.
				DestructionWorker();
				this._receiveWorker = null;
				this.State = DeviceTransportStatus.Available;
			}
		}

		/// <summary>
		/// Each field is copied to a local and cleared before it is closed, so a second call finds
		/// nothing left to close.
		/// </summary>
		private void DestructionWorker()
		{
			var client = this._bthclient;
			this._bthclient = null;
			if (client != null)
			{
				client.Close();
			}

			var streama = this._stream;
			this._stream = null;
			if (streama != null)
			{
				streama.Dispose();
			}

			var reader = this._reader;
			this._reader = null;
			if (reader != null)
			{
				reader.Dispose();
			}
		}

		[SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "serial",
			Justification = "This is currently a constant, but might not be in the future.")]
		private static string AuthenticateWith1234Once(string transport, string serial)
		{
			// Both arguments are ignored.
			return "1234";
		}

		[SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly",
			Justification = "BluetoothTransport needs to hand out TCP connection objects which may be disposed.")]
		public void Dispose()
		{
			Dispose(true);
		}

		[SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed",
			Justification = "BluetoothTransport needs to hand out TCP connection objects which may be disposed.")]
		private void Dispose(bool freeManagedObjectsAlso)
		{
			if (!this._disposed)
			{
				if (freeManagedObjectsAlso)
				{
					// The client, stream and reader are closed first, then Dispose waits up to one
					// second for the receive thread.
					DestructionWorker();

					var _receiveWorker = this._receiveWorker;
					this._receiveWorker = null;
					if (_receiveWorker != null)
					{
						_receiveWorker.Join(1000);
					}
				}

				// The writer is disposed whatever the value of freeManagedObjectsAlso.
				var writer = this._writer;
				this._writer = null;
				if (writer != null)
				{
					writer.Dispose();
				}

				this._writerStorage = null;
				if (_writerStorage != null)
				{
					this._writerStorage.Dispose();
				}
			}
			this._disposed = true;
		}
	}
}
