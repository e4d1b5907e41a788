using IviScope = Ivi.Scope;
using IviDriver = Ivi.Driver;

using NationalInstruments.ModularInstruments.TelveRex.Internal;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Represents the measurement sub object.
    /// </summary>
    public sealed class ScopeMeasurement : ScopeSubObject, IviScope.IIviScopeMeasurement
    {
        /// <summary>
        /// Returns one second.
        /// </summary>
        private static readonly Ivi.Driver.PrecisionTimeSpan IviWaveformIntervalPerPoint = new Ivi.Driver.PrecisionTimeSpan(1.0, 0.0);

        /// <summary>
        /// IviWaveformIntervalPerPoint is a fixed one-second interval per point. It is used only
        /// for waveforms created through the IVI factory methods below, so it does not reflect the
        /// actual sample rate.
        /// </summary>
        internal ScopeMeasurement(TelveRex session)
            : base(session)
        {
        }

        #region IIviScopeMeasurement members

        /// <summary>
        /// Initiates an acquisition.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        public void Initiate()
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.InitiateAcquisition();
            }
        }

        /// <summary>
        /// Aborts the current acquisition.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        public void Abort()
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.Abort();
            }
        }

        /// <summary>
        /// Returns whether the acquisition is in progress or complete.
        /// </summary>
        /// <returns>The acquisition status.</returns>
        [System.Security.SecuritySafeCritical]
        public ScopeAcquisitionStatus Status()
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.AcquisitionStatus();
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// When set to <c>true</c>, this property allows RIS sampling mode for preferred vertical range. By default, Auto Setup uses RIS sampling mode only for high speed sampling rates. This property is valid only in interleaved mode. <seealso cref="M:AutoSetup"/>
        /// </summary>
        public bool RisInAutoSetupAllowed
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBoolean(ScopePropertyId.RisInAutoSetupEnable);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(ScopePropertyId.RisInAutoSetupEnable, value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Finds a stable waveform on any channel in the NI-SCOPE device and then configures the NI-SCOPE device to continuously acquire the signal that it finds.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        public void AutoSetup()
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.AutoSetup();
            }
        }

        /// <summary>
        /// Used to check how many points the current read operation has returned.
        /// </summary>
        public double PointsDone
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Read per channel, using this object's ChannelString.
                    return Session.Properties.GetDouble(ScopePropertyId.PointsDone, ChannelString);
                }
            }
        }

        /// <summary>
        /// Used to check how many records the current read operation has returned.
        /// </summary>
        public long RecordsDone
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The driver property is 32-bit; widening it into a long never overflows.
                    return Session.Properties.GetInt32(ScopePropertyId.RecordsDone, ChannelString);
                }
            }
        }

        /// <summary>
        /// Commits the current NI-SCOPE configuration to the device and automatically skips verification so it does not produce an error.
        /// </summary>
        public void Commit()
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.Commit();
            }
        }

        /// <summary>
        /// Determines whether the fetch method fetches data in interleaved or noninterleaved order when acquiring multiple records.  <c>true</c> if the fetch method fetches data in interleaved order, and <c>false</c> if the fetch method fetches data in noninterleaved order.
        /// </summary>
        public bool FetchInterleavedData
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBoolean(ScopePropertyId.FetchInterleavedData);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(ScopePropertyId.FetchInterleavedData, value);
                }
            }
        }

        /// <summary>
        /// Determines whether the fetch method fetches data in interleaved or noninterleaved order for IQ acquisition.  <c>true</c> if the fetch method fetches data in interleaved order, and <c>false</c> if the fetch method fetches data in noninterleaved order.
        /// </summary>
        public bool FetchInterleavedIQData
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetBoolean(ScopePropertyId.FetchInterleavedIqData);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetBoolean(ScopePropertyId.FetchInterleavedIqData, value);
                }
            }
        }

        /// <summary>
        /// Specifies the reference position for starting a fetch. This property, along with the FetchOffset property, controls the portion of the record that the fetch method returns.
        /// </summary>
        public ScopeFetchRelativeTo FetchRelativeTo
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (ScopeFetchRelativeTo)Session.Properties.GetEnum(ScopePropertyId.FetchRelativeTo);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(ScopePropertyId.FetchRelativeTo, (int)value);
                }
            }
        }

        /// <summary>
        /// Specifies the number of points to offset into the record at which a fetch starts fetching data. This property, along with the FetchRelativeTo property, controls which portion of the record a fetch method returns.
        /// </summary>
        public long FetchOffset
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Read as a 32-bit value, although the property is exposed as a long.
                    return Session.Properties.GetInt32(ScopePropertyId.FetchOffset);
                }
            }

            set
            {
                using (Session.Utility.Lock())
                {
                    // The name "FetchOffset" is passed along with the long value. It presumably
                    // identifies the property when the value cannot fit in 32 bits.
                    Session.Properties.SetInt32FromLong("FetchOffset", ScopePropertyId.FetchOffset, value);
                }
            }
        }

        #region IIviScopeMeasurement implementation

        [System.Security.SecuritySafeCritical]
        IviDriver.IWaveform<byte> IviScope.IIviScopeMeasurement.CreateWaveformByte(int numberSamples)
        {
            using (Session.Utility.Lock())
            {
                // Negative counts are rejected before any waveform is allocated.
                if (numberSamples < 0)
                    throw ScopeExceptionBuilder.InvalidArgument("The value must be non-negative.", "numberSamples");

                // Zero means "use the current record length". For example, with a record length of
                // 1000, CreateWaveformByte(0) gives a 1000-point waveform. The cast to int
                // truncates record lengths above int.MaxValue.
                if (numberSamples == 0)
                    numberSamples = (int)Session.Acquisition.RecordLength;

                return new IviDriver.Waveform<byte>(IviWaveformIntervalPerPoint, numberSamples);
            }
        }

        [System.Security.SecuritySafeCritical]
        IviDriver.IWaveform<double> IviScope.IIviScopeMeasurement.CreateWaveformDouble(int numberSamples)
        {
            using (Session.Utility.Lock())
            {
                if (numberSamples < 0)
                    throw ScopeExceptionBuilder.InvalidArgument("The value must be non-negative.", "numberSamples");

                if (numberSamples == 0)
                    numberSamples = (int)Session.Acquisition.RecordLength;

                return new IviDriver.Waveform<double>(IviWaveformIntervalPerPoint, numberSamples);
            }
        }

        [System.Security.SecuritySafeCritical]
        IviDriver.IWaveform<short> IviScope.IIviScopeMeasurement.CreateWaveformInt16(int numberSamples)
        {
            using (Session.Utility.Lock())
            {
                if (numberSamples < 0)
                    throw ScopeExceptionBuilder.InvalidArgument("The value must be non-negative.", "numberSamples");

                if (numberSamples == 0)
                    numberSamples = (int)Session.Acquisition.RecordLength;

                return new IviDriver.Waveform<short>(IviWaveformIntervalPerPoint, numberSamples);
            }
        }

        [System.Security.SecuritySafeCritical]
        IviDriver.IWaveform<int> IviScope.IIviScopeMeasurement.CreateWaveformInt32(int numberSamples)
        {
            using (Session.Utility.Lock())
            {
                if (numberSamples < 0)
                    throw ScopeExceptionBuilder.InvalidArgument("The value must be non-negative.", "numberSamples");

                if (numberSamples == 0)
                    numberSamples = (int)Session.Acquisition.RecordLength;

                return new IviDriver.Waveform<int>(IviWaveformIntervalPerPoint, numberSamples);
            }
        }

        [System.Security.SecuritySafeCritical]
        IviScope.AcquisitionStatus IviScope.IIviScopeMeasurement.Status()
        {
            using (Session.Utility.Lock())
            {
                // Calls this class's own Status() and maps its result to the IVI AcquisitionStatus
                // enum.
                return ScopeEnumConverter.ConvertSpecificDriverEnumToIviEnum(Status());
            }
        }

        #endregion
    }
}
