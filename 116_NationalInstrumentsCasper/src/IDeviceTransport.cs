namespace NationalInstruments.Casper
{
	public interface IDeviceTransport
	{
		//Info
		int MaxMessageSize { get; }
		CasperDevice Parent { get; set; }
		string SerialNumber { get; }
		DeviceTransportStatus State { get; }
		int TripTime { get; }
		string UserVisibleType { get; }

		//Connected Methods
		CasperErrorCode SendMessage(byte[] buffer, short sequenceId);

		//Schedule for disconnect, will stop later
		void Disconnect();

		//Disables this transport
		void Disable();

		//Revives a transport
		void Revive();

		//Handshake/open connection
		CasperErrorCode Connect();
	}
}
