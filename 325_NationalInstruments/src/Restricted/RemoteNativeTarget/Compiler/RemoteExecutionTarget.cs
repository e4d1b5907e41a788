/*
 * Bridges a native execution target to executables running on a remote device. RegisterHandlers
 * opens one pair of protocol channels per editor name and caches them. When a channel reports
 * Attached, the handler builds a VI function executable or a class type executable from the
 * reported state info and registers it; Detached, unregistering and disposal tear it down again.
 * Deployed application components are tracked under a lock and invalidated on redeploy or on the
 * package manager's disconnect event. Non-function executables sit in a concurrent map, while
 * function executables are tracked through the base class's AddExecutable, TryGetNativeExecutable
 * and RemoveExecutable.
 */
using System.Linq;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    internal class RemoteExecutionTarget : NationalInstruments.NativeTarget.NativeExecutionTarget
    {
        private readonly NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.ITargetDispatcher _targetDispatcher;

        private readonly NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.IProtocolDispatcher _protocolDispatcher;

        private readonly System.Func<NationalInstruments.ExecutionFramework.CompilableDefinitionName, NationalInstruments.Restricted.NativeTarget.Compiler.INativeExecutableInfo> _getNativeExecutableInfoFunction;

        /// <summary>
        /// One channel entry per editor name, added by SubscribeRemoteNativeExecutableForIdentity
        /// and removed in UnregisterHandlers once no lifetime subscribers remain. Not locked, so
        /// callers must not register and unregister concurrently.
        /// </summary>
        private readonly System.Collections.Generic.IDictionary<NationalInstruments.ExecutionFramework.CompilableDefinitionName, RemoteExecutionTarget.RemoteNativeExecutableChannelTableEntry> _cachedChannels = new System.Collections.Generic.Dictionary<NationalInstruments.ExecutionFramework.CompilableDefinitionName, RemoteExecutionTarget.RemoteNativeExecutableChannelTableEntry>();

        private readonly NationalInstruments.RemoteNativeTarget.Compiler.IRemoteTargetPackageManager _remoteTargetPackageManager;

        /// <summary>
        /// Class-type executables keyed by runtime id; function executables are kept by the base
        /// class instead. It is concurrent because attach and detach callbacks arrive from channel
        /// handlers.
        /// </summary>
        private readonly System.Collections.Concurrent.ConcurrentDictionary<NationalInstruments.Restricted.NativeTarget.Runtime.NativeExecutableRuntimeId, RemoteExecutionTarget.IAttachedRemoteExecutableEntry> _nonFunctionExecutableMap = new System.Collections.Concurrent.ConcurrentDictionary<NationalInstruments.Restricted.NativeTarget.Runtime.NativeExecutableRuntimeId, RemoteExecutionTarget.IAttachedRemoteExecutableEntry>();

        private readonly NationalInstruments.ExecutionFramework.INotifyItemDeployed _itemDeployedNotifier;

        /// <summary>
        /// Deployed application components keyed by editor name. Every read and write takes a lock
        /// on this dictionary, because deployment and disconnect teardown run on different threads.
        /// </summary>
        private readonly System.Collections.Generic.IDictionary<NationalInstruments.ExecutionFramework.CompilableDefinitionName, RemoteApplicationComponentExecutable> _applicationExecutableMap = new System.Collections.Generic.Dictionary<NationalInstruments.ExecutionFramework.CompilableDefinitionName, RemoteApplicationComponentExecutable>();

        private readonly NationalInstruments.NativeTarget.Runtime.IDebugMapService _debugMapService;

        private readonly NationalInstruments.RemoteNativeTarget.Compiler.IDebugStateInfoService _debugStateInfoService;

        /// <summary>
        /// The base receives a fresh RemoteRuntimeExecutionTarget. Both the deployment notifier and
        /// the package manager may be null, and each hook below is skipped when its source is
        /// absent; Uninitialize undoes both hooks.
        /// </summary>
        protected RemoteExecutionTarget(NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.ITargetDispatcher targetDispatcher, NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.IProtocolDispatcher protocolDispatcher, System.Func<NationalInstruments.ExecutionFramework.CompilableDefinitionName, NationalInstruments.Restricted.NativeTarget.Compiler.INativeExecutableInfo> getNativeExecutableInfoFunction, NationalInstruments.Core.QualifiedName targetName, NationalInstruments.RemoteNativeTarget.Compiler.IRemoteTargetPackageManager remoteTargetPackageManager, NationalInstruments.ExecutionFramework.INotifyItemDeployed itemDeployedNotifier, NationalInstruments.NativeTarget.Runtime.IDebugMapService debugMapService, NationalInstruments.RemoteNativeTarget.Compiler.IDebugStateInfoService debugStateInfoService)
            : base(targetName, new RemoteRuntimeExecutionTarget(host))
        {
            _targetDispatcher = targetDispatcher;
            _protocolDispatcher = protocolDispatcher;
            _getNativeExecutableInfoFunction = getNativeExecutableInfoFunction;
            _remoteTargetPackageManager = remoteTargetPackageManager;
            _itemDeployedNotifier = itemDeployedNotifier;
            _debugMapService = debugMapService;
            _debugStateInfoService = debugStateInfoService;

            // Only local deployments use this feature right now.
            _itemDeployedNotifier?.AddItemDeployedHandler(OnItemDeployed);

            if (_remoteTargetPackageManager != null)
            {
                _remoteTargetPackageManager.DisconnectedFromTarget += OnSaltDisconnected;
            }
        }

        /// <summary>
        /// Invalidates every deployed application executable when the package manager reports a
        /// disconnect. Entries are not removed from the map here, and the lock keeps OnItemDeployed
        /// from changing the map mid-enumeration.
        /// </summary>
        private void OnSaltDisconnected(object sender, System.EventArgs e)
        {
            lock (this._applicationExecutableMap)
            {
                foreach (var kvp in _applicationExecutableMap)
                {
                    var name = kvp.Key;
                    var executable = kvp.Value;

                    OnExecutableInvalidated(executable, name.ToEnumerable());
                }
            }
        }

        /// <summary>
        /// Turns each deployed NativeComponentBuiltPackage into a
        /// RemoteApplicationComponentExecutable and announces it; other package types are ignored.
        /// For a name already deployed, the old executable is invalidated before the new one
        /// replaces it, so listeners see invalidate-then-create.
        /// </summary>
        private void OnItemDeployed(NationalInstruments.ExecutionFramework.IBuiltPackage package)
        {
            NationalInstruments.Core.Log.Assert(3972813680, _remoteTargetPackageManager != null, "Only BuiltApplicationDebugTarget can have an invalid IRemoteTargetPackageManager, but we should not be deploying anything from a debug target!");

            if (package is NationalInstruments.NativeTarget.Compiler.NativeComponentBuiltPackage builtPackage)
            {
                var applicationExecutable = new RemoteApplicationComponentExecutable(builtPackage.RuntimeEntityIdentity.EditorName, builtPackage.RuntimeEntityIdentity.RuntimeName, _remoteTargetPackageManager, this);
                var name = builtPackage.RuntimeEntityIdentity.EditorName;

                // Deployment and teardown happens on different threads; take a lock
                // to synchronize writes to the map of deployed domains.
                lock (this._applicationExecutableMap)
                {
                    // This can be called repeatedly for package reuse per specification; tear down the built
                    // executable if it exists.
                    RemoteApplicationComponentExecutable oldExecutable = null;
                    if (this._applicationExecutableMap.TryGetValue(name, out oldExecutable))
                    {
                        OnExecutableInvalidated(oldExecutable, name.ToEnumerable());
                    }
                    this._applicationExecutableMap[name] = applicationExecutable;
                }
                // Raised after the lock is released so creation handlers do not run while
                // deployment and teardown are blocked.
                OnExecutableCreated(applicationExecutable, name.ToEnumerable(), false);
            }
        }

        /// <summary>
        /// Factory that forwards every argument unchanged to the protected constructor.
        /// </summary>
        public static RemoteExecutionTarget Create(
            NationalInstruments.Composition.ICompositionHost host,
            NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.ITargetDispatcher dispatcher,
            NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.IProtocolDispatcher protocolDispatcher,
            System.Func<NationalInstruments.ExecutionFramework.CompilableDefinitionName, NationalInstruments.Restricted.NativeTarget.Compiler.INativeExecutableInfo> getNativeExecutableInfoFunction,
            NationalInstruments.Core.QualifiedName targetName,
            NationalInstruments.RemoteNativeTarget.Compiler.IRemoteTargetPackageManager remoteTargetPackageManager,
            NationalInstruments.ExecutionFramework.INotifyItemDeployed itemDeployedNotifier,
            NationalInstruments.NativeTarget.Runtime.IDebugMapService debugMapService,
            NationalInstruments.RemoteNativeTarget.Compiler.IDebugStateInfoService debugStateInfoService)
        {
            return new RemoteExecutionTarget(host, dispatcher, protocolDispatcher, getNativeExecutableInfoFunction, targetName, remoteTargetPackageManager, itemDeployedNotifier, debugMapService, debugStateInfoService);
        }

        /// <summary>
        /// Opens the remote channels before the base registers the handlers. Repeated registrations
        /// for the same name reuse the cached channel entry.
        /// </summary>
        protected override void RegisterHandlers(NationalInstruments.ExecutionFramework.CompilableDefinitionName executableName, System.Action<NationalInstruments.ExecutionFramework.IExecutable, bool> createdHandler, System.Action<NationalInstruments.ExecutionFramework.IExecutable> invalidatedHandler)
        {
            TrySubscribeRemoteNativeExecutableForIdentity(executableName);
            base.RegisterHandlers(executableName, createdHandler, invalidatedHandler);
        }

        /// <summary>
        /// Subscribe to the NativeExecutable. If we already have a channel, then do nothing.
        /// </summary>
        private void TrySubscribeRemoteNativeExecutableForIdentity(NationalInstruments.ExecutionFramework.CompilableDefinitionName executableName)
        {
            if (!_cachedChannels.ContainsKey(executableName))
            {
                SubscribeRemoteNativeExecutableForIdentity(executableName);
            }
        }

        /// <summary>
        /// Tears down any live executable for the name first, then removes the handlers. Channels
        /// are closed only when the last subscriber is gone.
        /// </summary>
        protected override void UnregisterHandlers(
            NationalInstruments.ExecutionFramework.CompilableDefinitionName executableName,
            System.Action<NationalInstruments.ExecutionFramework.IExecutable, bool> createdHandler,
            System.Action<NationalInstruments.ExecutionFramework.IExecutable> invalidatedHandler)
        {
            // The runtime id is checked against both stores, because function executables live in
            // the base class and class types in _nonFunctionExecutableMap.
            var executableId = GetNativeExecutableRuntimeId(executableName);
            if (TryGetNativeExecutable(executableId) != null || _nonFunctionExecutableMap.ContainsKey(executableId))
            {
                CleanupRemoteExecutable(executableId);
            }

            // This must precede the subscriber check below, otherwise the handler being removed
            // would still count and the channels would never be closed.
            base.UnregisterHandlers(executableName, createdHandler, invalidatedHandler);

            // If all the handlers have been removed, unhook the channels.
            if (!HasLifetimeManagementEventHandlerSubscribers(executableName))
            {
                // Indexing expects RegisterHandlers to have cached an entry for this name; a
                // missing key throws KeyNotFoundException.
                var entry = _cachedChannels[executableName];
                _cachedChannels.Remove(executableName);
                entry.CleanupChannels(_targetDispatcher, _protocolDispatcher);
            }
        }

        /// <summary>
        /// Overridden with an empty body, so the base class's context disposal does not run for
        /// this target.
        /// </summary>
        protected override void DisposeLVContext()
        {
        }

        /// <summary>
        /// Unloads all VIs before detaching from the notifier and the disconnect event, then lets
        /// the base finish. Executables are therefore torn down while this target can still react
        /// to them.
        /// </summary>
        public override void Uninitialize()
        {
            UnloadAllVIs();
            // Only local deployments use this feature right now.
            _itemDeployedNotifier?.RemoveItemDeployedHandler(OnItemDeployed);

            if (_remoteTargetPackageManager != null)
            {
                _remoteTargetPackageManager.DisconnectedFromTarget -= OnSaltDisconnected;
            }

            base.Uninitialize();
        }

        /// <summary>
        /// Function executables go into the base class's table and then receive the state info and
        /// the creation notification. AddExecutable runs first, so the executable can be found by
        /// runtime id by the time OnExecutableCreated fires.
        /// </summary>
        private void AddExecutableFunction(
            NationalInstruments.Restricted.NativeTarget.NativeExecutableEditorId editorId,
            NationalInstruments.Restricted.NativeTarget.Runtime.NativeExecutableRuntimeId runtimeId,
            RemoteNativeExecutableFunction executableFunction,
            NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution.VirtualInstrumentStateInfo viStateInfoData)
        {
            AddExecutable(runtimeId, executableFunction);
            FinishCreateExecutable(editorId, executableFunction, viStateInfoData);
        }

        /// <summary>
        /// Wraps the executable with a cleanup action that invalidates and disposes it, then stores
        /// it by runtime id. If an entry already exists under that id it is replaced, and the old
        /// entry is disposed outside AddOrUpdate.
        /// </summary>
        private void AddNonFunctionExecutable<TExecutable>(
            NationalInstruments.Restricted.NativeTarget.NativeExecutableEditorId executableId,
            NationalInstruments.Restricted.NativeTarget.Runtime.NativeExecutableRuntimeId runtimeId,
            TExecutable newExecutable,
            NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution.VirtualInstrumentStateInfo stateInfo)
            where TExecutable : class, NationalInstruments.ExecutionFramework.IExecutable, IRemoteExecutionSync, System.IDisposable
        {
            var newEntry = AttachedRemoteExecutableEntry<NationalInstruments.ExecutionFramework.IExecutable>.Create(newExecutable, new NationalInstruments.Core.DisposeAction(() => DisposeRemoteCore(newExecutable)));
            RemoteExecutionTarget.IAttachedRemoteExecutableEntry entryToDispose = null;
            // The update factory only records the replaced entry, because ConcurrentDictionary may
            // call it more than once under contention; disposing it inside the factory could
            // dispose the wrong or the same entry twice.
            this._nonFunctionExecutableMap.AddOrUpdate(runtimeId, newEntry, (_id, oldEntry) =>
            {
                entryToDispose = oldEntry;
                return newEntry;
            });

            // Disposing the old entry before FinishCreateExecutable means listeners receive the
            // old invalidation ahead of the new creation for the same id.
            entryToDispose?.Dispose();

            FinishCreateExecutable(executableId, newExecutable, stateInfo);
        }

        /// <summary>
        /// InitializeFromStateInfo must run before OnExecutableCreated so handlers observe an
        /// executable already synced with the remote state.
        /// </summary>
        private void FinishCreateExecutable<TExecutable>(
            NationalInstruments.Restricted.NativeTarget.NativeExecutableEditorId executableId,
            TExecutable executable,
            NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution.VirtualInstrumentStateInfo viStateInfoData)
            where TExecutable : NationalInstruments.ExecutionFramework.IExecutable, IRemoteExecutionSync
        {
            executable.InitializeFromStateInfo(viStateInfoData);
            OnExecutableCreated(executableId, executable);
        }

        /// <summary>
        /// Rebuilds the editor id from the executable's compiled name, so invalidation is announced
        /// before the object is disposed and listeners can still read it.
        /// </summary>
        private void DisposeRemoteCore<TExecutable>(TExecutable executable)
            where TExecutable : class, NationalInstruments.ExecutionFramework.IExecutable, System.IDisposable
        {
            var executableId = new NationalInstruments.Restricted.NativeTarget.NativeExecutableEditorId(executable.CompiledName, LVContext);
            OnExecutableInvalidated(executableId, executable);
            executable.Dispose();
        }

        /// <summary>
        /// Creates the mediator and the attach handler for one editor name, then creates and caches
        /// the channel entry. The handler runs on every channel state change and builds or removes
        /// the matching executable.
        /// </summary>
        private void SubscribeRemoteNativeExecutableForIdentity(NationalInstruments.ExecutionFramework.CompilableDefinitionName editorName)
        {
            // One mediator is shared by the channel entry and, for class types, by the
            // RemoteNativeExecutableType. Both therefore route through the same instance.
            RemoteExecutionMediator mediator = new RemoteExecutionMediator();

            ExecutableAttachedHandler attachHandler = new ExecutableAttachedHandler(
                delegate (RemoteNativeExecutableChannelTableEntry entry, NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.ChannelState newState, object channelData)
            {
                // There is a possibility where this is disposed by the time all handlers are called
                // if the client unsubscribes while the server forwards the message to the client.  Since
                // the channel adapter is only disposed when this object is disposed, we are going to catch
                // only these exceptions.
                try
                {
                    // Attached carries a VirtualInstrumentStateInfo payload: debug data is
                    // registered first, then the editor id and the runtime id are derived, and the
                    // executable kind is chosen from the local executable info. Any other state
                    // than Attached or Detached is ignored.
                    if (newState == NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.ChannelState.Attached)
                    {
                        NationalInstruments.Verifier.VerifyArgumentIsOfType<NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution.VirtualInstrumentStateInfo>(channelData, "channelData");
                        var viStateInfoData = (NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution.VirtualInstrumentStateInfo)channelData;
                        _debugMapService.AddDebugMaps(editorName, viStateInfoData.DebugMaps);
                        _debugStateInfoService.AddDebugStateInfo(editorName, viStateInfoData.DebugStateInfo);

                        // A null lookup result fails verification here, before any executable is
                        // created.
                        var executableInfo = _getNativeExecutableInfoFunction(editorName);
                        NationalInstruments.Verifier.VerifyValueIsNotNull(executableInfo, "nativeExecutableInfo");
                        var executableId = new NationalInstruments.Restricted.NativeTarget.NativeExecutableEditorId(editorName, LVContext);
                        // The runtime id uses the runtime identity reported by the remote side
                        // plus the owning component's runtime name, so it can differ from the
                        // editor name used for the editor id.
                        var executableIdForRuntime = new NationalInstruments.Restricted.NativeTarget.Runtime.NativeExecutableRuntimeId(NationalInstruments.Compiler.ExtendedQualifiedNameHelper.DfirRootNameToRuntimeString(viStateInfoData.RuntimeIdentity), LVContext, editorName.OwningComponentRuntimeName);
                        string runtimeName = NationalInstruments.Compiler.ExtendedQualifiedNameHelper.DfirRootNameToRuntimeString(viStateInfoData.RuntimeIdentity);

                        // VirtualInstrument builds a function executable with a dataspace, and
                        // Class builds a type executable in the non-function map. Any other
                        // ObjType throws ArgumentException, which the catch clauses below do not
                        // handle, so it reaches the channel's caller.
                        switch (executableInfo.ObjType)
                        {
                            case NationalInstruments.NativeTarget.ObjectTypeInExecutionSystem.VirtualInstrument:
                                {
                                    NationalInstruments.Verifier.VerifyValueIsOfType<NationalInstruments.Restricted.NativeTarget.Compiler.INativeVIExecutableInfo>(executableInfo, "nativeExecutableInfo");
                                    var viExecutableInfo = (NationalInstruments.Restricted.NativeTarget.Compiler.INativeVIExecutableInfo)executableInfo;
                                    var executableFunction = entry.CreateExecutableFunction(this, UIDispatcher, editorName, runtimeName, viExecutableInfo, viStateInfoData);
                                    AddExecutableFunction(executableId, executableIdForRuntime, executableFunction, viStateInfoData);
                                    break;
                                }

                            case NationalInstruments.NativeTarget.ObjectTypeInExecutionSystem.Class:
                                {
                                    var newExecutableType = new RemoteNativeExecutableType(this, UIDispatcher, editorName, runtimeName, mediator);
                                    AddNonFunctionExecutable(executableId, executableIdForRuntime, newExecutableType, viStateInfoData);
                                    break;
                                }

                            default:
                                throw new System.ArgumentException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Unsupported builtpackage ObjType {0}", executableInfo.ObjType));
                        }
                    }
                    else if (newState == NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.ChannelState.Detached)
                    {
                        // Detach removes whichever executable the runtime id maps to, and drops
                        // the debug maps while leaving the debug state info registered.
                        CleanupRemoteExecutable(GetNativeExecutableRuntimeId(editorName));

                        // We should keep the debug state info around, because we might open a new LV connection
                        // and dynamically reflect VI hierarchy panels, etc.
                        _debugMapService.RemoveDebugMaps(editorName);
                    }
                }
                catch (System.ObjectDisposedException)
                {
                }
                catch (NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol.RemoteNativeTargetProtocolDisconnectedException)
                {
                }
            }
            );

            // Add throws ArgumentException if the name is already present, so a second
            // subscription for the same name fails before any channel is created; the placeholder
            // is then overwritten with the real entry.
            _cachedChannels.Add(editorName, null);
            _cachedChannels[editorName] = RemoteExecutionTarget.RemoteNativeExecutableChannelTableEntry.Create(editorName, _targetDispatcher, attachHandler, _protocolDispatcher, mediator);
        }

        /// <summary>
        /// Runs the detach and dispose synchronously on the UI thread. A null executable does
        /// nothing. The cast assumes every function executable on this target is a
        /// RemoteNativeExecutableFunction.
        /// </summary>
        protected override void DoDisposeExecutable(NationalInstruments.Restricted.NativeTarget.Runtime.NativeExecutableRuntimeId runtimeId, NationalInstruments.NativeTarget.Runtime.NativeTopLevelPanelExecutable executableFunction)
        {
            if (executableFunction != null)
            {
                NationalInstruments.Compiler.CompileHelper.SynchronouslyDoOnUIThread(Host, (bool cancel) =>
                {
                    var remoteExecutableFunction = (RemoteNativeExecutableFunction)executableFunction;

                    // Detach from the channels so we don't do a round trip indication to the app instance
                    // in the command map scenario (UIR closed the VI then the app connection got the VI Unloaded indication
                    // and went to dispose the UIR end.
                    remoteExecutableFunction.Detach();
                    try
                    {
                        // An ObjectDisposedException is logged rather than rethrown, so a double
                        // dispose does not abort the caller's cleanup.
                        DisposeRemoteCore(remoteExecutableFunction);
                    }
                    catch (System.ObjectDisposedException)
                    {
                        NationalInstruments.Core.Log.ReportErrorInternal(2303074242, $"Trying to dispose {runtimeId} but it is already disposed.  Did internal error id 0x817C4A65U occur?");
                    }
                }, "Detach and dispose remote executable");
            }
        }

        /// <summary>
        /// Function executables take priority: if the base class has one for the id it is removed
        /// and disposed, otherwise a non-function entry is removed and disposed. When neither
        /// exists nothing happens.
        /// </summary>
        private void CleanupRemoteExecutable(NationalInstruments.Restricted.NativeTarget.Runtime.NativeExecutableRuntimeId executableId)
        {
            var executableFunction = TryGetNativeExecutable(executableId);
            if (executableFunction != null)
            {
                // Removing before disposing keeps lookups by this id from returning an executable
                // that is being torn down.
                RemoveExecutable(executableId);
                DoDisposeExecutable(executableId, executableFunction);
            }
            else if (_nonFunctionExecutableMap.TryRemove(executableId, out var existingEntry))
            {
                existingEntry.Dispose();
            }
        }

        /// <summary>
        /// Searches the executables for one whose server VI identifier equals the given id,
        /// returning null when none matches.
        /// </summary>
        public RemoteNativeExecutableFunction GetExecutableByServerVIID(NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution.ServerVIIdentifier id)
        {
            return FindExecutableByPredicate(executable => (executable as RemoteNativeExecutableFunction).ServerVIIdentifier == id).FirstOrDefault() as RemoteNativeExecutableFunction;
        }

        /// <summary>
        /// Creates a specific remote native executable VI with the specified channels
        /// that is bound to a specific server VI ID.
        /// </summary>
        internal RemoteNativeExecutableFunction CreateRemoteNativeExecutableWithChannels(
            NationalInstruments.ExecutionFramework.CompilableDefinitionName identity,
            NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution.ServerVIIdentifier id,
            NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.ITargetDispatcher targetDispatcher,
            RemoteExecutionTarget.ExecutableAttachedHandler executableAttachedHandler,
            NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.IProtocolDispatcher protocolDispatcher,
            System.Action attachChannels)
        {
            var mediator = new RemoteExecutionMediator();
            var entry = RemoteExecutionTarget.RemoteNativeExecutableChannelTableEntry.Create(identity, targetDispatcher, executableAttachedHandler, protocolDispatcher, mediator);

            // It is initially possible that channels are not fully attached, so this allows
            // us to initialize them after creating the channel.
            attachChannels?.Invoke();

            // attachChannels has already run by this point, so the entry's channels can be set up
            // before the executable captures them.
            return entry.CreateExecutableFunctionInternal(identity, identity.ToString(), this, UIDispatcher, id, Reentrancy.NonReentrant, VITDInfo.Empty);
        }

        /// <summary>
        /// Converts the name and clone number into a runtime id for this target, then looks up only
        /// function executables. Class types in the non-function map are not returned.
        /// </summary>
        protected override NationalInstruments.ExecutionFramework.IExecutable TryGetExecutable(
            NationalInstruments.ExecutionFramework.CompilableDefinitionName executableName,
            int cloneNumber)
        {
            var executableId = NationalInstruments.Restricted.NativeTarget.NativeExecutableIdExtensions.ToRuntimeExecutableId(executableName, TargetName, LVContext, cloneNumber);
            return TryGetNativeExecutable(executableId);
        }

        /// <inheritdoc/>
        public override NationalInstruments.ExecutionFramework.ITopLevelExecutable GetStatefulFunctionClone(
            NationalInstruments.ExecutionFramework.ITopLevelExecutable caller,
            NationalInstruments.ExecutionFramework.ITopLevelExecutable callee,
            string callIdentifier,
            out int? cloneNumberOut)
        {
            cloneNumberOut = null;
            return null;
        }

        /// <summary>
        /// Pairs an executable with a cleanup disposable. Disposing the entry runs the cleanup,
        /// which for AddNonFunctionExecutable invalidates and disposes the executable, and then the
        /// base disposal.
        /// </summary>
        private class AttachedRemoteExecutableEntry<TExecutable> : NationalInstruments.Core.Disposable, RemoteExecutionTarget.IAttachedRemoteExecutableEntry
            where TExecutable : class, NationalInstruments.ExecutionFramework.IExecutable
        {
            private readonly TExecutable _executable;

            private readonly System.IDisposable _cleanupDisposable;

            private AttachedRemoteExecutableEntry(TExecutable executable, System.IDisposable cleanupDisposable)
            {
                _executable = executable;
                _cleanupDisposable = cleanupDisposable;
            }

            /// <summary>
            /// Both arguments are verified non-null, so DisposeManagedResources can call the
            /// cleanup without a check.
            /// </summary>
            public static AttachedRemoteExecutableEntry<TExecutable> Create(TExecutable executable, System.IDisposable cleanup)
            {
                NationalInstruments.Verifier.VerifyArgumentIsNotNull(executable, "executable");
                NationalInstruments.Verifier.VerifyArgumentIsNotNull(cleanup, "cleanup");
                return new AttachedRemoteExecutableEntry<TExecutable>(executable, cleanup);
            }

            protected override void DisposeManagedResources()
            {
                _cleanupDisposable.Dispose();
                base.DisposeManagedResources();
            }

            public NationalInstruments.ExecutionFramework.IExecutable Executable => _executable;

            public TExecutable TypedExecutable => _executable;
        }

        /// <summary>
        /// Callback a channel entry forwards each channel state change to, along with the entry
        /// itself and the state's payload; for Attached the payload is expected to be
        /// VirtualInstrumentStateInfo.
        /// </summary>
        internal delegate void ExecutableAttachedHandler(
            RemoteNativeExecutableChannelTableEntry entry,
            NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.ChannelState state,
            object channelData);

        /// <summary>
        /// Non-generic view used as the value type of _nonFunctionExecutableMap, so entries of
        /// different executable types fit one map and can be disposed uniformly.
        /// </summary>
        private interface IAttachedRemoteExecutableEntry : System.IDisposable
        {
            NationalInstruments.ExecutionFramework.IExecutable Executable
            {
                get;
            }
        }

        /// <summary>
        /// Holds the two channels and the mediator for one identity, and hands them to each
        /// function executable and dataspace it creates. The opcode channel is fixed at
        /// construction; the async method channel is assigned in Create.
        /// </summary>
        internal class RemoteNativeExecutableChannelTableEntry
        {
            private NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.ILogicalSendChannel OpCodeChannel { get; set; }

            private NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.ILogicalSendChannel AsyncMethodChannel { get; set; }

            private RemoteExecutionMediator Mediator { get; set; }

            private RemoteNativeExecutableChannelTableEntry(NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.ILogicalSendChannel opCodeChannel, RemoteExecutionMediator mediator)
            {
                OpCodeChannel = opCodeChannel;
                Mediator = mediator;
            }

            /// <summary>
            /// Builds the function from the reported server VI id, reentrancy and type info, then
            /// attaches a dataspace. If the remote VI is not idle, for example already running, the
            /// dataspace is created to wait for a sync from the target.
            /// </summary>
            public RemoteNativeExecutableFunction CreateExecutableFunction(
                RemoteExecutionTarget target,
                NationalInstruments.Core.PlatformDispatcher uiDispatcher,
                NationalInstruments.ExecutionFramework.CompilableDefinitionName editTimeName,
                string runTimeName,
                NationalInstruments.Restricted.NativeTarget.Compiler.INativeVIExecutableInfo viExecutableInfo,
                NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution.VirtualInstrumentStateInfo viStateInfoData)
            {
                var executableFunction = CreateExecutableFunctionInternal(editTimeName, runTimeName, target, uiDispatcher, viStateInfoData.ServerVirtualInstrumentId, viStateInfoData.Reentrancy, viStateInfoData.TypeInfo);

                bool waitForDataspaceSync = viStateInfoData.ExecutionState != NationalInstruments.NativeTarget.Runtime.ExecutionState.viIdle;

                var dataspace = CreateDataspace(executableFunction, viExecutableInfo, waitForDataspaceSync);

                executableFunction.Initialize(dataspace, viExecutableInfo.FrontPanel);
                return executableFunction;
            }

            internal RemoteNativeExecutableFunction CreateExecutableFunctionInternal(NationalInstruments.ExecutionFramework.CompilableDefinitionName editTimeName, string runTimeName, RemoteExecutionTarget target,
                NationalInstruments.Core.PlatformDispatcher uiDispatcher,
                NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution.ServerVIIdentifier id,
                Reentrancy reentrancy,
                VITDInfo viTDInfo)
            {
                return new RemoteNativeExecutableFunction(editTimeName, runTimeName, target, uiDispatcher, OpCodeChannel, AsyncMethodChannel, Mediator, id, reentrancy, viTDInfo);
            }

            /// <summary>
            /// The dataspace gets the same mediator and channels as its executable, so both go
            /// through one communication path.
            /// </summary>
            private RemoteNativeDataspace CreateDataspace(RemoteNativeExecutableFunction executableFunction, NationalInstruments.Restricted.NativeTarget.Compiler.INativeVIExecutableInfo viExecutableInfo, bool waitForSyncFromTarget)
            {
                return new RemoteNativeDataspace(executableFunction, viExecutableInfo.DataItemNameToIndexMaps, viExecutableInfo.DataItemStorageArray, Mediator, OpCodeChannel, AsyncMethodChannel, waitForSyncFromTarget);
            }

            /// <summary>
            /// Each channel is removed from the dispatcher that created it: the async channel from
            /// the target dispatcher, and the opcode channel from the protocol dispatcher.
            /// </summary>
            public void CleanupChannels(NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.ITargetDispatcher targetDispatcher, NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.IProtocolDispatcher protocolDispatcher)
            {
                targetDispatcher.RemoveChannel(AsyncMethodChannel);
                protocolDispatcher.RemoveChannel(OpCodeChannel);
            }

            /// <summary>
            /// Creates the opcode channel first, then the entry, then the async method channel,
            /// whose state handler needs the entry to exist. Both builders share the mediator
            /// passed in.
            /// </summary>
            public static RemoteExecutionTarget.RemoteNativeExecutableChannelTableEntry Create(NationalInstruments.ExecutionFramework.CompilableDefinitionName identity, NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.ITargetDispatcher targetDispatcher, ExecutableAttachedHandler executableAttachedHandler, NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.IProtocolDispatcher protocolDispatcher, RemoteExecutionMediator mediator)
            {
                var opCodeBuilder = new ExecutionOpCodeBasedMethodBuilder(mediator);
                var asyncMethodBuilder = new ExecutionAsyncMethodBasedMethodBuilder(mediator);

                // The opcode channel is scoped to this single opcode.
                var opCodes = new NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.OpCode[] { NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.OpCode.DoResetCommandAck };

                var opCodeChannel = protocolDispatcher.CreateScopedLogicalChannelForOpCodes(identity, opCodes, opCodeBuilder);

                var entry = new RemoteExecutionTarget.RemoteNativeExecutableChannelTableEntry(opCodeChannel, mediator);

                // This is triggered whenever the channel has a real state change that is unexpected by the remote native target layer in LabVIEW.
                var attachedHandler = new NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.ChannelStateChangedHandler(
                    delegate (NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.ILogicalSendChannel channel, NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.ChannelState state, object data)
                {
                    // The handler stores the channel it was given before forwarding, so the
                    // executable and dataspace built from the forwarded call see a set
                    // AsyncMethodChannel even if the handler fires before CreateChannel returns.
                    entry.AsyncMethodChannel = channel;
                    executableAttachedHandler(entry, state, data);
                });

                // The service call response builder runs first here to get back the RVI and create the attachment using that identifier.
                var asyncMethodChannel = targetDispatcher.CreateChannel(identity,
                    NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.RemoteObjectServiceIds.ExecutionInterface,
                    asyncMethodBuilder,
                    attachedHandler);

                // Assigned again after CreateChannel returns, so AsyncMethodChannel is set even
                // when no state change has arrived yet.
                entry.AsyncMethodChannel = asyncMethodChannel;

                return entry;
            }
        }
    }
}
