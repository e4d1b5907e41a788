/*
 * Keeps an observable list of remote systems in step with a minion manager, merging systems
 * registered here with systems that are only discovered. Initialization loads both sets once and
 * runs them through the plugin filters. After that, minion manager events change three
 * dictionaries keyed by persistent system ID under one lock, and UpdateRemoteSystemWithId rebuilds
 * the list entry for that one ID. Registration pings the system, may ask a caller callback, and
 * then starts a minion registration. Its result comes later from a MinionUpdated event, a failure
 * or a timeout, whichever first settles one shared TaskCompletionSource per ID. Pinging,
 * registering and unregistering require InitializeIfNeededAsync to have reached Initialized.
 */
using Foundation;
using Newtonsoft.Json;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Skyline.SystemManagement.Resources;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemsManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using static NationalInstruments.SystemApi.NetworkAttribute;
using static NationalInstruments.SystemManagement.RemoteSystemExtensions;

namespace NationalInstruments.Skyline.SystemManagement
{
    /// <summary>
    /// Implements <see cref="IRemoteSystemsManager"/> interface.
    /// </summary>
    [Export(typeof(IRemoteSystemsManager))]
    [Export(typeof(ISuppressRemoteSystemStateChange))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Preserve(AllMembers = true)]
    internal class RemoteSystemsManager : Disposable, IRemoteSystemsManager, ISuppressRemoteSystemStateChange
    {
        /// <summary>
        /// Guards the dictionaries, RemoteSystems and InitializationState. UpdateRemoteSystemWithId
        /// asserts that its caller already holds this lock instead of taking it itself.
        /// </summary>
        private readonly object _lock = new object();

        /// <summary>
        /// At most one completion source per minion ID. Concurrent registrations of the same ID
        /// share it, and whichever of success, failure or timeout settles it first also removes the
        /// entry.
        /// </summary>
        private readonly Dictionary<string, TaskCompletionSource<IRemoteSystem>> _pendingRegistrations;
        /// <summary>
        /// A system is accepted only when at least one filter supports it, so an empty filter list
        /// rejects every system.
        /// </summary>
        private readonly IEnumerable<IRemoteSystemFilter> _pluginFilters;
        /// <summary>
        /// Snapshots of registered systems that stay frozen while a suppression handle is alive.
        /// UpdateRemoteSystemWithId looks here before the other two dictionaries.
        /// </summary>
        private readonly Dictionary<string, SkylineRemoteSystem> _systemsWithSuppressedChanges;
        /// <summary>
        /// Systems built from minions registered to this manager, keyed by minion ID. An ID can be
        /// present here and in _discoveredSystems at the same time.
        /// </summary>
        private readonly Dictionary<string, SkylineRemoteSystem> _registeredSystems;
        /// <summary>
        /// Systems reported by discovery, keyed by minion ID. Entries are added, replaced or
        /// removed by initialization and by MinionManager_AvailableSystemsChanged.
        /// </summary>
        private readonly Dictionary<string, SkylineRemoteSystem> _discoveredSystems;
        private readonly IMinionManagerProvider _minionManagerProvider;

        /// <summary>
        /// Null until an initialization run succeeds in getting an instance, and set back to null
        /// by CleanupSystemsManager.
        /// </summary>
        private IMinionManager _minionManager;
        /// <summary>
        /// Kept so that every caller arriving while the state is Initializing awaits the same run
        /// instead of starting another.
        /// </summary>
        private Task<RemoteSystemsManagerState> _initializationTask;

        /// <summary>
        /// The amount of time that RegisterSystemAsync will wait for a normal
        /// registration to complete before timing out.
        /// </summary>
        public TimeSpan RegistrationTimeout { get; internal set; } = TimeSpan.FromMinutes(2);

        /// <summary>
        /// Creates a new instance of the RemoteSystemsManager class.
        /// </summary>
        [ImportingConstructor]
        internal RemoteSystemsManager([ImportMany] IEnumerable<IRemoteSystemFilter> pluginFilters, IMinionManagerProvider systemsManagerProvider)
        {
            // RemoteSystems is only changed under _lock, so its change notifications are raised on
            // whichever thread holds the lock at that moment.
            RemoteSystems = new ObservableCollection<IRemoteSystem>();
            _pendingRegistrations = new Dictionary<string, TaskCompletionSource<IRemoteSystem>>();
            _systemsWithSuppressedChanges = new Dictionary<string, SkylineRemoteSystem>();
            _registeredSystems = new Dictionary<string, SkylineRemoteSystem>();
            _discoveredSystems = new Dictionary<string, SkylineRemoteSystem>();
            _pluginFilters = pluginFilters;
            _minionManagerProvider = systemsManagerProvider;
        }

        /// <inheritdoc />
        public RemoteSystemsManagerState InitializationState { get; private set; }

        /// <inheritdoc />
        public ObservableCollection<IRemoteSystem> RemoteSystems { get; }

        /// <inheritdoc />
        public Task<RemoteSystemsManagerState> InitializeIfNeededAsync()
        {
            ThrowIfDisposed();

            lock (_lock)
            {
                // Both terminal states return a completed task without starting anything. A failed
                // manager stays failed until the overload with reinitializeIfFailed set to true
                // resets it.
                if (InitializationState == RemoteSystemsManagerState.Initialized
                    || InitializationState == RemoteSystemsManagerState.FailedOrDisposed)
                {
                    return Task.FromResult(InitializationState);
                }
                else if (InitializationState == RemoteSystemsManagerState.Uninitialized)
                {
                    // The state changes before the task starts, so a later caller sees
                    // Initializing, skips this branch and receives the same _initializationTask.
                    // If the provider completes synchronously, the run reaches its inner lock on
                    // this thread, which works because C# lock is reentrant.
                    InitializationState = RemoteSystemsManagerState.Initializing;
                    _initializationTask = InitializeSystemsManagerAsync();
                }
                // Only the Initializing state gets here, and that state is always paired with a
                // stored task.
                Log.AssertIsNotNull(1763074286u, _initializationTask, "The RemoteSystemsManager initialization task was not set properly.");
                return _initializationTask;
            }
        }

