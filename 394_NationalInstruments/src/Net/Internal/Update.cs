/*
 * Subscribes to a native DataSocket's event interface as soon as it is constructed and forwards
 * the two native callbacks to managed events. The constructor finds the connection point for
 * IAxDataSocketEvents and advises a private sink, keeping the returned cookie for Unadvise in
 * Dispose. The sink reads each handler at call time and raises it with the Update as sender.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace NationalInstruments.Net.Internal
{
	/// <summary>
	/// Listens to the events of a native DataSocket through its connection point and raises them as managed events.
	/// </summary>
	internal sealed class Update : IDisposable
	{
		private IConnectionPoint _connectionPoint;
		private int _cookie;

		public Update(Win32.IAxDataSocket axDataSocket)
		{
			Guid eventsId = typeof(Win32.IAxDataSocketEvents).GUID;
			((IConnectionPointContainer)axDataSocket).FindConnectionPoint(ref eventsId, out _connectionPoint);
			// Advising happens before any handler can be attached, so callbacks arriving that
			// early are dropped by the null checks in the sink.
			_connectionPoint.Advise(new Sink(this), out _cookie);
		}

		public event DataUpdatedEventHandler DataUpdated;

		public event ConnectionStatusUpdatedEventHandler ConnectionStatusUpdated;

		public void Dispose()
		{
			// Nulling the field below makes a second Dispose do nothing.
			if (_connectionPoint != null)
			{
				_connectionPoint.Unadvise(_cookie);
				Marshal.ReleaseComObject(_connectionPoint);
				_connectionPoint = null;
			}
		}

		[ClassInterface(ClassInterfaceType.None), ComVisible(true)]
		private sealed class Sink : Win32.IAxDataSocketEvents
		{
			private readonly Update _owner;

			public Sink(Update owner)
			{
				_owner = owner;
			}

			public void DataUpdated(Win32.IAxDataSocketData data)
			{
				DataUpdatedEventHandler handler = _owner.DataUpdated;
				if (handler != null)
				{
					handler(_owner, new DataUpdatedEventArgs(new DataSocketData(data)));
				}
			}

			public void StatusUpdated(int status, int error, string message)
			{
				ConnectionStatusUpdatedEventHandler handler = _owner.ConnectionStatusUpdated;
				if (handler != null)
				{
					// The native status integer is cast straight to ConnectionStatus without a
					// range check.
					handler(_owner, new ConnectionStatusUpdatedEventArgs((ConnectionStatus)status, error, message));
				}
			}
		}
	}
}
