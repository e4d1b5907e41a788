/*
 * Wraps one VI in the native runtime, identified by VIReference, and forwards run, abort,
 * panel-visibility and call-stack requests to the NativeRuntimeExecutionLibrary.Instance
 * singleton. Values move between managed objects, packed data and native buffers by unflattening a
 * base64 native type string into a NativeDataType and handing it to a NativeMarshal or
 * NativeValuePacker. Event registrations are tracked per (event code, instance id) key as a list
 * of oracle ids. Each occurred event is tracked by its native data pointer and delivered to those
 * oracles one at a time through the shared completion callback. Abort locates the top-level
 * running executable, asks the library to abort it and waits until it stops running, and clones
 * are built through the protected constructor around a cloned dataspace.
 */
namespace NationalInstruments.NativeTarget.Runtime
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Google.FlatBuffers;
    using NativeTarget.Runtime.Marshaling;
    using NationalInstruments.Core;
    using NationalInstruments.DataValues;
    using NationalInstruments.ExecutionFramework;
    using NationalInstruments.PackedData;
    using Restricted.NativeTarget.Runtime;

    public partial class LocalNativeRuntimeExecutableFunction : NativeTopLevelPanelExecutable, IDotNetExecutionSupport, IPackedDataExecutionSupport, IVIPanelExecutable
    {
        #region Private Fields

        /// <summary>
        /// A single delegate, built once in Initialize, is passed to every OccurEvent call as the
        /// completion callback, so each completion returns into HandleEventComplete.
        /// </summary>
        private EventCompleteCallback _eventComplete;
        /// <summary>
        /// Keys pair the converted event code (not the raw native code) with the instance id. This
        /// dictionary is also the lock that guards _occurredEventData inside HandleEventComplete.
        /// </summary>
        private readonly Dictionary<Tuple<uint, uint>, RegisteredEventInfo> _eventRegistrationMap = new Dictionary<Tuple<uint, uint>, RegisteredEventInfo>();
        /// <summary>
        /// Keyed by the native event data pointer that the completion callback reports back, which
        /// is how HandleEventComplete finds the occurrence it belongs to.
        /// </summary>
        private readonly Dictionary<IntPtr, OccuredEventInfo> _occurredEventData = new Dictionary<IntPtr, OccuredEventInfo>();

        #endregion Private Fields

        #region Constructor
        // this is called from external assemblies to create it with no clone info
        public LocalNativeRuntimeExecutableFunction(
            VIReference viReference,
            CompilableDefinitionName editTimeName,
            String runtimeName,
            INativeRuntimeExecutionTarget target,
            PlatformDispatcher uiDispatcher,
            NativeDataspace abstractDataspace,
            String panel)
            : base(editTimeName, runtimeName, target, uiDispatcher, abstractDataspace, panel)
        {
            // Both constructors go through Initialize, so VIReference and the completion callback
            // are set before any other member runs.
            Initialize(viReference);
        }
        /// <summary>
        /// Clone path used by CloneNativeExecutable, which passes a dataspace already cloned for
        /// cloneReference.
        /// </summary>
        protected LocalNativeRuntimeExecutableFunction(
            NativeTopLevelPanelExecutable abstractExecutableFunction,
            NativeDataspace abstractDataspace,
            VIReference cloneReference)
            : base(abstractExecutableFunction, abstractDataspace)
        {
            Initialize(cloneReference);
            //Register after initialization
            abstractDataspace.ConnectToExecutable(this);
        }

        private void Initialize(VIReference viReference)
        {
            VIReference = viReference;
            _eventComplete = new EventCompleteCallback(HandleEventComplete);
        }

        /// <summary>
        /// This method clears the VIReference on this Native Executable.  This
        /// is used to to indicate that the VI has been cleaned up.
        /// </summary>
        protected internal void ClearVIReference()
        {
            // ExecutionState and every library call below use VIReference, so after this they all
            // pass the null reference.
            VIReference = VIReference.NullReference;
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Always reports true, whatever the state of the source.
        /// </summary>
        public override bool MatchesUnmodifiedSource => true;

        /// <summary>
        /// Not cached: each read asks the native library for the state of the current VIReference.
        /// </summary>
        protected override ExecutionState ExecutionState => NativeRuntimeExecutionLibrary.Instance.GetExecutionStateFromUIThread(VIReference);

        #endregion Public Properties

        #region IDotNetExecutionSupport Members

        /// <inheritdoc />
        public DotNetReference RegisterDotNetObject(Object toRegister)
        {
            // The library returns a cookie that is cast to DotNetReference; ReleaseDotNetReference
            // casts it back to UInt32 to free it.
            return (DotNetReference)NativeRuntimeExecutionLibrary.Instance.GetCookieForDotNetObject(LVContext, toRegister);
        }

        /// <inheritdoc />
        public object UnflattenToManagedData(string flattenedType, string flattenedValue)
        {
            // The cast throws InvalidCastException if the execution target does not implement
            // IProvideTargetTypeSerializer.
            return ((IProvideTargetTypeSerializer)RuntimeExecutionTarget).TargetTypeSerializer.UnflattenToManagedData(flattenedType, flattenedValue);
        }

        /// <inheritdoc />
        public object UnflattenToManagedData(string type, IntPtr buffer)
        {
            // The type argument is a base64 string of a flattened native type; a new marshaler is
            // built for each call, and the unflattened type lives only until the read returns.
            var marshaler = new NativeMarshal(NativeRuntimeExecutionLibrary.Instance, Host.GetSharedExportedValues<IRefnumNativeDataTypeToValriTorExecutionHelper>());
            using (NativeDataType dataType = NativeRuntimeExecutionLibrary.Instance.UnflattenNativeDataType(LVContext, Convert.FromBase64String(type)))
                return marshaler.Read(buffer, dataType);
        }

        /// <inheritdoc />
        public IntPtr CopyToNativeBuffer(string type, object buffer)
        {
            var marshaler = new NativeMarshal(NativeRuntimeExecutionLibrary.Instance, Host.GetSharedExportedValues<IRefnumNativeDataTypeToValriTorExecutionHelper>());
            // The unflattened type is disposed once the value has been written into the new native buffer.
            using (NativeDataType dataType = NativeRuntimeExecutionLibrary.Instance.UnflattenNativeDataType(LVContext, Convert.FromBase64String(type)))
                return marshaler.WriteIntoNativeHandle(dataType, buffer);
        }

        /// <inheritdoc />
        public void ReleaseDotNetReference(DotNetReference dotNetReference)
        {
            // Expects a cookie obtained from RegisterDotNetObject.
            NativeRuntimeExecutionLibrary.Instance.DotNetReleaseCookie((UInt32)dotNetReference);
        }

        #endregion IDotNetExecutionSupport Members

        #region IPackedDataExectionSupport Members

        /// <summary>
        /// The packer, and with it the unflattened type, is disposed as soon as the single unpack
        /// returns.
        /// </summary>
        public IntPtr UnpackToNativeBuffer(string type, PackedDataValue packedData)
        {
            using (INativeValuePacker packer = GetValuePacker(type))
                return packer.UnpackToNativeBuffer(packedData);
        }

        /// <summary>
        /// Same pattern as UnpackToNativeBuffer: one short-lived packer per call.
        /// </summary>
        public PackedDataOffset PackNativeBuffer(FlatBufferBuilder builder, string type, IntPtr buffer)
        {
            using (INativeValuePacker packer = GetValuePacker(type))
                return packer.PackNativeBuffer(builder, buffer);
        }

        /// <summary>
        /// Unlike CopyToNativeBuffer, the unflattened NativeDataType is not disposed here; it is
        /// passed into the packer, and the caller must dispose the returned packer, as the two
        /// methods above do with using.
        /// </summary>
        public INativeValuePacker GetValuePacker(string type)
        {
            var marshaler = new NativeMarshal(NativeRuntimeExecutionLibrary.Instance, Host.GetSharedExportedValues<IRefnumNativeDataTypeToValriTorExecutionHelper>());
            return new NativeValuePacker(NativeRuntimeExecutionLibrary.Instance.UnflattenNativeDataType(LVContext, Convert.FromBase64String(type)), marshaler);
        }

        #endregion IPackedDataExectionSupport Members

        #region Event Methods

        /// <summary>
        /// Each call appends its oracle id, so registrations for the same key build an ordered
        /// list; for example, oracles 5 then 7 on one event type and instance give OracleId [5, 7].
        /// A repeated oracle id is appended again.
        /// </summary>
        protected internal void OnEventRegistered(uint sourceId, uint eventTypeId, uint instanceId, uint eventOracleId)
        {
            lock (_eventRegistrationMap)
            {
                var mapItem = new Tuple<uint, uint>(EventInteropUtilities.EventCodeFromNativeEventCode(eventTypeId), instanceId);
                RegisteredEventInfo eventInfo = null;
                // The first registration for a key creates its entry.
                if (!_eventRegistrationMap.TryGetValue(mapItem, out eventInfo))
                {
                    eventInfo = new RegisteredEventInfo();
                    _eventRegistrationMap.Add(mapItem, eventInfo);
                }
                eventInfo.OracleId.Add(eventOracleId);
                // The raw native code is kept so HandleEventComplete can re-raise the event to
                // later oracles with it; a later registration overwrites it.
                eventInfo.NativeEventCode = eventTypeId;
            }
        }

        /// <summary>
        /// Builds the same converted key as OnEventRegistered; an unknown key is ignored.
        /// </summary>
        protected internal void OnEventUnregistered(uint sourceId, uint eventTypeId, uint instanceId, uint eventOracleId)
        {
            lock (_eventRegistrationMap)
            {
                var mapItem = new Tuple<uint, uint>(EventInteropUtilities.EventCodeFromNativeEventCode(eventTypeId), instanceId);
                RegisteredEventInfo eventInfo = null;
                if (_eventRegistrationMap.TryGetValue(mapItem, out eventInfo))
                {
                    // A non-zero oracle id removes one matching entry, the first one if it was
                    // registered twice.
                    if (eventOracleId != 0)
                    {
                        eventInfo.OracleId.Remove(eventOracleId);
                    }
                    // An oracle id of 0 drops the whole key at once; otherwise the key is dropped
                    // only when its last oracle goes. Either way, every occurrence still pending
                    // for it is completed.
                    if (eventOracleId == 0 || !eventInfo.OracleId.Any())
                    {
                        _eventRegistrationMap.Remove(mapItem);
                        foreach (var eventData in eventInfo.OccurredEvents)
                        {
                            //All events we are waiting for are done, so return nothing back to the caller
                            NotifyEventComplete(eventData, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks the key up exactly as given, so it matches only if the caller passes the converted
        /// event code that OnEventRegistered stores. Returns 0 when nothing is registered.
        /// </summary>
        public int GetRegisteredEventCount(uint eventTypeId, uint instanceId)
        {
            int retVal = 0;
            lock (_eventRegistrationMap)
            {
                Tuple<uint, uint> eventKey = new Tuple<uint, uint>(eventTypeId, instanceId);
                RegisteredEventInfo eventInfo;
                if (_eventRegistrationMap.TryGetValue(eventKey, out eventInfo))
                {
                    retVal = eventInfo.OracleId.Count;
                }
            }
            return retVal;
        }

        /// <summary>
        /// eventIndex is used as the event type part of the key; returns NullTdr when no
        /// registration exists.
        /// </summary>
        internal TdrPointer GetEventSourceDataType(uint eventIndex, uint sourceId)
        {
            lock (_eventRegistrationMap)
            {
                RegisteredEventInfo eventInfo = GetRegisteredEventInfo(eventIndex, sourceId);
                if (eventInfo != null)
                {
                    return eventInfo.EventDataType.TdrPointer;
                }
            }

            return TdrPointer.NullTdr;
        }

        /// <summary>
        /// Does not lock; both callers hold the _eventRegistrationMap lock. Returns null when the
        /// key is absent.
        /// </summary>
        private RegisteredEventInfo GetRegisteredEventInfo(uint eventTypeId, uint instanceId)
        {
            var mapItem = new Tuple<uint, uint>(eventTypeId, instanceId);
            _eventRegistrationMap.TryGetValue(mapItem, out RegisteredEventInfo eventInfo);
            return eventInfo;
        }

        /// <summary>
        /// Runs once per delivery of an occurrence. OutstandingCount holds the deliveries still
        /// owed; each completion decrements it. If the event type has a discard field and more
        /// oracles remain, the handler's result is read back from the native buffer: an unset
        /// Discard? re-raises the event to the next oracle, a set one ends delivery. With no
        /// discard field it only counts down, and at zero the occurrence completes with a result.
        /// </summary>
        private void HandleEventComplete(IntPtr eventData)
        {
            try
            {
                OccuredEventInfo occuredEventInfo = null;
                lock (_eventRegistrationMap)
                {
                    if (_occurredEventData.TryGetValue(eventData, out occuredEventInfo))
                    {
                        occuredEventInfo.OutstandingCount--;
                        //Handle the case where the event has a discard field and we still have outstanding registrations
                        if (occuredEventInfo.EventDiscardField != -1 && occuredEventInfo.OutstandingCount > 0)
                        {
                            // Reads the data in the same native buffer the previous handler saw,
                            // so changes that handler made are what the next oracle receives.
                            var ret = (ICluster)Marshaler.Read(occuredEventInfo.EventData, occuredEventInfo.EventInfo.EventDataType);
                            if (!EventDiscarded(ret, occuredEventInfo.EventDiscardField))
                            {
                                // Picks the oracle by position: with 3 oracles and
                                // OutstandingCount 2 after the decrement, nextOccurrence is 3 - 2
                                // = 1, the second oracle.
                                int nextOccurrence = occuredEventInfo.EventInfo.OracleId.Count - occuredEventInfo.OutstandingCount;
                                // The re-raise is posted to the UI dispatcher instead of being
                                // made here inside the lock. It reuses the same data pointer and
                                // _eventComplete, so its completion comes back into this method.
                                PlatformDispatcher.UIDispatcher.BeginInvoke(NationalInstruments.Core.PlatformDispatcher.AsyncOperationAlwaysValid, () =>
                                    {
                                        NativeRuntimeExecutionLibrary.Instance.OccurEvent(
                                            occuredEventInfo.EventInfo.OracleId[nextOccurrence],
                                            1000u,
                                            occuredEventInfo.EventInfo.NativeEventCode,
                                            0,
                                            (uint)Environment.TickCount,
                                            occuredEventInfo.InstanceId,
                                            occuredEventInfo.EventData,
                                            _eventComplete);
                                    }, nameof(HandleEventComplete));
                            }
                            else
                            {
                                // A discarded event is not passed on; forcing the count to 0
                                // completes it right away below.
                                occuredEventInfo.OutstandingCount = 0;
                            }
                        }

                        // Completion happens exactly once per occurrence, when the count reaches
                        // zero by counting down or by discard.
                        if (occuredEventInfo.OutstandingCount == 0)
                        {
                            NotifyEventComplete(occuredEventInfo, true);
                            //Remove it from the list of outstanding events now that we are done with it
                            occuredEventInfo.EventInfo.OccurredEvents.Remove(occuredEventInfo);
                        }
                    }
                }
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // Only exceptions that ExceptionHelper.ShouldExceptionBeCaught accepts are logged
                // and swallowed here; any other exception propagates to the caller of the
                // callback.
                Log.ReportError(157703472, ex, "Failure handling EventComplete");

                //Don't rethrow in this case - can't do anything about it anyway
            }
        }

        #endregion Event Methods

        /// <summary>
        /// ToArray takes a snapshot of the matching entries before their tasks are collected. With
        /// no matching entries, Task.WhenAll completes at once.
        /// </summary>
        public async Task WaitForEventsMustCompleteBeforeAbortAsync()
        {
            // Wait until all occurred events that must complete before an abort are done
            await Task.WhenAll(_occurredEventData
                .Where(item => item.Value.MustCompletedBeforeAbort)
                .ToArray()
                .Select(e => e.Value.EventCompleteTask.Task));
        }

        /// <summary>
        /// The caller owns the returned NativeDataType.
        /// </summary>
        private NativeDataType GetEventDataNativeType(String runtimeDataType)
        {
            return NativeRuntimeExecutionLibrary.Instance.UnflattenNativeDataType(LVContext, Convert.FromBase64String(runtimeDataType));
        }

        /// <summary>
        /// Returns IntPtr.Zero when the library cannot allocate. A void type still gets a buffer
        /// but nothing is written into it.
        /// </summary>
        private IntPtr AllocateNativeEventData(object eventData, NativeDataType eventDataType)
        {
            var retVal = NativeRuntimeExecutionLibrary.Instance.AllocateTdrDataBuffer(eventDataType, false);
            if (retVal == IntPtr.Zero)
                return IntPtr.Zero;

            if (eventDataType.NativeTypeCode != NativeTypeCode.voidCode)
                Marshaler.Write(retVal, eventDataType, eventData);
            return retVal;
        }

        /// <summary>
        /// Returns the index of the first Boolean element whose name equals "Discard?" exactly,
        /// with case-sensitive matching. For a cluster of (Int32, Boolean "Discard?") the result is
        /// 1. A null type, a non-cluster type, or no such element gives -1.
        /// </summary>
        private int GetEventDiscardField(NativeDataType nativeType)
        {
            if (nativeType != null && nativeType.NativeTypeCode == NativeTypeCode.clusterCode)
            {
                var numberOfElements = Marshaler.InteropLibrary.GetNativeDataTypeNumberOfElements(nativeType);
                for (int i = 0; i < numberOfElements; i++)
                {
                    var elementType = Marshaler.InteropLibrary.GetNativeDataTypeElementType(nativeType, (uint)i);
                    if (elementType.NativeTypeCode == NativeTypeCode.booleanCode && Marshaler.InteropLibrary.GetNativeDataTypeName(elementType).Equals("Discard?"))
                        return i;
                }
            }
            return -1; // no discard field
        }

        /// <summary>
        /// Only called from HandleEventComplete with a non-negative index. An index past the
        /// cluster's end counts as not discarded. The cast throws if that element is not a bool.
        /// </summary>
        private static bool EventDiscarded(ICluster eventReturnData, int discardField)
        {
            bool retVal = false;
            if (discardField < eventReturnData.Count)
            {
                retVal = (bool)eventReturnData[discardField];
            }
            return retVal;
        }

        /// <summary>
        /// Aborts the top-level run, which may be this executable or the outermost caller on its
        /// call stack, and throws ExecutionException when nothing is running.
        /// </summary>
        protected override async Task AbortCoreAsync(CancellationToken token)
        {
            LocalNativeRuntimeExecutableFunction runningNativeExecutable = GetTopLevelRunningExecutable();

            if (runningNativeExecutable == null)
                throw new ExecutionException("The VI is not running.");

            // The monitor is created before the abort call so the switch out of top-level running
            // cannot be missed. It completes when a state change reports the VI no longer running
            // top-level, and it observes the token.
            using (var executionIdleMonitor = new ExecutionMonitor(runningNativeExecutable, e => !e.NewExecutionState.IsRunningTopLevel(), token))
            {
                NativeRuntimeExecutionLibrary.Instance.AbortVirtualInstrument(runningNativeExecutable.VIReference);

                // VI may have already ended in the same time we tried to call Abort API, need to recheck state here
                // to get correct decision whether exception should be thrown because there was no VI to stop
                if (!runningNativeExecutable.CurrentState.IsRunningTopLevel())
                {
                    throw new ExecutionException($"The VI is not running.  The current state is {runningNativeExecutable.CurrentState}");
                }

                // Wait for the VI to be idle
                await executionIdleMonitor.Task;
            }
        }

        /// <summary>
        /// When this executable is not itself the top-level run, the first call-stack element is
        /// taken as the top-most caller. The result is null when there is no call stack, and the
        /// cast throws if that element is a different executable type.
        /// </summary>
        private LocalNativeRuntimeExecutableFunction GetTopLevelRunningExecutable()
        {
            if (IsRunInProgressAsTopLevel)
                return this;

            var callStack = GetCallStack();
            var topMostElement = callStack?.FirstOrDefault();
            var localNativeRuntimeExecutableFunction = topMostElement?.CallStackFunction;
            return (LocalNativeRuntimeExecutableFunction)localNativeRuntimeExecutableFunction;
        }

        /// <summary>
        /// Starts execution in the native runtime; the VI's state afterwards comes from the
        /// ExecutionState property.
        /// </summary>
        protected override void DoBeginRun()
        {
            NativeRuntimeExecutionLibrary.Instance.RunVirtualInstrument(VIReference);
        }

        /// <summary>
        /// The clone path comes straight from the library for this VIReference.
        /// </summary>
        protected override IEnumerable<CallStackEntry> DoGetClonePath()
        {
            return NativeRuntimeExecutionLibrary.Instance.GetCloneCallStack(VIReference);
        }

        /// <summary>
        /// Yields nothing when the stack is missing or has only this entry. The reversed walk goes
        /// from the innermost caller outward, matching GetTopLevelRunningExecutable, which treats
        /// the first element as outermost. Entries for this executable and entries with no
        /// executable are skipped.
        /// </summary>
        public override IEnumerable<IRuntimePanel> FindCallerPanels()
        {
            var callStack = GetCallStack();
            if (callStack is null)
                yield break;

            if (callStack.Count <= 1)
                yield break;

            foreach (var stackEntry in callStack.Reverse())
            {
                if (ReferenceEquals(stackEntry.CallStackFunction, this) || stackEntry.CallStackFunction is null)
                    continue;

                // The cast throws if a caller does not implement IPanelExecutable; callers with no
                // active panel are skipped.
                var callerPanel = ((IPanelExecutable)stackEntry.CallStackFunction).ActivePanel;
                if (callerPanel is not null)
                    yield return callerPanel;
            }
        }

        /// <summary>
        /// Returns null, not an empty list, when the library reports no stack.
        /// </summary>
        public virtual IReadOnlyList<CallStackRuntimeElement> GetCallStack()
        {
            var rawCallStack = NativeRuntimeExecutionLibrary.Instance.GetFullCallStack(VIReference);
            return CallStackEntryToCallStackElement(rawCallStack);
        }

        /// <summary>
        /// Like GetCallStack, but for running callees, and it resolves executables with the
        /// asynchronous get-or-create.
        /// </summary>
        public virtual async Task<IReadOnlyList<CallStackRuntimeElement>> GetRunningCalleesAsync()
        {
            var rawStack = await NativeRuntimeExecutionLibrary.Instance.GetRunningCalleesAsync(VIReference);
            return await CallStackEntryToCallStackElementAsync(rawStack);
        }

        /// <summary>
        /// The runtime id combines the entry's VI name, clone number and owning component name with
        /// this executable's LVContext.
        /// </summary>
        private NativeExecutableRuntimeId CallStackEntryToNativeExecutableRuntimeId(CallStackEntry entry)
        {
            return new NativeExecutableRuntimeId(entry.VIName, entry.CloneNumber, LVContext, entry.CompiledOwningComponentRuntimeName);
        }

        private Task<IReadOnlyList<CallStackRuntimeElement>> CallStackEntryToCallStackElementAsync(CallStackEntry[] rawCallStack)
        {
            return CallStackEntryToCallStackElementAsync(rawCallStack, NativeRuntimeExecutionTarget.GetOrCreateNativeExecutableAsync);
        }

        /// <summary>
        /// Each task from the synchronous lookup is already complete, so every await in the shared
        /// loop continues synchronously and the result is ready as soon as the call returns.
        /// </summary>
        private IReadOnlyList<CallStackRuntimeElement> CallStackEntryToCallStackElement(CallStackEntry[] rawCallStack)
        {
            return CallStackEntryToCallStackElementAsync(rawCallStack, id => Task.FromResult(NativeRuntimeExecutionTarget.TryGetOrCreateNativeExecutableSynchronous(id))).GetImmediateResult();
        }

        /// <summary>
        /// Returns null for a null or empty stack. Executables are resolved one entry at a time, in
        /// stack order. An entry's CallerIdentifier names the call site in the element before it:
        /// for entries [A, B] where B reports "x", A's CallSiteRuntimeIdentifier becomes "x" and
        /// the last element's stays null.
        /// </summary>
        private async Task<IReadOnlyList<CallStackRuntimeElement>> CallStackEntryToCallStackElementAsync(
            CallStackEntry[] rawCallStack,
            Func<NativeExecutableRuntimeId, Task<NativeTopLevelPanelExecutable>> getOrCreateNativeExecutableAsync)
        {
            if (rawCallStack is null || rawCallStack.Length == 0)
                return null;

            var parsedCallStack = new CallStackRuntimeElement[rawCallStack.Length];
            int i = 0;
            foreach (var entry in rawCallStack)
            {
                parsedCallStack[i] = new CallStackRuntimeElement();
                parsedCallStack[i].CallStackFunction = await getOrCreateNativeExecutableAsync(CallStackEntryToNativeExecutableRuntimeId(entry));
                parsedCallStack[i].CallSiteRuntimeIdentifier = null;
                if (i > 0 && !string.IsNullOrEmpty(entry.CallerIdentifier))
                {
                    parsedCallStack[i - 1].CallSiteRuntimeIdentifier = entry.CallerIdentifier;
                }
                i++;
            }

            return parsedCallStack;
        }

        /// <summary>
        /// The cast throws if the dataspace is not a LocalNativeDataspace.
        /// </summary>
        protected LocalNativeDataspace NativeDataspace => (LocalNativeDataspace)Dataspace;

        protected LocalNativeDataspace CloneDataspace(VIReference cloneReference)
        {
            return NativeDataspace.CloneNativeDataspace(cloneReference);
        }

        // This method will create a clone of this executable object
        public virtual LocalNativeRuntimeExecutableFunction CloneNativeExecutable(int cloneNumber, VIReference cloneReference)
        {
            // The clone gets its own dataspace cloned for cloneReference, and the protected
            // constructor connects that dataspace to the clone once it is initialized.
            return new LocalNativeRuntimeExecutableFunction(this, NativeDataspace.CloneNativeDataspace(cloneReference), cloneReference);
        }

        /// <summary>
        /// One per registration key. OracleId is in registration order and is indexed by position
        /// when HandleEventComplete re-raises. OccurredEvents holds occurrences not yet completed.
        /// </summary>
        private class RegisteredEventInfo
        {
            public NativeDataType EventDataType;
            public List<uint> OracleId = new List<uint>();
            public List<OccuredEventInfo> OccurredEvents = new List<OccuredEventInfo>();
            public uint NativeEventCode;
        };

        /// <summary>
        /// Tracks one raised event: OutstandingCount is the deliveries still owed,
        /// EventDiscardField is -1 when there is no discard field, and EventCompleteTask is what
        /// WaitForEventsMustCompleteBeforeAbortAsync awaits for entries flagged
        /// MustCompletedBeforeAbort.
        /// </summary>
        private class OccuredEventInfo
        {
            public int OutstandingCount;
            public IntPtr EventData;
            public TaskCompletionSource<ICluster> EventCompleteTask;
            public RegisteredEventInfo EventInfo;
            public bool MustCompletedBeforeAbort;
            public UInt32 InstanceId;
            public int EventDiscardField;
        }

        /// <summary>
        /// Set only by Initialize and ClearVIReference.
        /// </summary>
        public VIReference VIReference { get; private set; }

        /// <summary>
        /// Only ThisVI asks the library for a separate reference; every other type returns the
        /// stored VIReference.
        /// </summary>
        public VIReference GetVIReferenceByType(VIReferenceType viReferenceType)
        {
            if(viReferenceType == VIReferenceType.ThisVI)
                return NativeRuntimeExecutionLibrary.Instance.GetThisVIReference(VIReference);
            return VIReference;
        }

        /// <summary>
        /// Tells the native runtime the panel is visible; OnPanelClosed reports the opposite.
        /// </summary>
        public override void OnPanelShown()
        {
            NativeRuntimeExecutionLibrary.Instance.SetPanelShown(VIReference);
        }

        public override void OnPanelClosed()
        {
            NativeRuntimeExecutionLibrary.Instance.SetPanelHidden(VIReference);
        }
    }
}
