using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Serialization;
using NationalInstruments.Restricted.NativeTarget.EventTracing;
using NationalInstruments.Restricted.NativeTarget.Runtime;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using Diagram = NationalInstruments.SourceModel.Diagram;
using ExtendedQualifiedNameHelper = NationalInstruments.Compiler.ExtendedQualifiedNameHelper;
using MethodCall = NationalInstruments.SourceModel.MethodCall;
using Node = NationalInstruments.SourceModel.Node;
using Structure = NationalInstruments.SourceModel.Structure;

namespace NationalInstruments.Restricted.NativeTarget
{
    public abstract class NativeDebugVI : Disposable, IAggregatableDebuggable
    {
        readonly NativeTopLevelPanelExecutable _executableFunction;

        /// <summary>
        /// Lock for any calls to fetch/invalidate CachedImmediateCaller and CurrentlyExecutingCallees
        /// Note that the actual cache (CachedImmediateCaller) is not thread-safe.
        /// </summary>
        readonly object _callStackLock = new object();

        /// <summary>
        /// This list is only created when HighlightExecution is enabled and the clone number of this list is realized. It is only
        /// cleared when this NativeDebugVI is invalidated.
        /// </summary>
        readonly HashSet<NativeDebugVI> _cachedCurrentlyExecutingCalleesSet = new HashSet<NativeDebugVI>();

        readonly List<NativeExecutionPausedForHighlightExecutionEventArgs> _listOutstandingHighlightExecutionArguments = new List<NativeExecutionPausedForHighlightExecutionEventArgs>();

        readonly ProbeDataTable _probeDataTable = new ProbeDataTable();

        // This allocation does not need to be done within a lock. The actual operations to the list are locked with _currentDetailedExecutionStateChangedEventSubscriberList
        private readonly LazyInitializedEventSubscriberList<CurrentStateChangedEventArgs<IDetailedExecutionState>> _currentDetailedExecutionStateChangedEventSubscriberList =
            new LazyInitializedEventSubscriberList<CurrentStateChangedEventArgs<IDetailedExecutionState>>();

        private int? _cloneNumber;

        private IDetailedExecutionState _lastReportedDetailedExecutionState;

        protected NativeDebugVI(IDebugTarget debugTarget, NativeTopLevelPanelExecutable executableFunction)
        {
            NativeTargetEventSource.Log.NativeDebugVICreated(executableFunction);

            Verifier.VerifyArgumentIsNotNull(debugTarget, nameof(debugTarget));
            Verifier.VerifyArgumentIsNotNull(executableFunction, nameof(executableFunction));

            DebugTarget = debugTarget;
            _executableFunction = executableFunction;

            NativeExecutableFunction.ExecutionStateChangedFromExecutable += OnExecutionStateChangedFromExecutable;

            NativeExecutableFunction.CurrentSimpleExecutionStateChanging += OnSimpleStateChanging;
        }

        protected IDebugTarget DebugTarget { get; }

        private void OnSimpleStateChanging(object sender, CurrentStateChangedEventArgs<ISimpleExecutionState> e)
        {
            // Outstanding highlight arguments are invalidated once the executable becomes idle, so
            // no pending highlight waits on a run that has ended.
            if (e.NewExecutionState.IsIdle())
            {
                OnExecutableStopping();
            }
        }

        protected virtual void OnExecutableStopping()
        {
            InvalidateAllOutstandingHighlightExecutionArguments();
        }

        protected static bool HasStoppedRunning(IDetailedExecutionState oldState, IDetailedExecutionState newState)
        {
            return oldState.IsRunning() && newState.IsRunning() == false;
        }

        // The MasterNativeDebugVI has to override this. There is no risk of recursion/infinite loop, because all this method eventually
        // does is call a virtual function implemented by MasterNativeDebugVI. If we kept both OnExecutionStateChangedFromExecutable
        // and DoOnExecutionStateChangedFromExecutable the same, it would lead to an infinite loop. But all they are really doing right now
        // is checking if is disposed before calling DoOnExecutionStateChangedFromExecutable. Later, we may need to do something different.
        private void OnExecutionStateChangedFromExecutable(object sender, DetailedExecutionStateChangedEventArgs e)
        {
            if (IsDisposed)
            {
                return;
            }
            OnExecutionStateChangedFromExecutableCore(sender, e);
        }

        protected abstract void OnExecutionStateChangedFromExecutableCore(object sender, DetailedExecutionStateChangedEventArgs e);

        protected abstract string DoGetPrecedentNode(string nodeIdentifier);

        /// <summary>
        /// The VI this class is wrapping
        /// </summary>
        protected NativeTopLevelPanelExecutable NativeExecutableFunction => _executableFunction;

        /// <summary>
        /// The immediate caller of this VI.
        /// This property is only valid if this VI is a callee of any running VI that has highlight execution enabled.
        /// </summary>
        protected CallStackRuntimeElement CachedImmediateCaller { get; set; }

        /// <summary>
        /// Invalidates the <see cref="CachedImmediateCaller"/> for all <see cref="_cachedCurrentlyExecutingCalleesSet"/>.
        /// </summary>
        private void InvalidateCurrentlyExecutingCallees()
        {
            lock (_callStackLock)
            {
                foreach (var child in _cachedCurrentlyExecutingCalleesSet)
                {
                    child.CachedImmediateCaller = null;
                }

                _cachedCurrentlyExecutingCalleesSet.Clear();
            }
        }

        public void OnAggregatedItemPaused(IAggregatableDebuggable fellowDebugger, ExecutionStateChangeReason reason)
        {
            if (fellowDebugger != this)
            {
                DoPauseWhenPossible();
            }
        }

        // The current implementation of OnAggregatedItemPaused pauses all VIs whenever any VI is paused. If this proves to be a
        // performance problem, we should replace OnAggregatedItemPaused with a property that determines if this component
        // is paused.

        private static IOverrideDebugging ResolveDebugOverride(Content modelNode)
        {
            // First try to resolve the debug override implementation through the content object.
            // As a fallback, we also try to resolve the debug override through the definition. If we can't even do that, return
            // a null override.
            var debugOverride = modelNode as IOverrideDebugging ?? (modelNode?.Definition as IOverrideDebugging);
            return debugOverride;
        }

