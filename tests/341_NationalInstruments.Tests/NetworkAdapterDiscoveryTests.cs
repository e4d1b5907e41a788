/*
 * Drives a network back end subclass whose search returns the adapters set in Found, or throws
 * while Found is null. The tests check that a refresh after a failed search still finds the
 * adapters, that an update carrying only an added list reaches listeners, and how a second refresh
 * reports an adapter found with the same or a new address. Listeners record every update in order,
 * so the last entry describes the most recent refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using NationalInstruments.SystemManagement;
using Xunit;

namespace NationalInstruments.SystemDiagram.Tests
{
    /// <summary>
    /// Discovery of a system's network adapters through the network back end's own base classes: a failed search, an
    /// update that a back end reports itself, and adapters found again with the same or new settings.
    /// </summary>
    public class NetworkAdapterDiscoveryTests
    {
        /// <summary>
        /// Found starts null, so the first search throws and RefreshAsync must surface the
        /// InvalidOperationException; the next refresh must still work once Found is set.
        /// </summary>
        [Fact]
        public async Task ARefreshAfterAFailedSearchFindsTheAdapters()
        {
            using (var backEnd = new AdapterBackEnd())
            {
                await Assert.ThrowsAsync<InvalidOperationException>(() => backEnd.RefreshAsync());

                backEnd.Found = new[] { Adapter("10.0.0.53") };
                await backEnd.RefreshAsync();

                Assert.Single(backEnd.Resources);
            }
        }

        [Fact]
        public async Task AnAdapterReportedWithOnlyAnAddedListReachesTheListeners()
        {
            using (var backEnd = new AdapterBackEnd())
            {
                var updates = Listen(backEnd);
                var adapter = new NetworkConfigurationResource(Adapter("10.0.0.53"));

                // Only the added list is given; the other three lists are null.
                await backEnd.ReportAddedAsync(adapter);

                Assert.Same(adapter, updates.Single().AddedResources.Single());
            }
        }

        /// <summary>
        /// Two separate but equal configurations are built, and the last update must list no
        /// changed resources.
        /// </summary>
        [Fact]
        public async Task AnAdapterFoundAgainWithTheSameSettingsIsNotReportedChanged()
        {
            using (var backEnd = new AdapterBackEnd())
            {
                var updates = Listen(backEnd);
                backEnd.Found = new[] { Adapter("10.0.0.53") };
                await backEnd.RefreshAsync();
                backEnd.Found = new[] { Adapter("10.0.0.53") };
                await backEnd.RefreshAsync();

                Assert.Empty(updates.Last().ChangedResources);
            }
        }

        /// <summary>
        /// The address goes from .53 to .54, and the one resource kept is the same object that is
        /// listed as both changed and requiring refresh.
        /// </summary>
        [Fact]
        public async Task AnAdapterFoundWithANewAddressIsReportedChangedAndRequiringRefresh()
        {
            using (var backEnd = new AdapterBackEnd())
            {
                var updates = Listen(backEnd);
                backEnd.Found = new[] { Adapter("10.0.0.53") };
                await backEnd.RefreshAsync();
                backEnd.Found = new[] { Adapter("10.0.0.54") };
                await backEnd.RefreshAsync();

                var adapter = backEnd.Resources.Single();
                Assert.Same(adapter, updates.Last().ChangedResources.Single());
                Assert.Same(adapter, updates.Last().ResourcesRequiringRefresh.Single());
            }
        }

        /// <summary>
        /// The interface id and DNS server are fixed, so between calls only the IPv4 address
        /// differs.
        /// </summary>
        private static NetworkConfiguration Adapter(string address)
        {
            return NetworkConfiguration.CreateBuilder().WithInterfaceId("eth0").WithIPv4Address(IPAddress.Parse(address))
                .WithIPv4DnsServers(new[] { IPAddress.Parse("10.0.0.1") }).Build();
        }

        /// <summary>
        /// Handlers complete synchronously and append each update in arrival order; the list fills
        /// as updates are raised after this call.
        /// </summary>
        private static List<DiscoveryResourcesUpdatedEventArgs> Listen(AdapterBackEnd backEnd)
        {
            var updates = new List<DiscoveryResourcesUpdatedEventArgs>();
            backEnd.AsyncResourcesUpdated.Register((sender, args) =>
            {
                updates.Add(args);
                return Task.CompletedTask;
            });
            return updates;
        }

        /// <summary>A system's network back end whose search finds the given adapters, or fails while there are none.</summary>
        private sealed class AdapterBackEnd : NetworkConfigurationBackEndBase
        {
            /// <summary>
            /// While Found is null, the search throws.
            /// </summary>
            public NetworkConfiguration[] Found { get; set; }

            public override string PersistentSystemId => "localhost";

            public Task ReportAddedAsync(NetworkConfigurationResource adapter) => UpdateResourcesAsync(new[] { adapter }, null, null, null);

            /// <summary>
            /// Select is lazy, so new resource objects are created each time the result is
            /// enumerated.
            /// </summary>
            protected override Task<IEnumerable<NetworkConfigurationResource>> SearchForResourcesAsync()
            {
                if (Found == null)
                {
                    throw new InvalidOperationException("The adapters could not be read.");
                }
                return Task.FromResult(Found.Select(c => new NetworkConfigurationResource(c)));
            }

            /// <summary>
            /// These interface changes throw when called rather than returning a faulted task.
            /// </summary>
            protected override Task<DeploymentResult> EnableNetworkInterfaceAsync(string networkInterfaceId) => throw new NotSupportedException();
            protected override Task<DeploymentResult> DisableNetworkInterfaceAsync(string networkInterfaceId) => throw new NotSupportedException();
            protected override Task<DeploymentResult> SetNetworkInterfaceToStaticAsync(string networkInterfaceId, IPAddress address, IPAddress subnetMask,
                IPAddress gateway, IEnumerable<IPAddress> dnsServersAddresses) => throw new NotSupportedException();
            protected override Task<DeploymentResult> SetNetworkInterfaceToDynamicAsync(string networkInterfaceId) => throw new NotSupportedException();
            protected override Task<DeploymentResult> SetNetworkInterfaceToLinkLocalOnlyAsync(string networkInterfaceId) => throw new NotSupportedException();
        }
    }
}
