namespace NationalInstruments.ModularInstruments.SelbeDor
{
    [System.Security.SecuritySafeCritical]
    public sealed class SelbeDor : Ivi.Dmm.IIviDmm, Ivi.Driver.IIviDriver, System.IServiceProvider, System.IDisposable
    {
        /// <summary> 
        /// Initializes an SELBEDOR driver for grouping together a resource name,
        /// default instrument setup, and per-session settings.
        /// </summary>
        /// <remarks>
        /// This constructor does the following:
        /// <ul>
        ///   <li> Obtains access to the resource specified in the resource name.</li>
        ///   <li> Optionally queries the device to check whether it is
        ///   one of the supported devices in options for this driver.</li>
        ///   <li> Optionally resets the device to a power-on state.</li>
        ///   <li> Configures user settings based on the options you specify with the options string.</li>
        ///   <li> Returns an session handle that you can use to call subsequent driver methods.</li>
        /// </ul>
        /// </remarks>
        /// <param name="resourceName">
        /// The resource name of the device to initialize.
        /// <para> </para>
        /// <para>Valid Values: A device name can be in one of the following formats:
        /// <br>- A device name assigned by Measurement &amp; Automation Explorer (MAX), such as "DMM1".</br>
        /// <br>- DAQmx&apos;s name for the device, such as "Dev1".</br></para>
        /// </param>
        /// <param name="idQuery">
        /// Specifies whether to perform ID Query.
        /// <para> </para>
        /// <para>Valid Values: true (ID Query will be performed)
        /// <br>false  (ID Query is skipped)</br></para>
        /// </param>
        /// <param name="resetDevice">
        /// Specifies whether the device should be reset during initialization.
        /// <para> </para>
        /// <para>Valid Values: 
        /// <br>True  (Device will be reset)</br>
        /// <br>False  (Device will continue states in effect prior to initialization)</br></para>
        /// </param>
        public SelbeDor(string resourceName, bool idQuery, bool resetDevice) : this(resourceName, idQuery, resetDevice, Ivi.Driver.LockType.None, string.Empty, string.Empty)
        {
        }

        /// <summary> 
        /// Initializes an SELBEDOR driver for grouping together a resource name,
        /// default instrument setup, and per-session settings.
        /// </summary>
        /// <remarks>
        /// This constructor does the following:
        /// <ul>
        ///   <li> Obtains access to the resource specified in the resource name.</li>
        ///   <li> Optionally queries the device to check whether it is
        ///   one of the supported devices in options for this driver.</li>
        ///   <li> Optionally resets the device to a power-on state.</li>
        ///   <li> Configures user settings based on the options you specify with the options string.</li>
        ///   <li> Returns an session handle that you can use to call subsequent driver methods.</li>
        /// </ul>
        /// </remarks>
        /// <param name="resourceName">
        /// The resource name of the device to initialize.
        /// <para> </para>
        /// <para>Valid Values: A device name can be in one of the following formats:
        /// <br>- A device name assigned by Measurement &amp; Automation Explorer (MAX), such as "DMM1".</br>
        /// <br>- DAQmx&apos;s name for the device, such as "Dev1".</br></para>
        /// </param>
        /// <param name="idQuery">
        /// Specifies whether to perform ID Query.
        /// <para> </para>
        /// <para>Valid Values: true (ID Query will be performed)
        /// <br>false  (ID Query is skipped)</br></para>
        /// </param>
        /// <param name="resetDevice">
        /// Specifies whether the device should be reset during initialization.
        /// <para> </para>
        /// <para>Valid Values: 
        /// <br>True  (Device will be reset)</br>
        /// <br>False  (Device will continue states in effect prior to initialization)</br></para>
        /// </param>
        /// <param name="optionString">
        /// <para> </para>
        /// <para>"DriverSetup=:Model:&lt;model number string&gt;" - Specifies the hardware model to simulate. 
        /// This optional parameter is needed only if the Simulate option is set to True.</para>
        /// <para> </para>
        /// <para>"DriverSetup=AMSerialNumber:ccvvfff" - Specifies the Advanced MC serial number of AMC chassis. This optional parameter is needed only if the user wants to enable AMC on 
        /// a device in an Advanced MC chassis.</para>
        /// <para> </para>
        /// <para>Example optionstring: 
        /// optionString="DriverSetup=Model:4070;AMSerialNumber 03000001"</para>
        /// </param>
        public SelbeDor(string resourceName, bool idQuery, bool resetDevice, string optionString) : this(resourceName, idQuery, resetDevice, Ivi.Driver.LockType.None, string.Empty, optionString)
        {
        }

