using System;
using System.Linq;

namespace NationalInstruments.Casper
{
    // Encapsulates the underlying transport used for communication with a Casper device.
    // All data communication with the device takes place through the transport, hence,
    // all proprietary data is either in,
    //      ->Passed as a byte array to one of the methods in this interface OR
    //      ->As part of the byte array returned by one of the methods in this interface.
    //      Each implementaion class is responsible for parsing the incoming data, and doing
    //      the necessary work. This even includes any transport events like connections, disconnects.

	public interface IDeviceTransport : IDisposable
	{
		/// <summary>
		/// Attempts to connect to the device at the backend.
		/// If successful, it returns CasperErrorCode.Success and the state of the transport becomes DeviceTransportStatus.Connected
		/// If unsuccessful, an appropriate error code is returned.
		/// </summary>
		/// <returns> CasperErrorCode.Success or an appropriate error code </returns>
		CasperErrorCode Connect();

		/// <summary>
		/// Asynchronously disables any existing data connection with the device.
		/// Call to Revive() will re-establish the device connection.
		/// </summary>
        void Disable();

		/// <summary>
		/// Explicitly disconnect from the device.
		/// </summary>
		void Disconnect();

		/// <summary>
		/// Revives any existing device conncetion.
		/// This call is valid only when the device connection has been disabled through the Disable() call.
		/// </summary>
		void Revive();

		/// <summary>
		/// Sends a message to the device using the underlying transport.
		/// The byte array passed to the method contains the  message data and only the message data.
		/// It doesn't include any transport specific header information. Since the transport interface core design is
		/// independent of the underlying transport, it cannot be aware of any specific header information.
		/// Having the client of the transport interface add header information not only increases complexity of the client code
		/// but also exposes the transport specific details to the client.
		/// </summary>
		/// <param name="buffer">Contains the message data</param>
		/// <param name="sequenceId">Sequence identifier of the message</param>
		/// <returns>CasperErrorCode.Success or an appropriate error code</returns>
        CasperErrorCode SendMessage(byte[] buffer, short sequenceId);
	
		/// <summary>
		/// CasperDevice is the client of the transport and the underlying Casper device.
		/// Due to the clientship, the transport needs a way to notify the client of bus activity at any point in time.
		/// Therefore, the transport needs a handle to its client. This property contains a handle to the CasperDevice
		/// that is using the transport for communication. This handle is used by the transport to pass the device received messages.
		/// </summary>
        CasperDevice Parent { get; set; }

		/// <summary>
		/// Serial number of the device
		/// </summary>
		string SerialNumber { get; }

		/// <summary>
		/// A form of connection resiliency pings would be used to test if the device connection is still alive.
		/// The time taken for the ping to return to the host is the trip time and it mirrors the health of the connection.
		/// </summary>
		int TripTime { get; }

		/// <summary>
		/// Maximum size of a message that can be sent through the transport.
		/// </summary>
		/// <value>The maximum message size.</value>
        int MaxMessageSize { get; }

		/// <summary>
		/// This value can range from
		/// Open -> the device is in the state of accepting incoming messages from the host,
		/// Disabled -> the device cannot be communicated at all with through the transport OR
		/// Initializing -> the device is in the midst of having an existing transport lane being setup.
		/// </summary>
		/// <value>The device state</value>
        DeviceTransportStatus State { get; }

        /// <summary>
        /// For diagnostic purposes, it helps to know the transports, user assumes that Casper protocol is being used.
        /// The values is meant for direct display.
        /// For Bluetooth it could be "Bluetooth 3.1" or for 802.11 it could be "802.11g"
        /// </summary>
        string UserVisibleType
        {
            // The text is meant for direct display only. Callers should not parse it or branch on
            // it, because its wording differs per transport.
            get;
        }
	}
}
