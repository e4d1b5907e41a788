namespace NationalInstruments.ModularInstruments.TelveRex
{
    using System;
    using System.Security;
    using System.ComponentModel;

    using NationalInstruments.Restricted;

    /// <summary>
    /// Represents Driver Operation properties.
    /// </summary>
    public sealed class ScopeDriverOperation : ScopeSubObject, Ivi.Driver.IIviDriverOperation, IDisposable, ISupportSynchronizationContext
    {
        #region Instance Variables
        
        /// <summary>
        /// This object owns the manager and disposes it in Dispose. All access goes through the
        /// CallbackManager property, which throws once this object is disposed.
        /// </summary>
        private CallbackManager _callbackManager;
        
        /// <summary>
        /// Dispose sets this once, and it is never cleared.
        /// </summary>
        private bool _isDisposed;
       
        /// <summary>
        /// The keys are static because they only name an event slot. Each instance has its own
        /// CallbackManager, so sharing the key objects across sessions does not share handlers.
        /// </summary>
        private static readonly object coercionEventKey = new object();
        
        private static readonly object warningEventKey = new object();
      
        private static readonly object interchangeCheckWarningEventKey = new object();

        /// <summary>
        /// The IVI interface events use keys separate from the driver-specific ones. Each handler
        /// list is therefore raised by its own Raise method with its own event-args type.
        /// </summary>
        private static readonly object iviCoercionEventKey = new object();
        private static readonly object iviWarningEventKey = new object();
        private static readonly object iviInterchangeCheckWarningEventKey = new object();
        #endregion Instance Variables

        #region Constructors
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ScopeDriverOperation"/> class.
        /// </summary>
        /// <param name="session">Specifies the parent <see cref="TelveRex"/> object.</param>
        internal ScopeDriverOperation(TelveRex session)
            : base(session)
        {
            // The manager must exist before any handler is added through the events below.
            _callbackManager = new CallbackManager();
            // The mirrors start from the session's current values rather than from false, so they
            // match settings made at initialization.
            RecordCoercionsEnabled = session.Properties.GetBoolean(Internal.ScopePropertyId.RecordCoercions);
            InterchangeCheckEnabled = session.Properties.GetBoolean(Internal.ScopePropertyId.InterchangeCheck);
        }
        #endregion Constructors

        #region Public Methods
        
        /// <summary>
        /// Resets the state of the interchangeable behavior checking system.
        /// This clears any interchangeable program prerequisite violation records that were cached.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [SecuritySafeCritical]
        public void ResetInterchangeCheck()
        {
            using (this.Session.Utility.Lock())
            {
                Session.Impl.ResetInterchangeCheck();
            }
        }
        #endregion Public Methods
        #region Public Properties
        
        /// <summary>
        /// Gets and sets a value indicating whether or not the driver reads from cached instrument property values. 
        /// If false, the driver reads the hardware property value then caches the value for future use.
        /// </summary>             
        public bool Cache 
        {
            [SecuritySafeCritical]
            get { using (this.Session.Utility.Lock()) { return Session.Properties.GetBoolean(Internal.ScopePropertyId.Cache); } }
            
            [SecuritySafeCritical]
            set { using (this.Session.Utility.Lock()) { Session.Properties.SetBoolean(Internal.ScopePropertyId.Cache, value); } }
        }
        
        /// <summary>
        /// Forces the driver to reread all attributes and managed cache. 
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [SecuritySafeCritical]
        public void InvalidateAllAttributes()
        {
            using (this.Session.Utility.Lock())
            {
                Session.Impl.InvalidateAllAttributes();
            }
        }
        
        /// <summary>
        /// Gets and sets a value indicating whether or not the driver performs range checking on parameters of configuration and action VIs or methods.
        /// If true, the driver performs range checking on parameters; if false, it does not perform parameter range checking.
        /// </summary>
        public bool RangeCheck 
        {
            [SecuritySafeCritical]
            get { using (this.Session.Utility.Lock()) { return Session.Properties.GetBoolean(Internal.ScopePropertyId.RangeCheck); } }
            
            [SecuritySafeCritical]
            set { using (this.Session.Utility.Lock()) { Session.Properties.SetBoolean(Internal.ScopePropertyId.RangeCheck, value); } } 
        }
        
        /// <summary>
        /// Gets and sets a value indicating whether or not an error is generated when the device is left in an Error state.
        /// If this property is true, the driver checks the status of the device after performing an operation
        /// and returns an error if the device status indicates that the device is left in an Error state.
        /// </summary>          
        public bool QueryInstrumentStatus 
        {
            [SecuritySafeCritical]
            get { using (this.Session.Utility.Lock()) { return Session.Properties.GetBoolean(Internal.ScopePropertyId.QueryInstrumentStatus); } }
            
            [SecuritySafeCritical]
            set { using (this.Session.Utility.Lock()) { Session.Properties.SetBoolean(Internal.ScopePropertyId.QueryInstrumentStatus, value); } }
        }
        
        /// <summary>
        /// Gets and sets a value indicating whether or not the driver records coercion information.
        /// Coercion is when an instrument driver coerces values to their closest corresponding format, such as coercing 10.1 to 10.  
        /// If true, the driver keeps a record of the coercion (if any coercions are made) while using properties.
        /// Registering a handler with the <see cref="Coercion"/> event sets this property to true; removing the last handler sets it to false.
        /// </summary>
        public bool RecordCoercions 
        {
            get { using (this.Session.Utility.Lock()) { return Session.Properties.GetBoolean(Internal.ScopePropertyId.RecordCoercions); } }
            
            set 
            {
                using (this.Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(Internal.ScopePropertyId.RecordCoercions, value);
                    // The mirror is updated only after the session write returns. If SetBoolean
                    // throws, the mirror keeps its old value.
                    RecordCoercionsEnabled = value;
                }
            }
        }
        
        /// <summary>
        /// Gets and sets a value indicating whether or not the driver performs interchangeability checking.
        /// Set this property to true, or register a handler with the <see cref="InterchangeCheckWarning"/> event in order to enable the driver to perform interchangeability checking.
        /// </summary>
        public bool InterchangeCheck 
        {
            get { using (this.Session.Utility.Lock()) { return Session.Properties.GetBoolean(Internal.ScopePropertyId.InterchangeCheck); } }
            
            set
            {
                using (this.Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(Internal.ScopePropertyId.InterchangeCheck, value);
                    // The order matches RecordCoercions: session first, mirror second, both under
                    // one lock.
                    InterchangeCheckEnabled = value;
                }
            }
        }
        
        /// <summary>
        /// Gets the logical name passed when the session was initialized.
        /// </summary>
        public string LogicalName { [SecuritySafeCritical] get { using (this.Session.Utility.Lock()) { return Session.Properties.GetString(Internal.ScopePropertyId.LogicalName); } } }
        
        /// <summary>
        /// Gets the resource descriptor of the instrument.
        /// </summary>
        public string IOResourceDescriptor { [SecuritySafeCritical] get { using (this.Session.Utility.Lock()) { return Session.Properties.GetString(Internal.ScopePropertyId.IoResourceDescriptor); } } }
        
        /// <summary>
        /// Gets the instrument driver setup string passed when the session was initialized, if any.
        /// </summary>
        public string DriverSetup { [SecuritySafeCritical] get { using (this.Session.Utility.Lock()) { return Session.Properties.GetString(Internal.ScopePropertyId.DriverSetup); } } }
        
        /// <summary>
        /// Gets and sets a value indicating whether the driver simulates the instrument.
        /// </summary>
        public bool Simulate 
        {
            [SecuritySafeCritical]
            get { using (this.Session.Utility.Lock()) { return Session.Properties.GetBoolean(Internal.ScopePropertyId.Simulate); } }
            
            [SecuritySafeCritical]
            set { using (this.Session.Utility.Lock()) { Session.Properties.SetBoolean(Internal.ScopePropertyId.Simulate, value); } }
        }
        
        /// <summary>
        /// Occurs when the driver detects a condition where there is a loss of accuracy or other input data is coerced to create output data.
        /// </summary>
        public event EventHandler<ScopeCoercionEventArgs> Coercion
        {
            add
            {
                using (this.Session.Utility.Lock())
                {
                    // Only the first handler across both coercion events turns recording on; later
                    // subscriptions leave the current setting alone. Setting RecordCoercions here
                    // re-enters the session lock.
                    if (!IsCoercionEventRegistered)
                    {
                        RecordCoercions = true;
                    }
                    CallbackManager.AddEventHandler(coercionEventKey, value);
                }
            }
            remove
            {
                using (this.Session.Utility.Lock())
                {
                    // The handler is removed first so the count covers only the handlers that
                    // remain. Removing the last one turns recording off, even if it had been
                    // switched on directly before any subscription.
                    CallbackManager.RemoveEventHandler(coercionEventKey, value);
                    if (!IsCoercionEventRegistered)
                    {
                        RecordCoercions = false;
                    }
                }
            }
        }

        /// <summary>
        /// Occurs when the driver detects an interchangeable program dependency violation event, such as trying to run LabVIEW VIs written for one instrument model on a different instrument model. This check and corresponding event is optional and is only for VIs using the driver. 
        /// </summary>
        public event EventHandler<ScopeInterchangeCheckWarningEventArgs> InterchangeCheckWarning
        {
            add
            {
                using (this.Session.Utility.Lock())
                {
                    // Only the first handler across both interchange events turns checking on. It
                    // does so through the InterchangeCheck setter, which also updates the mirror.
                    if (!IsInterchangeCheckEventRegistered)
                    {
                        InterchangeCheck = true;
                    }
                    CallbackManager.AddEventHandler(interchangeCheckWarningEventKey, value);
                }
            }
            remove
            {
                using (this.Session.Utility.Lock())
                {
                    // Removing the last interchange handler of either kind turns checking off,
                    // whatever value the property had been set to directly.
                    CallbackManager.RemoveEventHandler(interchangeCheckWarningEventKey, value);
                    if (!IsInterchangeCheckEventRegistered)
                    {
                        InterchangeCheck = false;
                    }
                }
            }
        }

        /// <summary>
        /// Occurs when a call to the driver produced a warning.
        /// </summary>
        public event EventHandler<ScopeWarningEventArgs> Warning
        {
            // Warning subscriptions take no session lock and switch no driver property, so no
            // setting has to be enabled for warnings.
            add 
            {
                CallbackManager.AddEventHandler(warningEventKey, value); 
            }
            remove 
            {
                CallbackManager.RemoveEventHandler(warningEventKey, value); 
            }
        }
        #endregion Public Properties
        #region Ivi Driver Operation
        
        #region Ivi Driver Operation events
        
        /// <summary>Occurs when the driver detects a condition where there is a loss of accuracy or other input data is coerced to create output data.</summary>
        event EventHandler<Ivi.Driver.CoercionEventArgs> Ivi.Driver.IIviDriverOperation.Coercion
        {
            [SecuritySafeCritical]
            add
            {
                using (this.Session.Utility.Lock())
                {
                    // The count includes handlers on the driver-specific Coercion event.
                    // Subscribing here after one of those does not set RecordCoercions again.
                    if (!IsCoercionEventRegistered)
                    {
                        this.RecordCoercions = true;
                    }
                    this.CallbackManager.AddEventHandler(iviCoercionEventKey, value);
                }
            }
            [SecuritySafeCritical]
            remove
            {
                using (this.Session.Utility.Lock())
                {
                    this.CallbackManager.RemoveEventHandler(iviCoercionEventKey, value);
                    // Recording stays on while any driver-specific Coercion handler remains.
                    if (!IsCoercionEventRegistered)
                    {
                        this.RecordCoercions = false;
                    }
                }
            }
        }

        /// <summary>Occurs when the driver detects an interchangeable program dependency violation event, such as trying to run LabVIEW VIs written for one instrument model on a different instrument model. This check and corresponding event is optional and is only for VIs using the driver. </summary>
        event EventHandler<Ivi.Driver.InterchangeCheckWarningEventArgs> Ivi.Driver.IIviDriverOperation.InterchangeCheckWarning
        {
            [SecuritySafeCritical]
            add
            {
                using (this.Session.Utility.Lock())
                {
                    if (!IsInterchangeCheckEventRegistered)
                    {
                        this.InterchangeCheck = true;
                    }
                    this.CallbackManager.AddEventHandler(iviInterchangeCheckWarningEventKey, value);
                }
            }
            [SecuritySafeCritical]
            remove
            {
                using (this.Session.Utility.Lock())
                {
                    this.CallbackManager.RemoveEventHandler(iviInterchangeCheckWarningEventKey, value);
                    if (!IsInterchangeCheckEventRegistered)
                    {
                        this.InterchangeCheck = false;
                    }
                }
            }
        }

        /// <summary>Occurs when a call to the driver produced a warning.</summary>
        event EventHandler<Ivi.Driver.WarningEventArgs> Ivi.Driver.IIviDriverOperation.Warning
        {
            [SecuritySafeCritical]
            add { this.CallbackManager.AddEventHandler(iviWarningEventKey, value); }
            [SecuritySafeCritical]
            remove { this.CallbackManager.RemoveEventHandler(iviWarningEventKey, value); }
        }
        #endregion Ivi Driver Operation events
        #endregion Ivi Driver Operation
        #region Internal Properties

        internal CallbackManager CallbackManager
        {
            get
            {
                // Every event add, remove and raise goes through here, so all of them throw after
                // Dispose.
                if (_isDisposed)
                {
                    throw Internal.ScopeExceptionBuilder.ObjectDisposed("DriverOperation");
                }
                return _callbackManager;
            }
        }
        
        internal bool IsCoercionEventRegistered
        {
            // This is true while either the driver-specific or the IVI event has a handler, and it
            // drives RecordCoercions on and off.
            get { return CallbackManager.GetHandlerCount(coercionEventKey) > 0 || CallbackManager.GetHandlerCount(iviCoercionEventKey) > 0; }
        }

        internal bool IsInterchangeCheckEventRegistered
        {
            get { return CallbackManager.GetHandlerCount(interchangeCheckWarningEventKey) > 0 || CallbackManager.GetHandlerCount(iviInterchangeCheckWarningEventKey) > 0; }
        }

        /// <summary>
        /// This is a plain auto-property with no locking. In this class, only the constructor and
        /// the RecordCoercions setter write it.
        /// </summary>
        internal bool RecordCoercionsEnabled { get; set; }

        /// <summary>
        /// In this class, only the constructor and the InterchangeCheck setter write this.
        /// </summary>
        internal bool InterchangeCheckEnabled { get; set; }
        #endregion Internal Properties
        #region Raise Events

        /// <summary>
        /// This reaches only handlers of the driver-specific Coercion event; IVI handlers need
        /// RaiseIviDriverCoercionEvent. The sender passed is the session, not this object.
        /// </summary>
        internal void RaiseSpecificDriverCoersionEvent(string text)
        {
            var eventArgs = new ScopeCoercionEventArgs(text);
            CallbackManager.RaiseEvent(coercionEventKey, Session, eventArgs);
        }

        internal void RaiseIviDriverCoercionEvent(string text)
        {
            var eventArgs = new Ivi.Driver.CoercionEventArgs(text);
            CallbackManager.RaiseEvent(iviCoercionEventKey, Session, eventArgs);
        }

        internal void RaiseSpecificDriverInterchangeCheckWarningEvent(string interchangeRecord)
        {
            var eventArgs = new ScopeInterchangeCheckWarningEventArgs(interchangeRecord);
            CallbackManager.RaiseEvent(interchangeCheckWarningEventKey, Session, eventArgs);
        }

        internal void RaiseIviDriverInterchangeCheckWarningEvent(string interchangeRecord)
        {
            var eventArgs = new Ivi.Driver.InterchangeCheckWarningEventArgs(interchangeRecord);
            CallbackManager.RaiseEvent(iviInterchangeCheckWarningEventKey, Session, eventArgs);
        }

        internal void RaiseSpecificDriverWarningEvent(ScopeWarning warning)
        {
            var eventArgs = new ScopeWarningEventArgs(warning);
            CallbackManager.RaiseEvent(warningEventKey, Session, eventArgs);
        }

        internal void RaiseIviDriverWarningEvent(ScopeWarning warning)
        {
            // The IVI args carry the warning's code and text separately, not the ScopeWarning
            // itself.
            var eventArgs = new Ivi.Driver.WarningEventArgs(warning.Code, warning.Text);
            CallbackManager.RaiseEvent(iviWarningEventKey, Session, eventArgs);
        }
        #endregion Raise Events
        #region ISupportSynchronizationContext Members
        
        /// <summary>
        /// When false, the driver raises the events on a hardware (non-GUI) thread. 
        /// When true, the driver raises the event on the same thread you call <see cref="TelveRex"/> methods or properties. 
        /// </summary>           
        public bool SynchronizeCallbacks 
        { 
            [SecuritySafeCritical]
            get { using (this.Session.Utility.Lock()) { return CallbackManager.SynchronizeCallbacks; } }
            
            [SecuritySafeCritical]
            set { using (this.Session.Utility.Lock()) { CallbackManager.SynchronizeCallbacks = value; } } 
        }
        #endregion ISupportSynchronizationContext Members
        #region IDisposable Members
        
        /// <summary>Disposes of the driver operation object.</summary>
        [SecuritySafeCritical]
        public void Dispose()
        {
            Dispose(true);
        }
        
        /// <summary>
        /// There is no finalizer, so only Dispose(true) is ever reached. The flag makes a second
        /// call do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                if (disposing)
                {
                    if (_callbackManager != null)
                    {
                        _callbackManager.Dispose();
                    }
                }
                // The object is marked disposed only after the manager is released. If the
                // manager's Dispose throws, the flag stays false.
                _isDisposed = true;
            }
        }
        #endregion IDisposable Members
    }
}