        internal readonly Ivi.Driver.LockManager IviLockManager;
        /// <summary>
        /// DmmLock guards only disposal; property access is serialized through the driver lock
        /// instead.
        /// </summary>
        internal readonly object DmmLock = new object();
        /// <summary>
        /// Together with the minor version below, this sets the lowest accepted driver version to
        /// 3.0.
        /// </summary>
        private const int MinimumSupportedDriverMajorVersion = 3;
        private const int MinimumSupportedDriverMinorVersion = 0;
        private NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmImpl _impl;
        private bool _disposed;
        private DmmAuto _autoRange;
        private DmmDriverOperation _driverOperation;
        private DmmDriverIdentity _driverIdentity;
        private DmmDriverUtility _driverUtility;
        private DmmAC _ac;
        private DmmFrequency _frequency;
        private DmmTrigger _trigger;
        private DmmAdvanced _advanced;
        private DmmMeasurement _measurement;
        private DmmCapacitanceAndInductance _capacitanceAndInductance;
        private DmmTemperature _temperature;
        private DmmCalibration _calibration;
        private DmmWaveformAcquisition _waveformAcquisition;

        /// <summary>
        /// Advanced property value get/set service
        /// </summary>
        private AdvancedPropertyAccessService _advancedPropertyAccessService;

        /// <summary>
        /// Driver debug that is accessible only by Remote Debug.
        /// </summary>
        private NationalInstruments.ModularInstruments.SelbeDor.Restricted.DmmDriverDebug _driverDebug;

        /// <summary> 
        /// Initializes an SELBEDOR driver session from a session handle.
        /// </summary>
        /// <param name="instrumentHandle">A handle to the instrument returned by selbeDor_init.</param>
        public SelbeDor(System.IntPtr instrumentHandle)
        {
            // A zero handle is refused up front so that no half-built session is left wrapping it.
            if (instrumentHandle.Equals(System.IntPtr.Zero))
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidArgument("instrumentHandle", "The instrument handle must not be IntPtr.Zero.");
            }

            // A session adopted from a handle has no option string, so it never enters remote
            // debug mode; the attributes are built before _impl exists, which is only sound
            // because the debug branch is skipped here.
            this.InitializeAttributes(null);
            // This constructor wraps an existing handle, so no ID query or reset is done here.
            this._impl = new NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmImpl(this, instrumentHandle);
            // Adopted sessions never request an IVI lock; the lock type is always None.
            this.IviLockManager = new Ivi.Driver.LockManager(this, Ivi.Driver.LockType.None, string.Empty);
            // This applies the same driver version check as the resource name constructor.
            this.InitializeAndCheckDriverVersion();
        }

        #region IIviDmmAuto
        /// <summary>
        /// Automatically selects the range of the DMM.
        /// </summary>
        public DmmAuto AutoRange
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.DriverUtility.Lock();
                    // The disposed check comes after the lock is taken, so it cannot race with
                    // Dispose, which sets the flag while holding the same lock.
                    this.ThrowExceptionIfDisposed();
                    // AutoRange is cached rather than read from the device, because the device
                    // keeps a single Range value that both auto range and explicit ranges write
                    // to.
                    return this._autoRange;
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
                    driverLock = this.DriverUtility.Lock();
                    this.ThrowExceptionIfDisposed();
                    // The Auto value is rejected, so only the other DmmAuto values reach the
                    // device; they are sent to the Range property through their driver value.
                    if (value == DmmAuto.Auto)
                    {
                        throw NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmExceptionBuilder.IviDriverValueNotSupportedException("AutoRange could not be set to DmmAuto.Auto");
                    }

                    this.Properties.Set<double>(this.ChannelName, NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmPropertyId.Range, NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmEnumConverter.ConvertToDriverValue(value));
                    // The cache is updated only after the device write succeeds, so a failed write
                    // leaves the old value in place.
                    this._autoRange = value;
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

        #region IIviDmmSwitching
        /// <summary>
        /// Operation Mode
        /// </summary>
        public DmmOperationMode OperationMode
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.DriverUtility.Lock();
                    // The integer read from the device is cast to the enum without checking it, so
                    // an unknown device value comes back as an undefined enum member.
                    return (DmmOperationMode)this.Properties.Get<int>(this.ChannelName, NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmPropertyId.OperationMode);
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
                    driverLock = this.DriverUtility.Lock();
                    this.Properties.Set<int>(this.ChannelName, NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmPropertyId.OperationMode, (int)value);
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

        #region IIviDmmAutoRangeValue
        /// <summary>
        /// The range that the DMM hardware is set to for the most recent AutoRange measurement.
        /// </summary>
        public double AutoRangeValue
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.DriverUtility.Lock();
                    return this.Properties.Get<double>(this.ChannelName, NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmPropertyId.AutoRangeValue);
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

