namespace NationalInstruments.ModularInstruments.SelbeDor
{
    using NationalInstruments;
    using NationalInstruments.ModularInstruments.SelbeDor.Internal;

    /// <summary>
    /// Specifies MultiPoint Acquisition related properties and methods.
    /// </summary>
    public sealed class DmmMultiPoint : DmmSubObject, Ivi.Dmm.IIviDmmMultiPoint
    {
        #region Constructors

        /// <summary>
        /// The public instance always addresses the session-wide channel, so every property here is
        /// read and written with an empty channel name.
        /// </summary>
        internal DmmMultiPoint(SelbeDor session)
            : this(session, string.Empty)
        {
        }

        /// <summary>
        /// The channel name is passed to every property call below and so selects which repeated
        /// capability the value applies to.
        /// </summary>
        private DmmMultiPoint(SelbeDor session, string channelName)
            : base(session, channelName)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the number of measurements that can be stored in memory before writing over previously stored measurements. 
        /// </summary>
        public int BufferSize
        {
            get
            {
                // The lock starts as null so the finally block only unlocks when Lock() returned;
                // if Lock() throws there is nothing to release.
                DmmDriverLock driverLock = null;
                try
                {
                    // Every property access takes the driver lock, so a get or set never
                    // interleaves with a measurement call from another thread on the same session.
                    driverLock = Session.DriverUtility.Lock();
                    return Session.Properties.Get<int>(ChannelName, DmmPropertyId.BufferSize);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }

            // The value is sent as is; any range check on the buffer size happens in the property
            // layer below, not here.
            set
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    Session.Properties.Set(ChannelName, DmmPropertyId.BufferSize, value);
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
        /// Gets or sets a positive integer suggestion on algorithmic delay. Specifies the maximum algorithmic delay from when a trigger event occurs 
        /// until the DMM begins making the corresponding measurement. Algorithmic delay is the additional time the driver takes to compute data from a
        /// raw measurement. Using the aggressive option may cause high CPU usage on your PC.
        /// </summary>
        public int Latency
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    return Session.Properties.Get<int>(ChannelName, DmmPropertyId.Latency);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }

            // The value is forwarded unchanged, so an out-of-range latency is rejected, if at all,
            // by the property layer below.
            set
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    Session.Properties.Set(ChannelName, DmmPropertyId.Latency, value);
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
        /// Gets or sets the number of measurements the DMM takes each time it receives a measurement trigger. 
        /// </summary>
        public int SampleCount
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    return Session.Properties.Get<int>(ChannelName, DmmPropertyId.SampleCount);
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
                    driverLock = Session.DriverUtility.Lock();
                    Session.Properties.Set(ChannelName, DmmPropertyId.SampleCount, value);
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
        /// Gets or sets the delay mode to be used. 
        /// </summary>
        public DmmDelayMode SampleDelayMode
        {
            // The setting is stored as an int, so the getter casts it back to DmmDelayMode; an
            // undefined int still casts without error.
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    return (DmmDelayMode)Session.Properties.Get<int>(ChannelName, DmmPropertyId.SampleDelayMode);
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
                    driverLock = Session.DriverUtility.Lock();
                    // The enum is sent as its underlying int, so the member values of DmmDelayMode
                    // must match the property's stored values.
                    Session.Properties.Set(ChannelName, DmmPropertyId.SampleDelayMode, (int)value);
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
        /// Gets or sets the interval between measurements when multiple measurements are triggered. Specify the value as a positive number. 
        /// </summary>
        public PrecisionTimeSpan SampleInterval
        {
            // The setting is stored as a double count of seconds; for example 0.001 becomes a
            // PrecisionTimeSpan of one millisecond.
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    return new PrecisionTimeSpan((Session.Properties.Get<double>(ChannelName, DmmPropertyId.SampleInterval)));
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
                    driverLock = Session.DriverUtility.Lock();
                    // Only TotalSeconds crosses to the driver, so any precision finer than a
                    // double of seconds is dropped on the way down.
                    Session.Properties.Set(ChannelName, DmmPropertyId.SampleInterval, value.TotalSeconds);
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
        /// Gets or sets the source of the sample trigger. 
        /// </summary>
        public DmmSampleTrigger SampleTrigger
        {
            // The setting is stored as an int identifier and mapped back to a DmmSampleTrigger
            // object through FromTriggerSourceIdentifier.
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    return DmmSampleTrigger.FromTriggerSourceIdentifier((DmmSampleTriggerIdentifier)Session.Properties.Get<int>(ChannelName, DmmPropertyId.SampleTrigger));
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
                    driverLock = Session.DriverUtility.Lock();
                    // Only the identifier is stored, so a DmmSampleTrigger instance survives a set
                    // and get only as far as its Id does.
                    Session.Properties.Set(ChannelName, DmmPropertyId.SampleTrigger, (int)value.Id);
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
        /// Gets or sets the slope of the signal on which the sample trigger is to occur. 
        /// </summary>
        public DmmSlope SampleTriggerSlope
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    // The setting is stored as an int and cast to DmmSlope, so its enum values
                    // must match the stored values.
                    return (DmmSlope)Session.Properties.Get<int>(ChannelName, DmmPropertyId.SampleTriggerSlope);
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
                    driverLock = Session.DriverUtility.Lock();
                    Session.Properties.Set(ChannelName, DmmPropertyId.SampleTriggerSlope, (int)value);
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
        /// Gets or sets the number of triggers the DMM receives before returning to the Idle state.
        /// The DMM takes one measurement on each trigger.
        /// Set the count parameter to DmmTriggerCountSentinel.Infinite to configure the DMM to take measurements indefinitely.
        /// </summary>
        public int TriggerCount
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    return Session.Properties.Get<int>(ChannelName, DmmPropertyId.TriggerCount);
                }
                finally
                {
                    if (driverLock != null)
                    {
                        driverLock.Unlock();
                    }
                }
            }

            // The value is forwarded unchanged, so the infinite sentinel reaches the driver as its
            // plain int value.
            set
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = Session.DriverUtility.Lock();
                    Session.Properties.Set(ChannelName, DmmPropertyId.TriggerCount, value);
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
        #endregion

        #region Ivi.Dmm.IIviDmmMultiPoint interface members

        /// <summary>
        /// The IVI interface members forward to the public properties, so IVI callers take the same
        /// lock and conversions.
        /// </summary>
        int Ivi.Dmm.IIviDmmMultiPoint.TriggerCount
        {
            get { return TriggerCount; }
            set { TriggerCount = value; }
        }

        int Ivi.Dmm.IIviDmmMultiPoint.SampleCount
        {
            get { return SampleCount; }
            set { SampleCount = value; }
        }

        /// <summary>
        /// IVI and this library use different PrecisionTimeSpan types, so both directions go
        /// through the DmmUtility conversions.
        /// </summary>
        Ivi.Driver.PrecisionTimeSpan Ivi.Dmm.IIviDmmMultiPoint.SampleInterval
        {
            [System.Security.SecuritySafeCritical]
            get { return DmmUtility.ConvertFromNIPrecisionTimeSpanToIviPrecisionTimeSpan(SampleInterval); }
            [System.Security.SecuritySafeCritical]
            set { SampleInterval = DmmUtility.ConvertFromIviPrecisionTimeSpanToNIPrecisionTimeSpan(value); }
        }

        /// <summary>
        /// IVI exposes the sample trigger as a string, so the getter returns the trigger's ToString
        /// form.
        /// </summary>
        string Ivi.Dmm.IIviDmmMultiPoint.SampleTrigger
        {
            get
            {
                return SampleTrigger.ToString();
            }

            // This relies on an explicit string-to-DmmSampleTrigger conversion; whatever that
            // conversion does with an unknown name reaches the caller.
            set
            {
                SampleTrigger = (DmmSampleTrigger)value;
            }
        }

        /// <summary>
        /// The IVI overload converts the string trigger and the IVI time span, then runs the same
        /// checked Configure below.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        void Ivi.Dmm.IIviDmmMultiPoint.Configure(int triggerCount, int sampleCount, string sampleTrigger, Ivi.Driver.PrecisionTimeSpan sampleInterval)
        {
            // The explicit cast from string to DmmSampleTrigger runs before the public Configure,
            // so any failure it raises comes before validation.
            Configure(triggerCount, sampleCount, (DmmSampleTrigger)sampleTrigger, DmmUtility.ConvertFromIviPrecisionTimeSpanToNIPrecisionTimeSpan(sampleInterval));
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Configures the most commonly configured settings of the DMM multipoint acquisition. 
        /// </summary>
        /// <param name="triggerCount">
        /// <para>Specifies the number of triggers that the DMM receives before returning to the Idle state. 
        /// The DMM takes one measurement on each trigger. Set the count parameter to DmmTriggerCountSentinel.Infinite to 
        /// configure the DMM to take measurements indefinitely.</para></param>
        /// <param name="sampleCount">
        /// <para>Specifies the number of measurements the DMM takes each time it receives a measurement trigger.
        /// Specifying DmmSampleCountSentinel.Infinite sets the driver's property SELBEDOR_ATTR_SAMPLE_COUNT to -1.
        /// This configures the DMM to make infinite measurements following a trigger.
        /// The measuring process only stops when you call the Abort method or power cycle the instrument.</para></param>
        /// <param name="sampleTrigger">
        /// <para>Specifies the source of the sample trigger.</para></param>
        /// <param name="sampleInterval">
        /// <para>Specifies the interval between measurements, as a positive number.</para></param>
        public void Configure(int triggerCount, int sampleCount, DmmSampleTrigger sampleTrigger, PrecisionTimeSpan sampleInterval)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = Session.DriverUtility.Lock();
                // Both counts are checked after the lock is taken, so a rejected call still
                // releases the lock in the finally block.
                if (triggerCount != -1)
                {
                    DmmParameterCheck.ValidateIsPositive(triggerCount, "triggerCount");
                }
                if (sampleCount != -1)
                {
                    DmmParameterCheck.ValidateIsPositive(sampleCount, "sampleCount");
                }

                // PrecisionTimeSpan.MaxValue is the sentinel here and is sent to the driver as
                // -1.0 instead of its huge seconds value.
                if (sampleInterval == PrecisionTimeSpan.MaxValue)
                {
                    Session.Impl.ConfigureMultiPoint(triggerCount, sampleCount, sampleTrigger.Id, -1.0);
                }
                else
                {
                    // Any other interval is passed as a double count of seconds; for example 0.5
                    // seconds is sent as 0.5.
                    Session.Impl.ConfigureMultiPoint(triggerCount, sampleCount, sampleTrigger.Id, sampleInterval.TotalSeconds);
                }
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }

        #endregion Public Methods
    }
}