        private static ExtendedQualifiedName PendingNodeToQualifiedName(Content modelNode, string pendingNode)
        {
            if (string.IsNullOrEmpty(pendingNode))
            {
                return ExtendedQualifiedName.Empty;
            }

            // A pending node has the form "contentId" or "contentId#subpartId". Only the second
            // segment is used as the subpart; without a '#', the subpart is null.
            var split = pendingNode.Split('#');

            var subpartId = split.Length > 1 ? split[1] : null;

            var namingEnvoy = modelNode.ElementServices.ReferencingEnvoy;

            return ExtendedQualifiedNameHelper.CreateSubContentExtendedQualifiedName(namingEnvoy, modelNode.Identifier, subpartId);
        }

        protected virtual bool CanStepIntoNode(Content modelNode)
        {
            if (!CanExecuteDebuggingOperations())
            {
                return false;
            }

            var debugOverride = ResolveDebugOverride(modelNode);
            if (debugOverride != null)
            {
                return debugOverride.CanStepIn(PendingNodeToQualifiedName(modelNode, PendingNodes));
            }
            // Without an override, only structures and method calls can be stepped into.
            return modelNode is Structure || modelNode is MethodCall;
        }

        private static Content GetModelConnectableFromIdentifier(Definition definition, string identifier)
        {
            // Only the content id before '#' is looked up. If the id is not in the definition's
            // identifier dictionary, the result is null.
            var identifiers = identifier.Split('#');
            var contentId = identifiers[0];

            // ContentId.Parse is called on the first segment, so an identifier that does not parse
            // as a content id throws here.
            definition.TransactionRecruiter.IdentifierDictionary.TryGetValue(ContentId.Parse(contentId), out var contentElement);
            return contentElement;
        }

        private void ClearSingleStepDebugFlagDiagramRecurse(NationalInstruments.SourceModel.Diagram modelDiagram)
        {
            var sourceModelIdCollection = new SourceModelIdCollection(modelDiagram.CreateExtendedQualifiedName());
            this.DoClearSingleSteppingFlag(sourceModelIdCollection.ConvertToFlattenedString());
            foreach (var model in modelDiagram.Components)
            {
                if (model is Connectable node)
                {
                    ClearSingleStepDebugFlagRecurse(node);
                }
            }
        }

        private void ClearSingleStepDebugFlagRecurse(Connectable modelNode)
        {
            var sourceModelIdCollection = new SourceModelIdCollection(modelNode.CreateExtendedQualifiedName());
            this.DoClearSingleSteppingFlag(sourceModelIdCollection.ConvertToFlattenedString());
            // Make sure we clear the stepping flag for the debug override nodes, regardless if they are structures or regular callables.
            var debugOverride = ResolveDebugOverride(modelNode);
            if (debugOverride != null)
            {
                ClearSingleStepDebugFlagFromEnumerable(debugOverride.AllDebugIds());
                return;
            }
            if (!(modelNode is Structure structure))
            {
                return;
            }

            foreach (var nestedDiagram in structure.NestedDiagrams)
            {
                ClearSingleStepDebugFlagDiagramRecurse(nestedDiagram);
            }
        }

        private void ClearSingleStepDebugFlagFromStructureContents(Content modelNode)
        {
            if (!(modelNode is Structure structure))
            {
                return;
            }

            foreach (var nestedDiagram in structure.NestedDiagrams)
            {
                ClearSingleStepDebugFlagDiagramRecurse(nestedDiagram);
            }
        }

        private void ClearSingleStepDebugFlagFromEnumerable(IEnumerable<ExtendedQualifiedName> nodesToSkip)
        {
            if (nodesToSkip != null)
            {
                foreach (var node in nodesToSkip)
                {
                    var sourceModelIdCollection = new SourceModelIdCollection(node);
                    this.DoClearSingleSteppingFlag(sourceModelIdCollection.ConvertToFlattenedString());
                }
            }
        }

        // Figure out if the VI is paused at the very end of execution step (just before returning). If so,
        // we need to return false to indicate that step out is not possible.
        private static bool IsLastNodeInVI(Content modelNode)
        {
            return modelNode is RootDiagram;
        }

        private Content GetPendingNodeIfSteppable(Definition definition)
        {
            if (!IsPaused)
            {
                return null;
            }

            var pendingNode = PendingNodes;
            if (string.IsNullOrEmpty(pendingNode))
            {
                return null;
            }
            var target = GetModelConnectableFromIdentifier(definition, pendingNode);
            // GetModelConnectableFromIdentifier may return null here, and null is not a
            // RootDiagram, so a null target is returned as is.
            if (IsLastNodeInVI(target))
            {
                return null;
            }
            return target;
        }

        public bool CanStepIn(Definition self)
        {
            if (!CanExecuteDebuggingOperations())
            {
                return false;
            }

            // Stepping in is allowed when the executable is idle and not running as top level,
            // before the pending-node checks below.
            if (!_executableFunction.IsRunInProgressAsTopLevel
                && _executableFunction.CurrentSimpleExecutionState.IsIdle())
            {
                return true;
            }

            var modelNode = GetPendingNodeIfSteppable(self);
            if (modelNode == null)
            {
                return false;
            }

            return CanStepIntoNode(modelNode);
        }

        public void PrepareForStepIn(Definition self)
        {
            // no-op for this implementation
        }

        public void StepIn(Definition self)
        {
            if (!CanStepIn(self))
            {
                throw new InvalidOperationException();
            }

            var pendingNode = PendingNodes;
            if (string.IsNullOrEmpty(pendingNode))
            {
                throw new InvalidOperationException();
            }
            var target = GetModelConnectableFromIdentifier(self, pendingNode);
            // CanStepIn may have returned true through the idle branch with no steppable node, so
            // the node is checked again here. If it cannot be stepped into, nothing happens at
            // all, not even a step.
            if (CanStepIntoNode(target))
            {
                var debugOverride = ResolveDebugOverride(target);
                if (debugOverride != null)
                {
                    var skipInFurther = debugOverride.StepIn(PendingNodeToQualifiedName(target, PendingNodes));
                    // The ids returned by the override get their single-step flag cleared, so
                    // execution does not pause inside them.
                    ClearSingleStepDebugFlagFromEnumerable(skipInFurther);
                }
                this.StepInHack();
            }
        }

        public bool CanStepOver(Definition self)
        {
            if (!CanExecuteDebuggingOperations())
            {
                return false;
            }

            // The node may be null here; ResolveDebugOverride then returns null and the method
            // falls through to the null check below.
            var modelNode = GetPendingNodeIfSteppable(self);

            var debugOverride = ResolveDebugOverride(modelNode);
            if (debugOverride != null)
            {
                return debugOverride.CanStepOver(PendingNodeToQualifiedName(modelNode, PendingNodes));
            }

            // If no target will be reached, then there's nothing to step over to, so we can't 
            // perform a step over. This is important because we should preserve the invariant
            // that when step over is not allowed, the execution is paused. If we were to return 
            // true here and then call StepOver when the pending node is null, we'd violate that
            // invariant.
            return (modelNode != null);
        }

