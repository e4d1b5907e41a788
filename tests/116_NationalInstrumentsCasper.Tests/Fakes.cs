/*
 * Test doubles for the Casper tests. TestLog starts the product log once per process.
 * FakeTransport acts as a device transport: the test scripts its results, and it counts the calls
 * made to it. FakeDiscoveryService passes transports to whatever callback was placed in
 * OnNewTransportFound and records the scans asked of it. A test creates the service, gives it to a
 * DiscoveryManager and then calls Found. The fake transports change their own State in Connect,
 * SendMessage, Disconnect, Disable and Revive, and the tests assert on those states.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.Casper.Tests
{
    /// <summary>
    /// Starts the product log once (the transports log through it); Mono reads XDG_DATA_HOME for the
    /// app data folder.
    /// </summary>
    internal static class TestLog
    {
        /// <summary>
        /// Lazy runs the setup once, however many test classes call Start, and concurrent callers
        /// wait for that single run.
        /// </summary>
        private static readonly Lazy<bool> Started = new Lazy<bool>(() =>
        {
            // A new directory named with a GUID, so each test run gets an empty data folder of its
            // own.
            var dir = Path.Combine(Path.GetTempPath(), "casper-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Set before X3Log.Initialize so that the folder is already in place when the log
            // starts.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            X3Log.Initialize();
            return true;
        });

        public static void Start()
        {
            // Reading Value forces the one-time setup; the value itself is not used.
            var started = Started.Value;
        }
    }

    /// <summary>
    /// A transport whose connect and send results the test sets. A failed send disables it, as the
    /// real transports do.
    /// </summary>
    internal sealed class FakeTransport : IDeviceTransport
    {
        /// <summary>
        /// Both results default to NoError, so a fake connects and sends successfully until a test
        /// says otherwise.
        /// </summary>
        public FakeTransport(string serialNumber, string type, int tripTime, DeviceTransportStatus state)
        {
            SerialNumber = serialNumber;
            UserVisibleType = type;
            TripTime = tripTime;
            State = state;
            ConnectResult = CasperErrorCode.NoError;
            SendResult = CasperErrorCode.NoError;
        }

        public CasperErrorCode ConnectResult { get; set; }
        public CasperErrorCode SendResult { get; set; }
        /// <summary>
        /// Counts every Connect call, failed or not; this is how the tests tell whether a transport
        /// was tried.
        /// </summary>
        public int ConnectCalls { get; private set; }
        public bool Disposed { get; private set; }
        /// <summary>
        /// Each send is recorded with its sequence id before the result is applied, so failed sends
        /// are listed too.
        /// </summary>
        public readonly List<Tuple<byte[], short>> Sent = new List<Tuple<byte[], short>>();

        /// <summary>
        /// SendMessage does not check buffers against this size; the too-large case is scripted
        /// through SendResult.
        /// </summary>
        public int MaxMessageSize { get { return 1024; } }
        public CasperDevice Parent { get; set; }
        public string SerialNumber { get; private set; }
        public DeviceTransportStatus State { get; set; }
        public int TripTime { get; private set; }
        public string UserVisibleType { get; private set; }

        public CasperErrorCode Connect()
        {
            ConnectCalls++;
            // Only a successful connect moves the state to Connected; a failure leaves the state
            // unchanged.
            if (ConnectResult == CasperErrorCode.NoError)
                State = DeviceTransportStatus.Connected;
            return ConnectResult;
        }

        public CasperErrorCode SendMessage(byte[] buffer, short sequenceId)
        {
            Sent.Add(Tuple.Create(buffer, sequenceId));
            // Only TransportUnavailable disables the fake; any other failing code leaves its state
            // as it is.
            if (SendResult == CasperErrorCode.TransportUnavailable)
                State = DeviceTransportStatus.Disabled;
            return SendResult;
        }

        public void Disconnect() { State = DeviceTransportStatus.Available; }
        public void Disable() { State = DeviceTransportStatus.Disabled; }
        /// <summary>
        /// Only Disabled is lifted, to Available; Broken or Connected stay as they are.
        /// </summary>
        public void Revive() { if (State == DeviceTransportStatus.Disabled) State = DeviceTransportStatus.Available; }
        public void Dispose() { Disposed = true; }
    }

    /// <summary>
    /// A discovery service that reports the transports the test hands it and records the scans asked of it.
    /// </summary>
    internal sealed class FakeDiscoveryService : IDiscoveryService
    {
        public FakeDiscoveryService(string name, string[] known, string[] supported)
        {
            DiscoveryServiceName = name;
            KnownTransportTypes = known;
            SupportedTransportTypes = supported;
        }

        public readonly List<string> Calls = new List<string>();
        public bool Disposed { get; private set; }

        public string DiscoveryServiceName { get; private set; }
        public IEnumerable<string> KnownTransportTypes { get; private set; }
        public IEnumerable<string> SupportedTransportTypes { get; private set; }
        public OnNewTransportFound OnNewTransportFound { get; set; }

        /// <summary>
        /// Hands the transport directly to the installed callback, on the caller's thread.
        /// </summary>
        public void Found(IDeviceTransport transport) { OnNewTransportFound(transport); }

        /// <summary>
        /// Each scan records its kind and the types joined with commas, such as "passive on USB",
        /// which the scan test compares.
        /// </summary>
        public void EnablePassiveScan(IEnumerable<string> transports) { Calls.Add("passive on " + string.Join(",", transports)); }
        public void DisablePassiveScan(IEnumerable<string> transports) { Calls.Add("passive off " + string.Join(",", transports)); }
        public void ForceActiveScan(IEnumerable<string> transports) { Calls.Add("active " + string.Join(",", transports)); }
        public void Dispose() { Disposed = true; }
    }
}