        /// <inheritdoc />
        public Task<RemoteSystemsManagerState> InitializeIfNeededAsync(bool reinitializeIfFailed)
        {
            lock (_lock)
            {
                // A failed manager starts over only when the caller asks for it.
                if (reinitializeIfFailed && InitializationState == RemoteSystemsManagerState.FailedOrDisposed)
                {
                    // Moving back to Uninitialized makes the following InitializeIfNeededAsync
                    // call start a fresh initialization run.
                    InitializationState = RemoteSystemsManagerState.Uninitialized;
                }
            }
            return InitializeIfNeededAsync();
        }

        /// <summary>
        /// Subscribes to the minion manager events before loading the initial lists. Events that
        /// fire during the load take _lock like any other update, and the initial pass then
        /// overwrites or adds entries by ID.
        /// </summary>
        private async Task<RemoteSystemsManagerState> InitializeSystemsManagerAsync()
        {
            try
            {
                _minionManager = await _minionManagerProvider.InitializeLocalServerInstanceAsync();
                _minionManager.MinionUpdated += MinionManager_MinionUpdated;
                _minionManager.DiscoveredSystemsChanged += MinionManager_AvailableSystemsChanged;
                _minionManager.UnregistrationCompleted += MinionManager_UnregistrationCompleted;

                // Collects IDs from both sources without duplicates, so an ID that is both
                // registered and discovered is reconciled once.
                var initialSystemIds = new HashSet<string>();

                // Both queries start before the await so they run concurrently. WhenAll rethrows
                // if either one fails, and .Result does not block afterwards because both tasks
                // have finished.
                var getMinionTask = _minionManager.GetMinionsAsync();
                var getDiscoveredSystemsTask = _minionManager.GetDiscoveredSystemsAsync();
                await Task.WhenAll(getMinionTask, getDiscoveredSystemsTask);
                var minionStates = getMinionTask.Result;
                var discoveredHosts = getDiscoveredSystemsTask.Result;

                lock (_lock)
                {
                    // Drops minions that lack connection info, grains or a bag with the "system"
                    // resource URI, because the Minion constructor of SkylineRemoteSystem throws
                    // InvalidOperationException for them.
                    var supportedMinions = minionStates.Where(MinionStateSupported);

                    foreach (Minion state in supportedMinions)
                    {
                        SkylineRemoteSystem system = new SkylineRemoteSystem(state);

                        if (SystemIsSupported(system))
                        {
                            initialSystemIds.Add(system.PersistentSystemId);
                            _registeredSystems[system.PersistentSystemId] = system;
                        }
                    }

                    foreach (DiscoveredSystem discoveredSystem in discoveredHosts)
                    {
                        SkylineRemoteSystem system = new SkylineRemoteSystem(discoveredSystem);

                        if (SystemIsSupported(system))
                        {
                            initialSystemIds.Add(system.PersistentSystemId);
                            _discoveredSystems[system.PersistentSystemId] = system;
                        }
                    }

                    // UpdateRemoteSystemWithId merges the registered and discovered entries of
                    // each ID into the single object shown in RemoteSystems.
                    foreach (string id in initialSystemIds)
                    {
                        UpdateRemoteSystemWithId(id);
                    }

                    // This is the only place that sets Initialized, and it runs only after every
                    // initial system has been loaded.
                    InitializationState = RemoteSystemsManagerState.Initialized;
                }
            }
            catch (SystemsManagementException)
            {
            }
            finally
            {
                // A swallowed SystemsManagementException ends here with the state still
                // Initializing, so it becomes FailedOrDisposed and the handlers are detached. Any
                // other exception also passes through this block and then faults the returned
                // task.
                lock (_lock)
                {
                    if (InitializationState != RemoteSystemsManagerState.Initialized)
                    {
                        InitializationState = RemoteSystemsManagerState.FailedOrDisposed;
                        CleanupSystemsManager();
                    }
                }
            }
            return InitializationState;
        }

        /// <summary>
        /// For example, a minion whose bags all carry resource URIs other than "system" is rejected
        /// even when its grains and connection info are present.
        /// </summary>
        private static bool MinionStateSupported(Minion m)
        {
            return m.ConnectionInformation != null
                    && m.Grains != null
                    && m.BagsWithResourceUris != null
                    && m.BagsWithResourceUris.Any(b => b.ResourceUri == "system");
        }

        /// <summary>
        /// Filters are asked in order, and the check stops at the first one that accepts the
        /// system.
        /// </summary>
        private bool SystemIsSupported(IRemoteSystem system)
        {
            return _pluginFilters.Any(f => f.SupportsSystem(system));
        }

