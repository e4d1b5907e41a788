namespace NationalInstruments.ModularInstruments.SelbeDor
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Security;
    using System.Text.RegularExpressions;
    using Ivi.Driver;
    using Ivi.Dmm;
    using NationalInstruments;
    using NationalInstruments.ModularInstruments.SelbeDor.Internal;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Represents the object that provides access to the IVI Driver Operation
    /// interface of this class library's API.
    /// </summary>
    /// <seealso cref="Ivi.Driver.IIviDriverOperation"/>
    [SecuritySafeCritical]
    public sealed class DmmDriverOperation : DmmSubObject, IIviDriverOperation, ISupportSynchronizationContext, IDisposable
    {
        /// <summary>
        /// Each key is a distinct object, compared only by identity, that keeps the three handler
        /// lists apart inside the CallbackManager. The keys are static, so every instance uses the
        /// same keys with its own manager.
        /// </summary>
        private static readonly object CoercionEventKey = new object();
        private static readonly object WarningEventKey = new object();
        private static readonly object InterchangeCheckWarningEventKey = new object();
        private CallbackManager _callbackManager;
        private bool disposed;
        #region Constructors

        internal DmmDriverOperation(SelbeDor session)
            : this(session, string.Empty)
        {
        }

        internal DmmDriverOperation(SelbeDor session, string channelName)
            : base(session, channelName)
        {
            // Set here before any event accessor can run, because the CallbackManager getter
            // dereferences the field without a null check.
            this.CallbackManager = new CallbackManager();
        }

        #endregion
        #region Events
        /// <summary>
        /// Occurs when a warning happens inside SELBEDOR.
        /// </summary>
        /// <seealso cref="Ivi.Driver.IIviDriverOperation.Warning"/>
        public event EventHandler<WarningEventArgs> Warning
        {
            [SecuritySafeCritical]
            add { this.CallbackManager.AddEventHandler(WarningEventKey, value); }
            [SecuritySafeCritical]
            remove { this.CallbackManager.RemoveEventHandler(WarningEventKey, value); }
        }

        /// <summary>
        /// Occurs when a value coercion happens inside SELBEDOR.
        /// </summary>
        /// <remarks>
        /// Use the <see cref="RecordValueCoercions"/> property to enable and disable this event.
        /// </remarks>
        /// <seealso cref="Ivi.Driver.IIviDriverOperation.Coercion"/>
        /// <seealso cref="RecordValueCoercions"/>
        public event EventHandler<CoercionEventArgs> Coercion
        {
            // Adding through this public event leaves RecordValueCoercions unchanged. Callers must
            // enable recording themselves, as the remarks note.
            [SecuritySafeCritical]
            add { this.CallbackManager.AddEventHandler(CoercionEventKey, value); }
            [SecuritySafeCritical]
            remove { this.CallbackManager.RemoveEventHandler(CoercionEventKey, value); }
        }

        /// <summary>
        /// Occurs when interchangeability problems happen inside SELBEDOR.
        /// </summary>
        /// <remarks>
        /// You must call the <see cref="ResetInterchangeCheck"/> method each time before checking for interchangeability warnings.
        /// To check for interchangeability errors use the overall status returned from the I/O operations.
        /// Use the <see cref="InterchangeCheck"/> property to enable and disable this event.
        /// </remarks>
        /// <seealso cref="Ivi.Driver.IIviDriverOperation.InterchangeCheckWarning"/>
        /// <seealso cref="InterchangeCheck"/>
        /// <seealso cref="ResetInterchangeCheck()"/>
        public event EventHandler<InterchangeCheckWarningEventArgs> InterchangeCheckWarning
        {
            // Adding here leaves InterchangeCheck unchanged; callers must enable it themselves.
            [SecuritySafeCritical]
            add { this.CallbackManager.AddEventHandler(InterchangeCheckWarningEventKey, value); }
            [SecuritySafeCritical]
            remove { this.CallbackManager.RemoveEventHandler(InterchangeCheckWarningEventKey, value); }
        }

        /// <summary>
        /// Uses the same key as the public Warning event, so handlers added through the class or
        /// the interface land in one list.
        /// </summary>
        event EventHandler<WarningEventArgs> IIviDriverOperation.Warning
        {
            [SecuritySafeCritical]
            add { this.CallbackManager.AddEventHandler(WarningEventKey, value); }
            [SecuritySafeCritical]
            remove { this.CallbackManager.RemoveEventHandler(WarningEventKey, value); }
        }

        /// <summary>
        /// Unlike the public Coercion event, subscribing through the interface also drives
        /// RecordValueCoercions, so interface users get events without setting the property. Both
        /// paths use the same key, so their handlers share one list and all count toward the
        /// switch-off check.
        /// </summary>
        event EventHandler<CoercionEventArgs> IIviDriverOperation.Coercion
        {
            [SecuritySafeCritical]
            add
            {
                // The count is checked before the handler is added. Only the step from zero to one
                // handler switches recording on; later subscribers leave the property as it is.
                if (!this.IsCoercionEventRegistered)
                {
                    // Enable coercion records.
                    this.RecordValueCoercions = true;
                }

                this.CallbackManager.AddEventHandler(CoercionEventKey, value);
            }

            [SecuritySafeCritical]
            remove
            {
                // The handler is removed before counting, so recording is switched off only when
                // no coercion handler remains from either path.
                this.CallbackManager.RemoveEventHandler(CoercionEventKey, value);
                if (!this.IsCoercionEventRegistered)
                {
                    // Disable coercion records.
                    this.RecordValueCoercions = false;
                }
            }
        }

        /// <summary>
        /// Same as the interface Coercion event: subscribing here also drives InterchangeCheck, and
        /// the handler list is shared with the public event.
        /// </summary>
        event EventHandler<InterchangeCheckWarningEventArgs> IIviDriverOperation.InterchangeCheckWarning
        {
            [SecuritySafeCritical]
            add
            {
                // Checked before adding, so only the first handler switches checking on.
                if (!this.IsInterchangeCheckEventRegistered)
                {
                    // Enable interchangeability checked.
                    this.InterchangeCheck = true;
                }

                this.CallbackManager.AddEventHandler(InterchangeCheckWarningEventKey, value);
            }

            [SecuritySafeCritical]
            remove
            {
                // Removed before counting, so checking is switched off only once the last handler
                // is gone.
                this.CallbackManager.RemoveEventHandler(InterchangeCheckWarningEventKey, value);
                if (!this.IsInterchangeCheckEventRegistered)
                {
                    // Disable interchangeability checked.
                    this.InterchangeCheck = false;
                }
            }
        }

        #endregion
        #region Public Properties

        /// <summary>
        /// Gets or sets a value that specifies whether the individual channel configuration mechanism IVI channel cache is enabled.
        /// </summary>
        /// <remarks>
        /// Specifies whether the individual channel configuration mechanism IVI channel cache is enabled.
        /// If you call SetAttributeXXX, depending on the value of this property,
        /// IVI either defers the I/O and returns immediately, performing I/O only when necessary or
        /// performs I/O immediately. IVI can cache all properties across all instances of the class
        /// used by the application. This includes the channels in a group. If you call GetAttributeXXX,
        /// IVI always checks the cache and returns the cached value or gets the actual value from
        /// the instrument and caches it. The cache is enabled by default.
        /// </remarks>
        /// <seealso cref="Ivi.Driver.IIviDriverOperation.Cache"/>
        public bool Cache
        {
            get
            {
                // The lock is acquired inside the try and released only if it was acquired, so a
                // failing Lock call never leads to Unlock on a lock that was not taken. Every
                // locked member below follows this pattern.
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    // Reads are scoped to ChannelName, which is empty when the one-argument
                    // constructor was used.
                    return this.Session.Properties.Get<bool>(this.ChannelName, DmmPropertyId.Cache);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }

            set
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    this.Session.Properties.Set<bool>(this.ChannelName, DmmPropertyId.Cache, value);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the driver setup string that you specified when you initialized the driver.
        /// </summary>
        /// <remarks>
        /// Driver setup information initializes specific instrument driver information such as the specific model of an
        /// instrument family and simulation data. Note the following special case:
        /// Initialization for SELBEDOR instruments with switching capabilities.
        /// The syntax of the DriverSetup keyword is "DriverSetup= Topology: &lt;switching topology&gt;,Dmm: &lt;channel name of Dmm&gt;".
        /// Use this option if using an instrument with switching capabilities. Provide a switching topology string
        /// for &lt;switching topology&gt; and the SELBEDOR channel name for &lt;channel name of Dmm&gt;.
        /// </remarks>
        /// <seealso cref="Ivi.Driver.IIviDriverOperation.DriverSetup"/>
        public string DriverSetup
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    return this.Session.Properties.Get<string>(this.ChannelName, DmmPropertyId.DriverSetup);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether to enable interchangeability checking.
        /// </summary>
        /// <remarks>
        /// Handle the InterchangeCheckWarning event to receive information on interchangeability problems.
        /// Call the ResetInterchangeCheck method to resume checking to prevent InterchangeCheckWarning events
        /// from being fired more than once. The check is disabled by default.
        /// </remarks>
        /// <seealso cref="Ivi.Driver.IIviDriverOperation.InterchangeCheck"/>
        /// <seealso cref="InterchangeCheckWarning"/>
        public bool InterchangeCheck
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    return this.Session.Properties.Get<bool>(this.ChannelName, DmmPropertyId.InterchangeCheck);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }

            set
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    this.Session.Properties.Set<bool>(this.ChannelName, DmmPropertyId.InterchangeCheck, value);
                    // Mirrors the new value into the implementation's flag while the lock is still
                    // held, so the stored property and the flag change together. If Set throws,
                    // the flag is left unchanged.
                    this.Session.Impl.InterchangeCheckPropertyEnabled = value;
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether to query the instrument status after each operation.
        /// </summary>
        /// <remarks>
        /// Specify true to query the instrument status after each operation.
        /// This takes place only in the methods and properties that are required
        /// to do so by the IviDmm specification. The check is disabled by default.
        /// Disable instrument status checking to improve performance.
        /// </remarks>
        /// <seealso cref="Ivi.Driver.IIviDriverOperation.QueryInstrumentStatus"/>
        public bool QueryInstrumentStatus
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    return this.Session.Properties.Get<bool>(this.ChannelName, DmmPropertyId.QueryInstrumentStatus);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }

            set
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    this.Session.Properties.Set<bool>(this.ChannelName, DmmPropertyId.QueryInstrumentStatus, value);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether SELBEDOR checks the VI and property inputs for out of range values.
        /// </summary>
        /// <remarks>
        /// If you specify false, SELBEDOR ignores most out of range errors.
        /// SELBEDOR still performs some basic argument validation.
        /// Disable range checking to improve performance.
        /// </remarks>
        /// <seealso cref="Ivi.Driver.IIviDriverOperation.RangeCheck"/>
        public bool RangeCheck
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    return this.Session.Properties.Get<bool>(this.ChannelName, DmmPropertyId.RangeCheck);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }

            set
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    this.Session.Properties.Set<bool>(this.ChannelName, DmmPropertyId.RangeCheck, value);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether to record coercions.
        /// </summary>
        /// <remarks>
        /// Checking for coercion is useful for debugging.
        /// This value is false by default.
        /// Handle the Coercion event to receive information about value coercion records.
        /// </remarks>
        /// <seealso cref="Ivi.Driver.IIviDriverOperation.RecordValueCoercions"/>
        /// <seealso cref="Coercion"/>
        public bool RecordValueCoercions
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    return this.Session.Properties.Get<bool>(this.ChannelName, DmmPropertyId.RecordCoercions);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }

            set
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    this.Session.Properties.Set<bool>(this.ChannelName, DmmPropertyId.RecordCoercions, value);
                    // Same mirroring for coercion recording. The implementation flag follows the
                    // stored property only when Set succeeds.
                    this.Session.Impl.RecordCoercionsPropertyEnabled = value;
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether to simulate I/O operations. The value of the Simulate attribute is specified in the constructor.
        /// </summary>
        /// <remarks>
        /// In simulation mode, SELBEDOR generates output based on values it receives from
        /// the methods and properties that you call and does not perform instrument I/O.
        /// </remarks>
        /// <seealso cref="Ivi.Driver.IIviDriverOperation.Simulate"/>
        public bool Simulate
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    return this.Session.Properties.Get<bool>(this.ChannelName, DmmPropertyId.Simulate);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }

            set
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    this.Session.Properties.Set<bool>(this.ChannelName, DmmPropertyId.Simulate, value);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the logical name that you specified when opening the current IVI session.
        /// </summary>
        /// <seealso cref="Ivi.Driver.IIviDriverOperation.LogicalName"/>
        public string LogicalName
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    return this.Session.Properties.Get<string>(this.ChannelName, DmmPropertyId.LogicalName);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets the resource descriptor SELBEDOR uses to identify the hardware.
        /// </summary>
        /// <remarks>
        /// If you initialize the SELBEDOR session using the constructor with the deviceId parameter, IOResourceDescriptor
        /// returns the same string as deviceId. If you initialize the session using a logical name, the logical name specifies
        /// a resource descriptor specified in the oem portion of the IVI configuration file. If your logical name entry does not
        /// have a resource descriptor value, this property returns an exception.
        /// </remarks>
        /// <seealso cref="Ivi.Driver.IIviDriverOperation.IOResourceDescriptor"/>
        public string IOResourceDescriptor
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.Session.DriverUtility.Lock();
                    return this.Session.Properties.Get<string>(this.ChannelName, DmmPropertyId.IoResourceDescriptor);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies wether to synchronize event callbacks were To event handlers are invoked
        /// in a thread-safe way that's consistent with the behavior in Visual Studio 2005 and Visual Studio 2008.
        /// </summary>
        /// <value>Default value is true.</value>
        public bool SynchronizeCallbacks
        {
            [SecuritySafeCritical]
            get
            {
                // Guarded by the session monitor rather than the driver lock, because only the
                // callback manager is touched here.
                lock (this.Session.DmmLock)
                {
                    return this.CallbackManager.SynchronizeCallbacks;
                }
            }

            [SecuritySafeCritical]
            set
            {
                lock (this.Session.DmmLock)
                {
                    this.CallbackManager.SynchronizeCallbacks = value;
                }
            }
        }

        #endregion
        #region Explicit Properties

        /// <summary>
        /// These explicit interface members read and write the property store directly without
        /// taking the driver lock, unlike the public properties of the same names.
        /// </summary>
        string IIviDriverOperation.LogicalName
        {
            get { return this.Session.Properties.Get<string>(this.ChannelName, DmmPropertyId.LogicalName); }
        }

        string IIviDriverOperation.IOResourceDescriptor
        {
            get { return this.Session.Properties.Get<string>(this.ChannelName, DmmPropertyId.IoResourceDescriptor); }
        }

        bool IIviDriverOperation.Cache
        {
            get { return this.Session.Properties.Get<bool>(this.ChannelName, DmmPropertyId.Cache); }
            set { this.Session.Properties.Set<bool>(this.ChannelName, DmmPropertyId.Cache, value); }
        }

        bool IIviDriverOperation.QueryInstrumentStatus
        {
            get { return this.Session.Properties.Get<bool>(this.ChannelName, DmmPropertyId.QueryInstrumentStatus); }
            set { this.Session.Properties.Set<bool>(this.ChannelName, DmmPropertyId.QueryInstrumentStatus, value); }
        }

        bool IIviDriverOperation.RangeCheck
        {
            get { return this.Session.Properties.Get<bool>(this.ChannelName, DmmPropertyId.RangeCheck); }
            set { this.Session.Properties.Set<bool>(this.ChannelName, DmmPropertyId.RangeCheck, value); }
        }

        bool IIviDriverOperation.Simulate
        {
            get { return this.Session.Properties.Get<bool>(this.ChannelName, DmmPropertyId.Simulate); }
            set { this.Session.Properties.Set<bool>(this.ChannelName, DmmPropertyId.Simulate, value); }
        }

        string IIviDriverOperation.DriverSetup
        {
            // Forwards to the public property, so this member does take the driver lock.
            get { return this.DriverSetup; }
        }

        #endregion

        internal CallbackManager CallbackManager
        {
            get
            {
                // Once the manager is disposed, every event add, remove and raise throws
                // ObjectDisposed for the session, and so does SynchronizeCallbacks.
                if (this._callbackManager.IsDisposed)
                {
                    throw ExceptionBuilderBase.ObjectDisposed(this.Session);
                }
                return this._callbackManager;
            }

            set { this._callbackManager = value; }
        }

        internal bool IsCoercionEventRegistered
        {
            // Counts handlers on the shared key, so handlers added through either the public or
            // the interface event are included.
            get { return this.CallbackManager.GetHandlerCount(CoercionEventKey) > 0; }
        }

        internal bool IsInterchangeCheckEventRegistered
        {
            get { return this.CallbackManager.GetHandlerCount(InterchangeCheckWarningEventKey) > 0; }
        }

        void IIviDriverOperation.ResetInterchangeCheck()
        {
            this.ResetInterchangeCheck();
        }

        void IIviDriverOperation.InvalidateAllAttributes()
        {
            this.InvalidateAllAttributes();
        }

        #region Public Methods

        /// <summary>
        /// Resets the interchangeability checking algorithms of the driver.
        /// </summary>
        /// <remarks>
        /// Call ResetInterchangeCheck when you change properties that affect measurements if you want to enable SELBEDOR's interchangeability checking not to return an warning about these properties.
        /// </remarks>
        /// <seealso cref="Ivi.Driver.IIviDriverOperation.ResetInterchangeCheck()"/>
        public void ResetInterchangeCheck()
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = this.Session.DriverUtility.Lock();
                this.Session.Impl.ResetInterchangeCheck();
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        /// <summary>
        /// Invalidates the values of all configuration properties which are cached in the driver.
        /// </summary>
        /// <seealso cref="Ivi.Driver.IIviDriverOperation.InvalidateAllAttributes()"/>
        public void InvalidateAllAttributes()
        {
            // Takes the interface lock in a using block, which releases it through Dispose even
            // when the call throws.
            using ((Session.DriverUtility as IIviDriverUtility).Lock())
            {
                this.Session.Impl.InvalidateAllAttributes();
            }
        }

        #endregion
        #region IDisposable Methods

        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        /// <seealso cref="NationalInstruments.ModularInstruments.SelbeDor.DmmSubObject"/>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #region Internal and Private Methods

        /// <summary>
        /// Releases resources, if any, held by this object.
        /// </summary>
        /// <seealso cref="NationalInstruments.ModularInstruments.SelbeDor.DmmSubObject.ReleaseResources()"/>
        [SecuritySafeCritical]
        internal override void ReleaseResources()
        {
            // This goes through the CallbackManager getter, so a second call would throw. Dispose
            // prevents that with the disposed flag.
            this.CallbackManager.Dispose();
        }

        internal void RaiseWarningEvent(Guid code, string text)
        {
            WarningEventArgs e = new WarningEventArgs(code, text);

            // Handlers receive the session as the sender, not this object.
            this.CallbackManager.RaiseEvent(WarningEventKey, this.Session, e);
        }

        internal void CheckCoercionEvent()
        {
            // Only one record is fetched and raised per call. A null or empty record raises
            // nothing.
            string nextRecord = this.Session.Impl.GetNextCoercionRecord(-1);
            if (!string.IsNullOrEmpty(nextRecord))
            {
                this.RaiseCoercionEvent(nextRecord);
            }
        }

        internal void CheckInterchangeCheckWarningEvent()
        {
            // Only whether a warning is pending matters here. Its text is discarded, and the event
            // message names the calling method instead. The warnings are cleared before the event
            // is raised, so a handler that triggers another check does not see the same warning
            // again.
            if (!string.IsNullOrEmpty(this.Session.Impl.GetNextInterchangeWarning(-1)))
            {
                this.Session.Impl.ClearInterchangeWarnings();
                // The method name comes from the current call stack, so the name reported depends
                // on the call path that reached this point.
                string methodName = DmmDriverOperation.GetMethodNameFromStackTrace(Environment.StackTrace);
                this.RaiseInterchangeCheckWarningEvent("Interchange check warning in " + methodName);
            }
        }

        /// <summary>
        /// Returns the method name from the stack line two below the first line that contains
        /// "dmmimpl" in any case. This assumes such a line exists and has at least two lines after
        /// it. Otherwise the index runs past the end of the array and the lookup throws.
        /// </summary>
        private static string GetMethodNameFromStackTrace(string stackTrace)
        {
            const RegexOptions RegexOptions_Format = RegexOptions.IgnoreCase;

            // Splitting only on "\n" leaves a trailing "\r" on each line of a CRLF trace. Neither
            // regex needs the line end, because "\r" is outside the captured character class.
            string[] lines = Regex.Split(stackTrace, @"\n");

            int i = 0;
            for (; i < lines.Length; i++)
            {
                if (Regex.IsMatch(lines[i], "dmmimpl", RegexOptions.IgnoreCase))
                {
                    break;
                }
            }

            // Take the method name two frames above the first implementation frame.
            Match match = Regex.Match(lines[i + 2], @"Dmm.(?<methodName>[(a-z)(._0-9) *]+)\(", RegexOptions_Format);
            // The group takes the text after "Dmm" plus any one character (the dot is unescaped)
            // up to a "(". Then "get_" and "set_" are removed. For a frame "at
            // X.Dmm.set_Range(Double v)" the group is "set_Range" and the result is "Range". The
            // character class also admits parentheses and spaces, so the group can run on to a
            // later "(" on the same line. If nothing matches, the result is empty and the warning
            // text ends with "in ".
            return Regex.Replace(match.Groups["methodName"].Value, @"get_|set_", string.Empty);
        }

        private void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls harmless. The flag is set even when disposing is false,
            // and then nothing is released.
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.ReleaseResources();
                }

                this.disposed = true;
            }
        }

        private void RaiseCoercionEvent(string text)
        {
            CoercionEventArgs e = new CoercionEventArgs(text);

            // Sender is the session, so handlers see the same sender for all three events.
            this.CallbackManager.RaiseEvent(CoercionEventKey, this.Session, e);
        }

        private void RaiseInterchangeCheckWarningEvent(string text)
        {
            InterchangeCheckWarningEventArgs e = new InterchangeCheckWarningEventArgs(text);

            this.CallbackManager.RaiseEvent(InterchangeCheckWarningEventKey, this.Session, e);
        }

        #endregion
    }
}
