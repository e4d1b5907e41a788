using System;
using System.Linq;
using System.Text;

using NationalInstruments.Restricted;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;
using Ivi.Driver;
using System.Security.Permissions;
using System.Security;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Represents the instrument driver operation as a sub object containing methods of the NI-DCPower instrument
    /// driver operation class.
    /// </summary>
    public sealed class DCPowerDriverOperation : DCPowerSubObject, IIviDriverOperation, IDisposable
    {
        /// <summary>
        /// Builds the instrument driver operation sub object that belongs to the NI-DCPower instrument driver
        /// object.
        /// </summary>
        /// <param name="session">Represents an instance of an NI-DCPower instrument driver session.</param>
        internal DCPowerDriverOperation(ZalvaRen session)
            : base(session)
        {
            // The callback manager is created before anything else because every event accessor
            // and every Raise method reaches it through CallbackManager.
            _callbackManager = new CallbackManager();

            // RecordCoercionsEnabled and InterchangeCheckEnabled start from the session's current
            // values, so they reflect the session settings even before any setter or event
            // accessor runs.
            RecordCoercionsEnabled = Session.Properties.GetBoolean(
                DCPowerPropertyId.RecordCoercions,
                String.Empty);

            InterchangeCheckEnabled = Session.Properties.GetBoolean(
                DCPowerPropertyId.InterchangeCheck,
                String.Empty);
        }

        #region Interchangeability

        /// <summary>
        /// Clears the list of current interchangeability warnings and causes the instrument to re-verify its configuration using ConfigureVoltageLevel, ConfigureCurrentLimit, ConfigureCurrentLevel, ConfigureVoltageLimit, and ConfigureOutputFunction.
        /// </summary>
        public void ResetInterchangeCheck()
        {
            // Public members take the session lock for the whole underlying call, so calls from
            // other threads on this session cannot interleave with it.
            using (Session.Utility.Lock())
            {
                Session.Impl.ResetInterchangeCheck();
            }
        }

        #endregion

        #region General

        /// <summary>
        /// Enables and disables optimization of properties within a driver session that are set redundantly.
        /// </summary>
        /// <remarks>
        /// When you set this property to <b>BoolTrue</b>, the instrument driver caches property values within the driver session. If you re-set a property to the same value, the property remains unchanged.
        /// </remarks>
        public bool Cache
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBoolean(
                        DCPowerPropertyId.Cache,
                        String.Empty);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(
                        DCPowerPropertyId.Cache,
                        value);
                }
            }
        }
        
        /// <summary>
        /// Invalidates the cached value of driver properties for the session.
        /// </summary>
        /// <remarks>
        /// Invalidates the cached values of driver properties. The next time you get or set a driver property, the instrument driver retrieves the updated value from the device.
        /// </remarks>
        public void InvalidateAllAttributes()
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.InvalidateAllAttributes();
            }
        }

        /// <summary>
        /// Enables or disables run-time range checking.
        /// </summary>
        /// <remarks>
        /// When you set this property to <b>BoolTrue</b>, the instrument driver coerces out-of-range values to the closest valid value. When you set this property to <b>BoolFalse</b>, the driver returns DCPowerErrorCode.ParameterOutOfRange for out-of-range values.
        /// </remarks>
        public bool RangeCheck
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBoolean(
                        DCPowerPropertyId.RangeCheck,
                        String.Empty);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(
                        DCPowerPropertyId.RangeCheck,
                        value);
                }
            }
        }

        /// <summary>
        /// Enables or disables querying instrument status after each operation.
        /// </summary>
        /// <remarks>
        /// When you set this property to <b>BoolTrue</b>, the instrument driver checks the instrument status at the end of each call. The driver parses any errors returned by the instrument and then calls DCPower.ErrorInfo.GetError to populate its error cache. When you set this property to <b>BoolFalse</b>, the driver skips the instrument status check for faster execution. Error information is still available via DCPower.ErrorInfo.GetError.
        /// </remarks>
        public bool QueryInstrumentStatus
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBoolean(
                        DCPowerPropertyId.QueryInstrumentStatus,
                        String.Empty);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(
                        DCPowerPropertyId.QueryInstrumentStatus,
                        value);
                }
            }
        }

        /// <summary>
        /// Enables or disables logging of coercion records.
        /// </summary>
        /// <remarks>
        /// When you set this property to <b>BoolTrue</b>, DCPower.Impl stores each coercion that it performs within an internal list that DCPower.Driver.GetNextCoercionRecord subsequently retrieves. If you leave this property at its default value of <b>BoolFalse</b>, no coercion recording is performed. This property works in tandem with DCPower.SpecificDriverOperation.Coercion.
        /// </remarks>
        public bool RecordCoercions
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBoolean(
                        DCPowerPropertyId.RecordCoercions,
                        String.Empty);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(
                        DCPowerPropertyId.RecordCoercions,
                        value);

                    // The mirror is updated only after SetBoolean returns, so a failed set leaves
                    // RecordCoercionsEnabled at its previous value.
                    RecordCoercionsEnabled = value;
                }
            }
        }

        /// <summary>
        /// Enables or disables checking the interchangeability status of the driver in the state cache.
        /// </summary>
        /// <remarks>
        /// When you set this property to <b>BoolTrue</b>, the instrument driver checks the interchangeability status of the driver in the state cache and raises the DCPower.SpecificDriverOperation.InterchangeCheckWarning event when the driver is no longer interchangeable. Any changes in configuration using the configure methods are checked for interchangeability. Commands that use default or currently configured values are not checked for interchangeability. When you set this property to <b>BoolFalse</b>, the driver performs no interchangeability checking.
        /// </remarks>
        public bool InterchangeCheck
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBoolean(
                        DCPowerPropertyId.InterchangeCheck,
                        String.Empty);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(
                        DCPowerPropertyId.InterchangeCheck,
                        value);

                    // As with RecordCoercions, InterchangeCheckEnabled changes only after the
                    // session property was written without an exception.
                    InterchangeCheckEnabled = value;
                }
            }
        }

        #endregion

        #region Read-only Properties

        /// <summary>
        /// Indicates the configured value of the DriverOperation.LogicalName property that was passed into the Initialize or InitWithOptions method.
        /// </summary>
        /// <remarks>
        /// This read-only property returns a string containing the value of the DCPower.DriverOperation.LogicalName property that was passed into the DCPower.Init or DCPower.InitWithOptions method. If the user does not wish to use DCPower.DriverOperation.LogicalName, he or she does not need to pass the accessor string.
        /// </remarks>
        public string LogicalName
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetString(
                        DCPowerPropertyId.LogicalName,
                        String.Empty);
                }
            }
        }

        /// <summary>
        /// Indicates the resource descriptor passed to the driver in DriverOperation.Initialize or DriverOperation.InitWithOptions.
        /// </summary>
        /// <remarks>
        /// This read-only property returns the resource descriptor the interchangeable driver uses to identify the physical instrument.
        /// </remarks>
        public string IOResourceDescriptor
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetString(
                        DCPowerPropertyId.IoResourceDescriptor,
                        String.Empty);
                }
            }
        }

        /// <summary>
        /// This read-only property returns the DriverSetup string that the user specified in the DriverOperation.Initialize or DriverOperation.InitWithOptions method.
        /// </summary>
        /// <remarks>
        /// Reserved for future use; not currently supported.
        /// </remarks>
        public string DriverSetup
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetString(
                        DCPowerPropertyId.DriverSetup,
                        String.Empty);
                }
            }
        }

        /// <summary>
        /// Specifies whether to simulate NI-DCPower I/O operations.
        /// </summary>
        public bool Simulate
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBoolean(
                        DCPowerPropertyId.Simulate,
                        String.Empty);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(
                        DCPowerPropertyId.Simulate,
                        value);
                }
            }
        }

        #endregion

        #region general events

        /// <summary>
        /// Occurs when a value that you specify is coerced to a valid value.
        /// </summary>
        /// <remarks>
        /// The instrument hardware uses quantized setting values. For example, if you specify a voltage level and set DCPower.DriverOperation.RangeCheck to <b>BoolTrue</b>, the instrument driver coerces the voltage value to a valid voltage supported by the instrument. This optional event notifies you of such coercions. Use of this event can prevent serious, difficult-to-find problems in your test programs.
        /// </remarks>
        public event EventHandler<DCPowerCoercionEventArgs> Coercion
        {
            add
            {
                using (Session.Utility.Lock())
                {
                    // The check must come before AddEventHandler. After the add the count is
                    // already nonzero, so recording is switched on only for the first handler
                    // across both the IVI and the DCPower coercion events.
                    if (!IsCoercionEventRegistered)
                    {
                        RecordCoercions = true;
                    }

                    CallbackManager.AddEventHandler(DCPowerCoercionEventKey, value);
                }
            }
            remove
            {
                using (Session.Utility.Lock())
                {
                    // The handler is removed before counting, so recording stops only when the
                    // last coercion handler on either interface goes away. When none remain, this
                    // also clears a RecordCoercions value that was set to true directly.
                    CallbackManager.RemoveEventHandler(DCPowerCoercionEventKey, value);

                    if (!IsCoercionEventRegistered)
                    {
                        RecordCoercions = false;
                    }
                }
            }
        }

        /// <summary>
        /// Occurs when your task addresses an instrument that is not interchangeable.
        /// </summary>
        /// <remarks>
        /// When InterchangeCheck is enabled, the InterchangeCheckWarning event generates when configuring a channel to avoid configuration warnings. To disable these duplicate warnings, reset the event before configuring a channel.
        /// </remarks>
        public event EventHandler<DCPowerInterchangeCheckWarningEventArgs> InterchangeCheckWarning
        {
            add
            {
                using (Session.Utility.Lock())
                {
                    // The check runs before the add, so checking is switched on only when the
                    // first InterchangeCheckWarning handler arrives on either interface.
                    if (!IsInterchangeCheckEventRegistered)
                    {
                        InterchangeCheck = true;
                    }

                    CallbackManager.AddEventHandler(DCPowerInterchangeCheckWarningEventKey, value);
                }
            }
            remove
            {
                using (Session.Utility.Lock())
                {
                    // When no handlers remain on either interface after the removal,
                    // InterchangeCheck is turned off, even if it was enabled directly.
                    CallbackManager.RemoveEventHandler(DCPowerInterchangeCheckWarningEventKey, value);

                    if (!IsInterchangeCheckEventRegistered)
                    {
                        InterchangeCheck = false;
                    }
                }
            }
        }

        /// <summary>
        /// Occurs when the NI-DCPower method returns a warning.
        /// </summary>
        /// <remarks>
        /// Register for this event if you want to be notified when the NI-DCPower method returns a warning.
        /// </remarks>
        public event EventHandler<DCPowerWarningEventArgs> Warning
        {
            // Unlike Coercion and InterchangeCheckWarning, registering Warning handlers changes no
            // session property. The handlers are only stored in the callback manager.
            add
            {
                CallbackManager.AddEventHandler(DCPowerWarningEventKey, value);
            }
            remove
            {
                CallbackManager.RemoveEventHandler(DCPowerWarningEventKey, value);
            }
        }

        #endregion


        private bool _isDisposed;
        /// <summary>
        /// Each interface has its own keys, so IVI handlers and DCPower handlers are kept in
        /// separate lists. Every Raise method below fires both lists.
        /// </summary>
        private static readonly object IviCoercionEventKey = new object();
        private static readonly object IviWarningEventKey = new object();
        private static readonly object IviInterchangeCheckWarningEventKey = new object();

        private static readonly object DCPowerCoercionEventKey = new object();
        private static readonly object DCPowerWarningEventKey = new object();
        private static readonly object DCPowerInterchangeCheckWarningEventKey = new object();


        private CallbackManager _callbackManager;
        /// <summary>
        /// All event accessors and Raise methods go through this property, so after Dispose they
        /// throw the exception from DCPowerExceptionBuilder.ObjectDisposed instead of touching the
        /// released manager.
        /// </summary>
        internal CallbackManager CallbackManager
        {
            get
            {
                if (_isDisposed)
                {
                    throw DCPowerExceptionBuilder.ObjectDisposed("DriverOperation");
                }

                return _callbackManager;
            }
        }

        /// <summary>
        /// True while either interface has at least one coercion handler. The add and remove
        /// accessors use it to decide when to switch RecordCoercions.
        /// </summary>
        internal bool IsCoercionEventRegistered
        {
            get
            {
                return CallbackManager.GetHandlerCount(IviCoercionEventKey) > 0 ||
                       CallbackManager.GetHandlerCount(DCPowerCoercionEventKey) > 0;
            }
        }

        /// <summary>
        /// True while either interface has at least one InterchangeCheckWarning handler. The add
        /// and remove accessors use it to decide when to switch InterchangeCheck.
        /// </summary>
        internal bool IsInterchangeCheckEventRegistered
        {
            get
            {
                return CallbackManager.GetHandlerCount(IviInterchangeCheckWarningEventKey) > 0 ||
                       CallbackManager.GetHandlerCount(DCPowerInterchangeCheckWarningEventKey) > 0;
            }
        }

        /// <summary>
        /// These are cached copies of the session properties. Only the constructor and the two
        /// public setters update them, so a value written through Session.Properties directly is
        /// not reflected here.
        /// </summary>
        internal bool RecordCoercionsEnabled { get; set; }
        internal bool InterchangeCheckEnabled { get; set; }

        #region IIviDriverOperation interface members

        /// <summary>
        /// The explicit IIviDriverOperation members forward to the public members, so locking and
        /// mirroring behave the same through either interface.
        /// </summary>
        bool IIviDriverOperation.Cache { [SecuritySafeCritical] get { return Cache; } [SecuritySafeCritical] set { Cache = value; } }

        event EventHandler<Ivi.Driver.CoercionEventArgs> IIviDriverOperation.Coercion
        {
            [SecuritySafeCritical]
            add
            {
                // This is the same pattern as the public Coercion event, but on the IVI key. Both
                // events share IsCoercionEventRegistered, so recording stays on while either side
                // has a handler.
                using (Session.Utility.Lock())
                {
                    if (!IsCoercionEventRegistered)
                    {
                        RecordCoercions = true;
                    }

                    CallbackManager.AddEventHandler(IviCoercionEventKey, value);
                }
            }
            [SecuritySafeCritical]
            remove
            {
                using (Session.Utility.Lock())
                {
                    // The removal happens before the count, so only the last coercion handler
                    // across both interfaces turns recording off.
                    CallbackManager.RemoveEventHandler(IviCoercionEventKey, value);

                    if (!IsCoercionEventRegistered)
                    {
                        RecordCoercions = false;
                    }
                }
            }
        }

        string IIviDriverOperation.DriverSetup { [SecuritySafeCritical] get { return DriverSetup; } }

        string IIviDriverOperation.IOResourceDescriptor { [SecuritySafeCritical] get { return IOResourceDescriptor; } }

        event EventHandler<Ivi.Driver.InterchangeCheckWarningEventArgs> IIviDriverOperation.InterchangeCheckWarning
        {
            [SecuritySafeCritical]
            add
            {
                // This uses the IVI key, but IsInterchangeCheckEventRegistered counts both keys,
                // so checking is enabled only for the first handler overall.
                using (Session.Utility.Lock())
                {
                    if (!IsInterchangeCheckEventRegistered)
                    {
                        InterchangeCheck = true;
                    }

                    CallbackManager.AddEventHandler(IviInterchangeCheckWarningEventKey, value);
                }
            }
            [SecuritySafeCritical]
            remove
            {
                using (Session.Utility.Lock())
                {
                    // The count is taken after the removal, so InterchangeCheck is disabled only
                    // when neither interface has a handler left.
                    CallbackManager.RemoveEventHandler(IviInterchangeCheckWarningEventKey, value);

                    if (!IsInterchangeCheckEventRegistered)
                    {
                        InterchangeCheck = false;
                    }
                }
            }
        }

        [SecuritySafeCritical]
        void IIviDriverOperation.InvalidateAllAttributes() { InvalidateAllAttributes(); }

        string IIviDriverOperation.LogicalName { [SecuritySafeCritical] get { return LogicalName; } }

        bool IIviDriverOperation.QueryInstrumentStatus { [SecuritySafeCritical] get { return QueryInstrumentStatus; } [SecuritySafeCritical] set { QueryInstrumentStatus = value; } }

        bool IIviDriverOperation.RangeCheck { [SecuritySafeCritical] get { return RangeCheck; } [SecuritySafeCritical] set { RangeCheck = value; } }

        [SecuritySafeCritical]
        void IIviDriverOperation.ResetInterchangeCheck() { ResetInterchangeCheck(); }

        bool IIviDriverOperation.Simulate { [SecuritySafeCritical] get { return Simulate; } [SecuritySafeCritical] set { Simulate = value; } }

        event EventHandler<Ivi.Driver.WarningEventArgs> IIviDriverOperation.Warning
        {
            [SecuritySafeCritical]
            add
            {
                // As with the public Warning event, IVI warning handlers are only stored, and no
                // session property changes.
                CallbackManager.AddEventHandler(IviWarningEventKey, value);
            }
            [SecuritySafeCritical]
            remove
            {
                CallbackManager.RemoveEventHandler(IviWarningEventKey, value);
            }
        }
        #endregion

        /// <summary>
        /// The IVI event is raised before the DCPower event, with the session as sender. Each
        /// interface gets an args object of its own type built from the same text.
        /// </summary>
        internal void RaiseCoercionEvents(string text)
        {
            Ivi.Driver.CoercionEventArgs iviEventArgs = new Ivi.Driver.CoercionEventArgs(text);
            CallbackManager.RaiseEvent(
                IviCoercionEventKey,
                Session,
                iviEventArgs);

            DCPowerCoercionEventArgs niEventArgs = new DCPowerCoercionEventArgs(text);
            CallbackManager.RaiseEvent(
                DCPowerCoercionEventKey,
                Session,
                niEventArgs);
        }

        /// <summary>
        /// Both interfaces receive the same interchange record text, the IVI handlers first.
        /// </summary>
        internal void RaiseInterchangeCheckWarningEvents(string interchangeRecord)
        {
            Ivi.Driver.InterchangeCheckWarningEventArgs iviArgs = new Ivi.Driver.InterchangeCheckWarningEventArgs(interchangeRecord);
            CallbackManager.RaiseEvent(
                IviInterchangeCheckWarningEventKey,
                Session,
                iviArgs);

            DCPowerInterchangeCheckWarningEventArgs niArgs = new DCPowerInterchangeCheckWarningEventArgs(interchangeRecord);
            CallbackManager.RaiseEvent(
                DCPowerInterchangeCheckWarningEventKey,
                Session,
                niArgs);
        }

        /// <summary>
        /// The IVI args carry only warning.Code and warning.Text, while DCPower handlers receive
        /// the whole DCPowerWarning.
        /// </summary>
        internal void RaiseWarningEvents(DCPowerWarning warning)
        {
            Ivi.Driver.WarningEventArgs iviArgs = new Ivi.Driver.WarningEventArgs(warning.Code, warning.Text);
            CallbackManager.RaiseEvent(
                IviWarningEventKey,
                Session,
                iviArgs);

            DCPowerWarningEventArgs niArgs = new DCPowerWarningEventArgs(warning);
            CallbackManager.RaiseEvent(
                DCPowerWarningEventKey,
                Session,
                niArgs);
        }

        #region IDisposable Members

        /// <summary>
        /// This method cleans up any resources allocated in the constructor of DriverOperation.
        /// </summary>
        [SecuritySafeCritical]
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Repeated calls do nothing once _isDisposed is set. Only the callback manager is
        /// released.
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

                // The flag is set even when disposing is false, so CallbackManager throws from
                // this point on.
                _isDisposed = true;
            }
        }
        #endregion
    }
}
