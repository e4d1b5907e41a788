/*
 * Refreshes every discovered network device when the base updater asks for connected devices to be
 * updated. It first initializes the optional remote systems manager, then starts one refresh per
 * device in a filtered collection and waits for all of them. The collection is created once in the
 * constructor and disposed with this updater.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Attempts to refresh connected devices when IDeviceStatusCoordinator.UpdateDevicesAsync() is called.
    /// </summary>
    [Export(typeof(IDeviceStatusUpdater))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "{580C65F2-E222-4B98-AA04-07C3BA22FAD2}")]
    internal sealed class DiscoveredNetworkDeviceStatusUpdater : DeviceStatusUpdater
    {
        /// <summary>
        /// This field is not readonly because disposal sets it to null after disposing it.
        /// </summary>
        private DiscoveredNetworkDeviceCollection _deviceCollection;
        private readonly IDiscoveryManager _discoveryManager;
        private readonly IRemoteSystemsManager _remoteSystemsManager;

        #region Construction

        /// <summary>
        /// Initializes an instance of the <see cref="DiscoveredNetworkDeviceStatusUpdater"/> class.
        /// </summary>
        [ImportingConstructor]
        public DiscoveredNetworkDeviceStatusUpdater(IDiscoveryCatalog discoveryCatalog, IDiscoveryManager discoveryManager, [Import(AllowDefault = true)] IRemoteSystemsManager remoteSystemsManager)
        {
            _deviceCollection = new DiscoveredNetworkDeviceCollection(discoveryCatalog);
            _discoveryManager = discoveryManager;
            _remoteSystemsManager = remoteSystemsManager;
        }

        #endregion

        /// <inheritDoc />
        protected async override Task UpdateConnectedDevicesAsync()
        {
            // The remote systems manager is an optional import and can be absent; refreshing then
            // proceeds without initializing it.
            if (_remoteSystemsManager != null)
            {
                await _remoteSystemsManager.InitializeIfNeededAsync(true).ConfigureAwait(true);
            }

            var tasks = new List<Task>();

            // The refreshes run concurrently. WhenAll faults if any refresh faults, but only after
            // every refresh has finished.
            foreach (var device in _deviceCollection.Hardware)
            {
                tasks.Add(_discoveryManager.RefreshContentAsync(device));
            }

            await Task.WhenAll(tasks).ConfigureAwait(true);
        }

        /// <inheritdoc />
        protected override void DisposeManagedResources()
        {
            _deviceCollection.Dispose();
            _deviceCollection = null;

            base.DisposeManagedResources();
        }
    }
}