        public void PrepareForStepOver(Definition self)
        {
            // no-op for this implementation
        }

        public void StepOver(Definition self)
        {
            if (!CanStepOver(self))
            {
                throw new InvalidOperationException();
            }

            var pendingNode = PendingNodes;

            if (string.IsNullOrEmpty(pendingNode))
            {
                throw new InvalidOperationException();
            }

            // Read lock is required since step actions ended up in cloning nodes and edges
            // across definitions. This lock is a temporary solution here and should be replaced
            // by the lock that will be added within model APIs to give model api clients
            // the control of what actions to perform in the middle of two separate lock acquisition.
            using (self.AcquireModelReadLock())
            {
                var modelNode = GetModelConnectableFromIdentifier(self, pendingNode);
                var debugOverride = ResolveDebugOverride(modelNode);
                if (debugOverride != null)
                {
                    var skipInFurther = debugOverride.StepOver(PendingNodeToQualifiedName(modelNode, pendingNode));
                    ClearSingleStepDebugFlagFromEnumerable(skipInFurther);
                }
                else if (modelNode is Structure)
                {
                    // Stepping over a structure clears the single-step flag on every nested
                    // diagram and node inside it, so execution runs through its contents without
                    // pausing.
                    ClearSingleStepDebugFlagFromStructureContents(modelNode);
                }
                else if (modelNode is ISequentialMultipleFrameStructure)
                {
                    var ownerStructure = modelNode.Owner as Structure;
                    if (ownerStructure != null)
                    {
                        // Note: This only take affect when running the debugging VI with single step on, or when using the EventNode
                        // set breakpoint. (In previous case, debugging target will also be end up in a paused state.) For other uses
                        // such as when a breakpoint is reached, debugging VI will get resumed afterwards.
                        if (!ownerStructure.IsLastNestedDiagram(modelNode as NestedDiagram))
                        {
                            var sourceModelIdCollection = new SourceModelIdCollection(ownerStructure.CreateExtendedQualifiedName());
                            DoClearSingleSteppingFlag(sourceModelIdCollection.ConvertToFlattenedString());
                        }
                        else
                        {
                            ClearSingleStepDebugFlagRecurse(ownerStructure);
                        }
                    }
                }
            }
            // The step itself is issued after the read lock is released.
            this.StepOverHack();
        }

        public bool CanStepOut(Definition self, int levels)
        {
            if (!IsPaused)
            {
                return false;
            }

            if (!CanExecuteDebuggingOperations())
            {
                return false;
            }
            var modelNode = GetPendingNodeIfSteppable(self);
            // This is a direct cast, unlike ResolveDebugOverride. A node whose override is only on
            // its definition is not consulted here and falls through to the pending-node check.
            var debugOverride = modelNode as IOverrideDebugging;
            if (debugOverride != null)
            {
                return debugOverride.CanStepOut(PendingNodeToQualifiedName(modelNode, PendingNodes), levels);
            }
            return !String.IsNullOrEmpty(this.PendingNodes);
        }

        public void PrepareForStepOut(Definition self)
        {
            // no-op for this implementation
        }

        public void StepOut(Definition self, int levels)
        {
            if (!CanStepOut(self, levels))
            {
                throw new InvalidOperationException();
            }

            var pendingNodes = PendingNodes;
            if (string.IsNullOrEmpty(pendingNodes))
            {
                throw new InvalidOperationException();
            }
            var target = GetModelConnectableFromIdentifier(self, pendingNodes);
            string targetId = null;
            var isDiagram = false;
            if (target != null)
            {
                using (target.AcquireModelReadLock())
                {
                    var debugOverride = ResolveDebugOverride(target);
                    // see if step out for this VI is described differently somehow
                    var pendingNodeQualifiedName = PendingNodeToQualifiedName(target, pendingNodes);
                    ExtendedQualifiedName stepOutRootNodeReference;
                    if (debugOverride != null && debugOverride.CanStepOut(pendingNodeQualifiedName, levels))
                    {
                        stepOutRootNodeReference = debugOverride.StepOut(pendingNodeQualifiedName, levels);
                        // An empty reference means the override has no target, which falls through
                        // to the one-level step out to the caller below.
                        if (stepOutRootNodeReference.IsEmpty)
                        {
                            // no valid step out target for the specific step out request - no harm in stepping out to "natural" location
                            targetId = null;
                        }
                        else
                        {
                            targetId = new SourceModelIdCollection(stepOutRootNodeReference).ConvertToFlattenedString();
                        }
                    }
                    else
                    {
                        // if the pendingNode is a Diagram, several calls are required to step out to the next node.
                        // (Diagram (Parent of Diagram)-> Expansion Node -> Actual Node)
                        // The call from one of these states causes the temporary breakpoing to be place at different locations
                        // which is not desired.  

                        if (target is Diagram)
                        {
                            // Pending diagrams go through DoRunAndPause to the owner node, not
                            // through StepOutCore. This avoids the multi-call diagram to expansion
                            // node sequence that would place the temporary breakpoint in the wrong
                            // place.
                            isDiagram = true;
                            var owner = target.Owner as Node;
                            if (owner == null)
                            {
                                targetId = null; // Step out entire VI
                            }
                            else
                            {
                                targetId = new SourceModelIdCollection(owner.CreateExtendedQualifiedName()).ConvertToFlattenedString();
                            }

                        }
                        else
                        {
                            // Assumes a non-diagram pending node is owned by Content; any other
                            // owner throws an InvalidCastException.
                            var owner = (Content) target.Owner;
                            targetId = new SourceModelIdCollection(ExtendedQualifiedNameHelper.CreateContentExtendedQualifiedName(owner.ElementServices.ReferencingEnvoy, owner.Identifier)).ConvertToFlattenedString();
                        }
                    }
                }
            }

            // An empty target with a known node means a one-level step out to the caller. If the
            // target itself is null, execution goes to the else branch with a null targetId
            // instead.
            if (string.IsNullOrEmpty(targetId) && target != null)
            {
                // the special case: no target but we're not done yet - step out to the immediate caller (tell native execution to do 1-level step out)
                StepOutHack(1);
            }
            else
            {
                if (isDiagram)
                {
                    // there's a corner case here where a MDS of some sort that has a PMD multiple nodes away behaves
                    // a bit funny - it will not actually break on the MDS pmd motion but will continue stepping over it until the next node
                    // is hit (and pause after, irrespective of the original temp breakpoint). This probably has to do with the
                    // fact that we're hijacking the current suspension state which is (presumably) already resolved. The temp breakpoint
                    // is only considered in the general suspension scenario.
                    DoRunAndPause(targetId);
                }
                else
                {
                    this.StepOutCore(target, targetId);
                }
            }
        }

