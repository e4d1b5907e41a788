using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.NativeTarget;
using NationalInstruments.Restricted.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// RemoteNativeDataspace is an equivalent of NativeDataspace. RemoteNativeDataspace also manages a map between DCO
    /// and its corresponding _shouldUpdate; it tracks whether data of this DCO should be written to native diagram before
    /// a run; it keeps track of whether remote UD allocate and free DCO data buffer; it also provides a way to transfer
    /// data of RemoteNativeBlockDiagram updated to native diagram with UnflattenedDataPointer..
    /// </summary>
    internal sealed class RemoteNativeDataspace : NativeDataspace, IRemoteDataspaceSync
    {
        // RemoteNativeDataspace keeps a map between DCO index and its corresponding _shouldUpdate that indicates whether to update native diagram with its
        // underlying type's copier. This map is built as soon as a RemoteNativeDataspace instance is created; it'll not be updated till this RemoteNativeDataspace
        // instance is disposed.
        private readonly IDictionary<DcoIndex, RemoteNativeDataspaceInfo> _remoteDataspaceInfo;

        // RemoteExecutionMediator keeps the commonly shared data between VI facade and execution services. _unflattenedDataPointer is one of them. We need to put
        // new UnflattenedDataPointer to it and let native diagram read from it. So, RemoteNativeDataspace need to keep a _executionMediator. 
        private readonly RemoteExecutionMediator _mediator;

        // RemoteNativeDatasapce informs the mediator that it's free to update remote DCO data.
        private readonly ILogicalSendChannel _asyncChannel;
        /// <summary>
        /// Carries ClearChartHistoryOp for buffered DCOs; value updates and monitor requests use
        /// _asyncChannel.
        /// </summary>
        private readonly ILogicalSendChannel _opCodeChannel;

        // IDataItemTypeMap can be used to get DataItem native data type.
        private readonly IDataItemTypeMap _typeMap;

        // _awaitingSync is true if at least one DCO data is yet to be updated from remote target (GetInitialValues).
        private bool _awaitingSync;

        // _runOnce is true if we have run this subVI once. It guarantees the data is updated from remote only for once.
        private bool _runOnce;

        /// <summary>
        /// Initializes a new instance of RemoteNativeDataspace with given executableFunction.
        /// </summary>
        /// <param name="executableFunction">The RemoteNativeManagedCodeExecutableFunction whose topLevelPanel is expected to be executed.</param>
        /// <param name="propertyNameToIndex">Property name to index mapping.</param>
        /// <param name="dataItemArray">dataItemArray for the RemoteNativeDatapsace.</param>
        /// <param name="executionMediator">A mediator that can respond to IRemoteDataspaceSync calls.</param>
        /// <param name="opCodeChannel">Opcode Channel.</param>
        /// <param name="asyncChannel">Async Channel.</param>
        /// <param name="waitForSyncFromTarget">whether we should wait for a SyncDco before reading any data from the target
        /// (as opposed to updating the FP to match wgat is in the BD</param>
        public RemoteNativeDataspace(RemoteNativeExecutableFunction executableFunction,
                                       Dictionary<string, int> propertyNameToIndex,
                                       INativeDataItemStorage[] dataItemArray,
                                       RemoteExecutionMediator executionMediator,
                                       ILogicalSendChannel opCodeChannel,
                                       ILogicalSendChannel asyncChannel,
                                       bool waitForSyncFromTarget = false)
            : base(executableFunction, propertyNameToIndex)
        {
            Verifier.VerifyArgumentIsNotNull(executionMediator, "executionMediator");
            Verifier.VerifyArgumentIsNotNull(opCodeChannel, "opCodeChannel");
            Verifier.VerifyArgumentIsNotNull(asyncChannel, "asyncChannel");
            Verifier.VerifyArgumentIsNotNullOrContainsNull(dataItemArray, "dataItemArray");

            // CheckObjectInvariants requires one entry per data item. Duplicate indices among
            // propertyNameToIndex.Values collapse into one key and break that count.
            _remoteDataspaceInfo = new Dictionary<DcoIndex, RemoteNativeDataspaceInfo>(propertyNameToIndex.Count);

            // Initialize _remoteDataspaceInfo before initializing AbstractDataspace, because it calls AllocateDcoDataBuffer, which will use this map.
            foreach (int index in propertyNameToIndex.Values)
            {
                DcoIndex dcoIndex = new DcoIndex(index);
                _remoteDataspaceInfo[dcoIndex] = new RemoteNativeDataspaceInfo();
                // With waitForSyncFromTarget every DCO starts out of date. DoWriteToNativeDiagram
                // then returns early until OnNewRemoteDataArrived has marked each DCO up to date.
                _remoteDataspaceInfo[dcoIndex].UpToDate = !waitForSyncFromTarget;
                _remoteDataspaceInfo[dcoIndex].ShouldUpdate = false;
                // dataItemArray is indexed by the property index, so every index must lie within
                // its bounds.
                _remoteDataspaceInfo[dcoIndex].IsBuffered = dataItemArray[index].IsBuffered;
            }

            // This must follow the loop. With no DCOs, Any returns false and the dataspace never
            // awaits sync.
            UpdateAwaitingSync();

            // The handler unsubscribes itself on the first idle state; otherwise Dispose removes
            // it while _runOnce is still false.
            executableFunction.CurrentSimpleExecutionStateChanged += OnCurrentSimpleExecutionStateChanged;
            _mediator = executionMediator;
            _mediator.UpdateDCOFromRemoteData += OnNewRemoteDataArrived;

            // Keeps track of channel info and type map info.
            _opCodeChannel = opCodeChannel;
            _asyncChannel = asyncChannel;
            _typeMap = executableFunction.TypeMapInfo;

            // InitializeAbstractDataspace calls AllocateDcoDataBuffer, which reads both
            // _remoteDataspaceInfo and _typeMap through GetDataItemType. It must stay after both
            // are assigned.
            InitializeAbstractDataspace(dataItemArray);

            CheckObjectInvariants();
        }

        private void OnCurrentSimpleExecutionStateChanged(object sender, CurrentStateChangedEventArgs<ISimpleExecutionState> e)
        {
            // The first idle state sets _runOnce for good and unsubscribes, so later state changes
            // never reset it.
            if (e.NewExecutionState.IsIdle())
            {
                _runOnce = true;
                ExecutableFunction.CurrentSimpleExecutionStateChanged -= OnCurrentSimpleExecutionStateChanged;
            }
        }

        /// <summary>
        /// Saves newly arrived remote data to buffer indexed with given dcoIndex. If all DCO data is ready, AwaitingSync Bool will be set to false.
        /// </summary>
        /// <param name="sender">Sender of the event: the RemoteExecutionMediator.</param>
        /// <param name="args">Arguments of OnNewRemoteDataArrived event that contains DCO data.</param>
        private void OnNewRemoteDataArrived(object sender, UpdateDCOFromRemoteDataEventArgs args)
        {
            // Workaround for CLR-15804. If we are unloading the diagram and the dataspace is no longer valid there is some event ordering on
            // load diff strings where if we are awaiting input and run once and the remote side somehow sends up new data while we are
            // awaiting input (causing frontpanel and diagram to go be out of sync) then we will return and not attempt to re-push that data
            // given that we got data and removed awaiting input.
            if (IsDisposed)
            {
                // Dispose frees every DCO buffer and sets its pointer to IntPtr.Zero, so data
                // arriving afterwards must not be unflattened.
                return;
            }

            CheckObjectInvariants();

            // Validate before the dictionary lookups below, which would otherwise throw
            // KeyNotFoundException.
            ThrowIfInvalidIndex(args.FrontPanelUpdateData.DcoIndex);

            // Chart has extra chartHistoryTable info, other DCOs don't. Its upToDate is updated in RemoteChartDataItem.
            Verifier.Verify(args.FrontPanelUpdateData.ChartInfoTableEntryCount != 0 == _remoteDataspaceInfo[args.FrontPanelUpdateData.DcoIndex].IsBuffered,
                () =>
                {
                    throw new ArgumentException(
                        string.Format(CultureInfo.InvariantCulture,
                            "Chart DCO index{0} should have extra info.",
                            args.FrontPanelUpdateData.DcoIndex));
                });

            // Only chart DCO has valid ChartInfoTableEntryCount, which should be >= 0.
            Verifier.Verify(args.FrontPanelUpdateData.ChartInfoTableEntryCount >= 0,
                () =>
                {
                    throw new ArgumentException(
                        string.Format("Count of chart info table entry is {0}, it should be equal to or larger than 0.",
                        args.FrontPanelUpdateData.ChartInfoTableEntryCount));
                });

            // Tdr flattened data cannot be empty.
            Verifier.Verify(args.FrontPanelUpdateData.DataSize > 0,
                () =>
                {
                    throw new ArgumentException(string.Format("Tdr data size is {0}, it should be larger than 0.", args.FrontPanelUpdateData.DataSize));
                });

            // For a buffered DCO this is the chart history type, the same type its buffer was
            // allocated with.
            NativeDataType dataItemType = GetDataItemType(args.FrontPanelUpdateData.DcoIndex);

            // C Str and CStr arrays are not yet supported by the remote protocol
            if (!RemoteRuntimeExecutionTarget.IsTypeSupportedByProtocol(dataItemType))
            {
                // Unsupported types were given an IntPtr.Zero buffer in AllocateDcoDataBuffer, so
                // nothing may be unflattened into them.
                return;
            }

            // Gets DCO data, stores data into buffer and remembers data length.
            IntPtr dcoDataBuffer = GetDcoDataPointer(args.FrontPanelUpdateData.DcoIndex);

            // _nativeReferenceLock protects _remoteDataspaceInfo.
            lock (NativeReferenceLock)
            {
                // The unflatten and the ShouldUpdate flag are set under the same lock that
                // DoesBindingNeedUpdateCore and DoReadFromNativeDiagram assert. A reader holding
                // it never sees ShouldUpdate true while the buffer is only partly written.
                NativeExecutionLibraryRestricted.UnflattenDataToTdrDataPointer(args.FrontPanelUpdateData.RawData,
                    args.FrontPanelUpdateData.DataSize, args.FrontPanelUpdateData.ChartInfoTableEntryCount,
                    dataItemType, dcoDataBuffer);

                // Data is ready for native diagram to copy to the diagram this target represents.
                _remoteDataspaceInfo[args.FrontPanelUpdateData.DcoIndex].ShouldUpdate = true;
            }

            // UpToDate only ever moves from false to true after construction.
            _remoteDataspaceInfo[args.FrontPanelUpdateData.DcoIndex].UpToDate = true;

            // Found remote data for the DCO, good if all DCOs have their remote data.
            if (_awaitingSync)
            {
                // Recompute only while awaiting. Because UpToDate never goes back to false,
                // _awaitingSync cannot become true again once cleared.
                UpdateAwaitingSync();
            }
        }

        private void UpdateAwaitingSync()
        {
            // Check if some DCOs are not up to date.
            _awaitingSync = _remoteDataspaceInfo.Any((info) => { return !info.Value.UpToDate; });
        }

        /// <summary>
        /// Checks validity of this VI. It always returns true; Sync check and RTE preemption are handled in native diagram and libNativeRuntime.
        /// </summary>
        /// <returns>True.</returns>
        protected override bool IsValidVI()
        {
            // Currently front panel will only respect when a new diagram is created, not this invalid VI state.
            // For now, always return true since our implementation with locks has something essentially always
            // inflight during normal execution.
            return true;
        }

        /// <summary>
        /// Gets native type of RemoteDataItem at given DCO index.
        /// </summary>
        /// <param name="dataIndex">DCO index of DataItem in which interest lies.</param>
        /// <returns>Native type of RemoteDataItem at given DCO index.</returns>
        protected override NativeDataType GetDataItemType(DcoIndex dataIndex)
        {
            // A buffered DCO is typed by its chart history type, not by its own item type. A null
            // result throws ExecutionException.
            if (_remoteDataspaceInfo[dataIndex].IsBuffered)
            {
                // For charts historical data instead of real type.
                var historyTypes = _typeMap.GetChartHistoricalDataType(dataIndex);
                if (historyTypes == null)
                {
                    throw new ExecutionException("Cannot get historical data type for dco index {0}.".FormatInvariant(dataIndex));
                }

                // Only the first history type is used; an empty array throws
                // IndexOutOfRangeException.
                return historyTypes[0];
            }
            else
            {
                NativeDataType dataItemType = _typeMap.GetDataItemNativeDataType(dataIndex);
                if (dataItemType == null)
                {
                    throw new ExecutionException("Cannot get type for DCO index {0}.".FormatInvariant(dataIndex));
                }

                return dataItemType;
            }
        }

        /// <summary>
        /// Allocates data buffer memory for data at index of given dataIndex.
        /// </summary>
        /// <param name="dataIndex">Data of this dataIndex whole data buffer memory should be allocated.</param>
        /// <returns>Pointer to the allocated data buffer of DCO.</returns>
        protected override IntPtr AllocateDcoDataBuffer(DcoIndex dataIndex)
        {
            NativeDataType dataItemType = GetDataItemType(dataIndex);

            // IntPtr.Zero marks an unsupported type. Dispose skips Zero pointers, and the read and
            // write paths check the type before touching the buffer.
            if (!RemoteRuntimeExecutionTarget.IsTypeSupportedByProtocol(dataItemType))
            {
                // Set to an invalid pointer
                return IntPtr.Zero;
            }

            // IsBuffered is passed so buffered DCOs get storage sized for chart history.
            return NativeExecutionLibraryRestricted.AllocateTdrDataBuffer(dataItemType, _remoteDataspaceInfo[dataIndex].IsBuffered);
        }

        /// <summary>
        /// Checks that if  NativeReferenceLock is acquired. This functions is prerequisite if needUpdate is accessed. If _nativeReferenceLock is
        /// not acquired, it reports error.
        /// </summary>
        private void AssertNativeReferenceLockIsAcquired()
        {
            // Monitor.IsEntered is true only when the calling thread holds the lock. A lock held
            // by another thread still fails the assert.
            Log.Assert(0x64621560, Monitor.IsEntered(NativeReferenceLock),
                "We expected that NativeReferenceLock is already acquired when we adjust _shouldUpdate, but it isn't!");
        }

        /// <summary>
        /// Reports if data of given dataIndex needs update.
        /// </summary>
        /// <param name="index">Data of this dataIndex is in interest.</param>
        /// <returns>
        /// Bool value indicating whether data of given dataIndex has been updated from sever VILoadHandler notification and to be written to native diagram.
        /// The value of _shouldUpdate[dataIndex] is true after data with the given dataIndex is updated from remote event; set to false after it is written
        /// to native diagram of _nativeDataspace.
        /// </returns>
        protected override bool DoesBindingNeedUpdateCore(DcoIndex index)
        {
            AssertNativeReferenceLockIsAcquired();
            return _remoteDataspaceInfo[index].ShouldUpdate;
        }

        /// <summary>
        /// Reads from native dataspace this instance represents and set _shouldUpdate to false.
        /// </summary>
        /// <param name="index">DCO index of to-be-read data item in native dataspace.</param>
        /// <param name="dcoBuffer">DCO buffer that native dataspace reads into.</param>
        /// <param name="managedCopier">Managed copier that copies managed data from dcoBuffer to DCO buffer.</param>
        /// <param name="unmanagedCopier">Unmanaged copier that copies unmanaged data from dcoBuffer to DCO buffer.</param>
        protected override unsafe void DoReadFromNativeDiagram(DcoIndex index, IntPtr dcoBuffer, UnmanagedCopyProcedureedure managedCopier, UnmanagedCopyProcedureedure unmanagedCopier)
        {
            CheckObjectInvariants();
            // ShouldUpdate is cleared below, which requires the lock.
            AssertNativeReferenceLockIsAcquired();

            // ChartReference and ChartSlaveReference are not supported yet so we just return
            if (!RemoteRuntimeExecutionTarget.IsTypeSupportedByProtocol(GetDataItemType(index)))
            {
                // The buffer is IntPtr.Zero for these types, so neither copier may run.
                // ShouldUpdate is left as it was.
                return;
            }

            // Either copier may be null; the managed copier runs before the unmanaged one.
            if (managedCopier != null)
            {
                managedCopier((byte*)dcoBuffer, index);
            }

            if (unmanagedCopier != null)
            {
                unmanagedCopier((byte*)dcoBuffer, index);
            }

            // Cleared only after copying, so the same remote value is not copied into the DCO
            // twice.
            _remoteDataspaceInfo[index].ShouldUpdate = false;
        }

        /// <summary>
        /// Writes to native dataspace this instance represents.
        /// </summary>
        /// <param name="index">DCO index of to-be-written data item in native dataspace.</param>
        /// <param name="dcoBuffer">DCO buffer containing data needs to write in to native dataspace.</param>
        /// <param name="marshallProcedure">The procedure that marshalls from the managed DCO data to the DCO buffer.</param>
        /// <remarks>
        /// If VI front panel is opened when this RemoteNativeDataspace is updating DCO data to native, we want to flatten new DCO data and notify mediator
        /// of the new data; otherwise, we don't want to flatten new DCO data. The mediator will inform remote UD to update front panel data at given DCO index upon
        /// receiving the notification.
        /// </remarks>
        protected override void DoWriteToNativeDiagram(DcoIndex index, IntPtr dcoBuffer, ManagedToUnmanagedCopyProcedure marshallProcedure)
        {
            // During newly created _innerDiagram's first run, it is going to read tdr data from _nativeDataspace. So, we don't want to update _nativeDataspace at this moment;
            // after first run, _innerDiagram will keep writing its tdr data to _nativeDataspace. _runOnce is to indicate that _innerDiagram just gets its first run.
            if (_awaitingSync)
            {
                // We haven't got DCO from remote yet, no point to update native diagram
                return;
            }

            // If data item is charts, and first run just ends, we want to clear all but last chart data, DCO data of other type stay unchanged.
            if (_remoteDataspaceInfo[index].IsBuffered)
            {
                // The buffered branch has three outcomes. After the first idle state, a DCO whose
                // Value is null gets a fresh buffer and is sent, and a non-null Value sends
                // nothing. Before that, a non-null Value is only reset to null, and a null Value
                // is sent.
                if (_runOnce)
                {
                    if (this[index].Value == null)
                    {
                        // First time update: we want to clear history values so have to re-allocate chart data, Initiailize it with default value and cache its pointer.
                        // If this.GetBufferPointer[index] is null, it means it's the first update for DCO and we want clear stored history values and store last value.
                        NativeDataType dataItemType = GetDataItemType(index);

                        // C Str and CStr arrays are not yet supported by the remote protocol
                        if (!RemoteRuntimeExecutionTarget.IsTypeSupportedByProtocol(dataItemType))
                        {
                            return;
                        }

                        // The old buffer is freed before a fresh one is allocated and stored. This
                        // drops the chart history kept in it, and Dispose later frees the new
                        // pointer.
                        NativeExecutionLibraryRestricted.FreeTdrDataBuffer(dataItemType, dcoBuffer);
                        SetDcoDataPointer(index,
                                        NativeExecutionLibraryRestricted.AllocateTdrDataBuffer(dataItemType,
                                            _remoteDataspaceInfo[index].IsBuffered));

                        // This passes the newly stored pointer, not dcoBuffer, because dcoBuffer
                        // was freed above.
                        UpdateDcoDataOnTarget(index, GetDcoDataPointer(index), marshallProcedure);
                    }
                }
                else
                {
                    // Normal update: we don't want history values so have to re-allocate chart data, Initiailize it with default value and cache its pointer.
                    if (this[index].Value != null)
                    {
                        // Sets to null, so that _nativeDataspace will be used to produce default value.
                        this[index].Value = null;
                    }
                    else
                    {
                        // Transfer data in dcoBuffer to UnflattenedDataPointer
                        UpdateDcoDataOnTarget(index, dcoBuffer, marshallProcedure);
                    }
                }
            }
            else
            {
                // Unbuffered DCOs are sent on every write once sync has finished.
                UpdateDcoDataOnTarget(index, dcoBuffer, marshallProcedure);
            }
        }

        /// <summary>
        /// Updates changed DCO data to remote target.
        /// </summary>
        /// <param name="index">DCO index of the data item has been changed.</param>
        /// <param name="dcoBuffer">DCO buffer containing data needs to write to remote target.</param>
        /// <param name="marshallProcedure">The procedure that marshalls from the managed DCO data to the DCO buffer.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
         MessageId = "2",
         Justification = "Apparantly FxCop eventually knows the data is not null in a try.")]
        private unsafe void UpdateDcoDataOnTarget(DcoIndex index, IntPtr dcoBuffer, ManagedToUnmanagedCopyProcedure marshallProcedure)
        {
            NativeDataType dataItemType = GetDataItemType(index);

            // C Str and CStr arrays are not yet supported by the remote protocol
            if (!RemoteRuntimeExecutionTarget.IsTypeSupportedByProtocol(dataItemType))
            {
                return;
            }

            byte[] rawData = null;

            // The history clear is sent on the opcode channel, while the value itself goes on the
            // async channel below.
            if (_remoteDataspaceInfo[index].IsBuffered)
            {
                // Clears all but the last value in the charts.
                _opCodeChannel.SendCommit(new ClearChartHistoryOp(index));
            }

            // Transfer latest data to local dcoBuffer
            marshallProcedure
            ((byte*)dcoBuffer.ToPointer(), // unsafe buffer containing managed data to be copied
               index // index of the DCO
            );

            // Call LabVIEW to flatten it into a single array of bytes.
            rawData = NativeExecutionLibraryRestricted.FlattenTdrData(dataItemType, dcoBuffer);

            // Create an update operation for the new dco data and let LoadHandler know about it.
            RemoteUpdateOpData remoteUpdateOpData = new RemoteUpdateOpData(index, rawData);

            // Only the async send is guarded. Errors from the history clear or from flattening
            // propagate to the caller.
            try
            {
                // SendAndForget method of channel only sends data and never waits for the return of method from remote. RemoteNativeDataspace wants to
                // update remote UD data straight away and it doesn't care whether the front panel is opened or not; it informs remote UD to update DCO data
                // with Method_UpdateDCOFromOpData. This function will retrieve the updated data and refresh front panel according to the isFrontPanelDataReady flag that
                // indicates whether any control in the remote UD is creating front panel data.
                _asyncChannel.SendCommit(new UpdateDCOFromOpDataOp(remoteUpdateOpData));
            }
            catch (RemoteNativeTargetProtocolDisconnectedException)
            {
                // Connection to the remote UD may be disconnected when upper level services, such as DebugService, are still alive. We don't want DebugService to
                // crash if any communication error occurs in the low code. As a result, we catch exception. Follow-up code will check whether channel is still
                // opened or not and only send new data when the channel is alive.
            }
            catch (RemoteNativeTargetProtocolException ex)
            {
                // A dropped connection above loses this value silently. Any other protocol error
                // is wrapped so the caller sees an ExecutionException.
                throw new ExecutionException("Error communicating with the remote VI", ex);
            }
        }

        /// <summary>
        /// Let remote UD retrieve corresponding DCO data back through async channel.
        /// </summary>
        protected override void DoEnableFrontPanelUpdates()
        {
            // Adds new data monitor and ask remote UD to provide the data back
            try
            {
                // The monitor is added before the running-state and value requests below are sent.
                ToggleFrontPanelUpdates(true);
                ISimpleExecutionState simpleExecutionState = ExecutableFunction.CurrentSimpleExecutionState;
                // This cast throws InvalidCastException unless ExecutableFunction is a
                // NativeTopLevelPanelExecutable.
                DefaultExecutionState currentState = ((NativeTopLevelPanelExecutable)ExecutableFunction).CurrentState;

                // If the instance is quiescent or not in the running or idle state then do not force the remote 
                // instance into the running state.
                if (!simpleExecutionState.IsIdle() && !simpleExecutionState.IsRunningTopLevel() && !currentState.IsRunningButPaused())
                {
                    // This is sent only when the state is none of idle, running top level, or
                    // running but paused.
                    _asyncChannel.SendCommit(new UpdateRunningState());
                }

                // If the instance is not idle or the dataspace is still awaiting sync then force an update on the remote side.
                if (!simpleExecutionState.IsIdle() ||
                    _awaitingSync)
                {
                    // ForceUpdate on AllDcos asks for every DCO value. The replies reach
                    // OnNewRemoteDataArrived, which is what clears _awaitingSync.
                    OpValueUpdate valueUpdateOp = new OpValueUpdate(DcoIndex.AllDcos);
                    valueUpdateOp.ForceUpdate = true;
                    _asyncChannel.SendCommit(valueUpdateOp);
                }
            }
            catch (RemoteNativeTargetProtocolDisconnectedException)
            {
            }
            catch (RemoteNativeTargetProtocolException ex)
            {
                // A disconnect is ignored so that opening the panel does not fail once the target
                // is gone.
                throw new ExecutionException("Failed to enable front panel updates", ex);
            }
        }

        /// <summary>
        /// Let remote UD remove corresponding DCO data monitor information.
        /// </summary>
        protected override void DoDisableFrontPanelUpdates(CloseVIOption closeVIOption)
        {
            // A disconnect is ignored so that closing the panel does not fail once the target is
            // gone.
            try
            {
                // Removes new data monitor and ask remote UD to remove DCO data monitor information
                ToggleFrontPanelUpdates(false);
            }
            catch (RemoteNativeTargetProtocolDisconnectedException)
            {
            }
            catch (RemoteNativeTargetProtocolException ex)
            {
                throw new ExecutionException("Failed to disable front panel updates", ex);
            }
        }

        /// <summary>
        /// If the enable parameter is true, the NGAddRemoteDataspaceMonitor method gets called on the remote end to start updating front panel DCO
        /// data; otherwise, the NGRemoveRemoteDataspaceMonitor method gets called on the remote end to stop updating front panel DCO data.
        /// </summary>
        /// <param name="enable">Whether to enable front panel DCO data monitor.</param>
        private void ToggleFrontPanelUpdates(bool enable)
        {
            if (enable)
            {
                _asyncChannel.SendCommit(new NGAddRemoteDataspaceMonitor());
            }
            else
            {
                _asyncChannel.SendCommit(new NGRemoveRemoteDataspaceMonitor());
            }
        }

        /// <summary>
        /// Deallocates data buffer and unsubscribes all event handlers.
        /// </summary>
        /// <param name="isDisposing">The event indicating whether this function is called from explicit Dispose or from the finalizer.</param>
        protected override void Dispose(bool isDisposing)
        {
            try
            {
                // Other managed objects are touched only on explicit Dispose; from the finalizer
                // only the native buffers are released.
                if (isDisposing)
                {
                    CheckObjectInvariants();

                    // Unsubscribes event handlers.
                    _mediator.UpdateDCOFromRemoteData -= OnNewRemoteDataArrived;

                    // IF we never run then we have not unsubscribed for the OnCurrentSimpleExecutionStateChanged.
                    // My reasoning is that we really shouldn't be recieving updates after a FP is closed, although I
                    // haven't actually observed this happening.
                    if (!_runOnce)
                    {
                        ExecutableFunction.CurrentSimpleExecutionStateChanged -= OnCurrentSimpleExecutionStateChanged;
                    }
                }

                // Deallocates DCO data buffer.
                for (int i = 0; i < DataItemsCount(); i++)
                {
                    DcoIndex dcoIndex = new DcoIndex(i);
                    IntPtr dcoData = GetDcoDataPointer(dcoIndex);
                    // Zero pointers are skipped, and freed pointers are set back to Zero below, so
                    // a second Dispose frees nothing twice.
                    if (dcoData != IntPtr.Zero)
                    {
                        NativeDataType dataItemType = GetDataItemType(dcoIndex);

                        // C Str and CStr arrays are not yet supported by the remote protocol
                        if (!RemoteRuntimeExecutionTarget.IsTypeSupportedByProtocol(dataItemType))
                        {
                            continue;
                        }

                        NativeExecutionLibraryRestricted.FreeTdrDataBuffer(dataItemType, dcoData);
                        SetDcoDataPointer(dcoIndex, IntPtr.Zero);
                    }
                }
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // Exceptions should never be thrown from Dispose so log in the case that they do
                string message = $"No exceptions should be thrown during Dispose, but an exception occurred in RemoteNativeDataspace.Dispose for {ExecutableFunction.CompiledName}: {ex.Message}.";
                // Every caught exception is logged here, and base.Dispose still runs afterwards.
                Log.ReportErrorInternal(0x9745297E, message);
            }

            base.Dispose(isDisposing);
        }

        /// <summary>
        /// Ensures that object invariants are valid.
        /// </summary>
        protected override void CheckObjectInvariants()
        {
            Verifier.VerifyValueIsNotNull(_remoteDataspaceInfo, "_remoteDataspaceInfo");
            Verifier.VerifyValueIsNotNull(_mediator, "_mediator");
            Verifier.VerifyValueIsNotNull(_asyncChannel, "_asyncChannel");
            Verifier.VerifyValueIsNotNull(_typeMap, "_typeMap");
            // Each data item needs exactly one entry in _remoteDataspaceInfo.
            Verifier.Verify(_remoteDataspaceInfo.Count == DataItemsCount(),
                () =>
                {
                    throw new InvalidOperationException("_remoteDataspaceInfo.Count: {0}, data items count: {1}, they should be equal."
                        .FormatInvariant(_remoteDataspaceInfo.Count, DataItemsCount()));
                });

            base.CheckObjectInvariants();
        }

        /// <summary>
        /// Reinitialize is never supported in remote.  This function should never be called and is only implemented
        /// to satisfy the interface for <see cref="AbstractDataspace"/>.
        /// </summary>
        /// <param name="index">Index for reinitialization.</param>
        protected override void ReinitializeToDefaultValueInNativeDiagramCore(DcoIndex index)
        {
            // This only logs, so the caller carries on without an exception.
            Log.ReportError(0x33C5CDE4, new NotSupportedException(), nameof(ReinitializeToDefaultValueInNativeDiagramCore));
        }

        /// <summary>
        /// Gets whether the dataspace is awaiting Synchronization with the remote VI
        /// </summary>
        public bool AwaitingSync
        {
            // This is read without taking NativeReferenceLock.
            get { return _awaitingSync; }
        }

        /// <summary>
        /// Releases the native data buffers when the dataspace was not disposed explicitly.
        /// </summary>
        ~RemoteNativeDataspace()
        {
            // Passing false frees only the native DCO buffers and leaves event subscriptions
            // alone.
            Dispose(false);
        }
    }
}