        /// <summary>
        /// Driver debug that is accessible only by Remote Debug.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public NationalInstruments.ModularInstruments.SelbeDor.Restricted.DmmDriverDebug DriverDebug
        {
            get
            {
                // This is null unless the option string turned on remote debug mode.
                return this._driverDebug;
            }
        }

        #region IIviDmm
        /// <summary>
        /// Returns the Class Driver Extensions Capabilities object .
        /// </summary>
        Ivi.Dmm.IIviDmmAC Ivi.Dmm.IIviDmm.AC
        {
            get { return this.AC; }
        }

        /// <summary>
        /// Returns the Advanced Extensions Capabilities object .
        /// </summary>
        Ivi.Dmm.IIviDmmAdvanced Ivi.Dmm.IIviDmm.Advanced
        {
            get { return this.Advanced; }
        }

        /// <summary>
        /// Automatically selects the range of the DMM.
        /// </summary>
        /// <exception cref="System.NotSupportedException">The driver setting corresponding to the value is not supported.</exception>
        Ivi.Dmm.Auto Ivi.Dmm.IIviDmm.AutoRange
        {
            // Converting between the IVI enum and the driver enum can throw NotSupportedException
            // for values that have no counterpart.
            get { return NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmEnumConverter.Convert<Ivi.Dmm.Auto>(this.AutoRange); }
            set { this.AutoRange = NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmEnumConverter.Convert<NationalInstruments.ModularInstruments.SelbeDor.DmmAuto>(value); }
        }

        /// <summary>
        /// Returns the Frequency Extensions Capabilities object .
        /// </summary>
        Ivi.Dmm.IIviDmmFrequency Ivi.Dmm.IIviDmm.Frequency
        {
            get { return this.Frequency; }
        }

        /// <summary>
        /// Returns the Measurement Extensions Capabilities object .
        /// </summary>
        Ivi.Dmm.IIviDmmMeasurement Ivi.Dmm.IIviDmm.Measurement
        {
            get { return this.Measurement; }
        }

        /// <summary>
        /// Represents the type of measurement the DMM takes.
        /// </summary>
        /// <exception cref="System.NotSupportedException">The driver setting corresponding to the value is not supported.</exception>
        Ivi.Dmm.MeasurementFunction Ivi.Dmm.IIviDmm.MeasurementFunction
        {
            // The function is converted between the IVI enum and the driver enum; values with no
            // counterpart throw NotSupportedException.
            get { return NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmEnumConverter.Convert<Ivi.Dmm.MeasurementFunction>(this.MeasurementFunction); }
            set { this.MeasurementFunction = NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmEnumConverter.Convert<NationalInstruments.ModularInstruments.SelbeDor.DmmMeasurementFunction>(value); }
        }

        /// <summary>
        /// Specifies the DMM measurement range.
        /// </summary>
        double Ivi.Dmm.IIviDmm.Range
        {
            get { return this.Range; }
            set { this.Range = value; }
        }

        /// <summary>
        /// Specifies the DMM measurement resolution.
        /// </summary>
        double Ivi.Dmm.IIviDmm.Resolution
        {
            get { return this.Resolution; }
            set { this.Resolution = value; }
        }

        /// <summary>
        /// Returns the Temperature Extensions Capabilities object .
        /// </summary>
        Ivi.Dmm.IIviDmmTemperature Ivi.Dmm.IIviDmm.Temperature
        {
            get { return this.Temperature; }
        }

        /// <summary>
        /// Returns the Trigger Extensions Capabilities object .
        /// </summary>
        Ivi.Dmm.IIviDmmTrigger Ivi.Dmm.IIviDmm.Trigger
        {
            get { return this.Trigger; }
        }

        /// <summary>
        /// Uses this object to invoke operations defined by the IviDriver specification.
        /// </summary>
        Ivi.Driver.IIviDriverOperation Ivi.Driver.IIviDriver.DriverOperation
        {
            get { return this.DriverOperation; }
        }

        /// <summary>
        /// Uses this object to query information about the SelbeDor driver.
        /// </summary>
        Ivi.Driver.IIviDriverIdentity Ivi.Driver.IIviDriver.Identity
        {
            get { return this.DriverIdentity; }
        }

        /// <summary>
        /// Uses this object to invoke operations defined by the IviDriver specification.
        /// </summary>
        Ivi.Driver.IIviDriverUtility Ivi.Driver.IIviDriver.Utility
        {
            get { return this.DriverUtility; }
        }
        #endregion

        /// <summary>
        /// Gets a value indicating whether this instance of the driver has been
        /// disposed, that is, whether the driver has been closed.
        /// </summary>
        public bool IsDisposed
        {
            get { return this._disposed; }
        }