        /// <summary>
        /// Updates the RemoteSystems collection based on the new state of the object
        /// with the given ID in the systems dictionaries.
        /// The caller is responsible for providing thread synchronization.
        /// </summary>
        private void UpdateRemoteSystemWithId(string id)
        {
            // This is an assertion only, so a caller that forgets the lock is reported but not
            // blocked.
            Log.Assert(4009853236u, Monitor.IsEntered(_lock), "The current thread does not hold the lock on this object.");

            // The lookup order sets precedence: a suppressed snapshot first, then the registered
            // entry, then the discovered one. A registered system under suppression keeps showing
            // its frozen snapshot even after MinionUpdated replaces its registered entry.
            bool objectFound = _systemsWithSuppressedChanges.TryGetValue(id, out SkylineRemoteSystem remoteSystem)
                || _registeredSystems.TryGetValue(id, out remoteSystem)
                || _discoveredSystems.TryGetValue(id, out remoteSystem);

            // A discovered-only entry is always Disconnected, so this merge applies only to
            // connected registered or suppressed entries. Descriptive fields then come from
            // discovery, while registration and connection state come from the chosen entry.
            if (objectFound && remoteSystem.ConnectionState == RemoteSystemConnectionState.ConnectionSucceeded
                && _discoveredSystems.TryGetValue(id, out SkylineRemoteSystem discoveredSystem))
            {
                remoteSystem = new SkylineRemoteSystem(discoveredSystem, remoteSystem);
            }

            int remoteSystemIndex = RemoteSystems.FindIndex(s => s.PersistentSystemId == id);

            // There are three outcomes: add when the ID is new to the list, replace when the entry
            // changed, and remove when no dictionary holds the ID any more. An ID found in neither
            // the list nor a dictionary is left alone.
            if (remoteSystemIndex == -1 & objectFound)
            {
                RemoteSystems.Add(remoteSystem);
            }
            else if (objectFound)
            {
                // Don't regenerate the RemoteSystems collection if the system hasn't changed
                if (!remoteSystem.IsIdenticalTo(RemoteSystems[remoteSystemIndex]))
                {
                    // Setting by index raises one Replace notification on the ObservableCollection
                    // rather than a remove followed by an add.
                    RemoteSystems[remoteSystemIndex] = remoteSystem;
                }
            }
            else if (remoteSystemIndex != -1)
            {
                RemoteSystems.RemoveAt(remoteSystemIndex);
            }
        }

        /// <inheritdoc/>
        protected override void DisposeManagedResources()
        {
            // Detaches the event handlers before the state is marked FailedOrDisposed.
            CleanupSystemsManager();
            InitializationState = RemoteSystemsManagerState.FailedOrDisposed;
        }

        /// <summary>
        /// Unsubscribes all three handlers and drops the reference. A second call does nothing
        /// because the field is already null.
        /// </summary>
        private void CleanupSystemsManager()
        {
            if (_minionManager != null)
            {
                _minionManager.MinionUpdated -= MinionManager_MinionUpdated;
                _minionManager.DiscoveredSystemsChanged -= MinionManager_AvailableSystemsChanged;
                _minionManager.UnregistrationCompleted -= MinionManager_UnregistrationCompleted;

                _minionManager = null;
            }
        }

        /// <inheritdoc />
        public Task<IRemoteSystem> RegisterSystemAsync(string systemAddress, string userName, string password, object context, Func<IRemoteSystem, object, Task<bool>> shouldRegisterFunc)
        {
            // GenerateSystemCredentials decides whether the address is an IP address or a
            // hostname.
            SystemCredentials credentials = GenerateSystemCredentials(systemAddress, userName, password);

            return RegisterSystemAsync(credentials, context, shouldRegisterFunc);
        }

        /// <inheritdoc />
        public Task<IRemoteSystem> RegisterSystemAsync(IRemoteSystem system, string userName, string password, object context, Func<IRemoteSystem, object, Task<bool>> shouldRegisterFunc)
        {
            // Takes the first valid IP string of the system, or null when it has none.
            string ipAddress = DiscoveryUtilities.GetValidIpAddressStrings(system.IPAddresses).FirstOrDefault();
            SystemCredentials credentials = new SystemCredentials(system.Hostname, ipAddress, userName, password);

            return RegisterSystemAsync(credentials, context, shouldRegisterFunc);
        }

        /// <inheritdoc />
        public Task<IRemoteSystem> RegisterSystemAsync(string systemAddress, string userName, string password)
        {
            // A null context and callback mean the registration goes ahead without asking the
            // caller.
            return RegisterSystemAsync(systemAddress, userName, password, null, null);
        }

        /// <inheritdoc />
        public Task<IRemoteSystem> RegisterSystemAsync(IRemoteSystem system, string userName, string password)
        {
            return RegisterSystemAsync(system, userName, password, null, null);
        }

        /// <summary>
        /// The steps run in order: ping, which requires Initialized; the filter check; an optional
        /// veto by the callback; a shortcut for systems that are already connected; and otherwise
        /// registration followed by waiting for the minion update.
        /// </summary>
        private async Task<IRemoteSystem> RegisterSystemAsync(SystemCredentials credentials, object context, Func<IRemoteSystem, object, Task<bool>> shouldRegisterFunc)
        {
            IRemoteSystem systemToRegister = await PingSystemAsync(credentials);

            // Throws before any minion registration has been started.
            if (!SystemIsSupported(systemToRegister))
            {
                throw new RegistrationException(LocalizedStrings.RegistrationError_UnsupportedSystem);
            }

            if (shouldRegisterFunc != null)
            {
                if (!await shouldRegisterFunc.Invoke(systemToRegister, context))
                {
                    // Null tells the caller that its callback declined, which is distinct from a
                    // RegistrationException.
                    return null;
                }
            }

            // GetSystemToRegisterAsync returns a registered entry only when it is connected, so
            // such a system is returned as it is instead of being registered again.
            if (systemToRegister.IsConnected())
            {
                return systemToRegister;
            }

            string systemId = systemToRegister.PersistentSystemId;
            return await RegisterMinionAndWaitForUpdateAsync(systemId, credentials);
        }

        private static SystemCredentials GenerateSystemCredentials(string systemAddress, string userName, string password)
        {
            string hostName = IPAddress.TryParse(systemAddress, out IPAddress unusedIpAddress) ? string.Empty : systemAddress;
            string ipAddress = unusedIpAddress?.ToString();
            return new SystemCredentials(hostName, ipAddress, userName, password);
        }

        /// <summary>
        /// Prefers cached entries so the caller sees current state: a connected registered entry
        /// first, then a discovered one. Otherwise it builds an object from the returned
        /// information, which is not stored in any dictionary.
        /// </summary>
        private async Task<IRemoteSystem> GetSystemToRegisterAsync(SystemCredentials credentials)
        {
            try
            {
                DiscoveredSystem systemInformation = await _minionManager.GetSystemInformationAsync(credentials);

                lock (_lock)
                {
                    // Return the RemoteSystem from the known systems dictionaries if possible.
                    // This will ensure that the caller has an up to date system.
                    if (_registeredSystems.TryGetValue(systemInformation.MinionId, out SkylineRemoteSystem system)
                        && system.IsConnected())
                    {
                        return system;
                    }
                    if (_discoveredSystems.TryGetValue(systemInformation.MinionId, out system))
                    {
                        return system;
                    }
                }

                return new SkylineRemoteSystem(systemInformation);
            }
            catch (SystemsManagementException exception)
            {
                // Converts the error code into the matching RegistrationException subtype, as done
                // in TranslateSystemsManagementExceptionToRegistrationException.
                throw TranslateSystemsManagementExceptionToRegistrationException(exception);
            }
        }

