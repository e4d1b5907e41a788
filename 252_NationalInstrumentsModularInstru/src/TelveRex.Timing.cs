using System.Text;
using NationalInstruments; // for PrecisionTimeSpan
using NationalInstruments.ModularInstruments.TelveRex.Internal;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Represents an object containing properties, methods, and events to configure the sample and reference clock timing.
    /// </summary>
    /// <remarks>
    /// <para>
    ///   The <see cref="TelveRex" /> class contains an instance of this object called <see cref="TelveRex.Timing" />. To configure the events and properties that trigger acquisition on an NI digitizer, refer to <tt>Configuring Acquisition Triggers</tt> in the product documentation.
    /// </para>
    /// </remarks>
    public sealed class ScopeTiming : ScopeSubObject
    {
        private ScopeFractionalResample _fractionalResample;

        internal ScopeTiming(TelveRex session)
            : base(session)
        {
            // Built once and shared, like the trigger DigitalEdge objects; it uses the same
            // session.
            _fractionalResample = new ScopeFractionalResample(session);
        }

        /// <summary>
        /// Configures properties related to the horizontal scale.
        /// </summary>
        /// <include file='TelveRexDocumentation.xml' path='TelveRexDocs/Members[@name="ConfigureHorizontalTiming"]/Remarks/*' />
        /// <seealso cref="ScopeAcquisition.NumberOfPointsMin" />
        /// <seealso cref="NumberOfRecordsToAcquire" />
        /// <seealso cref="ScopeReferenceTrigger.ReferencePosition" />
        /// <seealso cref="EnforceRealtime" />
        /// <seealso cref="ScopeAcquisition.SampleRateMin" />
        public void ConfigureTiming(double sampleRateMin, int numberOfPointsMin, double referencePosition, int numberOfRecords, bool enforceRealtime)
        {
            using (Session.Utility.Lock())
            {
                // All five horizontal settings are applied in a single Impl call, so the device
                // sees them as one configuration rather than a sequence of individual property
                // writes.
                Session.Impl.ConfigureHorizontalTiming(sampleRateMin, numberOfPointsMin, referencePosition, numberOfRecords, enforceRealtime);
            }
        }

        /// <summary>
        /// <para>
        ///   Configures properties related to the clocks of the device.
        /// </para>
        /// <para>
        ///   Refer to <a href="telverex_HowToSynchronize.html#advancedconfiguration">Advanced Clock Configuration</a> for examples on using this function.
        /// </para>
        /// </summary>
        /// <include file='TelveRexDocumentation.xml' path='TelveRexDocs/Members[@name="ConfigureClock"]/Remarks/*' />
        /// <seealso cref="TelveRex.ExportSignal(ScopeSignalType, string, string)" />
        public void ConfigureClock(ScopeInputClockSource inputClockSource, ScopeOutputClockSource outputClockSource, ScopeClockSynchronizationPulseSource clockSynchronizationPulseSource, bool masterEnabled)
        {
            // All three sources are checked before the lock is taken, so a null argument fails
            // without touching the session.
            ScopeParameterCheck.ValidateNotNull(inputClockSource, "inputClockSource");
            ScopeParameterCheck.ValidateNotNull(outputClockSource, "outputClockSource");
            ScopeParameterCheck.ValidateNotNull(clockSynchronizationPulseSource, "clockSynchronizationPulseSource");

            using (Session.Utility.Lock())
            {
                // masterEnabled is a plain bool and is not checked; only the three sources can be
                // null.
                Session.Impl.ConfigureClock(inputClockSource, outputClockSource, clockSynchronizationPulseSource, masterEnabled);
            }
        }

        /// <summary>
        /// Gets or sets whether a multirecord acquisition can contain more records than can fit in onboard memory and therefore stream directly to the host memory.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Refer to your device documentation for information about the onboard memory size for your device or to see if your device supports streaming.
        /// If the record length is greater than the onboard memory size and you do not enable records-in-memory mode, the digitizer generates
        /// an error.
        /// </para>
        /// <para>
        /// If you set records-in-memory mode to true and enable fetching with the <see cref="ScopeAcquisition.NumberOfRecordsToFetch " /> properties,
        /// only the records that were actually acquired are fetched even if the request is greater than the number of records acquired.
        /// For example, if you have a record length of 1000 points, a number of records of 10, but an onboard memory size that holds only
        /// 8000 points, the acquisition produces only 8 records. If you then call fetch with number of records equal to 10, only the 8 records that
        /// were actually acquired will be retrieved. The extra requested records will be ignored.
        /// </para>
        /// </remarks>
        public bool MoreRecordsThanMemoryAllowed
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Records-in-memory mode: as the remarks example shows, with 1000-point
                    // records, 10 records and memory for 8000 points, only 8 records are acquired.
                    return Session.Properties.GetBoolean(ScopePropertyId.AllowMoreRecordsThanMemory);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(ScopePropertyId.AllowMoreRecordsThanMemory, value);
                }
            }
        }

        /// <summary>
        /// Gets the maximum sampling rate of realtime acquisition.
        /// </summary>
        /// <remarks>
        /// The actual max realtime sampling rate may be limited by the actual acquisition configuration. Set <see cref="ScopeTiming.ConfigureTiming" /> with
        /// enforceRealtime to true to determine the actual available sample rate after the acquisition is configured.
        /// </remarks>
        public double RealtimeSampleRateMax
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (double)Session.Properties.GetDouble(ScopePropertyId.MaxRealTimeSamplingRate);
                }
            }
        }

        /// <summary>
        /// Gets the maximum samping rate for RIS.
        /// </summary>
        /// <remarks>
        /// The actual RIS sampling rate may be limited by the PLL stabilization.
        /// Refer to the Acquisition API Timing Technical Discussion at <tt>Site Preparation &amp; Layout > NI SCXI Hardware > SCXI Programming > Acquisition API Technical Discussions</tt> in the product documentation to see the actual RIS sampling rate.
        /// </remarks>
        public double RisRateMax
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (double)Session.Properties.GetDouble(ScopePropertyId.MaxRisRate);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the device forces realtime sampling with its analog-to-digital converter (ADC).
        /// </summary>
        /// <remarks>
        /// <para>
        /// If this property is true, the device is forced to operate in realtime and not use RIS to oversample the
        /// requested waveform configuration. Oversampling is the process of using the device in a sampling mode that produces a higher sampling rate
        /// than what you requested. A higher sampling rate allows more available points in an acquisition window due to a shorter sample interval.
        /// </para>
        /// </remarks>
        public bool EnforceRealtime
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBoolean(ScopePropertyId.HorzEnforceRealtime);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(ScopePropertyId.HorzEnforceRealtime, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of records to acquire.
        /// </summary>
        public long NumberOfRecordsToAcquire
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (long)Session.Properties.GetInt32(ScopePropertyId.HorzNumRecords);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Narrowed to 32 bits through SetInt32FromLong, the same as the long-typed
                    // counts in ScopeAcquisition.
                    Session.Properties.SetInt32FromLong("NumberOfRecordsToAcquire", ScopePropertyId.HorzNumRecords, value);
                }
            }
        }

        /// <summary>
        /// Gets the size in bytes of the onboard memory on the device.
        /// </summary>
        public long OnboardMemorySize
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Read through a 32-bit getter, so the reported byte size is limited to what
                    // fits in 32 bits before it is widened to long.
                    return (long)Session.Properties.GetInt32(ScopePropertyId.OnboardMemorySize);
                }
            }
        }

        /// <summary>
        /// Gets or sets the physical voltage on the DAC that controls the phase of the VCO on the PLL circuit for the RIS clock.
        /// </summary>
        /// <remarks>
        /// <para>
        /// On devices that support a PLL, the digitizer generates it or it assumes that a timebase on the device adapter in each slot controls an internal phase-locked loop (PLL) so that all devices that are to
        /// participate in a synchronized acquisition can receive it.
        /// </para>
        /// <para>
        /// To achieve <a href="telverex_HowToSynchronize.html#mostprecise">maximum synchronization</a>, the digitizers must use a timebase other than the PXI clock.
        /// </para>
        /// </remarks>
        public int OscillatorPhaseDac
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetInt32(ScopePropertyId.OscillatorPhaseDacValue);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetInt32(ScopePropertyId.OscillatorPhaseDacValue, value);
                }
            }
        }

        /// <summary>
        /// Gets whether the on-device PLL is locked. If the PLL is not locked and this property says it is, the onboard
        /// PLLs may contain settings that can cause test systems to generate errors even though the onboard PLLs have
        /// locked settings.
        /// </summary>
        public bool PllLockStatus
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBoolean(ScopePropertyId.PllLockStatus);
                }
            }
        }

        /// <summary>
        /// Gets or sets the frequency of the reference clock, in Hz.
        /// </summary>
        public double ReferenceClockRate
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (double)Session.Properties.GetDouble(ScopePropertyId.RefClkRate);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.RefClkRate, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the source the device uses for the reference clock. The reference clock source allows all devices in the system to reference a single
        /// reference clock.
        /// </summary>
        public ScopeInputClockSource ReferenceClockSource
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The device value is a string; the explicit conversion wraps it in the typed
                    // clock source.
                    return (ScopeInputClockSource)Session.Properties.GetString(ScopePropertyId.InputClockSource);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The null check happens inside the lock, after the session dispose check,
                    // unlike ConfigureClock, which validates before locking.
                    ScopeParameterCheck.ValidatePropertyNotNull(value, "ReferenceClockSource");
                    // The typed source is converted back to its string form for the device.
                    Session.Properties.SetString(ScopePropertyId.InputClockSource, (string)value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of acquisitions for RIS averaging.
        /// </summary>
        public long RisAverages
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (long)Session.Properties.GetInt32(ScopePropertyId.RisNumAverages);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetInt32FromLong("RisAverages", ScopePropertyId.RisNumAverages, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the RIS method the device uses to acquire an equivalent time waveform when the <see cref="ScopeAcquisitionType" /> is RIS.
        /// </summary>
        /// <remarks>
        /// <para>
        ///   To configure the amount of overhead and highest RIS rate, refer to <tt>Accumulate Multiple Waveforms on Your Device or Acquire an Equivalent Time Waveform</tt> in the product documentation.
        /// </para>
        /// </remarks>
        public ScopeRisMethod RisMethod
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (ScopeRisMethod)Session.Properties.GetEnum(ScopePropertyId.RisMethod);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(ScopePropertyId.RisMethod, (int)value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the source terminal of the Sample clock on the device.
        /// </summary>
        public ScopeSampleClockTimebaseSource SampleClockTimebaseSource
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The string value is converted to the typed timebase source, the same pattern
                    // as ReferenceClockSource.
                    return (ScopeSampleClockTimebaseSource)Session.Properties.GetString(ScopePropertyId.SampClkTimebaseSrc);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Null is rejected before the string conversion, so the device never receives
                    // a null string from this setter.
                    ScopeParameterCheck.ValidatePropertyNotNull(value, "SampleClockTimebaseSource");
                    Session.Properties.SetString(ScopePropertyId.SampClkTimebaseSrc, (string)value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the rate of the Sample clock timebase in Hz.
        /// </summary>
        public double SampleClockTimebaseRate
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (double)Session.Properties.GetDouble(ScopePropertyId.SampClkTimebaseRate);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.SampClkTimebaseRate, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the divisor for the initial Timebase before the <see cref="SampleClockTimebaseMultiplier" />, if any, is applied.
        /// </summary>
        public long SampleClockTimebaseDivisor
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (long)Session.Properties.GetInt32(ScopePropertyId.SampClkTimebaseDiv);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Divisor and multiplier are separate device properties; the summary says the
                    // divisor applies before the multiplier.
                    Session.Properties.SetInt32FromLong("SampleClockTimebaseDivisor", ScopePropertyId.SampClkTimebaseDiv, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the multiplier for the Timebase after any divider has been applied.
        /// </summary>
        public long SampleClockTimebaseMultiplier
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (long)Session.Properties.GetInt32(ScopePropertyId.SampClkTimebaseMult);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetInt32FromLong("SampleClockTimebaseMultiplier", ScopePropertyId.SampClkTimebaseMult, value);
                }
            }
        }

        /// <summary>
        /// Adjusts the relative delay of the sample clock.
        /// </summary>
        /// <remarks>
        /// Refer to <a href="telverex_HowToSynchronize.html#mostprecise">Maximum Synchronization</a> for information on when to use this method.
        /// </remarks>
        public void AdjustSampleClockRelativeDelay(PrecisionTimeSpan delay)
        {
            using (Session.Utility.Lock())
            {
                // The span is reduced to double seconds before the device call; the call makes a
                // relative adjustment, which AbsoluteSampleClockOffset sets as an absolute value.
                Session.Impl.AdjustSampleClockRelativeDelay(delay.TotalSeconds);
            }
        }

        /// <summary>
        /// Gets an object that allows you to configure fractional resample properties.  
        /// </summary>
        /// <remarks>
        /// Refer to <a href="telverex_HowToSynchronize.html#advancedconfiguration">Advanced Clock Configuration</a> for information about when to modify these properties.
        /// </remarks>
        public ScopeFractionalResample FractionalResample
        {
            get
            {
                // The field is returned directly, so this explicit check is what keeps a disposed
                // session from exposing the object.
                Session.ThrowIfDisposed();
                return _fractionalResample;
            }
        }

        /// <summary>
        /// <para>
        ///   Gets or sets the total absolute delay of the Sample clock in seconds.
        /// </para>
        /// </summary>
        /// <remarks>
        /// <para>
        ///   Refer to <a href="telverex_HowToSynchronize.html#mostprecise">Maximum Synchronization</a> for information about when to modify this property.
        /// </para>
        /// </remarks>
        public PrecisionTimeSpan AbsoluteSampleClockOffset
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return PrecisionTimeSpan.FromSeconds(Session.Properties.GetDouble(ScopePropertyId.AbsoluteSampleClockOffset));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.AbsoluteSampleClockOffset, value.TotalSeconds);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Clock Synchronization Pulse Source to provide a demarcated start of the PLL/ADC Clock cycle.
        /// </summary>
        /// <include file='TelveRexDocumentation.xml' path='TelveRexDocs/Members[@name="ClockSynchronizationPulseSource"]/Remarks/*' />
        public ScopeClockSynchronizationPulseSource ClockSynchronizationPulseSource
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The string value is converted to the typed pulse source, the same pattern as
                    // ReferenceClockSource.
                    return (ScopeClockSynchronizationPulseSource)Session.Properties.GetString(ScopePropertyId.ClockSyncPulseSource);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Unlike the other string-backed setters, there is no null check here before
                    // the conversion.
                    Session.Properties.SetString(ScopePropertyId.ClockSyncPulseSource, (string)value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the interval in milliseconds at which to check the hardware status while waiting for acquisitions to complete, both in <see cref="TelveRex.Acquisition" /> and <see cref="TelveRex.Calibration" />.
        /// </summary>
        /// <remarks>
        /// <para>
        ///   Reducing the polling interval results in a higher rate of communication with the device, which decreases <tt>telveRex_Fetch</tt> latency, but can decrease overall system performance.
        /// </para>
        /// <para>
        /// If you set the polling interval to an interval less than the amount of time the device takes to process an operation, the device returns an error. To
        /// determine the amount of time the device takes to process an operation, run it with a conservatively long polling interval available and get the actual
        /// hardware time <see cref="NationalInstruments.ModularInstruments.TelveRex.TelveRex.GetStatus"/>.
        /// </para>
        /// </remarks>
        public PrecisionTimeSpan PollInterval
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The device stores whole milliseconds as an int.
                    return PrecisionTimeSpan.FromMilliseconds(Session.Properties.GetInt32(ScopePropertyId.PollInterval));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The cast truncates toward zero, so 2.9 ms is stored as 2 ms and anything
                    // under 1 ms becomes 0.
                    Session.Properties.SetInt32(ScopePropertyId.PollInterval, (int)value.TotalMilliseconds);
                }
            }
        }
    }
}
