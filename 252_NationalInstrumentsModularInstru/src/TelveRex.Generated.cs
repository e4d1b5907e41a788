namespace NationalInstruments.ModularInstruments.TelveRex
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using NationalInstruments;
    using NationalInstruments.ModularInstruments;
    using NationalInstruments.ModularInstruments.TelveRex.Internal;

    public sealed class ScopeChannel : ScopeSubObject, Ivi.Scope.IIviScopeChannel, Ivi.Driver.IIviRepeatedCapabilityIdentification
    {
        private readonly ScopeChannelMeasurement _measurement;

        private readonly ScopeChannelOnboardSignalProcessing _onboardSignalProcessing;

        /// <summary>
        /// The channel string is checked for null before the child objects are built, so the
        /// measurement and onboard-signal-processing objects always share this channel's string.
        /// </summary>
        internal ScopeChannel(TelveRex session, string channelString) : base(session, channelString) // Call session-specific
        {
            ScopeParameterCheck.ValidateNotNull(channelString, nameof(channelString));
            // Children receive ChannelString from the base class rather than the raw argument, so
            // all three objects address the session with the same value.
            _measurement = new ScopeChannelMeasurement(session, ChannelString);
            _onboardSignalProcessing = new ScopeChannelOnboardSignalProcessing(session, ChannelString);
        }

        public ScopeChannelMeasurement Measurement
        {
            get
            {
                // The cached child object is never rebuilt; the disposal check is the only thing
                // that stops it being handed out after the session is gone.
                this.Session.ThrowIfDisposed();
                return _measurement;
            }
        }

        // Begin generated section for ScopeChannel (ScopeChannel.cs)

        /// <summary>
        /// Gets or sets the input range of the specified channel.
        /// </summary>
        public double Range
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    // Range is read back from the session each time rather than cached, so it
                    // reflects any coercion the session applied when it was set.
                    return Session.Properties.GetDouble(ScopePropertyId.VerticalRange, ChannelString);
                }
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.VerticalRange, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the input offset of the specified channel.
        /// </summary>
        public double Offset
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(ScopePropertyId.VerticalOffset, ChannelString);
                }
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.VerticalOffset, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the coupling of the related attributes.
        /// </summary>
        public ScopeVerticalCoupling Coupling
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (ScopeVerticalCoupling)Session.Properties.GetEnum(ScopePropertyId.VerticalCoupling, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(ScopePropertyId.VerticalCoupling, ChannelString, (int)value);
                }
            }
        }

        /// <summary>
        /// Gets or sets a Boolean value that indicates whether to enable or disable the specified channel.
        /// </summary>
        public bool Enabled
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    return (bool)Session.Properties.GetBoolean(ScopePropertyId.ChannelEnabled, ChannelString);
                }
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(ScopePropertyId.ChannelEnabled, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to correct for timing errors among the digitizers when performing a
        /// time-interleaved acquisition.
        /// </summary>
        public bool EnableInterleavingOffsetCorrection
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (bool)Session.Properties.GetBoolean(ScopePropertyId.InterleavingOffsetCorrectionEnabled, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(ScopePropertyId.InterleavingOffsetCorrectionEnabled, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to interleave the samples that the digitizers acquire when performing a
        /// time-interleaved acquisition.
        /// </summary>
        public bool EnableTimeInterleavedSampling
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (bool)Session.Properties.GetBoolean(ScopePropertyId.EnableTimeInterleavedSampling, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(ScopePropertyId.EnableTimeInterleavedSampling, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the probe attenuation.
        /// </summary>
        public double ProbeAttenuation
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(ScopePropertyId.ProbeAttenuation, ChannelString);
                }
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.ProbeAttenuation, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the high pass filter frequency.
        /// </summary>
        public double HighPassFilterFrequency
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(ScopePropertyId.HighPassFilterFrequency, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.HighPassFilterFrequency, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum input frequency on the selected channel(s). If you set this property to 0, the driver chooses a value.
        /// </summary>
        public double InputFrequencyMax
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Per the summary, writing 0 lets the driver pick the value, so a read after
                    // writing 0 may return a value other than 0.
                    return Session.Properties.GetDouble(ScopePropertyId.MaxInputFrequency, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.MaxInputFrequency, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the input impedance of the specified channel.
        /// </summary>
        public double InputImpedance
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(ScopePropertyId.InputImpedance, ChannelString);
                }
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.InputImpedance, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the terminal configuration mode of a channel.
        /// </summary>
        public ScopeChannelTerminalConfiguration TerminalConfiguration
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (ScopeChannelTerminalConfiguration)Session.Properties.GetEnum(ScopePropertyId.ChannelTerminalConfiguration, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(ScopePropertyId.ChannelTerminalConfiguration, ChannelString, (int)value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of flex FIR anti-aliasing filter applied to digitizer or oscilloscope channel data.
        /// </summary>
        public ScopeFlexFirAntiAliasFilterType FlexFirAntiAliasFilterType
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (ScopeFlexFirAntiAliasFilterType)Session.Properties.GetEnum(ScopePropertyId.FlexFirAntialiasFilterType, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(ScopePropertyId.FlexFirAntialiasFilterType, ChannelString, (int)value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the digital gain applied to channel data.
        /// </summary>
        public double DigitalGain
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(ScopePropertyId.DigitalGain, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.DigitalGain, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the digital offset applied to channel data.
        /// </summary>
        public double DigitalOffset
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(ScopePropertyId.DigitalOffset, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.DigitalOffset, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Provides scaling aspects when using flex resolution digitizers.
        /// </summary>
        public ScopeChannelOnboardSignalProcessing OnboardSignalProcessing
        {
            get
            {
                this.Session.ThrowIfDisposed();
                return _onboardSignalProcessing;
            }
        }

        /// <summary>
        /// Gets or sets whether the oscilloscope bandpass filter is enabled.
        /// </summary>
        public bool BandpassFilterEnabled
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (bool)Session.Properties.GetBoolean(ScopePropertyId.BandpassFilterEnabled, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(ScopePropertyId.BandpassFilterEnabled, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether dither is enabled on the selected channel data.
        /// </summary>
        public bool DitherEnabled
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (bool)Session.Properties.GetBoolean(ScopePropertyId.DitherEnabled, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(ScopePropertyId.DitherEnabled, ChannelString, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the cable sense mode.
        /// </summary>
        public ScopeCableSenseMode CableSenseMode
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (ScopeCableSenseMode)Session.Properties.GetEnum(ScopePropertyId.CableSenseMode, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(ScopePropertyId.CableSenseMode, ChannelString, (int)value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the cable sense drive voltage.
        /// </summary>
        public double CableSenseVoltage
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (double)Session.Properties.GetDouble(ScopePropertyId.CableSenseVoltage, ChannelString);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.CableSenseVoltage, ChannelString, value);
                }
            }
        }

        #region IIviScopeChannel
        /// <summary>
        /// Gets the name of the specified channel.
        /// </summary>
        public string Name
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                this.Session.ThrowIfDisposed();
                // Name is the channel string exactly as passed to the indexer, which can be a list
                // or range rather than one channel.
                return ChannelString;
            }
        }

        public void GetFrequencyResponse(out double[] frequencies, out double[] amplitudes, out double[] phases)
        {
            using (Session.Utility.Lock())
            {
                // Name is used here so this call performs the same disposal check before the lock
                // is taken.
                Session.Impl.GetFrequencyResponse(Name, out frequencies, out amplitudes, out phases);
            }
        }

        // End generated section for ScopeChannel (ScopeChannel.cs)

        // Emit Additional Methods
        /// <summary>
        /// Gets a description about the channel.
        /// </summary>
        /// <returns>A string containing the description of the channel.</returns>
        [System.Security.SecuritySafeCritical]
        public override string ToString()
        {
            this.Session.ThrowIfDisposed();
            // Uses the channel string exactly as given, so a list or range appears here in full.
            return ("Channel " + ChannelString);
        }

        // Begin generated section after additional methods for ScopeChannel (ScopeChannel.cs)
        /// <summary>
        /// Configures common, vertical settings for the specified channel.
        /// </summary>
        /// <param name="verticalRange">Sets the input range of the specified channel.</param>
        /// <param name="verticalOffset">Sets the input offset of the specified channel.</param>
        /// <param name="verticalCoupling">Sets the coupling setting for the specified attribute.</param>
        /// <param name="probeAttenuation">Specifies the scaling of the attached probe</param>
        /// <param name="enabled">Sets whether to enable the channel.</param>
        public void Configure(double verticalRange, double verticalOffset, ScopeVerticalCoupling verticalCoupling, double probeAttenuation, bool enabled)
        {
            using (Session.Utility.Lock())
            {
                // All five vertical settings go to the session in one call instead of five
                // property sets, so they are applied together rather than one at a time.
                Session.Impl.ConfigureVertical(ChannelString, verticalRange, verticalOffset, (int)verticalCoupling, probeAttenuation, enabled);
            }
        }

        /// <summary>
        /// Allows users to configure both the impedance and maximum input frequency for the specified channel(s).
        /// </summary>
        /// <param name="inputImpedance"></param>
        /// <param name="inputFrequencyMax"></param>
        [System.Security.SecuritySafeCritical]
        public void ConfigureCharacteristics(double inputImpedance, double inputFrequencyMax)
        {
            using (Session.Utility.Lock())
            {
                // Impedance and maximum input frequency are passed together so neither is applied
                // alone against the other's old value.
                Session.Impl.ConfigureChannelCharacterstics(ChannelString, inputImpedance, inputFrequencyMax);
            }
        }

        public ScopeCoefficientInfo[] GetScalingCoefficients()
        {
            using (Session.Utility.Lock())
            {
                // Whatever array the session returns is passed straight to the caller.
                return Session.Impl.GetScalingCoefficients(ChannelString);
            }
        }

        public ScopeCoefficientInfo[] GetNormalizationCoefficients()
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetNormalizationCoefficients(ChannelString);
            }
        }
        // End generated section for ScopeChannel (ScopeChannel.cs) after additional methods
        // End Emit Additional Methods

        // Emit Additional Interface Implementations
        // Emit Interface Implementations for inteface Ivi.Scope.IIviScopeChannel
        // Emit Interface Implementation methods for inteface Ivi.Scope.IIviScopeChannel

        // Inlined Interface IIviScopeChannel Begin ScopeChannel Internal.
        [System.Security.SecuritySafeCritical]
        void Ivi.Scope.IIviScopeChannel.Configure(double range, double offset, Ivi.Scope.VerticalCoupling coupling, bool probeAttenuationAuto, bool enabled)
        {
            // The automatic probe attenuation overload of the IVI interface is rejected; only the
            // overload with a numeric attenuation is carried out.
            throw ScopeExceptionBuilder.IviDriverOperationNotSupported(ScopeResourceString.OperationNotSupported, null);
        }

        [System.Security.SecuritySafeCritical]
        void Ivi.Scope.IIviScopeChannel.Configure(double range, double offset, Ivi.Scope.VerticalCoupling coupling, double probeAttenuation, bool enabled)
        {
            using (Session.Utility.Lock())
            {
                 // The IVI coupling value is converted to this driver's coupling enumeration
                 // before its integer value is sent, since the two enumerations are separate
                 // types.
                 Session.Impl.ConfigureChannel(ChannelString, range, offset, (int)ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(coupling), probeAttenuation, enabled);
            }
        }
        // Inlined Interface IIviScopeChannel End ScopeChannel Internal.

        // Inlined Interface IIviScopeChannel Begin ScopeChannel Internal.
        Ivi.Scope.VerticalCoupling Ivi.Scope.IIviScopeChannel.Coupling
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    // Goes through the public Coupling property, which takes the session lock
                    // again; this nesting works only if that lock can be entered again by the
                    // thread that holds it.
                    return ScopeEnumConverter.ConvertSpecificDriverEnumToIviEnum(this.Coupling);
                }
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    // Converts the IVI value first, then takes the public setter's nested lock; an
                    // IVI value with no driver counterpart is handled by the converter before any
                    // write.
                    this.Coupling = ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(value);
                }
            }
        }
        // Inlined Interface IIviScopeChannel End ScopeChannel Internal.

        // Inlined Interface IIviScopeChannel Begin ScopeChannel Internal.
        double Ivi.Scope.IIviScopeChannel.InputFrequencyMaximum
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    // The IVI name maps onto InputFrequencyMax, so writing 0 here also leaves the
                    // choice to the driver.
                    return this.InputFrequencyMax;
                }
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    this.InputFrequencyMax = value;
                }
            }
        }
        // Inlined Interface IIviScopeChannel End ScopeChannel Internal.

        // Inlined Interface IIviScopeChannel Begin ScopeChannel Internal.
        Ivi.Scope.IIviScopeChannelMeasurement Ivi.Scope.IIviScopeChannel.Measurement
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                // No lock is needed here, since the public property only checks disposal and
                // returns the cached object.
                return this.Measurement;
            }
        }
        // Inlined Interface IIviScopeChannel End ScopeChannel Internal.

        // Inlined Interface IIviScopeChannel Begin ScopeChannel Internal.
        bool Ivi.Scope.IIviScopeChannel.ProbeAttenuationAuto
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                 // Automatic probe attenuation is not offered in either direction; reads throw as
                 // well as writes.
                 throw ScopeExceptionBuilder.IviDriverOperationNotSupported(ScopeResourceString.OperationNotSupported, null);
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                 throw ScopeExceptionBuilder.IviDriverOperationNotSupported(ScopeResourceString.OperationNotSupported, null);
            }
        }
        // Inlined Interface IIviScopeChannel End ScopeChannel Internal.

        #endregion // IIviScopeChannel
    }

    public sealed class ScopeDigitalEdgeAdvanceTrigger : ScopeSubObject
    {
        internal ScopeDigitalEdgeAdvanceTrigger(TelveRex session) : base(session) // Call session-specific
        {
        }

        // Begin generated section for ScopeDigitalEdgeAdvanceTrigger (ScopeDigitalEdgeAdvanceTrigger.cs)

        /// <summary>
        /// Gets or sets the source terminal for the Digital Edge Advance Trigger.
        /// </summary>
        public ScopeAdvanceTriggerSource Source
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The source is stored in the session as a string and cast to the driver's
                    // source type, so a value the session holds keeps whatever text it has.
                    return (ScopeAdvanceTriggerSource)Session.Properties.GetString(ScopePropertyId.AdvTrigSrc);
                }
            }

            set
            {
                // Null is rejected before the lock is taken, so a bad value never reaches the
                // session.
                ScopeParameterCheck.ValidatePropertyNotNull(value, "Source");
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetString(ScopePropertyId.AdvTrigSrc, (string)value);
                }
            }
        }

        // End generated section for ScopeDigitalEdgeAdvanceTrigger (ScopeDigitalEdgeAdvanceTrigger.cs)
    }

    public sealed class ScopeDigitalEdgeArmReferenceTrigger : ScopeSubObject
    {
        internal ScopeDigitalEdgeArmReferenceTrigger(TelveRex session) : base(session) // Call session-specific
        {
        }

        // Begin generated section for ScopeDigitalEdgeArmReferenceTrigger (ScopeDigitalEdgeArmReferenceTrigger.cs)

        /// <summary>
        /// Gets or sets the source terminal for the Digital Edge ArmReference Trigger.
        /// </summary>
        public ScopeArmReferenceTriggerSource Source
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (ScopeArmReferenceTriggerSource)Session.Properties.GetString(ScopePropertyId.ArmRefTrigSrc);
                }
            }

            set
            {
                ScopeParameterCheck.ValidatePropertyNotNull(value, "Source");
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetString(ScopePropertyId.ArmRefTrigSrc, (string)value);
                }
            }
        }

        // End generated section for ScopeDigitalEdgeArmReferenceTrigger (ScopeDigitalEdgeArmReferenceTrigger.cs)
    }

    public sealed class ScopeDigitalEdgeStartTrigger : ScopeSubObject
    {
        internal ScopeDigitalEdgeStartTrigger(TelveRex session) : base(session) // Call session-specific
        {
        }

        // Begin generated section for ScopeDigitalEdgeStartTrigger (ScopeDigitalEdgeStartTrigger.cs)

        /// <summary>
        /// Gets or sets the source terminal for the Digital Edge Start Trigger.
        /// </summary>
        public ScopeDigitalEdgeStartTriggerSource Source
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (ScopeDigitalEdgeStartTriggerSource)Session.Properties.GetString(ScopePropertyId.AcqArmSource);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetString(ScopePropertyId.AcqArmSource, (string)value);
                }
            }
        }

        // End generated section for ScopeDigitalEdgeStartTrigger (ScopeDigitalEdgeStartTrigger.cs)
    }

    public sealed class ScopeCalibration : ScopeSubObject
    {
        private ScopeExternalCalibration _scopeExternalCalibration;

        private ScopeSelfCalibration _scopeSelfCalibration;

        private ScopeCalibrationUtility _scopeCalibrationUtility;

        internal ScopeCalibration(TelveRex session) : base(session) // Call session-specific
        {
            // All three calibration objects are built once with the session and never replaced;
            // the getters only add the disposal check.
            _scopeCalibrationUtility = new ScopeCalibrationUtility(session);
            _scopeExternalCalibration = new ScopeExternalCalibration(session);
            _scopeSelfCalibration = new ScopeSelfCalibration(session);
        }

        // Begin generated section for ScopeCalibration (ScopeCalibration.cs)

        /// <summary>
        /// Gets the external calibration object.
        /// </summary>
        public ScopeExternalCalibration External
        {
            get
            {
                // Checked on every access so a caller holding this object cannot reach calibration
                // objects after the session is disposed.
                this.Session.ThrowIfDisposed();
                return _scopeExternalCalibration;
            }
        }

        /// <summary>
        /// Gets the self-calibration object.
        /// </summary>
        public ScopeSelfCalibration Self
        {
            get
            {
                this.Session.ThrowIfDisposed();
                return _scopeSelfCalibration;
            }
        }

        /// <summary>
        /// Gets the calibration utility object.
        /// </summary>
        public ScopeCalibrationUtility Utility
        {
            get
            {
                this.Session.ThrowIfDisposed();
                return _scopeCalibrationUtility;
            }
        }
        // End generated section for ScopeCalibration (ScopeCalibration.cs)
    }

    public sealed class ScopeChannelCollection : ScopeSubObject, Ivi.Scope.IIviScopeChannelCollection, Ivi.Driver.IIviRepeatedCapabilityCollection<Ivi.Scope.IIviScopeChannel>, IEnumerable<Ivi.Scope.IIviScopeChannel>, System.Collections.IEnumerable, Ivi.Driver.IIviRepeatedCapabilityCollection<ScopeChannel>, IEnumerable<ScopeChannel>
    {
        /// <summary>
        /// Keyed by the exact caller string, so two spellings of the same channel become two
        /// separate entries and two separate objects.
        /// </summary>
        private readonly Dictionary<string, ScopeChannel> _singleChannels;
        private readonly Dictionary<string, ScopeChannel> _listOrRangeChannels;

        internal ScopeChannelCollection(TelveRex session) : base(session) // Call session-specific
        {
            _singleChannels = new Dictionary<string, ScopeChannel>();
            _listOrRangeChannels = new Dictionary<string, ScopeChannel>();
        }

        // Begin generated section for ScopeChannelCollection (ScopeChannel.cs)

        /// <summary>
        /// Indicates the number of single named channels accessed through this collection.
        /// </summary>
        public int Count
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                // Counts only the single-name channels fetched so far through the indexer, not the
                // channels the instrument has; before any lookup this is zero.
                return _singleChannels.Count;
            }
        }

        /// <summary>
        /// Returns an instance of ScopeChannel for the specified channel string.
        /// </summary>
        /// <param name="name">The channel string for which to return a ScopeChannel instance.</param>
        /// <returns>Reference to the specified ScopeChannel.</returns>
        public ScopeChannel this[string name]
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                ScopeParameterCheck.ValidateNotNull(name, "name");
                ScopeChannel scopeChannel;
                // Both caches are checked before parsing, so a name seen before never reaches the
                // session again and always yields the same ScopeChannel instance, whether it named
                // one channel or a list or range.
                lock (_singleChannels)
                {
                    if (_singleChannels.TryGetValue(name, out scopeChannel) || _listOrRangeChannels.TryGetValue(name, out scopeChannel))
                    {
                        return scopeChannel;
                    }
                }
                
                // A channel object is created for any non-null name, even one the session later
                // reports as naming zero channels; such an object is returned but never cached, so
                // each lookup of that name builds a new instance and parses again.
                int numberOfNames = 0;
                scopeChannel = new ScopeChannel(Session, name);
                using (Session.Utility.Lock())
                {
                    // Only the parse runs under the session lock; the cache lookups and inserts
                    // around it are guarded by the collection's own lock, and the insert checks
                    // again so a name first added by another thread is returned instead.
                    numberOfNames = Session.Impl.ParseNumberOfChannels(name);
                }
                // A count of zero or less leaves the name out of both caches, so it counts toward
                // nothing and is never enumerated.
                if (numberOfNames > 0)
                {
                    lock (_singleChannels)
                    {
                        ScopeChannel cachedChannel;
                        if (_singleChannels.TryGetValue(name, out cachedChannel) || _listOrRangeChannels.TryGetValue(name, out cachedChannel))
                        {
                            return cachedChannel;
                        }
                        // Exactly one parsed name goes to the single-channel cache, which is what
                        // Count and enumeration report; a name such as a list or range that parses to
                        // several channels is kept apart so it never inflates Count or appears twice
                        // when enumerating.
                        if (numberOfNames == 1)
                        {
                            _singleChannels.Add(name, scopeChannel);
                        }
                        else
                        {
                            _listOrRangeChannels.Add(name, scopeChannel);
                        }
                    }
                }
                return scopeChannel;
            }
        }

        // End generated section for ScopeChannelCollection (ScopeChannel.cs)

        // Emit Additional IEnumerAble methods
        /// <summary>
        /// Returns an IEnumerator containing all of the accessed ScopeChannel objects (from previous calls to the indexer).
        /// </summary>
        /// <returns>An enumerator that contains all of the accessed ScopeChannel objects (from previous calls to the indexer).</returns>
        [System.Security.SecuritySafeCritical]
        public IEnumerator<ScopeChannel> GetEnumerator()
        {
            // Enumerates only cached single-name channels in dictionary order; list or range
            // entries are left out, and adding a new name while enumerating invalidates this
            // enumerator.
            return _singleChannels.Values.GetEnumerator();
        }

        // Emit Additional Interface Implementations
        // Emit Interface Implementation methods for inteface Ivi.Scope.IIviScopeChannelCollection

        // Not inlined inteface IIviScopeChannelCollection member Item
        Ivi.Scope.IIviScopeChannel Ivi.Driver.IIviRepeatedCapabilityCollection<Ivi.Scope.IIviScopeChannel>.this[string name]
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                return (Ivi.Scope.IIviScopeChannel)this[name];
            }
        }

        // Not inlined inteface IIviScopeChannelCollection member GetEnumerator
        [System.Security.SecuritySafeCritical]
        IEnumerator<Ivi.Scope.IIviScopeChannel> IEnumerable<Ivi.Scope.IIviScopeChannel>.GetEnumerator()
        {
            // The cast only succeeds because ScopeChannel implements IIviScopeChannel and
            // IEnumerator<T> is covariant; the enumerator returned still yields only single-name
            // channels.
            return (IEnumerator<Ivi.Scope.IIviScopeChannel>)GetEnumerator();
        }

        // Not inlined inteface IIviScopeChannelCollection member IEnumerable.GetEnumerator
        [System.Security.SecuritySafeCritical]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        // End Emit Additional Interface Implementations
    }
}