        #region IIviDmmDriverOperation
        /// <summary>
        /// Returns the DriverOperation object.
        /// </summary>
        public DmmDriverOperation DriverOperation
        {
            get { return this._driverOperation; }
        }
        #endregion

        /// <summary>
        /// Returns the DriverIdentity object.
        /// </summary>
        public DmmDriverIdentity DriverIdentity
        {
            get { return this._driverIdentity; }
        }

        /// <summary>
        /// Returns the DriverUtility object.
        /// </summary>
        public DmmDriverUtility DriverUtility
        {
            get { return this._driverUtility; }
        }

        #region Capability Groups
        /// <summary>
        /// Returns the AC object.
        /// </summary>
        public DmmAC AC
        {
            get { return this._ac; }
        }

        /// <summary>
        /// Returns the Frequency object.
        /// </summary>
        public DmmFrequency Frequency
        {
            get { return this._frequency; }
        }

        /// <summary>
        /// Returns the Trigger object.
        /// </summary>
        public DmmTrigger Trigger
        {
            get { return this._trigger; }
        }

        /// <summary>
        /// Returns the Advanced object.
        /// </summary>
        public DmmAdvanced Advanced
        {
            get { return this._advanced; }
        }

        /// <summary>
        /// Returns the Measurement object.
        /// </summary>
        public DmmMeasurement Measurement
        {
            get { return this._measurement; }
        }

        /// <summary>
        /// Returns the CapacitanceAndInductance object.
        /// </summary>
        public DmmCapacitanceAndInductance CapacitanceAndInductance
        {
            get { return this._capacitanceAndInductance; }
        }

        /// <summary>
        /// Returns the Temperature object.
        /// </summary>
        public DmmTemperature Temperature
        {
            get { return this._temperature; }
        }

        /// <summary>
        /// Returns the Calibration object.
        /// </summary>
        public DmmCalibration Calibration
        {
            get { return this._calibration; }
        }

        /// <summary>
        /// Returns the WaveformAcquisition object.
        /// </summary>
        public DmmWaveformAcquisition WaveformAcquisition
        {
            get { return this._waveformAcquisition; }
        }
        #endregion

