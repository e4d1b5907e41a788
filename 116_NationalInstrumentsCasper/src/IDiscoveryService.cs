using System;
using System.Collections.Generic;

namespace NationalInstruments.Casper
{
    /// <summary>
    /// Invoked once for each newly found transport. IDiscoveryService exposes this as a settable
    /// property rather than an event, so assigning a handler replaces any earlier one. Combine with
    /// += to keep existing subscribers.
    /// </summary>
    public delegate void OnNewTransportFound(IDeviceTransport transport);

    /// <summary>
    /// Client may use the discovery service as follows:
    ///
    /// discoveryServiceRef.EnablePassiveScan ();
    /// ... idle and allow operations ..
    ///
    /// dicoveryServiceRef.ForceActiveScan ();
    ///
    /// The client registers OnNewTransportFound event if it wishes to asynchronously discover new devices.
    /// </summary>
    public interface IDiscoveryService : IDisposable
    {
        /// <summary>
        /// Discovery service name
        /// </summary>
        string DiscoveryServiceName { get; }

        /// <summary>
        /// Transport types known to the discovery service
        /// </summary>
        IEnumerable<string> KnownTransportTypes { get; }
        
        /// <summary>
        /// Transport types supported by the discovery service
        /// </summary>
        IEnumerable<string> SupportedTransportTypes { get; }

        /// <summary>
        /// Enables passive scan of devices of the transports specified.
        /// This call is non-blocking and does not disturb any operations on already connected devices.
        ///
        /// To take advantage of newly discovered devices, the client must register to OnNewTransportFound event
        /// </summary>
        /// <param name="transports"> The transports to enable passive scan on </param>
        void EnablePassiveScan(IEnumerable<string> transports);

        /// <summary>
        /// Disables passive scan of devices of the transports specified.
        /// This call is non-blocking and does not disturb any operations on already connected devices.
        /// </summary>
        /// <param name="transports"> The transports to disable passive scan on </param>
        void DisablePassiveScan(IEnumerable<string> transports);

        /// <summary>
        /// Forces an active scan for devices of the transports specified.
        /// An asynchronous call scans the transports for new devices.
        /// This call is probably a higher overhead call as it tends to wake up devices that are low power.
        ///
        /// The client will not be notified asynchronously of any new discoveries by this call.
        /// The client should rather invoke GetCasperDevices after a reasonable delay of 2-3 seconds.
        /// </summary>
        /// <param name="transports"> The transports to enable force active scans on </param>
        void ForceActiveScan(IEnumerable<string> transports);

        /// <summary>
        /// This event is raised everytime a new transport is found
        /// </summary>
        OnNewTransportFound OnNewTransportFound { set; get; }
    }
}
