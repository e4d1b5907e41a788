/*
 * Drives the client's IP-interface calls over the message bus against IpMinionServer. One
 * Connection fixture, shared by all tests of the class, starts the server with three minions and
 * then takes the client from InitializeLocalServerInstance; disposing it stops both. The reading
 * and the configuring tests use different minions, so changes made by one can't alter what the
 * other reads.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Xunit;

namespace NationalInstruments.SystemsManagement.Ip.Tests
{
    /// <summary>
    /// The IP module's jobs through the client as the program gets it (<see cref="SystemsManager.InitializeLocalServerInstance"/>),
    /// over the bus to the systems-management service the tests play.
    /// </summary>
    public class IpModuleTests : IClassFixture<IpModuleTests.Connection>
    {
        private static readonly JobOptions Options = new JobOptions { Timeout = 30 };
        private readonly SystemsManager _client;

        public IpModuleTests(Connection connection) => _client = connection.Client;

        /// <summary>
        /// As an xUnit class fixture it is built once before the first test of IpModuleTests and
        /// disposed after the last.
        /// </summary>
        public sealed class Connection : IDisposable
        {
            public Connection()
            {
                // Building the server first runs its static constructor, so the connection
                // variables are set before the client is initialized.
                Server = new IpMinionServer();
                // Interfaces() parses new JSON on each call, so the two minions share nothing and
                // configuring one leaves the other as it was.
                Server.Minions["minion-rio"] = Interfaces();
                Server.Minions["minion-configured"] = Interfaces();
                // Present but null: the server finds this minion yet treats it as lacking the ip
                // module.
                Server.Minions["minion-old"] = null;
                Client = SystemsManager.InitializeLocalServerInstance();
            }

            public IpMinionServer Server { get; }

            public SystemsManager Client { get; }

            public void Dispose()
            {
                Server.Dispose();
                SystemsManager.ReleaseLocalServerInstance();
            }

            /// <summary>A wired interface in the current JSON form, a wireless one in the older (name, hwaddress).</summary>
            private static JArray Interfaces() => JArray.Parse(@"[
                { label: 'eth0', connectionid: 'c-eth0', hwaddr: '00:80:2F:00:00:01', wireless: false, up: true,
                  ipv4: { address: '192.0.2.20', netmask: '255.255.255.0', gateway: '192.0.2.1', dns: ['192.0.2.53'],
                          requestmode: 'dhcp_linklocal', supportedrequestmodes: ['static', 'dhcp_linklocal', 'linklocal_only', 'dhcp_only'] },
                  ipv6: { address: ['2001:db8::20'], netmask: ['64'], gateway: [] } },
                { name: 'wlan0', hwaddress: '00:80:2F:00:00:02', wireless: true, up: true,
                  ipv4: { address: '0.0.0.0', requestmode: 'linklocal_only', supportedrequestmodes: ['linklocal_only'] } } ]");
        }

        /// <summary>
        /// Single throws unless exactly one interface of the minion has the label.
        /// </summary>
        private async Task<InterfaceDetails> ReadAsync(string minionId, string label) =>
            (await _client.GetInterfacesDetailsAsync(minionId, Options)).InterfacesDetails.Single(each => each.Label == label);

        [Fact]
        public async Task ReadsTheInterfacesOfAMinion()
        {
            var result = await _client.GetInterfacesDetailsAsync("minion-rio", Options);
            Assert.True(result.Success);
            var interfaces = result.InterfacesDetails.ToDictionary(each => each.Label);

            var eth0 = interfaces["eth0"];
            // The JSON fields connectionid, hwaddr, wireless and up map to these four properties.
            Assert.Equal(("c-eth0", "00:80:2F:00:00:01", false, true), (eth0.ConnectionId, eth0.MacAddress, eth0.IsWireless, eth0.IsEnabled));
            Assert.Equal(("192.0.2.20", "255.255.255.0", "192.0.2.1"), (eth0.Ipv4Configuration.Address, eth0.Ipv4Configuration.SubnetMask, eth0.Ipv4Configuration.Gateway));
            Assert.Equal(new[] { "192.0.2.53" }, eth0.Ipv4Configuration.DnsServers);
            Assert.Equal(RequestModes.DhcpLinkLocal, eth0.Ipv4Configuration.RequestMode);
            // The four supported mode strings combine into one flags value.
            Assert.Equal(RequestModes.Static | RequestModes.DhcpLinkLocal | RequestModes.LinkLocalOnly | RequestModes.DhcpOnly, eth0.Ipv4Configuration.SupportedRequestModes);
            Assert.Equal(new[] { "2001:db8::20" }, eth0.Ipv6Configuration.Addresses);
            Assert.Empty(eth0.Ipv6Configuration.DnsServers);

            // The older field names are read where the current ones are absent; absent lists and blocks.
            var wlan0 = interfaces["wlan0"];
            // wlan0 has only name and hwaddress, yet its label keyed the dictionary above and its
            // MAC address comes through.
            Assert.Equal(("00:80:2F:00:00:02", true), (wlan0.MacAddress, wlan0.IsWireless));
            Assert.Equal(RequestModes.LinkLocalOnly, wlan0.Ipv4Configuration.SupportedRequestModes);
            Assert.Empty(wlan0.Ipv4Configuration.DnsServers);
            // With no ipv6 block the configuration is null rather than empty.
            Assert.Null(wlan0.Ipv6Configuration);
        }

        [Fact]
        public async Task ConfiguresAnInterfaceOfAMinion()
        {
            const string minion = "minion-configured";
            // The null gateway reads back as an empty string, and both DNS servers are kept in
            // order.
            Assert.True((await _client.SetInterfaceStaticAllAsync(minion, "eth0", "192.0.2.99", "255.255.0.0", null, new[] { "192.0.2.53", "192.0.2.54" }, Options)).Success);
            var ipv4 = (await ReadAsync(minion, "eth0")).Ipv4Configuration;
            Assert.Equal(("192.0.2.99", "255.255.0.0", "", RequestModes.Static), (ipv4.Address, ipv4.SubnetMask, ipv4.Gateway, ipv4.RequestMode));
            Assert.Equal(new[] { "192.0.2.53", "192.0.2.54" }, ipv4.DnsServers);

            // Each mode is read back right after it is set, and each differs from the one before,
            // so a change that didn't happen would fail.
            Assert.True((await _client.SetInterfaceDhcpOnlyAsync(minion, "eth0", Options)).Success);
            Assert.Equal(RequestModes.DhcpOnly, (await ReadAsync(minion, "eth0")).Ipv4Configuration.RequestMode);
            Assert.True((await _client.SetInterfaceLinkLocalOnlyAsync(minion, "eth0", Options)).Success);
            Assert.Equal(RequestModes.LinkLocalOnly, (await ReadAsync(minion, "eth0")).Ipv4Configuration.RequestMode);
            Assert.True((await _client.SetInterfaceDhcpLinkLocalAsync(minion, "eth0", Options)).Success);
            Assert.Equal(RequestModes.DhcpLinkLocal, (await ReadAsync(minion, "eth0")).Ipv4Configuration.RequestMode);

            // wlan0 is found by its older name field.
            Assert.True((await _client.DisableInterfaceAsync(minion, "wlan0", Options)).Success);
            Assert.False((await ReadAsync(minion, "wlan0")).IsEnabled);
            Assert.True((await _client.EnableInterfaceAsync(minion, "wlan0", Options)).Success);
            Assert.True((await ReadAsync(minion, "wlan0")).IsEnabled);
        }

        [Fact]
        public async Task FailuresComeBackWithTheirCodes()
        {
            // The minion runs the job and its result tells.
            var noInterface = await _client.EnableInterfaceAsync("minion-rio", "eth9", Options);
            // The job finished but its status is Fail, so Success is false and the minion's return
            // code 1 comes back as ReturnCode.
            Assert.Equal((false, ErrorCode.Fail, 1), (noInterface.Success, noInterface.StatusCode, noInterface.ReturnCode));

            // A minion without the ip module: its answer is no interface list.
            Assert.Equal(254, (await _client.DisableInterfaceAsync("minion-old", "eth0", Options)).ReturnCode);
            // Reading details gets a message string where an object is expected, which surfaces as
            // FormatException.
            await Assert.ThrowsAsync<FormatException>(() => _client.GetInterfacesDetailsAsync("minion-old", Options));

            // An id not in Minions fails the create-job reply itself with SystemNotFound. No job
            // exists, so the call throws instead of returning a result.
            var unknown = await Assert.ThrowsAsync<SystemsManagementException>(() => _client.GetInterfacesDetailsAsync("minion-nowhere", Options));
            Assert.Equal(ErrorCode.SystemNotFound, unknown.ErrorCode);
        }
    }
}