        /// <summary>
        /// The levels value is not used: a temporary breakpoint is always set in the immediate
        /// caller and execution runs until it is hit.
        /// </summary>
        public void StepOutHack(int levels)
        {
            this.DoSetCallerTempBreakpoint();
            DoRunAndPause(null);
        }

        public IEnumerable<string> GetScopeNames(Definition self)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// This event is emmitted every time a new event is about to be emitted (by event Aggregator).
        /// This gives event subscribers the chance to work on completion events before they are actually transmitted
        /// to IDebugService.
        /// Event subscribers may:
        ///  - prepare for handling the event that is about to be emitted (futureEventArgs)
        ///  - work on the content of the underlying debugging event (might not even be an EventArgs)
        ///  - do bookkeeping work and wait for all other subscribers to receive the event
        /// </summary>
        public event EventHandler<AboutToEmitDebugEventEventArgs> AboutToEmitDebugEvent;

        /// <summary>
        /// This event is fired when a component has reached a breakpoint and has transferred execution state to a paused state.
        /// DebugService subscribes to this event and in turn fires a similar event in the DebugService
        /// </summary>
        public event EventHandler<BreakpointHitEventArgs> BreakpointHit;

        /// <summary>
        /// This event is only fired during highlight execution. It's fired after an element finishes executing and has been paused
        /// for a minimum amount of time. This event is fired regardless of debugging state.
        /// DebugService subscribes to this event and then invokes subscribers to DebugService.ExecutionPausedForHighlightExecution
        /// This event may be fired after the VI completes or after execution of the VI has been paused for another reason (ex: a breakpoint)
        /// </summary>
        public event EventHandler<ExecutionPausedForHighlightExecutionEventArgs> ExecutionPausedForHighlightExecution;

        /// <summary>
        /// This event is fired when data becomes available for a ProbeTip. This event is fired regardless of debugging state.
        /// DebugService subscribes to this event and in turn fires a similar event in the DebugService for presentation purposes.
        /// </summary>
        public event EventHandler<ProbeHitEventArgs> ProbeDataAvailable;

        public event EventHandler<EventArgs> Detached;

        protected void OnDetached()
        {
            Detached?.Invoke(this, EventArgs.Empty);
        }

        public DebugState CurrentDebugState => DoGetCurrentDebugState();

        protected abstract DebugState DoGetCurrentDebugState();

        public bool IsPaused => IsPausedCore();

        protected abstract bool IsPausedCore();

        public IDetailedExecutionState CurrentDetailedExecutionState => CurrentDetailedExecutionStateCore();

        protected abstract IDetailedExecutionState CurrentDetailedExecutionStateCore();

        public ITopLevelExecutable Executable => _executableFunction;

        public bool RetainWireValuesEnabled { get; private set; }

        public Task EnableRetainWireValuesAsync()
        {
            if (!RetainWireValuesEnabled)
            {
                // The flag is set before the async core call. A second call made while the first
                // is still pending returns at once instead of enabling again.
                RetainWireValuesEnabled = true;
                return EnableRetainWireValuesCoreAsync();
            }

            return Task.CompletedTask;
        }

        public async Task DisableRetainWireValuesAsync()
        {
            if (RetainWireValuesEnabled)
            {
                RetainWireValuesEnabled = false;
                await DisableRetainWireValuesCoreAsync();

                // Probe values are kept unless the table was already disposed, which happens when
                // this object is disposed.
                if (!_probeDataTable.IsDisposed)
                {
                    _probeDataTable.ClearAllProbeValues();
                }
            }
        }

        protected abstract Task EnableRetainWireValuesCoreAsync();
        protected abstract Task DisableRetainWireValuesCoreAsync();

        public void ForceStepOut()
        {
            if (!CanExecuteDebuggingOperations())
            {
                throw new InvalidOperationException();
            }

            this.DoForceStepOut();
        }

        protected abstract void DoForceStepOut();

        protected abstract void StepOutCore(Content modelNode, string currentNodeIdentifier);

        public string PendingNodes
        {
            get
            {
                ThrowIfDisposed();

                // THe PendingNodes  is represented ad a flattened string when crossing the managed/native boundary which should be converted to an
                // OwnershipIndependentPath for consumption by clients of the IDebuggableFunction API.
                var stringResult = DoGetPendingNode();
                // Null means there is no pending node and is passed through unchanged; callers
                // treat null and empty the same way.
                if (stringResult is null)
                {
                    return null;
                }

                // The native side returns a flattened id collection, and only the first id for the
                // topmost source file is kept. The result is the parsable content id, followed by
                // "#subpart" when there is a subpart id, which is the form split on '#' elsewhere
                // in this class.
                var extendedQualifiedNameResult = SourceModelIdCollectionWrapper.ConvertFromFlattenedString(stringResult).IdsForTopmostSourceFile.First();

                var result = new StringBuilder(extendedQualifiedNameResult.SourceModelId.ToParsableString());
                if (!string.IsNullOrEmpty(extendedQualifiedNameResult.SubpartId))
                {
                    result.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "#{0}", extendedQualifiedNameResult.SubpartId);
                }

                return result.ToString();
            }
        }

        protected abstract string DoGetPendingNode();

        public IEnumerable<IDebuggableFunction> CurrentlyExecutingCallees
        {
            get
            {
                lock(_callStackLock)
                {
                    // make a copy
                    return _cachedCurrentlyExecutingCalleesSet.ToList();
                }
            }
        }

        public CallStackEditorElement GetImmediateCaller()
        {
            ThrowIfDisposed();
            return DoGetImmediateCaller().ToCallStackEditorElement();
        }

        public IReadOnlyList<CallStackEditorElement> GetCallStack()
        {
            ThrowIfDisposed();
            var rte = DoGetCallStack();
            return rte.ToEditorCallStack();
        }

        protected abstract CallStackRuntimeElement DoGetImmediateCaller();

        protected abstract IReadOnlyList<CallStackRuntimeElement> DoGetCallStack();

