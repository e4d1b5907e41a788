using Foundation;
using JetBrains.Annotations;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SystemManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.Composition;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.SystemManagement
{
    /// <summary>
    /// Factory that can create back ends for remote systems.
    /// </summary>
    [Export(typeof(IDiscoveryBackEndFactory))]
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class RemoteDiscoveryBackEndFactory : Disposable, IDiscoveryBackEndFactory
    {
        /// <summary>
        /// Keeps each back end paired with its init task, so success can be checked per back end
        /// after WhenAll throws.
        /// </summary>
        private struct BackEndInitTask
        {
            public IRemoteDiscoveryBackEnd BackEnd { get; set; }

            public Task Task { get; set; }
        }

        private readonly ICompositionHost _host;
        private readonly IRemoteSystemsManager _remoteSystemsManager;
        /// <summary>
        /// Stays null until Initialize runs, and the registration paths dereference it, so
        /// Initialize must come first.
        /// </summary>
        private IDiscoveryBackEndManager _backEndManager;

        [ImportingConstructor]
        public RemoteDiscoveryBackEndFactory(ICompositionHost host, IRemoteSystemsManager remoteSystemsManager)
        {
            _host = host;
            _remoteSystemsManager = remoteSystemsManager;
        }

        public void Initialize(IDiscoveryBackEndManager manager)
        {
            _backEndManager = manager;
            // Runs without being awaited, so Initialize returns before remote systems are set up,
            // and any failure is not seen by the caller.
            AsyncHelpers.IgnoreAwait(InitializeRemoteAsync());
        }


        /// <summary>
        /// Determines if the remote systems manager is initialized, and if so, registers back ends for
        /// each remote system that is connected.
        /// </summary>
        private async Task InitializeRemoteAsync()
        {
            var result = await _remoteSystemsManager.InitializeIfNeededAsync();

            // In some application configurations, the remote systems manager will not be initialized
            // (i.e in design environment) in which case there is nothing to do
            if (result == RemoteSystemsManagerState.Initialized)
            {
                // The handler is attached before the first import, so systems added while that
                // import is running still raise events.
                _remoteSystemsManager.RemoteSystems.CollectionChanged += RemoteSystems_CollectionChanged;
                await ImportBackEndsForSystemsAsync(_remoteSystemsManager.RemoteSystems);
            }
        }

        protected override void DisposeManagedResources()
        {
            // RemoteSystems can be null when remote initialization never completed, and in that
            // case the handler was never attached.
            if (_remoteSystemsManager.RemoteSystems != null)
            {
                _remoteSystemsManager.RemoteSystems.CollectionChanged -= RemoteSystems_CollectionChanged;
            }

            base.DisposeManagedResources();
        }

        private void RemoteSystems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Events can still arrive during shutdown, and resolving exports from a disposed host
            // would fail.
            if (_host.IsDisposed)
            {
                return;
            }

            var newSystems = (e.NewItems?.Cast<IRemoteSystem>()) ?? Enumerable.Empty<IRemoteSystem>();
            var oldSystems = (e.OldItems?.Cast<IRemoteSystem>()) ?? Enumerable.Empty<IRemoteSystem>();

            // Only act on connections that are actually new, not adding disconnected systems from discovery
            var systemsAdded = newSystems.Where(x => x.IsConnected() && !IsConnectedInCollection(x, oldSystems));
            // A system that is replaced by a connected entry with the same ID counts as neither
            // removed nor added, so reconnect churn is ignored.
            var systemsRemoved = oldSystems.Where(x => x.IsConnected() && !IsConnectedInCollection(x, newSystems));

            // Import and unregister run concurrently and their order is not guaranteed, so the
            // same ID can be processed by both in one change.
            AsyncHelpers.IgnoreAwait(ImportBackEndsForSystemsAsync(systemsAdded));
            AsyncHelpers.IgnoreAwait(UnregisterBackEndsForSystemsAsync(systemsRemoved));
        }

        /// <summary>
        /// Returns true if the system is in the other collection and is connected.
        /// </summary>
        private static bool IsConnectedInCollection(IRemoteSystem system, IEnumerable<IRemoteSystem> otherCollection)
        {
            // Systems are matched by PersistentSystemId, not by reference, because the collection
            // may hold different objects for the same system.
            return otherCollection.Any(x => x.IsConnected() && x.PersistentSystemId == system.PersistentSystemId);
        }

        /// <summary>
        /// Looks for back end factories for remote systems. For each back end factory it tries to
        /// find the first remote system that we can communicate with to initialize back end discovery,
        /// and registers that back end with the back end container.
        /// If we can't communicate with any of the remote systems, then nothing gets registered for
        /// that back end factory.
        /// </summary>
        private async Task ImportBackEndsForSystemsAsync(IEnumerable<IRemoteSystem> remoteSystems)
        {
            if (!remoteSystems.Any())
            {
                return;
            }

            // Only IPv4 addresses are collected, so a system that has only IPv6 addresses is
            // compared against an empty local list.
            var localAddresses = FindLocalNetworkAddresses().ToList();

            // Systems whose only addresses are reserved or belong to this machine are skipped,
            // which avoids treating the local computer as a remote target.
            var systemsToIntialize = remoteSystems.Where(s => s.IsConnected() && HasValidRemoteAddress(s, localAddresses)).ToList();

            var allInitTasks = new List<BackEndInitTask>();

            // NOTE: For simplicity, maintain the pattern here of initializing back ends one system at a time rather than using WhenAny.
            // The loop here should be relatively short during discovery initialization - just the # of RT targets. Once initialized, this
            // code shouldn't run again unless something is unplugged or power cycled.
            // The rest of this method is expensive, so if the RT target isn't reachable, just bail immediately.
            foreach (var sys in systemsToIntialize)
            {
                var systemInitTasks = new List<BackEndInitTask>();

                // Initialize all our known back ends for remote systems in parallel.
                try
                {
                    // Non-shared exports give each system its own back end instances, so back ends
                    // for different systems do not share state.
                    foreach (var backEnd in _host.GetNonSharedExportedValues<IRemoteDiscoveryBackEnd>())
                    {
                        var initTask = backEnd.InitializeAsync(sys);
                        systemInitTasks.Add(new BackEndInitTask { BackEnd = backEnd, Task = initTask });
                    }

                    // WhenAll throws only the first fault, but every task has finished by then, so
                    // each status can still be read afterwards.
                    await Task.WhenAll(systemInitTasks.Select(x => x.Task));
                }
                catch (RemoteInitializationException) // If the RT target is unreachable, we have seen various
                // exceptions, including all of the following, and this one
                // NationalInstruments.Core.CommunicationTimeoutException.
                // This occurs when an Ethernet to USB adapter with too many
                // targets attached gets unplugged.
                // Just catching this exception seems to suffice, because other
                // exceptions are caught inside the back ends, and we scan later
                // to make sure the initialization worked for any subset of them.
                // It's also possible for RT targets to become unreachable while
                // debugging directly on them in SD, which leads to the same exception.
                {
                }

                // We want to check each back end task, not just the first exception, because RT dependent
                // back ends may be initialized along with non RT back ends, and we don't want the 
                // failure to initialize an RT back end to prevent us from registering back ends that
                // have successfully initialized
                allInitTasks.AddRange(systemInitTasks);
            }

            // Register all back ends that initialized successfully.
            IEnumerable<IRemoteDiscoveryBackEnd> backEndsToRegister = allInitTasks.Where(x =>
                x.Task.Status == TaskStatus.RanToCompletion).Select(x => x.BackEnd);

            // Faulted or canceled back ends are left out, so one failure never blocks the back
            // ends that succeeded.
            await RegisterBackEndsAsync(backEndsToRegister);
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
            return address.Equals(IPAddress.Any) || address.Equals(IPAddress.Loopback) || address.Equals(IPAddress.None);
        }

        private async Task RegisterBackEndsAsync(IEnumerable<IRemoteDiscoveryBackEnd> backEnds)
        {
            if (!backEnds.Any())
            {
                return;
            }

            // Registration changes state that the UI uses, so it is moved to the UI thread first.
            await NationalInstruments.Core.ActivityHelpers.ContinueOnUI(_host, nameof(RegisterBackEndsAsync));
            // Back ends are registered in groups, one call for each persistent system ID.
            foreach (var group in backEnds.GroupBy(x => x.PersistentSystemId))
            {
                _backEndManager.RegisterBackEnds(group);
            }
        }

        private async Task UnregisterBackEndsForSystemsAsync(IEnumerable<IRemoteSystem> remoteSystems)
        {
            if (!remoteSystems.Any())
            {
                return;
            }

            await NationalInstruments.Core.ActivityHelpers.ContinueOnUI(_host, nameof(UnregisterBackEndsForSystemsAsync));
            foreach (var system in remoteSystems)
            {
                // Unregistering is by system ID, so it removes every back end that was registered
                // for that system.
                this._backEndManager.UnregisterBackEnds(system.PersistentSystemId);
            }
        }
    }
}
