/*
 * Binds a front-panel dataspace to one native VI reference and routes every read, write, type
 * query, buffer lookup and reset of a data item through NativeRuntimeExecutionLibrary.Instance
 * with that reference. Instances come from Create or the internal constructor, which seed storage
 * from a data item array, or from CloneNativeDataspace, which copies an existing dataspace's
 * storage onto a new VI reference. PrepareForPanel reads the native diagram before it enables
 * dataspace-changed events. Disposal, whether explicit or from the finalizer, disables front panel
 * updates without closing the VI and then zeroes the reference, so IsValidVI reports false
 * afterward.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// A dataspace of LLB based VI
    /// </summary>
    public class LocalNativeDataspace : NativeDataspace
    {
        /// <summary>
        /// A value of zero means there is no VI: Dispose sets it to zero and IsValidVI tests for
        /// that value.
        /// </summary>
        private VIReference _nativeVI;

        /// <summary>
        /// Gets a new dataspace object from the given ReferenceHandle and dataItemArray.
        /// </summary>
        /// <param name="deployedVI">The nativeVIReference.</param>
        /// <param name="executableFunction">The native executable function associated with this dataspace.</param>
        /// <param name="propertyNameToIndex">maps the data item names on the front panel to their index into the dataItemArray</param>
        /// <param name="dataItemArray">An array of IBoundDataItemStorage.</param>
        /// <returns>A new dataspace object.</returns>
        public static LocalNativeDataspace Create(
            VIReference deployedVI,
            LocalNativeRuntimeExecutableFunction executableFunction,
            Dictionary<string, int> propertyNameToIndex,
            INativeDataItemStorage[] dataItemArray)
        {
            return new LocalNativeDataspace(deployedVI, executableFunction, propertyNameToIndex, dataItemArray);
        }

        internal LocalNativeDataspace(
            VIReference deployedVI,
            LocalNativeRuntimeExecutableFunction executableFunction,
            Dictionary<string, int> propertyNameToIndex,
            INativeDataItemStorage[] dataItemArray)
            : base((NativeTopLevelPanelExecutable)executableFunction, propertyNameToIndex)
        {
            _nativeVI = deployedVI;
            InitializeAbstractDataspace(dataItemArray);
            CheckObjectInvariants();
        }

        /// <summary>
        /// On the clone path the base copies from the source dataspace and storage is initialized
        /// from it rather than from an array, and no invariant check runs here, unlike the internal
        /// constructor.
        /// </summary>
        private LocalNativeDataspace(LocalNativeDataspace nativeDataspace, VIReference cloneReference)
            : base(nativeDataspace)
        {
            _nativeVI = cloneReference;
            InitializeAbstractDataspace(nativeDataspace);
        }

        /// <summary>
        /// Creates a copy of this dataspace around the newly given dataflow context and indicates whether the data should be initialized.
        /// </summary>
        /// <param name="cloneReference">The new native dataflow context.</param>
        /// <returns>The new dataspace.</returns>
        public LocalNativeDataspace CloneNativeDataspace(VIReference cloneReference)
        {
            // A disposed dataspace cannot be cloned; the check comes before any new object is
            // built.
            ThrowIfDisposed();
            return new LocalNativeDataspace(this, cloneReference);
        }

        /// <inheritdoc/>
        public override void PrepareForPanel()
        {
            InitializeDataspaceFromNativeDiagram();
            EnsureDataAvailability();
            // Set last, so change events are enabled only once data has been read and made
            // available.
            ReadyToFireDataspaceChangedEvents = true;
        }

        /// <inheritdoc/>
        protected override bool IsValidVI()
        {
            return (int)_nativeVI != 0;
        }

        /// <inheritdoc/>
        protected override bool DoesBindingNeedUpdateCore(DcoIndex index)
        {
            return NativeRuntimeExecutionLibrary.Instance.DoesBindingNeedUpdate(_nativeVI, index.Value);
        }

        /// <inheritdoc/>
        protected override unsafe void DoReadFromNativeDiagram(DcoIndex index, IntPtr dcoBuffer, UnmanagedCopyProcedureedure managedCopier, UnmanagedCopyProcedureedure unmanagedCopier)
        {
            // When both copiers are given, they are chained into one delegate that runs the
            // managed copy and then the unmanaged copy. If the current UI value is a
            // NativeDataWrapper whose write lock is granted at once, the read runs under that lock
            // with the locked view as the UI value. With no wrapper, or with copy-on-write active,
            // the read runs without a lock.
            if (managedCopier != null)
            {
                var managedOrBase = managedCopier;
                if (unmanagedCopier != null)
                {
                    managedOrBase = (buffer, dataIndex) =>
                    {
                        managedCopier(buffer, dataIndex);
                        unmanagedCopier(buffer, dataIndex);
                    };
                }

                NativeDataWrapper currentDataWrapper = this[index].GetUIValue() as NativeDataWrapper;

                if (currentDataWrapper != null && currentDataWrapper.TryGetWriteLockedDataView(TimeSpan.Zero, out IWriteLockedDataView writeLockedDataView))
                {
                    // Lock data wrapper when writing from UDO
                    using (writeLockedDataView)
                    {
                        this[index].SetUIValue(writeLockedDataView);
                        ReadFromNativeDiagramCore(index, dcoBuffer, managedOrBase);
                        // Cleared because the chained delegate has already run it, which keeps the
                        // read below from copying a second time.
                        unmanagedCopier = null;
                    }
                }
                else if (currentDataWrapper == null || NativeDataWrapperHelper.IsCopyOnWriteActive())
                {
                    ReadFromNativeDiagramCore(index, dcoBuffer, managedOrBase);
                    unmanagedCopier = null;
                }
            }

            // Reached when managedCopier is null, or when a wrapper exists but its lock is not
            // granted at once and copy-on-write is off. For example, if another holder has the
            // wrapper locked, the managed copy is skipped and only the unmanaged copy is applied.
            if (unmanagedCopier != null)
            {
                ReadFromNativeDiagramCore(index, dcoBuffer, unmanagedCopier);
            }
        }

        private void ReadFromNativeDiagramCore(DcoIndex index, IntPtr operateDataPointer, UnmanagedCopyProcedureedure unmanagedToManagedCopyProcedure)
        {
            NativeRuntimeExecutionLibrary.Instance.ReadDataspace(_nativeVI, index, operateDataPointer, unmanagedToManagedCopyProcedure);
        }

        /// <inheritdoc/>
        protected override void DoWriteToNativeDiagram(DcoIndex index, IntPtr operateDataPointer, ManagedToUnmanagedCopyProcedure managedToUnmanagedCopyProcedure)
        {
            NativeRuntimeExecutionLibrary.Instance.WriteDataspace(_nativeVI, index, operateDataPointer, managedToUnmanagedCopyProcedure);
        }

        /// <inheritdoc/>
        protected override NativeDataType GetDataItemType(DcoIndex dataIndex)
        {
            return NativeRuntimeExecutionLibrary.Instance.GetDataItemType(_nativeVI, dataIndex);
        }

        /// <inheritdoc/>
        protected override IntPtr AllocateDcoDataBuffer(DcoIndex dataIndex)
        {
            return NativeRuntimeExecutionLibrary.Instance.GetOperateDataPointer(_nativeVI, dataIndex);
        }

        /// <inheritdoc/>
        protected override void DoEnableFrontPanelUpdates()
        {
            NativeRuntimeExecutionLibrary.Instance.SetUnsetHackyCheatingFlags(_nativeVI, true);
        }

        /// <inheritdoc/>
        protected override void DoDisableFrontPanelUpdates(CloseVIOption closeVIOption)
        {
            // Updates are switched off in every case; only CloseVIOption.CloseVI also purges the
            // VI.
            NativeRuntimeExecutionLibrary.Instance.SetUnsetHackyCheatingFlags(_nativeVI, false);

            if (closeVIOption == CloseVIOption.CloseVI)
            {
                NativeRuntimeExecutionLibrary.Instance.Purge(_nativeVI);
            }
        }

        /// <inheritdoc/>
        protected override void Dispose(bool isDisposing)
        {
            // Invariants are checked only on explicit disposal, because the finalizer passes
            // false.
            if (isDisposing)
            {
                CheckObjectInvariants();
            }

            // Runs on both the explicit and the finalizer path, and DoNotCloseVI means the VI is
            // not purged here. The reference is zeroed only afterward, because this call still
            // needs it.
            DisableFrontPanelUpdates(CloseVIOption.DoNotCloseVI);
            _nativeVI = (VIReference)0;

            base.Dispose(isDisposing);
        }

        /// <inheritdoc/>
        protected override void ReinitializeToDefaultValueInNativeDiagramCore(DcoIndex index)
        {
            NativeRuntimeExecutionLibrary.Instance.ReinitializeToDefaultValue(_nativeVI, index);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~LocalNativeDataspace()
        {
            // Passes false, so the invariant check is skipped while updates are still disabled and
            // the reference is zeroed.
            Dispose(false);
        }
    }
}