        public async Task PauseWhenPossibleAsync()
        {
            NativeTargetEventSource.Log.PauseWhenPossible(this._executableFunction);

            using (var executionPausedMonitor = new ExecutionPausedMonitor(this))
            {
                DoPauseWhenPossible();
                // Filling the caller cache is not awaited. Only the paused monitor decides when
                // this task completes.
                PopulateImmediateCallerCacheFromRunningCalleesAsync().IgnoreAwait();

                // The monitor completes right away if execution is already paused or not running.
                // The task is canceled if execution stops before pausing, so callers can see a
                // TaskCanceledException.
                await executionPausedMonitor.ExecutionPausedTask;
            }
        }

        protected abstract void DoPauseWhenPossible();

        public async Task ResumeAsync()
        {
            if (!CanExecuteDebuggingOperations())
            {
                return;
            }

            ThrowIfDisposed();

            // Resume is skipped only when debugging is disabled and the VI is not paused; either
            // condition alone lets it go ahead.
            if (!CurrentDebugState.HasFlag(DebugState.DebuggingEnabled) && !IsPaused)
            {
                return;
            }

            NativeTargetEventSource.Log.Resume(this._executableFunction);

            using (var resumedMonitor = new ExecutionResumedMonitor(this))
            {
                DoResume();
                await resumedMonitor.Task;
            }
        }

        protected abstract void DoResume();

        void IDebuggableFunction.Resume() => ResumeAsync().IgnoreAwait(nameof(IDebuggableFunction.Resume));

        public void StepInHack()
        {
            NativeTargetEventSource.Log.StepInHack(this._executableFunction);
            DoStepInHack();
        }

        protected abstract void DoStepInHack();

        public void StepOverHack()
        {
            NativeTargetEventSource.Log.StepOverHack(this._executableFunction);
            DoStepOverHack();
        }

        protected abstract void DoStepOverHack();

        public string AddProbe(string node)
        {
            NativeTargetEventSource.Log.AddProbe(node, this._executableFunction);
            return AddProbeCore(node);
        }

        protected abstract string AddProbeCore(string node);

        public string RemoveProbe(string node)
        {
            NativeTargetEventSource.Log.RemoveProbe(node, this._executableFunction);
            return RemoveProbeCore(node);
        }

        protected abstract string RemoveProbeCore(string node);

        public Task<string> SetUnconditionalBreakpointAsync(string locationIdentifier)
        {
            NativeTargetEventSource.Log.SetUnconditionalBreakpoint(locationIdentifier, this._executableFunction);
            return SetUnconditionalBreakpointCoreAsync(locationIdentifier);
        }

        protected abstract Task<string> SetUnconditionalBreakpointCoreAsync(string locationIdentifier);

        public Task<string> SetConditionalBreakpointAsync(string locationIdentifier, IEnumerable<SerializableBreakpointConditionProperty> conditionProperties)
        {
            NativeTargetEventSource.Log.SetConditionalBreakpoint(locationIdentifier, this._executableFunction);
            var breakpointConditionJsonString = SerializeBreakpointConditionPropertiesToNativeJson(conditionProperties);
            return SetConditionalBreakpointCoreAsync(locationIdentifier, breakpointConditionJsonString);
        }

        private static string SerializeBreakpointConditionPropertiesToNativeJson(IEnumerable<SerializableBreakpointConditionProperty> conditionProperties)
        {
            return conditionProperties.SerializeToJson(SerializerForValriTorConditionProperties);
        }

        private static string SerializerForValriTorConditionProperties(ValriTor type)
        {
            var conditionSupportedJsonTypeSerialization = new JsonTypeSerialization();
            return JsonSerializationHelper.UnescapeStringLiteral(conditionSupportedJsonTypeSerialization.BasicTypeFromValriTor(type, false, null));
        }

        protected abstract Task<string> SetConditionalBreakpointCoreAsync(string locationIdentifier, string breakpointConditionJsonString);

        public Task<string> ClearBreakpointAsync(string locationIdentifier)
        {
            NativeTargetEventSource.Log.ClearBreakpoint(locationIdentifier, this._executableFunction);
            return ClearBreakpointCoreAsync(locationIdentifier);
        }

        protected abstract Task<string> ClearBreakpointCoreAsync(string locationIdentifier);

        private bool IsHighlightExecutionEnabled { get; set; }

