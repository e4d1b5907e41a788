using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Runtime.Marshaling;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Base class for supporting a native target. Implements IRuntimeExecutionTarget which is the main interface
    /// the native target will implement to support being a target for the NI runtime.
    /// </summary>
    public abstract class NativeRuntimeExecutionTarget : INativeRuntimeExecutionTarget, IRuntimeExecutionTarget, IProvideTargetTypeSerializer, IProvideApplicationReference, ITargetTypeSerializer, IApplicationReferenceProvider
    {
        /// <summary>
        /// Shared by every target instance and keyed by the native context pointer, so one context
        /// maps to at most one target; guarded by _targetContextMapLock, not by any instance lock.
        /// </summary>
        private static readonly Dictionary<IntPtr, INativeRuntimeExecutionTarget> _targetContextMap = new Dictionary<IntPtr, INativeRuntimeExecutionTarget>();
        private static readonly object _targetContextMapLock = new object();

        private readonly ICompositionHost _host;
        private readonly Lazy<NativeMarshal> _targetMarshaler;
        /// <summary>
        /// Holds masters and clones alike, each keyed by its runtime id; every read and write goes
        /// through AcquireExecutableMapLock, apart from Uninitialize.
        /// </summary>
        private readonly Dictionary<NativeExecutableRuntimeId, NativeTopLevelPanelExecutable> _executionVIMap = new Dictionary<NativeExecutableRuntimeId, NativeTopLevelPanelExecutable>();
        private readonly object _executionVIMapLock = new object();

        private CancellationTokenSource _uninitializeNotificationTokenSource;
        private readonly CancellationToken _uninitializeNotificationToken;

        /// <summary>
        /// Constructor that receives the host from import
        /// </summary>
        /// <param name="host">composition host</param>
        protected NativeRuntimeExecutionTarget(ICompositionHost host)
        {
            _host = host;
            _uninitializeNotificationTokenSource = new CancellationTokenSource();
            _uninitializeNotificationToken = _uninitializeNotificationTokenSource.Token;
            // Lazy so the marshaler and the shared exports are only resolved the first time
            // Marshaler is read, not during composition.
            _targetMarshaler = new Lazy<NativeMarshal>(() => new NativeMarshal((NativeDataLibrary)NativeRuntimeExecutionLibrary.Instance, host.GetSharedExportedValues<IRefnumNativeDataTypeToValriTorExecutionHelper>()));
        }

        /// <summary>
        /// Native target subclasses will need to be able to get/set the LVContext property.
        /// </summary>
        // The editor target's executable lookup and its handlers of what the runtime reports; held in fields so the delegates the
        // runtime calls back stay alive as long as this target.
        private GetExecutable _getExecutable;
        private ReportExecutionErrorCallback _reportExecutionError;
        private AddedToTestSetCallback _addedToTestSet;
        private RemovedFromTestSetCallback _removedFromTestSet;

        /// <summary>
        /// Binds this target to a native context with the editor target's executable lookup and its handlers of the execution errors
        /// and test-set changes of the context's VIs; with <paramref name="registerWithRuntime"/> the runtime is given the handlers,
        /// which it calls when it reports them.
        /// </summary>
        public virtual void Initialize(NativeLVContext context, GetExecutable getExecutable, ReportExecutionErrorCallback reportExecutionError,
            AddedToTestSetCallback addedToTestSet, RemovedFromTestSetCallback removedFromTestSet, bool registerWithRuntime)
        {
            LVContext = context;
            _getExecutable = getExecutable;
            _reportExecutionError = reportExecutionError;
            _addedToTestSet = addedToTestSet;
            _removedFromTestSet = removedFromTestSet;
            if (registerWithRuntime)
            {
                NativeRuntimeExecutionLibrary.Instance.RegisterTargetCallbacks(context, _reportExecutionError, _addedToTestSet, _removedFromTestSet);
            }
        }

        public NativeLVContext LVContext
        {
            get;
            set;
        }

        /// <inheritdoc/>
        public NativeMarshal Marshaler
        {
            get
            {
                return _targetMarshaler.Value;
            }
        }

        /// <summary>
        /// Fires when an executable is created via TryGetOrCreateNativeExecutableSynchronous
        /// </summary>
        public event EventHandler<ExecutableCreatedEventArgs> ExecutableCreatedEventHandler;

        /// <summary>
        /// composition host
        /// </summary>
        public ICompositionHost Host { get { return _host; } }

        /// <summary>
        /// Called when the native target should be uninitialized. Note that this is called from a different thread than all other APIs.
        /// This means we must ensure all current native operations are completed before destroying all remaining executables.
        /// </summary>
        public virtual void Uninitialize()
        {
            // Cancelling before taking the lock makes every later AcquireExecutableMapLock call
            // throw OperationCanceledException, so no new caller can enter the map while the
            // executables are disposed.
            _uninitializeNotificationTokenSource.Cancel();

            // Uses the raw lock rather than AcquireExecutableMapLock, because the token is already
            // cancelled and the helper would throw here.
            lock (_executionVIMapLock)
            {
                // Only the source is cleared; the token copied in the constructor stays cancelled,
                // so the guard in AcquireExecutableMapLock keeps rejecting callers after this
                // point.
                _uninitializeNotificationTokenSource = null;
                // Disposal runs while the lock is held, so an executable's Dispose must not call
                // back into anything that takes the map lock through AcquireExecutableMapLock, or
                // it will throw.
                foreach (var vi in _executionVIMap)
                {
                    vi.Value.Dispose();
                }

                _executionVIMap.Clear();
            }
        }

        /// <summary>
        /// Adds an executable to the _executionVIMap.
        /// </summary>
        /// <param name="execId">The identifier of the native executable to add.</param>
        /// <param name="executableFunction">The native executable to add.</param>
        /// <returns>The original native executable that was already mapped to the identifier. If one isn't mapped, then this returns null.</returns>
        public NativeTopLevelPanelExecutable AddExecutable(NativeExecutableRuntimeId execId, NativeTopLevelPanelExecutable executableFunction)
        {
            NativeTopLevelPanelExecutable originalExecutable = null;
            using (AcquireExecutableMapLock())
            {
                // A duplicate id is replaced rather than rejected, and the previous entry is
                // handed back for the caller to dispose.
                if (_executionVIMap.ContainsKey(execId))
                {
                    originalExecutable = _executionVIMap[execId];
                }

                _executionVIMap[execId] = executableFunction;
            }

            return originalExecutable;
        }

        /// <summary>
        /// Removes an executable from that target's internal map.
        /// </summary>
        /// <param name="id">The identifier of the executable to be removed.</param>
        public void RemoveExecutable(NativeExecutableRuntimeId id)
        {
            NativeTopLevelPanelExecutable executableToRemove = null;
            using (AcquireExecutableMapLock())
            {
                // Removing an id that is not mapped is a no-op, and nothing removed here is
                // disposed.
                _executionVIMap.TryGetValue(id, out executableToRemove);

                if (executableToRemove != null)
                {
                    _executionVIMap.Remove(id);
                }
            }
        }
        
        #region IRuntimeExecutionTarget interface implementation

        /// <summary>
        /// Gets clones of the provided executable
        /// </summary>
        /// <param name="executableName">name of this native executable before cloning.</param>
        /// <param name="compiledComponentName">name of the compiled component name that owns this executable</param>
        /// <returns>list of all clones of the provided master executable</returns>
        public IEnumerable<ITopLevelExecutable> GetCloneExecutables(string executableName, string compiledComponentName)
        {
            var masterExecutableId = new NativeExecutableRuntimeId(executableName, LVContext, compiledComponentName);
            using (AcquireExecutableMapLock())
            {
                // ToList copies the matches while the lock is held, so the caller can enumerate
                // them after it is released.
                return _executionVIMap.Where(keyValPair => keyValPair.Key.IsCloneOf(masterExecutableId))
                    .Select(kvp => kvp.Value)
                    .ToList();
            }
        }

        /// <summary>
        /// Finds an executable
        /// </summary>
        /// <param name="predicate">The function to select the executable we're interested in</param>
        /// <returns>The desired executable</returns>
        public IEnumerable<ITopLevelExecutable> FindExecutable(Func<ITopLevelExecutable, bool> predicate)
        {
            using (AcquireExecutableMapLock())
            {
                // ToList runs the predicate and copies the matches while the lock is held, so the
                // caller can enumerate them after it is released.
                return _executionVIMap.Values.Where(predicate).ToList();
            }
        }

        /// <summary>
        /// Perform an action on each of the elements in the map, dispose of all elements in the returned IEnumerable.
        /// </summary>
        /// <param name="action">The action to perform on each of the elements in the collection</param>
        /// <returns>An IEnumerable which the caller must dispose of the elements in</returns>
        /// <remarks>
        /// The IEnumerable returned by this method should be disposed of inside a finally block.
        /// </remarks>
        public IEnumerable<NativeTopLevelPanelExecutable> PerformActionOnExecutableMap(ExecutionVIMapDisposer action)
        {
            List<NativeTopLevelPanelExecutable> vis = new List<NativeTopLevelPanelExecutable>();
            using (AcquireExecutableMapLock())
            {
                // The action runs under the map lock and may change the map; anything it adds to
                // vis becomes the caller's to dispose.
                action(_executionVIMap, vis);
            }
            return vis;
        }

        /// <summary>
        /// Acquires the executable map lock.
        /// </summary>
        /// <returns>Disposable lock</returns>
        public IDisposable AcquireExecutableMapLock()
        {
            // Checked before blocking so callers fail fast once Uninitialize has begun, without
            // waiting on the lock that Uninitialize holds.
            _uninitializeNotificationToken.ThrowIfCancellationRequested();

            bool lockTaken = false;
            var releaseDisposable = new DisposeAction(() =>
            {
                Monitor.Exit(_executionVIMapLock);
            });

            // The lock is entered before the try, so the finally only runs once the lock is
            // actually owned.
            Monitor.Enter(_executionVIMapLock);

            try
            {
                // Checked again after entering, because Uninitialize may have cancelled while this
                // thread was waiting; if so, the finally releases the lock before the exception
                // escapes.
                _uninitializeNotificationToken.ThrowIfCancellationRequested();
                lockTaken = true;
            }
            finally
            {
                if (!lockTaken)
                {
                    releaseDisposable.Dispose();
                }
            }

            // The caller must dispose this exactly once; disposing it runs Monitor.Exit.
            return releaseDisposable;
        }

        /// <summary>
        /// Try to get the desired native executable. This will try to create the native executable synchronously
        /// if the executable has not yet been created. If the executable is not able to be created synchronously
        /// (ICP executables, for example) it will return null.
        /// </summary>
        /// <param name="marshallableExecutableId">struct containing name of this native executable.</param>
        /// <returns>the native executable</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "This method is unmanaged to managed transition point")]
        public NativeTopLevelPanelExecutable TryGetOrCreateNativeExecutableSynchronous(MarshallableExecutableRuntimeId marshallableExecutableId)
        {
            var executableId = marshallableExecutableId.ToManagedRuntimeId();
            return TryGetOrCreateNativeExecutableSynchronous(executableId);
        }

        /// <summary>
        /// Try to get the desired native executable. This will try to create the native executable synchronously
        /// if the executable has not yet been created. If the executable is not able to be created synchronously
        /// (ICP executables, for example) it will return null.
        /// </summary>
        /// <param name="nativeExecutableId">the identifier of the native executable.</param>
        /// <returns>the native executable</returns>
        public NativeTopLevelPanelExecutable TryGetOrCreateNativeExecutableSynchronous(NativeExecutableRuntimeId nativeExecutableId)
        {
            var nativeExecutable = TryGetNativeExecutable(nativeExecutableId);
            if (nativeExecutable == null && nativeExecutableId.IsClone)
            {
                // The master is looked up with the same name and owning component but no clone
                // number, so it identifies the executable the clone is made from.
                var masterExecutableId = new NativeExecutableRuntimeId(nativeExecutableId.Name, LVContext, nativeExecutableId.CompiledOwningComponentRuntimeName);
                var masterExecutable = TryGetNativeExecutable(masterExecutableId);
                // Clones are only created from a LocalNativeRuntimeExecutableFunction; for any
                // other master this returns null.
                if (masterExecutable != null && masterExecutable is LocalNativeRuntimeExecutableFunction)
                {
                    var createTask = CreateCloneExecutableAsync(masterExecutable, nativeExecutableId.CloneNumber);
                    // Only a task that is already complete is used. A task scheduled from the UI
                    // thread is left running, and null is returned rather than blocking, which
                    // could deadlock.
                    if (createTask.IsCompleted)
                    {
                        nativeExecutable = createTask.Result;
                    }
                }
            }

            return nativeExecutable;
        }

        /// <summary>
        /// Called immediately after the native LabVIEW executable is cloned, but before it starts
        /// executing.
        /// </summary>
        protected virtual void ConfigureClonedExecutable()
        {
            // By default, don't do anything.
        }

        /// <summary>
        /// Gets the native executable, creating it if necessary.
        /// </summary>
        /// <param name="nativeExecutableId">The identifier of the required native executable.</param>
        /// <returns>The required native executable.</returns>
        public NativeTopLevelPanelExecutable GetOrCreateNativeExecutableSynchronous(NativeExecutableRuntimeId nativeExecutableId)
        {
            var result = TryGetOrCreateNativeExecutableSynchronous(nativeExecutableId);
            if (result == null)
            {
                throw new InvalidOperationException("Could not get or create native executable synchronously.");
            }

            return result;
        }

        /// <summary>
        /// Try to get the desired native executable asynchronously. This will try to create the native executable asynchronously
        /// if the executable has not yet been created.
        /// </summary>
        /// <param name="nativeExecutableId">the identifier of the native executable.</param>
        /// <returns>the native executable</returns>
        public Task<NativeTopLevelPanelExecutable> GetOrCreateNativeExecutableAsync(NativeExecutableRuntimeId nativeExecutableId)
        {
            var nativeExecutable = TryGetNativeExecutable(nativeExecutableId);
            if (nativeExecutable == null && nativeExecutableId.IsClone)
            {
                var masterExecutableId = new NativeExecutableRuntimeId(nativeExecutableId.Name, LVContext, nativeExecutableId.CompiledOwningComponentRuntimeName);
                var masterExecutable = TryGetNativeExecutable(masterExecutableId);
                if (masterExecutable != null && masterExecutable is LocalNativeRuntimeExecutableFunction)
                {
                    // Unlike the synchronous path, a scheduled clone creation is returned as a
                    // pending task instead of being dropped.
                    return CreateCloneExecutableAsync(masterExecutable, nativeExecutableId.CloneNumber);
                }
            }

            // Null, wrapped in a completed task, when neither the executable nor a usable master
            // exists.
            return Task.FromResult(nativeExecutable);
        }

        /// <summary>
        /// Try to get the desired native executable.
        /// Finds a native executable in the _executionVIMap.
        /// </summary>
        /// <param name="nativeExecutableId">the identifier of the native executable.</param>
        /// <returns>the native executable</returns>
        public NativeTopLevelPanelExecutable TryGetNativeExecutable(NativeExecutableRuntimeId nativeExecutableId)
        {
            NativeTopLevelPanelExecutable nativeExecutable;

            using (AcquireExecutableMapLock())
            {
                _executionVIMap.TryGetValue(nativeExecutableId, out nativeExecutable);
            }

            return nativeExecutable;
        }

        /// <summary>
        /// Adds a mapping containing a context as a key, and a target as a value.
        /// </summary>
        /// <param name="context">The NativeLVContext to serve as the key.</param>
        /// <param name="target">The NativeRuntimeExecutionTarget to serve as the value.</param>
        public static void AddToTargetContextMap(IntPtr context, INativeRuntimeExecutionTarget target)
        {
            lock (_targetContextMapLock)
            {
                // A context that is already mapped is overwritten with the new target.
                _targetContextMap[context] = target;
            }
        }

        /// <summary>
        /// Removes a mapping containing a context as a key, and a target as a value.
        /// </summary>
        /// <param name="context">The NativeLVContext which is the key of the mapping to remove.</param>
        public static void RemoveFromTargetContextMap(IntPtr context)
        {
            lock (_targetContextMapLock)
            {
                _targetContextMap.Remove(context);
            }
        }

        /// <summary>
        /// To be called from unmanaged code to get an INativeRuntimeExecutionTarget from a context.
        /// </summary>
        /// <param name="context">The context that is assumed to be the key in the NativeRuntimeExecutionTarget.TargetContextMap.</param>
        /// <returns>The INativeRuntimeExecutionTarget that the given context is bound to.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "This method is unmanaged to managed transition point")]
        public static INativeRuntimeExecutionTarget GetTargetFromContext(IntPtr context)
        {
            INativeRuntimeExecutionTarget target;

            lock (_targetContextMapLock)
            {
                // Returns null when the context is not mapped.
                _targetContextMap.TryGetValue(context, out target);
            }

            return target;
        }

        /// <summary>
        /// Uninitializes every target instance. Used when disposing the LVContext.
        /// </summary>
        public static void UninitializeAllTargets()
        {
            lock (_targetContextMapLock)
            {
                // Copied before iterating so the loop does not enumerate the live dictionary. The
                // cast throws for any INativeRuntimeExecutionTarget that does not derive from this
                // class.
                foreach (INativeRuntimeExecutionTarget target in _targetContextMap.Values.ToList())
                {
                    ((NativeRuntimeExecutionTarget)target).Uninitialize();
                }
            }
        }

        /// <summary>
        /// Adds an executable to the _executionVIMap.
        /// </summary>
        /// <param name="execId">The identifier of the clone of the master executable.</param>
        /// <param name="executableFunction">Does not need to be the actual clone, may be the master executable.
        /// If the identifier is already mapped, this is set to the native executable that is mapped to it.</param>
        /// <returns>True if the executable was added; false if the identifier was already mapped.</returns>
        private bool AddCloneExecutable(NativeExecutableRuntimeId execId, ref NativeTopLevelPanelExecutable executableFunction)
        {
            using (AcquireExecutableMapLock())
            {
                // Add-if-absent: when two threads race to create the same clone, the first one
                // stored wins and the loser receives the stored instance through the ref argument.
                if (!_executionVIMap.ContainsKey(execId))
                {
                    _executionVIMap[execId] = executableFunction;
                    return true;
                }
                else
                {
                    executableFunction = _executionVIMap[execId];
                    return false;
                }
            }
        }

        private Task<NativeTopLevelPanelExecutable> CreateCloneExecutableAsync(NativeTopLevelPanelExecutable masterExecutable, int cloneNumber)
        {
            // On the UI thread the work is moved to a prioritized scheduler; on any other thread
            // the clone is created inline and the task is already complete.
            if (PlatformDispatcher.UIDispatcher.CheckAccess())
            {
                return ScheduleCreateCloneExecutableAsync(masterExecutable, cloneNumber);
            }

            return Task.FromResult(CreateCloneExecutableCore(masterExecutable, cloneNumber));
        }

        private NativeTopLevelPanelExecutable CreateCloneExecutableCore(NativeTopLevelPanelExecutable masterExecutable, int cloneNumber)
        {
            NativeTopLevelPanelExecutable createdClone = null;

            var masterTLP = masterExecutable as LocalNativeRuntimeExecutableFunction;
            if (masterTLP != null)
            {
                try
                {
                    // Get the master VI reference.
                    VIReference masterVIRef = NativeRuntimeExecutionLibrary.Instance.GetVIReference(masterExecutable.RuntimeName, cloneNumber, LVContext);
                    // A zero reference means the native side has no VI for this clone number, so
                    // null is returned.
                    if (masterVIRef != VIReference.Zero)
                    {
                        createdClone = masterTLP.CloneNativeExecutable(cloneNumber, masterVIRef);
                        SetCurrentState(createdClone, masterVIRef);
                        var execId = new NativeExecutableRuntimeId(masterExecutable.RuntimeName, cloneNumber, LVContext, masterExecutable.CompiledOwningComponentRuntimeName);
                        // When another thread stored the clone first, createdClone now refers to
                        // that instance, and neither configuration nor the created event runs a
                        // second time.
                        if (AddCloneExecutable(execId, ref createdClone))
                        {
                            ConfigureClonedExecutable();
                            ExecutableCreatedEventHandler?.Invoke(this, new ExecutableCreatedEventArgs(createdClone, isClone: true));
                        }
                    }
                }
                catch (ObjectDisposedException)
                {
                    // Disposal during creation is reported as cancellation, consistent with what
                    // callers see when the uninitialize token is cancelled.
                    throw new OperationCanceledException(nameof(CreateCloneExecutableCore));
                }
            }

            return createdClone;
        }

        private static void SetCurrentState(NativeTopLevelPanelExecutable cloneExecutable, VIReference viRef)
        {
            DefaultExecutionState currentExecState = NativeRuntimeExecutionLibrary.Instance.GetExecutionState(viRef).ToDefaultExecutionState();
            var cloneTLP = cloneExecutable;

            // States are entered in order (Reserved, then Running, then Paused), so the clone
            // passes through each earlier state before reaching the native one.
            if (currentExecState.IsReservedButNotRunning())
            {
                cloneTLP.SetCurrentState(currentExecState);
            }
            else if (currentExecState.IsRunning())
            {
                //Make sure we were (correctly) reserved but not running before proceeding to reserved and running states
                cloneTLP.SetCurrentState(DefaultExecutionState.Reserved);
                if (currentExecState.IsRunningAndNotPaused())
                {
                    cloneTLP.SetCurrentState(currentExecState);
                }
                else if (currentExecState.IsRunningButPaused())
                {
                    cloneTLP.SetCurrentState(DefaultExecutionState.Running);
                    cloneTLP.SetCurrentState(currentExecState, ExecutionStateChangeReason.Paused);
                }
            }
        }

        private Task<NativeTopLevelPanelExecutable> ScheduleCreateCloneExecutableAsync(NativeTopLevelPanelExecutable masterExecutable, int cloneNumber)
        {
            // Get a scheduler so we don't get deadlocked if another thread is blocked, waiting for the Native Runtime execution thread to finish.
            var nativeRuntimeScheduler =
                PrioritizedTaskSchedulerManager.ActiveManager.GetTaskScheduler(
                    AsyncTaskPriority.Normal,
                    nameof(ScheduleCreateCloneExecutableAsync));

            // The uninitialize token stops the task from starting once Uninitialize has begun.
            return Task.Factory.StartNew(
                () => CreateCloneExecutableCore(masterExecutable, cloneNumber),
                _uninitializeNotificationToken,
                TaskCreationOptions.None,
                nativeRuntimeScheduler);
        }

        #endregion

        #region IProvideTargetTypeSerializer implementation

        /// <summary>
        /// Gets the target type serializer
        /// </summary>
        public ITargetTypeSerializer TargetTypeSerializer
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Creates legacy type string
        /// </summary>
        /// <param name="type">type to composite type string for</param>
        /// <param name="topLevelTypeName">top level type name</param>
        /// <returns>null; desktop type string is no longer supported</returns>
        public string CreateRuntimeTypeString(ValriTor type, string topLevelTypeName)
        {
            return null;
        }

        /// <summary>
        /// Creates a string corresponding to the value of the provided type
        /// </summary>
        /// <param name="type">type to composite value string for</param>
        /// <param name="value">value to composite value string for</param>
        /// <returns>null; desktop string data format is no longer supported</returns>
        public string CreateRuntimeValueString(ValriTor type, object value)
        {
            return null;
        }

        /// <summary>
        /// Converts the flattened string formats into a managed object
        /// </summary>
        /// <param name="flattenedType">the base64 encoded flattened type</param>
        /// <param name="flattenedValue">the base64 encoded flattened value</param>
        /// <returns>the converted managed data</returns>
        public object UnflattenToManagedData(string flattenedType, string flattenedValue)
        {
            // A fresh marshaler is built for each call instead of using the shared Lazy one.
            var marshaler = new NativeMarshal((NativeDataLibrary)NativeRuntimeExecutionLibrary.Instance, Host.GetSharedExportedValues<IRefnumNativeDataTypeToValriTorExecutionHelper>());
            byte[] valueBytes = Convert.FromBase64String(flattenedValue);
            using (NativeDataType dataType = NativeRuntimeExecutionLibrary.Instance.UnflattenNativeDataType(LVContext, Convert.FromBase64String(flattenedType)))
            {
                // The buffer allocated for the unflattened type is filled from the value bytes and
                // owned by the data buffer, which frees it when unflattening fails or once read.
                using (NativeDataBuffer dataBuffer = NativeDataBuffer.CreateNativeDataBuffer(valueBytes, dataType, marshaler))
                {
                    return dataBuffer.GetManagedValue();
                }
            }
        }

        #endregion

        #region IProvideApplicationReference Members

        /// <summary>
        /// Gets the Application Reference specific to this target provider
        /// </summary>
        public IApplicationReferenceProvider ApplicationReferenceProvider
        {
            get { return this; }
        }

        /// <summary>
        /// Gets a reference to the application on this target, if one has been allocated.
        /// </summary>
        public ApplicationReference ApplicationReference
        {
            get
            {
                return NativeRuntimeExecutionLibrary.Instance.GetApplicationReferenceFromContext(LVContext);
            }
        }
        #endregion
    }
}
