/*
 * Checks DiscoveryManager as the pool behind every device. FakeDiscoveryService instances report
 * FakeTransport objects, and the manager gathers them by serial number into CasperDevice objects,
 * raising NewDevice and KnownDevicesChanged as it does. Its scan calls and type lists are expected
 * to reach, or merge across, every installed service, in the order the services were passed.
 * Dispose is expected to release the services, the transports and any pending request, and to
 * allow a second call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace NationalInstruments.Casper.Tests
{
    /// <summary>
    /// The device pool: transports found by any service are gathered per serial number, and the
    /// manager's scans and lists span every installed service.
    /// </summary>
    public class DiscoveryManagerTests
    {
        public DiscoveryManagerTests()
        {
            TestLog.Start();
        }

        [Fact]
        public void TransportsOfOneSerialNumberJoinOneDeviceInTripTimeOrder()
        {
            var usbService = new FakeDiscoveryService("USB", new[] { "USB" }, new[] { "USB" });
            var tcpService = new FakeDiscoveryService("TCP", new[] { "TCP" }, new[] { "TCP" });
            using (var manager = new DiscoveryManager(tcpService, usbService))
            {
                var events = new List<string>();
                manager.NewDevice += (s, e) => events.Add("new");
                manager.KnownDevicesChanged += (s, e) => events.Add("changed");

                var tcp = new FakeTransport("0016533F0C1E", "TCP", 10, DeviceTransportStatus.Available);
                var usb = new FakeTransport("0016533F0C1E", "USB", 2, DeviceTransportStatus.Available);
                tcpService.Found(tcp);
                usbService.Found(usb);
                tcpService.Found(new FakeTransport("001653AAAAAA", "TCP", 10, DeviceTransportStatus.Available));

                // Three transports with two serial numbers make two devices. The serials are
                // sorted so that the check does not depend on the order of KnownDevices.
                Assert.Equal(new[] { "0016533F0C1E", "001653AAAAAA" }, manager.KnownDevices.Select(d => d.SerialNumber).OrderBy(s => s));
                var device = manager.GetDevice("0016533F0C1E");
                // Joining a device sets each transport's Parent to it, and the device links back
                // to its manager.
                Assert.Same(device, tcp.Parent);
                Assert.Same(device, usb.Parent);
                Assert.Same(manager, device.Manager);
                // TCP was found first, yet USB leads because its trip time is 2 against TCP's 10.
                Assert.Equal(new[] { "USB", "TCP" }, device.GetAvailableTransports());

                // A new device is announced before the list change, once per serial number, and each
                // transport added to a device changes the list again; so does a later change on a device.
                Assert.Equal(new[] { "new", "changed", "changed", "changed", "new", "changed", "changed" }, events);
                events.Clear();
                // Renaming a known device raises KnownDevicesChanged exactly once.
                device.Name = "Brick";
                Assert.Equal(new[] { "changed" }, events);
            }
        }

        [Fact]
        public void ScansAndListsSpanEveryService()
        {
            var usbService = new FakeDiscoveryService("USB", new[] { "USB" }, new[] { "USB" });
            var bthService = new FakeDiscoveryService("BTH", new[] { "BTH" }, new string[0]);
            using (var manager = new DiscoveryManager(usbService, bthService))
            {
                // Known types are merged in the order the services were passed; supported types
                // come from USB alone because the Bluetooth service supports none.
                Assert.Equal(new[] { "USB", "BTH" }, manager.GetKnownTransports());
                Assert.Equal(new[] { "USB" }, manager.GetSupportedTransports());
                Assert.Equal(new[] { "USB", "BTH" }, manager.GetInstalledDiscoveryServices());

                // The brick server's start: passive scans on all but Bluetooth, an active one on Bluetooth.
                manager.EnablePassiveScan(manager.GetKnownTransports().Except(new[] { "BTH" }));
                manager.ForceActiveScan(new[] { "BTH" });
                // Every scan call reaches both services with the full type list, so the Bluetooth
                // service also receives the USB calls and both record the same three entries.
                manager.DisablePassiveScan(new[] { "USB" });
                var expected = new[] { "passive on USB", "active BTH", "passive off USB" };
                Assert.Equal(expected, usbService.Calls);
                Assert.Equal(expected, bthService.Calls);
            }
        }

        [Fact]
        public void DisposeReleasesServicesDevicesAndTheirWaiters()
        {
            var service = new FakeDiscoveryService("USB", new[] { "USB" }, new[] { "USB" });
            var manager = new DiscoveryManager(service);
            var usb = new FakeTransport("0016533F0C1E", "USB", 2, DeviceTransportStatus.Connected);
            service.Found(usb);
            // The single transport gives the only device.
            var device = manager.KnownDevices.Single();
            // A pending request, used to see what disposal does to a waiter.
            var waiter = device.SendMessage(new byte[] { 1 }, true);

            manager.Dispose();
            // The second Dispose must not throw.
            manager.Dispose();

            Assert.True(service.Disposed);
            Assert.True(usb.Disposed);
            Assert.Throws<ObjectDisposedException>(() => waiter.ReceiveMessage(1000));
            // After disposal, both the pending wait and a new send throw ObjectDisposedException.
            Assert.Throws<ObjectDisposedException>(() => device.SendMessage(new byte[] { 1 }, false));
        }
    }
}
