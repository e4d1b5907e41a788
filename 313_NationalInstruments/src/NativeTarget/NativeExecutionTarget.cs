using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Runtime.Marshaling;
using NationalInstruments.NativeTarget.Serialization;
using NationalInstruments.Restricted.NativeTarget;
using NationalInstruments.Restricted.NativeTarget.Runtime;
using IJsonTypeSerialization = NationalInstruments.NativeTarget.Serialization.IJsonTypeSerialization;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Native execution target.
    /// </summary>
    public abstract class NativeExecutionTarget : ExecutionTarget, INativeRuntimeExecutionTarget, ITargetTypeSerializer, IApplicationReferenceProvider
    {
        /// <summary>
        /// Plain backing field for TargetName; every runtime-to-editor name conversion and runtime
        /// id built here reads it, so changing it changes which executables are found.
        /// </summary>
        private QualifiedName _targetName;
        /// <summary>
        /// Created lazily on first read of Marshaler and then kept, so it is bound to the LVContext
        /// current at that moment.
        /// </summary>
        private NativeMarshal? _marshaler;

        #region Construction And Initialization

        /// <summary>
        /// Constructs a NativeExecutionTarget.
        /// </summary>
        /// <param name="targetName">The name of this target.</param>
        /// <param name="runtimeExecutionTarget">The underlying native run-time execution target.</param>
        protected NativeExecutionTarget(QualifiedName targetName, NativeRuntimeExecutionTarget runtimeExecutionTarget) :
            base(runtimeExecutionTarget)
        {
            TargetName = targetName;
            // Detached again in Uninitialize; without that, the runtime target would keep this
            // instance alive and keep raising creation events on it.
            NativeRuntimeExecutionTarget.ExecutableCreatedEventHandler += OnExecutableCreatedEventHandler;
        }

        /// <summary>
        /// Cleanup.
        /// </summary>
        protected abstract void DoDisposeExecutable(NativeExecutableRuntimeId executableId, NativeTopLevelPanelExecutable executableFunction);

        protected abstract void DisposeLVContext();

        private void OnExecutableCreatedEventHandler(object sender, ExecutableCreatedEventArgs e)
        {
            // Runtime creation events are forwarded to the base class with the compiled name as
            // the single source name, keeping the clone flag from the event.
            OnExecutableCreated(e.Executable, e.Executable.CompiledName.ToEnumerable(), e.IsClone);
        }
        #endregion Construction And Initialization

        /// <summary>
        /// Gets the dispatcher to use to marshal execution target communication to the
        /// executor's thread.
        /// </summary>
        protected internal PlatformDispatcher UIDispatcher => Host.Dispatcher;

        /// <inheritdoc />
        public override ICompositionHost Host => NativeRuntimeExecutionTarget.Host;

        #region Name Management

        /// <summary>
        /// Gets or sets the name of the target.
        /// </summary>
        public QualifiedName TargetName
        {
            get
            {
                return _targetName;
            }
            set
            {
                _targetName = value;
            }
        }

        #endregion

        /// <summary>
        /// Gets the NativeRuntimeExecutionTarget from which this instance is built.
        /// </summary>
        protected NativeRuntimeExecutionTarget NativeRuntimeExecutionTarget => (NativeRuntimeExecutionTarget)RuntimeExecutionTarget;

        #region Natively handled executables

        /// <summary>
        /// Gets the <see cref="NativeTopLevelPanelExecutable"/> with the specified <paramref name="marshallableExecutableId"/>
        /// if it exists in the execution target map. If it does not exist it is created.
        /// </summary>
        /// <param name="marshallableExecutableId">Specifies the runtime name of the executable to get or create.</param>
        /// <returns>The target runtime executable</returns>
        public NativeTopLevelPanelExecutable TryGetOrCreateNativeExecutableSynchronous(MarshallableExecutableRuntimeId marshallableExecutableId)
        {
            NativeExecutableRuntimeId nativeExecutableId = marshallableExecutableId.ToManagedRuntimeId();
            return TryGetOrCreateNativeExecutableSynchronous(nativeExecutableId);
        }

        /// <summary>
        /// Gets the <see cref="NativeTopLevelPanelExecutable"/> with the specified <paramref name="nativeExecutableId"/>
        /// if it exists in the execution target map. If it does not exist it is created.
        /// </summary>
        /// <param name="nativeExecutableId">Specifies the runtime name of the function to get or create.</param>
        /// <returns>The target runtime executable</returns>
        public NativeTopLevelPanelExecutable TryGetOrCreateNativeExecutableSynchronous(NativeExecutableRuntimeId nativeExecutableId)
        {
            return NativeRuntimeExecutionTarget.TryGetOrCreateNativeExecutableSynchronous(nativeExecutableId);
        }

        /// <summary>
        /// Gets the <see cref="NativeTopLevelPanelExecutable"/>.
        /// </summary>
        /// <param name="nativeExecutableId">
        /// Specifies the runtime name of the <see cref="NativeTopLevelPanelExecutable"/> to create.
        /// </param>
        /// <returns>
        /// An <see cref="NativeTopLevelPanelExecutable"/> specified by the <paramref name="nativeExecutableId"/>.
        /// </returns>
        public NativeTopLevelPanelExecutable GetOrCreateNativeExecutableSynchronous(NativeExecutableRuntimeId nativeExecutableId)
        {
            return NativeRuntimeExecutionTarget.GetOrCreateNativeExecutableSynchronous(nativeExecutableId);
        }

        /// <summary>
        /// Gets the <see cref="NativeTopLevelPanelExecutable"/>.
        /// </summary>
        /// <param name="nativeExecutableId">
        /// Specifies the runtime name of the <see cref="NativeTopLevelPanelExecutable"/> to create.
        /// </param>
        /// <returns>
        /// An <see cref="NativeTopLevelPanelExecutable"/> specified by the <paramref name="nativeExecutableId"/>.
        /// </returns>
        public Task<NativeTopLevelPanelExecutable> GetOrCreateNativeExecutableAsync(NativeExecutableRuntimeId nativeExecutableId)
        {
            return NativeRuntimeExecutionTarget.GetOrCreateNativeExecutableAsync(nativeExecutableId);
        }

        /// <summary>
        /// remove the executable from the executable map.
        /// </summary>
        /// <param name="id">runtime id of the executable</param>
        protected void RemoveExecutable(NativeExecutableRuntimeId id)
        {
            NativeRuntimeExecutionTarget.RemoveExecutable(id);
        }

        /// <summary>
        /// Gets or sets the native context in which the executables of this target run.
        /// </summary>
        public virtual NativeLVContext LVContext { get; protected set; }
        #endregion

        #region Implementation of IApplicationReferenceProvider
        /// <summary>
        /// Implements the IApplicationReferenceProvider property. In our case we just get a application reference based on
        /// the name of the app instance
        /// </summary>
        public ApplicationReference ApplicationReference
        {
            get
            {
                return NativeRuntimeExecutionLibrary.Instance.GetApplicationReferenceFromContext(LVContext);
            }
        }
        #endregion

        #region Execution target communication helper functions

        /// <summary>
        /// Returns all executables that satisfy a predicate.
        /// </summary>
        /// <remarks>
        /// Passing in null as the predicate finds all <see cref="NativeTopLevelPanelExecutable"/>s.
        /// </remarks>
        public virtual IEnumerable<ITopLevelExecutable> FindExecutableByPredicate(Func<ITopLevelExecutable, bool> predicate)
        {
            return NativeRuntimeExecutionTarget.FindExecutable(predicate);
        }

        /// <summary>
        /// Called when an executable is created.
        /// </summary>
        protected void OnExecutableCreated(NativeExecutableEditorId nativeExecutableId, IExecutable executable)
        {
            base.OnExecutableCreated(executable, nativeExecutableId.CompiledSourceName.ToEnumerable(), nativeExecutableId.IsClone);
        }

        /// <summary>
        /// Called when an executable is removed.
        /// </summary>
        protected void OnExecutableInvalidated(NativeExecutableEditorId nativeExecutableId, IExecutable executable)
        {
            base.OnExecutableInvalidated(executable, nativeExecutableId.CompiledSourceName.ToEnumerable());
        }

        /// <summary>
        /// Loggs a message on the UI thread.
        /// </summary>
        private void OnLogOutputMessage(string source, string message, int severity, bool highlightSource)
        {
            // Logging may be requested from a runtime thread, so the message is posted to the UI
            // dispatcher without waiting; the severity integer is cast directly to
            // DebugMessageSeverity and must match its values.
            UIDispatcher.BeginInvoke(PlatformDispatcher.AsyncOperationAlwaysValid, () =>
            {
                DebugHostSupport.LogMessage(new DebugMessage(source, (DebugMessageSeverity)severity, message,
                        highlightSource));
            }, nameof(OnLogOutputMessage));
        }

        /// <inheritdoc />
        public override IEnumerable<CallStackEntry> GetClonePath(ITopLevelExecutable executable)
        {
            // Clone paths can only be read from native executables; any other executable type is
            // rejected with an ArgumentException.
            if (executable is not NativeTopLevelPanelExecutable nativeFunctionExecutable)
            {
                throw new ArgumentException("Only NativeExecutables can be passed to the NativeTarget.");
            }
            IEnumerable<CallStackEntry> rawCloneEntries = nativeFunctionExecutable.GetClonePath(TargetName);
            var callStackEntries = new List<CallStackEntry>();

            // The names in the call stack may be in the memory representation which may not be how the user was editing the VI; convert
            // the names in the clone path before returning.
            foreach (CallStackEntry entry in rawCloneEntries)
            {
                // Only the name is converted; caller identifier, clone number and owning component
                // are copied unchanged into the new entry.
                string editorName = CompilableDefinitionNameExtensions.RuntimeNameToEditorName(entry.VIName, TargetName);
                var editorCallStackEntry = new CallStackEntry(editorName, entry.CallerIdentifier, entry.CloneNumber, entry.CompiledOwningComponentRuntimeName);
                callStackEntries.Add(editorCallStackEntry);
            }
            return callStackEntries;
        }

        /// <inheritdoc />
        public override IEnumerable<ITopLevelExecutable> GetAllClones(ITopLevelExecutable masterExecutable)
        {
            var allClones = new List<ITopLevelExecutable>();
            // Only an attached master has clones to list: a clone itself, or a function with a
            // null VI reference, yields an empty list.
            if (masterExecutable is LocalNativeExecutableFunction nativeFunction &&
                !nativeFunction.NativeExecutableEditorId.IsClone &&
                nativeFunction.VIReference != VIReference.Null)
            {
                foreach (var clone in NativeRuntimeExecutionLibrary.Instance.GetAllClones(masterExecutable.RuntimeName, LVContext))
                {
                    var cloneRuntimeId = new NativeExecutableRuntimeId(masterExecutable.RuntimeName, clone.CloneNumber, LVContext, masterExecutable.CompiledName.OwningComponentRuntimeName);
                    ITopLevelExecutable clonedNativeExecutable = TryGetOrCreateNativeExecutableSynchronous(cloneRuntimeId);
                    // Clones the map cannot supply are skipped silently here, unlike the async
                    // variant, which keeps nulls.
                    if (clonedNativeExecutable != null)
                    {
                        allClones.Add(clonedNativeExecutable);
                    }
                }
            }
            return allClones;
        }

        /// <inheritdoc/>
        public override async Task<IEnumerable<ITopLevelExecutable>> GetAllClonesAsync(ITopLevelExecutable masterExecutable)
        {
            Verifier.VerifyArgumentIsNotNull(masterExecutable, nameof(masterExecutable));
            CompilableDefinitionName compiledName;
            bool isAttachedFunction;
            string runtimeName;

            // The master's state and names are read once under the map lock so the check and the
            // names agree; the lock is released before the awaits below so they do not run while
            // holding it.
            using (NativeRuntimeExecutionTarget.AcquireExecutableMapLock())
            {
                isAttachedFunction = IsAttachedNativeExecutableFunction(masterExecutable);
                compiledName = masterExecutable.CompiledName;
                runtimeName = masterExecutable.RuntimeName;
            }

            if (isAttachedFunction)
            {
                // The delegate lets the library re-check that the master is still attached while
                // the clone list is gathered.
                var cloneVIInfos = await NativeRuntimeExecutionLibrary.Instance.GetAllClonesAsync(
                    runtimeName,
                    LVContext,
                    () => IsAttachedNativeExecutableFunction(masterExecutable));
                return await CreateCloneExecutablesAsync(cloneVIInfos, compiledName);
            }
            return Enumerable.Empty<ITopLevelExecutable>();
        }

        private bool IsAttachedNativeExecutableFunction(ITopLevelExecutable masterExecutable)
        {
            return masterExecutable is LocalNativeExecutableFunction nativeFunction &&
                !nativeFunction.NativeExecutableEditorId.IsClone &&
                nativeFunction.VIReference != VIReference.Null;
        }

        private async Task<IEnumerable<ITopLevelExecutable>> CreateCloneExecutablesAsync(IEnumerable<CloneVIInfo> cloneVIInfos, CompilableDefinitionName compiledName)
        {
            var allClones = new List<ITopLevelExecutable>();
            foreach (var clone in cloneVIInfos)
            {
                var cloneRuntimeId = compiledName.ToRuntimeExecutableId(TargetName, LVContext, clone.CloneNumber);
                ITopLevelExecutable cloneExecutable = await GetOrCreateNativeExecutableAsync(cloneRuntimeId);
                // A null executable is reported but still added, so callers of the async variant
                // may receive null entries.
                if (cloneExecutable == null)
                {
                    Log.ReportError(1405960541, $"Got null clone executable for {cloneRuntimeId}");
                }
                allClones.Add(cloneExecutable);
            }
            return allClones;
        }

        /// <inheritdoc />
        public override ITopLevelExecutable GetStatelessFunctionClone(ITopLevelExecutable executable, int cloneNumber)
        {
            // Same compiled name with the requested clone number; clone number 0 gives the
            // master's id.
            NativeExecutableRuntimeId nativeExecutableId = executable.CompiledName.ToRuntimeExecutableId(TargetName, LVContext, cloneNumber);
            return TryGetOrCreateNativeExecutableSynchronous(nativeExecutableId);
        }

        #endregion

        /// <inheritdoc />
        public string? CreateRuntimeTypeString(ValriTor type, string? topLevelTypeName) => null;

        /// <inheritdoc />
        public string? CreateRuntimeValueString(ValriTor type, object? value) => null;

        /// <inheritdoc />
        public object? UnflattenToManagedData(string flattenedType, string flattenedValue)
        {
            // A fresh marshaler is built for each call rather than reusing the cached Marshaler
            // property.
            var marshaler = new NativeMarshal(NativeExecutionLibrary.Instance, Host.GetSharedExportedValues<IRefnumNativeDataTypeToValriTorExecutionHelper>());
            // Both arguments must be valid Base64; otherwise Convert throws FormatException before
            // any native data is allocated.
            var flattenedBytes = Convert.FromBase64String(flattenedValue);
            var typeBytes = Convert.FromBase64String(flattenedType);
            // The unflattened type is disposed on leaving this block, after the managed value has
            // been copied out of the buffer.
            using (var nativeDataType = NativeExecutionLibrary.Instance.UnflattenNativeDataType(LVContext, typeBytes))
            {
                var unflattenedValue = NativeExecutionLibrary.Instance.AllocateTdrDataBuffer(nativeDataType, false);
                // Unflattening starts at offset 0 and uses the whole decoded byte array.
                NativeExecutionLibrary.Instance.UnflattenDataToTdrDataPointer(flattenedBytes, flattenedBytes.Length, 0, nativeDataType, unflattenedValue);
                using (var str = NativeDataBuffer.CreateNativeDataBuffer(marshaler, unflattenedValue, nativeDataType))
                {
                    return str.GetManagedValue();
                }
            }
        }

        /// <inheritdoc />
        public override IApplicationReferenceProvider ApplicationReferenceProvider => this;

        /// <inheritdoc />
        public override ITargetTypeSerializer TargetTypeSerializer => this;

        /// <inheritdoc />
        public override bool IsSimulationTarget => false;

        /// <summary>
        /// Marshaling
        /// </summary>
        public NativeMarshal Marshaler
        {
            get
            {
                // Not synchronized; two threads reading this at the same time may each build a
                // marshaler.
                if (_marshaler == null)
                {
                    var flattenedLVTypeSerializer = Host.GetSharedExportedValue<IJsonTypeSerialization>();
                    _marshaler = new NativeCompilerMarshal(NativeRuntimeExecutionLibrary.Instance, flattenedLVTypeSerializer, LVContext);
                }
                return _marshaler;
            }
        }

        /// <inheritdoc/>
        public override void UnloadFunction(CompilableDefinitionName functionName)
        {
            // Clones are unloaded first, so only the master entry remains for the step below.
            UnloadClones(functionName);

            // The lambda runs against the map through PerformActionOnExecutableMap; a master id
            // that is not in the map disposes nothing.
            var viIdentity = GetNativeExecutableRuntimeId(functionName); // always zero for a master

            DisposeExecutionVIMapVIs((executionVIMap, disposeList) =>
            {
                if (!executionVIMap.ContainsKey(viIdentity))
                {
                    return;
                }
                disposeList.Add(executionVIMap[viIdentity]);
                executionVIMap.Remove(viIdentity);
            });
        }

        #region NativeRuntimeExecutionVITargetMapAccess
        /// <summary>
        /// Adds a top level panel to the executable map.
        /// </summary>
        /// <param name="execId">Runtime executable id of the executable.</param>
        /// <param name="executableFunction">Executable to add.</param>
        protected void AddExecutable(NativeExecutableRuntimeId execId, NativeTopLevelPanelExecutable executableFunction)
        {
            // Adding replaces any executable already stored under the same id; the replaced one is
            // disposed here so it is not left orphaned.
            NativeTopLevelPanelExecutable potentiallyRemovedVI = NativeRuntimeExecutionTarget.AddExecutable(execId, executableFunction);
            if (potentiallyRemovedVI != null)
            {
                DoDisposeExecutable(execId, potentiallyRemovedVI);
            }
        }

        /// <summary>
        /// Looks for a native executable in the native executable map.
        /// </summary>
        /// <returns>The native executable if it could be found; null otherwise.</returns>
        protected internal NativeTopLevelPanelExecutable? TryGetNativeExecutable(NativeExecutableRuntimeId nativeExecutableId) => NativeRuntimeExecutionTarget.TryGetNativeExecutable(nativeExecutableId);
        #endregion

        private IEnumerable<NativeTopLevelPanelExecutable> DisposeExecutionVIMapVIs(ExecutionVIMapDisposer action)
        {
            // The map edit runs first, so executables are already out of the map before they are
            // aborted and disposed.
            IEnumerable<NativeTopLevelPanelExecutable> disposeList = NativeRuntimeExecutionTarget.PerformActionOnExecutableMap(action);
            // ToList takes a snapshot so the running set is fixed before any abort starts; aborts
            // are started but not awaited.
            foreach (var abortVI in disposeList.Where(vi => vi.IsRunInProgressAsTopLevel).ToList())
            {
                try
                {
                    abortVI.AbortAsync().IgnoreAwait();
                }
                catch (ExecutionException)
                {
                    // abort may throw ExecutionException if the VI is not running.
                    // since we are disposing the VI, we can safely ignore this error.
                }
            }

            // Every removed executable is reported as invalidated before it is disposed, so
            // listeners see it while it is still usable.
            foreach (NativeTopLevelPanelExecutable vi in disposeList)
            {
                var nativeExecutableId = new NativeExecutableEditorId(vi.CompiledName, LVContext);
                OnExecutableInvalidated(nativeExecutableId, vi);
                vi.Dispose();
            }

            return disposeList;
        }

        /// <summary>
        /// Unloads all executables of this target.
        /// </summary>
        public virtual void UnloadAllVIs()
        {
            DisposeExecutionVIMapVIs((executionVIMap, disposeList) =>
            {
                disposeList.AddRange(executionVIMap.Select(entry => entry.Value));
                executionVIMap.Clear();
            });
        }

        /// <summary>
        /// Unloads any and all clones of a VI using their common VIName. Useful for
        /// unloading clones from a master executable.
        /// </summary>
        /// <param name="executableName">The name of the executable whose clones should be unloaded.</param>
        /// <returns>The VIs that were unloaded.</returns>
        protected IEnumerable<NativeTopLevelPanelExecutable> UnloadClones(CompilableDefinitionName executableName)
        {
            // Clone number 0 is the master id; every map key that IsCloneOf reports against it is
            // removed.
            var masterExecutableId = executableName.ToRuntimeExecutableId(TargetName, LVContext, 0);

            return DisposeExecutionVIMapVIs((executionVIMap, disposeList) =>
            {
                // Matching keys are copied with ToList because the loop removes entries from the
                // map it would otherwise be enumerating.
                foreach (var id in executionVIMap.Keys.Where(id => id.IsCloneOf(masterExecutableId)).ToList())
                {
                    disposeList.Add(executionVIMap[id]);
                    executionVIMap.Remove(id);
                }
            });
        }

        /// <summary>
        /// Gets the runtime id of the master executable with the given editor name.
        /// </summary>
        protected NativeExecutableRuntimeId GetNativeExecutableRuntimeId(CompilableDefinitionName editorName)
        {
            return editorName.ToRuntimeExecutableId(TargetName, LVContext, 0);
        }

        /// <summary>
        /// Gets the runtime id of the executable with the given editor name, clone number and compiled component name.
        /// </summary>
        protected NativeExecutableRuntimeId GetNativeExecutableRuntimeId(QualifiedName editorName, int cloneNumber, string compiledComponentName)
        {
            return editorName.ToRuntimeExecutableId(compiledComponentName, TargetName, LVContext, cloneNumber);
        }

        /// <inheritdoc />
        public override ITopLevelExecutable GetRunningFunctionCloneFromCaller(ITopLevelExecutable caller, ITopLevelExecutable callee, ContentId modelIdentifier, out int? cloneNumberOut)
        {
            // The caller's compiled source, component and subscope are combined with the model
            // identifier into one flattened id, which selects the stateful clone of the callee.
            string sourceModelId = new SourceModelIdCollection(
                        ExtendedQualifiedName.CreateName(caller.CompiledName.SourceName, caller.CompiledName.OwningComponentRuntimeName, caller.CompiledName.Subscope, modelIdentifier, null)).ConvertToFlattenedString();
            return GetStatefulFunctionClone(caller, callee, sourceModelId, out cloneNumberOut);
        }

        /// <inheritdoc />
        public override void Uninitialize()
        {
            // Executables are unloaded while the context is still live, because their runtime ids
            // and invalidation both read LVContext.
            UnloadAllVIs();

            NativeRuntimeExecutionTarget.ExecutableCreatedEventHandler -= OnExecutableCreatedEventHandler;
            NativeRuntimeExecutionTarget.Uninitialize();

            // The context is disposed only once; afterwards it is set to NullContext, so a second
            // Uninitialize skips this block.
            if (!LVContext.IsNull())
            {
                DisposeLVContext();
                LVContext = NativeLVContext.NullContext;
            }
        }
    }
}