        /// <summary>
        /// Starts at most one registration per minion ID. Callers that arrive while one is pending
        /// get the same task and do not trigger a second RegisterMinionAsync.
        /// </summary>
        private Task<IRemoteSystem> RegisterMinionAndWaitForUpdateAsync(string minionId, SystemCredentials credentials)
        {
            bool registrationAlreadyExists;
            TaskCompletionSource<IRemoteSystem> registration;

            lock (_lock)
            {
                // Despite its name, the flag is true when no completion source exists yet for this
                // ID, and in that case this call creates and stores one.
                registrationAlreadyExists = !_pendingRegistrations.TryGetValue(minionId, out registration);

                if (registrationAlreadyExists)
                {
                    registration = new TaskCompletionSource<IRemoteSystem>();
                    _pendingRegistrations[minionId] = registration;
                }
            }

            if (registrationAlreadyExists)
            {
                // Both tasks run without being awaited and outside the lock. Success is reported
                // later by UpdateRegisteredSystemsForMinionAsync, not by RegisterMinionAsync
                // returning.
                AsyncHelpers.IgnoreAwait(RegisterMinionWithTimeoutAsync(minionId, credentials, registration));
                AsyncHelpers.IgnoreAwait(StopRegistrationAfterTimeoutAsync(minionId, registration));
            }

            return registration.Task;
        }

        /// <summary>
        /// Only a failure settles the registration here. When RegisterMinionAsync completes
        /// normally, the task stays pending until a MinionUpdated event or the timeout settles it.
        /// </summary>
        private async Task RegisterMinionWithTimeoutAsync(string minionId, SystemCredentials credentials, TaskCompletionSource<IRemoteSystem> registration)
        {
            try
            {
                await _minionManager.RegisterMinionAsync(credentials);
            }
            catch (SystemsManagementException exception)
            {
                lock (_lock)
                {
                    _pendingRegistrations.Remove(minionId);
                    RegistrationException registrationException = TranslateSystemsManagementExceptionToRegistrationException(exception);
                    // TrySetException does not throw if the timeout or an event has already
                    // settled the task.
                    registration.TrySetException(registrationException);
                }
            }
        }

        /// <summary>
        /// Races a delay against the registration task. With the default of two minutes, a
        /// registration that no event settles within two minutes faults with the timeout error.
        /// </summary>
        private async Task StopRegistrationAfterTimeoutAsync(string minionId, TaskCompletionSource<IRemoteSystem> registration)
        {
            CancellationTokenSource timeoutCancellation = new CancellationTokenSource();
            Task timeoutTask = Task.Delay(RegistrationTimeout, timeoutCancellation.Token);
            // WhenAny returns the first task to finish, and a registration that has faulted also
            // counts as finished.
            if (await Task.WhenAny(timeoutTask, registration.Task) == timeoutTask)
            {
                lock (_lock)
                {
                    // Removing the ID lets a later RegisterSystemAsync call start a fresh attempt
                    // with a new completion source.
                    _pendingRegistrations.Remove(minionId);
                    RegistrationException registrationException =
                        new RegistrationException(LocalizedStrings.RegistrationError_RegistrationTimeout);
                    registration.TrySetException(registrationException);
                }
            }
            else
            {
                // The registration finished first, so stop the pending delay.
                timeoutCancellation.Cancel();
            }
        }

        /// <summary>
        /// ERR_InvalidLogin maps to invalid credentials and ERR_InvalidTarget to an unreachable
        /// target. Every other code becomes a generic registration failure, and each result keeps
        /// the original exception as its inner exception.
        /// </summary>
        private static RegistrationException TranslateSystemsManagementExceptionToRegistrationException(SystemsManagementException e)
        {
            switch (e.ErrorCode)
            {
                case ErrorCode.ERR_InvalidLogin:
                    return new InvalidCredentialsRegistrationException(LocalizedStrings.RegistrationError_InvalidCredentials, e);
                case ErrorCode.ERR_InvalidTarget:
                    return new InvalidTargetRegistrationException(LocalizedStrings.RegistrationError_CouldNotReachTarget, e);
                default:
                    return new RegistrationException(LocalizedStrings.RegistrationError_RegistrationFailed, e);
            }
        }

        /// <inheritdoc />
        public Task UnregisterSystemAsync(IRemoteSystem system)
        {
            return UnregisterSystemAsync(system.PersistentSystemId);
        }

        /// <inheritdoc />
        public async Task UnregisterSystemAsync(string persistentSystemId)
        {
            // Throws a RegistrationException unless the manager is Initialized.
            ThrowIfNotInitialized();

            lock (_lock)
            {
                // Only unregister registered systems.
                if (!_registeredSystems.ContainsKey(persistentSystemId))
                {
                    return;
                }
            }

            try
            {
                // The call runs outside the lock, so events may change the dictionaries while it
                // is awaited.
                await _minionManager.UnregisterMinionAsync(persistentSystemId, force: true);

                lock (_lock)
                {
                    // Remove returns false when the UnregistrationCompleted handler already
                    // removed the entry, and that handler has then already reconciled the list.
                    if (_registeredSystems.Remove(persistentSystemId))
                    {
                        // The ID can stay in RemoteSystems as its discovered entry if discovery
                        // still reports it.
                        UpdateRemoteSystemWithId(persistentSystemId);
                    }
                }
            }
            catch (SystemsManagementException exception)
            {
                // Wraps the minion manager failure so callers only need to handle
                // RegistrationException.
                throw new RegistrationException(LocalizedStrings.UnregistrationError_UnregistrationFailed, exception);
            }
        }

