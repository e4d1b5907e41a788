/*
 * Runs network configuration operations on the local device on behalf of a remote system
 * registered to this one, and is exported through MEF as a discovery back end. InitializeAsync
 * checks registration, gets the local minion manager, subscribes to its update event, stores the
 * remote system's persistent id and prepares the execution module. That id is null until
 * InitializeAsync stores it, and every later call passes it on. SearchForResourcesAsync asks the
 * execution module for interface details, keeps the usable ones and maps each to a
 * NetworkConfigurationResource. The enable, disable, static, dynamic and link-local operations
 * each forward to the execution module and turn its job result, or a caught exception, into a
 * DeploymentResult, while a minion update for the stored id starts a refresh that is not awaited.
 */
using NationalInstruments.Core;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemsManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace NationalInstruments.Skyline.SystemManagement
{
    /// <summary>
    /// This is the set of network configuration execution functions
    /// intended to be ran on the device itself.
    /// </summary>
    [Foundation.PreserveAttribute(AllMembers = true)]
    [Export(typeof(IRemoteDiscoveryBackEnd))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class RemoteNetworkConfigurationBackEnd : NetworkConfigurationBackEndBase, IRemoteDiscoveryBackEnd
    {
        /// <summary>
        /// This assumes that IoTSystemManager is running on the local device.
        /// </summary>
        private readonly IMinionManagerProvider _minionManagerProvider;
        /// <summary>
        /// Performs every interface query and change; each call names the target system with
        /// _systemId.
        /// </summary>
        private readonly INetworkConfigurationExecutionModule _executionModule;
        /// <summary>
        /// Set by InitializeAsync and cleared on dispose; its MinionUpdated event is what drives
        /// refreshes.
        /// </summary>
        private IMinionManager _minionManager;
        /// <summary>
        /// Persistent id of the remote system, used both as the execution module's target and to
        /// filter minion updates.
        /// </summary>
        private string _systemId;

        /// <summary>
        /// Initializes a new instance of the <see cref="RemoteNetworkConfigurationBackEnd"/> class.
        /// </summary>
        /// <param name="minionManagerProvider">Provides the minion manager.</param>
        /// <param name="executionModule">Provides the <see cref="INetworkConfigurationExecutionModule"/></param>
        [ImportingConstructor]
        public RemoteNetworkConfigurationBackEnd(IMinionManagerProvider minionManagerProvider, INetworkConfigurationExecutionModule executionModule)
        {
            _minionManagerProvider = minionManagerProvider;
            _executionModule = executionModule;
        }

        /// <summary>
        /// Initializes this back end for use as a discovery back end for a remote system.
        /// </summary>
        /// <param name="remoteSystem">The remote system.</param>
        /// <exception cref="RemoteInitializationException">The remote system is not registered.</exception>
        async public Task InitializeAsync(IRemoteSystem remoteSystem)
        {
            // An unregistered system is rejected before any field is set or any event is
            // subscribed.
            if (remoteSystem.RegistrationState != RegistrationState.RegisteredToCurrentSystem)
            {
                throw new RemoteInitializationException("The remote system was not registered to the current system.");
            }

            try
            {
                // The handler is attached right after the manager is obtained, so updates can
                // start a refresh from this point on.
                _minionManager = await _minionManagerProvider.InitializeLocalServerInstanceAsync();
                _minionManager.MinionUpdated += HandleMinionUpdated;

                _systemId = remoteSystem.PersistentSystemId;

                // Done last, so the execution module is prepared before any search or
                // configuration call uses it.
                await _executionModule.InitializeIfNeededAsync();
            }
            catch (ObjectDisposedException ex)
            {
                // Disposal during any of the awaits above surfaces as the documented
                // RemoteInitializationException, with the original kept as the inner exception.
                throw new RemoteInitializationException("The remote system back end was disposed during initialization.", ex);
            }
        }

        /// <inheritdoc />
        /// <remarks>The network configuration back end holds nothing on the system to release before it is unregistered.</remarks>
        public Task PreUnregisterAsync() => Task.CompletedTask;

        /// <inheritdoc />
        protected override void DisposeManagedResources()
        {
            // Dispose can run without a successful InitializeAsync, so the manager may still be
            // null.
            if (_minionManager != null)
            {
                // Detaching stops updates from starting refreshes on a disposed back end and drops
                // the manager's reference to this object.
                _minionManager.MinionUpdated -= HandleMinionUpdated;
                _minionManager = null;
            }
            base.DisposeManagedResources();
        }

        /// <inheritdoc />
        public override string PersistentSystemId
        {
            get { return _systemId; }
        }

        /// <inheritdoc />
        protected override async Task<IEnumerable<NetworkConfigurationResource>> SearchForResourcesAsync()
        {
            try
            {
                // ToList runs the filter and the mapping inside the try, so any exception they
                // raise is handled here and not later by the caller.
                return (await _executionModule.GetInterfacesAsync(_systemId, SystemManagementJobOptions.StandardTimeoutOption)).InterfacesDetails
                    .Where(IsInterfaceValid)
                    .Select(CreateResourceForInterface)
                    .ToList();

            }
            catch (SystemsManagementException)
            {
                // A failed systems-management call is reported as an empty resource list, not as
                // an error.
                return Enumerable.Empty<NetworkConfigurationResource>();
            }
            catch (FormatException ex)
            {
                // Format errors are logged before falling back to an empty list.
                Log.ReportErrorInternal(0x052C9D4D, ex);
                return Enumerable.Empty<NetworkConfigurationResource>();
            }
        }

        // Can't do any sort of configuration if we are missing an ID
        private bool IsInterfaceValid(SystemsManagement.Ip.InterfaceDetails interfaceDetails)
        {
            // The connection id becomes the interface id that the enable, disable and set
            // operations receive, and the MAC address is also required.
            return !string.IsNullOrEmpty(interfaceDetails.MacAddress) && !string.IsNullOrEmpty(interfaceDetails.ConnectionId);
        }

        private NetworkConfigurationResource CreateResourceForInterface(SystemsManagement.Ip.InterfaceDetails interfaceDetails)
        {
            // An enabled interface is shown as TcpIpEthernet and a disabled one as Disabled; both
            // modes are always offered as supported.
            var builder = NetworkConfiguration.CreateBuilder()
                .WithInterfaceId(interfaceDetails.ConnectionId)
                .WithLabel(interfaceDetails.Label)
                .WithMacAddress(interfaceDetails.MacAddress)
                .WithAdapterMode(interfaceDetails.IsEnabled ? NetworkAdapterModes.TcpIpEthernet : NetworkAdapterModes.Disabled)
                .WithSupportedAdapterModes(NetworkAdapterModes.TcpIpEthernet | NetworkAdapterModes.Disabled);
            var ipv4Configuration = interfaceDetails.Ipv4Configuration;
            // With no IPv4 data reported, the else branch fills every IPv4 field with placeholder
            // values.
            if (ipv4Configuration != null)
            {
                builder.WithIPv4Address(ParseAddress(ipv4Configuration.Address))
                    .WithIPv4SubnetMask(ParseAddress(ipv4Configuration.SubnetMask))
                    .WithIPv4Gateway(ParseAddress(ipv4Configuration.Gateway))
                    .WithIPv4DnsServers(ipv4Configuration.DnsServers.Select(ParseAddress).ToList())
                    .WithIPv4RequestMode(ConvertRequestMode(ipv4Configuration.RequestMode))
                    .WithSupportedIPv4RequestModes(ConvertRequestMode(ipv4Configuration.SupportedRequestModes));
            }
            else
            {
                IPAddress emptyAddress = IPAddress.Any;
                // No request mode is active, but static, DHCP-with-link-local and link-local-only
                // are all offered as choices.
                TcpIpv4RequestModes emptyRequestModes = TcpIpv4RequestModes.Static | TcpIpv4RequestModes.DhcpLinkLocal | TcpIpv4RequestModes.LinkLocalOnly;
                builder.WithIPv4Address(emptyAddress)
                    .WithIPv4SubnetMask(emptyAddress)
                    .WithIPv4Gateway(emptyAddress)
                    .WithIPv4DnsServers(Array.Empty<IPAddress>())
                    .WithIPv4RequestMode(TcpIpv4RequestModes.None)
                    .WithSupportedIPv4RequestModes(emptyRequestModes);
            }
            return new NetworkConfigurationResource(builder.Build());
        }

        private IPAddress ParseAddress(string address)
        {
            if(!IPAddress.TryParse(address, out IPAddress parsedAddress))
            {
                return IPAddress.Any;
            }
            return parsedAddress;
        }

        private TcpIpv4RequestModes ConvertRequestMode(SystemsManagement.Ip.RequestModes requestMode)
        {
            // A plain numeric cast, so each flag bit carries over unchanged, including any bit
            // with no named TcpIpv4RequestModes member.
            return (TcpIpv4RequestModes)requestMode;
        }

        /// <inheritdoc />
        protected override async Task<DeploymentResult> EnableNetworkInterfaceAsync(string networkInterfaceId)
        {
            try
            {
                // A finished job reports success or failure through its FunctionResult; only
                // thrown exceptions reach the catch blocks.
                return ConvertToDeploymentResult(await _executionModule.EnableInterfaceAsync(_systemId, networkInterfaceId, SystemManagementJobOptions.StandardTimeoutOption));
            }
            catch (SystemsManagementException ex)
            {
                return ConvertToDeploymentResult(ex);
            }
            catch (FormatException ex)
            {
                return ConvertToDeploymentResult(ex);
            }
        }

        private static DeploymentResult ConvertToDeploymentResult(FunctionResult jobResult)
        {
            // The job's status code becomes the result code, with an empty message.
            return new DeploymentResult((int)jobResult.StatusCode, string.Empty);
        }

        private static DeploymentResult ConvertToDeploymentResult(SystemsManagementException e)
        {
            // The exception's HResult and message are passed through as the result code and text.
            return new DeploymentResult(e.HResult, e.Message);
        }

        /// <summary>
        /// CallerMemberName fills methodName with the calling method's name, for example
        /// "DisableNetworkInterfaceAsync", which is appended to the logged message.
        /// </summary>
        private static DeploymentResult ConvertToDeploymentResult(FormatException e, [CallerMemberName] string methodName = "")
        {
            var userMessage = NationalInstruments.Restricted.Skyline.SystemManagement.Resources.LocalizedStrings.ExecutionModule_EncounteredInternalError;
            Log.ReportErrorInternal(0xE974587B, e, userMessage + "\nOperation: " + methodName);
            // 0x80004005 is the generic E_FAIL HRESULT; unchecked is needed because it exceeds
            // int.MaxValue, and as an int it is -2147467259.
            return new DeploymentResult(unchecked((int)0x80004005), userMessage);
        }

        /// <inheritdoc />
        protected override async Task<DeploymentResult> DisableNetworkInterfaceAsync(string networkInterfaceId)
        {
            try
            {
                return ConvertToDeploymentResult(await _executionModule.DisableInterfaceAsync(_systemId, networkInterfaceId, SystemManagementJobOptions.StandardTimeoutOption));
            }
            catch (SystemsManagementException ex)
            {
                return ConvertToDeploymentResult(ex);
            }
            catch (FormatException ex)
            {
                return ConvertToDeploymentResult(ex);
            }
        }

        /// <inheritdoc />
        protected override async Task<DeploymentResult> SetNetworkInterfaceToStaticAsync(string networkInterfaceId, IPAddress address, IPAddress subnetMask, IPAddress gateway, IEnumerable<IPAddress> dnsServersAddresses)
        {
            try
            {
                // Null address arguments are sent as empty strings, but dnsServersAddresses and
                // each of its entries must be non-null, because the Select projection calls
                // ToString on every entry.
                return ConvertToDeploymentResult(await _executionModule.SetInterfaceStaticAsync(_systemId, networkInterfaceId, 
                    address?.ToString() ?? string.Empty, subnetMask?.ToString() ?? string.Empty, gateway?.ToString() ?? string.Empty,
                    dnsServersAddresses.Select(x => x.ToString()), SystemManagementJobOptions.StandardTimeoutOption));
            }
            catch (SystemsManagementException ex)
            {
                return ConvertToDeploymentResult(ex);
            }
            catch (FormatException ex)
            {
                return ConvertToDeploymentResult(ex);
            }
        }

        /// <inheritdoc />
        protected override async Task<DeploymentResult> SetNetworkInterfaceToDynamicAsync(string networkInterfaceId)
        {
            try
            {
                // The dynamic setting maps to the execution module's DHCP-with-link-local request.
                return ConvertToDeploymentResult(await _executionModule.SetInterfaceDhcpLinkLocalAsync(_systemId, networkInterfaceId, SystemManagementJobOptions.StandardTimeoutOption));
            }
            catch (SystemsManagementException ex)
            {
                return ConvertToDeploymentResult(ex);
            }
            catch (FormatException ex)
            {
                return ConvertToDeploymentResult(ex);
            }
        }

        /// <inheritdoc />
        protected override async Task<DeploymentResult> SetNetworkInterfaceToLinkLocalOnlyAsync(string networkInterfaceId)
        {
            try
            {
                return ConvertToDeploymentResult(await _executionModule.SetInterfaceLinkLocalOnlyAsync(_systemId, networkInterfaceId, SystemManagementJobOptions.StandardTimeoutOption));
            }
            catch (SystemsManagementException ex)
            {
                return ConvertToDeploymentResult(ex);
            }
            catch (FormatException ex)
            {
                return ConvertToDeploymentResult(ex);
            }
        }

        private void HandleMinionUpdated(object sender, MinionUpdatedEventArgs e)
        {
            // Updates for any other minion are ignored.
            if (e.MinionId != _systemId)
            {
                return;
            }
            // The refresh is started and not awaited, so the event handler returns at once.
            AsyncHelpers.IgnoreAwait(RefreshAsync());
        }
    }
}
