using System;
using System.ComponentModel;
using System.Diagnostics;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Represents a conduit for moving data between native C code and the .NET world.
    /// </summary>
    [DebuggerDisplay("{Name}, {_value}, {_index}, {_dataspace}")]
    public class NativeBindableData : Disposable, IBindableData, INotifyPropertyChanged
    {
        #region Constructor

        /// <summary>
        /// Constructs a new object that bridges a value in a native diagram
        /// and a managed data item.
        /// </summary>
        /// <param name="name">Name of the variable assoicated with the name
        /// Value property in the managed world.</param>
        /// <param name="value">Initial value.</param>
        /// <param name="index">Index referencing the legacy DCO data.</param>
        /// <param name="marshalledType">The type of the data used when marshalling this bindable data.</param>
        /// <param name="dataspace">Native dataspace that owns the unmanaged
        /// data referened by the DataPointer property.</param>
        public NativeBindableData(string name, object value, DcoIndex index, Type marshalledType, NativeDataspace dataspace)
        {
            // A name is required because change notifications are routed through the dataspace by
            // this name.
            Verifier.VerifyArgumentIsNotNullOrEmpty(name, nameof(name));
            Verifier.VerifyArgumentIsNotNull(dataspace, nameof(dataspace));

            Name = name;
            _value = value;
            _index = index;
            _dataspace = dataspace;
            MarshalledType = marshalledType;
            // The unmanaged view is created once per binding and shares this object's flags and
            // locks, so it never outlives this binding's state.
            _unmanagedBindableData = new NativeUnmanagedBindableData(this);
            UpdateState = new NativeDataUpdateState();

            // Initialize to true so we will always do a update
            // of the unmanaged binding.
            _missedManagedUpdate = true;
            // With both flags set, the first poll or Value read always refreshes from the native
            // diagram, even if the dataspace reports no change.
            _missedUnmanagedUpdate = true;
        }

        #endregion Constructor

        #region Generic dataspace item name and listener support

        /// <summary>
        /// Notifies listeners that the value of the variable has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Listener count in the dataspace and the handler list change together under one
                // lock, so the count always matches subscriptions made before disposal.
                lock (_propertyChangedLock)
                {
                    // After disposal, subscribe and unsubscribe are ignored, so the dataspace
                    // count is not touched once the handler list has been cleared.
                    if (!IsDisposed)
                    {
                        _dataspace.AddingDataListener();
                        _propertyChangedHandler += value;
                    }
                }
            }

            remove
            {
                lock (_propertyChangedLock)
                {
                    if (!IsDisposed)
                    {
                        _dataspace.RemovingDataListener();
                        _propertyChangedHandler -= value;
                    }
                }
            }
        }

        /// <summary>
        /// The name of the variable associated with the name Value
        /// property in the managed world.
        /// </summary>
        /// <value>The data name.</value>
        public string Name { get; set; }

        #endregion Generic dataspace item name and listener support

        #region Updating support

        internal NativeDataUpdateState UpdateState { get; set; }

        /// <summary> Determines whether the binding needs to be updated. Note: this method marks the binding as current.</summary>
        /// <param name="bindingUpdateCondition">if set to <c>true</c> the value has changed and needs to be retrieved.</param>
        /// <returns><c>true</c> if the value should be updated; otherwise <c>false</c>.</returns>
        public bool ShouldUpdateBinding(PeriodicUpdateCondition bindingUpdateCondition)
        {
            ThrowIfDisposed();

            // Queried outside the value lock, so the dataspace may report a change that a
            // concurrent write then overtakes.
            var valueChanged = _dataspace.DoesBindingNeedUpdate(_index);
            lock (_valueLock)
            {
                // Refresh data if this binding isn't current with the latest value or if
                // we missed doing any periodic updates (i.e. because there were no occurrences for
                // propertychanged).

                var managedUpdateNeeded = valueChanged || _missedManagedUpdate;
                // A managed read is only worth doing when forced by RefreshAllFields or when
                // someone is listening for PropertyChanged.
                var updateManaged = bindingUpdateCondition == PeriodicUpdateCondition.RefreshAllFields || _propertyChangedHandler != null;
                updateManaged &= managedUpdateNeeded;

                var unmanagedUpdateNeeded = valueChanged || _missedUnmanagedUpdate;
                // Same rule for the unmanaged side, using its observers instead of PropertyChanged
                // listeners.
                var updateUnmanaged = bindingUpdateCondition == PeriodicUpdateCondition.RefreshAllFields || _unmanagedBindableData.HasObservers();
                updateUnmanaged &= unmanagedUpdateNeeded;

                // A managed write with no native change already holds the current value locally,
                // so no native read is needed; only the change event is still owed.
                if (!valueChanged && _valueChangedFromManaged)
                {
                    // If there weren't changes from a native perspective, but a change from a
                    // managed perspective, then make sure we fire a change callback.
                    _valueChangedFromManaged = false;
                    _firePending = true;
                    // valueChanged is false here, so this cancels the managed read.
                    updateManaged = valueChanged;
                }

                if (updateManaged || updateUnmanaged)
                {
                    // Each side not read now but still stale keeps its missed flag, so a later
                    // poll or Value read catches up. Example: with no listeners and no forced
                    // refresh, a native change reads only the unmanaged side and leaves the
                    // managed side marked missed.
                    _missedManagedUpdate = !updateManaged && managedUpdateNeeded;
                    _missedUnmanagedUpdate = !updateUnmanaged && unmanagedUpdateNeeded;
                    ReadFromNativeDiagram(updateManaged, updateUnmanaged);
                }
                else
                {
                    if (valueChanged)
                    {
                        // Nothing was read, so both sides stay stale until a caller or observer
                        // asks for them.
                        _missedManagedUpdate = true;
                        _missedUnmanagedUpdate = true;
                    }
                }
            }

            // Indicate whether we fired event or value changed            
            return _firePending;
        }

        /// <summary>
        /// If there is updating in progress, returns the old value. Otherwise it sets the new value, signals that update
        /// is in progress and returns true.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <returns><value>True</value> if there is no updating in progress, otherwise <value>False</value>.</returns>
        internal bool BeginUpdateBindingValue(out object oldValue)
        {
            // The dataspace decides whether an update is already in progress for this name; only
            // the first caller gets the old value.
            if (_dataspace.BeginUpdateValue(Name))
            {
                oldValue = Value;
                return true;
            }
            oldValue = null;
            return false;
        }

        /// <summary>
        /// Short-circuit updating of bindings by calling the dataspace's updating of all the
        /// bindings because it can naively determine if anything has changed.  It can make that choice
        /// and thus is able to avoid turning off all the flags that this dataspace would have to do;
        /// so instead call the private methods in dataspace which assume that the which assume
        /// that the state of this local binding hasn't changed and this method is only used to
        /// signal if the binding has just been updated without calling SetValue.
        /// </summary>
        /// <param name="oldValue">Old value.</param>
        /// <param name="markManagedBindingDirty">if set to <c>true</c> a managed binding update is required.</param>
        /// <param name="markUnmanagedBindingDirty">if set to <c>true</c> an unmanaged binding update is required.</param>
        /// <param name="signalDataspaceChanged">if set to <c>true</c> the dataspace is signalled that the property changed.</param>
        internal void BindingValueSet(object oldValue, bool markManagedBindingDirty, bool markUnmanagedBindingDirty, bool signalDataspaceChanged)
        {
            // Overwrites, not ORs, the missed flags: passing false marks that side current even if
            // it was stale.
            _missedManagedUpdate = markManagedBindingDirty;
            _missedUnmanagedUpdate = markUnmanagedBindingDirty;
            if (signalDataspaceChanged)
            {
                _dataspace.SignalDataspacePropertyChanged(Name, oldValue, Value, true);
            }
        }

        /// <summary>
        /// Forces the unmanaged binding to be updated as soon as possible, firing the
        /// property changed events if an update happened.
        /// </summary>
        /// <param name="scheduleUpdate">Indication that the update should be scheduled after the property changed events. (Someone is waiting for these)</param>
        internal void ForceUpdateUnmanagedBinding(bool scheduleUpdate)
        {
            // Marks the unmanaged side stale first, so the forced refresh below reads it, or a
            // scheduled poll later picks it up.
            _missedUnmanagedUpdate = true;
            // When scheduled, only the flag is set; the read and event firing are left to the
            // periodic update.
            if (!scheduleUpdate && ShouldUpdateBinding(PeriodicUpdateCondition.RefreshAllFields))
            {
                FireDataChangedEvents();
            }
        }

        #endregion Updating support

        #region Marshalling

        /// <summary>
        /// Read data from the native diagram DCO.
        /// </summary>
        /// <returns>The new Value.</returns>
        internal object ReadFromNativeDiagram()
        {
            return ReadFromNativeDiagram(true, false);
        }

        /// <summary>
        /// Read data from the native diagram DCO.
        /// </summary>
        /// <param name="updateManaged">Read the value for the managed property Value.</param>
        /// <param name="updateUnmanaged">Reads the value for the unmanaged reader.</param>
        /// <returns>The new Value.</returns>
        internal object ReadFromNativeDiagram(bool updateManaged, bool updateUnmanaged)
        {
            ThrowIfDisposed();

            lock (_valueLock)
            {
                try
                {
                    // Any pending managed-origin change is superseded by what is read now.
                    _valueChangedFromManaged = false;
                    var oldValue = _value;
                    // The current managed value is passed in so the dataspace can reuse it as the
                    // read target.
                    _value = _dataspace.ReadFromNativeDiagram(_index, _value, updateManaged, updateUnmanaged);
                    if (updateManaged)
                    {
                        _dataspace.SignalDataspacePropertyChanged(Name, oldValue, _value, false);
                        // The PropertyChanged event is not raised here; the caller must call
                        // FireDataChangedEvents to deliver it.
                        _firePending = true;
                    }

                    return _value;
                }
                catch (OutOfMemoryException)
                {
                    // Don't catch. Rethrow.
                    throw;
                }
            }
        }

        /// <summary>
        /// Gets the type of the marshalled type.
        /// </summary>
        /// <value>The type of the marshalled type.</value>
        internal Type MarshalledType { get; set; }

        #endregion Marshalling

        #region Value support

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public object Value
        {
            get
            {
                // With listeners attached, the periodic update fires the events, so the getter
                // only reads on demand when nobody is listening.
                if (_missedManagedUpdate &&
                    _propertyChangedHandler == null &&
                    ShouldUpdateBinding(PeriodicUpdateCondition.RefreshAllFields))
                {
                    // If there is a change but we don't plan to fire any changed events then we need
                    //  to go and fire any that are necessary.
                    FireDataChangedEvents();
                }

                lock (_valueLock)
                {
                    return _value;
                }
            }
            set
            {
                ThrowIfDisposed();
                // The result is passed on below so only the outermost of nested updates signals
                // the dataspace.
                var signalDataspaceChanged = _dataspace.BeginUpdateValue(Name);
                // Read without the value lock, so a concurrent write could make the reported old
                // value stale.
                var oldValue = _value;
                SetValue(value);
                _dataspace.SignalDataspacePropertyChanged(Name, oldValue, value, signalDataspaceChanged);
            }
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        public void SetValue(object newValue)
        {
            ThrowIfDisposed();

            // Just assign the specified value and then call the dataspace to marshal
            // it into the native diagram.
            lock (_valueLock)
            {
                // The native write below reads this field, so it must be set before
                // WriteToNativeDiagram.
                _value = newValue;
            }

            _dataspace.WriteToNativeDiagram(_index);

            lock (_valueLock)
            {
                // Set after the native write so the next poll raises a change event even if the
                // native side reports nothing new.
                _valueChangedFromManaged = true;
            }

            // The unmanaged reader must re-read the value just written natively.
            _missedUnmanagedUpdate = true;

            // NOTE: Managed value always changes immediately so we will always need an update
            //       even if there are no observers.
            _missedManagedUpdate = false;

            // Tell the update state a write happened so the next periodic cycle sees it.
            UpdateState.OnWritten();
        }

        /// <summary>
        /// Sets the UI value.
        /// </summary>
        /// <param name="newValue">The new value.</param>
        internal void SetUIValue(object newValue)
        {
            ThrowIfDisposed();

            // Just assign the specified value 
            lock (_valueLock)
            {
                // Unlike SetValue, nothing is written natively and no flags change, so the native
                // diagram and observers are not told.
                _value = newValue;
            }
        }

        /// <summary>
        /// Gets the UI value.
        /// </summary>
        internal object GetUIValue()
        {
            ThrowIfDisposed();

            lock (_valueLock)
            {
                return _value;
            }
        }

        /// <summary>
        /// Fires change events.
        /// </summary>
        public void FireDataChangedEvents()
        {
            ThrowIfDisposed();
            // Cleared before invoking so an event raised during the handlers is not lost.
            _firePending = false;
            // Copied to a local so an unsubscribe on another thread cannot null it between check
            // and invoke.
            var temp = _propertyChangedHandler;
            if (temp != null)
            {
                try
                {
                    temp.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e)) { }
            }
        }

        internal DcoIndex Index => _index;

        #endregion Value support

        #region DataspaceItemValue support

        /// <summary>
        /// Gets the unmanaged view of this bindable data.
        /// </summary>
        /// <value>The unmanaged bindable data.</value>
        public IUnmanagedBindableData UnmanagedData => _unmanagedBindableData;

        #endregion DataspaceItemValue support

        #region Helper methods

        /// <summary>
        /// Only reflects this binding's disposal, not the dataspace's own state.
        /// </summary>
        internal bool DataspaceIsValid => !IsDisposed;

        internal NativeDataspace Dataspace => _dataspace;

        #endregion Helper methods

        #region Implementation

        private object _value;
        private readonly DcoIndex _index;
        private readonly NativeDataspace _dataspace;
        private PropertyChangedEventHandler _propertyChangedHandler;
        private readonly object _propertyChangedLock = new object();
        private bool _valueChangedFromManaged;
        private readonly object _valueLock = new object();

        private NativeUnmanagedBindableData _unmanagedBindableData;

        private bool _firePending;

        private bool _missedManagedUpdate;
        private bool _missedUnmanagedUpdate;

        #endregion Implementation

        #region Disposable

        /// <summary>
        /// Disposes of any owned objects by dropping all property changed listeners.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            lock (_propertyChangedLock)
            {
                // The dataspace listener count is not lowered for handlers dropped here.
                _propertyChangedHandler = null;
            }
        }

        #endregion Disposable
    }
}