        public async Task EnableHighlightExecutionAsync()
        {
            if (!IsHighlightExecutionEnabled)
            {
                NativeTargetEventSource.Log.SetExecutionHighlighting(true, this._executableFunction);
                IsHighlightExecutionEnabled = true;
                // Callees cached before highlighting was turned on are dropped and their cached
                // callers cleared before the cache is filled again.
                InvalidateCurrentlyExecutingCallees();
                await EnableHighlightExecutionCoreAsync();
                try
                {
                    await PopulateImmediateCallerCacheFromRunningCalleesAsync();
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        protected abstract Task EnableHighlightExecutionCoreAsync();

        public async Task DisableHighlightExecutionAsync()
        {
            if (IsHighlightExecutionEnabled)
            {
                NativeTargetEventSource.Log.SetExecutionHighlighting(false, this._executableFunction);
                IsHighlightExecutionEnabled = false;
                await DisableHighlightExecutionCoreAsync();
                try
                {
                    // Outstanding highlight pauses are canceled so native execution is not left
                    // waiting on highlight handlers that will never finish.
                    ImmediatelyFinishOutstandingHighlightExecutionArgs();
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        protected abstract Task DisableHighlightExecutionCoreAsync();

        protected abstract void DoClearSingleSteppingFlag(string nodeIdentifier);

        public void SetCallerTempBreakpoint()
        {
            ThrowIfDisposed();
            DoSetCallerTempBreakpoint();
        }

        protected abstract void DoSetCallerTempBreakpoint();
        protected abstract void DoRunAndPause(string nodeIdentifier);

        /// <summary>
        /// Only should be called when execution has paused (<see cref="IsPaused"/> is true)
        /// </summary>
        /// <returns>Returns a task that completes after this VIs immediate callers has been calculated for all running
        /// components which this object could pass execution into. (ex: Subroutine or reentrant VIs when running is called)</returns>
        protected abstract Task PopulateImmediateCallerCacheFromRunningCalleesAsync();

        protected abstract void DoFinishedHighlighting(uint finishedHighlightingOpaqueCookieArgument);

        /// <summary>
        /// By providing a lambda callback to the subscribers of the AboutToEmitDebugEvent event, The handlers are given
        /// the opportunity to enqueue actions into this object's deserializer. Those actions are guaranteed to happen before the
        /// futureEventArgs are sent to DebugService.  These handlers "reserve" space in the deserializer's queue by calling the 
        /// provided IDebuggingPreEventBookkeeper.Register provided to them in the AboutToEmitDebugEventEventArgs.
        /// Handlers MUST call IDebuggingPreEventBookkeeper.TransactionDone when they are done "reserving" space in the deserializer queue.
        /// After all those TransactionDone messages are received AND this method has been called then the provided futureEventArgs
        /// can be sent.
        /// </summary>
        protected void EmitAboutToEmitDebugEventEvents(EventArgs futureEventArgs)
        {
            ThrowIfDisposed();

            var aboutToEmit = AboutToEmitDebugEvent;
            if (aboutToEmit != null)
            {
                // Subscribers to AboutToEmitDebugEvent will use the IDebuggingPreEventBookkeeper in
                // AboutToEmitDebugEventEventArgs to indicate that they are done handling the actions
                // they had to take in the context of AboutToEmitDebugEvent to prepare the deserializer
                // for the future event.
                //
                // Push actions come in chronological order and because traversal is per node and has no
                // overlap, we don't need to block here.
                using (var allHandlersReady = new ManualResetEvent(initialState: false))
                {
                    var bookkeeper = new SimpleDebuggingPreEventBookkeeper(() => allHandlersReady.Set());

                    var outgoingEventArgs = new AboutToEmitDebugEventEventArgs(futureEventArgs, bookkeeper);
                    // This count stands for this method itself. It keeps allHandlersReady from
                    // being set while subscribers are still being invoked, even if each one calls
                    // TransactionDone before returning.
                    bookkeeper.IncrementExpectedDoneMessagesCount(); // for DebugService itself

                    aboutToEmit(this, outgoingEventArgs);

                    bookkeeper.DoneHandlingPreEvent(); // incrementing the count is a separate step in case the handlers return before we all of them have been invoked.
                    // Blocks the calling thread until every subscriber that registered with the
                    // bookkeeper has called TransactionDone. A subscriber that never does will
                    // block this forever.
                    allHandlersReady.WaitOne();
                }
            }
        }

        public void OnShowNode(BreakpointHitEventArgs args)
        {
            NativeTargetEventSource.Log.OnShowNode(args, _executableFunction);
            ThrowIfDisposed();

            // All AboutToEmitDebugEvent subscribers must finish before BreakpointHit is raised, so
            // their queued deserializer work comes first.
            EmitAboutToEmitDebugEventEvents(args);

            var breakpointHit = BreakpointHit;
            breakpointHit?.Invoke(this, args);
        }

        public void OnProbeDataAvailable(string signalId, int cloneNumber, NativeDataBuffer buffer, NativeDataType bufferType)
        {
            NativeTargetEventSource.Log.OnProbeDataAvailable(_executableFunction, signalId);
            ThrowIfDisposed();
            // The first clone number seen is fixed for this instance; a negative first value or
            // any later different value is logged but still processed.
            CheckCloneNumberInvariant(cloneNumber);

            _probeDataTable.OnProbeDataAvailable(signalId, buffer, bufferType);

            var probeHit = ProbeDataAvailable;
            probeHit?.Invoke(this, new NativeProbeHitEventArgs(signalId, cloneNumber, buffer, bufferType));
        }

        public void OnSubVIExecutionStart(NativeDebugVI callerDebugVI, string callSiteRuntimeIdentifier)
        {
            ThrowIfDisposed();
            SetImmediateCaller(callerDebugVI, callSiteRuntimeIdentifier);
        }

        public void OnSubVIExecutionStop(NativeDebugVI callerDebugVI, string callSiteRuntimeIdentifier)
        {
            ThrowIfDisposed();
            ClearImmediateCaller(callerDebugVI);
        }

        protected void SetImmediateCaller(NativeDebugVI callerDebugVI, string callSiteRuntimeIdentifier)
        {
            ThrowIfDisposed();
            callerDebugVI.ThrowIfDisposed();
            lock (_callStackLock)
            {
                var callStackElement = new CallStackRuntimeElement
                                       {
                                           CallStackFunction = callerDebugVI.Executable,
                                           CallSiteRuntimeIdentifier = callSiteRuntimeIdentifier
                                       };
                // The caller's callee set is changed under the caller's lock as well as this callee's.
                lock (callerDebugVI._callStackLock)
                {
                    callerDebugVI._cachedCurrentlyExecutingCalleesSet.Add(this);
                }
                CachedImmediateCaller = callStackElement;
            }
        }

        protected void ClearImmediateCaller(NativeDebugVI callerDebugVI)
        {
            ThrowIfDisposed();
            callerDebugVI.ThrowIfDisposed();
            lock (_callStackLock)
            {
                lock (callerDebugVI._callStackLock)
                {
                    callerDebugVI._cachedCurrentlyExecutingCalleesSet.Remove(this);
                }
                CachedImmediateCaller = null;
            }
        }

        private void CheckCloneNumberInvariant(int cloneNumber)
        {
            if (_cloneNumber == null)
            {
                if (cloneNumber < 0)
                {
                    Log.ReportError(193316159u,
                        $"CloneNumber: {cloneNumber} should never be less than 0. ");
                }

                _cloneNumber = cloneNumber;
            }
            else if (cloneNumber != _cloneNumber)
            {
                Log.ReportError(2043314396u,
                    $"Expected clone number: {_cloneNumber}. Actual clone number: {cloneNumber}.");
            }
        }

        /// <summary>
        /// Called by native execution when a debugging operation has completed (like stepping over)
        /// and this element should now highlight execution.
        /// </summary>
        public void OnStartHighlighting(ISignalsDataInfo signalsDataInfo, uint finishedHighlightingOpaqueCookieArgument)
        {
            NativeTargetEventSource.Log.OnStartHighlighting(_executableFunction);
            ThrowIfDisposed();

            // We need to init this local field before declaring the bookkeeper so that our lambda has stuff it can reference
            NativeExecutionPausedForHighlightExecutionEventArgs stepEventArgs = null;
            var bookkeeper = new SimpleHighlightExecutionEventBookkeeper(() =>
            {
                // At this point, we need to stop tracking the run-time highlighting execution command.
                // We need this code to be within the Bookkeeper's callback to prevent the following race condition from occurring.
                // 1. All highlighting happens on UI thread (ideally it will all be on logical thread - will need to take care if the 
                //    logical thread can approach components more quickly than the highlighting occurs though)
                // 2. Qt thinks it is done painting everything.
                // 3. Qt lets us know it is done.  After original code removed it from the outstanding list, DevA assumed that DevCoreRuntime was done so sent runtime info (which was incorrect/uncleared).
                // 4. When highlighting occurs, some Graphical element dev decides to call a g_debugUI_* function which does not require the outstanding handle we need to displace.
                // 5. We are unable to complete the operation, because we never remove our handle from the outstanding list (its already been erased, this is a memory leak).
                lock (_listOutstandingHighlightExecutionArguments)
                {
                    _listOutstandingHighlightExecutionArguments.Remove(stepEventArgs);
                }

                // Let QT know it can start timing the minimum highlight time.
                DoFinishedHighlighting(finishedHighlightingOpaqueCookieArgument);
            });

            // The bookkeeper callback above captures this variable, so it must be assigned before
            // any handler can finish and trigger that callback; until then the callback would
            // remove null from the list and leave this entry behind.
            stepEventArgs = new NativeExecutionPausedForHighlightExecutionEventArgs(signalsDataInfo, bookkeeper);
            lock (_listOutstandingHighlightExecutionArguments)
            {
                _listOutstandingHighlightExecutionArguments.Add(stepEventArgs);
            }

            Delegate[] invocationList = null;
            var executionPausedForHighlightExecutionEvent = ExecutionPausedForHighlightExecution;
            if (executionPausedForHighlightExecutionEvent != null)
            {
                // Enter a lock on the subscribers invocation list so that during
                // Invoke handlers to this event cannot unsubscribe while we are in the middle.  
                lock (executionPausedForHighlightExecutionEvent)
                {
                    invocationList = executionPausedForHighlightExecutionEvent.GetInvocationList();
                }
            }
                

            // We increment DoneHandlingExecutionStepped once per TypedBookkeeper call to IncrementExpectedDoneMessagesCount
            bookkeeper.IncrementExpectedDoneMessagesCount();
            try
            {
                if (invocationList != null)
                {
                    foreach (var del in invocationList)
                    {
                        var evtHandler = (EventHandler<ExecutionPausedForHighlightExecutionEventArgs>)del;
                        // Increment before Invoke, since a handler may call DoneHandlingExecutionStepped
                        // before we get to increment the expected count for the next one.
                        bookkeeper.IncrementExpectedDoneMessagesCount();
                        evtHandler(this, stepEventArgs);
                    }
                }
                else
                {
                    Log.ReportError(1973361453u,
                                    $"NativeDebugVI for \"{Executable.CompiledName}\" has no one subscribing ExecutionPausedForHighlightExecution, why is highlighting enabled?");
                }
            }
            finally
            {
                // This releases the count taken for this method. It runs even if a handler throws,
                // so the callback and DoFinishedHighlighting are not left waiting forever.
                bookkeeper.DoneHandlingExecutionHighlighting();
            }
        }

        private void ImmediatelyFinishOutstandingHighlightExecutionArgs()
        {
            ThrowIfDisposed();
            lock (_listOutstandingHighlightExecutionArguments)
            {
                // Iterates over a copy because canceling a bookkeeper can invoke its callback,
                // which removes the entry from this list. The lock is reentrant on the same
                // thread, so that is allowed.
                foreach (var arg in _listOutstandingHighlightExecutionArguments.ToArray())
                {
                    arg.TypedBookkeeper.CancelExecutionHighlighting();
                }
                _listOutstandingHighlightExecutionArguments.Clear();
            }
        }

        private void InvalidateAllOutstandingHighlightExecutionArguments()
        {
            ThrowIfDisposed();
            lock (_listOutstandingHighlightExecutionArguments)
            {
                // BecomeInvalid is expected not to change the list. Any change to it during this
                // loop would throw.
                foreach (var arg in _listOutstandingHighlightExecutionArguments)
                {
                    arg.TypedBookkeeper.BecomeInvalid();
                }
                _listOutstandingHighlightExecutionArguments.Clear();
            }
        }

        [Obsolete("Call the GetLatestProbeValue method with ProbeData out. 2018-04-26")]
        public bool GetLatestProbeValue(string probeId, out object currentValue, out DateTime lastUpdateTime)
        {
            currentValue = null;
            lastUpdateTime = default(DateTime);
            if (_probeDataTable.GetLatestProbeValue(probeId, out var probeData))
            {
                currentValue = probeData.ProbeValue;
                lastUpdateTime = probeData.LastUpdateTime;
                return true;
            }
            return false;
        }

        public bool GetLatestProbeValue(string probeId, out ProbeData probeData)
        {
            return _probeDataTable.GetLatestProbeValue(probeId, out probeData);
        }

        public void ClearProbeValues(string probeId)
        {
            _probeDataTable.ClearProbeValues(probeId);
        }

        public event EventHandler<CurrentStateChangedEventArgs<IDetailedExecutionState>> CurrentDetailedExecutionStateChanged
        {
            add
            {
                var registrationComplete = false;
                lock (_currentDetailedExecutionStateChangedEventSubscriberList)
                {
                    bool hadAnySubscribers = _currentDetailedExecutionStateChangedEventSubscriberList.HasAnySubscribers;
                    _currentDetailedExecutionStateChangedEventSubscriberList.AddSubscriber(value);
                    if (!hadAnySubscribers)
                    {
                        // The first subscriber either gets the current state right away or, if
                        // updates are not enabled yet, leaves the last reported state null. A null
                        // state marks that we are waiting for the first update.
                        if (NativeExecutableFunction.AreExecutionStateUpdatesEnabled())
                        {
                            value(this, new CurrentStateChangedEventArgs<IDetailedExecutionState>(
                                NativeExecutableFunction.ExecutionTarget, NativeExecutableFunction, CurrentDetailedExecutionState, CurrentDetailedExecutionState));
                            _lastReportedDetailedExecutionState = CurrentDetailedExecutionState;
                        }
                        else
                        {
                            SetWaitingForLatestExecutionStateUpdate();
                        }
                        // Registering the execution state listener is done outside the lock, only
                        // for the first subscriber, and only after the subscriber list holds it.
                        registrationComplete = true;
                    }
                    else if (IsWaitingForLatestExecutionStateUpdate())
                    {
                        //If clients attempt to addthemselves to the event during mid-execution (ahead of fetching the latest state)
                        //we need to withhold adding their subscription let them instead get the full picture at one time.
                        //This prevents redundant state alerts.
                        return;
                    }
                    else
                    {
                        // A later subscriber is sent the last reported state as both old and new,
                        // so it starts from the same state the existing subscribers saw.
                        value(this, new CurrentStateChangedEventArgs<IDetailedExecutionState>(
                            NativeExecutableFunction.ExecutionTarget, NativeExecutableFunction, _lastReportedDetailedExecutionState, _lastReportedDetailedExecutionState));
                    }
                }

                if (registrationComplete)
                {
                    NativeExecutableFunction.AddExecutionStateUpdateListener();
                }
            }
            remove
            {
                var completePropertyNotification = false;
                lock (_currentDetailedExecutionStateChangedEventSubscriberList)
                {
                    _currentDetailedExecutionStateChangedEventSubscriberList.RemoveSubscriber(value);
                    if (!_currentDetailedExecutionStateChangedEventSubscriberList.HasAnySubscribers)
                    {
                        //The event has no more subscribers remove the property notifier
                        completePropertyNotification = true;
                    }
                }
                // Do everything after lock to avoid deadlocks with toModel
                if (completePropertyNotification)
                {
                    // Removing the listener is done outside the lock, only when the last
                    // subscriber goes away.
                    NativeExecutableFunction.RemoveExecutionStateUpdateListener();
                }
            }
        }

        private void SetWaitingForLatestExecutionStateUpdate()
        {
            _lastReportedDetailedExecutionState = null;
        }

        private bool IsWaitingForLatestExecutionStateUpdate()
        {
            return (_lastReportedDetailedExecutionState == null);
        }

        private bool CanExecuteDebuggingOperations()
        {
            // Debugging operations need a running executable that is not in the middle of a state
            // transition.
            return !NativeExecutableFunction.IsWaitingForStateTransition
                && NativeExecutableFunction.CurrentState.IsRunning();
        }

        protected void FireDetailedExecutionStateChangedEvent(CurrentStateChangedEventArgs<IDetailedExecutionState> args)
        {
            EventHandler<CurrentStateChangedEventArgs<IDetailedExecutionState>> vsDetailedExecutionStateChangedEvent;
            lock (_currentDetailedExecutionStateChangedEventSubscriberList)
            {
                vsDetailedExecutionStateChangedEvent = _currentDetailedExecutionStateChangedEventSubscriberList.EventHandler;
                // The last reported state is recorded inside the lock along with the handler
                // snapshot. New subscribers are then replayed a state that matches what was fired,
                // and the waiting-for-update condition ends.
                _lastReportedDetailedExecutionState = args.NewExecutionState;
            }
            // Handlers are invoked outside the lock, so a handler that subscribes or unsubscribes
            // does not run while the lock is held.
            vsDetailedExecutionStateChangedEvent?.Invoke(this, args);
        }

        protected override void DisposeManagedResources()
        {
            // Object invariants are checked before anything is torn down.
            CheckObjectInvariants();

            _probeDataTable.Dispose();

            // The event handlers are removed so the executable no longer calls into this disposed
            // instance. The IsDisposed check in the handler covers events that are already in
            // flight.
            NativeExecutableFunction.ExecutionStateChangedFromExecutable -= OnExecutionStateChangedFromExecutable;
            NativeExecutableFunction.CurrentSimpleExecutionStateChanging -= OnSimpleStateChanging;

            base.DisposeManagedResources();
        }

        protected virtual void CheckObjectInvariants()
        {
            Verifier.VerifyValueIsNotNull(_callStackLock, nameof(_callStackLock));
            Verifier.VerifyValueIsNotNull(_cachedCurrentlyExecutingCalleesSet, nameof(_cachedCurrentlyExecutingCalleesSet));
            Verifier.VerifyValueIsNotNull(_executableFunction, nameof(_executableFunction));
            Verifier.VerifyValueIsNotNull(_probeDataTable, nameof(_probeDataTable));
        }

        class ExecutionPausedMonitor : Disposable
        {
            private readonly NativeDebugVI _debugVIToMonitor;
            private readonly TaskCompletionSource<bool> _executionPausedCompletionSource;

            public ExecutionPausedMonitor(NativeDebugVI debugVI)
            {
                this._debugVIToMonitor = debugVI;
                _executionPausedCompletionSource = new TaskCompletionSource<bool>();

                // Subscribes before reading the current state so a pause in between is not missed.
                // If the subscription is withheld because the first update is still pending, only
                // the state check below can complete the task.
                _debugVIToMonitor.CurrentDetailedExecutionStateChanged += OnDebuggableExecutionStateChanged;

                if (_debugVIToMonitor.CurrentDetailedExecutionState.IsRunningButPaused() || !_debugVIToMonitor.CurrentDetailedExecutionState.IsRunning())
                {
                    this._executionPausedCompletionSource.SetResult(true);
                }
            }

            public Task ExecutionPausedTask => _executionPausedCompletionSource.Task;

            protected override void DisposeManagedResources()
            {
                _debugVIToMonitor.CurrentDetailedExecutionStateChanged -= OnDebuggableExecutionStateChanged;
            }
            
            private void OnDebuggableExecutionStateChanged(object sender, CurrentStateChangedEventArgs<IDetailedExecutionState> e)
            {
                // Only a change into the paused state completes the task. A change out of running
                // cancels it, so an awaiting caller does not hang after execution ends.
                if (!e.OldExecutionState.IsRunningButPaused() && e.NewExecutionState.IsRunningButPaused())
                {
                    this._executionPausedCompletionSource.TrySetResult(true);
                }
                else if (e.OldExecutionState.IsRunning() && !e.NewExecutionState.IsRunning())
                {
                    this._executionPausedCompletionSource.TrySetCanceled();
                }
            }
        }

        class ExecutionResumedMonitor : Disposable
        {
            private readonly NativeDebugVI _debuggable;
            private readonly TaskCompletionSource<bool> _executionResumedCompletionSource;

            public ExecutionResumedMonitor(NativeDebugVI debuggable)
            {
                this._debuggable = debuggable;
                _executionResumedCompletionSource = new TaskCompletionSource<bool>();

                _debuggable.CurrentDetailedExecutionStateChanged += OnDebuggableExecutionStateChanged;

                // Already running and unpaused means resume has effectively happened; otherwise
                // the task waits for the next such state change.
                if (debuggable.CurrentDetailedExecutionState.IsRunningAndNotPaused())
                {
                    _executionResumedCompletionSource.TrySetResult(true);
                }
            }

            public Task Task => _executionResumedCompletionSource.Task;

            protected override void DisposeManagedResources()
            {
                _debuggable.CurrentDetailedExecutionStateChanged -= OnDebuggableExecutionStateChanged;
            }

            private void OnDebuggableExecutionStateChanged(object sender, CurrentStateChangedEventArgs<IDetailedExecutionState> e)
            {
                if (e.NewExecutionState.IsRunningAndNotPaused())
                {
                    _executionResumedCompletionSource.TrySetResult(true);
                }
                    
            }
        }
    }
}