        /// <summary>
        /// Guards ping, registration and unregistration, all of which use _minionManager.
        /// </summary>
        private void ThrowIfNotInitialized()
        {
            ThrowIfDisposed();
            if (InitializationState != RemoteSystemsManagerState.Initialized)
            {
                throw new RegistrationException(LocalizedStrings.UnregistrationError_UnregistrationFailed);
            }
        }

        /// <summary>
        /// For each reported ID, only those actually held as registered are removed and reconciled,
        /// so unknown IDs are ignored.
        /// </summary>
        private void MinionManager_UnregistrationCompleted(object sender, UnregistrationEventArgs unregistrationEventArgs)
        {
            lock (_lock)
            {
                foreach (string systemId in unregistrationEventArgs.MinionIds)
                {
                    if (_registeredSystems.Remove(systemId))
                    {
                        UpdateRemoteSystemWithId(systemId);
                    }
                }
            }
        }

        /// <summary>
        /// Added and changed systems are handled the same way. Supported ones are stored or
        /// overwritten, and unsupported ones are dropped if they had been stored before.
        /// </summary>
        private void MinionManager_AvailableSystemsChanged(object sender, DiscoveredSystemsChangedEventArgs e)
        {
            lock (_lock)
            {
                foreach (DiscoveredSystem system in e.AddedSystems.Concat(e.ChangedSystems))
                {
                    bool systemFound;
                    var skylineRemoteSystem = new SkylineRemoteSystem(system);
                    if (SystemIsSupported(skylineRemoteSystem))
                    {
                        _discoveredSystems[system.MinionId] = skylineRemoteSystem;
                        systemFound = true;
                    }
                    else
                    {
                        // For example, a system that passed the filters earlier but now fails them
                        // is removed and reconciled. One that was never stored is skipped without
                        // touching the list.
                        systemFound = _discoveredSystems.Remove(system.MinionId);
                    }

                    // Update the remote system if this system is already a managed one, or it is new and supported
                    if (systemFound)
                    {
                        UpdateRemoteSystemWithId(system.MinionId);
                    }
                }

                // Removed IDs are reconciled unconditionally. A registered ID stays in the list
                // through its registered entry.
                foreach (string system in e.RemovedSystems)
                {
                    _discoveredSystems.Remove(system);
                    UpdateRemoteSystemWithId(system);
                }
            }
        }

        /// <summary>
        /// The handler returns at once, and the refresh continues asynchronously without being
        /// awaited.
        /// </summary>
        private void MinionManager_MinionUpdated(object sender, MinionUpdatedEventArgs e)
        {
            AsyncHelpers.IgnoreAwait(UpdateRegisteredSystemsForMinionAsync(e));
        }

        /// <summary>
        /// Refreshes the registered entry and decides the outcome of any pending registration. The
        /// two local variables carry that outcome to the finally block.
        /// </summary>
        private async Task UpdateRegisteredSystemsForMinionAsync(MinionUpdatedEventArgs e)
        {
            SkylineRemoteSystem newlyConnectedSystem = null;
            string newConnectionErrorMessage = null;
            var minionId = e.MinionId;

            try
            {
                // Fetched outside the lock so the lock is not held across the await.
                var minion = await _minionManager.GetMinionAsync(minionId);

                if (minion == null)
                {
                    // A missing minion becomes an exception so the catch block records an update
                    // failure, and any pending registration for this ID then fails.
                    throw new SystemsManagementException(ErrorCode.ERR_GeneralSystemsManagementError, "Could not find system " + minionId);
                }

                lock (_lock)
                {
                    // A minion that is not yet registered is treated as the end of a pending
                    // registration started through RegisterMinionAndWaitForUpdateAsync.
                    if (!_registeredSystems.TryGetValue(minionId, out SkylineRemoteSystem systemToUpdate))
                    {
                        // If this minion isn't already registered it was obtained with GetSystemInformation, which means
                        // there was a pending registration, so check if the minion supports the needed resources and returns grains.
                        if (MinionStateSupported(minion))
                        {
                            var registeredSystem = new SkylineRemoteSystem(minion);
                            if (SystemIsSupported(registeredSystem))
                            {
                                _registeredSystems[minionId] = registeredSystem;
                                newlyConnectedSystem = registeredSystem;
                            }
                            else
                            {
                                // The minion has complete information but every filter rejects it,
                                // so the pending registration fails with the unsupported message.
                                newConnectionErrorMessage = LocalizedStrings.RegistrationError_UnsupportedSystem;
                            }
                        }
                        else if (MinionConnectionChangedToState(minion, e.PropertiesUpdated, ConnectionState.ConnectedUpdateFailed))
                        {
                            // An incomplete minion whose connection just changed to
                            // ConnectedUpdateFailed fails the registration. Any other incomplete
                            // minion leaves both outcomes null, so the registration keeps waiting
                            // for a later event or the timeout.
                            newConnectionErrorMessage = LocalizedStrings.RegistrationError_UpdateFailed;
                        }
                    }
                    else if (e.PropertiesUpdated.Any())
                    {
                        // If the system is already registered, handle the minion as an update (if it is newer)
                        if (systemToUpdate.LastUpdated >= minion.LastUpdatedTimeStamp)
                        {
                            // We already have a more recent state, so we can ignore this event and return
                            return;
                        }

                        // Reached only when the minion is newer than the stored entry. On an older
                        // or equal timestamp the method returned early, and the finally block then
                        // settled nothing because both outcomes were still null.
                        if (MinionStateSupported(minion))
                        {
                            // An incomplete minion leaves the previous registered entry in place.
                            _registeredSystems[minionId] = new SkylineRemoteSystem(minion);
                        }

                        // When a registered system's connection has just become Unsupported or
                        // ConnectedUpdateFailed, a complete minion settles a pending registration
                        // with the freshly stored entry, and an incomplete one fails it.
                        if (MinionConnectionChangedToState(minion, e.PropertiesUpdated, ConnectionState.Unsupported, ConnectionState.ConnectedUpdateFailed))
                        {
                            if (MinionStateSupported(minion))
                            {
                                newlyConnectedSystem = _registeredSystems[minionId];
                            }
                            else
                            {
                                newConnectionErrorMessage = LocalizedStrings.RegistrationError_UpdateFailed;
                            }

                        }
                    }

                    // Runs on every path that did not return early, including an unregistered
                    // minion that was not stored, in which case the list follows whatever the
                    // dictionaries hold.
                    UpdateRemoteSystemWithId(minionId);
                }
            }
            catch (SystemsManagementException)
            {
                // Any SystemsManagementException from the fetch or the not-found check becomes an
                // update failure for a pending registration.
                newConnectionErrorMessage = LocalizedStrings.RegistrationError_UpdateFailed;
            }
            finally
            {
                // Also runs after the early return. It takes the lock on its own because the lock
                // above has already been released here.
                UpdatePendingRegistrationForNewConnection(minionId, newlyConnectedSystem, newConnectionErrorMessage);
            }
        }

