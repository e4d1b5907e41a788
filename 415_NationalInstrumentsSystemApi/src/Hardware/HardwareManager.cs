using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Restricted.SystemApi.Hardware;
using static NationalInstruments.Restricted.SystemApi.Hardware.NativeMethods;

namespace NationalInstruments.SystemApi.Hardware
{
    /// <summary>The HardwareManager class is the SystemApi interface for accessing software resources.</summary>
    /// <remarks>The API has two levels: an object-oriented interface (HardwareManager, ResourceHandle,
    /// PropertyBag, etc), and a C-style flat API exposing the same functionality (see NativeMethods
    /// class).
    /// This managed HardwareManager wraps a native class of the same name.
    /// It marshals events from native space properly into .NET space, and
    /// also invokes events on their proper synchronization contexts.</remarks>
    public sealed partial class HardwareManager : Disposable
    {
        #region Instance Fields
        /// <summary>
        /// Session name used for the shared local instance; both LocalInstance and the async
        /// initializer pass it.
        /// </summary>
        private const string LocalhostAddress = "localhost";
        private SessionHandle _session;
        private SynchronizationContext _syncContext;
        private bool _firstRefreshAllInitiated;
        /// <summary>
        /// The native library holds only function pointers to these delegates, so they are kept in
        /// readonly fields for the manager's lifetime; a delegate built inline would become
        /// collectable and the native side would call into freed memory.
        /// </summary>
        private readonly NativeMethods.TaskDispatcher _asyncTaskDelegate;
        private readonly NativeMethods.TaskDispatcher _uiTaskDelegate;
        private readonly NativeMethods.StatusEventHandler _statusEventDelegate;
        private readonly NativeMethods.ItemEventHandler _itemEventDelegate;
        /// <summary>
        /// Starts pending before any refresh has been requested, so RefreshAllTask awaited early
        /// completes with the first RefreshCompleted event.
        /// </summary>
        private TaskCompletionSource<bool> _refreshAllCompletionSource = new TaskCompletionSource<bool>();
        #endregion Instance Fields

        #region Instance Constructors
        /// <summary>Constructor</summary>
        /// <param name="system">The name of the system to initialize or attach to.</param>
        /// <param name="username">Optional username to authenticate against the chosen system.</param>
        /// <param name="password">Optional password to authenticate against the chosen system.</param>
        /// <returns>Hardware manager instance.</returns>
        public HardwareManager(string system, string username, string password)
            : this(system, username, password, SynchronizationContext.Current)
        {
        }

        /// <summary>Constructor</summary>
        /// <param name="system">The name of the system to initialize or attach to.</param>
        /// <param name="username">Optional username to authenticate against the chosen system.</param>
        /// <param name="password">Optional password to authenticate against the chosen system.</param>
        /// <param name="syncContext">The <see cref="SynchronizationContext"/> that all hardware manager events
        ///     will be dispatched on. Pass null for async contexts.</param>
        /// <returns>Hardware manager instance.</returns>
        private HardwareManager(string system, string username, string password, SynchronizationContext syncContext)
        {
            // A non-zero status means no usable session exists, so construction stops before any
            // credentials or handlers are touched.
            if (InitializeSession(system, IntPtr.Zero, out _session) != 0)
                throw new NotSupportedException();

            // Login runs only when a username or password is given; both null or empty leaves the
            // session unauthenticated.
            if (!string.IsNullOrEmpty(username) || !string.IsNullOrEmpty(password))
            {
                try
                {
                    Login(username, password);
                }
                catch
                {
                    // The constructor throws, so no Dispose will ever run on this object; the
                    // session must be released here or it leaks.
                    _session.Dispose();
                    throw;
                }
            }

            _syncContext = syncContext;

            // Delegates are stored before registration so the same instances stay reachable as
            // long as native code can invoke them.
            _asyncTaskDelegate = DispatchAsyncTask;
            _uiTaskDelegate = DispatchUITask;
            _statusEventDelegate = HandleStatusEvent;
            _itemEventDelegate = HandleItemEvent;
            // Only the dispatcher registration status is kept; a failure here is the signal used
            // below to decide whether a queue thread is needed.
            int result = RegisterTaskDispatchers(_session, _asyncTaskDelegate, _uiTaskDelegate);
            bool result2 = result == 0;
            RegisterEventHandlers(_session, _statusEventDelegate, _itemEventDelegate);
            // Default scheduler until Initialize replaces it; Initialize treats Default as "not
            // yet customized".
            TaskScheduler = TaskScheduler.Default;

            // The queue thread starts only when dispatcher registration failed and the process
            // runs under Wine; elsewhere a failed registration is left as is.
            if (!result2 && IsWineOnLinux())
            {
                // The thread is not marked background and is not tracked, so whether it blocks
                // process exit depends on when the native ProcessTaskQueue returns.
                Thread queueProcessingThread = new Thread(ProcessTaskQueue);
                queueProcessingThread.Start();
            }
        }

        #endregion Instance Constructors

        private static void ProcessTaskQueue()
        {
            // This is only called when running in Wine. It attempts to process the queue of pending tasks
            // to work around limitations in the Wine implementation of COM message pumping.
            NativeMethods.ProcessTaskQueue();
        }

        #region Instance Methods

        /// <summary>
        /// Detects Wine by looking for the wine_get_version export in ntdll.dll, which only the
        /// Wine implementation of that library provides.
        /// </summary>
        private static bool IsWineOnLinux()
        {
            try
            {
                var dll = NativeMethods.LoadLibrary("ntdll.dll");

                if (dll != IntPtr.Zero && NativeMethods.GetProcAddress(dll, "wine_get_version") != IntPtr.Zero)
                {
                    return true;
                }
            }
            catch (ThreadAbortException)
            {
                // ThreadAbortException is rethrown explicitly so the general catch below does not
                // appear to swallow an abort.
                throw;
            }
            catch (Exception)
            {
                // Treat as not running in Wine.
            }

            return false;
        }

        /// <summary>Performs a login to the native libraries. Useful if you successfully constructed a
        /// HardwareManager object for an OS on which no authentication was required, but later discover
        /// that authentication is required (because you're talking to a newer system).
        /// Throws an exception if the login fails.</summary>
        public void Login(string username, string password)
        {
            int status = NativeMethods.SetLoginCredentials(_session, username, password);
            if (status != 0)
            {
                // These two native statuses are mapped to UnauthorizedAccessException so callers
                // can tell bad credentials apart from other failures; every other non-zero status
                // becomes SysApiException.
                if (status == unchecked((int)0x8004037D) ||
                    status == unchecked((int)0x8004038A))
                {
                    throw new UnauthorizedAccessException();
                }

                throw new SysApiException(status);
            }
        }

        /// <summary>
        /// Register for shutdown notification by calling this method with a cancellation token. The caller must trigger
        /// the cancellation token when the pre-close notification is received. Doing this will cause the session to be
        /// deinitialized ahead of the post-close notification so that the caller can adequately shutdown.
        /// </summary>
        /// <param name="cancellationToken">Triggers mark the session as closing.</param>
        public void RegisterShutdownNotification(System.Threading.CancellationToken cancellationToken)
        {
            // The registration is never disposed, so the callback stays attached to the token for
            // its lifetime; cancelling more than once still calls the handler only once per
            // registration.
            cancellationToken.Register(OnShutdownNotification);
        }

