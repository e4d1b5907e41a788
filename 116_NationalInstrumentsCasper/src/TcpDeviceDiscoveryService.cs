/*
 * Listens for UDP broadcast announcements on port 3015 and turns each new one into a TcpTransport,
 * reported through OnNewTransportFound. EnablePassiveScan lazily creates a bound socket, a
 * background listener thread and a cull timer. The listener keys _announcedTransports by the
 * announcement text plus the sender address. A repeated announcement only revives its transport,
 * while new text is parsed and added. Every 12 seconds the timer disables unconnected transports
 * not seen for 12 seconds. Closing the socket ends the listener, whose cleanup also disposes the
 * timer.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Collections.Generic;
using System.Threading;
using System.Globalization;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using X3Log = NationalInstruments.X3.Shared.X3Log;

namespace NationalInstruments.Casper
{
    [SuppressMessage("Microsoft.Performance", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "TcpDeviceDiscoveryService needs to hand out TCP sockets which may be disposed.")]
    public sealed class TcpDeviceDiscoveryService : IDiscoveryService, IDisposable
	{
		#region Fields

		/// <summary>
		/// The only transport type this service handles. Supported matches requested types against
		/// it.
		/// </summary>
		static string DiscoveryTransportIdentifier = "TCP";
		/// <summary>
		/// Splitting on both characters handles CRLF, CR and LF line ends. RemoveEmptyEntries drops
		/// the blanks this produces.
		/// </summary>
		static char[] LineSeparators = "\r\n".ToCharArray();

		private const int BroadcastListenPort = 3015;
		/// <summary>
		/// Equal to _oldnessCutoff, so a silent device is disabled between 12 and 24 seconds after
		/// its last announcement.
		/// </summary>
		private const int CullInterval = 12000;	//How often to look for devices to cull
		private TimeSpan _oldnessCutoff = new TimeSpan(0, 0, 12);	//Cull missing devices after 12 seconds

		/// <summary>
		/// Keys are the full announcement text including the appended SourceAddress line. Identical
		/// text from two hosts therefore gives two entries. Additions and culls lock this
		/// dictionary.
		/// </summary>
		private Dictionary<string, TcpTransport> _announcedTransports;
		/// <summary>
		/// Counter that keeps timer callbacks from running a cull concurrently.
		/// </summary>
		private int _cullInterlock;
		private Timer _cullTimer;
		private Thread _udpListener;
		private UdpClient _udpSocket;

		private bool disposed;

		#endregion

		#region Methods

		public TcpDeviceDiscoveryService()
		{
			_announcedTransports = new Dictionary<string, TcpTransport>();
		}

		/// <summary>
		/// Does nothing; this service discovers devices only passively.
		/// </summary>
		public void ForceActiveScan(IEnumerable<string> transports)
		{
		}

		/// <summary>
		/// A null transports list counts as supported. Each of the socket, thread and timer is
		/// created only if it is missing, so repeated calls create no duplicates.
		/// </summary>
		public void EnablePassiveScan(IEnumerable<string> transports)
		{
			if (Supported(transports))
			{
				if (_udpSocket == null)
				{
					_udpSocket = new UdpClient();
					_udpSocket.EnableBroadcast = true;
					// ReuseAddress is set before Bind so other listeners on the same machine can
					// share the announcement port.
					_udpSocket.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);

                    //We WANT to catch announces from brandless and other bricks with the
                    //standard discovery port, used by detatched bricks in the discovery service
                    //suite
                    _udpSocket.Client.Bind(new IPEndPoint(IPAddress.Any, BroadcastListenPort)); 

                }
				if (_udpListener == null)
				{
					_udpListener = new Thread(UdpListenThreadMain);
					_udpListener.Name = "TcpDeviceDiscoveryThread";
					_udpListener.IsBackground = true;
					_udpListener.Start();
				}
				if (_cullTimer == null)
				{
					// A due time of 0 runs the first cull immediately.
					_cullTimer = new Timer(CullOldTransports, null, 0, CullInterval);
				}
			}
		}

		/// <summary>
		/// Accepts two formats. One is a single colon-separated line read by position. The other is
		/// several "Key: value" lines. Without a parseable port and both a serial and a type, the
		/// announcement is dropped.
		/// </summary>
		private void AddTcpTransportFromAnnouncement(string message, IPAddress ipAddress)
		{
			string port = null;
			string serial = null;
			string name = null;
			string type = null;

			string[] announceStrings = message.Split(LineSeparators, StringSplitOptions.RemoveEmptyEntries);

			//EV Name announce
			if (announceStrings.Count() == 1)
			{
				// Fields 2, 3 and 4 are port, serial and name. The optional field 5 is the type,
				// which otherwise defaults to a fixed name.
				string[] parts = announceStrings[0].Split(':');
				if (parts.Length >= 5)
				{
					port = parts[2];
					serial = parts[3];
					name = parts[4];
                    type = parts.Length > 5 ? parts[5] : "EV3"; //Default to EV3
				}
			}
			//ET Announce broadcast of tcp Port, serial, protocol name, and 
			else
			{
				// Lines whose colon split yields anything other than two parts are ignored. That
				// includes the appended SourceAddress line, because its value contains a second
				// colon. Only this format upper-cases the serial.
				foreach (string a in announceStrings)
				{
					string[] parts = a.Split(':');
					if (parts.Count() == 2)
					{
						string part1 = parts[1].Trim();
						switch (parts[0])
						{
							case "Port":
								port = part1;
								break;
							case "Name":
								name = part1;
								break;
							case "Serial-Number":
								serial = part1.ToUpperInvariant();
								break;
							case "Protocol":
								type = part1;
								break;
						}
					}
				}
			}

			int tcpport;
			// A null port also fails TryParse, so an announcement without a port is dropped here.
			if (!Int32.TryParse(port, out tcpport))
			{

				X3Log.DebugLog.WriteLine("Tcp Port unparseable: {0}", port);
				return;
			}

			if (serial == null || type == null)
			{
				X3Log.DebugLog.WriteLine("Tcp Information missing. Serial: {0}\t Protocol: {1}", serial, type);
				return;
			}

			IPEndPoint address = new IPEndPoint(ipAddress, tcpport);

			//Don't create duplicates of devices
			lock (_announcedTransports)
			foreach (var kvp in this._announcedTransports)
			{
				if (kvp.Value.SerialNumber == serial && Object.Equals(kvp.Value.Address, address))
				{
					X3Log.DebugLog.WriteLine("TCP Name Change from {0}:\n\t{1}", ipAddress, message);
					kvp.Value.Parent.Name = name;
					_announcedTransports.Add(message, kvp.Value);
					_announcedTransports.Remove(kvp.Key);
					return;
				}
			}

			//Create the device and add it to the pool
			TcpTransport transport = null;
			lock (_announcedTransports)
			{
				transport = new TcpTransport(address, serial);
				_announcedTransports.Add(message, transport);
			}

			// Invoked outside the lock. The TcpTransport constructor does not set Parent, yet
			// Parent is dereferenced right after this call, so the handler must attach a parent
			// device.
			OnNewTransportFound(transport);

			transport.Parent.DeviceType = type;

			if (name != null)
			{
				transport.Parent.Name = name;
			}
		}

		private void CullOldTransports(object state)
		{
			try
			{
				// Only the callback that raises the counter from 0 to 1 culls; an overlapping
				// callback skips. The finally always decrements, whichever path was taken.
				if (Interlocked.Increment(ref _cullInterlock) == 1)
				{
					lock (_announcedTransports)
					{
						DateTime cutoff = DateTime.Now - this._oldnessCutoff;
						foreach (TcpTransport transport in _announcedTransports.Values)
						{
							// Connected transports are never culled. Culled ones stay in the
							// dictionary and are disabled rather than removed, so a later matching
							// announcement can revive them.
							if (transport != null && transport.State != DeviceTransportStatus.Connected)
							{
								if (transport.LastSeen < cutoff)
								{
									transport.Disable();
								}
							}
						}
					}
				}
			}
			finally
			{
				Interlocked.Decrement(ref _cullInterlock);
			}
		}

		private void UdpListenThreadMain()
		{
			try
			{
				// Each Receive overwrites this with the sender's address.
				IPEndPoint source = new IPEndPoint(IPAddress.Any, 0);
				while (true)
				{
					byte[] receiveBuffer;

					try
					{
						// A socket error on a single receive is skipped and listening continues.
						// Errors outside this inner try end the thread.
						receiveBuffer = _udpSocket.Receive(ref source);
					}
					catch (SocketException)
					{
						//This happens when a zero-byte packet is received, which the ARM does alot,
						//which is why we just ignore it.
						continue;
					}

					string message = Encoding.ASCII.GetString(receiveBuffer);

					message += string.Format(CultureInfo.InvariantCulture,
						"SourceAddress: {0}:{1}\r\n",
						source.Address, source.Port
					);

					TcpTransport transport = null;
					// A known key calls Revive, which refreshes LastSeen and re-enables a culled
					// transport.
					if (_announcedTransports.TryGetValue(message, out transport))
					{
						//Mark the device as seen in cache so it doesn't disapear
						if (transport != null)
						{
							transport.Revive();
						}
					}
					else
					{
						X3Log.DebugLog.WriteLine("TcpDeviceDiscoveryService: New Announcement" + Environment.NewLine + message);
						this.AddTcpTransportFromAnnouncement(message, source.Address);

						//ARM software expects a return packet to confirm that the UDP transport is open and working
						byte[] buffer = Encoding.ASCII.GetBytes("Derpy Derp Derp");
						// A fixed ASCII reply, sent only for announcements not seen before.
						_udpSocket.Send(buffer, buffer.Length, source);
					}
				}
			}
			catch (SocketException)
			{
				//Shutdown
			}
			catch (ObjectDisposedException)
			{
				//Shutdown
			}
			finally
			{
				// Clearing the fields lets a later EnablePassiveScan recreate the socket, thread
				// and timer.
				_udpListener = null;
				UdpClient socket = this._udpSocket;
				this._udpSocket = null;
				if (socket != null)
				{
					socket.Close();
				}
				Timer cullTimer = this._cullTimer;
				_cullTimer = null;
				if (cullTimer != null)
				{
					cullTimer.Dispose();
				}
			}
		}

		/// <summary>
		/// Only closes the socket. The listener thread's cleanup then clears the fields and
		/// disposes the timer.
		/// </summary>
		public void DisablePassiveScan(IEnumerable<string> transports)
		{
			UdpClient udpClient;
			if (Supported(transports))
			{
				udpClient = this._udpSocket;
				if (udpClient != null) udpClient.Close();
			}
		}

		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Event", Justification = "Cannot change the interface")]
		public OnNewTransportFound OnNewTransportFound { get; set; }

		public IEnumerable<string> SupportedTransportTypes
		{
			get { return new string[] { TcpDeviceDiscoveryService.DiscoveryTransportIdentifier }; }
		}

		public IEnumerable<string> KnownTransportTypes
		{
			get { return new string[] { TcpDeviceDiscoveryService.DiscoveryTransportIdentifier }; }
		}

		public string DiscoveryServiceName
		{
			get { return TcpDeviceDiscoveryService.DiscoveryTransportIdentifier; }
		}

		private static bool Supported(IEnumerable<string> transports)
		{
			// A null list means every type is requested.
			return (transports == null || transports.Contains(TcpDeviceDiscoveryService.DiscoveryTransportIdentifier));
		}

		[SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly",
			Justification = "TcpDeviceDiscoveryService needs to hand out TCP connection objects which may be disposed.")]
		public void Dispose()
		{
			Dispose(true);
		}

		[SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed",
			Justification = "TcpDeviceDiscoveryService needs to hand out TCP connection objects which may be disposed.")]
		private void Dispose(bool freeManagedObjectsAlso)
		{
			// Disposes the timer and closes the socket, which ends the listener thread through its
			// own cleanup. The body runs only once.
			if (!disposed)
			{
				if (freeManagedObjectsAlso)
				{
					if (this._cullTimer != null)
					{
						this._cullTimer.Dispose();
						this._cullTimer = null;
					}
					if (this._udpSocket != null)
					{
						//our unclosed socket is being used by the background thread
						//forcibly closing it might cause exceptions
						this._udpSocket.Close();
					}
				}
			}
			this.disposed = true;
		}
		#endregion
	}
}
