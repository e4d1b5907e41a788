/*
 * Exported through MEF as one shared INetworkHardwareDiscovery that exposes registerable remote
 * systems and adds them to the local system. While subscribed, DiscoveredHardware mirrors the
 * manager's RemoteSystems collection, filtered to systems that need a connection and have valid
 * vendor and product names. Adding hardware registers each unconnected system, then waits until
 * the discovery catalog reports a controller process for every one. The catalog lookup by
 * PersistentSystemId links registration to results. The remote systems manager is optional, and
 * the subscribe methods do nothing without it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemManagement
{
    [Export(typeof(INetworkHardwareDiscovery))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class RemoteSystemsDiscoveryAgent : INetworkHardwareDiscovery
    {
        /// <summary>
        /// Null when no manager is exported, because of AllowDefault on the import.
        /// </summary>
        private readonly IRemoteSystemsManager _remoteSystemsManager;
        private readonly IDiscoveryCatalog _discoveryCatalog;

        /// <summary>
        /// Filled only with AvailableRemoteSystemInfo instances, which the cast in
        /// RemoteSystemsCollectionChanged relies on.
        /// </summary>
        public ObservableCollection<AvailableHardwareInfo> DiscoveredHardware { get; } = new ObservableCollection<AvailableHardwareInfo>();

        [ImportingConstructor]
        public RemoteSystemsDiscoveryAgent(
            [Import(AllowDefault = true)] IRemoteSystemsManager remoteSystemsManager,
            IDiscoveryCatalog discoveryCatalog)
        {
            _remoteSystemsManager = remoteSystemsManager;
            _discoveryCatalog = discoveryCatalog;
        }

        private IProcess FindDiscoveredContent(IRemoteSystem remoteSystem)
        {
            // Gives null when the catalog has no controller for the id or the controller is not an
            // IProcess.
            return _discoveryCatalog.GetControllerOfSystem(remoteSystem.PersistentSystemId) as IProcess;
        }

        public async Task<IEnumerable<AvailableHardwareInfo>> GetHardwareAtAddressAsync(string systemAddress, string userName, string password)
        {
            if (_remoteSystemsManager == null)
            {
                // This should never really happen, but let's check anyway in case something changes
                // so that the dependency is no longer marked as AllowDefault.
                throw new AvailableHardwareNotFoundException(LocalizedStrings.AddHardwareDialog_SkylineNotInstalled);
            }

            // The ping yields a single system, so the result is a one-element sequence.
            IRemoteSystem remoteSystem = await _remoteSystemsManager.PingSystemAsync(systemAddress, userName, password);
            return new AvailableRemoteSystemInfo(remoteSystem).ToEnumerable();
        }

        public async Task<IEnumerable<IProcess>> AddHardwareToSystemAsync(string persistentSystemId, IEnumerable<AvailableHardwareInfo> hardware, string userName, string password)
        {
            // Cast throws if any item is not an AvailableRemoteSystemInfo. This query is lazy and
            // is enumerated by both filters below.
            var remoteSystems = hardware.Cast<AvailableRemoteSystemInfo>().Select(i => i.RemoteSystem).WhereNotNull();

            // Only NotConnected or NotApplicable systems get registered; this list is later shrunk
            // by the handler as systems appear in the catalog.
            var remoteSystemsToBeAdded =
                remoteSystems
                    .Where(s => s.ConnectionState == RemoteSystemConnectionState.NotConnected || 
                                s.ConnectionState == RemoteSystemConnectionState.NotApplicable)
                    .ToList();

            // Connected systems are returned only if the catalog already holds their controller;
            // others are dropped silently.
            var alreadyAddedContents =
                remoteSystems
                    .Where(s => s.IsConnected())
                    .Select(FindDiscoveredContent)
                    .WhereNotNull()
                    .ToList();
            
            // Without this return, the task below would never complete, because nothing would be
            // registered to trigger the handler.
            if (!remoteSystemsToBeAdded.Any())
            {
                // There aren't any systems to be registered and all of them already existed in the discovery catalog.
                return alreadyAddedContents;
            }

            var getHardwareContentTask = new TaskCompletionSource<bool>();
            var results = new List<IProcess>();
            // After each catalog batch, every pending system whose controller now exists moves
            // into results. For example, pending A and B: the first batch finds A, leaving B, and
            // a later batch finds B, which empties the list and completes the task. TrySetResult
            // tolerates further batches after completion.
            EventHandler<BatchHardwareUpdateEventArgs> handleHardwareAdded = (sender, args) =>
                {
                    remoteSystemsToBeAdded.RemoveAll(s =>
                    {
                        var discoveredContent = FindDiscoveredContent(s);
                        if (discoveredContent != null)
                        {
                            results.Add(discoveredContent);
                            return true;
                        }
                        return false;
                    });
                    
                    if (remoteSystemsToBeAdded.Count == 0)
                    {
                        getHardwareContentTask.TrySetResult(true);
                    }
                };

            // Subscribing before registration ensures batches raised while registration is still
            // running are observed.
            _discoveryCatalog.BatchHardwareUpdatesCompleted += handleHardwareAdded;
            try
            {
                // Register each remote system.
                await Task.WhenAll(
                     remoteSystemsToBeAdded
                        .Select(s => _remoteSystemsManager.RegisterSystemAsync(s, userName, password, null, (a, b) => AsyncHelpers.TrueCompletedTask))
                        .ToList());

                // Waits with no timeout. If a registered system never appears in the catalog, this
                // await never finishes and the handler stays subscribed. If a registration throws,
                // the handler is removed before the exception propagates.
                await getHardwareContentTask.Task;
            }
            finally
            {
                _discoveryCatalog.BatchHardwareUpdatesCompleted -= handleHardwareAdded;
            }

            // Newly registered controllers come first, followed by those already in the catalog.
            return results.Concat(alreadyAddedContents);
        }

        public void SubscribeToDiscoveryEvents()
        {
            if (_remoteSystemsManager != null)
            {
                ObservableCollection<IRemoteSystem> remoteSystems = _remoteSystemsManager.RemoteSystems;
                // Current systems are seeded before the handler is attached; only later changes
                // arrive through CollectionChanged.
                DiscoveredHardware.AddRange(FilterConnectionRequiredSystems(remoteSystems));
                remoteSystems.CollectionChanged += RemoteSystemsCollectionChanged;
            }
        }

        public void UnsubscribeFromDiscoveryEvents()
        {
            if (_remoteSystemsManager != null)
            {
                _remoteSystemsManager.RemoteSystems.CollectionChanged -= RemoteSystemsCollectionChanged;
                // Clearing here means a later subscribe reseeds from scratch without duplicating
                // earlier entries.
                DiscoveredHardware.Clear();
            }
        }

        private void RemoteSystemsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs args)
        {
            switch(args.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    // Reset only clears; the remaining systems are not re-added.
                    DiscoveredHardware.Clear();
                    break;

                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    // OldItems is null for Add and NewItems is null for Remove, so empty arrays
                    // let one path serve all three actions. Move falls outside the switch and
                    // changes nothing.
                    var oldItems = ((args.OldItems ?? new IRemoteSystem[0] ).Cast<IRemoteSystem>());
                    var newItems = ((args.NewItems ?? new IRemoteSystem[0]).Cast<IRemoteSystem>());

                    foreach (var oldItem in oldItems)
                    {
                        var oldItemId = oldItem.PersistentSystemId;
                        // Removal matches by PersistentSystemId rather than by reference,
                        // consistent with the wrapper's equality.
                        DiscoveredHardware.RemoveWhere(hw => ((AvailableRemoteSystemInfo)hw).PersistentSystemId == oldItemId);
                    }

                    // New items pass the same filter used when seeding.
                    DiscoveredHardware.AddRange(FilterConnectionRequiredSystems(newItems));
                    break;
            }
        }

        public bool CanForgetHardware(AvailableHardwareInfo hardware)
        {
            IRemoteSystem remoteSystem = GetRemoteSystemFromHardwareInfo(hardware);

            if (remoteSystem == null)
            {
                return false;
            }

            // Only NotConnected systems can be forgotten.
            return IsForgettableSystem(remoteSystem);
        }

        public Task ForgetHardwareAsync(AvailableHardwareInfo hardware)
        {
            IRemoteSystem remoteSystem = GetRemoteSystemFromHardwareInfo(hardware);

            if(remoteSystem != null)
            {
                return _remoteSystemsManager.UnregisterSystemAsync(remoteSystem);
            }

            // Hardware that is not a remote system is ignored, and a completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        private IRemoteSystem GetRemoteSystemFromHardwareInfo(AvailableHardwareInfo hardwareInfo)
        {
            return (hardwareInfo as AvailableRemoteSystemInfo)?.RemoteSystem;
        }

        private bool IsAvailableSystem(IRemoteSystem system)
        {
            // Any state other than being registered to this system counts as available.
            return (system.RegistrationState != RegistrationState.RegisteredToCurrentSystem);
        }

        private bool IsForgettableSystem(IRemoteSystem system)
        {
            return (system.ConnectionState == RemoteSystemConnectionState.NotConnected);
        }

        private bool IsConnectionRequired(IRemoteSystem system)
        {
            // This also admits systems registered here but currently NotConnected, so they stay
            // listed and can be forgotten.
            return IsAvailableSystem(system) || IsForgettableSystem(system);
        }

        /// <summary>
        /// Get the info of RemoteSystems in <paramref name="remoteSystems"/> that can be added to the local system.
        /// </summary>
        private IEnumerable<AvailableHardwareInfo> FilterConnectionRequiredSystems(IEnumerable<IRemoteSystem> remoteSystems)
        {
            // The identifier check prevents wrappers whose HardwareIdentifier would be built from
            // invalid vendor or product names.
            return remoteSystems.Where(s => IsConnectionRequired(s) && (AvailableRemoteSystemInfo.SystemHasHardwareIdentifier(s)))
                                .Select(s => new AvailableRemoteSystemInfo(s));
        }

        public bool SupportsAddToRemoteSystems => false;
    }
}
