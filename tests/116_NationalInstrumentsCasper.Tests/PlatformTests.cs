/*
 * Covers platform-facing helpers. NativeWideCharString reads a UTF-32 string from unmanaged
 * memory, and MacBthHelperMethods turns address bytes into a number. The Bluetooth discovery
 * services are tested on a machine with no Bluetooth stack.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

namespace NationalInstruments.Casper.Tests
{
    /// <summary>
    /// The platform edges: native strings and addresses, and the Bluetooth services on a machine
    /// without a Bluetooth stack.
    /// </summary>
    public class PlatformTests
    {
        public PlatformTests()
        {
            TestLog.Start();
        }

        [Fact]
        public void AWideNativeStringIsReadUpToItsTerminator()
        {
            // hidapi's wchar_t strings are UTF-32 on Mac and Linux.
            var bytes = Encoding.UTF32.GetBytes("EV3 \u00e9\U0001F916").Concat(new byte[4]).Concat(Encoding.UTF32.GetBytes("x")).ToArray();
            IntPtr native = Marshal.AllocHGlobal(bytes.Length);
            // The finally block frees the unmanaged buffer even if the assertion fails.
            try
            {
                Marshal.Copy(bytes, 0, native, bytes.Length);
                Assert.Equal("EV3 \u00e9\U0001F916", NativeWideCharString.IntPtrToString(native));
            }
            finally
            {
                Marshal.FreeHGlobal(native);
            }
        }

        [Fact]
        public void ABluetoothAddressReadsMostSignificantByteFirst()
        {
            // The first six bytes make up the address, highest byte first: 00 16 53 3D 01 02 gives
            // 0x0016533D0102, and the seventh byte, 0xFF, is ignored.
            Assert.Equal(0x0016533D0102L, MacBthHelperMethods.AddressFromArray(new byte[] { 0x00, 0x16, 0x53, 0x3D, 0x01, 0x02, 0xFF }));
        }

        [Fact]
        public void WithoutABluetoothStackBluetoothIsKnownButFindsNothing()
        {
            using (var manager = new DiscoveryManager(new BthDeviceDiscoveryService()))
            {
                Assert.Equal(new[] { "BTH" }, manager.GetKnownTransports());
                // BTH is known but not supported; an active scan then finds no device and sets no
                // host address.
                Assert.Empty(manager.GetSupportedTransports());
                manager.ForceActiveScan(new[] { "BTH" });
                Assert.Empty(manager.KnownDevices);
                Assert.Null(BthDeviceDiscoveryService.HostAddress);
            }
        }

        [Fact]
        public void MacBluetoothRefusesPassiveScansButLetsOtherTransportsPass()
        {
            using (var service = new MacBthDeviceDiscoveryService())
            {
                service.EnablePassiveScan(new[] { "TCP", "USB" });
                Assert.Throws<NotSupportedException>(() => service.EnablePassiveScan(new[] { "BTH" }));
                // A null list throws too, while a list without BTH is accepted.
                Assert.Throws<NotSupportedException>(() => service.EnablePassiveScan(null));
            }
        }
    }
}
