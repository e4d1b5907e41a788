/*
 * Exposes network-interface operations on a minion as a shared MEF export and hands each one to a
 * static IpModule helper together with a systems manager. The manager is obtained only by
 * InitializeIfNeededAsync, which asks the provider for the local server instance. Every interface
 * method reads the field it sets, so that call must complete before any of them. Each method
 * passes its minion id, resource id and job options through unchanged and returns the helper's
 * task as is.
 */
using NationalInstruments.Restricted.Skyline.SystemManagement;
using NationalInstruments.SystemsManagement;
using NationalInstruments.SystemsManagement.Ip;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;

namespace NationalInstruments.Skyline.SystemManagement
{
    [Export(typeof(INetworkConfigurationExecutionModule))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class NetworkConfigurationExecutionModule: INetworkConfigurationExecutionModule
    {
        private readonly SystemsManagerProvider _systemsManagerProvider;
        /// <summary>
        /// Null until InitializeIfNeededAsync has completed; each call to that method assigns it
        /// again without looking at an earlier value.
        /// </summary>
        private ISystemsManager _systemsManager;

        [ImportingConstructor]
        public NetworkConfigurationExecutionModule(SystemsManagerProvider systemsManagerProvider)
        {
            _systemsManagerProvider = systemsManagerProvider;
        }

        /// <summary>
        /// Awaits the provider on every call and overwrites the field with the returned instance;
        /// whether repeated calls get the same instance is up to the provider.
        /// </summary>
        public async Task InitializeIfNeededAsync()
        {
            _systemsManager = await _systemsManagerProvider.InitializeLocalServerInstanceAsync();
        }

        public Task<GetInterfacesDetailsFunctionResult> GetInterfacesAsync(string minionId, JobOptions options)
            => IpModule.GetInterfacesDetailsAsync(_systemsManager, minionId, options);

        public Task<FunctionResult> EnableInterfaceAsync(string minionId, string resourceId, JobOptions options)
            => IpModule.EnableInterfaceAsync(_systemsManager, minionId, resourceId, options);

        public Task<FunctionResult> DisableInterfaceAsync(string minionId, string resourceId, JobOptions options)
            => IpModule.DisableInterfaceAsync(_systemsManager, minionId, resourceId, options);

        public Task<FunctionResult> SetInterfaceDhcpLinkLocalAsync(string minionId, string resourceId, JobOptions options)
            => IpModule.SetInterfaceDhcpLinkLocalAsync(_systemsManager, minionId, resourceId, options);

        /// <summary>
        /// Address, mask, gateway and the nullable DNS server list all go to the helper's
        /// SetInterfaceStaticAllAsync, so every static setting is applied in one call.
        /// </summary>
        public Task<FunctionResult> SetInterfaceStaticAsync(
            string minionId, string resourceId, string address, string subnetMask, string gateway, IEnumerable<string>? dnsServers, JobOptions options)
            => IpModule.SetInterfaceStaticAllAsync(
                _systemsManager, minionId, resourceId, address, subnetMask, gateway, dnsServers, options);

        public Task<FunctionResult> SetInterfaceLinkLocalOnlyAsync(string minionId, string resourceId, JobOptions options)
            => IpModule.SetInterfaceLinkLocalOnlyAsync(_systemsManager, minionId, resourceId, options);
    }
}