        /// <summary>
        /// This method handles the pre-close notification that the SystemAPI is really shutting down.
        /// </summary>
        /// <remarks>
        /// This handles the shutdown case where the application receives a pre-close notification, triggers the
        /// cancellation token and then receives the post-close notification prior to finishing shutdown. Deinitializing
        /// the session ensures it is reinitialized instead of the hardware library is still loaded from the previous
        /// session. The behavior of the hardware manager after receiving the post-close notification is undefined.
        /// </remarks>
        private void OnShutdownNotification()
        {
            if (IsDisposed)
            {
                return;
            }

            // Cancels any pending RefreshAllTask waiters and detaches the shared instance so the
            // next LocalInstance or initializer call builds a new manager and reloads the library.
            lock (_instanceLock)
            {
                // TrySetCanceled is a no-op if the refresh already finished, so awaiters that
                // completed keep their result.
                _refreshAllCompletionSource.TrySetCanceled();
                if (this == _localInstance)
                {
                    _localInstance = null;
                    _hardwareLibrary = null;
                }
            }

            // Called outside the instance lock so a native call that blocks or calls back cannot
            // hold up other threads waiting on that lock.
            NativeMethods.PreCloseUnregister(_session);
        }

        #endregion Instance Methods

        #region Static Fields
        /// <summary>
        /// Tag under which each cached bag stores its own item ID; GetItemId reads it.
        /// </summary>
        private static readonly AttributeTag _hardwareManagerItemIdTag =
            new AttributeTag(0x0D000000, PropertyType.Guid);

        /// <summary>
        /// One static lock guards the shared instance, the loaded library, every instance's refresh
        /// completion source and every instance's pending-operation map.
        /// </summary>
        private static readonly object _instanceLock = new object();
        private static NativeSharedLibrary _hardwareLibrary;
        private static HardwareManager _localInstance;
        #endregion Static Fields

        #region Static Properties

        /// <summary>
        /// Returns a HardwareManager for the local machine.
        /// </summary>
        public static HardwareManager LocalInstance
        {
            get
            {
                // The constructor runs under the static lock, so first access from two threads
                // creates only one local manager; the constructor must not take this lock on
                // another thread.
                lock (_instanceLock)
                {
                    if (_localInstance == null)
                    {
                        // Captures SynchronizationContext.Current of whichever thread first reads
                        // this property, so events are posted to that thread's context.
                        _localInstance = new HardwareManager(LocalhostAddress, null, null);
                    }

                    return _localInstance;
                }
            }
        }

        /// <summary>
        /// The AppBuilder uses this to try to load the library at once and fail fast if it is missing. It also
        /// handles initializing the shutdown notification for the shared instance.
        /// </summary>
        public static HardwareManager TryInitializeLocalInstanceIfNeeded(
            System.Threading.CancellationToken cancellationToken, TaskScheduler taskScheduler = null)
        {
            // Monitor locks are reentrant, so the nested locks taken in LoadNativeLibraryIfNeeded
            // and LocalInstance on this thread do not deadlock.
            lock(_instanceLock)
            {
                if (!LoadNativeLibraryIfNeeded())
                {
                    return null;
                }

                var instance = HardwareManager.LocalInstance;
                instance.Initialize(cancellationToken, taskScheduler);
                return instance;
            }
        }

