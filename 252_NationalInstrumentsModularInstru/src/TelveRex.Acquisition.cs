using System;
using Ivi.Scope;
using NationalInstruments;
using NationalInstruments.ModularInstruments.TelveRex.Internal;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Represents an object containing properties, methods, and events to configure the acquisition of data with an NI digitizer.
    /// </summary>
    /// <remarks>
    /// <para>
    ///   The <see cref="TelveRex" /> class contains an instance of this object called <see cref="TelveRex.Acquisition" />. To configure the acquisition of data using RIS, refer to <tt>Select a Method to Acquire an Equivalent Time Waveform</tt> and <tt>RIS Sampling</tt> in the product documentation.
    /// </para>
    /// </remarks>
    public sealed class ScopeAcquisition : ScopeSubObject, IIviScopeAcquisition
    {
        /// <summary>
        /// Each instance is bound to one session for its whole life; every member reaches the
        /// device through the Session property, which throws once that session is disposed.
        /// </summary>
        internal ScopeAcquisition(TelveRex session)
            : base(session)
        {
        }

        /// <summary>
        /// Gets the schemes for configuring acquisition records. 
        /// </summary>
        /// <remarks>
        /// To change the property value, refer to
        /// <tt>Configure the Sample Rate, Number of Points, and Reference Position</tt> in the product documentation.  
        /// </remarks>
        public ScopeSampleMode SampleMode
        {
            get
            {
                // Each getter and setter holds the session lock for the single property call, so a
                // read never interleaves with another thread's write on the same session.
                using (Session.Utility.Lock())
                {
                    // The device returns the enum as a plain integer and the cast does no range
                    // check, so a value outside ScopeSampleMode passes through unchanged.
                    return (ScopeSampleMode)Session.Properties.GetEnum(ScopePropertyId.SampleMode);
                }
            }
        }

        /// <summary>
        /// Gets the number of bits in the binary data that the digitizer sends to the computer.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This property also configures the <see cref="Fetch(int, PrecisionTimeSpan, double[])" /> and <see cref="Fetch(int, PrecisionTimeSpan, int, double[], ScopeWaveformInfo[])" /> methods.
        /// </para>
        /// <para>
        /// To configure the digitizer to transfer data with a maximum sample width, use the <see cref="Configure(double, double, double, bool)" /> method,
        /// which configures all of the vertical settings to their defaults.
        /// </para>
        /// <para>
        /// The device returns an error if the measurement sensor digitizer acquires data in Sensor Power Out mode and the data transfer width is not 8.
        /// </para>
        /// </remarks>
        public long BinarySampleWidth
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The device stores this as a 32-bit value; it is widened to long only for the
                    // public API.
                    return (long)Session.Properties.GetInt32(ScopePropertyId.BinarySampleWidth);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The public type is long but the device holds 32 bits, so SetInt32FromLong
                    // receives the property name, which lets it report a value that will not fit.
                    Session.Properties.SetInt32FromLong("BinarySampleWidth", ScopePropertyId.BinarySampleWidth, value);
                }
            }
        }

        /// <summary>
        /// Gets the resolution of the digitizer in bits.
        /// </summary>
        /// <remarks>
        /// Refer to <tt>Package Information</tt> in the product documentation for information about the product resolution.
        /// </remarks>
        public long Resolution
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (long)Session.Properties.GetInt32(ScopePropertyId.Resolution);
                }
            }
        }

        /// <summary>
        /// Gets or sets the record number, relative to the first acquired record (which is 0), from which NI-SCOPE
        /// begins fetching waveforms. 
        /// </summary>
        /// <remarks>
        /// You can use this property only on fetch subsets of the records in one or more acquisitions.
        /// </remarks>
        /// <include file='TelveRexDocumentation.xml' path='TelveRexDocs/Members[@name="FetchRelativeTo"]/Remarks/*' />
        public long RecordNumberToFetch
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Same 32-bit storage behind a long as BinarySampleWidth; the read widens and
                    // cannot lose data.
                    return (long)Session.Properties.GetInt32(ScopePropertyId.FetchRecordNumber);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Values outside the 32-bit range are passed to SetInt32FromLong together with
                    // the property name instead of being truncated here.
                    Session.Properties.SetInt32FromLong("RecordNumberToFetch", ScopePropertyId.FetchRecordNumber, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of records to fetch in multirecord acquisitions. 
        /// </summary>
        /// <remarks>
        /// <para>
        /// Use -1 use to fetch all the records in one or more acquisitions.
        /// </para>
        /// </remarks>
        public long NumberOfRecordsToFetch
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (long)Session.Properties.GetInt32(ScopePropertyId.FetchNumRecords);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The remarks give -1 as the way to fetch all records, so negative values have
                    // to reach the device unchanged rather than be rejected here.
                    Session.Properties.SetInt32FromLong("NumberOfRecordsToFetch", ScopePropertyId.FetchNumRecords, value);
                }
            }
        }

        /// <summary>
        /// Gets an estimate of the of samples in the device that are available for processing by the <tt>telveRex_Fetch</tt> method.
        /// </summary>
        /// <remarks>
        /// This property estimates the number of available samples from an Initiate method to the beginning of fetching. NI-SCOPE uses extra memory as a buffer for samples that arrive during processing.
        /// If <see cref="ScopeTiming.MoreRecordsThanMemoryAllowed" /> is true, the backlog is always less than the <see cref="NumberOfPointsMin" />.
        /// </remarks>
        public double Backlog
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return Session.Properties.GetDouble(ScopePropertyId.Backlog);
                }
            }
        }

        /// <summary>
        /// Gets or sets the number of samples of the (N+1)th record to fetch, where N is the value of the <see cref="RecordNumberToFetch" />.
        /// </summary>
        /// <remarks>
        /// Use this property to retrieve part of a waveform and to reduce the memory required to perform the fetch. For example, use this property to view only the beginning of a waveform
        /// that is 10,000,000 points. If the initialization of a new array is required, NI-SCOPE initializes the array with the minimum length
        ///,(<see cref="NumberOfMeasurementSamplesToFetch " /> + <see cref="RecordNumberToFetch" />).
        /// </remarks>
        public long NumberOfMeasurementSamplesToFetch
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (long)Session.Properties.GetInt32(ScopePropertyId.FetchMeasNumSamples);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Narrowed to 32 bits through SetInt32FromLong, like the other long-typed
                    // counts in this class.
                    Session.Properties.SetInt32FromLong("NumberOfMeasurementSamplesToFetch", ScopePropertyId.FetchMeasNumSamples, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the buffer size, in bytes, of each data transfer from the device to the computer.
        ///</summary>
        /// <remarks>
        /// <para>
        /// Larger block sizes yield faster speed. In polling mode, block sizes that exceed the existing record size can result in Fetch and other waveform retrieval calls block during acquisition.
        /// </para>
        /// <para>
        /// If you set data transfer block size to a value of less than 1, the device returns an error.
        /// </para>
        /// </remarks>
        public long DataTransferBlockSize
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (long)Session.Properties.GetInt32(ScopePropertyId.DataTransferBlockSize);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // No lower bound is checked here; a value below 1 reaches the device, which
                    // reports the error described in the remarks.
                    Session.Properties.SetInt32FromLong("DataTransferBlockSize", ScopePropertyId.DataTransferBlockSize, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the digitizer records the overflow condition in the extended error message.
        /// </summary>
        public ScopeOverflowErrorReportingMode OverflowErrorReportingMode
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (ScopeOverflowErrorReportingMode)Session.Properties.GetEnum(ScopePropertyId.OverflowErrorReporting);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The enum is passed as its underlying int, so the numeric values of
                    // ScopeOverflowErrorReportingMode have to match the device's values.
                    Session.Properties.SetEnum(ScopePropertyId.OverflowErrorReporting, (int)value);
                }
            }
        }

        /// <summary>
        ///  Gets or sets whether the acquired data is presented as if it was reduced to base band or if the data presented is the
        /// actual IF data.
        /// </summary>
        /// <remarks>
        /// <para>
        ///   Use <see cref="Fetch(int, PrecisionTimeSpan, double[])"/> to fetch complex data for complex DDC mode.
        /// </para>
        /// <para>
        ///   Use <see cref="ComplexDoubleRecord"/> to retrieve ComplexDouble data.
        /// </para>
        /// </remarks>
        public ScopeDdcDataProcessingMode DdcDataProcessingMode
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (ScopeDdcDataProcessingMode)Session.Properties.GetEnum(ScopePropertyId.DdcDataProcessingMode);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // As with the other enum setters, the numeric values of
                    // ScopeDdcDataProcessingMode have to match the device's values, because only
                    // the int is sent.
                    Session.Properties.SetEnum(ScopePropertyId.DdcDataProcessingMode, (int)value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum bandwidth the device driver can use for data transfer.
        /// </summary>
        public double DataTransferBandwidthMax
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (double)Session.Properties.GetDouble(ScopePropertyId.DataTransferMaximumBandwidth);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetDouble(ScopePropertyId.DataTransferMaximumBandwidth, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the data transfer packet size the driver requests.
        /// </summary>
        /// <remarks>
        /// Packet size for the actual transfer may end up being smaller than your request, due to the limitations of the hardware.
        /// </remarks>
        public int DataTransferPacketSizePreferred
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // Unlike most counts in this class, this one is exposed as int, so it maps
                    // one-to-one onto the 32-bit device value with no narrowing step.
                    return (int)Session.Properties.GetInt32(ScopePropertyId.DataTransferPreferredPacketSize);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetInt32(ScopePropertyId.DataTransferPreferredPacketSize, value);
                }
            }
        }

        /// <summary>
        /// Gets the sample rate. 
        /// </summary>
        /// <remarks>
        /// <para>
        /// NI-SCOPE uses this sample rate to determine the time between samples by taking the inverse of this value.
        /// </para>
        /// <para>
        /// If the device supports a flexible sample clock, <see cref="SampleRate" /> will be the cached value of <see cref="SampleRateMin" />.
        /// </para>
        /// </remarks>
        public double SampleRate
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    // Read-only here; the device derives this rate, so it is changed through
                    // SampleRateMin or ConfigureTiming instead.
                    return (double)Session.Properties.GetDouble(ScopePropertyId.HorzSampleRate);
                }
            }
        }

        /// <summary>
        /// Gets or sets the minimum rate at which the digitizer digitizes a signal. 
        /// </summary>
        /// <remarks>
        /// NI-SCOPE returns an error if the device cannot achieve the value you specify. In Equivalent Time sampling mode, this property specifies the minimum effective sample rate.  
        /// To configure other waveform acquisition properties, refer to <tt>Configure the Sample Rate, Number of Points, and Reference Position</tt> in the product documentation.
        /// </remarks>
        public double SampleRateMin
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (double)Session.Properties.GetDouble(ScopePropertyId.MinSampleRate);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // The value is sent unvalidated; the device rejects a rate it cannot achieve.
                    Session.Properties.SetDouble(ScopePropertyId.MinSampleRate, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the minimum number of points that the digitizer acquires for each record.
        /// </summary>
        /// <remarks>
        /// NI-SCOPE returns an error if the digitizer cannot achieve the value you specify. Refer to <tt>Specifications</tt> in the product documentation for the range of allowed values.
        /// To configure other waveform acquisition properties, refer to <tt>Configure the Sample Rate, Number of Points, and Reference Position</tt> in the product documentation.
        /// </remarks>
        public long NumberOfPointsMin
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (long)Session.Properties.GetInt32(ScopePropertyId.HorzMinNumPts);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Narrowed to 32 bits through SetInt32FromLong; the interface view at
                    // NumberOfPointsMinimum feeds this setter.
                    Session.Properties.SetInt32FromLong("NumberOfPointsMin", ScopePropertyId.HorzMinNumPts, value);
                }
            }
        }

        /// <summary>
        /// Gets the actual number of points the digitizer acquires for each waveform.
        /// </summary>
        /// <remarks>
        /// When <see cref="ScopeTiming.NumberOfRecordsToAcquire" /> is greater than 1 and your device is capable of multirecord acquisition,
        /// this value does not account for the multiple records from which you will fetch. Refer to <tt>Acquire Multiple Records</tt> in the product documentation for more information on multirecord acquisition.
        /// To configure other waveform acquisition properties, refer to <tt>Configure the Sample Rate, Number of Points, and Reference Position</tt> in the product documentation.
        /// </remarks>
        public long RecordLength
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // This is the per-record length the device reports; it does not multiply by
                    // the number of records.
                    return (long)Session.Properties.GetInt32(ScopePropertyId.HorzRecordLength);
                }
            }
        }

        /// <summary>
        /// For relative acquisition, the maximum amount of time the digitizer acquires before the reference trigger occurs. 
        /// </summary>
        /// <remarks>
        /// <para>
        ///   The digitizer cannot process a reference trigger during the acquisition start time. 
        ///   In Finite sampling mode, when the number of points that the task is configured to acquire exceeds this value, the digitizer uses internal triggering to acquire the pretrigger samples.
        /// </para>
        /// </remarks>
        public PrecisionTimeSpan StartTime
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    // The device keeps seconds as a double; the getter rebuilds a
                    // PrecisionTimeSpan from that, so any precision beyond a double is lost on the
                    // round trip.
                    return PrecisionTimeSpan.FromSeconds(Session.Properties.GetDouble(ScopePropertyId.AcquisitionStartTime));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Only TotalSeconds is sent, so the span's finer precision is reduced to a
                    // double on the way to the device.
                    Session.Properties.SetDouble(ScopePropertyId.AcquisitionStartTime, value.TotalSeconds);
                }
            }
        }

        /// <summary>
        /// Gets or sets the time per record, in seconds. 
        /// </summary>
        /// <remarks>
        /// The maximum value is the largest value a double-precision floating-point number can represent, and the minimum value is 0.  
        /// The device returns an error if it cannot acquire the time per record you specify. The number of points that the digitizer acquires for each record 
        /// you can round up to the nearest integer after multiplying the time per record you set by the minimum sample rate property.  
        /// To configure other waveform acquisition properties, refer to <tt>Configure the Sample Rate, Number of Points, and Reference Position</tt> in the product documentation.
        /// </remarks>
        public PrecisionTimeSpan TimePerRecord
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return PrecisionTimeSpan.FromSeconds(Session.Properties.GetDouble(ScopePropertyId.HorzTimePerRecord));
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    // Converted to double seconds like StartTime; for example, 1.5 ms is sent as
                    // 0.0015.
                    Session.Properties.SetDouble(ScopePropertyId.HorzTimePerRecord, value.TotalSeconds);
                }
            }
        }

        /// <summary>
        ///  Gets or sets the method the digitizer uses for acquiring and computing the waveform that a fetch method returns. 
        /// </summary>
        public ScopeAcquisitionType Type
        {
            get
            {
                using (Session.Utility.Lock())
                {
                    return (ScopeAcquisitionType)Session.Properties.GetEnum(ScopePropertyId.AcquisitionType);
                }
            }
            set
            {
                using (Session.Utility.Lock())
                {
                    Session.Properties.SetEnum(ScopePropertyId.AcquisitionType, (int)value);
                }
            }
        }

        #region IviScopeAcquisition implementation

        /// <summary>
        /// The three record settings go through one Impl call rather than three separate property
        /// writes.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        void IIviScopeAcquisition.ConfigureRecord(Ivi.Driver.PrecisionTimeSpan timePerRecord, int minimumNumberPoints, Ivi.Driver.PrecisionTimeSpan acquisitionStartTime)
        {
            using (Session.Utility.Lock())
            {
                // The IVI spans are reduced to double seconds before the call, so the TelveRex
                // PrecisionTimeSpan type is not involved here.
                Session.Impl.ConfigureAquisitionRecords(timePerRecord.TotalSeconds, minimumNumberPoints, acquisitionStartTime.TotalSeconds);
            }
        }

        /// <summary>
        /// Interpolation, NumberOfAverages and NumberOfEnvelopes always throw in both accessors, so
        /// callers of the IVI interface have to be ready for the not-supported exception.
        /// </summary>
        Interpolation IIviScopeAcquisition.Interpolation
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                throw ScopeExceptionBuilder.IviDriverOperationNotSupported(ScopeResourceString.IviScopeExtensionGroupNotSupported);
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                throw ScopeExceptionBuilder.IviDriverOperationNotSupported(ScopeResourceString.IviScopeExtensionGroupNotSupported);
            }
        }

        /// <summary>
        /// Always throws from both accessors, like Interpolation.
        /// </summary>
        int IIviScopeAcquisition.NumberOfAverages
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                throw ScopeExceptionBuilder.IviDriverOperationNotSupported(ScopeResourceString.IviScopeExtensionGroupNotSupported);
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                throw ScopeExceptionBuilder.IviDriverOperationNotSupported(ScopeResourceString.IviScopeExtensionGroupNotSupported);
            }
        }

        /// <summary>
        /// Always throws from both accessors, like Interpolation.
        /// </summary>
        int IIviScopeAcquisition.NumberOfEnvelopes
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                throw ScopeExceptionBuilder.IviDriverOperationNotSupported(ScopeResourceString.IviScopeExtensionGroupNotSupported);
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                throw ScopeExceptionBuilder.IviDriverOperationNotSupported(ScopeResourceString.IviScopeExtensionGroupNotSupported);
            }
        }

        /// <summary>
        /// The IVI interface uses int while the specific API uses long; this view delegates to
        /// NumberOfPointsMin so both views keep one backing value.
        /// </summary>
        int IIviScopeAcquisition.NumberOfPointsMinimum
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                // The inner property takes the session lock again while this one is held, so this
                // only works if the lock can be re-entered by the same thread.
                using (Session.Utility.Lock())
                {
                    // The long is cast back to int without a check; the backing device value is 32
                    // bits, so the cast cannot lose data.
                    return (int)this.NumberOfPointsMin;
                }
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    this.NumberOfPointsMin = value;
                }
            }
        }

        int IIviScopeAcquisition.RecordLength
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    // Unchecked cast from long to int, safe for the same reason as
                    // NumberOfPointsMinimum, since the value came from a 32-bit read.
                    return (int)this.RecordLength;
                }
            }
        }

        Ivi.Scope.SampleMode IIviScopeAcquisition.SampleMode
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    // The driver's own enum is translated to the IVI enum because the two types
                    // are distinct; ScopeEnumConverter owns that mapping.
                    return ScopeEnumConverter.ConvertSpecificDriverEnumToIviEnum(this.SampleMode);
                }
            }
        }

        Ivi.Driver.PrecisionTimeSpan IIviScopeAcquisition.StartTime
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    // Two different PrecisionTimeSpan types meet here: the TelveRex one from
                    // this.StartTime and the Ivi.Driver one the interface returns.
                    PrecisionTimeSpan startTime = this.StartTime;
                    // The conversion goes through double seconds, so the IVI caller gets the same
                    // precision the device stores.
                    return Ivi.Driver.PrecisionTimeSpan.FromSeconds(startTime.TotalSeconds);
                }
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    // The constructor argument is taken as seconds, matching the TotalSeconds
                    // passed in and what the specific-API setter expects.
                    this.StartTime = new PrecisionTimeSpan(value.TotalSeconds);
                }
            }
        }

        Ivi.Driver.PrecisionTimeSpan IIviScopeAcquisition.TimePerRecord
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    // Same two-type bridge as StartTime: TelveRex span in, Ivi.Driver span out,
                    // through double seconds.
                    PrecisionTimeSpan timePerRecord = this.TimePerRecord;
                    return Ivi.Driver.PrecisionTimeSpan.FromSeconds(timePerRecord.TotalSeconds);
                }
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    this.TimePerRecord = new PrecisionTimeSpan(value.TotalSeconds);
                }
            }
        }

        Ivi.Scope.AcquisitionType IIviScopeAcquisition.Type
        {
            [System.Security.SecuritySafeCritical]
            get
            {
                using (Session.Utility.Lock())
                {
                    return ScopeEnumConverter.ConvertSpecificDriverEnumToIviEnum(this.Type);
                }
            }

            [System.Security.SecuritySafeCritical]
            set
            {
                using (Session.Utility.Lock())
                {
                    // Converted in the opposite direction to the getter; an IVI value that
                    // ScopeEnumConverter cannot map fails here before the device is touched.
                    this.Type = ScopeEnumConverter.ConvertIviEnumToSpecificDriverEnum(value);
                }
            }
        }
        #endregion
    }
}
