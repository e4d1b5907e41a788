using NationalInstruments.Config.cDAQSync;
using Xunit;

namespace NationalInstruments.Config.cDAQSync.Tests
{
    /// <summary>
    /// The rules the connection list rests on: the driver's "terminal,terminal,..." string, the port-0 end as the
    /// input, and equality of cables whichever way round they are written, and the status text
    /// from the page's string table.
    /// </summary>
    public class ConnectionTests
    {
        [Fact]
        public void ConnectionList_PairsTerminalsAndComparesCablesWhicheverWayRound()
        {
            ConnectionList parsed = ConnectionList.GetConnectionList("Mod2/port1, Mod1/port0, Mod3/port0, Mod4/port2, Mod5/port0");

            Assert.Equal(2, parsed.Count);
            Assert.Equal("Mod1/port0", parsed[0].InputConnection);
            Assert.Equal("Mod2", parsed[0].ModuleB);
            Assert.Equal(2u, parsed[1].PortB);
            Assert.True(Connection.AreConnectionsEqual(parsed[0], new Connection("Mod1/port0", "Mod2/port1")));
            Assert.False(Connection.AreConnectionsEqual(parsed[0], new Connection("Mod1/port0", "Mod2/port2")));

            var reordered = new ConnectionList { parsed[1], new Connection("Mod2/port1", "Mod1/port0") };
            Assert.True(ConnectionList.AreConnectionListsEqual(parsed, reordered));
            Assert.False(ConnectionList.AreConnectionListsEqual(parsed, new ConnectionList { parsed[0] }));
            Assert.Empty(ConnectionList.GetConnectionList(""));
        }

        [Fact]
        public void ConnectionStatus_ShowsTheShippedStrings()
        {
            Assert.Equal("Disconnected", ConnectionStatus.Disconnected.ToLocalString());
            Assert.Equal("Unknown", ((ConnectionStatus)7).ToLocalString());
        }
    }
}
