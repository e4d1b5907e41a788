using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.NativeTarget;
using NationalInstruments.Restricted.NativeTarget.EventTracing;
using NationalInstruments.Restricted.NativeTarget.Runtime;
using ErrorReportedFormattingStrings = NationalInstruments.NativeTarget.Runtime.ErrorReportedFormattingStrings;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Manages a local native execution target
    /// </summary>
    public partial class LocalNativeExecutionTarget : NativeExecutionTarget, IComponentPathResolver
    {
        /// <summary>
        /// Occurs when an  executable function is removed from the test set.
        /// </summary>
        public event EventHandler<ExecutableRemovedEventArgs>? ExecutableRemoved;

        private readonly string? _projectGuid;

        private readonly IRuntimeComponentManager _runtimeComponentManager;
        /// <summary>
        /// Each callback delegate is held in a readonly field for the target's lifetime so the
        /// native runtime keeps a live delegate; a lambda or method group passed straight to a
        /// Register call could be collected while native code still holds its pointer.
        /// </summary>
        private readonly LogOutputMessageCallback _logOutputMessageCallback;
        private readonly NativeExecutionLibrary.DeployFromSourceForOpenVIReferenceCallback _deployFromSourceForOpenVIReferenceCallback;
        private readonly LogEntryCallback _logEntryCallback;
        private readonly NativeExecutionLibrary.GetProjectPathCallback _getProjectPathCallback;
        private readonly NativeExecutionLibrary.GetComponentPathCallback _getComponentPathCallback;
        private readonly NativeExecutionLibrary.GetComponentPathFromNameCallback _getComponentPathFromNameCallback;
        private readonly NativeExecutionLibrary.GetComponentPropertiesCallback _getComponentPropertiesCallback;
        private readonly NativeExecutionLibrary.GetQualifiedTargetNameCallback _getQualifiedTargetNameCallback;
        private readonly IsInByReferenceComponentCallback _isInByReferenceComponentCallback;
        private readonly DeployComponentFromSourceCallback _deployComponentFromSourceCallback;
        private readonly ComponentReferenceOpenedCallback _componentReferenceOpenedCallback;
        private readonly ComponentReferenceClosedCallback _componentReferenceClosedCallback;
        /// <summary>
        /// Nullable and not readonly because Uninitialize clears it to release the captured
        /// delegate; callbacks that use it afterwards would throw.
        /// </summary>
        private DeployFromSourceForOpenVIReferenceAsync? _deployFromSourceForOpenVIReferenceAsyncDelegate;
        private Func<string>? _getProjectPathDelegate;

        /// <summary>
        /// Keyed by editor name and filled only while LoadVIBuffer holds _loadVIBufferLock;
        /// OnAddedToTestSet uses the entry to build the executable once the VI reference exists,
        /// and LoadVIBuffer removes it before returning.
        /// </summary>
        private readonly Dictionary<CompilableDefinitionName, Action<NativeExecutableEditorId, VIReference>> _createNativeExecutable = new Dictionary<CompilableDefinitionName, Action<NativeExecutableEditorId, VIReference>>();

        private readonly object _loadVIBufferLock = new object();
        /// <summary>
        /// Maps a component identity to its loaded token; an identity present here is reloaded
        /// rather than loaded again. Reads and writes here take no lock.
        /// </summary>
        private readonly Dictionary<string, ExecutableComponentToken> _executionComponentMap = new Dictionary<string, ExecutableComponentToken>();
        /// <summary>
        /// Guarded by locking the dictionary itself; every access below takes that lock because the
        /// native callbacks and the UI thread both reach it.
        /// </summary>
        private readonly Dictionary<NativeExecutableRuntimeId, LocalNativeExecutableType> _executionTypeMap = new Dictionary<NativeExecutableRuntimeId, LocalNativeExecutableType>();
        private readonly object _initializationLock = new object();
        /// <summary>
        /// Set under _initializationLock so Initialize allocates the context and registers
        /// callbacks only once, even when called concurrently.
        /// </summary>
        private bool _initialized;

        /// <summary>
        /// Avoid consuming LVRTE resources after object cleanup began, to prevent GC cascade.
        /// </summary>
        private bool _closing;
        private readonly object _closingLock = new object();

        // For command line target.
        /// ctor
        public LocalNativeExecutionTarget(
            QualifiedName targetName,
            Composition.ICompositionHost host,
            string? projectGuid,
            DeployFromSourceForOpenVIReferenceAsync deployFromSourceForOpenVIReferenceAsyncDelegate,
            Func<string> getProjectPathDelegate,
            Func<bool> getAutomaticErrorHandlingUserSetting,
            IRuntimeComponentManager runtimeComponentManager)
            : base(
                targetName,
                new LocalNativeRuntimeExecutionTarget(host, getAutomaticErrorHandlingUserSetting))
        {
            _projectGuid = projectGuid;
            // These delegates are created once here and then registered against the context in
            // Initialize, so the same delegate instances are the ones the native side calls back.
            _logOutputMessageCallback = OnLogOutputMessage;
            _deployFromSourceForOpenVIReferenceCallback = OnOpenVIReference;
            _logEntryCallback = HandleLogEntry;
            _getProjectPathCallback = GetProjectPath;
            _getComponentPathCallback = GetComponentPath;
            _getComponentPathFromNameCallback = GetComponentPathFromName;
            _getComponentPropertiesCallback = GetComponentProperties;
            _getQualifiedTargetNameCallback = GetQualifiedTargetName;
            _isInByReferenceComponentCallback = IsInByReferenceComponent;
            _deployComponentFromSourceCallback = DeployComponentFromSource;
            _componentReferenceOpenedCallback = OnComponentReferenceOpened;
            _componentReferenceClosedCallback = OnComponentReferenceClosed;
            _runtimeComponentManager = runtimeComponentManager;
            _deployFromSourceForOpenVIReferenceAsyncDelegate = deployFromSourceForOpenVIReferenceAsyncDelegate;
            _getProjectPathDelegate = getProjectPathDelegate;
        }

        // Forwards to the correct internal implementation
        private void HandleLogEntry(
            string? file,
            int line,
            string? rcsid,
            DebugOutputLevel level,
            int uid,
            string? message)
        {
            // Native log entries arrive on native threads and are passed straight to the shared
            // library log with no thread hop.
            LoggingSupport.HandleLogEntry(NativeExecutionLibrary.Instance.Log, file, line, rcsid, level, uid, message);
        }

        private void GetProjectPath(MarshallableExecutableRuntimeId executableId, IntPtr stringHandle)
        {
            // Uses the null-forgiving operator; after Uninitialize sets the delegate to null, a
            // late native call here throws.
            string? projectPath = _getProjectPathDelegate!();
            MarshalStringToNative(stringHandle, projectPath);
        }

        private void GetComponentPath(MarshallableExecutableRuntimeId executableId, IntPtr stringHandle)
        {
            // On failure a null path is passed on, and MarshalStringToNative then leaves the
            // native buffer untouched.
            string? componentPath;
            try
            {
                var managedId = executableId.ToManagedEditorId(TargetName);
                componentPath = _runtimeComponentManager.GetComponentPath(new CompilableDefinitionName(
                    managedId.CompiledSourceName.SourceName, managedId.CompiledOwningComponentRuntimeName, managedId.CompiledSourceName.Subscope));
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // The native caller gets no string written back in this case, not an empty one.
                componentPath = null;
                Log.ReportErrorInternal(2284204251, e, "Caught exception trying to get the component path");
            }
            MarshalStringToNative(stringHandle, componentPath);
        }

        private void GetComponentPathFromName(string itemEncodedName, IntPtr stringHandle)
        {
            string? componentPath;
            try
            {
                var editorName = CompilableDefinitionNameExtensions.ParseSimpleFullyQualifiedNameWithSubscope(
                    itemEncodedName.RuntimeNameToEditorName(TargetName));
                componentPath = _runtimeComponentManager.GetComponentPath(editorName);
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // Unlike GetComponentPath, failure here yields an empty string, so the native
                // handle is resized to zero bytes.
                componentPath = String.Empty;
                Log.ReportErrorInternal(1457280119, e, "Caught exception trying to get the component path");
            }
            MarshalStringToNative(stringHandle, componentPath);
        }

        private RuntimeErrorCode GetComponentProperties(string componentName, IntPtr componentPropertiesPointer)
        {
            // Stays Default if the lookup returns Default; that result is logged but still
            // marshalled and reported as Success.
            var sourceComponentProperties = ComponentProperties.Default;
            try
            {
                // Blocks the native calling thread until the asynchronous lookup finishes.
                sourceComponentProperties = _runtimeComponentManager.GetComponentPropertiesFromSourceAsync(componentName).SynchronouslyWait();
                if (sourceComponentProperties == ComponentProperties.Default)
                {
                    Log.ReportError(2452702694, "Should always resolve the component successfully. Component name: " + componentName);
                }
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                Log.ReportErrorInternal(1703698442, e, "Caught exception trying to get the component properties. Component name: " + componentName);
                // Failure returns an error code and leaves the native structure at
                // componentPropertiesPointer unwritten.
                return RuntimeErrorCode.DeployComponentFailed;
            }
            MarshalComponentPropertiesToNative(componentPropertiesPointer, sourceComponentProperties);
            return RuntimeErrorCode.NoError;
        }

        /// <summary>
        /// Common base implementation for converting a managed UTF-16 string to a native C string UTF-8
        /// </summary>
        private static void MarshalStringToNative(IntPtr bufferHandle, string? value)
        {
            //This method must work with a null value, but some Marshal.Copy code in earlier versions of the framework did not.
            if (value != null)
            {
                // The handle is resized to the UTF-8 byte count, with no terminating zero added;
                // "é" becomes 2 bytes, so the handle size is 2, not 1.
                var bytes = Encoding.UTF8.GetBytes(value);
                NativeExecutionLibrary.Instance!.DSSetHandleSize(bufferHandle, (UIntPtr)bytes.Length);
                // bufferHandle is a handle (a pointer to a pointer); the data pointer is read from
                // it only after the resize, because resizing may move the block.
                var outBufferHandle2 = Marshal.ReadIntPtr(bufferHandle);
                Marshal.Copy(bytes, 0, outBufferHandle2, bytes.Length);
            }
        }

        /// <summary>
        /// Converts a managed string to a new native C string (UTF-8, zero-terminated) in the runtime's memory, which the
        /// native caller owns; null gives a null pointer.
        /// </summary>
        private static IntPtr MarshalStringToNative(string? value)
        {
            if (value == null)
            {
                return IntPtr.Zero;
            }
            var bytes = Encoding.UTF8.GetBytes(value);
            IntPtr nativeString = NativeExecutionLibrary.Instance!.DSNewPointer((UIntPtr)(bytes.Length + 1));
            Marshal.Copy(bytes, 0, nativeString, bytes.Length);
            Marshal.WriteByte(nativeString, bytes.Length, 0);
            return nativeString;
        }

        /// <summary>
        /// Common base converts a .NET ComponentProperties object to its native equivalent
        /// </summary>
        private static void MarshalComponentPropertiesToNative(IntPtr componentPropertiesPointer, ComponentProperties sourceComponentProperties)
        {
            // The exports are copied to a list once so the count and the pointer array below come
            // from the same sequence.
            var exports = sourceComponentProperties.Exports.ToList();
            ComponentPropertiesPointers componentPropertiesPointers =
                new ComponentPropertiesPointers(
                    MarshalStringToNative(sourceComponentProperties.Name),
                    MarshalStringToNative(sourceComponentProperties.Company),
                    MarshalStringToNative(sourceComponentProperties.Product),
                    MarshalStringToNative(sourceComponentProperties.Version),
                    MarshalStringToNative(sourceComponentProperties.Description),
                    sourceComponentProperties.IsPlugin,
                    sourceComponentProperties.Exports.Count(),
                    MarshalStringsToNative(exports));
            // fDeleteOld is false because the target memory is owned by the native caller and
            // holds no earlier structure to free.
            Marshal.StructureToPtr(componentPropertiesPointers, componentPropertiesPointer, false);
        }

        /// <summary>
        /// Converts an array of managed strings to an array of pointers to native strings
        /// </summary>
        private static IntPtr MarshalStringsToNative(IList<string?> managedStrings)
        {
            // The array holds one pointer-sized slot per string; with 3 exports on a 64-bit
            // process that is 3 * 8 = 24 bytes.
            IntPtr arrayHandle = NativeExecutionLibrary.Instance!.DSNewPointer((UIntPtr)(IntPtr.Size * managedStrings.Count));
            for (int i = 0; i < managedStrings.Count; i++)
            {
                IntPtr nativeString = MarshalStringToNative(managedStrings[i]);
                // The slot for string i starts at byte IntPtr.Size * i, so entry 2 on a 64-bit
                // process is at offset 16.
                Marshal.WriteIntPtr(arrayHandle, IntPtr.Size * i, nativeString);
            }
            return arrayHandle;
        }

        /// <summary>
        /// Returns the string representation of the current execution target name.
        /// </summary>
        /// <returns>The serialized target name.</returns>
        private string GetQualifiedTargetName()
        {
            return TargetName.ToSerializedString();
        }

        /// <summary>
        /// NationalInstruments.NativeTarget implementation of this method,
        /// does nothing but the 'Design' target, which has a no-op implementatino of this method.
        /// </summary>
        /// <param name="context">The Context</param>
        /// <param name="target">The target</param>
        private void AddToTargetContextMap(NativeLVContext context, INativeRuntimeExecutionTarget target)
        {
            NativeRuntimeExecutionTarget.AddToTargetContextMap(context.Value, target);
        }

        /// <summary>
        /// NationalInstruments.NativeTarget implementation of this method.
        /// </summary>
        /// <param name="context">The Context</param>
        private void RemoveFromTargetContextMap(NativeLVContext context)
        {
            NativeRuntimeExecutionTarget.RemoveFromTargetContextMap(context.Value);
        }

        /// <inheritdoc/>
        public override NativeLVContext LVContext
        {
            get => NativeRuntimeExecutionTarget.LVContext;
            protected set
            {
                // The old context leaves the map before the new one is stored, so callbacks keyed
                // by the old context can no longer resolve to this target.
                var oldContext = NativeRuntimeExecutionTarget.LVContext;
                if (!oldContext.IsNull())
                {
                    RemoveFromTargetContextMap(oldContext);
                }

                // The local is reused for the new value: from here on it holds the incoming
                // context, not the previous one.
                oldContext = value;
                NativeRuntimeExecutionTarget.LVContext = oldContext;

                if (!oldContext.IsNull())
                {
                    // The new context is added to the map only after it is set on the runtime
                    // target, so lookups through the map find a target already pointing at it.
                    AddToTargetContextMap(oldContext, this);
                }
            }
        }

        #region ITarget overrides

        /// <summary>
        /// Initializes this target.
        /// </summary>
        public void Initialize()
        {
            // A disposed target only logs here; initialization still continues below.
            if (!NativeExecutionTargetValid())
            {
                Log.ReportError(1971653994, "LocalNativeExecutionTarget has been disposed, but we're calling Initialize() on it.");
            }
            lock (_initializationLock)
            {
                if (_initialized)
                {
                    return;
                }
                // The flag is set before the allocation and registration steps, so if any of them
                // throws, later calls return early and do not retry.
                _initialized = true;
                // The context must be allocated and set before any Register call, since each
                // callback is registered against it.
                LVContext = NativeRuntimeExecutionLibraryRestricted.AllocateLVContext(_projectGuid);
                // The runtime target is wired to this object's executable lookup, error, and test
                // set handlers before the native callbacks are registered.
                NativeRuntimeExecutionTarget.Initialize(LVContext, GetExecutable, OnExecutionError, OnAddedToTestSet, OnRemovedFromTestSet, true);
                NativeExecutionLibrary.Instance!.RegisterLogOutputMessageCallback(LVContext, _logOutputMessageCallback);
                NativeExecutionLibrary.Instance.RegisterVIServerCallbacks(LVContext, _deployFromSourceForOpenVIReferenceCallback);
                NativeExecutionLibrary.Instance.RegisterContextLogEntryCallback(LVContext, LoggingSupport.MinimumLoggingLevel, _logEntryCallback);
                NativeExecutionLibrary.Instance.RegisterGetProjectPathCallback(LVContext, _getProjectPathCallback);
                NativeExecutionLibrary.Instance.RegisterGetComponentPathCallback(LVContext, _getComponentPathCallback);
                NativeExecutionLibrary.Instance.RegisterGetComponentPathFromNameCallback(LVContext, _getComponentPathFromNameCallback);
                NativeExecutionLibrary.Instance.RegisterGetComponentPropertiesCallback(LVContext, _getComponentPropertiesCallback);
                NativeExecutionLibrary.Instance.RegisterGetQualifiedTargetNameCallback(LVContext, _getQualifiedTargetNameCallback);
                NativeExecutionLibrary.Instance.RegisterIsInByReferenceComponentCallback(LVContext, _isInByReferenceComponentCallback);
                NativeExecutionLibrary.Instance.RegisterDeployComponentFromSourceCallback(LVContext, _deployComponentFromSourceCallback);
                NativeExecutionLibrary.Instance.RegisterComponentReferenceCallbacks(LVContext, _componentReferenceOpenedCallback, _componentReferenceClosedCallback);
            }
        }

        /// <inheritdoc/>
        protected override void DoDisposeExecutable(
            NativeExecutableRuntimeId executableId,
            NativeTopLevelPanelExecutable? executableFunction)
        {
            if (executableFunction != null)
            {
                // The dispose runs on a thread pool thread, so this method returns before disposal
                // is done and the caller must not assume it has finished.
                ThreadPool.QueueUserWorkItem(unused => executableFunction.Dispose());
            }
        }

        /// <summary>
        /// Verify that this NativeExecutionTarget is valid (i.e. not stale)
        /// </summary>
        /// <returns>true if the NativeExecutionTarget is valid</returns>
        private bool NativeExecutionTargetValid()
        {
            // _closing is read under the same lock Uninitialize uses to set it, so a callback that
            // sees false started before closing was recorded.
            lock (_closingLock)
            {
                return !_closing;
            }
        }

        internal LocalNativeExecutableFunction? GetLocalNativeExecutableFunction(CompilableDefinitionName executableName, int cloneNumber = 0)
        {
            // Clone number 0 by default selects the master executable, not a clone.
            var runtimeId = executableName.ToRuntimeExecutableId(TargetName, LVContext, cloneNumber);
            return GetLocalNativeExecutableFunction(runtimeId);
        }

        /// <summary>
        /// Returns the appropriate executable function for the executable Id. This will return null
        /// if the executable does not yet exist in the current context.
        /// </summary>
        /// <returns>The executable function for the given nativeExecutableId, or null if it cannot be found</returns>
        /// <seealso cref="LocalNativeExecutableId"/>
        /// <seealso cref="LocalNativeExecutableFunction"/>
        public LocalNativeExecutableFunction? GetLocalNativeExecutableFunction(NativeExecutableRuntimeId nativeExecutableId)
        {
            return TryGetNativeExecutable(nativeExecutableId) as LocalNativeExecutableFunction;
        }

        /// <summary>
        /// Returns the executable if it exists, otherwise it returns null. For local execution all VIs are already created.
        /// </summary>
        protected override IExecutable? TryGetExecutable(CompilableDefinitionName executableName, int cloneNumber)
        {
            var runtimeId = executableName.ToRuntimeExecutableId(TargetName, LVContext, cloneNumber);
            return TryGetNativeExecutable(runtimeId);
        }

        /// <summary>
        /// Retrieves the native executable given an identifier.
        /// </summary>
        private NativeExecutable? GetExecutable(MarshallableExecutableRuntimeId marshallableExecutableId)
        {
            if (!NativeExecutionTargetValid())
            {
                // After closing starts, native lookups get null, so no new managed executables are
                // handed out during teardown.
                return null;
            }
            var nativeExecutableId = marshallableExecutableId.ToManagedRuntimeId();
            return GetExecutable(nativeExecutableId);
        }

        /// <summary>
        /// Retrieves the native executable given an identifier.
        /// </summary>
        private NativeExecutable? GetExecutable(NativeExecutableRuntimeId nativeExecutableId)
        {
            var result = TryGetNativeExecutable(nativeExecutableId) as NativeExecutable;
            // When no function executable matches, the class map is checked next, so a class type
            // can also be returned for a runtime id.
            result ??= GetAlreadyLoadedType(nativeExecutableId);
            return result;
        }

        private LocalNativeExecutableType? GetLocalType(NativeExecutableRuntimeId id)
        {
            return GetAlreadyLoadedType(id);
        }

        private void RemoveLocalType(NativeExecutableRuntimeId id)
        {
            lock (_executionTypeMap)
            {
                // The key check is under the same lock as the removal, so a concurrent LoadClass
                // cannot put a new type in between.
                if (_executionTypeMap.ContainsKey(id))
                {
                    _executionTypeMap.Remove(id);
                }
            }
        }

        /// <summary>
        /// Called when an error occurs while executing the given executable.
        /// </summary>
        private void OnExecutionError(MarshallableExecutableRuntimeId topLevelMarshallableExecutableId, MarshallableExecutableRuntimeId sourceMarshallableExecutableId, string? sourceId, RuntimeErrorCode errorCode, string message)
        {
            // Both lookups start on the calling native thread and are awaited later on the UI
            // thread, so the native callback does not block.
            var topLevelNativeExecutableTask = GetOrCreateNativeExecutableAsync(topLevelMarshallableExecutableId.ToManagedRuntimeId());
            var sourceNativeExecutableTask = GetOrCreateNativeExecutableAsync(sourceMarshallableExecutableId.ToManagedRuntimeId());
            // The work is skipped if the target has started closing by the time the dispatcher
            // runs it.
            UIDispatcher.BeginInvoke(NativeExecutionTargetValid, async () =>
            {
                try
                {
                    // The top-level executable is cast with the null-forgiving operator; a null
                    // result passes through into the event arguments unchecked.
                    var topLevelExecutableFunction = (LocalNativeExecutableFunction)(await topLevelNativeExecutableTask)!;
                    var sourceExecutableFunction = (LocalNativeExecutableFunction?)(await sourceNativeExecutableTask);
                    if (sourceExecutableFunction is null)
                    {
                        // A missing source executable is logged and the error is not dispatched
                        // to any executable.
                        Log.ReportError(935898246, $"There was an error during execution of user's G-code, but failed to find the source executable for reporting the error.{Environment.NewLine}Execution error code: {(int)errorCode}{Environment.NewLine}Execution error message: {message}");
                        return;
                    }
                    sourceExecutableFunction!.OnExecutionError(new NativeErrorReportedEventArgs(topLevelExecutableFunction, sourceExecutableFunction, sourceId, errorCode, message));
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    NativeExecutionLibrary.Instance.Log.ReportError(2425686690, e);
                    // Exceptions are logged and rethrown, so they surface on the dispatcher as
                    // well as in the log.
                    throw;
                }
            }, nameof(OnExecutionError));
        }

        private void OnShouldBePurgedWhenWindowClosed(MarshallableExecutableRuntimeId marshallableExecutableId)
        {
            try
            {
                // Only top-level panel executables are marked; any other executable type, or none
                // found, does nothing.
                var localNativeExecutableFunction = GetLocalNativeExecutableFunction(marshallableExecutableId.ToManagedRuntimeId()) as NativeTopLevelPanelExecutable;
                localNativeExecutableFunction?.SetShouldBePurgedWhenWindowClosed();
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                NativeExecutionLibrary.Instance.Log.ReportError(4127251078, e);
                throw;
            }
        }

        /// <summary>
        /// Called after a VI has been deployed (by loading). This will make sure a native
        /// library is created for the VI to be put on the test set.
        /// </summary>
        private void OnAddedToTestSet(VIReference viRef, MarshallableExecutableRuntimeId marshallableExecutableId)
        {
            // Running this on the UI thread, since NativExecutionLibrary.CreateAndInitializeLocalNativeExecutableFunction calls native LVRT code that requires the UI thread.
            // After it jumps back to the UI thread, it makes sure the NativeTarget hasn't been already disposed.
            CompileHelper.SynchronouslyHoldUiThreadCancelable(
                UIDispatcher, NativeExecutionTargetValid,
                canceled =>
                {
                    // Canceled means the target started closing before the UI thread was reached,
                    // so no executable is created.
                    if (canceled)
                    {
                        return;
                    }

                    try
                    {
                        var editorId = marshallableExecutableId.ToManagedEditorId(TargetName);
                        var runtimeId = marshallableExecutableId.ToManagedRuntimeId();
                        NativeTargetEventSource.Log.OnAddedToTestSet(runtimeId);
                        // A clone is copied from its master, not built from the pending create
                        // delegate.
                        if (runtimeId.IsClone)
                        {
                            // We only want to do any work on a clone once all clones of the user VI
                            // are created, or else if the VI is re-deployed, we won't clone the right instances.
                            if (HasRequestsForAllCloneExecutablesToBeCreated(editorId.CompiledSourceName))
                            {
                                // The master id is rebuilt from the clone's name without a clone
                                // number, which selects clone 0.
                                var runtimeExecutableId = new NativeExecutableRuntimeId(runtimeId.Name, this.LVContext, runtimeId.CompiledOwningComponentRuntimeName);
                                var masterExecutable = GetLocalNativeExecutableFunction(runtimeExecutableId);
                                if(masterExecutable != null)
                                {
                                    // The clone is registered and announced only when the master
                                    // is already loaded; otherwise this clone's test set event is
                                    // dropped.
                                    var clone = (LocalNativeRuntimeExecutableFunction)masterExecutable.CloneNativeExecutable(runtimeId.CloneNumber, viRef);
                                    AddExecutable(runtimeId, clone);
                                    OnExecutableCreated(editorId, clone);
                                }

                            }
                        }
                        else
                        {
                            // We know that it isn't a VI, in which case we don't do anything (an event may be fired down that says otherwise if this executable was deployed from
                            // source, but we need to ignore that event because the source data required to create this executable can't be provided by OpenVIReference, or else it
                            // might retrieve an old executable that would produce stale results if deployed).
                            if (CreateNativeExecutable(editorId, viRef))
                            {
                                // Need to notify to say it's created
                                var createdExecutable = GetLocalNativeExecutableFunction(runtimeId);
                                // A missing executable is only logged; the call below then
                                // receives null.
                                if (createdExecutable == null)
                                {
                                    Log.ReportError(3194110587, $"created an executable for {editorId.CompiledSourceName} but cannot retrieve the executable from the map.");
                                }
                                OnExecutableCreated(editorId, (NativeExecutable)createdExecutable!);
                            }
                        }
                    }
                    catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                    {
                        NativeExecutionLibrary.Instance.Log.ReportError(4133523965, e);
                        throw;
                    }
                }, nameof(OnAddedToTestSet));
        }

        /// <summary>
        /// Called after a VI has been trashed (upon unloading a VI that has a disconnected panel)
        /// </summary>
        private void OnRemovedFromTestSet(MarshallableExecutableRuntimeId marshallableExecutableId)
        {
            // We need to dispose and remove the proper mappping for this executable. Trashing the VI already took care of
            // attempting to close the panel, but we need to take care of removing the mapping
            // and also handling perhaps racy calls to the executable before it was really removed from the test set.
            // Running this on the UI thread, since we're going to do UI thread things like invalide the executable.
            CompileHelper.SynchronouslyDoOnUIThreadCancelable(
                UIDispatcher, NativeExecutionTargetValid,
                canceled =>
                {
                    // Canceled means the target is closing, so teardown is left to Uninitialize.
                    if (canceled)
                    {
                        return;
                    }

                    try
                    {
                        var editorId = marshallableExecutableId.ToManagedEditorId(TargetName);
                        var runtimeId = marshallableExecutableId.ToManagedRuntimeId();
                        // The lookup happens before the event is logged; later steps depend only
                        // on whether a function executable exists for the id.
                        var executable = GetLocalNativeExecutableFunction(runtimeId);
                        NativeTargetEventSource.Log.OnRemovedFromTestSet(runtimeId);
                        if (executable != null)
                        {
                            // The mapping is removed before listeners are told, so a handler that
                            // looks the id up again does not find the removed executable.
                            RemoveExecutable(runtimeId);
                            NotifyExecutableRemoved(editorId, runtimeId, executable);
                            // The object released the LVRT refnum already (via trashVI), so don't call ReleaseVIReference,
                            // since the LVRT has allowed that VIReference to be recycled and ReleaseVIReference would be disavowing the wrong reference.
                            executable.DisavowReference();
                        }
                        else
                        {
                            // We know that it isn't a VI, in which case we do the new-style class deallocation
                            var localType = GetLocalType(runtimeId);
                            // Only class types registered through LoadClass are removed here; an
                            // id found in neither map is ignored.
                            if (localType != null)
                            {
                                RemoveLocalType(runtimeId);
                                NotifyExecutableRemoved(editorId, runtimeId, localType);
                            }
                        }
                    }
                    catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                    {
                        NativeExecutionLibrary.Instance.Log.ReportError(4181651949, e);
                        throw;
                    }
                }, nameof(OnRemovedFromTestSet));
        }

        private bool IsInByReferenceComponent(MarshallableExecutableRuntimeId marshallableExecutableId)
        {
            try
            {
                var executableId = marshallableExecutableId.ToManagedEditorId(TargetName);
                return _runtimeComponentManager.IsInByReferenceComponent(executableId.CompiledSourceName.SourceName);
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                NativeExecutionLibrary.Instance.Log.ReportError(1242512964, e);
                throw;
            }
        }

        private RuntimeErrorCode DeployComponentFromSource(string componentName)
        {
            try
            {
                // Blocks the native calling thread until the source search completes.
                var currentQualifiedNames = _runtimeComponentManager.FindComponentQualifiedNamesFromSourceAsync(componentName).SynchronouslyWait();
                if (!currentQualifiedNames.Any())
                {
                    // The result depends on how many components match: none gives
                    // ComponentNotFound, one is deployed unless it is an application component,
                    // and more than one gives AmbiguousComponentName.
                    return RuntimeErrorCode.ComponentNotFound;
                }

                if (currentQualifiedNames.HasExactly(1))
                {
                    return _runtimeComponentManager.IsApplicationComponent(currentQualifiedNames.Single()) ?
                        RuntimeErrorCode.InvalidComponentPath :
                        NativeExecutionLibrary.Instance.DeployComponentIfNecessary(LVContext, componentName);
                }

                // Ambiguous component names
                return RuntimeErrorCode.MultipleComponentsWithSameNameFound;
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                NativeExecutionLibrary.Instance.Log.ReportError(2306819716, e);
                throw;
            }
        }

        private void OnComponentReferenceOpened(string componentName, uint componentReference)
        {
            _runtimeComponentManager.NotifyComponentReferenceOpened(componentName, componentReference);
        }

        private void OnComponentReferenceClosed(string componentName, uint componentReference)
        {
            _runtimeComponentManager.NotifyComponentReferenceClosed(componentName, componentReference);
        }

        private void NotifyExecutableRemoved(NativeExecutableEditorId editorNameNativeExecutableId, NativeExecutableRuntimeId runtimeNameNativeExecutableId, IExecutable removedExecutable)
        {
            OnExecutableInvalidated(editorNameNativeExecutableId, removedExecutable);
            // Clones are only invalidated; ExecutableRemoved fires for non-clones only, using the
            // runtime name.
            if (!runtimeNameNativeExecutableId.IsClone)
            {
                // Notify for editor and runtime name for non-clone case.
                OnExecutableRemoved(runtimeNameNativeExecutableId.Name);
            }
        }

        /// <summary>
        /// Fires <see cref="ExecutableRemoved"/> if an executable is not needed anymore.
        /// </summary>
        /// <param name="identity">A string represent the identify of the executable function.</param>
        protected virtual void OnExecutableRemoved(string identity)
        {
            ExecutableRemoved?.Invoke(this, new ExecutableRemovedEventArgs(identity));
        }

        private void OnLogOutputMessage(string source, string message, int severity, bool highlightSource)
        {
            // This is queued with an always-valid check, so messages are still delivered to the UI
            // after the target starts closing.
            UIDispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid, () => DebugHostSupport.LogMessage(new DebugMessage(source, (DebugMessageSeverity)severity, message, highlightSource)), nameof(OnLogOutputMessage));
        }

        private RuntimeErrorCode OnOpenVIReference(string? viName, string? componentName, string? callingVIName, string? callingVIOwningComponentName, bool restrictToVISourceMoc, out VIReference viReference)
        {
            // NOTE: Only one NativeExecutionTarget could be created at a time so that this callback could be invoked by LvRTE successfully.
            viReference = 0;
            try
            {
                // This method is supposed to execute on LabVIEW worker thread. To be safe, we check and report an InvalidOperationException.
                if (!NativeExecutionLibrary.Instance!.NativeUIThreadDispatcher.CheckAccess())
                {
                    // The null-forgiving operator means a call after Uninitialize throws
                    // NullReferenceException, which the InvalidOperationException handler below
                    // does not catch.
                    var result = _deployFromSourceForOpenVIReferenceAsyncDelegate!(viName, componentName, callingVIName, callingVIOwningComponentName, restrictToVISourceMoc).SynchronouslyWait();
                    viReference = result.viReference;
                    return result.errorCode;
                }
                NativeExecutionLibrary.Instance.Log.ReportError(2706480859, new InvalidOperationException("Cannot invoke this callback on NCG UI thread."));
                return RuntimeErrorCode.NotOnUIThreadMessage;
            }
            catch (InvalidOperationException ex)
            {
                NativeExecutionLibrary.Instance.Log.ReportError(1303695608, ex);
                return RuntimeErrorCode.NotOnUIThreadMessage;
            }
        }

        /// <summary>
        /// Executable running on the caller thread
        /// </summary>
        public ITopLevelExecutable? ExecutableRunningOnThisThread
        {
            get
            {
                var executableRuntimeId = NativeExecutionLibrary.Instance.GetThreadCallerVIReference(TargetName);
                return GetLocalNativeExecutableFunction(executableRuntimeId);
            }
        }

        /// <summary>
        /// Loads a c function, creates a VIReference and the native executable that backs the c function.  This function
        /// will not create the native executable until <see cref="OnAddedToTestSet"/> is executed.
        /// </summary>
        /// <returns>The created VIReference.</returns>
        public VIReference LoadVIBuffer(NativeFlattenedObjectBuffer viBuffer, IRuntimeEntityIdentity runtimeEntityIdentity, bool open, Dictionary<string, int>? dataItemNameToIndexMaps, INativeDataItemStorage[]? dataItemStorageArray, string? panel)
        {
            var editorName = runtimeEntityIdentity.EditorName;
            var runtimeIdentity = runtimeEntityIdentity.RuntimeName;
            var owningComponentRuntimeName = runtimeEntityIdentity.EditorName.OwningComponentRuntimeName;
            // Holding this lock covers the whole period the create delegate is registered, so a
            // second load of the same editor name cannot replace it midway.
            lock (_loadVIBufferLock)
            {
                NativeExecutableRuntimeId runtimeId = new NativeExecutableRuntimeId(runtimeIdentity,
                    LVContext, owningComponentRuntimeName);

                //create a method that will allow us to create a new top level panel executable after getting a VI ref
                _createNativeExecutable[editorName] = (id, viRef) =>
                    {
                        AddExecutable(runtimeId,
                            AllocateAndInitializeNativeExecutable(id, runtimeIdentity, viRef, dataItemNameToIndexMaps, dataItemStorageArray, panel));
                    };

                VIReference reference = 0;
                var existingExecutable = GetLocalNativeExecutableFunction(runtimeId);
                if (existingExecutable != null)
                {
                    // A VI that is run-reserved cannot be reloaded; this check runs before
                    // anything is invalidated, so a refusal leaves the existing executable intact.
                    if (existingExecutable.CurrentSimpleExecutionState.IsReserved())
                        throw new DeployFailedException(
                            string.Format(
                                CultureInfo.CurrentCulture,
                                ErrorReportedFormattingStrings.CantReloadVIWhileRunReserved,
                                editorName.ToString()));
                    var editorId = new NativeExecutableEditorId(editorName, LVContext);
                    OnExecutableInvalidated(editorId, existingExecutable);
                    // Clones are unloaded before the master's reference is disavowed, so no clone
                    // outlives the reference it was copied from.
                    UnloadClones(editorId.CompiledSourceName);
                    // If the executable is deployed (which implies it's running now), reload it in place
                    VIReference previousReference = existingExecutable.DisavowReference();
                    if(previousReference != 0)
                    {
                        reference = NativeExecutionLibrary.Instance!.ReloadVirtualInstrument(previousReference, viBuffer);
                        if (reference == 0)
                            throw new CompileException("Unable to deploy VI: " + editorName.ToString());
                    }
                }

                // If the VI is not running, open the VI
                if (reference == 0)
                {
                    // With open set, the native open adds the VI to the test set, which leads to
                    // OnAddedToTestSet running the create delegate while this lock is still held.
                    if (open)
                    {
                        reference = NativeExecutionLibrary.Instance!.OpenVirtualInstrument(viBuffer, runtimeIdentity, LVContext);
                        if (reference == 0)
                            throw new CompileException("Unable to deploy VI: " + editorName.ToString());
                    }
                    else
                    {
                        //bug:545617 the open VI reference create a native execution right away. When we pass null here as VIReference, we need this additional call
                        //to create the execution right away. Who knows why this isn't a problem we catch otherwise, but in this specific case we need to fix it. When
                        //the VI reference is passed as null, the reference is created later in a separate codepath, but the underlying mechanisms is the same: Once the reference is added to the test set,
                        //we give this reference to the created executables, which then get registered in the LocalNativeExecutionTarget
                        var editorNameNativeExecutableId = new NativeExecutableEditorId(editorName, LVContext);
                        // reference is always 0 on this path, so the executable is created with a
                        // zero VI reference.
                        CreateNativeExecutable(editorNameNativeExecutableId, reference);
                    }
                }

                //clean up the hold on the delgate
                _createNativeExecutable.Remove(editorName);
                return reference;
            }
        }

        /// <summary>
        /// Loads an LVClass buffer.
        /// </summary>
        public LocalNativeExecutableType LoadClass(NativeFlattenedObjectBuffer flattenedClass, IRuntimeEntityIdentity runtimeEntityIdentity)
        {
            var runtimeIdentity = runtimeEntityIdentity.RuntimeName;
            var editorName = runtimeEntityIdentity.EditorName;
            var owningComponentRuntimeName = runtimeEntityIdentity.EditorName.OwningComponentRuntimeName;
            var lvContext = LVContext;

            // The class is loaded natively before the managed type is built, so the type refers to
            // a class that already exists in the context.
            NativeExecutionLibrary.Instance.LoadClass(flattenedClass, runtimeIdentity, lvContext);
            LocalNativeExecutableType type = new LocalNativeExecutableType(this, UIDispatcher, editorName, runtimeIdentity, lvContext);

            NativeExecutableEditorId editorNameNativeExecutableId = new NativeExecutableEditorId(editorName, LVContext);
            NativeExecutableRuntimeId runtimeNameNativeExecutableId = new NativeExecutableRuntimeId(runtimeIdentity,
                LVContext, owningComponentRuntimeName);
            lock (_executionTypeMap)
            {
                // A previous type under the same runtime id is invalidated but not disposed before
                // it is replaced in the map.
                if (_executionTypeMap.TryGetValue(runtimeNameNativeExecutableId, out var oldType))
                {
                    OnExecutableInvalidated(editorNameNativeExecutableId, oldType);
                }
                _executionTypeMap[runtimeNameNativeExecutableId] = type;
            }
            // Listeners are notified outside the lock so their handlers cannot block or reenter
            // the type map while it is held.
            OnExecutableCreated(editorNameNativeExecutableId, type);
            return type;
        }

        /// <summary>
        /// Loads an application component.
        /// </summary>
        public void LoadApplicationComponent(
            string applicationPath,
            CompilableDefinitionName editorName,
            string runtimeName)
        {
            var appComponentExecutable = new LocalApplicationComponentExecutable(
                applicationPath, editorName, runtimeName, this);
            OnExecutableCreated(appComponentExecutable, editorName.ToEnumerable());
        }

        /// <summary>
        /// Unloads a class
        /// <para/>
        /// Unloading a type will release temporary<see cref="System.IntPtr"/>, and release BDType reference.
        /// </summary>
        public void UnloadClass(string runtimeClassName)
        {
            var result = NativeExecutionLibrary.Instance.UnloadClass(runtimeClassName, LVContext);
            // Any result other than Success is raised as DeployFailedException, formatted with the
            // result code and the class name.
            if (result != RuntimeErrorCode.NoError)
            {
                string msg = string.Format(
                    CultureInfo.CurrentCulture,
                    ErrorReportedFormattingStrings.UnloadClassError, result, runtimeClassName);
                throw new DeployFailedException(msg);
            }
        }

        // Calling Dispose() to prevent leak when StopNativetargetAndThreadSpy.doTestApp
        // in FP2LabVIEWAutomationTests/DvrTestCases/DvrTestCases.cs
        private void CloseAllClassReferences()
        {
            // Here we have to close all references, an important step when target is aborted / disposed:
            // This call will put the reference count on lvrt's side to 0 and make the version less than 0.
            // As a result, OnVersionsChanged() will be triggered even if the version number is the same,
            // since 0 < silent handle. This is important because Worker architecture needs to unload classes
            // on Worker processes and re-load classes with updated version if necessary.
            // Version equals to 0 means shutdown for Worker.
            // One example is: RestartReserved() with a worker after class update, where version must be handled in SystemMessageListener.cs manually.
            // SystemMessageListener.cs is NOT part of the process of closing.
            lock (_executionTypeMap)
            {
                // Each type is disposed while the lock is held, then the map is cleared, so no
                // lookup can return a disposed type.
                foreach (var value in _executionTypeMap.Values)
                {
                    value.Dispose();
                }
                _executionTypeMap.Clear();
            }
        }

        private LocalNativeExecutableType? GetAlreadyLoadedType(NativeExecutableRuntimeId classExecutableId)
        {
            lock (_executionTypeMap)
            {
                _executionTypeMap.TryGetValue(classExecutableId, out var type);
                return type;
            }
        }

        /// <summary>
        /// Loads a interactive component token
        /// </summary>
        /// <param name="componentPath">The component path.</param>
        /// <param name="encodedMemberNames">The runtime names of members.</param>
        /// <param name="encodedTopLevelMemberNames">The runtime names of top level executables.</param>
        /// <param name="encodedExportedMemberNames">The runtime names of exported members encoded per LANGX spec.</param>
        public ExecutableComponentToken LoadInteractiveComponent(string componentIdentity, QualifiedName targetName, string componentName,
            string componentPath, string[] encodedMemberNames, string[] encodedTopLevelMemberNames, string[] encodedExportedMemberNames)
        {
            //now create the native executable (component tokens exist for buffer execution only)
            var componentToken = GetAlreadyLoadedComponent(componentIdentity);
            // Invalid means this identity has not been loaded through this target yet.
            if (componentToken == ExecutableComponentToken.NotAReference)
            {
                componentToken = NativeExecutionLibrary.Instance!.LoadInteractiveComponent(LVContext, targetName, componentName,
                    componentPath, encodedMemberNames, encodedTopLevelMemberNames, encodedExportedMemberNames);
                // Add throws on a duplicate identity, which cannot happen right after the lookup
                // above unless two calls race, since this map has no lock.
                _executionComponentMap.Add(componentIdentity, componentToken);
            }
            else
            {
                // Already exists, just reload the component
                componentToken = NativeExecutionLibrary.Instance!.ReloadInteractiveComponent(LVContext, componentToken, targetName, componentName,
                    componentPath, encodedMemberNames, encodedTopLevelMemberNames, encodedExportedMemberNames);
            }
            return componentToken;
        }

        /// <summary>
        /// Returns the already loaded component if it exists (returns ExecutableComponentToken.NotAReference if none is loaded)
        /// </summary>
        /// <returns>ExecutableComponentToken that is already loaded (cached/already existing), else returns ExecutableComponentToken.NotAReference</returns>
        public ExecutableComponentToken GetAlreadyLoadedComponent(string identity)
        {
            if (_executionComponentMap.TryGetValue(identity, out var executableComponentToken))
            {
                return executableComponentToken;
            }
            return ExecutableComponentToken.NotAReference;
        }

        /// <summary>
        /// Attempts to create and registers the native executable used to represent the VI.
        /// No-op either because the executable is already created or
        /// because the encapsulating VIReference was not yet created.
        /// </summary>
        private bool CreateNativeExecutable(NativeExecutableEditorId editorId, VIReference reference)
        {
            // This is only true while LoadVIBuffer for the same editor name is in progress.
            if (!_createNativeExecutable.TryGetValue(editorId.CompiledSourceName, out var create))
                return false;

            //create the executable
            create(editorId, reference);
            return true;
        }

        /// <summary>
        /// Allocate the native executable.
        /// </summary>
        protected virtual LocalNativeExecutableFunction AllocateNativeExecutable(CompilableDefinitionName editorName, string runtimeIdentity, VIReference reference)
        {
            return new LocalNativeExecutableFunction(editorName,
                runtimeIdentity, reference, this);
        }

        private LocalNativeExecutableFunction AllocateAndInitializeNativeExecutable(NativeExecutableEditorId id, string runtimeIdentity, VIReference reference, Dictionary<string, int>? dataItemNameToIndexMaps, INativeDataItemStorage[]? dataItemStorageArray, string? panel)
        {
            // A clone id is only logged here; a master executable is still allocated for it.
            if (id.IsClone) Log.ReportError(770529438, "AllocateAndInitializeNativeExecutable should only be called to construct master executables.");
            LocalNativeExecutableFunction executableFunction = AllocateNativeExecutable(id.CompiledSourceName, runtimeIdentity, reference);
            // The dataspace needs the executable function, so it is created after allocation and
            // before Initialize.
            LocalNativeDataspace dataspace = LocalNativeDataspace.Create(reference, executableFunction, dataItemNameToIndexMaps, dataItemStorageArray);
            executableFunction.Initialize(dataspace, panel);
            return executableFunction;
        }

        public VIReference LoadVIBuffer(ManagedFlattenedObjectBuffer viBuffer, IRuntimeEntityIdentity runtimeEntityIdentity, bool open,
            Dictionary<string, int>? dataItemNameToIndexMaps, INativeDataItemStorage[]? dataItemStorageArray, string? panel)
        {
            // The managed buffer is copied into a native buffer first, then handled by the native
            // overload.
            return LoadVIBuffer(viBuffer.AllocateNativeFlattenedObjectBuffer(NativeExecutionLibrary.Instance!), runtimeEntityIdentity,
                        open, dataItemNameToIndexMaps, dataItemStorageArray, panel);
        }

        /// <summary>
        /// Gets any VIReference that's already been loaded to the native target for this editor name.
        /// </summary>
        public VIReference GetAlreadyLoadedVI(IRuntimeEntityIdentity runtimeEntityIdentity)
        {
            var executableFunction = GetLocalNativeExecutableFunction(runtimeEntityIdentity.EditorName);
            // Throws NullReferenceException when no executable is loaded for the editor name.
            return executableFunction!.GetVIReference();
        }
        #endregion

        /// <inheritdoc/>
        public override void UnloadAllVIs()
        {
            NativeRuntimeExecutionTarget.PerformActionOnExecutableMap(((executionMap, _) =>
            {
                // Dispose top level executables asynchronously.
                foreach (var localNativeExecutableFunction in executionMap.Values.OfType<LocalNativeExecutableFunction>())
                {
                    // Async dispose is switched on before the base unload, so unloading does not
                    // block on each top-level executable.
                    localNativeExecutableFunction.EnableAsyncDispose();
                }
            }));

            base.UnloadAllVIs();
        }

        /// <inheritdoc/>
        protected override void DisposeLVContext()
        {
            NativeRuntimeExecutionLibraryRestricted.DisposeLVContext(LVContext);
        }

        /// <inheritdoc/>
        public override void Uninitialize()
        {
            var context = LVContext;
            if (!context.IsNull())
            {
                // Callbacks are unregistered and the context leaves the map before _closing is
                // set, so no new native calls reach this target.
                NativeExecutionLibrary.Instance!.UnregisterLifetimeCallbacks(LVContext);
                RemoveFromTargetContextMap(LVContext);
            }
            lock (_closingLock)
            {
                // Set before classes are closed and the base target is torn down, so callbacks
                // that check validity stop early during teardown.
                _closing = true;
            }
            // The class references are closed before base.Uninitialize.
            CloseAllClassReferences();
            base.Uninitialize();

            lock (_initializationLock)
            {
                // A target that was never initialized keeps its delegates; only an initialized one
                // releases them below.
                if (!_initialized)
                {
                    return;
                }
            }
            _deployFromSourceForOpenVIReferenceAsyncDelegate = null;
            _getProjectPathDelegate = null;
        }

        /// <inheritdoc/>
        public override ITopLevelExecutable? GetStatefulFunctionClone(ITopLevelExecutable caller, ITopLevelExecutable callee, string callIdentifier, out int? cloneNumberOut)
        {
            cloneNumberOut = null;

            var callerExecutable = caller as LocalNativeExecutableFunction;
            var calleeExecutable = callee as LocalNativeExecutableFunction;
            if (callerExecutable == null || calleeExecutable == null)
            {
                throw new ArgumentException("Only NativeExecutables can be passed to the NativeTarget.");
            }

            int cloneNumber = LocalNativeExecutableFunction.GetCloneNumberForReferencedVIOrClone(callerExecutable, calleeExecutable, callIdentifier);
            cloneNumberOut = cloneNumber;

            // Clone number 0 refers to the callee itself rather than a clone, so null is returned
            // and the caller uses the callee directly.
            if (cloneNumber == 0)
            {
                return null;
            }

            var calleeId = new NativeExecutableRuntimeId(callee.RuntimeName, cloneNumber, LVContext, calleeExecutable.NativeExecutableEditorId.CompiledOwningComponentRuntimeName);

            return TryGetOrCreateNativeExecutableSynchronous(calleeId);
        }

        string? IComponentPathResolver.GetComponentPathFromName(string encodedName)
        {
            return NativeRuntimeExecutionLibraryRestricted.GetComponentPathFromName(LVContext, encodedName);
        }

        /// <summary>
        /// Laid out to match the native structure field by field in order; the bool is marshalled
        /// as one byte to match the native side.
        /// </summary>
        private struct ComponentPropertiesPointers
        {
            /// <summary>
            /// Each pointer comes from MarshalStringToNative(string), defined in another part of
            /// this class.
            /// </summary>
            private readonly IntPtr _namePointer;
            private readonly IntPtr _companyPointer;
            private readonly IntPtr _productPointer;
            private readonly IntPtr _versionPointer;
            private readonly IntPtr _descriptionPointer;
            [MarshalAs(UnmanagedType.U1)]
            private readonly bool _isPlugin;
            private readonly int _numberOfExports;
            private readonly IntPtr _exportsPointer;

            public ComponentPropertiesPointers(IntPtr namePointer, IntPtr companyPointer, IntPtr productPointer, IntPtr versionPointer, IntPtr descriptionPointer, bool isPlugin, int numberOfexports, IntPtr exportsPointer)
            {
                this._namePointer = namePointer;
                this._companyPointer = companyPointer;
                this._productPointer = productPointer;
                this._versionPointer = versionPointer;
                this._descriptionPointer = descriptionPointer;
                this._isPlugin = isPlugin;
                this._numberOfExports = numberOfexports;
                this._exportsPointer = exportsPointer;
            }
        }
    }
}
