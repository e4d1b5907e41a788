/*
 * Imports remote discovery back ends into a discovery back-end manager for each connected remote
 * system and keeps that set in step with the remote systems collection. Initialize stores the
 * manager and starts, without awaiting, a sequence that waits for the remote systems manager,
 * hooks a pre-unregistration callback and the collection-changed event, and then imports back ends
 * for the systems already present. Importing keeps connected systems with at least one usable
 * address, creates new back-end instances per system, initializes them in parallel, and registers
 * on the UI thread only those whose initialization completed. Disposal unhooks both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;
using Foundation;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemManagement;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Represents a class responsible for importing IRemoteDiscoveryBackEnds into the SystemManager.DiscoveryService's backEndManager
    /// </summary>
    [PreserveAttribute(AllMembers = true)]
    [Export(typeof(IDiscoveryBackEndFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class RemoteDiscoveryBackEndFactory : Disposable, IDiscoveryBackEndFactory
    {
        #region Fields

        private readonly ICompositionHost _host;
        private readonly IRemoteSystemsManager _remoteSystemsManager;
        /// <summary>
        /// Stays null until Initialize runs, so the event handler and the pre-unregistration
        /// callback rely on Initialize having been called first.
        /// </summary>
        private IDiscoveryBackEndManager _backEndManager;

        #endregion

        #region Constructor

        [ImportingConstructor]
        public RemoteDiscoveryBackEndFactory(ICompositionHost host, IRemoteSystemsManager remoteSystemsManager)
        {
            _host = host;
            _remoteSystemsManager = remoteSystemsManager;
        }

        #endregion

        /// <summary>
        /// Perform post-construction initialization on the factory
        /// </summary>
        public void Initialize(IDiscoveryBackEndManager manager)
        {
            _backEndManager = manager;
            // Initialize returns before any back end is registered; importing continues in the
            // background.
            InitializeRemoteAsync().IgnoreAwait();
        }

        #region Private Methods

        private async Task InitializeRemoteAsync()
        {
            // Must finish before RemoteSystems is read or subscribed to.
            await _remoteSystemsManager.InitializeIfNeededAsync();

            ((IRemoteSystemsManagerNotification)_remoteSystemsManager).AddPreUnregistrationCallback(WaitForOutstandingWorkAsync);
            _remoteSystemsManager.RemoteSystems.CollectionChanged += RemoteSystems_CollectionChanged;
            // ToList takes a snapshot of the current systems, and later changes reach this class
            // only through the collection-changed handler.
            await ImportBackEndsForSystemsAsync(_remoteSystemsManager.RemoteSystems.ToList());
        }

        protected override void DisposeManagedResources()
        {
            // Both subscriptions are removed only when the collection exists.
            if (_remoteSystemsManager.RemoteSystems is not null)
            {
                ((IRemoteSystemsManagerNotification)_remoteSystemsManager).RemovePreUnregistrationCallback(WaitForOutstandingWorkAsync);
                _remoteSystemsManager.RemoteSystems.CollectionChanged -= RemoteSystems_CollectionChanged;
            }
            base.DisposeManagedResources();
        }

        /// <summary>
        /// Returning the manager's task lets the remote systems manager wait for work on the back
        /// ends of this system's persistent ID before it unregisters the system.
        /// </summary>
        private Task WaitForOutstandingWorkAsync(IRemoteSystem system)
        {
            return _backEndManager.PreUnregisterBackEndsAsync(system.PersistentSystemId);
        }

        private void RemoteSystems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Once the host is disposed, changes are ignored, so nothing is imported or
            // unregistered.
            if (_host.IsDisposed)
            {
                return;
            }
            // Add events carry only new items and Remove events only old items; a missing list
            // becomes empty so both queries still run.
            var newSystems = (e.NewItems?.Cast<IRemoteSystem>()) ?? Enumerable.Empty<IRemoteSystem>();
            var oldSystems = (e.OldItems?.Cast<IRemoteSystem>()) ?? Enumerable.Empty<IRemoteSystem>();

            // For a Replace where the old item with ID X is disconnected and the new item X is
            // connected, X is imported; if both are connected, X is neither imported nor
            // unregistered.
            var systemsToInitialize = newSystems.Where(x => x.IsConnected() && !IsConnectedInCollection(x, oldSystems));
            var systemsToUnregister = oldSystems.Where(x => x.IsConnected() && !IsConnectedInCollection(x, newSystems));

            ImportBackEndsForSystemsAsync(systemsToInitialize).IgnoreAwait();
            UnregisterBackEndsForSystemsAsync(systemsToUnregister).IgnoreAwait();
        }

        private static bool IsConnectedInCollection(IRemoteSystem system, IEnumerable<IRemoteSystem> otherCollection)
        {
            // When no item has the same ID, FirstOrDefault gives null, and IsConnected returns
            // false for null.
            return otherCollection.FirstOrDefault(x => x.PersistentSystemId == system.PersistentSystemId).IsConnected();
        }

        private async Task ImportBackEndsForSystemsAsync(IEnumerable<IRemoteSystem> remoteSystems)
        {
            if (!remoteSystems.Any())
            {
                return;
            }

            // Only the IPv4 unicast addresses of this machine's interfaces are gathered.
            var localAddresses = FindLocalNetworkAddresses().ToList();

            var validSystems = remoteSystems.Where(s => s.IsConnected() && HasValidRemoteAddress(s, localAddresses)).ToList();

            var allInitializationTasks = new List<BackEndInitializationTask>();
            foreach (var system in validSystems)
            {
                var systemInitializationTasks = new List<BackEndInitializationTask>();
                try
                {
                    // Non-shared exports give each system its own back-end instances.
                    var backEnds = _host.GetNonSharedExportedValues<IRemoteDiscoveryBackEnd>();
                    foreach (var backEnd in backEnds)
                    {
                        var initTask = backEnd.InitializeAsync(system);
                        systemInitializationTasks.Add(new BackEndInitializationTask() { BackEnd = backEnd, Task = initTask });
                    }

                    // This will throw if any of the tasks throws.
                    await Task.WhenAll(systemInitializationTasks.Select(x => x.Task));
                }
                catch (RemoteInitializationException)
                {
                }

                // WhenAll throws only after every task has finished, so statuses are final here
                // and back ends that succeeded are still registered even when another back end for
                // the same system failed.
                allInitializationTasks.AddRange(systemInitializationTasks);
            }

            // Any tasks that ran to completion correspond to back ends that were successfully initialized.
            var initializedBackEnds = allInitializationTasks.Where(x => x.Task.Status == TaskStatus.RanToCompletion).Select(x => x.BackEnd);

            await RegisterBackEndsAsync(initializedBackEnds);
        }

        private IEnumerable<IPAddress> FindLocalNetworkAddresses()
        {
            return NetworkInterface.GetAllNetworkInterfaces()
                .SelectMany(adapter => adapter.GetIPProperties().UnicastAddresses)
                .Where(info => info.Address.AddressFamily == AddressFamily.InterNetwork)
                .Select(info => info.Address);
        }

        private static bool HasValidRemoteAddress(IRemoteSystem remoteSystem, IReadOnlyCollection<IPAddress> localAddresses)
        {
            return remoteSystem.IPAddresses.Any(a => !IsReservedAddress(a) && !localAddresses.Contains(a));
        }

        private static bool IsReservedAddress(IPAddress address)
        {
            return address.Equals(IPAddress.Any) ||
                   address.Equals(IPAddress.Loopback) ||
                   address.Equals(IPAddress.None);
        }

        private async Task RegisterBackEndsAsync(IEnumerable<IRemoteDiscoveryBackEnd> backEnds)
        {
            if (backEnds.Any())
            {
                // The manager is used only after switching to the UI thread.
                await _host.ContinueOnUI(nameof(RegisterBackEndsAsync));
                // Grouping by persistent ID means each RegisterBackEnds call receives the back
                // ends of one system.
                foreach (var group in backEnds.GroupBy(x => x.PersistentSystemId))
                {
                    _backEndManager.RegisterBackEnds(group);
                }
            }
        }

        private async Task UnregisterBackEndsForSystemsAsync(IEnumerable<IRemoteSystem> remoteSystems)
        {
            if (remoteSystems.Any())
            {
                // Unregistration also switches to the UI thread before it calls the manager.
                await _host.ContinueOnUI(nameof(UnregisterBackEndsForSystemsAsync));
                foreach (var system in remoteSystems)
                {
                    _backEndManager.UnregisterBackEnds(system.PersistentSystemId);
                }
            }
        }

        /// <summary>
        /// Pairs each back end with its initialization task so the task status can later select
        /// which back ends to register.
        /// </summary>
        private struct BackEndInitializationTask
        {
            public IRemoteDiscoveryBackEnd BackEnd { get; set; }
            public Task Task { get; set; }
        }

        #endregion

    }
}
