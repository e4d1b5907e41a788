/*
 * Keeps a dialog's list of discoverable hardware in step with a set of discovery agents, and adds
 * real or simulated hardware to a system. Each agent's DiscoveredHardware collection is copied
 * into AvailableDiscoveredHardware, and a handler for that agent replays its later changes.
 * Entries are deduplicated by hardware identifier using service weights, and a NoneFound
 * placeholder is shown whenever the list would be empty. When a discovery manager is given, a
 * background scan fills UnsupportedHardware from unassociated resources on localhost and on
 * connected remote systems. GetHardwareAtAddressAsync races every agent against a timeout and
 * returns the first success.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.PackageManagement;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using System.Collections.Specialized;
using System.Globalization;
using System.Runtime;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class AddHardwareDialogModel : ServiceAggregator
    {
        /// <summary>
        /// Maps each discovery agent to the handler attached to its DiscoveredHardware collection,
        /// with null meaning not subscribed. The key set is fixed at construction and only the
        /// values change.
        /// </summary>
        private readonly Dictionary<INetworkHardwareDiscovery, NotifyCollectionChangedEventHandler?> _agentAndHandlers;
        /// <summary>
        /// Handed to every HardwareDetails this model creates. Without one, the predicate returns
        /// false for all hardware.
        /// </summary>
        private readonly Func<AvailableHardwareInfo, bool> _canSetupPredicate;

        /// <summary>
        /// Resolves the agents and services from the composition host and passes the host on, so it
        /// is attached as a service and found later by QueryService.
        /// </summary>
        public AddHardwareDialogModel(ICompositionHost host, Func<AvailableHardwareInfo, bool> canSetupPredicate)
            : this(host.GetSharedExportedValues<INetworkHardwareDiscovery>(),
                  host.GetSharedExportedValueOrDefault<IRemoteSystemsManager>(),
                  host.GetSharedExportedValue<IDiscoveryManager>(),
                  host.GetSharedExportedValueOrDefault<IPackageManagerUserInterface>(),
                  host.GetSharedExportedValueOrDefault<StoreApiWrapper>(),
                  host,
                  canSetupPredicate)
        {
        }

        internal AddHardwareDialogModel(
            IEnumerable<INetworkHardwareDiscovery> discoveryAgents,
            IRemoteSystemsManager? remoteSystemsManager = null,
            IDiscoveryManager? discoveryManager = null,
            IPackageManagerUserInterface? packageManagerUserInterface = null,
            StoreApiWrapper? storeApiWrapper = null,
            ICompositionHost? host = null,
            Func<AvailableHardwareInfo, bool>? canSetupPredicate = null)
        {
            // Count() enumerates discoveryAgents once for the capacity, and the loop enumerates it
            // again. An agent listed twice makes Dictionary.Add throw.
            _agentAndHandlers = new Dictionary<INetworkHardwareDiscovery, NotifyCollectionChangedEventHandler?>(discoveryAgents.Count());
            foreach (var agent in discoveryAgents)
            {
                _agentAndHandlers.Add(agent, null);
            }

            _canSetupPredicate = canSetupPredicate ?? (_ => false);
            // Subscribing here fills AvailableDiscoveredHardware before the constructor returns,
            // so the list is never observed empty without its placeholder.
            SubscribeToDiscoveryEvents();
            PackageManagerUserInterface = packageManagerUserInterface;

            RemoteSystemsManager = remoteSystemsManager;
            if (host != null)
            {
                AttachService(host);
            }

            if (discoveryManager != null)
            {
                // Starts the unsupported-hardware scan without awaiting it, so UnsupportedHardware
                // may keep growing after construction. It runs after AttachService so the
                // display-name lookup can find the host.
                AsyncHelpers.IgnoreAwait(FindUnsupportedHardwareAsync(discoveryManager, storeApiWrapper));
            }
        }

        /// <summary>
        /// Gets the collection of discovered hardware that is available to be added to a system
        /// </summary>
        public ObservableCollection<HardwareDetails> AvailableDiscoveredHardware { get; } = new();

        /// <summary>
        /// Gets the collection of connected hardware that is not supported
        /// </summary>
        public ObservableCollection<HardwareDetails> UnsupportedHardware { get; } = new();

        /// <summary>
        /// Gets the elements most recently added to a system. It is empty until hardware has been added.
        /// </summary>
        public IEnumerable<IProcess> NewlyAddedHardware { get; internal set; } = Enumerable.Empty<IProcess>();

        private Task FindUnsupportedHardwareAsync(IDiscoveryManager discoveryManager, StoreApiWrapper? storeApiWrapper)
        {
            // Puts "localhost" first, then the ids of connected remote systems, and starts one
            // task per qualifying resource; all tasks run together. Example: two qualifying
            // resources on localhost and one on a connected remote give three concurrent tasks.
            return Task.WhenAll(EnumerableHelper.Prepend(GetConnectedRemoteSystemIds(), "localhost")
                .SelectMany(id => discoveryManager.GetUnassociatedResourceInfo(id))
                .Where(HardwareIsConnectedAndNotSupported)
                .Select(resourceInfo => FindUnsupportedHardwareAsync(resourceInfo, storeApiWrapper)));
        }

        private IEnumerable<string> GetConnectedRemoteSystemIds()
        {
            // A null manager and one not yet initialized both yield no remote ids, leaving only
            // localhost to scan.
            if (RemoteSystemsManager?.InitializationState != RemoteSystemsManagerState.Initialized)
            {
                return Enumerable.Empty<string>();
            }
            var connectedRemoteSystems = from rs in RemoteSystemsManager.RemoteSystems
                                         where rs.IsConnected()
                                         select rs.PersistentSystemId;
            return connectedRemoteSystems;
        }

        private bool HardwareIsConnectedAndNotSupported(AvailableHardwareInfo hardwareInfo)
        {
            var state = hardwareInfo.RegistrationState;
            // A resource qualifies only when its state is RegisteredToCurrentSystem or
            // RegistrationNotSupported; every other registration state is excluded.
            return state == RegistrationState.RegisteredToCurrentSystem || state == RegistrationState.RegistrationNotSupported;
        }

        private async Task FindUnsupportedHardwareAsync(AvailableHardwareInfo resourceInfo, StoreApiWrapper? storeApiWrapper)
        {
            // A resource without a model name gets a display name from catalog metadata when one
            // can be found.
            if (String.IsNullOrEmpty(resourceInfo.HardwareIdentifier.ModelName))
            {
                resourceInfo = OverrideResourceDisplayName(resourceInfo);
            }
            // The agent is null because these entries come from the discovery manager rather than
            // from a discovery agent.
            var hardwareDetails = CreateHardwareDetails(resourceInfo, null);
            // Store results are queried only on Windows and only when a wrapper was supplied;
            // otherwise StoreQueryResults keeps whatever HardwareDetails gives it.
            if (storeApiWrapper != null && OSInformation.OSType == OSType.Windows)
            {
                var hardwareSupportStrings = PackageManagementUtilities.GetHardwareSupportStrings(hardwareDetails.HardwareIdentifier);
                hardwareDetails.StoreQueryResults = await storeApiWrapper.QueryStoreItemAsync(hardwareSupportStrings, StoreApiWrapper.DefaultComparer);
            }
            // Added after the await, so entries appear in completion order, not scan order.
            UnsupportedHardware.Add(hardwareDetails);
        }

        private AvailableHardwareInfo OverrideResourceDisplayName(AvailableHardwareInfo resourceInfo)
        {
            // Every step of the chain must succeed: a host is attached, the identifier maps to a
            // catalog item name, and that item has palette metadata. If any step fails, the input
            // is returned unchanged.
            if (this.QueryService<ICompositionHost>().FirstOrDefault() is { } compositionHost
                && compositionHost.GetSharedExportedValue<HardwareIdentifierToCatalogItemMap>().TryGetCatalogItemName(resourceInfo.HardwareIdentifier, out var name)
                && PaletteDisplayInfoMetadata.GetFrom(compositionHost.GetSharedExportedValue<ICatalog>().GetMetadata(name)) is { } metadata)
            {
                // Builds a copy that carries the catalog display name while keeping the original
                // resource and registration state.
                return new AvailableHardwareInfo(resourceInfo, resourceInfo.Resource, resourceInfo.RegistrationState, metadata.DisplayName);
            }
            return resourceInfo;
        }

        internal HardwareDetails CreateHardwareDetails(AvailableHardwareInfo resourceInfo, INetworkHardwareDiscovery? agent)
        {
            return new HardwareDetails(resourceInfo, agent, _canSetupPredicate);
        }

        /// <summary>
        /// Gets the <see cref="IPackageManagerUserInterface"/> to use to provide UI requests from the package manager.
        /// </summary>
        public IPackageManagerUserInterface? PackageManagerUserInterface { get; }

        /// <summary>
        /// Asynchronously install Store Item relevant to target support.
        /// </summary>
        public Task InstallStoreItemAsync(HardwareDetails hardwareDetails)
        {
            // Assumes a PackageManagerUserInterface was supplied. The install is started with no
            // way to cancel it.
            return PackageManagerUserInterface!.InstallStoreItemAsync(hardwareDetails.StoreQueryResults, CancellationToken.None);
        }

        /// <summary>
        /// Add the selected hardware to the system
        /// </summary>
        public async Task AddHardwareToSystemAsync(IEnumerable<HardwareDetails> hardwareToAdd, string persistentSystemId, string password)
        {
            // The agent of the first item handles the whole batch, so every item is expected to
            // share it. An empty sequence makes First throw. The user name is always "admin".
            var helper = hardwareToAdd.First().HardwareAgent!;
            var infos = hardwareToAdd.Select(r => r.HardwareInfo);
            var addedHardware = await helper.AddHardwareToSystemAsync(persistentSystemId, infos, "admin", password);
            // Only replaced after the agent call returns; if it throws, the previous value stays.
            NewlyAddedHardware = addedHardware;
        }

        /// <summary>
        /// Adds the specified virtual hardware to the specified system.
        /// </summary>
        /// <param name="hardwareToAdd">Description of the hardware to add.</param>
        /// <param name="systemId">Persistent system Id of the system to which to add the hardware.</param>
        /// <returns>Result of the deployment.</returns>
        public async Task<ResourceChangeDeploymentResult> AddSimulatedHardwareToSystemAsync(ResourceChangeDescriptor hardwareToAdd, string systemId)
        {
            // Requires a host attached as a service. The deployment includes dependencies,
            // NewlyAddedHardware changes only when it did not fail, and the result is returned
            // either way.
            var host = this.QueryService<ICompositionHost>().FirstOrDefault()!;
            var result = await host.GetSharedExportedValue<IDeploymentManager>().DeployResourceChangesAsync(systemId, hardwareToAdd, ResourceDependencyMode.IncludeDependencies);
            if (!result.Failed)
            {
                NewlyAddedHardware = result.HardwareAdded;
            }
            return result;
        }

        /// <summary>
        /// Gets an <see cref="IRemoteSystemsManager"/> to use when discovering remote systems.
        /// </summary>
        public IRemoteSystemsManager? RemoteSystemsManager { get; }

        /// <summary>
        /// Applies one agent's collection change to the merged list. Move actions are ignored.
        /// </summary>
        private void DiscoveredHardwareCollectionChanges(NotifyCollectionChangedEventArgs args, INetworkHardwareDiscovery agent)
        {
            switch (args.Action)
            {
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Replace:
                    var oldItems = args.OldItems ?? Array.Empty<AvailableHardwareInfo>();
                    var newItems = args.NewItems ?? Array.Empty<AvailableHardwareInfo>();

                    var removed = oldItems.Cast<AvailableHardwareInfo>();
                    var added = newItems.Cast<AvailableHardwareInfo>();

                    // The placeholder is removed first so it does not linger beside real hardware.
                    // It is added back at the end only if nothing remains.
                    AvailableDiscoveredHardware.Remove(HardwareDetails.NoneFound);

                    foreach (var item in removed)
                    {
                        // Removal matches by HardwareInfo equality, so matching entries are
                        // dropped whichever agent created them.
                        AvailableDiscoveredHardware.RemoveWhere(discovered => discovered.HardwareInfo.Equals(item));
                    }
                    AddAvailableDiscoveredHardware(added, agent);
                    AddNoneAvailablePlaceholderIfNeeded();
                    break;
                // Reset rebuilds the list from every agent, not just the one raising it, because
                // clearing also discards the other agents' entries.
                case NotifyCollectionChangedAction.Reset:
                    AvailableDiscoveredHardware.Clear();

                    foreach (var discoveryAgent in _agentAndHandlers.Keys)
                    {
                        var discoveredHardware = discoveryAgent.DiscoveredHardware;
                        AddAvailableDiscoveredHardware(discoveredHardware, discoveryAgent);
                    }
                    AddNoneAvailablePlaceholderIfNeeded();
                    break;
            }
        }

        /// <summary>
        /// When an item's identifier is already listed, the higher-weighted agent wins. Example: an
        /// existing entry from an agent weighing 0.5 and a new item from one weighing 0.8 replaces
        /// the entry; a new item weighing 0.3 is skipped; equal weights keep both.
        /// </summary>
        private void AddAvailableDiscoveredHardware(IEnumerable<AvailableHardwareInfo> itemsToAdd, INetworkHardwareDiscovery agent)
        {
            foreach (var item in itemsToAdd)
            {
                // first scenario to filter out, is when we already have a hardware of the same type in our UI.
                // in this case, we take the one with the higher weight
                var existing = AvailableDiscoveredHardware.FirstOrDefault(x => x.HardwareIdentifier.Equals(item.HardwareIdentifier));
                if (existing != null)
                {
                    // The weight is requested for the static type of the argument, here the
                    // discovery agent type.
                    double itemWeight = GetServiceWeight(agent);
                    double existingWeight = GetServiceWeight(existing.HardwareAgent);

                    if (itemWeight > existingWeight)
                    {
                        AvailableDiscoveredHardware.RemoveWhere(x => x.HardwareIdentifier.Equals(item.HardwareIdentifier));
                    }
                    else if (itemWeight < existingWeight)
                    {
                        continue;
                    }
                }

                AvailableDiscoveredHardware.Add(CreateHardwareDetails(item, agent));
            }
        }

        private double GetServiceWeight<TService>(TService service)
        {
            const double defaultWeight = 0.5;
            // Anything that is not an IWeightedService, including null, gets the default of 0.5,
            // so unweighted agents tie with each other.
            return (service as IWeightedService)?.GetWeight<TService>() ?? defaultWeight;
        }

        private void AddNoneAvailablePlaceholderIfNeeded()
        {
            if (!AvailableDiscoveredHardware.Any())
            {
                AvailableDiscoveredHardware.Add(HardwareDetails.NoneFound);
            }
        }

        /// <summary>
        /// Subscribes to the discovery events of each hardware discovery agent and lists the hardware they have found.
        /// </summary>
        public void SubscribeToDiscoveryEvents()
        {
            // Clearing first makes each call rebuild the list rather than append to it.
            AvailableDiscoveredHardware.Clear();
            // Copied with ToList because the loop writes handlers into the dictionary, which would
            // break a live enumeration of its keys.
            foreach (var agent in _agentAndHandlers.Keys.ToList())
            {
                agent.SubscribeToDiscoveryEvents();
                var discoveredHardware = agent.DiscoveredHardware;
                var agent1 = agent;
                // The handler captures its agent so each change is credited to the right source.
                // It is stored so UnsubscribeFromDiscoveryEvents can detach the same delegate.
                NotifyCollectionChangedEventHandler value = (s, a) => DiscoveredHardwareCollectionChanges(a, agent1);
                _agentAndHandlers[agent] = value;
                discoveredHardware.CollectionChanged += value;
                // Items already present are added after the handler is attached.
                AddAvailableDiscoveredHardware(discoveredHardware, agent);
            }
            AddNoneAvailablePlaceholderIfNeeded();
        }

        /// <summary>
        /// Unsubscribes from the discovery events of each hardware discovery agent.
        /// </summary>
        public void UnsubscribeFromDiscoveryEvents()
        {
            AvailableDiscoveredHardware.Clear();
            foreach (var (agent, handler) in _agentAndHandlers)
            {
                agent.UnsubscribeFromDiscoveryEvents();
                agent.DiscoveredHardware.CollectionChanged -= handler!;
            }
            // The agents are kept with no handler, so a later SubscribeToDiscoveryEvents
            // attaches to them again.
            foreach (var agent in _agentAndHandlers.Keys.ToList())
            {
                _agentAndHandlers[agent] = null;
            }
        }

        /// <summary>
        /// Gets the hardware identifier for the device at the specified system address.
        /// </summary>
        /// <param name="systemAddress">System address to inspect for hardware.</param>
        /// <param name="password">The system password</param>
        /// <param name="millisecondsToWait">The number of milliseconds to wait for a response from the hardware before timing out.</param>
        /// <param name="discoveryAgents">The list of hardware discovery agents to use when connecting.</param>
        /// <returns><see cref="HardwareAgentResults"/> of the information about the desired information.</returns>
        public Task<HardwareAgentResults> GetHardwareAtAddressAsync(string systemAddress, string password, int millisecondsToWait, IEnumerable<INetworkHardwareDiscovery> discoveryAgents)
            => GetHardwareAtAddressAsync(systemAddress, "admin", password, millisecondsToWait, discoveryAgents);

        /// <summary>
        /// An empty agent list falls back to every agent this model knows.
        /// </summary>
        internal async Task<HardwareAgentResults> GetHardwareAtAddressAsync(string systemAddress, string userName, string password, int millisecondsToWait, IEnumerable<INetworkHardwareDiscovery> discoveryAgents)
        {
            if (!discoveryAgents.Any())
            {
                discoveryAgents = _agentAndHandlers.Keys;
            }

            InvalidCredentialsRegistrationException? invalidCredentialsException = null;
            // ToList starts every agent's query at once, before any waiting.
            var verifyHardwareTasks = discoveryAgents.Select(discoveryAgent => GetHardwareForDiscoveryAgentAsync(discoveryAgent, systemAddress, userName, password)).ToList();

            // The timer task throws after the delay, so it can never count as a success. Reaching
            // it ends the loop.
            var timerTask = InitializeTimeoutAsync(millisecondsToWait);
            var errorMessages = new List<string>();
            var missingDrivers = new List<HardwareDriverPackageInfo>();
            AvailableHardwareInfo? nonAddableHardwareInfo = null;
            while (verifyHardwareTasks.Count > 0)
            {
                // Each round waits for the first of the remaining tasks or the timer. The first
                // success returns at once, and the other queries are left running.
                var completedTask = await Task.WhenAny(verifyHardwareTasks.Append(timerTask));
                if (completedTask.Status == TaskStatus.RanToCompletion)
                {
                    return completedTask.Result;
                }

                if (completedTask == timerTask)
                {
                    break;
                }

                // For a failed task, this records its message, the first invalid-credentials
                // error, any missing driver and the latest not-supported hardware. A cancelled
                // task has no exception and is simply dropped.
                var ex = completedTask.Exception?.InnerException;
                if (ex != null)
                {
                    if (!string.IsNullOrEmpty(ex.Message))
                    {
                        errorMessages.Add(ex.Message);
                    }
                    invalidCredentialsException ??= ex as InvalidCredentialsRegistrationException;
                    if (ex is AvailableHardwareNotFoundException notFoundException && notFoundException.MissingDriver != null)
                    {
                        missingDrivers.Add(notFoundException.MissingDriver);
                    }
                    if (ex is AvailableHardwareNotSupportedException notSupportedException)
                    {
                        nonAddableHardwareInfo = notSupportedException.HardwareInfo;
                    }
                }

                verifyHardwareTasks.Remove(completedTask);
            }
            // A credentials error outranks the collected results. It is thrown only after every
            // agent has failed or the timeout has passed.
            if (invalidCredentialsException != null)
            {
                throw invalidCredentialsException;
            }
            // nonAddableHardwareInfo is null unless some agent reported the hardware as not
            // supported.
            return new HardwareAgentResults(nonAddableHardwareInfo, errorMessages, missingDrivers);
        }

        private async Task<HardwareAgentResults> InitializeTimeoutAsync(int milliseconds)
        {
            await Task.Delay(milliseconds);
            // The message shows whole seconds by integer division, so 2500 ms reads as 2.
            throw new InvalidTargetRegistrationException(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_Timeout, milliseconds / 1000));
        }

        private async Task<HardwareAgentResults> GetHardwareForDiscoveryAgentAsync(INetworkHardwareDiscovery discoveryAgent, string systemAddress, string? userName, string? password)
        {
            // Yielding first means each agent's work starts asynchronously instead of running its
            // synchronous part inside the caller's Select.
            await Task.Yield();
            var hardwareInfo = await discoveryAgent.GetHardwareAtAddressAsync(systemAddress, userName!, password!);
            // An empty answer counts as a failure, letting another agent's answer win the race.
            if (!hardwareInfo.Any())
            {
                throw new AvailableHardwareNotFoundException();
            }
            return new HardwareAgentResults(discoveryAgent, hardwareInfo);
        }
    }
}
