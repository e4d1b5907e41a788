/*
 * Carries framed messages to and from a device over TCP. Connect opens the socket within a 2.5
 * second limit and performs a text handshake naming the target serial and protocol. It then starts
 * a background thread that reads frames and passes each payload to the parent device. SendMessage
 * writes frames in the layout the reader expects: a 16-bit length covering the sequence id and
 * payload, the sequence id, then the payload. Disconnect and Disable set _intentionalClose so the
 * receive thread's cleanup leaves State alone; an unexpected close marks the transport Disabled.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using X3Log = NationalInstruments.X3.Shared.X3Log;

namespace NationalInstruments.Casper
{
	[SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed")]
	public sealed class TcpTransport : IDeviceTransport, IDisposable
	{
		#region Fields


		/// <summary>
		/// Milliseconds. Bounds both the TCP connect wait and the handshake read and write
		/// timeouts.
		/// </summary>
		private const int ConnectTimeout = 2500;

		private string _serialNumber;
		private IPEndPoint _address;

		/// <summary>
		/// Protocol name sent in the handshake. The constructor fixes it.
		/// </summary>
		private string _contentType;

		private TcpClient _client;
		private NetworkStream _stream;
		private MemoryStream _writerstorage;

		private BinaryReader _reader;
		private BinaryWriter _writer;
		/// <summary>
		/// Volatile because caller threads set it while the receive thread's cleanup reads it.
		/// </summary>
		private volatile bool _intentionalClose;

		private Thread _receiveWorker;

		private DeviceTransportStatus _transportStatus;

		/// <summary>
		/// Refreshed by Revive. The discovery service disables unconnected transports whose value
		/// falls behind its cutoff.
		/// </summary>
		internal DateTime LastSeen;
		private bool _disposed;

		#endregion

		#region Methods

		public TcpTransport(IPEndPoint address, string serialNumber)
		{
			_address = address;
			_serialNumber = serialNumber;
			_contentType = "EV3";
			_transportStatus = DeviceTransportStatus.Available;
			this.LastSeen = DateTime.Now;
		}

		public IPEndPoint Address
		{
			get { return _address; }
		}

		/// <summary>
		/// Unlike the Bluetooth transport, this takes no lock. Socket and IO failures disable the
		/// transport; other exceptions propagate to the caller.
		/// </summary>
		public CasperErrorCode Connect()
		{
			if (this.State == DeviceTransportStatus.Connected)
			{
				return CasperErrorCode.NoError;
			}

			try
			{
				X3Log.DebugLog.WriteLine("Connecting via TCP: {0}", _serialNumber);
				this._client = new TcpClient();

				// BeginConnect plus a timed wait bounds the connect. On timeout the client is
				// closed and State is left unchanged.
				IAsyncResult async = this._client.BeginConnect(this._address.Address, this._address.Port, null, null);
				if (!async.AsyncWaitHandle.WaitOne(ConnectTimeout, false))
				{
					this._client.Close();
					this._client = null;
					X3Log.DebugLog.WriteLine("TCP Connection Timed Out: {0}", _serialNumber);
					return CasperErrorCode.TransportUnavailable;
				}
				// EndConnect throws a SocketException if the connect failed, which the catch below
				// handles.
				this._client.EndConnect(async);

				// Disables Nagle batching so small frames are sent without delay.
				this._client.NoDelay = true;

				this._stream = this._client.GetStream();

				this._reader = new BinaryReader(this._stream);

				// A new buffer and writer for every connection, because DestructionWorker disposes
				// the previous ones.
				this._writerstorage = new MemoryStream();
				this._writer = new BinaryWriter(this._writerstorage);
				
					// A failed handshake closes the client and disables the transport without
					// starting the receive thread.
					if (!this.ProcessHeaders(_serialNumber, _contentType))
					{
					this._client.Close();
						this.State = DeviceTransportStatus.Disabled;
						X3Log.DebugLog.WriteLine("TCP Headers corrupt: {0}", _serialNumber);
					return CasperErrorCode.TransportUnavailable;
					}

				this._receiveWorker = new Thread(RecvWorker);
				this._receiveWorker.Name = "TcpTportWorker: " + this.Parent.SerialNumber;
					this._receiveWorker.IsBackground = true;
					this._receiveWorker.Start();
					X3Log.DebugLog.WriteLine("TCP Connection Success: {0}", _serialNumber);
					// State is set only after the receive thread is running, and the change
					// notifies the parent.
					this.State = DeviceTransportStatus.Connected;
					return CasperErrorCode.NoError;
				}
			catch (SocketException socketException )
			{
				X3Log.DebugLog.ReportError( socketException, "TCP Connection SocketException: " + _serialNumber );
				this.State = DeviceTransportStatus.Disabled;
				return CasperErrorCode.TransportUnavailable;
			}
			catch (IOException ioException)
			{
				X3Log.DebugLog.ReportError( ioException, "TCP Connection IOException: " + _serialNumber );
				this.State = DeviceTransportStatus.Disabled;
				return CasperErrorCode.TransportUnavailable;
			}
		}

		public void Disconnect()
		{
			this.DisconnectWorker();
			this.State = DeviceTransportStatus.Available;
		}

		public void Disable()
		{
			this.DisconnectWorker();
			this.State = DeviceTransportStatus.Disabled;
		}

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
		/// The discovery service calls this for every repeated announcement. A Disabled transport
		/// becomes Available; a Connected one keeps its state.
		/// </summary>
		public void Revive()
		{
			this.LastSeen = DateTime.Now;
			if (this.State == DeviceTransportStatus.Disabled)
			{
				this.State = DeviceTransportStatus.Available;
			}
		}

		public CasperErrorCode SendMessage(byte[] buffer, short sequenceId)
		{
			// An empty payload returns NoError without checking State or writing anything.
			if (buffer.Length == 0)
				return CasperErrorCode.NoError;

			if (this.State != DeviceTransportStatus.Connected)
			{
				return CasperErrorCode.NotConnected;
			}

			try
			{
				// Locking the writer serializes concurrent senders. State is checked before the
				// lock, so a concurrent teardown can still surface here.
				lock (this._writer)
				{
					// Truncating to zero makes each frame start at offset 0. Example: a 10-byte
					// payload writes a length of 12 and sends 14 bytes.
					this._writerstorage.SetLength(0);
					this._writer.Write((short)(buffer.Length + 2));
					this._writer.Write(sequenceId);
					this._writer.Write(buffer);
					this._stream.Write(this._writerstorage.GetBuffer(), 0, buffer.Length + 4);
				}
			}
			catch (IOException e)
			{
				X3Log.DebugLog.WriteLine("TCP: Unable to send TCP message");
				X3Log.DebugLog.ReportError(e, "TCP: SendMessage");
				this.DisconnectWorker();
				this.State = DeviceTransportStatus.Disabled;
				return CasperErrorCode.TransportUnavailable;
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
				// Parent.UpdateTransport is called only on a real change.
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
			// Fixed value, lower than the Bluetooth transport's 40.
			get { return 10; }
		}

		public string UserVisibleType
		{
			get { return "TCP"; }
		}

		/// <summary>
		/// The flag is set before the stream is closed, so when the receive thread's read fails it
		/// skips marking Disabled. Waits up to five seconds for that thread. The client, reader and
		/// writer are disposed by the thread's own cleanup.
		/// </summary>
		private void DisconnectWorker()
		{
			this._intentionalClose = true;

			var stream = this._stream;
			this._stream = null;
			if (stream != null)
			{
				stream.Close();
			}

			var receiveWorker = this._receiveWorker;
			this._receiveWorker = null;
			if (receiveWorker != null)
			{
				receiveWorker.Join(5000);	//Wait five seconda for thread to compyete
			}
		}

		/// <summary>
		/// Each field is copied to a local and cleared before it is closed, so a second call finds
		/// nothing to close.
		/// </summary>
		private void DestructionWorker()
		{
			var client = this._client;
			this._client = null;
			if (client != null)
			{
				client.Close();
			}

			var stream = this._stream;
			this._stream = null;
			if (stream != null)
			{
				stream.Dispose();
			}

			var reader = this._reader;
			this._reader = null;
			if (reader != null)
			{
				reader.Dispose();
			}

			var writer = this._writer;
			this._writer = null;
			if (writer != null)
			{
				writer.Dispose();
			}

			var writerstorage = this._writerstorage;
			this._writerstorage = null;
			if (writerstorage != null)
			{
				writerstorage.Dispose();
			}

		}

		/// <summary>
		/// Sends a request line naming the serial, a Protocol header and a blank line. Success
		/// means the first response line is non-empty; the remaining header lines are then read up
		/// to a blank line or end of stream.
		/// </summary>
		private bool ProcessHeaders(string serialNumber, string contentType)
		{
			StreamWriter httpwrite = new StreamWriter(this._stream);
			StreamReader httpread = new StreamReader(this._stream);
			try
			{
				this._stream.ReadTimeout = this._stream.WriteTimeout = ConnectTimeout;

				httpwrite.Write("GET /target?sn={0} VMTP1.0\r\n", serialNumber);
				httpwrite.Write("Protocol: {0}\r\n", contentType);
				httpwrite.Write("\r\n");
				httpwrite.Flush();

				string str = httpread.ReadLine();
				bool ok = !String.IsNullOrEmpty(str);

				while (!String.IsNullOrEmpty(httpread.ReadLine()))
				{
					//read headers
				}

				return ok;
			}
			catch (IOException)
			{
				// A handshake timeout surfaces as an IOException and is reported as failure.
				return false;
			}
			finally
			{
				// Timeouts apply only to the handshake. Resetting them to infinite lets RecvWorker
				// block on an idle link.
				this._stream.ReadTimeout = this._stream.WriteTimeout = -1;
			}
		}

		private void RecvWorker()
		{
			int eventCodeOrSize = 0;
			short sequenceID = 0;
			byte[] buffer;

			// Cleared at start so only a Disconnect or Disable during this connection suppresses
			// the Disabled state.
			this._intentionalClose = false;
			try
			{
				while (true)
				{
					// Read as a signed value, so lengths above 32767 appear negative and fail the
					// range check. Example: 12 reads the sequence id and then 10 payload bytes.
					eventCodeOrSize = this._reader.ReadInt16();

					if (eventCodeOrSize >= 2 && eventCodeOrSize <= this.MaxMessageSize)
					{
						sequenceID = this._reader.ReadInt16();

						eventCodeOrSize -= 2;
						buffer = this._reader.ReadBytes(eventCodeOrSize);

						// The handler runs on this receive thread, so a slow handler delays
						// further reads.
						this.Parent.MessageReceived(buffer, sequenceID, this);
					}
					else
					{
						break;
					}
				}
				X3Log.DebugLog.WriteLine("TCP: Packet did not match EV3 protocol");
				X3Log.DebugLog.WriteLine("   Packet indicated size was {0}, should typically be less than 1K", eventCodeOrSize);
				X3Log.DebugLog.WriteLine("   Connection will be closed.");
				eventCodeOrSize = 0;
			}
			catch (IOException)
			{
				X3Log.DebugLog.WriteLine("TCP: Stoping RecvWorker, time out on read");
			}
			catch (ArgumentOutOfRangeException)
			{
				X3Log.DebugLog.WriteLine("TCP: Stoping RecvWorker, socket no longer available");
			}
			catch (ObjectDisposedException)
			{
				X3Log.DebugLog.WriteLine("TCP: RecvWorker RecvWorker, stream disposed");
			}
			finally
			{
				// Clears the thread field and releases every connection object on any exit path.
				this._receiveWorker = null;
				this.DestructionWorker();

				// Only an unrequested close disables the transport. Dispose does not set the flag,
				// so a close caused by Dispose also lands here.
				if (!this._intentionalClose)
				{
					this.State = DeviceTransportStatus.Disabled;
					X3Log.DebugLog.WriteLine("TCP: RecvWorker, connection marked as Disabled");
				}
			}
			X3Log.DebugLog.WriteLine("TCP: RecvWorker, thread exiting");
		}

		[SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly",
			Justification = "TcpTransport needs to hand out TCP connection objects which may be disposed.")]
		public void Dispose()
		{
			this.Dispose(true);
		}

		[SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed",
			Justification = "TcpTransport needs to hand out TCP connection objects which may be disposed.")]
		private void Dispose(bool freeManagedObjectsAlso)
		{
			// Releases the connection objects, then waits up to 100 ms for the receive thread. The
			// body runs only once.
			if (!this._disposed)
			{
				if (freeManagedObjectsAlso)
				{
					this.DestructionWorker();

					Thread recvWorker = this._receiveWorker;
					if (recvWorker != null)
					{
						recvWorker.Join(100);
					}
				}
			}
			this._disposed = true;
		}
		#endregion
	}
}