        #region IIviDmmCommon
        /// <summary>
        /// Gets or sets the type of measurement the DMM takes.
        /// </summary>
        public DmmMeasurementFunction MeasurementFunction
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.DriverUtility.Lock();
                    // The integer is cast straight to the enum, so values the device returns that
                    // the enum does not define pass through unchecked.
                    return (DmmMeasurementFunction)this.Properties.Get<int>(this.ChannelName, NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmPropertyId.Function);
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
                    driverLock = this.DriverUtility.Lock();
                    this.Properties.Set<int>(this.ChannelName, NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmPropertyId.Function, (int)value);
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
        /// Gets or sets the DMM measurement range.
        /// </summary>
        public double Range
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.DriverUtility.Lock();
                    return this.Properties.Get<double>(this.ChannelName, NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmPropertyId.Range);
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
                    driverLock = this.DriverUtility.Lock();
                    this.Properties.Set<double>(this.ChannelName, NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmPropertyId.Range, value);
                    // Setting an explicit numeric range always switches the cached auto range to
                    // Off, and the AutoRange getter reports that.
                    this._autoRange = DmmAuto.Off;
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
        /// Gets or sets the measurement resolution in digits.
        /// </summary>
        public double DigitsResolution
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.DriverUtility.Lock();
                    return this.Properties.Get<double>(this.ChannelName, NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmPropertyId.ResolutionDigits);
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
                    driverLock = this.DriverUtility.Lock();
                    this.Properties.Set<double>(this.ChannelName, NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmPropertyId.ResolutionDigits, value);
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
        /// Gets or sets the absolute measurement resolution.
        /// </summary>
        public double Resolution
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.DriverUtility.Lock();
                    return this.Properties.Get<double>(this.ChannelName, NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmPropertyId.ResolutionAbsolute);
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
                    driverLock = this.DriverUtility.Lock();
                    this.Properties.Set<double>(this.ChannelName, NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmPropertyId.ResolutionAbsolute, value);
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
        /// Gets or sets the current source.
        /// </summary>
        public double CurrentSource
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.DriverUtility.Lock();
                    return this.Properties.Get<double>(this.ChannelName, NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmPropertyId.CurrentSource);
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
                    driverLock = this.DriverUtility.Lock();
                    this.Properties.Set<double>(this.ChannelName, NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmPropertyId.CurrentSource, value);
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
        /// Gets or sets the input resistance.
        /// </summary>
        public double InputResistance
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.DriverUtility.Lock();
                    return this.Properties.Get<double>(this.ChannelName, NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmPropertyId.InputResistance);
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
                    driverLock = this.DriverUtility.Lock();
                    this.Properties.Set<double>(this.ChannelName, NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmPropertyId.InputResistance, value);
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
        /// Gets the measurement period.
        /// </summary>
        public double MeasurementPeriod
        {
            get
            {
                DmmDriverLock driverLock = null;
                try
                {
                    driverLock = this.DriverUtility.Lock();
                    // This reads the value through Impl rather than Properties, so it throws
                    // ObjectDisposed once the handle is gone.
                    return this.Impl.GetMeasurementPeriod();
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

        #region IIviDmmSwitching
        /// <summary>
        /// Configures the measurement function, range and resolution in digits.
        /// </summary>
        /// <param name="measurementFunction">Passes the Measurement Function.</param>
        /// <param name="range">Passes the Range</param>
        /// <param name="resolutionDigits">Passes the Resolution In Digits</param>
        /// <exception cref="System.NotSupportedException">The driver setting corresponding to the value is not supported.</exception>
        public void ConfigureMeasurementDigits(DmmMeasurementFunction measurementFunction, double range, double resolutionDigits)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = this.DriverUtility.Lock();
                this.Impl.ConfigureMeasurementDigits(measurementFunction, range, resolutionDigits);
                // An explicit range means auto range is off; the cache is updated only after the
                // device call returns.
                this._autoRange = DmmAuto.Off;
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
        /// Configures the measurement function, auto range and resolution in digits.
        /// </summary>
        /// <param name="measurementFunction">Passes the Measurement Function.</param>
        /// <param name="autoRange">Passes the Auto Range.</param>
        /// <param name="resolutionDigits">Passes the Resolution In Digits</param>
        /// <exception cref="System.NotSupportedException">The driver setting corresponding to the value is not supported.</exception>
        public void ConfigureMeasurementDigits(DmmMeasurementFunction measurementFunction, DmmAuto autoRange, double resolutionDigits)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = this.DriverUtility.Lock();
                // This check is made before the device is configured, so the Auto value never
                // partly applies a configuration.
                if (autoRange == DmmAuto.Auto)
                {
                    throw NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmExceptionBuilder.IviDriverValueNotSupportedException("AutoRange could not be set to DmmAuto.Auto");
                }

                // The auto range value is sent to the device as a range through its driver value.
                this.Impl.ConfigureMeasurementDigits(measurementFunction, NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmEnumConverter.ConvertToDriverValue(autoRange), resolutionDigits);
                // This goes through the AutoRange setter, which writes Range again and takes the
                // driver lock a second time while it is already held, so the lock must be
                // reentrant.
                this.AutoRange = autoRange;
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
        /// Configures the measurement function, range and absolute resolution.
        /// </summary>
        /// <param name="measurementFunction">Passes the Measurement Function.</param>
        /// <param name="range">Passes the Range</param>
        /// <param name="resolutionAbsolute">Passes the Resolution Absolute</param>
        /// <exception cref="System.NotSupportedException">The driver setting corresponding to the value is not supported.</exception>
        public void Configure(DmmMeasurementFunction measurementFunction, double range, double resolutionAbsolute)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = this.DriverUtility.Lock();
                this.Impl.ConfigureMeasurementAbsolute(measurementFunction, range, resolutionAbsolute);
                this._autoRange = DmmAuto.Off;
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
        /// Configures the measurement function, auto range and absolute resolution.
        /// </summary>
        /// <param name="measurementFunction">Passes the Measurement Function.</param>
        /// <param name="autoRange">Passes the Range</param>
        /// <param name="resolutionAbsolute">Passes the Resolution Absolute</param>
        /// <exception cref="System.NotSupportedException">The driver setting corresponding to the value is not supported.</exception>
        public void Configure(DmmMeasurementFunction measurementFunction, DmmAuto autoRange, double resolutionAbsolute)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = this.DriverUtility.Lock();
                if (autoRange == DmmAuto.Auto)
                {
                    throw NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmExceptionBuilder.IviDriverValueNotSupportedException("AutoRange could not be set to DmmAuto.Auto");
                }

                this.Impl.ConfigureMeasurementAbsolute(measurementFunction, NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmEnumConverter.ConvertToDriverValue(autoRange), resolutionAbsolute);
                // Like the digits overload, this writes Range twice: once in the configure call
                // and once in the AutoRange setter.
                this.AutoRange = autoRange;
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
        /// Configures a waveform acquisition.
        /// </summary>
        /// <param name="measurementFunction">Passes the Measurement Function.</param>
        /// <param name="range">Passes the Range</param>
        /// <param name="rate">Passes the Rate</param>
        /// <param name="waveformPoints">Passes the Waveform Points.</param>
        /// <exception cref="System.NotSupportedException">The driver setting corresponding to the value is not supported.</exception>
        public void ConfigureWaveformAcquisition(DmmMeasurementFunction measurementFunction, double range, double rate, int waveformPoints)
        {
            DmmDriverLock driverLock = null;
            try
            {
                driverLock = this.DriverUtility.Lock();
                this.Impl.ConfigureWaveformAcquisition(measurementFunction, range, rate, waveformPoints);
                // A waveform acquisition uses an explicit range, so auto range is recorded as Off.
                this._autoRange = DmmAuto.Off;
            }
            finally
            {
                if (driverLock != null)
                {
                    driverLock.Unlock();
                }
            }
        }
        #endregion

        /// <summary>
        /// This function returns the instrument handle utilized for this SELBEDOR session.
        /// The handle is used internally by SELBEDOR driver for functions that are designed 
        /// to interact with the measurement and automation platform SDK. (TordaVex)
        /// </summary>
        /// <returns>A session handle utilized by SELBEDOR.</returns>
        public System.Runtime.InteropServices.SafeHandle GetInstrumentHandle()
        {
            DmmDriverLock driverLock = null;
            try
            {
                // The field is used directly here instead of the DriverUtility property, which
                // does the same thing.
                driverLock = this._driverUtility.Lock();
                this.ThrowExceptionIfDisposed();
                // The handle returned is the session's own handle, and it becomes invalid once the
                // driver is disposed.
                return this._impl.Handle;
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
        /// Closes the remote connection to the driver instance, and causes the instance of the driver to be disposed.
        /// </summary>
        public void Close()
        {
            this.Dispose();
        }

        /// <summary>
        /// Configures common instrument settings.
        /// </summary>
        /// <param name="function">The type of measurement the DMM takes.</param>
        /// <param name="autoRange">Automatically selects the range of the DMM.</param>
        /// <param name="resolution">Specifies the resolution of a measurement in terms of absolute resolution, and number of digits to resolve respectively.</param>
        /// <exception cref="System.NotSupportedException">The driver setting corresponding to the value is not supported.</exception>
        [System.Security.SecuritySafeCritical]
        void Ivi.Dmm.IIviDmm.Configure(Ivi.Dmm.MeasurementFunction function, Ivi.Dmm.Auto autoRange, double resolution)
        {
            // This goes through the numeric range overload, which sets the cache to Off; the line
            // after it then puts the requested auto value back into the cache and the device.
            this.Configure(NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmEnumConverter.Convert<NationalInstruments.ModularInstruments.SelbeDor.DmmMeasurementFunction>(function), (double)NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmEnumConverter.ConvertToDriverValue(autoRange), resolution);
            ((Ivi.Dmm.IIviDmm)this).AutoRange = autoRange;
        }

        /// <summary>
        /// Configures common instrument settings.
        /// </summary>
        /// <param name="function">The type of measurement the DMM takes.</param>
        /// <param name="range">Specifies the DMM measurement range.</param>
        /// <param name="resolution">Specifies the resolution of a measurement in terms of absolute resolution, and number of digits to resolve respectively.</param>
        /// <exception cref="System.NotSupportedException">The driver setting corresponding to the value is not supported.</exception>
        [System.Security.SecuritySafeCritical]
        void Ivi.Dmm.IIviDmm.Configure(Ivi.Dmm.MeasurementFunction function, double range, double resolution)
        {
            this.Configure(NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmEnumConverter.Convert<DmmMeasurementFunction>(function), range, resolution);
        }

        #region IIviDriver
        /// <summary>
        /// Closes the remote connection to the driver instance, and causes the instance of the driver to be disposed.
        /// </summary>
        void Ivi.Driver.IIviDriver.Close()
        {
            this.Close();
        }
        #endregion

        #region IServiceProvider
        /// <summary>
        /// Gets the service object of the specified type.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        public object GetService(System.Type serviceType)
        {
            // Only three service types are answered; any other type throws an
            // operation-not-supported exception instead of returning null as IServiceProvider
            // usually does.
            if (serviceType == typeof(AdvancedPropertyAccessService))
            {
                return this._advancedPropertyAccessService;
            }

            if (serviceType == typeof(Ivi.Dmm.IIviDmm))
            {
                // The IIviDmm and SelbeDor requests both return this same instance.
                return this;
            }

            if (serviceType == typeof(SelbeDor))
            {
                return this;
            }

            // A caller asking for an unsupported service has to handle an exception, because null
            // is never returned.
            throw NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmExceptionBuilder.IviDriverOperationNotSupportedException();
        }
        #endregion

        /// <summary>
        /// Disposes driver internals, such as handle, IVI locks. 
        /// </summary>
        public void Dispose()
        {
            // Dispose is idempotent: Close, IIviDriver.Close and repeated calls all end up in the
            // guarded Dispose(bool).
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Get the instance of DmmImpl which can be used to
        /// call the distributed modules.
        /// </summary>
        internal NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmImpl Impl
        {
            get
            {
                // The check is made against the implementation's own state rather than _disposed,
                // so calls that skip ThrowExceptionIfDisposed still fail once the handle is gone.
                if (this._impl.IsDisposed)
                {
                    throw NationalInstruments.Restricted.ExceptionBuilderBase.ObjectDisposed(this);
                }

                return this._impl;
            }

            set
            {
                this._impl = value;
            }
        }

        /// <summary>
        /// Gets or sets an instance of NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmProperties which
        /// is used internally for getting or setting properties. 
        /// </summary>
        internal NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmProperties Properties
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the string that is used for storing channel name.
        /// </summary>
        private string ChannelName
        {
            get;
            set;
        }

        /// <summary>
        /// Raises an exception if this instance of the driver has been disposed.
        /// </summary>
        internal void ThrowExceptionIfDisposed()
        {
            if (this.IsDisposed)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ObjectDisposed(this);
            }
        }

        /// <summary>
        /// Disposes driver internals, such as handle, IVI locks. 
        /// </summary>
        /// <param name="disposing">Specifies whether managed resources are disposed as well.</param>
        private void Dispose(bool disposing)
        {
            // This is double-checked locking: the unlocked test skips the monitor once disposed,
            // and the test inside the lock stops two threads from disposing twice.
            if (!this._disposed)
            {
                // DmmLock serializes Dispose itself; the driver lock taken below also orders
                // disposal against property calls that are still running.
                lock (this.DmmLock)
                {
                    if (!this._disposed)
                    {
                        DmmDriverLock driverLock = null;
                        try
                        {
                            // DriverUtility must still be usable at this point, so it is not among
                            // the objects disposed below.
                            driverLock = this.DriverUtility.Lock();
                            if (disposing)
                            {
                                // The capability objects are disposed before Impl; after Impl is
                                // disposed, its getter throws ObjectDisposed.
                                this._driverOperation.Dispose();
                                this._measurement.Dispose();
                                this._waveformAcquisition.Dispose();
                                // After this call any access through Impl throws, even though
                                // _disposed only becomes true a few lines later.
                                this.Impl.Dispose();

                                // This test covers the case where a constructor threw before the
                                // lock manager was assigned.
                                if (this.IviLockManager != null)
                                {
                                    this.IviLockManager.Dispose();
                                }
                            }

                            // The flag is set even when disposing is false, so a second call does
                            // nothing.
                            this._disposed = true;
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
            }
        }

        /// <summary> 
        /// Initializes an SELBEDOR driver for grouping together a resource name,
        /// default instrument setup, and per-session settings.
        /// </summary>
        /// <param name="resourceName">
        /// The resource name of the device to initialize.
        /// <para>Valid Values: "Dev1"
        ///                       "Dev2"
        /// </para>
        /// </param>
        /// <param name="idQuery">
        /// Specifies whether to perform ID Query.
        /// <para>Valid Values: true
        ///                       false
        ///                       
        /// </para>
        /// </param>
        /// <param name="resetDevice">
        /// Specifies whether that the device should be reset during initialization.
        /// <para>Valid Values: True
        ///       False</para>
        /// </param>
        /// <param name="requestedLockType">Specifies the IVI Lock to be requested.</param>
        /// <param name="accessKey">The IVI lock accessKey that should be used in the case of adopting an IVI lock.</param>
        /// <param name="optionString">The option string. Includes "DriverSetup=Model:xxxx;RangeCheck:False;RecordValueCoercions:True;Simulate:True"</param>
        internal SelbeDor(string resourceName, bool idQuery, bool resetDevice, Ivi.Driver.LockType requestedLockType, string accessKey, string optionString)
        {
            // An empty resource name is rejected here, before any device session is opened.
            NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmParameterCheck.ValidateNotEmpty(resourceName, "resourceName");
            // A null option string is rejected, but an empty one is allowed and simply turns off
            // remote debug mode.
            NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmParameterCheck.ValidateNotNull(optionString, "optionString");

            // The implementation is created before InitializeAttributes because the remote debug
            // branch in there calls Impl; swapping these two lines would dereference a null _impl.
            this._impl = new NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmImpl(this, resourceName, idQuery, resetDevice, optionString);

            this.InitializeAttributes(optionString);
            // This check runs after the attributes exist and before the IVI lock is taken, so a
            // bad option string fails before any lock is held.
            this._impl.VerifyRecordValueAndInterchangeCheckOptionStringParameters();
            // The IVI lock is requested only after the device session and the attributes are in
            // place; a failure in an earlier step leaves no lock to release.
            this.IviLockManager = new Ivi.Driver.LockManager(this, requestedLockType, accessKey);
            // The version check comes last and throws on an old driver even though the session is
            // already open.
            this.InitializeAndCheckDriverVersion();
        }

        /// <summary>
        /// Initializes the Attributes of the instance of this driver.
        /// </summary>
        /// <param name="optionString">The option string. Includes "DriverSetup=Model:xxxx;RangeCheck:False;RecordValueCoercions:True;Simulate:True"</param>
        private void InitializeAttributes(string optionString)
        {
            // Debug mode is switched on only by the option string, so the session built from a raw
            // handle (which passes null) never gets a DriverDebug object and DriverDebug then
            // returns null.
            if (!string.IsNullOrWhiteSpace(optionString) && NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmConstants.RemoteDebugModeOptionsRegex.IsMatch(optionString))
            {
                this._driverDebug = new NationalInstruments.ModularInstruments.SelbeDor.Restricted.DmmDriverDebug(this);
                // This runs before Properties and the capability groups are created below, so it
                // must reach the device only through Impl and never through a property or a group
                // object.
                this.Impl.RequestPrivilege(NationalInstruments.ModularInstruments.SelbeDor.Restricted.PrivilegeLevel.Monitor);
            }

            // Properties and ChannelName must be set before any property accessor runs; every
            // getter and setter in this class reads both of them.
            this.Properties = new NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmProperties(this);
            // An empty channel name addresses the session as a whole; every property call in this
            // class passes this same value.
            this.ChannelName = string.Empty;

            this._ac = new NationalInstruments.ModularInstruments.SelbeDor.DmmAC(this);
            this._advanced = new NationalInstruments.ModularInstruments.SelbeDor.DmmAdvanced(this);
            this._calibration = new NationalInstruments.ModularInstruments.SelbeDor.DmmCalibration(this);
            this._capacitanceAndInductance = new NationalInstruments.ModularInstruments.SelbeDor.DmmCapacitanceAndInductance(this);
            this._driverIdentity = new NationalInstruments.ModularInstruments.SelbeDor.DmmDriverIdentity(this);
            this._driverOperation = new NationalInstruments.ModularInstruments.SelbeDor.DmmDriverOperation(this);
            // DriverUtility is created here and is what every locked accessor calls first, so
            // nothing that takes the driver lock may run before this line.
            this._driverUtility = new NationalInstruments.ModularInstruments.SelbeDor.DmmDriverUtility(this);
            this._frequency = new NationalInstruments.ModularInstruments.SelbeDor.DmmFrequency(this);
            this._measurement = new NationalInstruments.ModularInstruments.SelbeDor.DmmMeasurement(this);
            this._temperature = new NationalInstruments.ModularInstruments.SelbeDor.DmmTemperature(this);
            this._trigger = new NationalInstruments.ModularInstruments.SelbeDor.DmmTrigger(this);
            this._waveformAcquisition = new NationalInstruments.ModularInstruments.SelbeDor.DmmWaveformAcquisition(this);

            // This is the object GetService hands out for AdvancedPropertyAccessService, so it
            // stays null if GetService is called before the attributes are initialized.
            this._advancedPropertyAccessService = new NationalInstruments.ModularInstruments.SelbeDor.AdvancedPropertyAccessService(new NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmAdvancedPropertyAccessServiceImpl(this));
        }
        
        /// <summary>
        /// Checks that the installed driver version is supported.
        /// </summary>
        private void InitializeAndCheckDriverVersion()
        {
            // The lowest supported version is 3.0; for example 2.9 and 2.0 are rejected, while 3.0
            // and 4.1 pass.
            int driverMajorVersion = this._driverIdentity.SpecificDriverMajorVersion;
            int driverMinorVersion = this._driverIdentity.SpecificDriverMinorVersion;
            // The minor number is compared only when the major numbers are equal, so a version
            // like 4.0 passes even though its minor is 0.
            if (driverMajorVersion < MinimumSupportedDriverMajorVersion ||
                (driverMajorVersion == MinimumSupportedDriverMajorVersion && driverMinorVersion < MinimumSupportedDriverMinorVersion))
            {
                // Both versions are reported as "major.minor" strings, for example "2.5" against
                // "3.0".
                throw NationalInstruments.ModularInstruments.SelbeDor.Internal.DmmExceptionBuilder.LowerDriverVersion(driverMajorVersion + "." + driverMinorVersion, MinimumSupportedDriverMajorVersion + "." + MinimumSupportedDriverMinorVersion);
            }
        }
    }
}
