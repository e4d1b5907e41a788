/*
 * Tests the licensing engine's server-name checks and server list against a host that never
 * answers. Names are validated before a list is accepted. A list parsed from text is reloaded into
 * network servers, and each client query is expected to report failure, or a timeout when no time
 * is left. The static constructor sets up the engine before any test in the class runs, and the
 * shared collection keeps these tests apart from others that use the same engine. The query test
 * clears the server list in a finally block, so the tests after it start with none.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.EngineInterface;
using Xunit;

namespace App.Tests
{
    /// <summary>
    /// The licence server list, and the queries the client API sends to each server. No licence server answers here.
    /// </summary>
    [Collection("LicensingEngine")]
    public class ServerTests
    {
        /// <summary>
        /// Runs once, before the first test of the class, so the engine is initialized with
        /// invariant culture before any server call.
        /// </summary>
        static ServerTests()
        {
            LicensingEngine.Initialize(CultureInfo.InvariantCulture, false);
        }

        [Fact]
        public void ServerNames_AreValidated()
        {
            // Port 27000 passes and 70000 fails, so the port is range-checked, not only parsed; a
            // name containing a space fails, and an empty name is not added.
            Assert.True(LicensingEngine.IsValidServerName("licenses.example:27000"));
            Assert.False(LicensingEngine.IsValidServerName("licenses.example:70000"));
            Assert.False(LicensingEngine.IsValidServerName("no server"));
            Assert.False(LicensingEngine.TryAddToServerList(string.Empty));

            // The whole list is refused if any entry is bad, and the out parameter gives only the
            // bad entries; entries are split on the comma and trimmed, so " bad server" comes back
            // as "bad server".
            Assert.False(LicensingEngine.TryCreateServerList("good, bad server", out IEnumerable<string> invalid));
            Assert.Equal(new[] { "bad server" }, invalid);
        }

        [Fact]
        public void ServerQueries_OfServersThatDoNotAnswer()
        {
            try
            {
                // Surrounding spaces are trimmed and the empty entry after the semicolon is
                // dropped, leaving one name.
                Assert.True(LicensingEngine.TryCreateServerList(" licenses.example ; ", out _));
                Assert.Equal(new[] { "licenses.example" }, LicensingEngine.Servers);
                // Reload rebuilds the network servers from the list; NetworkServers is read only
                // after this call.
                LicensingEngine.Reload();
                Assert.Equal(new[] { "licenses.example" }, LicensingEngine.NetworkServers.Select(x => x.DisplayName));

                // With 60000 as the time allowed, the one server is asked and its single result is
                // Failure because nothing answers; the update-service check reports GrantedLocal
                // all the same.
                Assert.Equal(VlaPolicyStatus.Failure, CoreClient.GetVlaPolicyValue("70565d52-de0b-47f4-a445-f1a7f2aa4aa0", 1, 60000).Single().Status);
                Assert.Equal(UpdateServiceResult.GrantedLocal, CoreClient.IsUpdateServiceAllowed(60000, 0));
                Assert.Equal("License server: the query failed", CoreClient.GetServerInformation(60000, 0).Single().Information);

                // Once the time is used up, the servers are not asked.
                Assert.Equal(VlaPolicyStatus.Timeout, CoreClient.GetVlaPolicyValue("70565d52-de0b-47f4-a445-f1a7f2aa4aa0", 1, 0).Single().Status);
                Assert.Equal(UpdateServiceResult.DeniedTimeout, CoreClient.IsUpdateServiceAllowed(0, 0));
                Assert.Equal("License server: the query timed out", CoreClient.GetServerInformation(0, 0).Single().Information);
            }
            finally
            {
                // Clearing in finally keeps a failed assertion from leaving this server in the
                // engine's shared list for later tests.
                LicensingEngine.ClearServerList();
            }

            Assert.Empty(LicensingEngine.Servers);
        }
    }
}
