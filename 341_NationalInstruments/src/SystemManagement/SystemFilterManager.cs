using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Class that provides shared management for the filter option state in the deployment and discovery panes.
    /// </summary>
    /// <remarks>Also provides the UI with the available filter options.</remarks>
    internal sealed class SystemFilterManager : ISystemFilterManager
    {
        private readonly IDiscoveryCatalog _discoveryCatalog;
        private readonly IRemoteSystemsManager _remoteSystemsManager;
        private SystemFilterOption _selectedSystemFilter;

        private readonly SystemFilterOption _localPlaceholder = new SystemFilterOption
        {
            Id = "localhost",
            Hostname = "localhost",
        };

        private readonly object _lock = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemFilterManager"/> class.
        /// </summary>
        /// <param name="discoveryCatalog">Discovery catalog used to find hardware in order to represent local system.</param>
        /// <param name="remoteSystemsManager">System used to retrieve the other available remote systems.</param>
        public SystemFilterManager(IDiscoveryCatalog discoveryCatalog, IRemoteSystemsManager remoteSystemsManager)
        {
            _discoveryCatalog = discoveryCatalog;
            _remoteSystemsManager = remoteSystemsManager;

            // The filter list has to be filled before the local system is looked up. Otherwise
            // GetLocalSystem would search an empty collection and the initial selection would be
            // null.
            UpdateAvailableSystemFilters();
            _selectedSystemFilter = this.GetLocalSystem();

            // Both dependencies may be null. A null catalog leaves the local entry as the
            // placeholder, and a null remote manager gives no remote entries. Event hookup is
            // skipped in either case, and OnDetaching repeats the same null checks.
            if (discoveryCatalog is not null)
            {
                _discoveryCatalog.BatchHardwareUpdatesCompleted += OnBatchHardwareUpdatesCompleted;
            }

            if (remoteSystemsManager is not null)
            {
                _remoteSystemsManager.RemoteSystems.CollectionChanged += OnRemoteSystemsCollectionChanged;
            }
        }

        public ObservableCollection<SystemFilterOption> AvailableSystemFilters { get; } = [];

        /// <summary>
        /// Called when the object should release resources that it is holding.
        /// </summary>
        public void OnDetaching()
        {
            if (_discoveryCatalog is not null)
            {
                _discoveryCatalog.BatchHardwareUpdatesCompleted -= OnBatchHardwareUpdatesCompleted;
            }

            if (_remoteSystemsManager is not null)
            {
                _remoteSystemsManager.RemoteSystems.CollectionChanged -= OnRemoteSystemsCollectionChanged;
            }
        }

        /// <summary>
        /// Event raised when the <see cref="SelectedSystemFilter"/> has changed.
        /// </summary>
        /// <remarks>
        /// Event handlers cannot cancel the event.
        /// </remarks>
        public event EventHandler<SystemFilterChangedEventArgs> SelectedSystemFilterChanged;

        /// <summary>
        /// Queries whether a given system is selected.
        /// </summary>
        public bool IsSystemSelected(string systemId) => SelectedSystemFilter.Id == systemId;

        /// <summary>
        /// Gets the selected hardware filter option.
        /// </summary>
        public SystemFilterOption SelectedSystemFilter => _selectedSystemFilter;

        /// <summary>
        /// Gets the system filter that a connection is in progress to.
        /// </summary>
        public SystemFilterOption ConnectionInProgressSystemFilter { get; private set; }

        /// <summary>
        /// Gets or sets a custom event handler that defines how a distributed system should be
        /// initialized when changed.
        /// </summary>
        /// <remarks>
        /// This is only invoked for a filter change to a distributed system that has the <see cref="SystemFilterOption.Id"/>
        /// field changed, which occurs when a different remote system is selected, or when a new system has been
        /// created.  Changes to the hostname or address within the filter do not cause this to be invoked.
        /// </remarks>
        public Func<SystemFilterOption, Task<bool>> RemoteSystemInitializer { get; set; }
            = option => AsyncHelpers.TrueCompletedTask;

        /// <summary>
        /// Used for clients to asynchronously handle the changing of the filter.
        /// </summary>
        public AsyncCallbackHandler<SystemFilterChangedEventArgs> AsyncSelectedSystemFilterChanged { get; set; }
            = new AsyncCallbackHandler<SystemFilterChangedEventArgs>();

        /// <summary>
        /// Sets the currently selected system filter option.
        /// </summary>
        /// <remarks>Raises the <see cref="SelectedSystemFilterChanged"/> event</remarks>
        /// <param name="filter">The filter option to become selected.</param>
        /// <returns>A task that can be awaited to determine when the change to new selection has completed.</returns>
        public async Task SetSelectedSystemFilterAsync(SystemFilterOption filter)
        {
            // When remote discovery is toggled off, the call returns without doing anything. The
            // selection then stays at its initial local entry.
            if (!SystemDiagramFeatureToggles.IsRemoteSystemDiscoveryEnabled)
            {
                return;
            }

            Verifier.VerifyValueIsNotNull(filter, nameof(filter));

            SystemFilterChangedEventArgs changeArgs = null;

            // The lock only guards the in-progress slot. If a second change starts while one is
            // pending, it throws instead of queuing, so callers must serialize their requests.
            lock (_lock)
            {
                if (ConnectionInProgressSystemFilter is not null)
                {
                    throw new InvalidStateException("Only one system change should ever be in progress at a time.");
                }
                ConnectionInProgressSystemFilter = filter;
            }

            try
            {
                var oldFilter = _selectedSystemFilter;

                // Only a change of Id runs the initializer and raises events. A change of hostname
                // alone swaps the stored option silently, with no events raised.
                if (filter?.Id != oldFilter.Id)
                {
                    if (await RemoteSystemInitializer(filter))
                    {
                        // Only update the selected filter if remote connection succeeded.
                        _selectedSystemFilter = filter;

                        changeArgs = new SystemFilterChangedEventArgs(oldFilter, filter);
                    }
                }
                else if (filter.Hostname != oldFilter.Hostname)
                {
                    // If the id is the same, still update the value in case the hostname or some user-defined part changes.
                    _selectedSystemFilter = filter;
                }
            }
            finally
            {
                // The in-progress slot is cleared even when the initializer throws. Without this,
                // every later change would fail the one-at-a-time check.
                lock (_lock)
                {
                    ConnectionInProgressSystemFilter = null;
                }
            }

            // Handlers are invoked after the slot has been released. This lets a handler start
            // another selection change without tripping the in-progress check.
            if (changeArgs is not null)
            {
                SelectedSystemFilterChanged?.Invoke(this, changeArgs);
                await AsyncSelectedSystemFilterChanged.InvokeAsync(this, changeArgs);
            }
        }

        private void OnBatchHardwareUpdatesCompleted(object sender, BatchHardwareUpdateEventArgs e)
        {
            if (e.AllUpdates.Any(x => DiscoveryUtilities.IsLocalSystemController(x.Hardware)))
            {
                UpdateAvailableSystemFiltersAndSelectedSystem();
            }
        }

        private void OnRemoteSystemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateAvailableSystemFiltersAndSelectedSystem();
        }

        private void UpdateAvailableSystemFiltersAndSelectedSystem()
        {
            var oldSystemId = SelectedSystemFilter.Id;

            UpdateAvailableSystemFilters();

            // While a connection is pending, the list is refreshed but the selection is left to
            // that pending change. This avoids a nested call that would throw.
            if (ConnectionInProgressSystemFilter is null)
            {
                // When there is no remote manager, the selection counts as connected. If the old
                // Id matches no remote system, IsConnected is called on a null result, and the
                // outcome depends on that extension.
                var connected = _remoteSystemsManager is null || _remoteSystemsManager.RemoteSystems.FirstOrDefault(s => s.PersistentSystemId == oldSystemId).IsConnected();

                var selected = connected ? AvailableSystemFilters.FirstOrDefault(s => s.Id == oldSystemId) : null;
                // This falls back to the local entry when the old system has disconnected or has
                // vanished from the list.
                selected ??= this.GetLocalSystem();

                AsyncHelpers.IgnoreAwait(SetSelectedSystemFilterAsync(selected));
            }
        }

        private void UpdateAvailableSystemFilters()
        {
            var systemFilterOptions = CreateRemoteSystemFilterOptions()
                .Prepend(CreateLocalSystemFilterOption())
                .ToList();

            // This is an in-place diff, so that bound UI keeps its existing items instead of being
            // reset. Items are compared with value equality on Id and Hostname, so an entry whose
            // hostname changed is removed and then reinserted.
            AvailableSystemFilters.RemoveWhere(filter => !systemFilterOptions.Contains(filter));

            for (int i = 0; i < systemFilterOptions.Count; i++)
            {
                // An item is inserted only at a position where the current item differs. After the
                // stale entries are removed, the survivors keep their relative order. The result
                // is that the collection ends up matching the desired list: local entry first,
                // then remote entries sorted by hostname.
                if (AvailableSystemFilters.Count <= i || AvailableSystemFilters[i] != systemFilterOptions[i])
                {
                    AvailableSystemFilters.Insert(i, systemFilterOptions[i]);
                }
            }
        }

        private SystemFilterOption CreateLocalSystemFilterOption()
        {
            var localSystem = _discoveryCatalog?.Hardware.FirstOrDefault(DiscoveryUtilities.IsLocalSystemController);

            if (localSystem is null)
            {
                // The placeholder has Id "localhost", so IsLocalSystem stays true and a local
                // entry always exists even before the catalog finds the controller.
                return _localPlaceholder;
            }

            return SystemFilterOption.FromContent(localSystem);
        }

        private IEnumerable<SystemFilterOption> CreateRemoteSystemFilterOptions()
        {
            if (_remoteSystemsManager is null)
            {
                return Enumerable.Empty<SystemFilterOption>();
            }

            // Only remotes registered to this system are listed. Sorting by hostname gives the
            // fixed order that the diff in UpdateAvailableSystemFilters relies on.
            return _remoteSystemsManager.RemoteSystems
                .Where(system => system.RegistrationState == RegistrationState.RegisteredToCurrentSystem)
                .Select(SystemFilterOption.FromRemoteSystem)
                .OrderBy(s => s.Hostname);
        }
    }
}
