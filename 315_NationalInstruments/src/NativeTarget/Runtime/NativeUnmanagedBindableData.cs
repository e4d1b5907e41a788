using System;
using System.ComponentModel;
using Google.FlatBuffers;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PackedData;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// NativeUnmanagedBindableData: Derives from IUnmanagedBindableData and implements the necessary members.
    /// </summary>
    public partial class NativeUnmanagedBindableData : IUnmanagedBindableData, INotifyPropertyChanged, IUnmanagedData
    {
        private readonly NativeBindableData _bindableData;
        /// <summary>
        /// Only points at a native buffer while UpdateBindings is running; it is null at every
        /// other time, so AccessData hands a null pointer to accessors called outside a
        /// notification.
        /// </summary>
        private unsafe byte* _currentValue;
        private readonly UnmanagedCopyProcedureedure _copyProcedure;
        private readonly Object _propertyChangedLock = new();
        private PropertyChangedEventHandler _propertyChangedHandler;
        private UnmanagedDataWrapper _value;
        
        /// <summary>
        /// The native unmanaged bindable data constructor.
        /// </summary>
        /// <param name="bindableData">
        /// native bindable data type which wraps an unmanaged buffer.
        /// </param>
        internal unsafe NativeUnmanagedBindableData(NativeBindableData bindableData)
        {
            // Value must never be null, even before the first update, so listeners that read it
            // right after subscribing get a wrapper.
            _value = new UnmanagedDataWrapper()
            {
                Data = this
            };

            _bindableData = bindableData;
            // The bound delegate is cached in a field so the same delegate instance is handed out
            // by CopyProcedure each time.
            _copyProcedure = UpdateBindings;
        }

        /// <summary>
        /// Provides access to the Copy Procedure
        /// </summary>
        internal UnmanagedCopyProcedureedure CopyProcedure => _copyProcedure;

        /// <summary>
        /// Implementation of <see cref="UnmanagedCopyProcedureedure"/>.
        /// </summary>
        /// <param name="buffer">
        /// Transient Native unmanaged buffer which contains the data that was/will be updated.
        /// </param>
        /// <param name="dataIndex">
        /// locationIndex within the data buffer where the update/change has been detected.
        /// </param>
        internal unsafe void UpdateBindings(byte* buffer, DcoIndex dataIndex)
        {
            try
            {
                // The buffer is only borrowed for this call; handlers that read Value during the
                // PropertyChanged event reach it through AccessData.
                _currentValue = buffer;
                // A new wrapper is created on every update so that bindings comparing by reference
                // see a changed Value and refresh.
                _value = new UnmanagedDataWrapper()
                {
                    Data = this
                };
                _propertyChangedHandler?.Invoke(this, new PropertyChangedEventArgs("Value"));
            }
            finally
            {
                // Cleared in finally so the transient buffer is never kept after the call returns,
                // even when a handler throws.
                _currentValue = null;
            }
        }

        /// <summary>
        /// Returns true if there are any listeners
        /// </summary>
        internal bool HasObservers()
        {
            return _propertyChangedHandler is not null;
        }

        /// <summary>
        /// The managed bindable data object associated with this native Unmanaged bindable data object.
        /// </summary>
        public IBindableData BindableData => _bindableData;

        /// <summary>
        /// Returns Unmanaged Data wrapper.
        /// </summary>
        public UnmanagedDataWrapper Value
        {
            get
            {
                return _value;
            }
            set
            {
                // Writes must go through the SetValueFrom methods, which run the begin and commit
                // steps a plain setter would skip.
                throw new InvalidOperationException("Unmanaged Value currently cannot be set.");
            }
        }

        /// <summary>
        /// Holds a value only while SetValueFromPackedData runs and is null otherwise; the
        /// dataspace reads it during that window.
        /// </summary>
        internal PackedDataValue? PackingValue { get; private set; }

        /// <summary>
        /// Provides pointer access to data for the duration of the passed in delegate.
        /// </summary>
        /// <typeparam name="T">Expected data type.</typeparam>
        /// <param name="accessor">Callback.</param>
        public unsafe void AccessData<T>(UnmanagedDataAccessor<T> accessor)
        {
            // Only asserts; a mismatched T still reaches the cast below, which throws
            // InvalidCastException when the UI value is not a T.
            Log.Assert(2454374504u, typeof(T).IsAssignableFrom(MarshalledType), "Type Mismatch");
            object uIValue = _bindableData.GetUIValue();
            // A null UI value becomes default(T), so value types are passed as zero or false
            // rather than failing the cast.
            T valueTyped = ((uIValue != null) ? ((T)uIValue) : default(T));
            accessor(_currentValue, valueTyped);
        }

        /// <summary>
        /// Pack data type in Unmanaged data format
        /// </summary>
        /// <param name="builder">Flatbuffer builder</param>
        /// <returns>Unmanaged data</returns>
        public unsafe PackedDataOffset Pack(FlatBufferBuilder builder)
        {
            PackedDataOffset packedValue = default(PackedDataOffset);
            // The result comes out through the closure, because AccessData runs the accessor and
            // returns nothing itself.
            AccessData<object?>((byte* d, object b) => PackDataAccessor(builder, d, b, out packedValue));
            return packedValue;
        }

        private unsafe void PackDataAccessor(FlatBufferBuilder builder, byte* data, object backupValue, out PackedDataOffset packedValue)
        {
            // Packed through the dataspace's packer for this item, with the item's update state.
            packedValue = _bindableData.Dataspace.Pack(_bindableData.Index, builder, data, backupValue);
        }

        /// <summary>
        /// Support for native users to set a value
        /// </summary>
        /// <param name="value">Packed data type value</param>
        /// <param name="mode">Set value mode</param>
        public void SetValueFromPackedData(PackedDataValue value, SetUnmanagedValueMode mode)
        {
            object oldValue = null;
            // For a transient set this captures the old value and the go-ahead before the write;
            // any other mode gives a null old value and false.
            bool continueSet = BeginUpdateValue(mode, out oldValue);
            // Must be set before the dataspace call below, which consumes the packed value, and it
            // is cleared right after the binding is notified.
            PackingValue = value;
            _bindableData.Dataspace.SetPropertyValueFromPackedData(_bindableData.Index);
            // The unmanaged loopback flag stops the change from echoing back to the native side
            // that made it.
            _bindableData.BindingValueSet(oldValue, markManagedBindingDirty: true, mode == SetUnmanagedValueMode.CommitValue, continueSet);
            PackingValue = default(PackedDataValue?);
        }

        /// <summary>
        /// Set Unmanaged Value from managed data
        /// </summary>
        /// <param name="managedValue">Managed managed data types</param>
        /// <param name="mode">Set Value Mode</param>
        public void SetValueFromManagedData(object? managedValue, SetUnmanagedValueMode mode)
        {
            object oldValue = null;
            bool continueSet = BeginUpdateValue(mode, out oldValue);
            _bindableData.SetValue(managedValue);
            // The managed loopback flag stops the new value from bouncing back into the managed
            // binding it came from.
            _bindableData.BindingValueSet(oldValue, mode == SetUnmanagedValueMode.CommitValue, markUnmanagedBindingDirty: true, continueSet);
        }

        /// <summary>
        /// Writes the native value into the native diagram and notifies the bindings.
        /// </summary>
        /// <param name="nativeValue">Pointer to the native value.</param>
        /// <param name="mode">Set Value Mode</param>
        public void SetValueFromNativeData(IntPtr nativeValue, SetUnmanagedValueMode mode)
        {
            object oldValue = null;
            bool continueSet = BeginUpdateValue(mode, out oldValue);

            _bindableData.Dataspace.WriteValueToNativeDiagram(nativeValue, _bindableData.Index);
            _bindableData.BindingValueSet(oldValue, mode == SetUnmanagedValueMode.CommitValue, true, continueSet);
        }

        private bool BeginUpdateValue(SetUnmanagedValueMode mode, out object oldValue)
        {
            oldValue = null;
            // Only TransientValue opens a binding update; CommitValue skips it and is flagged as a
            // commit in BindingValueSet.
            bool continueSet = mode == SetUnmanagedValueMode.TransientValue;
            if (continueSet)
            {
                continueSet = _bindableData.BeginUpdateBindingValue(out oldValue);
            }
            return continueSet;
        }

        /// <summary>
        /// Schedules an immediate update of the unmanaged binding for this data or updates it now
        /// </summary>
        public void ForceUpdateBinding(bool scheduleUpdate)
        {
            _bindableData?.ForceUpdateUnmanagedBinding(scheduleUpdate);
        }

        /// <summary>
        /// Reinitializes the value to its default.
        /// </summary>
        public void ReinitializeToDefault()
        {
            _bindableData.Dataspace.ReinitializeToDefaultPropertyValue(_bindableData.Name);
        }

        /// <summary>
        /// The marshalled type of the bound data.
        /// </summary>
        public Type MarshalledType => _bindableData.MarshalledType;

        /// <summary>
        /// Inteface implementation. See INotifyPropertyChanged documentation for more information.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged
        {
            add
            {
                lock (_propertyChangedLock)
                {
                    // When the dataspace is gone, adding or removing a handler does nothing at
                    // all, so the handler is dropped silently.
                    if (_bindableData.DataspaceIsValid)
                    {
                        // Every add is counted against the dataspace, and every remove below must
                        // balance it while the dataspace is still valid.
                        _bindableData.Dataspace.AddingDataListener();
                        _propertyChangedHandler += value;
                        // A new listener gets a scheduled update so it receives the current value
                        // without waiting for the next change.
                        ForceUpdateBinding(scheduleUpdate: true);
                    }
                }
            }
            remove
            {
                lock (_propertyChangedLock)
                {
                    if (_bindableData.DataspaceIsValid)
                    {
                        _bindableData.Dataspace.RemovingDataListener();
                        _propertyChangedHandler -= value;
                    }
                }
            }
        }
    }
}
