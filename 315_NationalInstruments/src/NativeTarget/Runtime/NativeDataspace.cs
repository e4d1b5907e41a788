/*
 * Keeps managed copies of a VI's data items in step with their values in a native diagram. A
 * constructor creates one info entry per data item index. An InitializeAbstractDataspace overload
 * then fills each entry with copy and pack delegates, a cached native buffer pointer and a
 * NativeBindableData binding. Reads and writes take the native reference lock and check disposal,
 * VI validity and the index. They then pass the buffer and a copy delegate to the abstract Do*
 * hooks that subclasses implement. A count of data listeners, together with the reserved execution
 * state, decides when the object is registered for periodic updates and when front panel updates
 * are enabled. Update then runs on the UI thread, collects the bindings that need refreshing under
 * the lock and fires their change events after releasing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime.Marshaling;
using NationalInstruments.PackedData;
using NationalInstruments.Restricted.NativeTarget.Runtime;

using Google.FlatBuffers;
using NativeDataTypeId = System.UInt32;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Reference to the data values of a VI.
    /// </summary>
    public abstract class NativeDataspace : INativeDataspace, IDataspace, IPeriodicUpdateListener, INotifyPropertyChanged, IDisposable, IBatchPeriodicUpdateListener
    {
        /// <summary>
        /// Combined with the disposal flag in IsSafeToAccessVIReference; while it is false, reads
        /// hand back the caller's value and writes do nothing. It also decides whether a native
        /// buffer is allocated during initialization.
        /// </summary>
        protected abstract bool IsValidVI();
        protected abstract NativeDataType GetDataItemType(DcoIndex dataIndex);
        /// <summary>
        /// The pointer returned here is cached per item in DcoDataPointerCache and passed later as
        /// the dcoBuffer argument of the read and write hooks.
        /// </summary>
        protected abstract IntPtr AllocateDcoDataBuffer(DcoIndex dataIndex);
        /// <summary>
        /// Abstract interface to get information about whether a DCO (specified by
        /// <paramref name="index"/>) binding needs update
        /// </summary>
        protected abstract bool DoesBindingNeedUpdateCore(DcoIndex index);
        /// <summary>
        /// The base class calls the reinitialize, read and write hooks only while holding the
        /// native reference lock, after the index has been validated.
        /// </summary>
        protected abstract void ReinitializeToDefaultValueInNativeDiagramCore(DcoIndex index);
        /// <summary>
        /// Either copier can be null: ReadFromNativeDiagram passes null for any side the caller did
        /// not ask to update.
        /// </summary>
        protected abstract void DoReadFromNativeDiagram(DcoIndex index, IntPtr dcoBuffer, UnmanagedCopyProcedureedure managedCopier, UnmanagedCopyProcedureedure unmanagedCopier);
        /// <summary>
        /// The copier is called with the destination buffer and the item index, as
        /// CreateToUnmanagedCopyProcedure and the lambda in WriteValueToNativeDiagram show.
        /// </summary>
        protected abstract void DoWriteToNativeDiagram(DcoIndex index, IntPtr dcoBuffer, ManagedToUnmanagedCopyProcedure copier);
        protected abstract void DoEnableFrontPanelUpdates();
        /// <summary>
        /// The parameterless DisableFrontPanelUpdates chooses the option from the executable's
        /// ShouldBePurgedWhenWindowClosed.
        /// </summary>
        protected abstract void DoDisableFrontPanelUpdates(CloseVIOption closeVIOption);

        /// <summary>
        /// Called when setting the top level panel of a live native executable. This allows the
        /// dataspace to prepare for the panel, specifically in the broom case where the dataspace was
        /// created without a top level panel.</summary>
        public virtual void PrepareForPanel()
        {
        }

        #region Members and Constructors
        /// <summary>
        /// Created first in both constructors, before argument checks, and always wraps this
        /// instance.
        /// </summary>
        private readonly UnmanagedNativeDataspace _unmanagedDataspace;

        /// <summary>
        /// Set by the execution state notifications. The listener count starts or stops periodic
        /// updates only while this is true.
        /// </summary>
        private bool _isReserved;                     //synchronized by _propertyChangedHandlerLock

        /// <summary>
        /// Bound once per instance from the private copy methods, so each read or write reuses the
        /// same delegate.
        /// </summary>
        private readonly UnmanagedCopyProcedureedure _unmanagedDataspaceToManagedDataspaceCopyProcedure;
        private readonly ManagedToUnmanagedCopyProcedure _managedDataspaceToUnmanagedDataspaceCopyProcedure;
        private readonly ManagedToUnmanagedCopyProcedure _packedDataToUnmanagedDataspaceCopyProcedure;

        /// <summary>
        /// Keyed by a DcoIndex made from each value in the name map. Holds the binding, the copy
        /// and pack delegates and the cached buffer pointer for each item. ThrowIfInvalidIndex
        /// assumes the keys run densely from 0 to Count - 1.
        /// </summary>
        private readonly IDictionary<DcoIndex, NativeDataspaceInfo> _dataspaceInfo;

        /// <summary>
        /// Counts PropertyChanged subscriptions plus the open EnsureDataAvailability handles. Only
        /// the steps from 0 to 1 and from 1 to 0 register or unregister.
        /// </summary>
        private int _numberOfDataListeners;                  //synchronized by _propertyChangedHandlerLock
        private PropertyChangedEventHandler _propertyChangedHandler;    //synchronized by _propertyChangedHandlerLock

        /// <summary>
        /// Not set by the copying constructor; ConnectToExecutable can set or replace it later.
        /// Several members use null-conditional access on it.
        /// </summary>
        private NativeTopLevelPanelExecutable _nativeTopLevelPanelExecutable;

        //used to avoid repeated calls to _nativeTopLevelPanelExecutable.NativeRuntimeExecutionTarget property
        private NativeMarshal _marshaler;

        /// <summary>
        /// The copying constructor shares this map by reference with the source dataspace.
        /// </summary>
        private readonly Dictionary<string, int> _propertyNameToIndex;

        /// <summary>
        /// Update fires events while this is true or while no event round has run yet. Setting it
        /// to false clears the second flag, so exactly one more round fires before events stop.
        /// </summary>
        private bool _readyToFireDataspaceChangedEvents;    //synchronized by _nativeReferenceLock
        private bool _firedDataspaceChangedEventsAtLeastOnce;   //synchronized by _nativeReferenceLock

        /// <summary>
        /// Within one batch started by BeginUpdates, only the first Update call does any work; the
        /// rest return at once.
        /// </summary>
        private bool _didPeriodicUpdateThisTick;         //synchronized by _nativeReferenceLock
        private bool _inPeriodicBatchUpdate;        //synchronized by _nativeReferenceLock

        /// <summary>
        /// Starts as Disabled, the enum's first member. The enable and disable hooks run only when
        /// this state actually changes.
        /// </summary>
        private FrontPanelUpdatesEnabledState _lastKnownPanelUpdatesEnabledState;

        /// <summary>
        /// Set only at the end of Dispose(bool), inside the property changed lock. Several paths
        /// read it without taking the lock.
        /// </summary>
        private bool _alreadyDisposed;

        /// <summary>
        /// Guards the listener count, the reserved flag and the handler delegate. The second lock
        /// guards access to the native diagram and the event firing flags.
        /// </summary>
        private readonly object _propertyChangedHandlerLock = new object();
        private readonly object _nativeReferenceLock = new object();

        /// <summary>
        /// Creates a native dataspace for the given top level native executable.
        /// </summary>
        /// <param name="nativeTopLevelPanelExecutable">The top level native executable that generated
        /// the Dataspace Template and can return references to it.</param>
        /// <param name="propertyNameToIndex">A collection of the names of the properties and their
        /// index as defined by the Dataspace</param>
        protected unsafe NativeDataspace(NativeTopLevelPanelExecutable nativeTopLevelPanelExecutable, Dictionary<string, int> propertyNameToIndex)
        {
            _unmanagedDataspace = new UnmanagedNativeDataspace(this);

            Verifier.VerifyArgumentIsNotNull(propertyNameToIndex, "propertyNameToIndex");
            Verifier.VerifyArgumentIsNotNull(nativeTopLevelPanelExecutable, "nativeTopLevelPanelExecutable");

            _nativeTopLevelPanelExecutable = nativeTopLevelPanelExecutable;

            _propertyNameToIndex = propertyNameToIndex;

            _alreadyDisposed = false;

            // Indices that repeat in the name map collapse into one entry, because the dictionary
            // indexer overwrites.
            int c = propertyNameToIndex.Count;
            _dataspaceInfo = new Dictionary<DcoIndex, NativeDataspaceInfo>(c);
            // Entries start empty; an InitializeAbstractDataspace overload must run after
            // construction to give them bindings and copiers.
            foreach (int index in propertyNameToIndex.Values)
            {
                DcoIndex dcoIndex = new DcoIndex(index);
                _dataspaceInfo[dcoIndex] = new NativeDataspaceInfo();
            }

            _managedDataspaceToUnmanagedDataspaceCopyProcedure = this.CreateToUnmanagedCopyProcedure;
            _unmanagedDataspaceToManagedDataspaceCopyProcedure = this.CreateToManagedCopyProcedure;
            _packedDataToUnmanagedDataspaceCopyProcedure = this.CreatePackedDataToUnmangedCopyProcedure;
        }

        /// <summary>
        /// Uses each item's index as a position in dataItemArray, so the array needs an element at
        /// every index. With a null array each binding gets a null default and the IntPtr type, and
        /// no copiers, packers or buffers are created.
        /// </summary>
        protected void InitializeAbstractDataspace(INativeDataItemStorage[] dataItemArray)
        {
            foreach (string propertyName in _propertyNameToIndex.Keys)
            {
                DcoIndex dcoIndex = new DcoIndex(_propertyNameToIndex[propertyName]);
                object defaultValue = null;
                // Fallback type used when no storage array is supplied.
                Type managedDataType = typeof(IntPtr);

                if (dataItemArray != null)
                {
                    INativeDataItemStorage dataItemStorage = dataItemArray[dcoIndex.Value];
                    defaultValue = dataItemStorage.DefaultValue;
                    managedDataType = dataItemStorage.BindableDataType;

                    // Each delegate is chosen from the pair of managed bindable type and native
                    // type. The first such call makes Marshaler resolve and cache the executable's
                    // marshaler.
                    NativeDataType nativeDataType = GetDataItemType(dcoIndex);
                    _dataspaceInfo[dcoIndex].CopyToNativeProcedure = GetWriterForDataSpace(managedDataType, nativeDataType);
                    _dataspaceInfo[dcoIndex].CopyFromNativeProcedure = GetReaderForDataSpace(managedDataType, nativeDataType);

                    _dataspaceInfo[dcoIndex].PackDataProcedure = GetPackerForDataSpace(managedDataType, nativeDataType);
                    _dataspaceInfo[dcoIndex].UnpackDataProcedure = GetUnpackerForDataSpace(managedDataType, nativeDataType);
                    
                    // Without a valid VI the cached pointer is left untouched.
                    if (IsValidVI())
                    {
                        _dataspaceInfo[dcoIndex].DcoDataPointerCache = AllocateDcoDataBuffer(dcoIndex);
                    }
                }

                // The binding is created last and stored through the protected indexer setter into
                // the item's info entry.
                this[dcoIndex] = new NativeBindableData(propertyName,
                    defaultValue,
                    dcoIndex,
                    managedDataType,
                    this);
            }
        }

        /// <summary>
        /// Connect the native dataspace to the native top level panel executable
        /// </summary>
        /// <param name="nativeTopLevelPanelExecutable"></param>
        internal void ConnectToExecutable(NativeTopLevelPanelExecutable nativeTopLevelPanelExecutable)
        {
            // The cached _marshaler is not reset here, so a marshaler already resolved from the
            // previous executable stays in use.
            _nativeTopLevelPanelExecutable = nativeTopLevelPanelExecutable;
        }

        private bool IsSafeToAccessVIReference
        {
            get
            {
                return !_alreadyDisposed && IsValidVI();
            }
        }

        /// <summary>
        /// Throws KeyNotFoundException when the index has no entry.
        /// </summary>
        protected IntPtr GetDcoDataPointer(DcoIndex dataIndex)
        {
            return _dataspaceInfo[dataIndex].DcoDataPointerCache;
        }

        protected void SetDcoDataPointer(DcoIndex dataIndex, IntPtr value)
        {
            _dataspaceInfo[dataIndex].DcoDataPointerCache = value;
        }

        protected int DataItemsCount()
        {
            return _dataspaceInfo.Count;
        }

        protected ITopLevelPanelExecutable ExecutableFunction
        {
            get { return _nativeTopLevelPanelExecutable; }
        }

        /// <summary>
        /// Returns the lock that guards listener bookkeeping; the other accessor returns the lock
        /// for native diagram access.
        /// </summary>
        private object GetPropertyChangedHandlerLockAndAssertMutexOrdering()
        {
            return _propertyChangedHandlerLock;
        }

        internal object GetNativeReferenceLockAndAssertMutexOrdering()
        {
            return _nativeReferenceLock;
        }

        protected object NativeReferenceLock
        {
            get { return GetNativeReferenceLockAndAssertMutexOrdering(); }
        }

        /// <summary>
        /// The managed type is checked first for IHistoryBuffer and then for NativeDataWrapper; any
        /// other type uses the marshaler's reader for the native type. A type matching both checks
        /// gets the history buffer reader.
        /// </summary>
        private BufferToDataCopier GetReaderForDataSpace(Type bindableDataType, NativeDataType nativeType)
        {
            if (IsHistoryBuffer(bindableDataType))
            {
                return HistoryBufferDataCopiers.CreateHistoryBufferReader(Marshaler, bindableDataType, nativeType);
            }
            if (IsNativeDataWrapper(bindableDataType))
            {
                return NativeDataWrapperDataCopiers.CreateReader(Marshaler, nativeType);
            }
            return Marshaler.GetReader(nativeType);
        }

        /// <summary>
        /// Only history buffers get a special packer; wrapper types fall through to the marshaler's
        /// packer.
        /// </summary>
        private NativeDataPacker GetPackerForDataSpace(Type bindableDataType, NativeDataType nativeType)
        {
            if (IsHistoryBuffer(bindableDataType))
            {
                return HistoryBufferDataCopiers.CreateHistoryBufferPacker(Marshaler, bindableDataType, nativeType);
            }
            return Marshaler.GetPacker(nativeType);
        }

        /// <summary>
        /// The unpacker depends only on the native type; the managed type is not consulted.
        /// </summary>
        private NativeDataUnpacker GetUnpackerForDataSpace(Type bindableDataType, NativeDataType nativeType)
        {
            return Marshaler.GetUnpacker(nativeType);
        }

        /// <summary>
        /// Same choice as the packer: a history buffer writer for history buffer types, otherwise
        /// the marshaler's writer.
        /// </summary>
        private DataToBufferCopier GetWriterForDataSpace(Type bindableDataType, NativeDataType nativeType)
        {
            if (IsHistoryBuffer(bindableDataType))
            {
                return HistoryBufferDataCopiers.GetHistoryBufferWriter(Marshaler, bindableDataType, nativeType);
            }
            return Marshaler.GetWriter(nativeType);
        }

        private static bool IsHistoryBuffer(Type bindableDataType)
        {
            return typeof(IHistoryBuffer).IsAssignableFrom(bindableDataType);
        }

        private static bool IsNativeDataWrapper(Type bindableDataType)
        {
            return typeof(NativeDataWrapper).IsAssignableFrom(bindableDataType);
        }

        /// <summary>
        /// Copies each info entry from the source through NativeDataspaceInfo's copy constructor
        /// and shares its name map. It neither checks arguments nor sets the executable. The
        /// NativeDataspace overload of InitializeAbstractDataspace must follow to create bindings.
        /// </summary>
        protected unsafe NativeDataspace(NativeDataspace abstractDataspace)
        {
            _unmanagedDataspace = new UnmanagedNativeDataspace(this);

            _propertyNameToIndex = abstractDataspace._propertyNameToIndex;
            int c = _propertyNameToIndex.Count;
            _dataspaceInfo = new Dictionary<DcoIndex, NativeDataspaceInfo>(c);
            foreach (int index in _propertyNameToIndex.Values)
            {
                DcoIndex dcoIndex = new DcoIndex(index);
                _dataspaceInfo[dcoIndex] = new NativeDataspaceInfo(abstractDataspace._dataspaceInfo[dcoIndex]);
            }

            _managedDataspaceToUnmanagedDataspaceCopyProcedure = this.CreateToUnmanagedCopyProcedure;
            _unmanagedDataspaceToManagedDataspaceCopyProcedure = this.CreateToManagedCopyProcedure;
            _packedDataToUnmanagedDataspaceCopyProcedure = this.CreatePackedDataToUnmangedCopyProcedure;
        }

        /// <summary>
        /// Allocates a fresh native buffer for each item when the VI is valid. Each new binding
        /// takes the source binding's current UI value as its default and the source's
        /// MarshalledType as its type.
        /// </summary>
        protected void InitializeAbstractDataspace(NativeDataspace abstractDataspace)
        {
            foreach (string propertyName in _propertyNameToIndex.Keys)
            {
                DcoIndex dcoIndex = new DcoIndex(_propertyNameToIndex[propertyName]);
                
                if (IsValidVI())
                {
                    _dataspaceInfo[dcoIndex].DcoDataPointerCache = AllocateDcoDataBuffer(dcoIndex);
                }

                NativeBindableData dataItem = abstractDataspace[dcoIndex];
                object defaultValue = dataItem.GetUIValue();
                Type dotNetDataType = dataItem.MarshalledType;

                this[dcoIndex] = new NativeBindableData(propertyName,
                    defaultValue,
                    dcoIndex,
                    dotNetDataType,
                    this);
            }
        }

        #endregion

        #region CopyProcedures

        /// <summary>
        /// Runs the item's writer to put the binding's current UI value into the native buffer.
        /// Serves as the copier for WriteToNativeDiagram.
        /// </summary>
        private unsafe void CreateToUnmanagedCopyProcedure(byte* buffer, DcoIndex dataIndex)
        {
            var copyProcedure = _dataspaceInfo[dataIndex].CopyToNativeProcedure;
            var managedValue = this[dataIndex].GetUIValue();
            copyProcedure((void*)buffer, managedValue);
        }

        /// <summary>
        /// Requires the binding's UnmanagedData to be a NativeUnmanagedBindableData. Unpacks its
        /// PackingValue into the native buffer.
        /// </summary>
        private unsafe void CreatePackedDataToUnmangedCopyProcedure(byte* buffer, DcoIndex dataIndex)
        {
            var copyProcedure = _dataspaceInfo[dataIndex].UnpackDataProcedure;
            var packedValue = ((NativeUnmanagedBindableData)this[dataIndex].UnmanagedData).PackingValue;
            copyProcedure.Unpack((void*)buffer, packedValue.Value);
        }

        /// <summary>
        /// Passes the current UI value and the binding's update state to the reader, then stores
        /// whatever it returns as the new UI value.
        /// </summary>
        private unsafe void CreateToManagedCopyProcedure(byte* buffer, DcoIndex dataIndex)
        {
            BufferToDataCopier copyProcedure = _dataspaceInfo[dataIndex].CopyFromNativeProcedure;
            object oldValue = this[dataIndex].GetUIValue();
            NativeDataUpdateState updateState = _dataspaceInfo[dataIndex].BindableData.UpdateState;
            object newValue = copyProcedure((void*)buffer, oldValue, updateState);
            this[dataIndex].SetUIValue(newValue);
        }

        #endregion


        #region IDataspace Members

        /// <summary>
        /// Determines if at least one DCO is defined for the VI.
        /// </summary>
        public bool Any()
        {
            // True when at least one item entry exists.
            ThrowIfDisposed();
            return _dataspaceInfo.Any();
        }

        /// <summary>
        /// Returns a bindable property associated with a given property name.
        /// </summary>
        /// <param name="propertyName">The name of the Dco</param> 
        public NativeBindableData this[string propertyName]
        {
            get
            {
                ThrowIfDisposed();
                int dcoIndex;
                // An unknown name yields null here. GetPropertyValue turns that null into an
                // ArgumentException.
                if (!_propertyNameToIndex.TryGetValue(propertyName, out dcoIndex))
                {
                    return null;
                }

                return _dataspaceInfo[new DcoIndex(dcoIndex)].BindableData;
            }
        }

        /// <summary>
        /// Returns a bindable property associated with a given property  
        /// </summary>
        /// <param name="dataIndex">The index of the Dco</param> 
        public NativeBindableData this[DcoIndex dataIndex]
        {
            get
            {
                ThrowIfDisposed();
                // Throws KeyNotFoundException for an index with no entry.
                return _dataspaceInfo[dataIndex].BindableData;
            }
            // No disposal check; the initialization overloads use this setter to attach bindings.
            protected set
            {
                _dataspaceInfo[dataIndex].BindableData = value;
            }
        }

        internal NativeDataspaceInfo GetDataspaceInfo(DcoIndex dataIndex)
        {
            return _dataspaceInfo[dataIndex];
        }

        public UnmanagedNativeDataspace UnmanagedDataspace
        {
            get { return _unmanagedDataspace; }
        }

        /// <summary>
        /// Returns false for a disposed dataspace or an invalid VI before the index is checked, so
        /// a bad index is only reported while access is possible.
        /// </summary>
        public bool DoesBindingNeedUpdate(DcoIndex index)
        {
            lock (GetNativeReferenceLockAndAssertMutexOrdering())
            {
                if (!IsSafeToAccessVIReference)
                {
                    return false;
                }

                ThrowIfInvalidIndex(index);
                return DoesBindingNeedUpdateCore(index);
            }
        }

        /// <summary>
        /// Refreshes only the managed copy.
        /// </summary>
        internal object ReadFromNativeDiagram(DcoIndex index, object currentData)
        {
            const bool updateManaged = true;
            const bool updateUnmanaged = false;
            return ReadFromNativeDiagram(index, currentData, updateManaged, updateUnmanaged);
        }

        /// <summary>
        /// If access is not possible, currentData comes back unchanged. Otherwise the result is the
        /// UI value after the copy. With updateManaged false and updateUnmanaged true, only the
        /// unmanaged binding's copier runs, and the returned UI value is the one held before the
        /// call.
        /// </summary>
        internal object ReadFromNativeDiagram(DcoIndex index, object currentData, bool updateManaged, bool updateUnmanaged)
        {
            lock (GetNativeReferenceLockAndAssertMutexOrdering())
            {
                if (!IsSafeToAccessVIReference)
                {
                    return currentData;
                }

                ThrowIfInvalidIndex(index);
                var managedCopier = updateManaged ? _unmanagedDataspaceToManagedDataspaceCopyProcedure : null;
                var unmanagedCopier = updateUnmanaged ? ((NativeUnmanagedBindableData)this[index].UnmanagedData).CopyProcedure : null;
                DoReadFromNativeDiagram(index, GetDcoDataPointer(index), managedCopier, unmanagedCopier );

                return this[index].GetUIValue();
            }
        }

        /// <summary>
        /// Takes no lock and does no disposal check. An item without a packer, for example one
        /// initialized without storage, yields the default offset.
        /// </summary>
        unsafe internal PackedDataOffset Pack(DcoIndex index, FlatBufferBuilder builder, byte* data, object backupValue)
        {
            var packDataProcedure = _dataspaceInfo[index].PackDataProcedure;
            return packDataProcedure != null ? packDataProcedure.Pack(builder, true, data, backupValue, _dataspaceInfo[index].BindableData.UpdateState) : default(PackedDataOffset);
        }

        /// <summary>
        /// Writes the packed value held by the item's unmanaged binding into the native diagram.
        /// </summary>
        internal void SetPropertyValueFromPackedData(DcoIndex index)
        {
            lock (GetNativeReferenceLockAndAssertMutexOrdering())
            {
                if (!IsSafeToAccessVIReference)
                {
                    return;
                }

                ThrowIfInvalidIndex(index);
                DoWriteToNativeDiagram(index, GetDcoDataPointer(index), _packedDataToUnmanagedDataspaceCopyProcedure);
            }
        }

        /// <summary>
        /// Unlike the sibling methods, disposal and the index are checked before locking, so a
        /// disposed dataspace throws here instead of returning quietly.
        /// </summary>
        internal void ReinitializeToDefaultValueInNativeDiagram(DcoIndex index)
        {
            ThrowIfDisposed();
            ThrowIfInvalidIndex(index);

            lock (GetNativeReferenceLockAndAssertMutexOrdering())
            {
                if (!IsSafeToAccessVIReference)
                {
                    return;
                }

                ReinitializeToDefaultValueInNativeDiagramCore(index);
            }
        }

        /// <summary>
        /// Pushes the binding's current managed UI value into the item's native buffer.
        /// </summary>
        internal void WriteToNativeDiagram(DcoIndex index)
        {
            lock (GetNativeReferenceLockAndAssertMutexOrdering())
            {
                if (!IsSafeToAccessVIReference)
                {
                    return;
                }

                ThrowIfInvalidIndex(index);
                DoWriteToNativeDiagram(
                    index,
                    GetDcoDataPointer(index),
                    _managedDataspaceToUnmanagedDataspaceCopyProcedure);
            }
        }

        /// <summary>
        /// NativeValue must be allocated and freed outside-of-band
        /// </summary>
        internal unsafe void WriteValueToNativeDiagram(IntPtr nativeValue, DcoIndex index)
        {
            // The caller keeps ownership of nativeValue. A native copy is made first. Inside the
            // copier, DeflateNativeData runs on the destination before the copy's bytes, sized by
            // GetNativeDataSize, overwrite it. The copied pointer is then released with
            // DSDisposePointer.
            lock (GetNativeReferenceLockAndAssertMutexOrdering())
            {
                if (!IsSafeToAccessVIReference)
                {
                    return;
                }

                ThrowIfInvalidIndex(index);

                var dataType = GetDataItemType(index);
                var dataSize = NativeRuntimeExecutionLibrary.Instance.GetNativeDataSize(dataType);

                NativeRuntimeExecutionLibrary.Instance.CopyNativeData(dataType, nativeValue, out var copied);

                DoWriteToNativeDiagram(
                    index,
                    GetDcoDataPointer(index),
                    (destination, _) =>
                    {
                        var ptr = new IntPtr(destination);
                        NativeRuntimeExecutionLibrary.Instance.DeflateNativeData(dataType, ptr);
                        NativeMethods.CopyMemory(ptr,copied,new IntPtr(dataSize) );
                        NativeRuntimeExecutionLibrary.Instance.DSDisposePointer(copied);
                    }
                );
            }
        }

        /// <summary>
        /// Raise the NotifyPropertyChanged event.
        /// </summary>
        /// <param name="name">The name of the dataspace property that changed</param>
        /// <param name="oldValue">The old value of the property</param>
        /// <param name="newValue">The new value of the property</param>
        /// <param name="notifyExecutable">specifies whether or not the executable should be notified</param>
        internal void SignalDataspacePropertyChanged(string name, object oldValue, object newValue, bool notifyExecutable)
        {
            // Throws on disposal before anything is notified.
            ThrowIfDisposed();

            // The executable is told only when asked and present; PropertyChanged is always
            // raised.
            if (notifyExecutable)
            {
                _nativeTopLevelPanelExecutable?.DataspacePropertyChanged(name, oldValue, newValue);
            }

            OnPropertyChanged(name);
        }

        /// <summary>
        /// If the dataspace has the pertinent top level VI reference, delegate to it whether
        /// or not it is okay to change the value of a property in the dataspace.
        /// </summary>
        /// <param name="name">The name of the property that may have it's value changed</param>
        internal bool BeginUpdateValue(string name)
        {
            ThrowIfDisposed();

            // Returns false when no executable is connected.
            return _nativeTopLevelPanelExecutable?.BeginUpdateDataspaceProperty(name) ?? false;
        }

        /// <summary>
        /// Returns a collection of the names of all of the properties in the Dataspace.
        /// </summary>
        public IEnumerable<String> PropertyNames
        {
            get
            {
                ThrowIfDisposed();
                return _propertyNameToIndex.Keys;
            }
        }

        /// <summary>
        /// Resolved through the executable on first use and cached afterwards, so an executable
        /// must be connected by then.
        /// </summary>
        private NativeMarshal Marshaler
        {
            get
            {
                if (_marshaler == null)
                {
                    _marshaler = _nativeTopLevelPanelExecutable.NativeRuntimeExecutionTarget.Marshaler;
                }

                return _marshaler;
            }
        }
        
        private PlatformDispatcher UIDispatcher
        {
            // Falls back to EmptyDispatcher when there is no executable or host.
            get { return _nativeTopLevelPanelExecutable?.Host?.Dispatcher ?? PlatformDispatcher.EmptyDispatcher; }
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Gets the value of the property associated with a given property name.
        /// </summary>
        /// <remarks>Throws an ArgumentException if no property exists with the given name </remarks> 
        /// <exception cref="ArgumentException"> The dataspace doesn't contain a property of name
        /// <paramref name="propertyName"/></exception>
        public object GetPropertyValue(String propertyName)
        {
            ThrowIfDisposed();
            NativeBindableData bindableData = this[propertyName];
            if (bindableData == null)
            {
                throw new ArgumentException($"Property not found in Dataspace: '{ExecutableFunction.CompiledName}', property: '{propertyName}'",
                                             nameof(propertyName));
            }

            // Returns the binding's Value property, not GetUIValue.
            return bindableData.Value;
        }

        /// <summary>
        /// Updates the value of the property associated with given property name.
        /// </summary>
        public void SetPropertyValue(String propertyName, object value)
        {
            ThrowIfDisposed();
            this[propertyName].SetValue(value);
        }

        /// <summary>
        /// Occurs when the value of a property changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Each add counts as one listener, even when the same handler is added twice. On a
            // disposed dataspace, AddingDataListener logs and returns, and the handler is not
            // stored.
            add
            {
                AddingDataListener();
                if (!_alreadyDisposed)
                {
                    lock (GetPropertyChangedHandlerLockAndAssertMutexOrdering())
                    {
                        _propertyChangedHandler += value;
                    }
                }
            }
            remove
            {
                // After disposal a remove does nothing, so the listener count is not lowered
                // again.
                lock (GetPropertyChangedHandlerLockAndAssertMutexOrdering())
                {
                    if (_alreadyDisposed)
                    {
                        return;
                    }

                    _propertyChangedHandler -= value;
                }
                RemovingDataListener();
            }
        }

        internal bool HasDataListeners
        {
            get
            {
                lock (GetPropertyChangedHandlerLockAndAssertMutexOrdering())
                {
                    return _numberOfDataListeners > 0;
                }
            }
        }

        /// <summary>
        /// Raises the NotifyPropertyChanged event.
        /// </summary>
        /// <remarks> We need to check to see if the event has been initialized yet before trying
        /// to use it.</remarks>
        protected virtual void OnPropertyChanged(String propertyName)
        {
            // Reads the handler field without taking the lock.
            _propertyChangedHandler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Ensures the data cached by this object will be pumped in and out of the native
        /// diagram as needed by registering a data listener. Disposing the returned object
        /// removes that data listener again.
        /// </summary>
        public IDisposable EnsureDataAvailability()
        {
            // Each call adds one listener; disposing the returned object removes it.
            AddingDataListener();
            return new DisposeAction(() => RemovingDataListener());
        }

        /// <summary>
        /// Registration and enabling happen outside the lock, and only on the step from 0 to 1
        /// while reserved. Example: reserved with count 0, an add registers and enables; a second
        /// add only raises the count to 2. When not reserved, the count still grows, and
        /// HandleStateChangedToReserved registers later.
        /// </summary>
        internal void AddingDataListener()
        {
            if (_alreadyDisposed)
            {
                NationalInstruments.Core.Log.ReportErrorInternal((uint) 3799720963,
                    "Adding event handler to a disposed NativeDataspace.");
                return;
            }

            bool wasEmpty = false;

            lock (GetPropertyChangedHandlerLockAndAssertMutexOrdering())
            {
                wasEmpty = _numberOfDataListeners == 0 && _isReserved;
                _numberOfDataListeners++;
            }

            if (wasEmpty)
            {
                DispatcherPeriodicUpdateManager.Register(this);
                EnableFrontPanelUpdates();
            }
        }

        /// <summary>
        /// Mirrors AddingDataListener: unregistering and disabling happen only when the count
        /// returns to 0 while reserved.
        /// </summary>
        internal void RemovingDataListener()
        {
            bool isEmpty = false;

            lock (GetPropertyChangedHandlerLockAndAssertMutexOrdering())
            {
                if (_alreadyDisposed)
                {
                    return;
                }
                _numberOfDataListeners--;

                NationalInstruments.Core.Log.Assert((uint) 2950839258, _numberOfDataListeners >= 0,
                    "_numberOfDataListeners is less than 0");
                isEmpty = _numberOfDataListeners == 0 && _isReserved;
            }

            if (isEmpty)
            {
                DispatcherPeriodicUpdateManager.Unregister(this);
                DisableFrontPanelUpdates();
            }
        }

        #endregion

        /// <summary>
        /// The reserved flag is raised during the change, but registration waits for
        /// HandleStateChanged. Going unreserved is handled fully here.
        /// </summary>
        internal void HandleStateChanging(IDetailedExecutionState oldState, IDetailedExecutionState newState)
        {
            if (oldState.IsReserved() != newState.IsReserved())
            {
                if (newState.IsReserved())
                {
                    SetIsReserved(true);
                }
                else
                {
                    HandleStateChangingToUnreserved();
                }
            }
        }

        private void SetIsReserved(bool isReserved)
        {
            lock (GetPropertyChangedHandlerLockAndAssertMutexOrdering())
            {
                _isReserved = isReserved;
            }
        }

        /// <summary>
        /// Unregisters and disables whenever any listener exists, because leaving the reserved
        /// state ends updates for all listeners.
        /// </summary>
        private void HandleStateChangingToUnreserved()
        {
            SetIsReserved(false);
            if (HasDataListeners)
            {
                DispatcherPeriodicUpdateManager.Unregister(this);
                DisableFrontPanelUpdates();
            }
        }

        internal void HandleStateChanged(IDetailedExecutionState oldState, IDetailedExecutionState newState)
        {
            if (newState.IsReserved() && !oldState.IsReserved())
            {
                HandleStateChangedToReserved();
            }
        }

        private void HandleStateChangedToReserved()
        {
            // Relies on HandleStateChanging having run first for the same transition.
            Log.Assert((uint) 500541123, _isReserved, "Should have already received a state changing notification.");
            if (HasDataListeners)
            {
                DispatcherPeriodicUpdateManager.Register(this);
                EnableFrontPanelUpdates();
            }
        }

        private void DisableFrontPanelUpdates()
        {
            // Closes the VI only when the executable should be purged as its window closes.
            DisableFrontPanelUpdates(_nativeTopLevelPanelExecutable.ShouldBePurgedWhenWindowClosed
                ? CloseVIOption.CloseVI
                : CloseVIOption.DoNotCloseVI);
        }

        public bool ReadyToFireDataspaceChangedEvents
        {
            // The getter throws after disposal and reads the flag without the lock; the setter
            // writes under the native reference lock.
            get
            {
                ThrowIfDisposed();
                return _readyToFireDataspaceChangedEvents;
            }
            set
            {
                ThrowIfDisposed();
                lock (GetNativeReferenceLockAndAssertMutexOrdering())
                {
                    _readyToFireDataspaceChangedEvents = value;
                    if (!value)
                    {
                        _firedDataspaceChangedEventsAtLeastOnce = false;
                    }
                }
            }
        }

        void IBatchPeriodicUpdateListener.BeginUpdates(PeriodicUpdateCondition condition)
        {
            // Each batch start and end clears the per-tick flag, so the next batch again lets one
            // Update through.
            _didPeriodicUpdateThisTick = false;
            _inPeriodicBatchUpdate = true;
        }

        void IBatchPeriodicUpdateListener.EndUpdates(PeriodicUpdateCondition condition)
        {
            _didPeriodicUpdateThisTick = false;
            _inPeriodicBatchUpdate = false;
        }

        /// <summary>
        /// Must run on the UI dispatcher thread. First it applies the batch guard and disposal
        /// check under the listener lock. Next it collects the bindings whose ShouldUpdateBinding
        /// is true under the native lock. Last it fires their events with no lock held.
        /// </summary>
        public void Update(PeriodicUpdateCondition condition)
        {
            if (!UIDispatcher.CheckAccess())
            {
                // only call Update from UI dispatcher
                throw new InvalidOperationException("NativeDataspace.Update should only be called from the managed UI thread");
            }

            List<NativeDataspaceInfo> bindingsToUpdate;

            lock (GetPropertyChangedHandlerLockAndAssertMutexOrdering())
            {
                if (_inPeriodicBatchUpdate)
                {
                    if (_didPeriodicUpdateThisTick)
                    {
                        return;
                    }
                    else
                    {
                        _didPeriodicUpdateThisTick = true;
                    }
                }

                if (_alreadyDisposed)
                {
                    return;
                }
            }

            // Sized to the item count, the largest number of bindings that can be collected.
            bindingsToUpdate = new List<NativeDataspaceInfo>(DataItemsCount());
            lock (GetNativeReferenceLockAndAssertMutexOrdering())
            {
                if (ReadyToFireDataspaceChangedEvents ||
                    !_firedDataspaceChangedEventsAtLeastOnce)
                {
                    _firedDataspaceChangedEventsAtLeastOnce = true;
                    try
                    {
                        foreach (NativeDataspaceInfo dataItem in _dataspaceInfo.Values)
                        {
                            if (dataItem.BindableData.ShouldUpdateBinding(condition))
                            {
                                bindingsToUpdate.Add(dataItem);
                            }
                        }
                    }
                    catch (ObjectDisposedException)
                    {
                        // A scripting api could have called something that caused
                        // a dispose while we are still in the loop. This is fine,
                        // just allow the loop to fall through.
                        return;
                    }
                    catch (OutOfMemoryException)
                    {
                        // Copied to a local so a concurrent change of the field cannot produce a
                        // null dereference. The abort is started without awaiting it, and any
                        // bindings already collected still fire.
                        var nativeTopLevelPanelExecutable = _nativeTopLevelPanelExecutable;
                        if (nativeTopLevelPanelExecutable != null)
                        {
                            AsyncHelpers.IgnoreAwait(nativeTopLevelPanelExecutable.AbortAsync(), "Update");
                        }
                    }
                }
            }

            FireDataChangedEvents(bindingsToUpdate);
        }

        /// <summary>
        /// Note: This is a static method to allow the _bindingsToUpdate
        /// variable to be garbage collected while we're still iterating
        /// over it.
        /// </summary>
        /// <param name="bindingsToUpdate">List of native dataspace binding to update</param>
        private static void FireDataChangedEvents(IEnumerable<NativeDataspaceInfo> bindingsToUpdate)
        {
            try
            {
                foreach (var dataInfo in bindingsToUpdate)
                {
                    dataInfo.BindableData.FireDataChangedEvents();
                }
            }
            catch (ObjectDisposedException)
            {
                //A scripting api could have called something that caused
                //a dispose while we are still in the loop. This is fine,
                //just allow the loop to fall through.
            }
        }

        /// <summary>
        /// Throws when disposed. Returns early when already enabled, so the hook runs only on a
        /// real change.
        /// </summary>
        public void EnableFrontPanelUpdates()
        {
            ThrowIfDisposed();
            if (AreFrontPanelUpdatesEnabled())
            {
                return;
            }
            DoEnableFrontPanelUpdates();
            _lastKnownPanelUpdatesEnabledState = FrontPanelUpdatesEnabledState.Enabled;
        }

        public void DisableFrontPanelUpdates(CloseVIOption closeVIOption)
        {
            // A disposed dataspace returns quietly here, unlike EnableFrontPanelUpdates.
            if (_alreadyDisposed || !AreFrontPanelUpdatesEnabled())
            {
                return;
            }
            DoDisableFrontPanelUpdates(closeVIOption);
            _lastKnownPanelUpdatesEnabledState = FrontPanelUpdatesEnabledState.Disabled;
        }

        public bool AreFrontPanelUpdatesEnabled()
        {
            ThrowIfDisposed();
            return (_lastKnownPanelUpdatesEnabledState == FrontPanelUpdatesEnabledState.Enabled);
        }

        enum FrontPanelUpdatesEnabledState
        {
            Disabled,
            Enabled,
        }

        #region IDisposable Members
        public void Dispose()
        {
            // A second call does nothing.
            if (!_alreadyDisposed)
            {
                // Throws InvalidOperationException before anything is disposed if the name map and
                // the item entries differ in count.
                this.CheckObjectInvariants();
                Dispose(true);
                System.GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Disposes the bindings first, then drains the listener count under the listener lock. The
        /// last removal may unregister and disable updates. It then unregisters again
        /// unconditionally, drops all handlers and marks the object disposed.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {

            foreach (NativeDataspaceInfo info in _dataspaceInfo.Values.Where(info => info.BindableData != null))
            {
                info.BindableData.Dispose();
            }

            lock (GetPropertyChangedHandlerLockAndAssertMutexOrdering())
            {
                while (_numberOfDataListeners > 0)
                {
                    // RemovingDataListener takes the same lock again, which Monitor locks allow on
                    // the same thread.
                    RemovingDataListener();
                }
                DispatcherPeriodicUpdateManager.Unregister(this);
                _propertyChangedHandler = null;
                _alreadyDisposed = true;
            }
        }

        protected void ThrowIfDisposed()
        {
            if (_alreadyDisposed)
            {
                throw new ObjectDisposedException(ToString());
            }
        }

        protected bool IsDisposed
        {
            get { return _alreadyDisposed; }
        }
        #endregion

        protected void ThrowIfInvalidIndex(DcoIndex dcoIndex)
        {
            // Rejects AllDcos and any value at or past the entry count. Example: with 3 items,
            // indices 0, 1 and 2 pass and 3 throws ArgumentException.
            if (dcoIndex == DcoIndex.AllDcos || dcoIndex.Value >= _dataspaceInfo.Count)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                    "Dco index is {0}, but it should be between 0 and the number of dco data, inclusive.", dcoIndex));
            }
        }

        protected virtual void CheckObjectInvariants()
        {
            string unexpectedValueMessage = "{0} should equal to {1}";

            // Fails when repeated indices in the name map left fewer entries than names.
            Verifier.Verify(_propertyNameToIndex.Keys.Count == _dataspaceInfo.Count,
                message => { throw new InvalidOperationException(message); },
                String.Format(
                    CultureInfo.InvariantCulture,
                    unexpectedValueMessage, "_propertyNameToIndex.Keys.Count", "_dataspaceInfo.Length"));
        }

        /// <summary>
        /// Flush from native diagram all so there will be no surprises wrt. unflushed outputs
        /// </summary>
        protected internal void InitializeDataspaceFromNativeDiagram()
        {
            // Refreshes only the managed side of every binding and does not check disposal.
            foreach (var item in _dataspaceInfo.Values)
            {
                item.BindableData.ReadFromNativeDiagram(updateManaged: true, updateUnmanaged: false);
            }
        }

        /// <summary>
        /// Reinitializes the property from the native VI to the default value declared by the DCO.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <exception cref="InvalidOperationException"> The dataspace doesn't contain a property of name <paramref name="propertyName"/></exception>
        public void ReinitializeToDefaultPropertyValue(String propertyName)
        {
            ThrowIfDisposed();
            // An unknown name throws InvalidOperationException, while GetPropertyValue throws
            // ArgumentException for the same case.
            if (!_propertyNameToIndex.ContainsKey(propertyName))
            {
                throw new InvalidOperationException("Tyring to access dataspace with invalid property name.");
            }
            DcoIndex dcoIndex = new DcoIndex(_propertyNameToIndex[propertyName]);
            ReinitializeToDefaultValueInNativeDiagram(dcoIndex);

        }
    }
}