        /// <summary>
        /// True only when connection info is among the updated properties and the new state is one
        /// of the given states. For example, properties {ConnectionInfo} with state
        /// ConnectedUpdateFailed and states (Unsupported, ConnectedUpdateFailed) gives true, while
        /// the same state without ConnectionInfo in the properties gives false.
        /// </summary>
        private bool MinionConnectionChangedToState(
            Minion minion,
            IEnumerable<UpdatableMinionProperty> updatedProperties,
            params ConnectionState[] states)
        {
            Log.AssertIsNotNull(2717953368u, minion, "The minion should not be null.");

            return updatedProperties.Any(p => p == UpdatableMinionProperty.ConnectionInfo)
                && minion.ConnectionInformation != null
                && states.Contains(minion.ConnectionInformation.State);
        }

        private void UpdatePendingRegistrationForNewConnection(string minionId, SkylineRemoteSystem newlyConnectedSystem, string connectionErrorMessage)
        {
            // Nothing to settle unless there is a system or an error message.
            // Registrations still waiting are left for a later event or the timeout.
            if (newlyConnectedSystem == null && string.IsNullOrEmpty(connectionErrorMessage))
            {
                return;
            }

            lock (_lock)
            {
                // Settles only a registration that is still pending. After a timeout has removed
                // the entry, a late event changes nothing.
                if (_pendingRegistrations.TryGetValue(minionId, out TaskCompletionSource<IRemoteSystem> registration))
                {
                    _pendingRegistrations.Remove(minionId);

                    if (newlyConnectedSystem != null)
                    {
                        registration.TrySetResult(newlyConnectedSystem);
                    }
                    else
                    {
                        registration.TrySetException(new RegistrationException(connectionErrorMessage));
                    }
                }
            }
        }

        /// <inheritdoc />
        public Task<IRemoteSystem> PingSystemAsync(string systemAddress, string userName, string password)
        {
            // The address is parsed in the same way as for registration.
            SystemCredentials credentials = GenerateSystemCredentials(systemAddress, userName, password);

            return PingSystemAsync(credentials);
        }

        private Task<IRemoteSystem> PingSystemAsync(SystemCredentials credentials)
        {
            // Checked before GetSystemToRegisterAsync uses _minionManager.
            ThrowIfNotInitialized();
            return GetSystemToRegisterAsync(credentials);
        }

        /// <inheritdoc />
        public IDisposable SuppressStateChangesForSystem(string persistentSystemId)
        {
            // An ID that is not registered gets null instead of a handle, and nothing is
            // suppressed.
            lock (_lock)
            {
                if (!_registeredSystems.TryGetValue(persistentSystemId, out SkylineRemoteSystem remoteSystem))
                {
                    return null;
                }
                // Stores the current registered object. Calling again for the same ID overwrites
                // the snapshot, and the first handle disposed then ends the suppression for both.
                _systemsWithSuppressedChanges[persistentSystemId] = remoteSystem;
            }

            // Disposing removes the snapshot and reconciles, so the list catches up with any state
            // that arrived during suppression.
            return new DisposeAction(() =>
            {
                lock (_lock)
                {
                    _systemsWithSuppressedChanges.Remove(persistentSystemId);
                    UpdateRemoteSystemWithId(persistentSystemId);
                }
            });
        }

        private static string GetMasterDisplayName(string commaSeparatedMasters)
        {
            commaSeparatedMasters = commaSeparatedMasters ?? string.Empty;
            string[] masterAddresses = commaSeparatedMasters.Split(',');

            return GetMasterDisplayName(masterAddresses);
        }

        /// <summary>
        /// The grains value may be a single string or an ArrayList of strings. Any other type
        /// yields an empty string.
        /// </summary>
        private static string GetMasterDisplayName(object grainsMasterObject)
        {
            string[] masterAddresses = null;

            if (grainsMasterObject is string masterString)
            {
                masterAddresses = new[] { masterString };
            }
            else if (grainsMasterObject is ArrayList masterArray)
            {
                masterAddresses = masterArray.Cast<string>().ToArray();
            }

            return masterAddresses != null ? GetMasterDisplayName(masterAddresses) : string.Empty;
        }

        /// <summary>
        /// Gets the master's "friendly" name from the grains master addresses.
        /// The friendly name will be a hostname if one is available, otherwise
        /// it will be an IP address.
        /// </summary>
        private static string GetMasterDisplayName(string[] masterAddresses)
        {
            string hostName = masterAddresses.FirstOrDefault(x => !IPAddress.TryParse(x, out IPAddress unusedIp));

            if (hostName != null)
            {
                return hostName.Split('.').FirstOrDefault();
            }

            return masterAddresses.FirstOrDefault();
        }