        /// <summary>
        /// Returns false when the native library cannot be found; once loaded, the result is cached
        /// until shutdown clears it.
        /// </summary>
        private static bool LoadNativeLibraryIfNeeded()
        {
            lock(_instanceLock)
            {
                if (_hardwareLibrary == null)
                {
                    try
                    {
                        // A null result and the two missing-file exceptions are all treated the
                        // same way, as library not present.
                        _hardwareLibrary = NativeSharedLibrary.TryLoadLibrary("niSysHwMgmt");
                        if (_hardwareLibrary == null)
                        {
                            return false;
                        }
                    }
                    catch (System.IO.FileNotFoundException)
                    {
                        return false;
                    }
                    catch (DllNotFoundException)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Can be called several times on the same instance; each call adds another shutdown
        /// registration.
        /// </summary>
        private void Initialize(
            System.Threading.CancellationToken cancellationToken, TaskScheduler taskScheduler)
        {
            RegisterShutdownNotification(cancellationToken);

            if (taskScheduler != null)
            {
                // The first non-null custom scheduler wins; passing the same one again is
                // accepted, a different one throws.
                if (TaskScheduler == TaskScheduler.Default)
                {
                    TaskScheduler = taskScheduler;
                }
                else if (TaskScheduler != taskScheduler)
                {
                    throw new InvalidOperationException(
                        "The hardware manager is already initialized with a different custom task scheduler.");
                }
            }
        }

        /// <summary>
        /// The AppBuilder uses this to try to load the library at once and fail fast if it is missing.
        /// </summary>
        public static Task<HardwareManager> TryInitializeLocalInstanceAsync(
            System.Threading.CancellationToken cancellationToken, TaskScheduler taskScheduler = null)
        {
            // This scheduler only runs the initialization work; the caller's original
            // taskScheduler, possibly null, is what Initialize receives.
            var effectiveScheduler = taskScheduler ?? TaskScheduler.Default;

            // Most callers would set the hardware and then start a task on the UI thread. So asynchronously
            // get the UI context of the caller in order to work in non-windows environments that don't default
            // to a sync context.
            var effectiveContext = SynchronizationContext.Current;

            return Task.Factory.StartNew(
                () =>
                {
                    return LoadLibraryAndInitializeLocalInstanceIfNeeded(
                        effectiveContext, cancellationToken, taskScheduler);
                },
                CancellationToken.None, TaskCreationOptions.None, effectiveScheduler);
        }

        /// <summary>
        /// Runs on the scheduler chosen in TryInitializeLocalInstanceAsync, not on the caller's
        /// thread.
        /// </summary>
        private static HardwareManager LoadLibraryAndInitializeLocalInstanceIfNeeded(
            SynchronizationContext syncContext, System.Threading.CancellationToken cancellationToken,
                TaskScheduler taskScheduler)
        {
            if (!LoadNativeLibraryIfNeeded())
            {
                return null;
            }

            return InitializeLocalInstanceIfNeeded(syncContext, cancellationToken, taskScheduler);
        }

        private static HardwareManager InitializeLocalInstanceIfNeeded(
            SynchronizationContext syncContext, System.Threading.CancellationToken cancellationToken,
                TaskScheduler taskScheduler)
        {
            lock(_instanceLock)
            {
                if (_hardwareLibrary == null)
                {
                    throw new InvalidOperationException(
                        "The hardware library should have been loaded before the async initializer is used.");
                }

                // Unlike LocalInstance, this path passes the captured caller context instead of
                // the context of the worker thread it runs on.
                if (_localInstance == null)
                {
                    _localInstance = new HardwareManager(LocalhostAddress, null, null, syncContext);
                }

                // Reads the field through the property under the same reentrant lock, so it
                // returns the instance just created or the existing one.
                var instance = HardwareManager.LocalInstance;
                instance.Initialize(cancellationToken, taskScheduler);
                return instance;
            }
        }

        /// <summary>
        /// Creates a remote hardware manager asynchronously, which is intended for C/C++ applications that directly use
        /// this API instead of the Use/DataNode/LabVIEW APIs that initialize the SystemAPI for the application.
        /// </summary>
        /// <param name="system">The name of the system to initialize or attach to.</param>
        /// <param name="username">Optional username to authenticate against the chosen system.</param>
        /// <param name="password">Optional password to authenticate against the chosen system.</param>
        /// <param name="cancellationToken">
        /// A CancellationToken used to receive the notification that the SystemAPI is shutting down, which the caller
        /// must observe and call the CancellationToken.Cancel() method: see the RegisterShutdownNotification() method.
        /// </param>
        /// <param name="taskScheduler">
        /// An optional TaskScheduler that will be used if the SystemAPI is not yet initialized, as it will be
        /// initialized by this call. A C/C++ application will use the Tasks Parallel Library directly.
        /// </param>
        public static System.Threading.Tasks.Task<HardwareManager> CreateRemoteManagerAsync(
            string system, string username, string password,
                System.Threading.CancellationToken cancellationToken, TaskScheduler taskScheduler = null)
        {
            // The library is loaded synchronously on the caller's thread so a missing library
            // surfaces as a faulted task rather than an exception from this call.
            if (!LoadNativeLibraryIfNeeded())
            {
                // If the shared library cannot be loaded then remote connections are not supported by this system.
                return Task.FromException<HardwareManager>(
                    new SysApiException(unchecked((int)0x80040378)));
            }

            var effectiveScheduler = taskScheduler ?? TaskScheduler.Default;

            // Most callers would set the hardware and then start a task on the UI thread. So asynchronously
            // get the UI context of the caller in order to work in non-windows environments that don't default
            // to a sync context.
            var effectiveContext = SynchronizationContext.Current;

            return Task.Factory.StartNew(
                () =>
                {
                    return CreateRemoteManager(
                        system, username, password, effectiveContext, cancellationToken, taskScheduler);
                },
                CancellationToken.None, TaskCreationOptions.None, effectiveScheduler);
        }

        private static HardwareManager CreateRemoteManager(
            string system, string username, string password, SynchronizationContext syncContext,
                System.Threading.CancellationToken cancellationToken, TaskScheduler taskScheduler)
        {
            // Remote managers are never stored in the shared field; the caller owns and must
            // dispose the returned instance.
            var remoteManager = new HardwareManager(system, username, password, syncContext);
            remoteManager.Initialize(cancellationToken, taskScheduler);

            return remoteManager;
        }

        #endregion Static Properties

        #region Instance Properties

        /// <summary>
        /// Returns the task that completes when the initial RefreshAll is complete.
        /// </summary>
        public Task RefreshAllTask
        {
            get
            {
                // The completion source is replaced by StartRefreshAll under this lock, so reading
                // it under the same lock returns a consistent task.
                lock(_instanceLock)
                {
                    return _refreshAllCompletionSource.Task;
                }
            }
        }

        /// <summary>
        /// Specify the task scheduler to be used for hardware manager events.
        /// </summary>
        /// <remarks>Some applications cannot be run as windows forms applications and therefore
        ///     will not have a valid SynchronizationContext. This scheduler will be used in that case.</remarks>
        public TaskScheduler TaskScheduler { get; set; }

        #endregion Instance Properties

        #region Native Interaction Methods

        /// <summary>
        /// Initiate a refresh of the entire hardware configuration.
        /// </summary>
        /// <param name="firstRefreshOnly">Whether to only initiate if this hasn't been done before.</param>
        /// <returns>If refresh was initiated</returns>
        public bool StartRefreshAll(bool firstRefreshOnly)
        {
            // Ensures a disposed manager throws before any refresh state is changed.
            ThrowIfDisposed();
            bool initedRefresh;
            lock (_instanceLock)
            {
                // With firstRefreshOnly true, a refresh starts only if none was ever started; with
                // false it always tries.
                initedRefresh = !firstRefreshOnly || !_firstRefreshAllInitiated;

                bool initialRefresh = !_firstRefreshAllInitiated;
                _firstRefreshAllInitiated = true;

                // The very first refresh uses the completion source created with the object, so a
                // new source is only needed on later refreshes.
                if (initedRefresh && !initialRefresh)
                {
                    // If the task has already completed then this is a new task. If the existing task is still pending
                    // completion then this should be a no-op.
                    if (_refreshAllCompletionSource.Task.IsCompleted)
                    {
                        _refreshAllCompletionSource = new TaskCompletionSource<bool>();
                    }
                    else
                    {
                        // A later refresh requested while one is still pending is dropped, and the
                        // caller gets false plus the existing pending task.
                        initedRefresh = false;
                    }
                }
            }

            if (initedRefresh)
            {
                // Called outside the lock so a synchronous RefreshStarted or RefreshCompleted
                // callback can take the instance lock without deadlocking.
                int status = NativeMethods.BeginRefreshAll(_session);
                if (status < 0)
                {
                    lock (_instanceLock)
                    {
                        _refreshAllCompletionSource.TrySetException(new SysApiException(status));
                    }
                }
            }

            return initedRefresh;
        }

        /// <summary>
        /// Initiate and wait for the refresh of the entire hardware configuration.
        /// </summary>
        /// <param name="firstRefreshOnly">Whether to only initiate if this hasn't been done before.</param>
        public System.Threading.Tasks.Task RefreshAllAsync(bool firstRefreshOnly)
        {
            StartRefreshAll(firstRefreshOnly);
            return RefreshAllTask;
        }

        /// <summary>
        /// Initiate the refresh of a single item.
        /// </summary>
        /// <param name="itemId">The ID of the item to refresh.</param>
        /// <param name="tagsToRefresh">The tags to refresh.</param>
        public System.Threading.Tasks.Task<PropertyBag> RefreshSingleItemAsync(Guid itemId, AttributeTag[] tagsToRefresh)
        {
            ThrowIfDisposed();
            // A fresh token per call lets several concurrent refreshes of the same item each
            // complete their own task.
            Guid refreshToken = Guid.NewGuid();
            var cs = new TaskCompletionSource<PropertyBag>();
            var kvp = new KeyValuePair<Guid, TaskCompletionSource<PropertyBag>>(refreshToken, cs);
            lock (_pendingSingleItemRefreshLock)
            {
                List<KeyValuePair<Guid, TaskCompletionSource<PropertyBag>>> refreshTokens;
                if (!_pendingSingleItemRefreshes.TryGetValue(itemId, out refreshTokens))
                {
                    refreshTokens = new List<KeyValuePair<Guid, TaskCompletionSource<PropertyBag>>>();
                    _pendingSingleItemRefreshes[itemId] = refreshTokens;
                }

                // The request is registered before the native call, so a completion event that
                // arrives immediately still finds its token.
                refreshTokens.Add(kvp);
            }

            // Throws ArgumentNullException if tagsToRefresh is null; an empty array sends a count
            // of zero.
            var tagsToRefreshAsInt = tagsToRefresh.Select(t => (int) t).ToArray();
            int status = NativeMethods.BeginRefreshSingleItem(_session, itemId, tagsToRefreshAsInt.Length, tagsToRefreshAsInt,
                    refreshToken);
            if (status < 0)
            {
                lock (_pendingSingleItemRefreshLock)
                {
                    List<KeyValuePair<Guid, TaskCompletionSource<PropertyBag>>> refreshTokens;
                    if (_pendingSingleItemRefreshes.TryGetValue(itemId, out refreshTokens))
                    {
                        refreshTokens.RemoveAll(x => x.Key == refreshToken);
                    }
                }

                cs.TrySetException(new SysApiException(status));
            }

            return cs.Task;
        }

        /// <summary>
        /// Returns a list of the currently active experts including how long each expert took to load and whether the
        /// expert succeeded in loading.
        /// </summary>
        public IReadOnlyCollection<ExpertDetails> QueryExpertDetails()
        {
            ThrowIfDisposed();
            var details = new List<ExpertDetails>();

            // Invoked synchronously by AccessAllExperts once per expert; returning true asks the
            // enumeration to continue.
            NativeMethods.ExpertResultCallback expertResultCallback = (
                displayName, version, programName, fileName, succeeded, loadDuration, initializeDuration, x) =>
            {
                details.Add(
                    new ExpertDetails(
                        displayName, version, programName, fileName, succeeded, loadDuration, initializeDuration));
                return true;
            };

            NativeMethods.AccessAllExperts(_session, expertResultCallback, IntPtr.Zero);
            return details;
        }

        /// <summary>Pass modifications to an existing resource to be verified and written back to hardware (if approved).<para/>
        ///     This function is designed for "live" reconfiguration (when the device is online and accessible to the software).</summary>
        /// <param name="itemId">The unique ID of the item to be reconfigured.</param>
        /// <param name="bagToSave">A property bag that contains the new settings for the resource. This will be cloned before
        /// making the request.</param>
        /// <param name="callback">An optional callback. If supplied, this callback will be invoked if the reconfiguration includes
        /// a save operation, and that save operation necessitates a rename of the item. Pass null if you're not supporting a rename on this item.</param>
        /// <param name="userContext">A user context to pass to the callback (if a save occurs). Note that the item will already be locked when the
        /// callback is invoked but BEFORE the property bag is passed in. If you need access to the device, call AccessPropertiesOfItemByID()</param>
        /// <param name="requiresRestart">Whether the change requested requires a system (not just device) restart to take effect.</param>
        /// <param name="detailedResults">Details in the form of a localized semicolon-parsable string.</param>

        public int SaveItem(Guid itemId, PropertyBag bagToSave, SaveRenameCallback callback, object userContext, out bool requiresRestart, out string detailedResults)
        {
            // The wrapper substitutes the managed userContext for the native context pointer,
            // which is always passed as IntPtr.Zero.
            NativeMethods.SaveRenameCallback renameCallback = null;
            if (callback != null)
            {
                renameCallback = (Guid item, int err, IntPtr ignore, ref RenameValidationMode mode) =>
                {
                    return callback(item, err, userContext, ref mode);
                };
            }

            ThrowIfDisposed();

            // Copies every tag of bagToSave into the native item, passing each tag's changed flag
            // so the native side can tell edited values from unchanged ones.
            NativeMethods.ItemCallback itemCallback = (ignoreId, bagDest, ignoreContext) =>
            { return CopyAllPropertiesToItem(bagToSave, bagDest); };

            return NativeMethods.SaveItem(_session, itemId, itemCallback, renameCallback, IntPtr.Zero, out requiresRestart, out detailedResults);
        }

        /// <summary>Pass modifications to an existing resource to be verified and written back to hardware (if approved).<para/>
        ///     This function is designed for "live" reconfiguration (when the device is online and accessible to the software).</summary>
        /// <param name="itemId">The unique ID of the item to be reconfigured.</param>
        /// <param name="bagToSave">A property bag that contains the new settings for the resource. This will be cloned before
        /// making the request.</param>
        /// <param name="callback">An optional callback. If supplied, this callback will be invoked if the reconfiguration includes
        /// a save operation, and that save operation necessitates a rename of the item. Pass null if you're not supporting a rename on this item.</param>
        /// <param name="userContext">A user context to pass to the callback (if a save occurs). Note that the item will already be locked when the
        /// callback is invoked but BEFORE the property bag is passed in. If you need access to the device, call AccessPropertiesOfItemByID()</param>

        public SaveItemResult SaveItem(Guid itemId, PropertyBag bagToSave, SaveRenameCallback callback, object userContext)
        {
            string detailedResults;
            bool requiresRestart;

            int status = SaveItem(itemId, bagToSave, callback, userContext, out requiresRestart, out detailedResults);
            return new SaveItemResult(status, detailedResults, requiresRestart);
        }

        /// <summary>
        /// This function is primarily used to reset external calibration (like clearing external temperature data)
        /// on an item.</summary>
        public int DiagnosticSelfCalibrateItem(Guid itemId, out string detailedResults)
        {
            ThrowIfDisposed();
            return NativeMethods.DiagnosticSelfCalibrateItem(_session, itemId, out detailedResults);
        }

        public HardwareOperationResult DiagnosticSelfCalibrateItem(Guid itemId)
        {
            string detailedResults;

            int status = DiagnosticSelfCalibrateItem(itemId, out detailedResults);
            return new HardwareOperationResult(status, detailedResults);
        }

        /// <summary>Tests the item's basic functionality. The level of thoroughness is controlled via the SelfTestMode parameter.</summary>
        /// <param name="itemId">The unique ID of the item to be reconfigured.</param>
        /// <param name="mode">What level of thoroughness to use when performing the self-test</param>
        public int DiagnosticSelfTestItem(Guid itemId, SelfTestMode mode, out string detailedResults)
        {
            ThrowIfDisposed();
            return NativeMethods.DiagnosticSelfTestItem(_session, itemId, (int)mode, out detailedResults);
        }

        public HardwareOperationResult DiagnosticSelfTestItem(Guid itemId, SelfTestMode mode)
        {
            string detailedResults;
            int status = DiagnosticSelfTestItem(itemId, mode, out detailedResults);
            return new HardwareOperationResult(status, detailedResults);
        }

        /// <summary>Returns a resource to its original out-of-box configuration including clearing any customization/calibration and deleting auto-detected child items.</summary>
        /// <param name="itemId">The unique ID of the item to be reconfigured.</param>
        /// <param name="mode">Specifies how deep the reset operation should go.</param>

        public int DiagnosticResetItem(Guid itemId, ResetMode mode, out bool dependentItemsDeleted, out string detailedResults)
        {
            ThrowIfDisposed();
            return NativeMethods.DiagnosticResetItem(_session, itemId, (int)mode, out dependentItemsDeleted, out detailedResults);
        }

        public ResetDeleteItemResult DiagnosticResetItem(Guid itemId, ResetMode mode)
        {
            bool dependentItemsDeleted;
            string detailedResults;

            int status = DiagnosticResetItem(itemId, mode, out dependentItemsDeleted, out detailedResults);
            return new ResetDeleteItemResult(status, detailedResults, dependentItemsDeleted);
        }

        /// <summary>
        /// Add a fake virtual device into the system for development/prototyping purposes.</summary>
        public int CreateNewItem(string expert, PropertyBag bagPrototype, bool validateOnlyWithoutSaving, out Guid itemId, out string detailedResults)
        {
            ThrowIfDisposed();

            NativeMethods.ItemCallback create = (ignoreId, bagDest, ignoreContext) =>
            {
                return CopyAllPropertiesToItem(bagPrototype, bagDest);
            };
            int result = NativeMethods.CreateNewItem(_session, expert, create, IntPtr.Zero, validateOnlyWithoutSaving,
                out itemId, out detailedResults);

            // On success the new item is read back and cached at once, raising ItemAdded without
            // waiting for a native Added event.
            if (result == 0)
            {
                TransferPropertyBagWithID(itemId);
            }

            return result;
        }

        public CreateItemResult CreateNewItem(string expert, PropertyBag bagPrototype, bool validateOnlyWithoutSaving)
        {
            Guid itemId;
            string detailedResults;

            int status = CreateNewItem(expert, bagPrototype, validateOnlyWithoutSaving, out itemId, out detailedResults);
            return new CreateItemResult(status, detailedResults, itemId);
        }

        /// <summary>
        /// Deletes a virtual device from the system (useful for removing auto-detected child resources that no longer exist)</summary>
        public int DeleteItem(Guid itemId, DeleteMode mode, out bool dependentItemsDeleted, out string detailedResults)
        {
            ThrowIfDisposed();
            return NativeMethods.DeleteItem(_session, itemId, (int)mode, out dependentItemsDeleted, out detailedResults);
        }

        public ResetDeleteItemResult DeleteItem(Guid itemId, DeleteMode mode)
        {
            bool dependentItemsDeleted;
            string detailedResults;

            int status = DeleteItem(itemId, mode, out dependentItemsDeleted, out detailedResults);
            return new ResetDeleteItemResult(status, detailedResults, dependentItemsDeleted);
        }

        private int AddPendingOperationTask(TaskCompletionSource<int> taskCompletionSource)
        {
            lock (_instanceLock)
            {
                // Key is one more than the largest pending key, so keys restart from 1 once the
                // map empties; example: pending keys {1, 4} give 5.
                var operationKey = (_pendingOperationsWithStatus.Any() ? _pendingOperationsWithStatus.Keys.Max() : 0) + 1;
                _pendingOperationsWithStatus[operationKey] = taskCompletionSource;
                return operationKey;
            }
        }

        /// <summary>Exports the current system configuration back into a local file, then scans that file into a
        /// property bag and auto-applies all changes based on the time-stamps of each resource.</summary>
        public Task<int> UpdateCacheWithExportAsync()
        {
            ThrowIfDisposed();

            var taskCompletionSource = new TaskCompletionSource<int>();
            int operationKey = AddPendingOperationTask(taskCompletionSource);

            // The key travels through the native context pointer and comes back in the status
            // event's context, where HandleOperationCompleted looks it up.
            int status = NativeMethods.BeginUpdateCacheWithExport(_session, (IntPtr)operationKey);
            if (status < 0)
            {
                // A negative status means the operation never started; the task completes at once
                // with that status, but the key stays in the pending map because no completion
                // event will remove it.
                taskCompletionSource.TrySetResult(status);
            }

            return taskCompletionSource.Task;
        }

        /// <summary>
        /// This function allows the bulk-import of configuration information from an external source into the current
        /// hardware configuration. The format of the incoming data (or how it is obtained) is irrelevant - only the
        /// content.
        ///
        /// Metadata is included so that the system function can ignore conflicts where old (or new) configurations are
        /// known and controlled, or, more importantly, issued in the correct order (since system scans may come in at
        /// a time when they appear older than an explicit configuration change.)
        ///
        /// If any errors or strange conflicts are found by the system (such as a missing expert or a failure to
        /// contact a device), the operation may abort without modifying the state of the system configuration.
        /// However, alternatively, if that is too risky for your operation, the import may scan the entire
        /// configuration to build an exhaustive list of problems to return to the user. Thereby a host (like Use or
        /// LabVIEW) can tell the user all the problems up front, validate the entire block of data, then begin
        /// applying the changes. In addition, some changes might be valid (and applied) as long as you're willing to
        /// accept potential risks.
        /// </summary>
        /// <param name="bagsToImport">The new data.</param>
        /// <param name="systemImportMode">The mode in which to import the data.</param>
        /// <param name="itemSpecificOptions">And item-override options, such as renaming specific devices or forcing
        ///     recreation.</param>
        /// <param name="validateOnly">Whether the import is validate-only.</param>
        public ImportConfigurationResult ImportConfiguration(
            IEnumerable<PropertyBag> bagsToImport,
                SystemImportMode systemImportMode,
                    IEnumerable<ItemImportOption> itemSpecificOptions, bool validateOnly)

        {
            ThrowIfDisposed();
            // The bags are materialized once so the count passed to the native call matches what
            // the enumerator will hand out.
            var bagList = bagsToImport.ToList();
            var itemImportOptions = itemSpecificOptions.Select(x => new NativeMethods.ItemImportOption()
                {
                    SourceItemURI = x.SourceItemUri, DestinationItemURI = x.DestinationItemUri,
                        ImportMode = (int)x.ImportMode,
                }).ToArray();

            using(var importBagEnumerator = bagList.GetEnumerator())
            {
                NativeMethods.ItemCallback callback = (ignoreId, bagDest, ignoreContext) =>
                {
                    // The native side pulls one bag per callback in list order; a return of 1
                    // signals there are no more bags.
                    return importBagEnumerator.MoveNext() ? CopyAllPropertiesToItem(importBagEnumerator.Current, bagDest) : 1;
                };

                var itemImportResults = new List<ItemImportResult>();
                NativeMethods.ImportResultCallback importResultCallback = (resultHandle, ignoreContext) =>
                {
                    ItemImportResult result;
                    // Only results that could be read are collected; returning false asks the
                    // native enumeration to stop.
                    bool bagValid = GetItemImportResultData(resultHandle, out result);

                    if (bagValid)
                    {
                        itemImportResults.Add(result);
                    }

                    return bagValid;
                };

                bool requireRestart;
                int status = NativeMethods.ImportConfiguration(_session, bagList.Count, callback,
                    (int)systemImportMode, itemImportOptions.Length, itemImportOptions, validateOnly, IntPtr.Zero,
                    out requireRestart, importResultCallback);

                return new ImportConfigurationResult(status, requireRestart, itemImportResults);
            }
        }

        /// <summary>
        /// Clears all experts which clears the entire system configuration and removes all resources from the system
        /// in the background.
        /// </summary>
        public Task<int> ClearAllSystemConfigurationAsync()
        {
            ThrowIfDisposed();

            var taskCompletionSource = new TaskCompletionSource<int>();
            int operationKey = AddPendingOperationTask(taskCompletionSource);

            // Completes through the same pending-operation mechanism as
            // UpdateCacheWithExportAsync.
            int status = NativeMethods.BeginClearAllSystemConfiguration(_session, (IntPtr)operationKey);
            if (status < 0)
            {
                taskCompletionSource.TrySetResult(status);
            }

            return taskCompletionSource.Task;
        }

        /// <summary>
        /// Begins upgrading a device's firmware from the specified firmware file. This will register the upgade task
        /// and start it. To query for the status of the upgrade, call CheckFirmwareStatus.
        /// </summary>
        public HardwareOperationResult BeginFirmwareFileUpgrade(
            Guid itemId, bool autoStopTasks, bool alwaysOverwrite, string firmwareFilename)
        {
            string detailedResults;

            var status = NativeMethods.BeginFirmwareFileUpgrade(
                _session, itemId, autoStopTasks, alwaysOverwrite, firmwareFilename, out detailedResults);
            return new HardwareOperationResult(status, detailedResults);
        }

        /// <summary>
        /// Begins upgrading a device's firmware from the specified firmware version found in the firmware repository.
        /// This will register the upgade task and start it. To query for the status of the upgrade, call
        /// CheckFirmwareStatus.
        /// </summary>
        public HardwareOperationResult BeginFirmwareVersionUpgrade(
            Guid itemId, bool autoStopTasks, bool alwaysOverwrite, string firmwareVersion)
        {
            string detailedResults;

            var status = NativeMethods.BeginFirmwareVersionUpgrade(
                _session, itemId, autoStopTasks, alwaysOverwrite, firmwareVersion, out detailedResults);
            return new HardwareOperationResult(status, detailedResults);
        }

        /// <summary>
        /// Begins erasing firmware the firmware of the specified device. To query the status of the firmware, call
        /// CheckFirmwareStatus.
        /// </summary>
        public HardwareOperationResult BeginFirmwareErase(Guid itemId, bool autoStopTasks)
        {
            string detailedResults;

            var status = NativeMethods.BeginFirmwareErase(_session, itemId, autoStopTasks, out detailedResults);
            return new HardwareOperationResult(status, detailedResults);
        }

        /// <summary>
        /// Polls the status of a firmware upgrade or erase operation on a device. A non-zero status will be returned
        /// if updating the firmware failed. The value of the status indicates how long the calling thread should
        /// wait before polling the firmware status again.
        /// </summary>
        public FirmwareStatusResult CheckFirmwareStatus(Guid itemId)
        {
            int intFirmwareStatus;
            int calledAgainAfterMs;
            string detailedResults;

            var status = NativeMethods.CheckFirmwareStatus(
                _session, itemId, out intFirmwareStatus, out calledAgainAfterMs, out detailedResults);

            // Cast without range checking; an unknown native value becomes an unnamed
            // FirmwareStatus value.
            var firmwareStatus = (FirmwareStatus) intFirmwareStatus;
            var firmwareUpgradeResult = new FirmwareStatusResult(
                status, detailedResults, firmwareStatus, calledAgainAfterMs);
            return firmwareUpgradeResult;
        }

        #endregion Native Interaction Methods

        #region Property Bag Collection Wrapper Methods

        /// <summary>Queries the hardware manager to determine if a property bag is already stored with the specified ID.</summary>
        /// <param name="itemId">The item ID to look for.</param>
        public bool ContainsID(Guid itemId)
        {
            ThrowIfDisposed();
            lock (_bagMapSyncObject)
            {
                return _bagMap.ContainsKey(itemId);
            }
        }

        /// <summary>Returns a reference to a stored property bag.</summary>
        /// <param name="itemId">The item ID to query.</param>
        public PropertyBag GetItem(Guid itemId)
        {
            ThrowIfDisposed();
            lock (_bagMapSyncObject)
            {
                // Throws KeyNotFoundException for an unknown ID; TryGetItem is the non-throwing
                // form.
                return _bagMap[itemId];
            }
        }

        /// <summary>Attempts to return a reference to a stored property bag.</summary>
        /// <param name="itemId">The item ID to query for.</param>
        /// <param name="item">The item class.</param>
        public bool TryGetItem(Guid itemId, out PropertyBag item)
        {
            ThrowIfDisposed();
            lock (_bagMapSyncObject)
            {
                return _bagMap.TryGetValue(itemId, out item);
            }
        }

        /// <summary>
        /// Returns the ID for the specified bag.
        /// </summary>
        /// <param name="bag">The bag.</param>
        public Guid GetItemId(IReadOnlyPropertyBag bag)
        {
            // Throws if the bag lacks the ID tag; the cast assumes the tag's value is a Guid.
            return (Guid)bag[_hardwareManagerItemIdTag];
        }

        #endregion

        #region Callbacks

        /// <remarks>This is a convatinace function that iterates the items to find the first one that
        ///     matches the predicate.</remarks>
        /// <param name="predicate">The predicate to test each item with.</param>
        /// <returns>The first item that matches the predicate or null.</returns>
        public IReadOnlyPropertyBag GetFirstItem(Func<IReadOnlyPropertyBag, bool> predicate)
        {
            ThrowIfDisposed();
            lock (_bagMapSyncObject)
            {
                // The predicate runs while the cache lock is held, so it must not call back into
                // members that wait on that lock from another thread.
                foreach (var kvp in _bagMap)
                {
                    try
                    {
                        if (predicate(kvp.Value))
                        {
                            return kvp.Value;
                        }
                    }
                    catch (SysApiException)
                    {
                        // The predicate may have specified a tag that hasn't been retrieved. If so, the excpetion is
                        // legitimate and shouldn't be propagated.
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Iterates all known hardware items without any filter on the list.
        /// </summary>
        public IReadOnlyCollection<IReadOnlyPropertyBag> GetAllItems()
        {
            return GetAllItems(bag => true);
        }

        /// <summary>Iterates the list of known hardware items to buld a list of items matching a predicate.</summary>
        /// <param name="predicate">
        /// A function that returns true if an input device item should be included in the result list, false if not.
        /// </param>
        public IReadOnlyCollection<IReadOnlyPropertyBag> GetAllItems(Func<IReadOnlyPropertyBag, bool> predicate)
        {
            ThrowIfDisposed();
            var itemsMatchingPredicate = new List<IReadOnlyPropertyBag>();
            lock (_bagMapSyncObject)
            {
                // Returns a snapshot list; bags themselves are the live cached objects, which
                // later updates may modify.
                foreach (var kvp in _bagMap.Values)
                {
                    try
                    {
                        if (predicate(kvp))
                        {
                            itemsMatchingPredicate.Add(kvp);
                        }
                    }
                    catch (SysApiException)
                    {
                        // The predicate may have specified a tag that hasn't been retrieved. If so, the excpetion is
                        // legitimate and shouldn't be propagated.
                    }
                }
            }

            return itemsMatchingPredicate;
        }

        /// <summary>Executes a callback for each known hardware item.<para/>
        ///     Note that the iteration locks the internal list, so DO NOT call back into the library, or you
        ///     may cause dead-locks.</summary>
        /// <param name="action">A callback to invoke for each item.</param>
        [Obsolete("2018-01-16: Use GetFirstItem or GetAllItems.")]
        public void ForEachItem(Action<Guid, PropertyBag> action)
        {
            ThrowIfDisposed();
            lock (_bagMapSyncObject)
            {
                foreach (var kvp in _bagMap)
                {
                    action(kvp.Key, kvp.Value);
                }
            }
        }

        /// <summary>Executes a callback for each known hardware item.<para/>
        ///     Note that the iteration locks the internal list, so DO NOT call back into the library, or you
        ///     may cause dead-locks.</summary>
        /// <param name="predicate">A function that returns true if an input device item should
        ///     be included in the result list, false if not.</param>
        /// <param name="action">A callback to invoke for each item.</param>
        [Obsolete("2018-01-16: Use GetFirstItem or GetAllItems.")]
        public void ForEachItem(Func<PropertyBag, bool> predicate, Action<Guid, PropertyBag> action)
        {
            ThrowIfDisposed();
            lock (_bagMapSyncObject)
            {
                foreach (var kvp in _bagMap)
                {
                    try
                    {
                        if (predicate(kvp.Value))
                        {
                            action(kvp.Key, kvp.Value);
                        }
                    }
                    catch (SysApiException)
                    {
                        // The predicate may have specified a tag that hasn't been retrieved. If so, the excpetion is
                        // legitimate and shouldn't be propagated.
                    }
                }
            }
        }

        /// <summary>Executes a callback for each child of a given parent item.</summary>
        /// <param name="action">A callback to invoke for each child.</param>
        /// <param name="parentID">An item ID representing the parent of interest.</param>
        [Obsolete("2018-01-16: You should manage resource relationships in application-specific logic.")]
        public void ForEachChild(Action<Guid, PropertyBag> action, Guid parentID)
        {
            ThrowIfDisposed();
            lock (_bagMapSyncObject)
            {
                // The native child query runs inside the cache lock, so native callbacks that need
                // the cache can block until the loop ends.
                foreach (var childID in GetChildrenForItem(parentID))
                {
                    PropertyBag childBag;
                    if (_bagMap.TryGetValue(childID, out childBag))
                    {
                        action(childID, childBag);
                    }
                }
            }
        }

        #endregion Callbacks

        #region Notification Events

        /// <summary>Occurs when a mass refresh operation starts.</summary>
        public event EventHandler RefreshAllStarted;

        /// <summary>Occurs when a mass refresh operation finishes.</summary>
        public event EventHandler RefreshAllComplete;

        /// <summary>Occurs when the connection to the given system is unexpectedly lost.</summary>
        public event EventHandler ConnectionLost;

        /// <summary>Occurs when a device is discovered.</summary>
        public event EventHandler<HardwareItemEventArgs> ItemAdded;

        /// <summary>Occurs when a device is removed from the hardware manager.</summary>
        public event EventHandler<HardwareItemEventArgs> ItemRemoved;

        /// <summary>Occurs when a device's information is updated in the hardware manager.</summary>
        public event EventHandler<HardwareItemChangedEventArgs> ItemChanged;

        /// <summary>Occurs before a refresh operation is performed on a specific item.</summary>
        public event EventHandler<HardwareItemEventArgs> ItemRefreshStarted;

        /// <summary>Occurs after a refresh operation is performed on a specific item.</summary>
        public event EventHandler<HardwareItemEventArgs> ItemRefreshComplete;

        private void OnRefreshAllStarted(EventArgs e)
        {
            RefreshAllStarted?.Invoke(this, e);
        }

        private void OnRefreshAllComplete(EventArgs e)
        {
            // The completion source is marked done before handlers run so that awaiters and event
            // subscribers both see the refresh as finished.
            lock(_instanceLock)
            {
                _refreshAllCompletionSource.TrySetResult(true);
            }
            RefreshAllComplete?.Invoke(this, e);
        }

        private void OnConnectionLost(EventArgs e)
        {
            ConnectionLost?.Invoke(this, e);
        }

        private void OnItemAdded(HardwareItemEventArgs e)
        {
            ItemAdded?.Invoke(this, e);
        }

        private void OnItemRemoved(HardwareItemEventArgs e)
        {
            // The pending-refresh entry for the item is dropped only if it has no outstanding
            // requests; tasks still waiting stay registered.
            ItemRemoved?.Invoke(this, e);

            lock (_pendingSingleItemRefreshLock)
            {
                List<KeyValuePair<Guid, TaskCompletionSource<PropertyBag>>> refreshTokens;
                if (_pendingSingleItemRefreshes.TryGetValue(e.ID, out refreshTokens)
                        && !refreshTokens.Any())
                {
                    _pendingSingleItemRefreshes.Remove(e.ID);
                }
            }
        }

        private void OnItemChanged(HardwareItemChangedEventArgs e)
        {
            ItemChanged?.Invoke(this, e);
        }

        private void OnItemRefreshStarted(HardwareItemEventArgs e)
        {
            ItemRefreshStarted?.Invoke(this, e);
        }

        private void OnItemRefreshComplete(HardwareItemEventArgs e,  Guid[] completedRefreshTokens)
        {
            ItemRefreshComplete?.Invoke(this, e);

            // Nothing is looked up when the completion carries no tokens, which is the case for
            // refreshes not started through RefreshSingleItemAsync.
            if (completedRefreshTokens.Any())
            {
                lock (_pendingSingleItemRefreshLock)
                {
                    List<KeyValuePair<Guid, TaskCompletionSource<PropertyBag>>> refreshTokens;
                    if (_pendingSingleItemRefreshes.TryGetValue(e.ID, out refreshTokens))
                    {
                        foreach (var cs in
                                refreshTokens.Where(x => completedRefreshTokens.Contains(x.Key)).Select(z => z.Value))
                        {
                            // Each matching task receives the cached bag, which is null if the
                            // item is not in the cache.
                            cs.SetResult(e.Item);
                        }

                        // Matched entries are removed after completion so a repeated token cannot
                        // complete the same task twice.
                        refreshTokens.RemoveAll(x => completedRefreshTokens.Contains(x.Key));
                    }
                }
            }
        }

        #endregion Notification Events

        /// <summary>
        /// Called from native code through the registered delegate, possibly on any thread.
        /// </summary>
        private void HandleStatusEvent(IntPtr session, StatusEventReason reason, int status, IntPtr context)
        {
            // This can occur if the app disposes but some packets continue to arrive en route to the hardware manager.
            if (IsDisposed)
            {
                return;
            }

            switch (reason)
            {
                case StatusEventReason.RefreshStarted:
                    OnRefreshAllStarted(EventArgs.Empty);
                    break;
                case StatusEventReason.RefreshCompleted:
                    OnRefreshAllComplete(EventArgs.Empty);
                    break;
                case StatusEventReason.SystemStatusOperationCompleted:
                    // The native context pointer carries back the operation key created by
                    // AddPendingOperationTask.
                    HandleOperationCompleted(status, (int)context);
                    break;
                case StatusEventReason.SystemConnectionLost:
                    OnConnectionLost(EventArgs.Empty);
                    break;
            }
        }

        private void HandleOperationCompleted(int status, int contextKey)
        {
            lock (_instanceLock)
            {
                TaskCompletionSource<int> tcs;
                if (_pendingOperationsWithStatus.TryGetValue(contextKey, out tcs))
                {
                    tcs.TrySetResult(status);
                    // Removing after completion keeps the map holding only operations whose
                    // completion has not arrived yet.
                    _pendingOperationsWithStatus.Remove(contextKey);
                }
            }
        }

        private void HandleItemEvent(IntPtr session, ItemEventReason reason, Guid itemId, int tokenCount, Guid[] tokens)
        {
            // This can occur if the app disposes but some packets continue to arrive en route to the hardware manager.
            if (IsDisposed)
            {
                return;
            }

            switch (reason)
            {
                case ItemEventReason.Added:
                case ItemEventReason.Changed:
                case ItemEventReason.ExpertsAdded:
                    TransferPropertyBagWithID(itemId);
                    break;
                case ItemEventReason.Removed:
                    RemoveDevice(itemId);
                    break;
                case ItemEventReason.RefreshStarted:
                    OnItemRefreshStarted(itemId);
                    break;
                case ItemEventReason.RefreshCompleted:
                    // The tokens array is ignored when the count is zero, so OnItemRefreshComplete
                    // always receives a non-null array.
                    var requestTokens = tokenCount == 0 ? new Guid[0] : tokens;
                    OnItemRefreshComplete(itemId, requestTokens);
                    break;
            }
        }

        /// <summary>
        /// Reads every property of the item from native code into the cached bag and raises
        /// ItemAdded or ItemChanged once the lock is released.
        /// </summary>
        private void TransferPropertyBagWithID(Guid itemId)
        {
            PropertyBag bag = null, changes = null;
            bool newBag;
            int result;
            lock (_bagMapSyncObject)
            {
                newBag = !_bagMap.TryGetValue(itemId, out bag);
                NativeMethods.PropertyCallback propCallback;
                if (newBag)
                {
                    bag = new PropertyBag();
                }
                else if (ItemChanged != null)
                {
                    changes = new PropertyBag();
                    foreach (var t in bag.AttributeTags)
                    {
                        changes.SetProperty(t, bag[t], false);
                    }
                }

                // Properties are written straight into the cached bag, so readers holding that bag
                // see values change in place.
                propCallback = (itemHandle, tag, type, context) =>
                {
                    return CopySinglePropertyFromItem(itemHandle, tag, type, bag);
                };

                result = NativeMethods.AccessPropertiesOfItemByID(_session, itemId, propCallback, IntPtr.Zero);
                // A failed read leaves the bag out of the map for new items; an existing bag may
                // already hold partly updated values.
                if (result >= 0)
                {
                    // Clears change flags so values read from hardware are not treated as user
                    // edits in a later save.
                    bag.ClearChangedTags();
                    _bagMap[itemId] = bag;
                }
            }

            if (result >= 0)
            {
                // Events are raised outside the cache lock so handlers can query the cache without
                // deadlocking.
                if (newBag)
                {
                    OnItemAdded(new HardwareItemEventArgs(itemId, bag));
                }
                else if (changes != null)
                {
                    OnItemChanged(new HardwareItemChangedEventArgs(itemId, changes, bag));
                }
            }
        }

        private delegate int GetPropertyFunc<T>(IntPtr itemHandle, int tag, out T value);

        private static bool CopySinglePropertyFromItem<T>(
            IntPtr itemHandle, PropertyBag bag, int tag, PropertyType type, GetPropertyFunc<T> func)
        {
            T value;
            // A non-zero native status skips the tag and returns false, leaving any earlier value
            // in the bag.
            if (func(itemHandle, tag, out value) != 0)
            {
                return false;
            }

            bag[(AttributeTag)tag] = new SysProperty(value, type);
            return true;
        }

        private static bool CopySingleTimestampPropertyFromItem(IntPtr itemHandle, PropertyBag bag, int tag)
        {
            SysApiTimestamp value;
            if (NativeMethods.GetItemTimestamp(itemHandle, tag, out value) != 0)
            {
                return false;
            }

            try
            {
                // Some timestamps contain invalid data such as a negative.
                bag[(AttributeTag)tag] = new SysProperty(value.ToDateTime(), PropertyType.Timestamp);
            }
            catch (SysApiException )
            {
                // Leave the value alone.
            }

            // Returns true even when conversion failed, so the bad timestamp is skipped without
            // reporting a failure for that tag.
            return true;
        }

        private static bool CopySinglePropertyFromItem(IntPtr itemHandle, int tag, int intType, PropertyBag bag)
        {
            var type = (PropertyType)intType;
            switch (type)
            {
                case PropertyType.Bool:
                    return CopySinglePropertyFromItem<bool>(itemHandle, bag, tag, type,
                        NativeMethods.GetItemBool);
                case PropertyType.Int:
                    return CopySinglePropertyFromItem<int>(itemHandle, bag, tag, type,
                        NativeMethods.GetItemInt);
                case PropertyType.UnsignedInt:
                    return CopySinglePropertyFromItem<uint>(itemHandle, bag, tag, type,
                        NativeMethods.GetItemUInt);
                case PropertyType.Double:
                    return CopySinglePropertyFromItem<double>(itemHandle, bag, tag, type,
                        NativeMethods.GetItemDouble);
                case PropertyType.UnicodeString:
                    return CopySinglePropertyFromItem<string>(itemHandle, bag, tag, type,
                        NativeMethods.GetItemString);
                case PropertyType.Guid:
                    return CopySinglePropertyFromItem<Guid>(itemHandle, bag, tag, type,
                        NativeMethods.GetItemGuid);
                case PropertyType.Timestamp:
                    return CopySingleTimestampPropertyFromItem(itemHandle, bag, tag);
            }

            // Unknown property types are not copied and are reported as false.
            return false;
        }

        private static int CopySinglePropertyToItem(PropertyBag source, AttributeTag tag, IntPtr destination)
        {
            var property = source[tag];
            var type = property.Type;
            switch (type)
            {
                case PropertyType.Bool:
                    return NativeMethods.SetItemBool(destination, (int)tag, source.IsPropertyChanged(tag), (bool) property.Value);
                case PropertyType.Int:
                    return NativeMethods.SetItemInt(destination, (int)tag, source.IsPropertyChanged(tag), (int) property.Value);
                case PropertyType.UnsignedInt:
                    return NativeMethods.SetItemUInt(destination, (int)tag, source.IsPropertyChanged(tag), (uint) property.Value);
                case PropertyType.Double:
                    return NativeMethods.SetItemDouble(destination, (int)tag, source.IsPropertyChanged(tag), (double) property.Value);
                case PropertyType.UnicodeString:
                    return NativeMethods.SetItemString(destination, (int)tag, source.IsPropertyChanged(tag), (string) property.Value);
                case PropertyType.Guid:
                    return NativeMethods.SetItemGuid(destination, (int)tag, source.IsPropertyChanged(tag), (Guid) property.Value);
                case PropertyType.Timestamp:
                    var ts = new SysApiTimestamp((DateTime) property.Value);
                    return NativeMethods.SetItemTimestamp(destination, (int)tag, source.IsPropertyChanged(tag), ts);
            }

            // Returned for property types with no native setter, as a generic failure HRESULT.
            return unchecked((int)0x80004005);
        }

        private static int CopyAllPropertiesToItem(PropertyBag source, IntPtr destination)
        {
            try
            {
                int status = 0;
                foreach (var tag in source.AttributeTags)
                {
                    status = CopySinglePropertyToItem(source, tag, destination);
                    if (status != 0)
                    {
                        // Stops at the first failing tag; tags after it are not written.
                        break;
                    }
                }

                return status;
            }
            catch (Exception e)
            {
                // Any exception, such as a bad cast of a property value, becomes its HRESULT so it
                // does not cross back into native code.
                return e.HResult;
            }
        }

        private static bool GetItemImportResultData(IntPtr resultHandle, out ItemImportResult result)
        {
            string sourceUri, destinationUri, detailedResultsSeparatedByNewline;
            int importCreateNewItemMode, importMode;
            string sourceDeviceModel;
            int importError;
            var status = NativeMethods.GetItemImportResultData(resultHandle, out sourceUri, out destinationUri,
                out detailedResultsSeparatedByNewline, out importCreateNewItemMode, out sourceDeviceModel,
                out importMode, out importError);

            if (status == 0)
            {
                result = new ItemImportResult(importError, sourceDeviceModel, sourceUri, destinationUri,
                    detailedResultsSeparatedByNewline.Split(new[] { '\n' },
                    StringSplitOptions.RemoveEmptyEntries),
                    (CreateNewItemModes)importCreateNewItemMode, (ItemImportMode)importMode);

                return true;
            }

            result = null;
            return false;
        }

        private void RemoveDevice(Guid itemId)
        {
            PropertyBag bag = null;
            lock (_bagMapSyncObject)
            {
                _bagMap.TryGetValue(itemId, out bag);
                _bagMap.Remove(itemId);
            }

            // Raised even for an item that was not cached, with a null bag.
            OnItemRemoved(new HardwareItemEventArgs(itemId, bag));
        }

        private List<Guid> GetChildrenForItem(Guid parentID)
        {
            var childIDs = new List<Guid>();
            NativeMethods.ItemCallback childCallback = (itemId, itemHandle, context) =>
            {
                childIDs.Add(itemId);

                // SYSAPI_C_S_OK
                return 0;
            };

            NativeMethods.AccessAllChildren(_session, parentID, childCallback, IntPtr.Zero);
            return childIDs;
        }

        private void OnItemRefreshStarted(Guid itemId)
        {
            PropertyBag bag = null;
            lock (_bagMapSyncObject)
            {
                _bagMap.TryGetValue(itemId, out bag);
            }

            OnItemRefreshStarted(new HardwareItemEventArgs(itemId, bag));
        }

        private void OnItemRefreshComplete(Guid itemId, Guid[] completedRefreshTokens)
        {
            PropertyBag bag = null;
            lock (_bagMapSyncObject)
            {
                _bagMap.TryGetValue(itemId, out bag);
            }

            OnItemRefreshComplete(new HardwareItemEventArgs(itemId, bag), completedRefreshTokens);
        }

        private void DispatchAsyncTask(
            IntPtr session, NativeMethods.Action action, IntPtr context)
        {
            if (action == null)
            {
                return;
            }

            // Runs on the manager's TaskScheduler, so a custom scheduler set through Initialize
            // also receives native async work.
            Task.Factory.StartNew(
                () => { action(context); },
                CancellationToken.None, TaskCreationOptions.None, TaskScheduler);
        }

        private void DispatchUITask(IntPtr session, NativeMethods.Action action, IntPtr context)
        {
            if (action == null)
            {
                return;
            }

            // If no synchronization context was specified, attempt to use the default
            if (_syncContext == null)
            {
                DispatchAsyncTask(session, action, context);
                return;
            }

            _syncContext.Post(param => { action(context); }, null);
        }

        #region IDisposable Support

        protected override void DisposeManagedResources()
        {
            // Session is released before the cache is cleared; native events still in flight are
            // dropped by the IsDisposed checks in the handlers.
            _session?.Dispose();

            lock (_bagMapSyncObject)
            {
                _bagMap.Clear();
            }
        }

        #endregion Disposable Support
    }
}
