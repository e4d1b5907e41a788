/*
 * Exercises CasperDevice through FakeTransport objects that a FakeDiscoveryService hands to a
 * DiscoveryManager, so each device here is the one the manager builds for Serial. Tests script
 * each fake's connect result, send result and state. They then check which transport Connect and
 * SendMessage pick, how often each transport's Connect was called, and what a waiting request
 * sees. Lower trip time counts as faster: with USB at 2, TCP at 10 and BTH at 40, USB is tried
 * first and takes over from BTH. TestLog.Start in the constructor readies the product log before
 * any transport runs.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace NationalInstruments.Casper.Tests
{
    /// <summary>
    /// How a device picks, upgrades and fails over among its transports, and how its requests are
    /// numbered and answered.
    /// </summary>
    public class CasperDeviceTests
    {
        private const string Serial = "0016533F0C1E";

        public CasperDeviceTests()
        {
            TestLog.Start();
        }

        /// <summary>
        /// The service goes to the manager before any transport is found, so every Found call
        /// reaches the manager. The device is fetched only after all the transports have joined it.
        /// </summary>
        private static CasperDevice DeviceWith(params FakeTransport[] transports)
        {
            var service = new FakeDiscoveryService("fake", new string[0], new string[0]);
            var manager = new DiscoveryManager(service);
            foreach (var transport in transports)
                service.Found(transport);
            return manager.GetDevice(Serial);
        }

        [Fact]
        public void ANamedTransportIsUsedAloneWithoutFallback()
        {
            // USB fails to connect, so a connect that names it shows whether TCP is tried as a
            // fallback.
            var usb = new FakeTransport(Serial, "USB", 2, DeviceTransportStatus.Available) { ConnectResult = CasperErrorCode.TransportUnavailable };
            var tcp = new FakeTransport(Serial, "TCP", 10, DeviceTransportStatus.Available);
            var device = DeviceWith(usb, tcp);

            Assert.Equal(CasperErrorCode.TransportUnavailable, device.Connect("USB"));
            // TCP was never tried: a named connect uses only that transport.
            Assert.Equal(0, tcp.ConnectCalls);
            Assert.Null(device.ConnectedTransport);

            Assert.Equal(CasperErrorCode.NoError, device.Connect("TCP"));
            Assert.Equal("TCP", device.ConnectedTransport);
            Assert.Equal(DeviceTransportStatus.Connected, device.GetState());

            usb.ConnectResult = CasperErrorCode.NoError;
            // Once USB can connect, naming it moves the device from the connected TCP onto USB.
            Assert.Equal(CasperErrorCode.NoError, device.Connect("USB"));
            Assert.Equal("USB", device.ConnectedTransport);
        }

        [Fact]
        public void AnUnnamedConnectKeepsAConnectedTransportElseTriesTheFastestOnce()
        {
            var usb = new FakeTransport(Serial, "USB", 2, DeviceTransportStatus.Available) { ConnectResult = CasperErrorCode.TransportUnavailable };
            var bth = new FakeTransport(Serial, "BTH", 40, DeviceTransportStatus.Available);
            var tcp = new FakeTransport(Serial, "TCP", 10, DeviceTransportStatus.Available);
            // The transports are found out of trip-time order, so the first Connect shows that the
            // order comes from trip times: USB (2) before TCP (10) and BTH (40).
            var device = DeviceWith(bth, tcp, usb);

            Assert.Equal(CasperErrorCode.TransportUnavailable, device.Connect());
            // Only the fastest transport was tried, and its failure code is what Connect returns;
            // TCP and BTH were left alone.
            Assert.Equal(new[] { 1, 0, 0 }, new[] { usb.ConnectCalls, tcp.ConnectCalls, bth.ConnectCalls });

            bth.State = DeviceTransportStatus.Connected;
            // A transport that is already Connected is kept without calling its Connect.
            Assert.Equal(CasperErrorCode.NoError, device.Connect());
            Assert.Equal("BTH", device.ConnectedTransport);
            Assert.Equal(0, bth.ConnectCalls);

            // Connect revives a disabled transport.
            var disabled = new FakeTransport(Serial, "USB", 2, DeviceTransportStatus.Disabled);
            // A Disabled transport is revived and connected, as its single Connect call shows.
            Assert.Equal(CasperErrorCode.NoError, DeviceWith(disabled).Connect());
            Assert.Equal(1, disabled.ConnectCalls);
        }

        [Fact]
        public void AFasterTransportFoundWhileConnectedTakesOver()
        {
            var bth = new FakeTransport(Serial, "BTH", 40, DeviceTransportStatus.Connected);
            var device = DeviceWith(bth);
            Assert.Equal("BTH", device.ConnectedTransport);

            var service = new FakeDiscoveryService("USB", new string[0], new string[0]);
            // A second service is added after the device already exists; the USB transport it
            // finds has trip time 2 against BTH's 40, so it is connected at once and replaces BTH.
            device.Manager.AddDiscoveryService(service);
            var usb = new FakeTransport(Serial, "USB", 2, DeviceTransportStatus.Available);
            service.Found(usb);

            Assert.Equal(1, usb.ConnectCalls);
            Assert.Equal("USB", device.ConnectedTransport);
        }

        [Fact]
        public void AllowedTransportsAndStatesBoundWhatCanConnect()
        {
            var usb = new FakeTransport(Serial, "USB", 2, DeviceTransportStatus.Broken);
            var tcp = new FakeTransport(Serial, "TCP", 10, DeviceTransportStatus.Disabled);
            var bth = new FakeTransport(Serial, "BTH", 40, DeviceTransportStatus.Available);
            // USB is Broken, TCP is Disabled and only BTH is Available.
            var device = DeviceWith(usb, tcp, bth);

            // Only Available and Connected transports are offered; the device reports the best state.
            Assert.Equal(new[] { "BTH" }, device.GetAvailableTransports());
            Assert.Equal(DeviceTransportStatus.Available, device.GetState());
            Assert.Equal(CasperErrorCode.NoError, device.Connect("BTH"));

            // A transport no longer allowed stops carrying messages at once.
            device.AllowedTransports = new[] { "USB" };
            // Limiting the device to USB drops the connected BTH. The state then reflects USB
            // alone, which is Broken, and an unnamed Connect has nothing to try.
            Assert.Null(device.ConnectedTransport);
            Assert.Equal(DeviceTransportStatus.Broken, device.GetState());
            Assert.Equal(CasperErrorCode.NoTransportsAvailable, device.Connect());

            device.AllowedTransports = new string[0];
            // An empty list allows no transport, and the device reports Disabled.
            Assert.Equal(DeviceTransportStatus.Disabled, device.GetState());

            device.AllowedTransports = null;
            // null removes the limit, so BTH is offered again and chosen.
            Assert.Equal(CasperErrorCode.NoError, device.Connect());
            Assert.Equal("BTH", device.ConnectedTransport);
        }

        [Fact]
        public void AFailedSendFailsOverOnlyWhenItsTransportIsUnavailable()
        {
            var tcp = new FakeTransport(Serial, "TCP", 10, DeviceTransportStatus.Connected);
            var bth = new FakeTransport(Serial, "BTH", 40, DeviceTransportStatus.Available);
            var device = DeviceWith(tcp, bth);
            Assert.Equal("TCP", device.ConnectedTransport);

            // TCP's next send fails as unavailable, and the fake disables itself, as a real
            // transport does.
            tcp.SendResult = CasperErrorCode.TransportUnavailable;
            var first = device.SendMessage(new byte[] { 7, 8 }, true);
            // The message was re-sent over BTH with the same bytes and the same sequence id that
            // TCP was given.
            Assert.Equal(tcp.Sent.Single().Item2, bth.Sent.Single().Item2);
            Assert.Equal(new byte[] { 7, 8 }, bth.Sent.Single().Item1);
            Assert.Equal("BTH", device.ConnectedTransport);
            // The request is still pending after the failover, since no reply has arrived.
            Assert.False(first.MessageReady);

            // Any other failure is the request's own: it ends the wait with the code's name.
            bth.SendResult = CasperErrorCode.MessageTooLarge;
            var tooLarge = device.SendMessage(new byte[2000], true);
            Assert.Equal("MessageTooLarge", Assert.Throws<IOException>(() => tooLarge.ReceiveMessage(1000)).Message);
            // After a failure that belongs to the request, BTH stays the connected transport.
            Assert.Equal("BTH", device.ConnectedTransport);

            // With nothing left (a disabled transport is not revived by a send), every waiter is released.
            bth.SendResult = CasperErrorCode.TransportUnavailable;
            var lost = device.SendMessage(new byte[] { 9 }, true);
            Assert.Equal("NoTransportsAvailable", Assert.Throws<IOException>(() => lost.ReceiveMessage(1000)).Message);
            // first had been waiting since the failover; losing every transport cancels it with
            // OperationCanceledException instead of an IOException.
            Assert.Throws<OperationCanceledException>(() => first.ReceiveMessage(1000));
            // TCP was Disabled by its failed send and was never asked to connect again.
            Assert.Equal(0, tcp.ConnectCalls);
            Assert.Null(device.ConnectedTransport);

            // A transport that wants a passkey stops the failover.
            bth.State = DeviceTransportStatus.Available;
            bth.ConnectResult = CasperErrorCode.AuthenticationNeeded;
            var locked = device.SendMessage(new byte[] { 9 }, true);
            // BTH is Available again but asks for authentication. The send tries to connect it,
            // and the waiter reports AuthenticationNeeded by name.
            Assert.Equal("AuthenticationNeeded", Assert.Throws<IOException>(() => locked.ReceiveMessage(1000)).Message);
        }

        [Fact]
        public void AnUnansweredRequestTimesOutAndPollsTheTransportMeanwhile()
        {
            var usb = new FakeTransport(Serial, "USB", 2, DeviceTransportStatus.Connected);
            var device = DeviceWith(usb);

            // The fake never replies, so a 50 ms wait ends in TimeoutException.
            Assert.Throws<TimeoutException>(() => device.SendMessage(new byte[] { 1 }, true).ReceiveMessage(50));

            // Drops the first request's frame, so only the second request and its polls are
            // counted below.
            usb.Sent.Clear();
            byte[] reply;
            Assert.False(device.SendMessage(new byte[] { 2 }, true).TryReceiveMessage(out reply, 250));
            // TryReceiveMessage reports the timeout as false with a null reply instead of
            // throwing.
            Assert.Null(reply);
            // 250 ms is waited as 100 + 100 + 50, with an empty poll after each.
            Assert.Equal(new[] { 1, 0, 0, 0 }, usb.Sent.Select(s => s.Item1.Length));
        }

        [Fact]
        public void SequenceIdsWrapAndSkipRequestsStillAwaitingReplies()
        {
            var usb = new FakeTransport(Serial, "USB", 2, DeviceTransportStatus.Connected);
            var device = DeviceWith(usb);

            // This request awaits a reply and so keeps sequence id 1 in use; sends that pass false
            // return null and expect no answer.
            Assert.NotNull(device.SendMessage(new byte[] { 1 }, true));
            // 65535 sends walk the id through every 16-bit value: Sent[k] gets k + 1, wrapping
            // from 32767 to -32768 and reaching 0 at Sent[65535].
            for (int i = 0; i < 65535; i++)
                Assert.Null(device.SendMessage(new byte[] { 2 }, false));
            // The next id would be 1, but the first request is still awaiting its reply, so this
            // send is given 2.
            device.SendMessage(new byte[] { 3 }, false);

            Assert.Equal((short)1, usb.Sent[0].Item2);
            Assert.Equal((short)2, usb.Sent[1].Item2);
            Assert.Equal((short)0, usb.Sent[65535].Item2);
            Assert.Equal((short)2, usb.Sent[65536].Item2);
        }
    }
}