        /// <summary>
        /// Both the x86_64 and x64 spellings map to one x64 label per family. Any pair that is not
        /// matched, including null inputs, returns an empty string; for example ("Linux","x64")
        /// gives an empty string.
        /// </summary>
        internal static string ParseOperatingSystemArchitecture(string family, string architecture)
        {
            if (architecture == "x86_64" || architecture == "x64")
            {
                if (family == "Windows")
                {
                    return "Windows x64";
                }
                if (family == "NILinuxRT")
                {
                    return "NI-Linux x64";
                }
            }
            else if (architecture == "armv7l" && family == "NILinuxRT")
            {
                return "Linux-ARMv7";
            }

            return string.Empty;
        }

        /// <summary>
        /// A snapshot of one system. A change produces a new object rather than a mutation, and
        /// IsIdenticalTo decides whether the list entry really has to be replaced.
        /// </summary>
        private class SkylineRemoteSystem : IRemoteSystem
        {
            /// <summary>
            /// Built from discovery: always Disconnected, with the registration state taken only
            /// from whether a master is named.
            /// </summary>
            public SkylineRemoteSystem(DiscoveredSystem system)
            {
                Hostname = system.Hostname;
                IPAddresses = ParseAddresses(system.IPAddresses);
                UserComment = system.Comments;
                ProductId = system.ModelNumber;
                ProductName = system.ModelName;
                SerialNumber = system.SerialNumber;
                DeviceClass = system.DeviceClass;
                OperatingSystemArchitecture = ParseOperatingSystemArchitecture(system.OperatingSystemFamily, system.CpuArchitecture);
                VendorName = system.VendorName;
                RegisteredMaster = GetMasterDisplayName(system.Master);
                PersistentSystemId = system.MinionId;
                LastUpdated = system.LastUpdatedTimestamp;

                ConnectionState = RemoteSystemConnectionState.Disconnected;
                // For example, a null master becomes an empty string and gives NotRegistered,
                // while "host1" gives RegisteredToOther. Discovery alone never yields
                // RegisteredToCurrentSystem.
                RegistrationState = string.IsNullOrEmpty(RegisteredMaster) ? RegistrationState.NotRegistered : RegistrationState.RegisteredToOther;
            }

            /// <summary>
            /// Takes descriptive fields and LastUpdated from discovery and the registration state
            /// from the registered entry. The connection state is kept only when the system is
            /// registered to the current system, otherwise it is forced to Disconnected.
            /// </summary>
            public SkylineRemoteSystem(SkylineRemoteSystem discoveredSystem, SkylineRemoteSystem registeredSystem)
            {
                Hostname = discoveredSystem.Hostname;
                IPAddresses = discoveredSystem.IPAddresses;
                UserComment = discoveredSystem.UserComment;
                ProductId = discoveredSystem.ProductId;
                ProductName = discoveredSystem.ProductName;
                SerialNumber = discoveredSystem.SerialNumber;
                DeviceClass = discoveredSystem.DeviceClass;
                OperatingSystemArchitecture = discoveredSystem.OperatingSystemArchitecture;
                VendorName = discoveredSystem.VendorName;
                RegisteredMaster = discoveredSystem.RegisteredMaster;
                PersistentSystemId = discoveredSystem.PersistentSystemId;
                LastUpdated = discoveredSystem.LastUpdated;

                RegistrationState = registeredSystem.RegistrationState;
                ConnectionState = RegistrationState != RegistrationState.RegisteredToCurrentSystem ?
                    RemoteSystemConnectionState.Disconnected : registeredSystem.ConnectionState;
            }

            /// <summary>
            /// Throws for an incomplete minion, so callers check MinionStateSupported first.
            /// Missing grains keys leave their properties unset, and PopulateSystemApiInformation
            /// then fills some of the gaps.
            /// </summary>
            public SkylineRemoteSystem(Minion system)
            {
                if (!MinionStateSupported(system))
                {
                    throw new InvalidOperationException("The remote system could not be added because it is missing required information.");
                }

                // A null master value leaves RegisteredMaster null.
                if (((Dictionary<string, object>)system.Grains).TryGetValue("master", out object master) && master != null)
                {
                    RegisteredMaster = GetMasterDisplayName(master);
                }

                // The architecture is set only when both keys are present.
                if (((Dictionary<string, object>)system.Grains).TryGetValue("os_family", out object family)
                    && ((Dictionary<string, object>)system.Grains).TryGetValue("cpuarch", out object architecture))
                {
                    OperatingSystemArchitecture = ParseOperatingSystemArchitecture((string)family, (string)architecture);
                }

                if (((Dictionary<string, object>)system.Grains).TryGetValue("ipv4", out object ips))
                {
                    // The ipv4 value must be an ICollection of strings. ParseAddresses drops
                    // entries that do not parse and the IPv4 loopback address.
                    IPAddresses = ParseAddresses(((ICollection)ips).Cast<string>());
                }

                if (((Dictionary<string, object>)system.Grains).TryGetValue("localhost", out object hostname))
                {
                    Hostname = (string)hostname;
                }

                if (((Dictionary<string, object>)system.Grains).TryGetValue("computer_desc", out object description))
                {
                    UserComment = (string)description;
                }

                // A system built from a minion is always registered to the current system.
                RegistrationState = RegistrationState.RegisteredToCurrentSystem;
                ConnectionState = ConvertToRemoteSystemConnectionState(system.ConnectionInformation.State);
                PersistentSystemId = system.Id;
                LastUpdated = system.LastUpdatedTimeStamp;

                PopulateSystemApiInformation(system.BagsWithResourceUris);
            }

