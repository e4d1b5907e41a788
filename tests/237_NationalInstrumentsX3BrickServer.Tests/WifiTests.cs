using System.Linq;
using System.Text;
using Xunit;

namespace NationalInstruments.X3.BrickServerService.Core.Tests
{
    /// <summary>
    /// The Wi-Fi adapter of a connected brick (the Wifi requests): each call is one direct command to
    /// the brick's communication opcodes for hardware 3, whose reply carries the answer in its globals.
    /// </summary>
    public class WifiTests
    {
        private static byte[] Bytes(params byte[] bytes)
        {
            return bytes;
        }

        [Fact]
        public void PresenceAndEnabledQueriesAskTheWifiHardwareAndReadTheFirstGlobal()
        {
            // Reply: status, then global 0.
            using (var brick = new FakeBrick(command => command[4] == 0x0F ? Bytes(0x02, 0x01) : Bytes(0x02, 0x00)))
            {
                var device = brick.Connect();
                Assert.True(PBrickWifi.IsPresent(device));
                Assert.False(PBrickWifi.IsEnabled(device));

                // Direct command with reply and 10 globals; COM_GET present / on-off; hardware 3; global 0.
                Assert.Equal(Bytes(0x00, 0x0A, 0x00, 0xD3, 0x0F, 0x03, 0x60), brick.Received[0]);
                Assert.Equal(Bytes(0x00, 0x0A, 0x00, 0xD3, 0x01, 0x03, 0x60), brick.Received[1]);
            }
        }

        [Fact]
        public void SearchResultsAreReadOneByOneAndAShortReplyIsLeftOut()
        {
            using (var brick = new FakeBrick(command =>
            {
                if (command[4] == 0x08)
                    return Bytes(0x02, 3);
                switch (command[6])
                {
                    case 0:
                        return Bytes(0x02, 1, 0, 0, 1).Concat(Encoding.ASCII.GetBytes("HomeNet".PadRight(32, '\0'))).ToArray();
                    case 1:
                        return Bytes(0x02, 1, 0, 0, 1);
                    default:
                        return Bytes(0x02, 0, 1, 1, 0).Concat(Encoding.ASCII.GetBytes("Lab".PadRight(32, '\0'))).ToArray();
                }
            }))
            {
                var items = PBrickWifi.ResultsFromSearch(brick.Connect()).ToList();

                Assert.Equal(new[] { "HomeNet", "Lab" }, items.Select(item => item.SSID));
                Assert.Equal(WifiStates.Paired | WifiStates.Visible, items[0].State);
                Assert.Equal(WifiStates.Connected | WifiStates.Encrypted, items[1].State);
                Assert.Equal(Bytes(0x00, 0x0A, 0x00, 0xD3, 0x08, 0x03, 0x60), brick.Received[0]);
                // COM_GET search item with 40 globals: hardware 3, item index, name length 32, name to
                // global 4, the paired, connected, encrypted and visible flags to globals 0-3.
                for (byte index = 0; index < 3; index++)
                    Assert.Equal(Bytes(0x00, 0x28, 0x00, 0xD3, 0x09, 0x03, index, 0x81, 0x20, 0x64, 0x60, 0x61, 0x62, 0x63), brick.Received[index + 1]);
            }
        }

        [Fact]
        public void ConnectingWithAPinSetsEncryptionAndPinFirstButOnlyTheConnectReplyCounts()
        {
            // Encryption and pin fail (error replies); the connection succeeds.
            using (var brick = new FakeBrick(command => command[4] == 0x07 ? Bytes(0x02, 0x01) : Bytes(0x04)))
            {
                Assert.True(PBrickWifi.ConnectTo(brick.Connect(), "Lab", "1234"));

                var lab = Bytes(0x80, (byte)'L', (byte)'a', (byte)'b', 0x00);
                Assert.Equal(Bytes(0x00, 0x0A, 0x00, 0xD4, 0x0B, 0x03).Concat(lab).Concat(Bytes(0x01)), brick.Received[0]);
                Assert.Equal(Bytes(0x00, 0x0A, 0x00, 0xD4, 0x05, 0x03).Concat(lab).Concat(Bytes(0x80, (byte)'1', (byte)'2', (byte)'3', (byte)'4', 0x00)), brick.Received[1]);
                Assert.Equal(Bytes(0x00, 0x0A, 0x00, 0xD4, 0x07, 0x03).Concat(lab).Concat(Bytes(0x01)), brick.Received[2]);
            }
        }

        [Fact]
        public void WaitBusyPollsTheResultUntilTheAdapterIsReadyOrHasFailed()
        {
            var states = new[] { 1, 0 };
            var polls = 0;
            using (var brick = new FakeBrick(command => Bytes(0x02, (byte)states[polls++])))
            {
                Assert.True(PBrickWifi.WaitBusy(brick.Connect(), 5000));
                // COM_GET result with 10 locals; hardware 3, item 0, result to global 0.
                Assert.Equal(Bytes(0x00, 0x0A, 0x28, 0xD3, 0x04, 0x03, 0x00, 0x60), brick.Received[0]);
                Assert.Equal(2, brick.Received.Count);
            }

            using (var brick = new FakeBrick(command => Bytes(0x02, 0x02)))
            {
                Assert.False(PBrickWifi.WaitBusy(brick.Connect(), 5000));
                Assert.Single(brick.Received);
            }
        }
    }
}
