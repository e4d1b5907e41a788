using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Data model for the AddHardwareDialog, found in SystemDesigner.
    /// </summary>
    internal class AddHardwareDialogModel
    {
        /// <summary>
        /// Maps each discovery agent to the CollectionChanged handler attached to its
        /// DiscoveredHardware. The value is null until SubscribeToDiscoveryEvents runs. Each
        /// handler is a new lambda, so the stored instance is the only way to detach it later.
        /// </summary>
        private readonly Dictionary<INetworkHardwareDiscovery, NotifyCollectionChangedEventHandler> _agentAndHandlers;

        /// <summary>
        /// Initializes a new instance of the <see cref="AddHardwareDialogModel"/> class.
        /// </summary>
        /// <param name="discoveryAgents">Discovery agents</param>
        /// <param name="remoteSystemsManager">A remote system manager.</param>
        /// <param name="discoveryManager">A discovery manager.</param>
        /// <param name="packageManagerUserInterface">A package manager</param>
        /// <param name="storeApiWrapper">A store wrapper.</param>
        public AddHardwareDialogModel(IEnumerable<INetworkHardwareDiscovery> discoveryAgents, IRemoteSystemsManager remoteSystemsManager, IDiscoveryManager discoveryManager, IPackageManagerUserInterface packageManagerUserInterface, StoreApiWrapper storeApiWrapper)
        {
            // discoveryAgents is enumerated twice, once for Count and once in the loop. A
            // duplicate agent makes Add throw.
            _agentAndHandlers = new Dictionary<INetworkHardwareDiscovery, NotifyCollectionChangedEventHandler>(discoveryAgents.Count());
            foreach (var agent in discoveryAgents)
            {
                _agentAndHandlers.Add(agent, null);
            }

            // The model listens from construction on, so AvailableDiscoveredHardware already holds
            // the current hardware or the NoneFound placeholder.
            SubscribeToDiscoveryEvents();

            if (discoveryManager != null)
            {
                // The constructor returns before these store queries finish. Entries appear in
                // MissingSystemDesignerSupportHardware later, one as each query completes.
                FindMissingSystemDesignerSupportHardwareAsync(discoveryManager, storeApiWrapper).IgnoreAwait();
            }

            PackageManagerUserInterface = packageManagerUserInterface;
            RemoteSystemsManager = remoteSystemsManager;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AddHardwareDialogModel"/> class.
        /// </summary>
        /// <param name="discoveryAgents">Discovery agents</param>
        /// <param name="remoteSystemsManager">A remote system manager.</param>
        internal AddHardwareDialogModel(IEnumerable<INetworkHardwareDiscovery> discoveryAgents, IRemoteSystemsManager remoteSystemsManager)
            : this(discoveryAgents, remoteSystemsManager, null, null, null)
        {
        }

        /// <summary>
        /// Runs one concurrent lookup for each unassociated resource on "localhost".
        /// </summary>
        private Task FindMissingSystemDesignerSupportHardwareAsync(IDiscoveryManager discoveryManager, StoreApiWrapper storeApiWrapper)
        {
            return Task.WhenAll(discoveryManager.GetUnassociatedResourceInfo("localhost")
                .Select(r => FindMissingSystemDesignerSupportHardwareAsync(r, storeApiWrapper))
                );
        }

        private async Task FindMissingSystemDesignerSupportHardwareAsync(AvailableHardwareInfo resourceInfo, StoreApiWrapper storeApiWrapper)
        {
            // The agent is null, so SupportsAdd and SupportsForget are false for these entries.
            var hardwareDetails = new HardwareDetails(resourceInfo, null);
            if (storeApiWrapper != null)
            {
                // With no store wrapper, StoreQueryResults stays null and InstallLinkText falls
                // back to the find-driver text.
                var storeQueryList = PackageManagementUtilities.GetHardwareSupportStrings(hardwareDetails.HardwareIdentifier);
                hardwareDetails.StoreQueryResults = await storeApiWrapper.QueryStoreItemAsync(storeQueryList);
            }

            // Entries are added in the order their queries complete, not in resource order.
            MissingSystemDesignerSupportHardware.Add(hardwareDetails);
        }

        public IPackageManagerUserInterface PackageManagerUserInterface { get; }

        /// <summary>
        /// Requires an instance built with a package manager. The constructor that takes only
        /// agents and a remote systems manager leaves PackageManagerUserInterface null.
        /// </summary>
        public Task InstallStoreItemAsync(HardwareDetails hardwareDetails)
        {
            return PackageManagerUserInterface.InstallStoreItemAsync(hardwareDetails.StoreQueryResults, CancellationToken.None);
        }

        /// <summary>
        /// Gets an <see cref="IRemoteSystemsManager"/> that can be used to search for remote targets.
        /// </summary>
        public IRemoteSystemsManager RemoteSystemsManager { get; }

        /// <summary>
        /// Gets the collection of Hardware that has been discovered.
        /// </summary>
        public ObservableCollection<HardwareDetails> AvailableDiscoveredHardware { get; } = new ObservableCollection<HardwareDetails>();

        /// <summary>
        /// Local hardware lacking support, filled asynchronously after construction. It stays empty
        /// when no discovery manager is given.
        /// </summary>
        public ObservableCollection<HardwareDetails> MissingSystemDesignerSupportHardware { get; } = new ObservableCollection<HardwareDetails>();

        /// <summary>
        /// Gets the collection of hardware that is added to the <see cref="AddHardwareDialog"/>.
        /// </summary>
        public IEnumerable<IProcess> NewlyAddedHardware { get; set; } = Enumerable.Empty<IProcess>();

        /// <summary>
        /// Mirrors one agent's DiscoveredHardware changes into the shared list. The agent tags the
        /// entries it adds.
        /// </summary>
        private void DiscoveredHardwareCollectionChanges(object sender, NotifyCollectionChangedEventArgs args, INetworkHardwareDiscovery agent)
        {
            switch (args.Action)
            {
                // A reset rebuilds from every agent, not only the sender, because all agents share
                // one list.
                case NotifyCollectionChangedAction.Reset:
                    AvailableDiscoveredHardware.Clear();
                    foreach (var discoveryAgent in _agentAndHandlers.Keys)
                    {
                        var items = discoveryAgent.DiscoveredHardware;
                        AvailableDiscoveredHardware.AddRange(items.Select(s => new HardwareDetails(s, discoveryAgent)));
                    }

                    AddNoneAvailablePlaceholderIfNeeded();
                    break;
                case NotifyCollectionChangedAction.Remove:
                case NotifyCollectionChangedAction.Add:
                case NotifyCollectionChangedAction.Replace:
                    // OldItems or NewItems is null for actions that don't carry them, for example
                    // Add has no OldItems. Empty arrays stand in for them.
                    var oldItems = (args.OldItems ?? new AvailableHardwareInfo[0]).Cast<AvailableHardwareInfo>();
                    var newItems = (args.NewItems ?? new AvailableHardwareInfo[0]).Cast<AvailableHardwareInfo>();
                    // The placeholder is removed first so it never sits beside real entries. It is
                    // re-added below if the list ends up empty.
                    AvailableDiscoveredHardware.Remove(HardwareDetails.NoneFound);
                    foreach (var item in oldItems)
                    {
                        // Removal matches on HardwareInfo equality, so an equal item listed under
                        // another agent is removed too.
                        AvailableDiscoveredHardware.RemoveWhere(discoveredSystem => discoveredSystem.HardwareInfo.Equals(item));
                    }

                    AvailableDiscoveredHardware.AddRange(newItems.Select(i => new HardwareDetails(i, agent)));
                    AddNoneAvailablePlaceholderIfNeeded();
                    break;
            }
        }

        /// <summary>
        /// Keeps the list non-empty so the dialog can show the NoneFound row.
        /// </summary>
        private void AddNoneAvailablePlaceholderIfNeeded()
        {
            if (!AvailableDiscoveredHardware.Any())
            {
                AvailableDiscoveredHardware.Add(HardwareDetails.NoneFound);
            }
        }

        /// <summary>
        /// Subscribes each discovery agent to discovery events and this object to changes of the agent's discovered hardware.
        /// </summary>
        public void SubscribeToDiscoveryEvents()
        {
            // Clears first so the current hardware is not listed twice.
            AvailableDiscoveredHardware.Clear();
            // ToList is needed because the loop writes to the dictionary. Assigning a value while
            // enumerating Keys throws InvalidOperationException.
            foreach (var agent in _agentAndHandlers.Keys.ToList())
            {
                agent.SubscribeToDiscoveryEvents();
                var observable = agent.DiscoveredHardware;
                // The closure captures the agent so changes from this collection are tagged with
                // the right agent.
                NotifyCollectionChangedEventHandler handler = (s, a) => DiscoveredHardwareCollectionChanges(s, a, agent);
                _agentAndHandlers[agent] = handler;
                observable.CollectionChanged += handler;
                AvailableDiscoveredHardware.AddRange(observable.Select(s => new HardwareDetails(s, agent)));
            }

            AddNoneAvailablePlaceholderIfNeeded();
        }

        /// <summary>
        /// Unsubscribes each discovery agent from discovery events and this object from changes of the agent's discovered hardware.
        /// </summary>
        public void UnsubscribeFromDiscoveryEvents()
        {
            // No placeholder is added here, so the list stays empty until the next subscribe.
            AvailableDiscoveredHardware.Clear();
            foreach (var kvp in _agentAndHandlers)
            {
                var agent = kvp.Key;
                var handler = kvp.Value;
                agent.UnsubscribeFromDiscoveryEvents();
                // Detaches the same delegate instance that SubscribeToDiscoveryEvents stored.
                agent.DiscoveredHardware.CollectionChanged -= handler;
            }
        }

        /// <summary>
        /// Gets the hardware at the given <paramref name="systemAddress"/>.
        /// </summary>
        /// <param name="systemAddress">System address to query the hardware on.</param>
        /// <param name="userName">User name to access the host. May be an empty string.</param>
        /// <param name="password">Password to authenticate. May be an empty string.</param>
        /// <param name="millisecondsToWait">How long to wait before declaring the query timed out.</param>
        /// <returns>
        /// The discovery agent and hardware found.
        /// </returns>
        /// <exception cref="CommunicationException">
        /// If a communication error occurs while connecting to the host.
        /// </exception>
        /// <exception cref="AvailableHardwareNotFoundException">
        /// Hardware is not present at the given address.
        /// </exception>
        /// <exception cref="UnauthorizedAccessException">
        /// The target system at the given address requires valid credentials to identify it or access its hardware.
        /// </exception>
        /// <exception cref="InvalidTargetRegistrationException">
        /// A time out occured while identifying the given target or accessing its hardware.
        /// </exception>
        public Task<HardwareAgentPair> GetHardwareAtAddressAsync(string systemAddress, string userName, string password, int millisecondsToWait)
        {
            var agents = _agentAndHandlers.Keys;
            return GetHardwareAtAddressAsync(systemAddress, userName, password, millisecondsToWait, agents);
        }

        /// <summary>
        /// Gets the hardware at the given <paramref name="systemAddress"/>.
        /// </summary>
        /// <param name="systemAddress">System address to query the hardware on.</param>
        /// <param name="userName">User name to access the host. May be an empty string.</param>
        /// <param name="password">Password to authenticate. May be an empty string.</param>
        /// <param name="millisecondsToWait">How long to wait before declaring the query timed out.</param>
        /// <param name="discoveryAgents">The collection of discovery agents used to search for resources.</param>
        /// <returns>
        /// The discovery agent and hardware found.
        /// </returns>
        /// <exception cref="CommunicationException">
        /// If a communication error occurs while connecting to the host.
        /// </exception>
        /// <exception cref="AvailableHardwareNotFoundException">
        /// Hardware is not present at the given address.
        /// </exception>
        /// <exception cref="UnauthorizedAccessException">
        /// The target system at the given address requires valid credentials to identify it or access its hardware.
        /// </exception>
        /// <exception cref="InvalidTargetRegistrationException">
        /// A time out occured while identifying the given target or accessing its hardware.
        /// </exception>
        public async Task<HardwareAgentPair> GetHardwareAtAddressAsync(string systemAddress, string userName, string password, int millisecondsToWait, IEnumerable<INetworkHardwareDiscovery> discoveryAgents)
        {
            // Holds the first task to finish without success, whether an agent or the timer. Its
            // exception is the one rethrown.
            Task<HardwareAgentPair> firstFailedTask = null;
            // Agents are queried concurrently. ToList starts each task once and lets finished ones
            // be removed.
            var verifyHardwareTasks = discoveryAgents.Select(discoveryAgent => GetHardwareForDiscoveryAgentAsync(discoveryAgent, systemAddress, userName, password)).ToList();
            // This task always faults after the delay, so it can race the agent tasks in WhenAny.
            var timerTask = InitializeTimeoutAsync(millisecondsToWait);

            // If every agent fails before the delay ends, the loop exits with the first agent's
            // failure and does not wait for the timer.
            while (verifyHardwareTasks.Count > 0)
            {
                // The timer is appended on each pass but is never in the list itself, so only the
                // break below ends on it.
                var hardwareVerificationTask = await Task.WhenAny(verifyHardwareTasks.Append(timerTask));
                // The first success wins. Agent tasks still running are left running, and their
                // results are dropped.
                if (hardwareVerificationTask.Status == TaskStatus.RanToCompletion)
                {
                    // If a task completed successfully, return its results
                    return hardwareVerificationTask.Result;
                }

                if (firstFailedTask == null)
                {
                    firstFailedTask = hardwareVerificationTask;
                }

                // An agent failure that came before the timeout takes precedence over the timeout
                // exception.
                if (hardwareVerificationTask == timerTask)
                {
                    // If it's our timer, everything is finished
                    break;
                }

                // Get rid of that task, we don't need to wait for it anymore
                verifyHardwareTasks.Remove(hardwareVerificationTask);
            }

            // We failed, return the first exception some discovery agent threw.
            return await firstFailedTask;
        }

        private async Task<HardwareAgentPair> InitializeTimeoutAsync(int milliseconds)
        {
            await Task.Delay(milliseconds);
            // The message reports the wait given, for example 5000 for a 5000 ms timeout.
            throw new InvalidTargetRegistrationException(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_Timeout, milliseconds));
        }

        private async Task<HardwareAgentPair> GetHardwareForDiscoveryAgentAsync(INetworkHardwareDiscovery discoveryAgent, string systemAddress, string userName, string password)
        {
            var hardware = await discoveryAgent.GetHardwareAtAddressAsync(systemAddress, userName, password);

            // An empty result counts as a failure, so another agent or the timer can still decide
            // the outcome.
            if (!hardware.Any())
            {
                throw new AvailableHardwareNotFoundException();
            }

            return new HardwareAgentPair(discoveryAgent, hardware);
        }
    }
}
