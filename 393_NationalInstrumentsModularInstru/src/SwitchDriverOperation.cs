namespace NationalInstruments.ModularInstruments.GaldaLor
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using NationalInstruments.ModularInstruments.GaldaLor;
    using NationalInstruments.ModularInstruments.GaldaLor.Internal;
    using NationalInstruments.Restricted;
    using Ivi.Driver;

    /// <summary>
    /// Contains properties and methods that are driver specific. 
    /// </summary>
    /// <remarks>The properties and methods in this class perform global activities that affect the entire driver.</remarks>
    public sealed class SwitchDriverOperation : SwitchSubObject, IIviDriverOperation, IDisposable, ISupportSynchronizationContext
    {
        /// <summary>
        /// Each event has two keys, one for the IIviDriverOperation event and one for the public
        /// driver event. A handler on one key never receives what is raised on the other, and
        /// IVI-side coercion or interchange-check handlers are not counted when RecordCoercions or
        /// InterchangeCheck is switched on or off.
        /// </summary>
        private static readonly object IviWarningEventKey = new object();
        private static readonly object IviInterchangeCheckWarningEventKey = new object();
        private static readonly object IviCoercionWarningEventKey = new object();

        private static readonly object WarningEventKey = new object();
        private static readonly object CoercionWarningEventKey = new object();
        private static readonly object InterchangeCheckWarningEventKey = new object();
        /// <summary>
        /// Created with the object and never reassigned. Dispose and SynchronizeCallbacks read this
        /// field directly, while every other member goes through the CallbackManager property.
        /// </summary>
        private readonly CallbackManager _callbackManager = new CallbackManager();
        private bool _disposed = false;

        /// <summary>
        /// Every add, remove and raise goes through this property, so all of them throw
        /// ObjectDisposed once the manager has been disposed.
        /// </summary>
        internal CallbackManager CallbackManager
        {
            get
            {
                if (_callbackManager.IsDisposed)
                {
                    throw ExceptionBuilderBase.ObjectDisposed(Session);
                }

                return _callbackManager;
            }
        }

        internal SwitchDriverOperation(GaldaLor session)
            : base(session)
        {
        }

        /// <summary>
        /// Counts only handlers under the driver-specific coercion key. Handlers added through the
        /// IIviDriverOperation.Coercion event are not included.
        /// </summary>
        internal bool IsCoercionEventRegistered
        {
            get
            {
                // Handlers added through CoercionWarning share this key, so they are counted here
                // and receive RaiseCoercionWarningEvent.
                return CallbackManager.GetHandlerCount(CoercionWarningEventKey) > 0;
            }
        }

        internal bool IsInterchangeCheckEventRegistered
        {
            get
            {
                return CallbackManager.GetHandlerCount(InterchangeCheckWarningEventKey) > 0;
            }
        }

        #region IIviDriverOperation Interface

        /// <summary>
        /// Specifies whether to read from and write to the cache.
        /// </summary>
        /// <remarks>
        /// The cached values are used whenever possible. When false, every property writes each setting through 
        /// to the device each time its Set method is called and always gets the values from the device when its 
        /// Get method is called.
        /// </remarks>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.Cache)]
        public bool Cache
        {
            get
            {
                // Every read and write of a driver-wide setting happens under the session lock, so
                // it cannot interleave with other session calls.
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBool(SwitchPropertyId.Cache);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBool(SwitchPropertyId.Cache, value);
                }
            }
        }

        /// <summary>
        /// The explicit IVI members only forward to the public ones, so both paths share the same
        /// lock and property store.
        /// </summary>
        bool IIviDriverOperation.Cache
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return Cache;
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                Cache = value;
            }
        }

        /// <summary>
        /// Registers a delegate to handle coercion warnings.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public event EventHandler<SwitchCoercionWarningEventArgs> CoercionWarning
        {
            add
            {
                using (Session.Utility.Lock())
                {
                    // Adding a handler here does not set RecordCoercions, unlike adding one
                    // through Coercion.
                    CallbackManager.AddEventHandler(CoercionWarningEventKey, value);
                }
            }

            remove
            {
                using (Session.Utility.Lock())
                {
                    CallbackManager.RemoveEventHandler(CoercionWarningEventKey, value);
                }
            }
        }

        event EventHandler<CoercionEventArgs> IIviDriverOperation.Coercion
        {
            [System.Security.SecuritySafeCritical]
            add
            {
                using (Session.Utility.Lock())
                {
                    // Coercion handlers registered through the IVI interface are kept apart from
                    // the driver's Coercion and CoercionWarning handlers.
                    CallbackManager.AddEventHandler(IviCoercionWarningEventKey, value);
                }
            }

            [System.Security.SecuritySafeCritical]
            remove
            {
                using (Session.Utility.Lock())
                {
                    CallbackManager.RemoveEventHandler(IviCoercionWarningEventKey, value);
                }
            }
        }

        event EventHandler<InterchangeCheckWarningEventArgs> IIviDriverOperation.InterchangeCheckWarning
        {
            [System.Security.SecuritySafeCritical]
            add
            {
                using (Session.Utility.Lock())
                {
                    CallbackManager.AddEventHandler(IviInterchangeCheckWarningEventKey, value);
                }
            }

            [System.Security.SecuritySafeCritical]
            remove
            {
                using (Session.Utility.Lock())
                {
                    CallbackManager.RemoveEventHandler(IviInterchangeCheckWarningEventKey, value);
                }
            }
        }

        /// <summary>
        /// Registers a delegate to handle warnings.
        /// </summary>
        event EventHandler<Ivi.Driver.WarningEventArgs> IIviDriverOperation.Warning
        {
            [System.Security.SecuritySafeCritical]
            add
            {
                using (Session.Utility.Lock())
                {
                    CallbackManager.AddEventHandler(IviWarningEventKey, value);
                }
            }

            [System.Security.SecuritySafeCritical]
            remove
            {
                using (Session.Utility.Lock())
                {
                    CallbackManager.RemoveEventHandler(IviWarningEventKey, value);
                }
            }
        }

        /// <summary>
        /// Returns the hardware setup.
        /// </summary>
        /// <returns>Hardware setup string for the given instrument.</returns>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.DriverSetup)]
        public string DriverSetup
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetString(SwitchPropertyId.DriverSetup);
                }
            }
        }

        string IIviDriverOperation.DriverSetup
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return DriverSetup;
            }
        }

        bool IIviDriverOperation.Simulate
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return Simulate;
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                // Through the IVI interface, Simulate can be read but never set; this setter
                // always throws. The public Simulate setter writes the property normally.
                throw SwitchExceptionBuilder.SimulationStateException();
            }
        }

        /// <summary>
        /// Specifies whether the driver simulates instrument I/O.
        /// </summary>
        /// <remarks>
        /// If 
        /// false, the instrument performs as specified in the documentation.
        /// If true, the driver performs range checking, coercion and state caching, 
        /// but does not perform instrument I/O. No instrument driver exceptions that relate to instrument I/O are returned.
        /// Note: All other driver functions return success, and the output parameters are set to 0, 0.0, an empty string, or a struct with 0 set. 
        /// Query functions return empty arrays.
        /// The default is false.
        /// </remarks>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.Simulate)]
        public bool Simulate
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBool(SwitchPropertyId.Simulate);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBool(SwitchPropertyId.Simulate, value);
                }
            }
        }

        /// <summary>
        /// Returns the instrument descriptor that the driver uses to identify and communicate with the instrument.
        /// </summary>
        /// <returns>Instrument descriptor used to communicate with the instrument.</returns>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.IoResourceDescriptor)]
        public string IOResourceDescriptor
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetString(SwitchPropertyId.IoResourceDescriptor);
                }
            }
        }

        string IIviDriverOperation.IOResourceDescriptor
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return IOResourceDescriptor;
            }
        }

        [System.Security.SecuritySafeCritical]
        void IIviDriverOperation.InvalidateAllAttributes()
        {
            InvalidateAllAttributes();
        }

        /// <summary>
        /// Returns the logical name that identifies the instrument.
        /// </summary>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.LogicalName)]
        public string LogicalName
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetString(SwitchPropertyId.LogicalName);
                }
            }
        }

        string IIviDriverOperation.LogicalName
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return LogicalName;
            }
        }

        bool IIviDriverOperation.QueryInstrumentStatus
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return QueryInstrumentStatus;
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                QueryInstrumentStatus = value;
            }
        }

        bool IIviDriverOperation.RangeCheck
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return RangeCheck;
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                RangeCheck = value;
            }
        }

        /// <summary>
        /// Specifies whether to query the instrument status after each operation.
        /// </summary>
        /// <remarks>
        /// True corresponds to GALDALOR_QUERY_INSTRUMENT_STATUS_TRUE. False corresponds to GALDALOR_QUERY_INSTRUMENT_STATUS_FALSE. 
        /// </remarks>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.QueryInstrumentStatus)]
        public bool QueryInstrumentStatus
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBool(SwitchPropertyId.QueryInstrumentStatus);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBool(SwitchPropertyId.QueryInstrumentStatus, value);
                }
            }
        }

        /// <summary>
        /// Specifies whether to validate if properties that can be configured, 
        /// are within range.
        /// </summary>
        /// <remarks>
        /// The driver validates the state of the cached property values. If the device is out of range, the 
        /// driver coerces it to the nearest legal settings based on its capabilities. 
        /// If RangeCheck is set to True, the driver does not coerce values, but instead returns an error.
        /// </remarks>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.RangeCheck)]
        public bool RangeCheck
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBool(SwitchPropertyId.RangeCheck);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBool(SwitchPropertyId.RangeCheck, value);
                }
            }
        }

        [System.Security.SecuritySafeCritical]
        void IIviDriverOperation.ResetInterchangeCheck()
        {
            ResetInterchangeCheck();
        }

        #endregion

        /// <summary>If Cache is set to true, this method causes the cache to become invalid.</summary>
        public void InvalidateAllAttributes()
        {
            using (Session.Utility.Lock())
            {
                // The caller's Cache setting is not checked here; the call is always forwarded to
                // Impl.
                Session.Impl.InvalidateAllAttributes();
            }
        }

        /// <summary>
        /// Specifies whether to perform interchangeability checking.
        /// </summary>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.InterchangeCheck)]
        public bool InterchangeCheck
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBool(SwitchPropertyId.InterchangeCheck);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    // The property store is written first. If SetBool throws,
                    // Impl.InterchangeCheckPropertyEnabled keeps its previous value, so the two
                    // stay in step.
                    Session.Properties.SetBool(SwitchPropertyId.InterchangeCheck, value);
                    Session.Impl.InterchangeCheckPropertyEnabled = value;
                }
            }
        }

        /// <summary>
        /// Specifies whether to record value coercions.
        /// </summary>
        [SwitchCAttributeIdentity((int)SwitchPropertyId.RecordCoercions)]
        public bool RecordCoercions
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBool(SwitchPropertyId.RecordCoercions);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBool(SwitchPropertyId.RecordCoercions, value);
                    // Same order as InterchangeCheck: store first, then the Impl flag, both under
                    // one lock.
                    Session.Impl.RecordCoercionsPropertyEnabled = value;
                }
            }
        }

        /// <summary>
        /// Registers a delegate to handle user-defined warnings.
        /// </summary>
        public event EventHandler<SwitchWarningEventArgs> Warning
        {
            add
            {
                using (Session.Utility.Lock())
                {
                    CallbackManager.AddEventHandler(WarningEventKey, value);
                }
            }

            remove
            {
                using (Session.Utility.Lock())
                {
                    CallbackManager.RemoveEventHandler(WarningEventKey, value);
                }
            }
        }

        /// <summary>
        /// Registers a delegate to handle coercion warnings. 
        /// </summary>
        /// <remarks>
        /// Registering the first handler enables RecordCoercions; removing the last handler disables it.
        /// </remarks>
        public event EventHandler<SwitchCoercionWarningEventArgs> Coercion
        {
            add
            {
                using (Session.Utility.Lock())
                {
                    // Checked before the add, so RecordCoercions is written only when the handler
                    // count goes from zero to one. The setter takes the same lock again, so this
                    // relies on that lock being re-entrant.
                    if (!IsCoercionEventRegistered)
                    {
                        RecordCoercions = true;
                    }

                    CallbackManager.AddEventHandler(CoercionWarningEventKey, value);
                }
            }

            remove
            {
                using (Session.Utility.Lock())
                {
                    // Removing before checking means RecordCoercions turns off exactly when the
                    // last handler leaves. Removing a handler that was never added, with none
                    // registered, still writes false.
                    CallbackManager.RemoveEventHandler(CoercionWarningEventKey, value);
                    if (!IsCoercionEventRegistered)
                    {
                        RecordCoercions = false;
                    }
                }
            }
        }

        /// <summary>
        /// Registers a delegate to handle interchange check warnings.
        /// </summary>
        /// <remarks>
        /// Registering the first handler enables InterchangeCheck; removing the last handler disables it.
        /// </remarks>
        public event EventHandler<SwitchInterchangeCheckWarningEventArgs> InterchangeCheckWarning
        {
            add
            {
                using (Session.Utility.Lock())
                {
                    // Written only on the zero-to-one transition, under the same re-entrant lock
                    // rule as the Coercion event.
                    if (!IsInterchangeCheckEventRegistered)
                    {
                        InterchangeCheck = true;
                    }

                    CallbackManager.AddEventHandler(InterchangeCheckWarningEventKey, value);
                }
            }

            remove
            {
                using (Session.Utility.Lock())
                {
                    CallbackManager.RemoveEventHandler(InterchangeCheckWarningEventKey, value);

                    // Checked after the removal so that InterchangeCheck is cleared only once no
                    // driver-side handler remains.
                    if (!IsInterchangeCheckEventRegistered)
                    {
                        InterchangeCheck = false;
                    }
                }
            }
        }

        /// <summary>
        /// Resets the interchangeability check.
        /// </summary>
        /// <remarks>
        /// Sets the result of the interchangeability check to false.
        /// </remarks>
        public void ResetInterchangeCheck()
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.ResetInterchangeCheck();
            }
        }

        /// <summary>
        /// The raise methods do not take the session lock. Each one reaches only handlers on its
        /// own key, so the caller raises the driver and IVI variants separately.
        /// </summary>
        internal void RaiseSpecificDriverWarningEvent(SwitchWarning warning)
        {          
            SwitchWarningEventArgs args = new SwitchWarningEventArgs(warning);
            CallbackManager.RaiseEvent(WarningEventKey, Session, args);
        }

        internal void RaiseIIviDriverOperationWarningEvent(SwitchWarning warning)
        {
            // Only Code and Message are carried over into the IVI arguments.
            Ivi.Driver.WarningEventArgs args = new Ivi.Driver.WarningEventArgs(warning.Code, warning.Message);
            CallbackManager.RaiseEvent(IviWarningEventKey, Session, args);
        }

        internal void RaiseInterchangeCheckWarningEvent(string interchangeCheckWarning)
        {
            var args = new SwitchInterchangeCheckWarningEventArgs(interchangeCheckWarning);
            // Goes to handlers added through InterchangeCheckWarning, the same ones whose count
            // drives InterchangeCheck.
            CallbackManager.RaiseEvent(InterchangeCheckWarningEventKey, Session, args);
        }

        internal void RaiseIIviInterChangeCheckWarning(string interchageCheckWarning)
        {
            var args = new Ivi.Driver.InterchangeCheckWarningEventArgs(interchageCheckWarning);
            CallbackManager.RaiseEvent(IviInterchangeCheckWarningEventKey, Session, args);
        }

        internal void RaiseCoercionWarningEvent(string coercionWarning)
        {
            var args = new SwitchCoercionWarningEventArgs(coercionWarning);
            // Reaches handlers added through both Coercion and CoercionWarning, since they share
            // this key.
            CallbackManager.RaiseEvent(CoercionWarningEventKey, Session, args);
        }

        internal void RaiseIIviCoercionWarningEvent(string coercionWarning)
        {
            var args = new Ivi.Driver.CoercionEventArgs(coercionWarning);
            CallbackManager.RaiseEvent(IviCoercionWarningEventKey, Session, args);
        }

        #region IDisposable Members
        
        /// <summary>
        /// Disposes of resources.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        public void Dispose()
        {
            // Dispose(true) releases the callback manager. Later calls do nothing because of the
            // _disposed flag.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // See Dispose pattern at http://msdn.microsoft.com/en-us/library/b1yfkh5e(v=VS.100).aspx
            if (!_disposed)
            {
                if (disposing)
                {
                    if (_callbackManager != null)
                    {
                        _callbackManager.Dispose();
                    }
                }

                // Set after the release, so a second Dispose skips the release entirely.
                _disposed = true;
            }
        }
        #endregion

        #region ISupportSynchronizationContext members
        /// <summary>
        /// Specifies whether to synchronize event callbacks with the user interface.
        /// </summary>
        public bool SynchronizeCallbacks
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                // Synchronize with Session Lock in case Dispose is called while accessing session.
                lock (Session.SwitchLock)
                {
                    return _callbackManager.SynchronizeCallbacks;
                }
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                // Synchronize with Session Lock in case Dispose is called while accessing session.
                lock (Session.SwitchLock)
                {
                    _callbackManager.SynchronizeCallbacks = value;
                }
            }
        }
        #endregion
    }
}