            /// <summary>
            /// The Disconnected minion state maps to Offline, which is distinct from the
            /// Disconnected value returned for any state not listed.
            /// </summary>
            private RemoteSystemConnectionState ConvertToRemoteSystemConnectionState(ConnectionState minionState)
            {
                // A pending update is counted as connected. Unlisted states map to Disconnected.
                switch (minionState)
                {
                    case SystemsManagement.ConnectionState.ConnectedUpdateSuccessful:
                    case SystemsManagement.ConnectionState.ConnectedUpdatePending:
                        return RemoteSystemConnectionState.ConnectionSucceeded;
                    case SystemsManagement.ConnectionState.Unsupported:
                        return RemoteSystemConnectionState.Aging;
                    case SystemsManagement.ConnectionState.ConnectedUpdateFailed:
                        return RemoteSystemConnectionState.ConnectionFailed;
                    case SystemsManagement.ConnectionState.Disconnected:
                        return RemoteSystemConnectionState.Offline;
                    default:
                        return RemoteSystemConnectionState.Disconnected;
                }
            }

            /// <summary>
            /// Compared with minion timestamps so that stale MinionUpdated events are dropped.
            /// </summary>
            public DateTime LastUpdated { get; }

            public string Hostname { get; private set; }

            public IEnumerable<IPAddress> IPAddresses { get; private set; }

            public string UserComment { get; private set; }

            public int ProductId { get; private set; }

            public string ProductName { get; private set; }

            public string SerialNumber { get; private set; }

            public string DeviceClass { get; private set; }

            public string OperatingSystemArchitecture { get; private set; }

            public string VendorName { get; private set; }

            public RegistrationState RegistrationState { get; }

            public RemoteSystemConnectionState ConnectionState { get; }

            public string RegisteredMaster { get; }

            public string PersistentSystemId { get; }

            private static IEnumerable<IPAddress> ParseAddresses(IEnumerable<string> addresses)
            {
                foreach (string address in addresses)
                {
                    if (IPAddress.TryParse(address, out IPAddress ip) && !ip.Equals(IPAddress.Loopback))
                    {
                        yield return ip;
                    }
                }
            }

            /// <summary>
            /// Only the bag with the "system" resource URI supplies product fields, and hostname
            /// and comment are filled only when the grains did not provide them. Addresses from
            /// every network interface bag are then appended without duplicates.
            /// </summary>
            private void PopulateSystemApiInformation(IEnumerable<PropertyBagWithResourceUri> bagsWithResourceUris)
            {
                PropertyBagWithResourceUri system = bagsWithResourceUris.FirstOrDefault(
                    bagWithUri => bagWithUri.ResourceUri == "system");

                if (system?.Bag != null)
                {
                    var systemBag = system.Bag;

                    if (Hostname == null)
                    {
                        Hostname = (string)systemBag.GetPropertyOrDefault(AttributeTag.DriverUserAlias0, string.Empty);
                    }

                    if (UserComment == null)
                    {
                        UserComment = (string)systemBag.GetPropertyOrDefault(AttributeTag.SystemUserComment, string.Empty);
                    }

                    // The casts require the stored values to be an int and strings; any other type
                    // throws InvalidCastException.
                    ProductId = (int)systemBag.GetPropertyOrDefault(AttributeTag.ModelNumber, 0);
                    ProductName = (string)systemBag.GetPropertyOrDefault(AttributeTag.ModelName, string.Empty);
                    SerialNumber = (string)systemBag.GetPropertyOrDefault(AttributeTag.SerialNumber, string.Empty);
                    DeviceClass = (string)systemBag.GetPropertyOrDefault(AttributeTag.SystemDeviceClass, string.Empty);
                    VendorName = (string)systemBag.GetPropertyOrDefault(AttributeTag.VendorName, string.Empty);
                }

                List<IPAddress> ipAddressesList = IPAddresses?.ToList() ?? new List<IPAddress>();
                var networkBags = bagsWithResourceUris.Where(
                    x => x.Bag != null && x.Bag.HasService(ServiceType.LocalNetInterface));
                foreach (PropertyBagWithResourceUri network in networkBags)
                {
                    // Addresses sit at consecutive tags starting at TcpIPv4Address0. A count of 2
                    // reads TcpIPv4Address0 + 0 and + 1, and entries that are empty or do not
                    // parse are skipped.
                    for (int i = 0; i < (int)network.Bag.GetPropertyOrDefault(TcpIPv4AddressCount, 0); i++)
                    {
                        if (IPAddress.TryParse((string)network.Bag.GetPropertyOrDefault(TcpIPv4Address0 + i, string.Empty), out IPAddress ip) && !ipAddressesList.Contains(ip))
                        {
                            ipAddressesList.Add(ip);
                        }
                    }
                }

                // Replaces the lazy sequence with a concrete list built from the grains addresses
                // and the network bags.
                IPAddresses = ipAddressesList;
            }

            /// <summary>
            /// Compares field by field but leaves out LastUpdated, so a newer timestamp alone does
            /// not replace the entry in RemoteSystems.
            /// </summary>
            internal bool IsIdenticalTo(IRemoteSystem other)
            {
                if (other == this)
                {
                    return true;
                }
                return other != null
                    && Hostname == other.Hostname
                    && IpAddressesMatch(IPAddresses, other.IPAddresses)
                    && UserComment == other.UserComment
                    && ProductId == other.ProductId
                    && ProductName == other.ProductName
                    && SerialNumber == other.SerialNumber
                    && DeviceClass == other.DeviceClass
                    && OperatingSystemArchitecture == other.OperatingSystemArchitecture
                    && VendorName == other.VendorName
                    && RegisteredMaster == other.RegisteredMaster
                    && PersistentSystemId == other.PersistentSystemId
                    && ConnectionState == other.ConnectionState
                    && RegistrationState == other.RegistrationState;
            }

            /// <summary>
            /// Two null collections are equal and one null is not. Otherwise UnorderedEquals
            /// compares them regardless of order.
            /// </summary>
            private static bool IpAddressesMatch(IEnumerable<IPAddress> collection1, IEnumerable<IPAddress> collection2)
            {
                if (collection1 == null && collection2 == null)
                {
                    return true;
                }

                if (collection1 == null || collection2 == null)
                {
                    return false;
                }

                return collection1.UnorderedEquals(collection2);
            }
        }
    }
}
