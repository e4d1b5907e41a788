using System;
using System.Diagnostics.CodeAnalysis;
using System.Security;

using IviScope = Ivi.Scope;
using IviDriver = Ivi.Driver;
using NationalInstruments;
using NationalInstruments.ModularInstruments.TelveRex;
using NationalInstruments.ModularInstruments.TelveRex.Internal;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// ScopeChannelMeasurement provides properties and methods to query a channel for measurement information.
    /// </summary>
    public sealed class ScopeChannelMeasurement : ScopeSubObject, ISupportSynchronizationContext, IviScope.IIviScopeChannelMeasurement
    {
        #region private members

        // sub-objects
        private ScopeChannelMeasurementFilter _filter;
        private ScopeChannelMeasurementReferenceLevel _referenceLevel;
        private ScopeChannelMeasurementTimeHistogram _timeHistogram;
        private ScopeChannelMeasurementVoltageHistogram _voltageHistogram;
        private bool _synchronizeCallbacks;

        #endregion // private members

        #region constructors

        /// <summary>
        /// This constructor initializes the ScopeChannelMeasurement and associates it
        /// with the vi.  It is internal to hide it from the user.
        /// </summary>
        /// <param name="session">The vi with which this class is associated.</param>
        /// <param name="channelstring">The channel associated with this ChannelMeasurement.</param>
        internal ScopeChannelMeasurement(TelveRex session, string channelstring)
            : base(session, channelstring)
        {
            // The sub-objects are built once here and share this session and channel string, so
            // every getter hands back the same instance for the life of this object.
            _filter = new ScopeChannelMeasurementFilter(session, ChannelString);
            _referenceLevel = new ScopeChannelMeasurementReferenceLevel(session, ChannelString);
            _timeHistogram = new ScopeChannelMeasurementTimeHistogram(session, ChannelString);
            _voltageHistogram = new ScopeChannelMeasurementVoltageHistogram(session, ChannelString);
            // Callbacks start out synchronized, which matches the documented default of the
            // SynchronizeCallbacks property.
            _synchronizeCallbacks = true;
        }
   
        #endregion // constructors

        #region public members

        #region properties

        /// <summary>
        /// Gets the ScopeChannelMeasurementFilter object for the instrument.
        /// </summary>
        public ScopeChannelMeasurementFilter Filter
        {
            get
            {
                // The disposed check runs on every access even though the field itself never
                // changes, so a disposed session fails here instead of later on the sub-object.
                Session.ThrowIfDisposed();
                return _filter;
            }
        }

        /// <summary>
        /// Gets the ScopeChannelMeasurementReferenceLevel object for the instrument.
        /// </summary>
        public ScopeChannelMeasurementReferenceLevel ReferenceLevel
        {
            get
            {
                // The disposed check runs on each access, as it does for Filter.
                Session.ThrowIfDisposed();
                return _referenceLevel;
            }
        }

        /// <summary>
        /// Gets the ScopeChannelMeasurementTimeHistogram object for the instrument.
        /// </summary>
        public ScopeChannelMeasurementTimeHistogram TimeHistogram
        {
            get
            {
                // The disposed check runs on each access, as it does for Filter.
                Session.ThrowIfDisposed();
                return _timeHistogram;
            }
        }

        /// <summary>
        /// Gets the ScopeChannelMeasurementVoltageHistogram object for the instrument.
        /// </summary>
        public ScopeChannelMeasurementVoltageHistogram VoltageHistogram
        {
            get
            {
                // The disposed check runs on each access, as it does for Filter.
                Session.ThrowIfDisposed();
                return _voltageHistogram;
            }
        }

        /// <summary>
        /// Gets and sets the meas array gain field of the scope vi class.
        /// </summary>
        /// <value>
        /// <para>
        /// Default Value: "1"
        /// </para>
        /// <para>
        /// This property is an modifier to the results that are put in the AnalogWaveform
        /// dataArray field after fetching. For each measurement function, the resulting
        /// AnalogWaveform.dataArray from FetchArrayMeasurement or ReadArrayMeasurement command
        /// is multiplied by this property value. 
        /// </para>
        /// </value>
        public double ArrayGain
        {
            get
            {
                // Every property access holds the session lock, so a get or set cannot interleave
                // with a fetch or read running on another thread.
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(ScopePropertyId.MeasArrayGain, ChannelString);
            }
            set
            {
                // Per the property documentation, array results are multiplied by the gain and
                // then shifted by ArrayOffset; with a gain of 2 and an offset of 0.5, a raw 1.0
                // becomes 2.5.
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(ScopePropertyId.MeasArrayGain, ChannelString, value);
            }
        }

        /// <summary>
        /// Gets and sets the meas array offset field of the scope vi class.
        /// </summary>
        /// <value>
        /// <para>
        /// Default Value: 0
        /// </para>
        /// <para>
        /// This property is an modifier to the results that are put in the AnalogWaveform
        /// dataArray field after fetching. For each measurement function, after the AnalogWaveform.dataArray
        /// has been multiplied by the arrayGain property, the resulting AnalogWaveform.dataArray
        /// is offset by this property value. 
        /// </para>
        /// </value>
        public double ArrayOffset
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(ScopePropertyId.MeasArrayOffset, ChannelString);
            }
            set
            {
                // The offset is applied after ArrayGain, so a gain of 2 with an offset of 0.5 maps
                // 1.0 to 2.5 rather than 3.0.
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(ScopePropertyId.MeasArrayOffset, ChannelString, value);
            }
        }

        /// <summary>
        /// Gets and sets the meas hysteresis percent field of the scope vi class.
        /// </summary>
        /// <value>
        /// <para>
        /// Default Value: 0.1
        /// </para>
        /// </value>
        public double HysteresisPercent
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(ScopePropertyId.MeasHysteresisPercent, ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(ScopePropertyId.MeasHysteresisPercent, ChannelString, value);
            }
        }

        /// <summary>
        /// Gets and sets the interpolation sampling factor field of the scope vi class.
        /// </summary>
        /// <value>
        /// <para>
        /// Default Value: 100
        /// </para>
        /// <para>
        /// This property affects the interpolated waveform that's computed during a scalar
        /// measurement.  The interpolation sampling factor is a percentage of the data used
        /// to detect edges, and represents the sampling density of the interpolated waveform,
        /// coerced to 100 percent. The NI-SCOPE driver uses interpolation of acquired waveforms
        /// to increase the accuracy of time measurements, such as rise time, fall time, or
        /// frequency.
        /// </para>
        /// </value>
        public double InterpolationSamplingFactor
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetDouble(ScopePropertyId.MeasInterpolationSamplingFactor, ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetDouble(ScopePropertyId.MeasInterpolationSamplingFactor, ChannelString, value);
            }
        }

        /// <summary>
        /// Gets and sets the meas last acq histo size field of the scope vi class.
        /// </summary>
        /// <value>
        /// <para>
        /// Default Value: none (read-only)
        /// </para>
        /// <para>
        /// This property returns the size of the histogram that would result from the last
        /// most recently acquired record. Because histogram measurements return the histogram
        /// of the four most recently acquired records, the size of the returned histogram
        /// depends on the amount of interpolation used. The last acquisition histogram size
        /// is the size of the histogram of the most recently acquired record. 
        /// </para>
        /// </value>
        public long LastHistogramSize
        {
            get
            {
                // The public type is long, but the value is stored and read as Int32, so any value
                // returned fits in the Int32 range.
                using (Session.Utility.Lock())
                    return Session.Properties.GetInt32(ScopePropertyId.MeasLastAcqHistogramSize, ChannelString);
            }
            set
            {
                // The property name is passed along with the value to the long-to-Int32 setter;
                // keep that string equal to the property name if the property is renamed.
                using (Session.Utility.Lock())
                    Session.Properties.SetInt32FromLong("LastHistogramSize", ScopePropertyId.MeasLastAcqHistogramSize, ChannelString, value);
            }
        }

        /// <summary>
        /// Gets and sets the meas other channel field of the scope vi class.
        /// </summary>
        /// <value>
        /// <para>
        /// Default Value: None
        /// </para>
        /// <para>
        /// This property specifies a different channel used for triggering on some scalar
        /// measurements. Scalar measurement functions that accept other channels are frequency,
        /// period, phase, and delay.
        /// </para>
        /// </value>
        public string OtherChannel
        {
            get
            {
                using (Session.Utility.Lock())
                    return Session.Properties.GetString(ScopePropertyId.MeasOtherChannel, ChannelString);
            }
            set
            {
                using (Session.Utility.Lock())
                    Session.Properties.SetString(ScopePropertyId.MeasOtherChannel, ChannelString, value);
            }
        }

        /// <summary>
        /// Gets and sets the polynomial interpolation order field of the scope vi class.
        /// </summary>
        /// <value>
        /// <para>
        /// Default Value: 1 (linear interpolation)
        /// </para>
        /// <para>
        /// This property specifies the polynomial interpolation order that the driver uses
        /// when it needs to interpolate between points in a waveform during scalar measurements.
        /// Set the polynomial interpolation order to 1 to indicate linear interpolation.
        /// </para>
        /// </value>
        public long PolynomialInterpolationOrder
        {
            get
            {
                // The value is read as Int32 and widened to long.
                using (Session.Utility.Lock())
                    return Session.Properties.GetInt32(ScopePropertyId.MeasPolynomialInterpolationOrder, ChannelString);
            }
            set
            {
                // The value is narrowed to Int32 by the setter, which is given the property name
                // as a string; keep that string in step with the property name.
                using (Session.Utility.Lock())
                    Session.Properties.SetInt32FromLong("PolynomialInterpolationOrder", ScopePropertyId.MeasPolynomialInterpolationOrder, ChannelString, value);
            }
        }
        #endregion // properties

        #region methods

        /// <summary>
        /// Adds a computation to the acquired data before it is stored in the array buffering
        /// system. This method is useful for reading a histogram of acquired data. For example,
        /// you can read a histogram of the maximum of the acquired waveforms by using the
        /// AddWaveformProcessing method with the ScopeArrayMeasurementType.Maximum parameter
        /// and then using the ReadWaveformMinMax method with the ScopeScalarMeasurementType.Max
        /// parameter.
        /// </summary>
        /// <param name="arrayMeasurementType">The array measurement that is preformed on the acquired data.</param>
        public void AddWaveformProcessing(ScopeArrayMeasurementType arrayMeasurementType)
        {
            // The enum is cast to int, so its numeric values are what the session receives.
            using (Session.Utility.Lock())
                Session.Impl.AddWaveformProcessing(ChannelString, (int)arrayMeasurementType);
        }

        /// <summary>
        /// Removes all computations that the AddWaveformProcessing method specified.
        /// </summary>
        public void ClearWaveformProcessing()
        {
            using (Session.Utility.Lock())
                Session.Impl.ClearWaveformProcessing(ChannelString);
        }

        /// <summary>
        /// Clears any waveform measurements that you may have made previously on the specified channel by
        /// removing all measurements from all future channel measurements.
        /// </summary>
        public void ClearWaveformMeasurements()
        {
            // Unlike the typed overloads, this overload sends a fixed constant instead of a value
            // taken from a measurement enum.
            using (Session.Utility.Lock())
                Session.Impl.ClearWaveformMeasurements(ChannelString, 10000);
        }

        /// <summary>
        /// Clears any waveform measurements that you may have made previously on the specified channel by
        /// removing the specified scalar measurement from all future channel measurements.
        /// </summary>
        /// <param name="scalarMeasurementType">The name of the scalar measurement.</param>
        public void ClearWaveformMeasurements(ScopeScalarMeasurementType scalarMeasurementType)
        {
            // The enum is passed as its underlying int, so the numeric values of
            // ScopeScalarMeasurementType must match what the session expects.
            using (Session.Utility.Lock())
                Session.Impl.ClearWaveformMeasurements(ChannelString, (int)scalarMeasurementType);
        }

        /// <summary>
        /// Clears any waveform measurements that you may have made previously on the specified channel by
        /// removing the specified array measurement from all future channel measurements.
        /// </summary>
        /// <param name="arrayMeasurementType">The name of the array measurement.</param>
        public void ClearWaveformMeasurements(ScopeArrayMeasurementType arrayMeasurementType)
        {
            // The enum is passed as its underlying int; scalar and array types reach the same
            // session call and are told apart only by their values.
            using (Session.Utility.Lock())
                Session.Impl.ClearWaveformMeasurements(ChannelString, (int)arrayMeasurementType);
        }

        /// <summary>
        /// Initiates an acquisition. This method waits until the acquisition is complete before
        /// returning; therefore, acquisitions with high record lengths and/or with multi-record
        /// will increase the method's execution time. The fetched values are scaled using the
        /// coercion record and the acquired channel offset and gain. Scaling results in waveforms
        /// expressed in Volts.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="numberOfSamples">
        /// The number of waveform samples to attempt to fetch. This value must be between zero and
        /// the number of samples in the current record.
        /// </param>
        /// <param name="waveforms">
        /// A user-defined AnalogWaveformCollection; the fetched values are returned in the dataArray
        /// array of this AnalogWaveformCollection. Preallocating this object can be more efficient
        /// when fetching multi-record waveforms. If the AnalogWaveformCollection is already preallocated,
        /// this method copies values over the first waveforms.Count number of samples. Supplying an AnalogWaveformCollection
        /// with no preallocated AnalogWaveforms results in the driver allocating these AnalogWaveforms.
        /// </param>
        /// <returns>The fetched values are returned in the dataArray array of AnalogWaveformCollection waveforms.</returns>
        public AnalogWaveformCollection<double> Read(PrecisionTimeSpan timeout, long numberOfSamples, AnalogWaveformCollection<double> waveforms)
        {
            // The check must come before the (int) cast below, because an unchecked cast of a long
            // above Int32.MaxValue wraps silently; for example, 3,000,000,000 would become a
            // negative sample count. The check also runs before the lock is taken, so bad input
            // fails without waiting on the session.
            ScopeParameterCheck.ValidateForInt32Overflow(numberOfSamples, "numberOfSamples");
            using (Session.Utility.Lock())
                return Session.Impl.Read(ChannelString, timeout, (int)numberOfSamples, waveforms);
        }

        /// <summary>
        /// Initiates an acquisition. This method waits until the acquisition is complete before
        /// returning; therefore, acquisitions with high record lengths and/or with multi-record
        /// will increase the method's execution time. The fetched values are scaled using the
        /// coercion record and the acquired channel offset and gain. Scaling results in waveforms
        /// expressed in Volts.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="numberOfSamples">
        /// The number of waveform samples to attempt to fetch. This value must be between zero and
        /// the number of samples in the current record.
        /// </param>
        /// <param name="waveforms">
        /// A user-defined AnalogWaveformCollection; the fetched values are returned in the dataArray
        /// array of this AnalogWaveformCollection. Preallocating this object can be more efficient
        /// when fetching multi-record waveforms. If the AnalogWaveformCollection is already preallocated,
        /// this method copies values over the first waveforms.Count number of samples. Supplying an AnalogWaveformCollection
        /// with no preallocated AnalogWaveforms results in the driver allocating these AnalogWaveforms.
        /// </param>
        /// <param name="waveformInfo">Returns an array of additional information about each fetched waveform.</param>	
        /// <returns>The fetched values are returned in the dataArray array of AnalogWaveformCollection waveforms.</returns>
        public AnalogWaveformCollection<double> Read(PrecisionTimeSpan timeout, long numberOfSamples, AnalogWaveformCollection<double> waveforms, out ScopeWaveformInfo[] waveformInfo)
        {
            // This is the same Int32 range check as the plain Read, and it must stay ahead of the
            // narrowing cast.
            ScopeParameterCheck.ValidateForInt32Overflow(numberOfSamples, "numberOfSamples");

            using (Session.Utility.Lock())
                return Session.Impl.Read(ChannelString, timeout, (int)numberOfSamples, waveforms, out waveformInfo);
        }

        /// <summary>
        /// Initiates an acquisition. This method waits until the acquisition is complete before
        /// returning; therefore, acquisitions with high record lengths and/or with multi-record
        /// will increase the method's execution time. The fetched values are scaled using the
        /// coercion record and the acquired channel offset and gain. Scaling results in waveforms
        /// expressed in Volts.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="numberOfSamples">
        /// The number of waveform samples to attempt to fetch. This value must be between zero and
        /// the number of samples in the current record.
        /// </param>
        /// <param name="waveforms">
        /// A user-defined AnalogWaveformCollection; the fetched values are returned in the dataArray
        /// array of this AnalogWaveformCollection. Preallocating this object can be more efficient
        /// when fetching multi-record waveforms. If the AnalogWaveformCollection is already preallocated,
        /// this method copies values over the first waveforms.Count number of samples. Supplying an AnalogWaveformCollection
        /// with no preallocated AnalogWaveforms results in the driver allocating these AnalogWaveforms.
        /// </param>
        /// <param name="callback">The AsyncCallback delegate that references the method to invoke when the read operation is complete.</param>
        /// <param name="asyncState">A user-provided object that distinguishes this particular read operation from other read operations.</param>
        /// <returns>The IAsyncResult that represents the asynchronous read, which could still be pending.</returns>
        /// <remarks>
        /// Call EndRead with the returned IAsyncResult to retrieve all the information the async call returns.
        /// </remarks>
        public IAsyncResult BeginRead(PrecisionTimeSpan timeout, long numberOfSamples, AnalogWaveformCollection<double> waveforms, AsyncCallback callback, object asyncState)
        {
            // The long sample count and the current SynchronizeCallbacks value are handed to the
            // async result as they stand at this call. Nothing is validated or locked here.
            // Because the flag is a bool passed by value, changing SynchronizeCallbacks later does
            // not affect an operation that has already begun.
            return new ScopeReadAsyncResult(Session, ChannelString, timeout, numberOfSamples, waveforms, SynchronizeCallbacks, callback, asyncState);
        }

        /// <summary>
        /// Waits until a pending asynchronous read operation finishes. The fetched values are scaled using the
        /// coercion record and the acquired channel offset and gain. Scaling results in waveforms
        /// expressed in Volts.
        /// </summary>
        /// <param name="asyncResult">The IAsyncResult that represents a particular asynchronous read operation.</param>
        /// <returns>The fetched values are returned in the dataArray array of AnalogWaveformCollection waveforms.</returns>
        public AnalogWaveformCollection<double> EndRead(IAsyncResult asyncResult)
        {
            // The per-waveform info is fetched and then discarded; callers who need it use the
            // overload with the out parameter.
            ScopeWaveformInfo[] waveformInfo;
            return EndRead(asyncResult, out waveformInfo);
        }

        /// <summary>
        /// Waits until a pending asynchronous read operation finishes. The fetched values are scaled using the
        /// coercion record and the acquired channel offset and gain. Scaling results in waveforms
        /// expressed in Volts.
        /// </summary>
        /// <param name="asyncResult">The IAsyncResult that represents a particular asynchronous read operation.</param>
        /// <param name="waveformInfo">Returns an array of additional information about each fetched waveform.</param>
        /// <returns>The fetched values are returned in the dataArray array of AnalogWaveformCollection waveforms.</returns>
        public AnalogWaveformCollection<double> EndRead(IAsyncResult asyncResult, out ScopeWaveformInfo[] waveformInfo)
        {
            // The 'as' cast yields null both for a null argument and for a result that some other
            // Begin method produced, such as BeginFetchByte. Either case is reported as an invalid
            // IAsyncResult rather than a NullReferenceException or InvalidCastException.
            ScopeReadAsyncResult readResult = asyncResult as ScopeReadAsyncResult;
            if (readResult == null)
                throw ScopeExceptionBuilder.InvalidIAsyncResult(ScopeResourceString.InvalidIAsyncResult);

            return readResult.End(out waveformInfo);
        }

        /// <summary>
        /// Fetches individual 8-bit scaled data from an acquisition in which you enable measurements
        /// (histogram-type). Reshapes data into a gate arrays and an AnalogWaveform.dataArray of actual time and voltage
        /// values respectively.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="numberOfSamples">
        /// The number of waveform samples to attempt to fetch. This value must be between zero and
        /// the number of samples in the current record.
        /// </param>
        /// <param name="waveforms">
        /// A user-defined AnalogWaveformCollection; the fetched values are returned in the dataArray
        /// array of this AnalogWaveformCollection. Preallocating this object can be more efficient
        /// when fetching multi-record waveforms. If the AnalogWaveformCollection is already preallocated,
        /// this method copies values over the first waveforms.Count number of samples. Supplying an AnalogWaveformCollection
        /// with no preallocated AnalogWaveforms results in the driver allocating these AnalogWaveforms.
        /// </param>
        /// <returns>The fetched values are returned in the dataArray array of AnalogWaveformCollection waveforms.</returns>
        public AnalogWaveformCollection<byte> FetchByte(PrecisionTimeSpan timeout, long numberOfSamples, AnalogWaveformCollection<byte> waveforms)
        {
            ScopeParameterCheck.ValidateForInt32Overflow(numberOfSamples, "numberOfSamples");
            // The sample type is chosen by the generic argument, so this method and its Int16,
            // Int32 and double siblings differ only in T.
            using (Session.Utility.Lock())
                return Session.Impl.FetchAnalogWaveforms<byte>(ChannelString, timeout, (int)numberOfSamples, waveforms);
        }

        /// <summary>
        /// Fetches individual 8-bit scaled data from an acquisition in which you enable measurements
        /// (histogram-type). Reshapes data into a gate arrays and an AnalogWaveform.dataArray of actual time and voltage
        /// values respectively.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="numberOfSamples">
        /// The number of waveform samples to attempt to fetch. This value must be between zero and
        /// the number of samples in the current record.
        /// </param>
        /// <param name="waveforms">
        /// A user-defined AnalogWaveformCollection; the fetched values are returned in the dataArray
        /// array of this AnalogWaveformCollection. Preallocating this object can be more efficient
        /// when fetching multi-record waveforms. If the AnalogWaveformCollection is already preallocated,
        /// this method copies values over the first waveforms.Count number of samples. Supplying an AnalogWaveformCollection
        /// with no preallocated AnalogWaveforms results in the driver allocating these AnalogWaveforms.
        /// </param>
        /// <param name="waveformInfo">Returns an array of additional information about each fetched waveform.</param>		
        /// <returns>The fetched values are returned in the dataArray array of AnalogWaveformCollection waveforms.</returns>	
        public AnalogWaveformCollection<byte> FetchByte(PrecisionTimeSpan timeout, long numberOfSamples, AnalogWaveformCollection<byte> waveforms, out ScopeWaveformInfo[] waveformInfo)
        {
            ScopeParameterCheck.ValidateForInt32Overflow(numberOfSamples, "numberOfSamples");
            using (Session.Utility.Lock())
                return Session.Impl.FetchAnalogWaveforms<byte>(ChannelString, timeout, (int)numberOfSamples, waveforms, out waveformInfo);
        }
		
        /// <summary>
        /// Initiates an asynchronous fetch from an acquisition in which you enable measurements (histogram).
        /// Reshapes data into a gate arrays and an AnalogWaveform.dataArray of actual time and voltage values respectively.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="numberOfSamples">
        /// The number of waveform samples to attempt to fetch. This value must be between zero and
        /// the number of samples in the current record.
        /// </param>
        /// <param name="waveforms">
        /// A user-defined AnalogWaveformCollection; the fetched values are returned in the dataArray
        /// array of this AnalogWaveformCollection. Preallocating this object can be more efficient
        /// when fetching multi-record waveforms. If the AnalogWaveformCollection is already preallocated,
        /// this method copies values over the first waveforms.Count number of samples. Supplying an AnalogWaveformCollection
        /// with no preallocated AnalogWaveforms results in the driver allocating these AnalogWaveforms.
        /// </param>
        /// <param name="callback">The AsyncCallback delegate that references the method to invoke when the read operation is complete.</param>
        /// <param name="asyncState">A user-provided object that distinguishes this particular read operation from other read operations.</param>
        /// <returns>The IAsyncResult that represents the asynchronous fetch, which could still be pending.</returns>
        /// <remarks>
        /// Call EndFetchByte with the returned IAsyncResult to retrieve all the information the async call returns.
        /// </remarks>
        public IAsyncResult BeginFetchByte(PrecisionTimeSpan timeout, long numberOfSamples, AnalogWaveformCollection<byte> waveforms, AsyncCallback callback, object asyncState)
        {
            return new ScopeFetchByteAsyncResult(Session, ChannelString, timeout, numberOfSamples, waveforms, SynchronizeCallbacks, callback, asyncState);
        }

        /// <summary>
        /// Waits until a pending asynchronous fetch finishes.
        /// </summary>
        /// <param name="asyncResult">The IAsyncResult that represents a particular asynchronous fetch operation.</param>
        /// <returns>The fetched values are returned in the dataArray array of AnalogWaveformCollection waveforms.</returns>
        public AnalogWaveformCollection<byte> EndFetchByte(IAsyncResult asyncResult)
        {
            ScopeWaveformInfo[] waveformInfo;
            return EndFetchByte(asyncResult, out waveformInfo);
        }

        /// <summary>
        /// Waits until a pending asynchronous fetch finishes.
        /// </summary>
        /// <param name="asyncResult">The IAsyncResult that represents a particular asynchronous fetch operation.</param>
        /// <param name="waveformInfo">Returns an array of additional information about each fetched waveform.</param>
        /// <returns>The fetched values are returned in the dataArray array of AnalogWaveformCollection waveforms.</returns>
        public AnalogWaveformCollection<byte> EndFetchByte(IAsyncResult asyncResult, out ScopeWaveformInfo[] waveformInfo)
        {
            // Only a result from BeginFetchByte passes this cast. A null argument or a result for
            // another sample type ends in the invalid IAsyncResult exception.
            ScopeFetchByteAsyncResult fetchResult = asyncResult as ScopeFetchByteAsyncResult;
            if (fetchResult == null)
                throw ScopeExceptionBuilder.InvalidIAsyncResult(ScopeResourceString.InvalidIAsyncResult);

            return fetchResult.End(out waveformInfo);
        }

        /// <summary>
        /// Fetches individual 16-bit scaled data from an acquisition in which you enable measurements
        /// (histogram-type). Reshapes data into a gate arrays and an AnalogWaveform.dataArray of actual time and voltage
        /// values respectively.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="numberOfSamples">
        /// The number of waveform samples to attempt to fetch. This value must be between zero and
        /// the number of samples in the current record.
        /// </param>
        /// <param name="waveforms">
        /// A user-defined AnalogWaveformCollection; the fetched values are returned in the dataArray
        /// array of this AnalogWaveformCollection. Preallocating this object can be more efficient
        /// when fetching multi-record waveforms. If the AnalogWaveformCollection is already preallocated,
        /// this method copies values over the first waveforms.Count number of samples. Supplying an AnalogWaveformCollection
        /// with no preallocated AnalogWaveforms results in the driver allocating these AnalogWaveforms.
        /// </param>
        /// <returns>The fetched values are returned in the dataArray array of AnalogWaveformCollection waveforms.</returns>
        public AnalogWaveformCollection<short> FetchInt16(PrecisionTimeSpan timeout, long numberOfSamples, AnalogWaveformCollection<short> waveforms)
        {
            ScopeParameterCheck.ValidateForInt32Overflow(numberOfSamples, "numberOfSamples");
            using (Session.Utility.Lock())
                return Session.Impl.FetchAnalogWaveforms<short>(ChannelString, timeout, (int)numberOfSamples, waveforms);
        }

        /// <summary>
        /// Fetches individual 16-bit scaled data from an acquisition in which you enable measurements
        /// (histogram-type). Reshapes data into a gate arrays and an AnalogWaveform.dataArray of actual time and voltage
        /// values respectively.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="numberOfSamples">
        /// The number of waveform samples to attempt to fetch. This value must be between zero and
        /// the number of samples in the current record.
        /// </param>
        /// <param name="waveforms">
        /// A user-defined AnalogWaveformCollection; the fetched values are returned in the dataArray
        /// array of this AnalogWaveformCollection. Preallocating this object can be more efficient
        /// when fetching multi-record waveforms. If the AnalogWaveformCollection is already preallocated,
        /// this method copies values over the first waveforms.Count number of samples. Supplying an AnalogWaveformCollection
        /// with no preallocated AnalogWaveforms results in the driver allocating these AnalogWaveforms.
        /// </param>
        /// <param name="waveformInfo">Returns an array of additional information about each fetched waveform.</param>
        /// <returns>The fetched values are returned in the dataArray array of AnalogWaveformCollection waveforms.</returns>
        public AnalogWaveformCollection<short> FetchInt16(PrecisionTimeSpan timeout, long numberOfSamples, AnalogWaveformCollection<short> waveforms, out ScopeWaveformInfo[] waveformInfo)
        {
            ScopeParameterCheck.ValidateForInt32Overflow(numberOfSamples, "numberOfSamples");
            using (Session.Utility.Lock())
                return Session.Impl.FetchAnalogWaveforms<short>(ChannelString, timeout, (int)numberOfSamples, waveforms, out waveformInfo);
        }

        /// <summary>
        /// Initiates an asynchronous fetch from an acquisition in which you enable measurements (histogram).
        /// Reshapes data into a gate arrays and an AnalogWaveform.dataArray of actual time and voltage values respectively.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="numberOfSamples">
        /// The number of waveform samples to attempt to fetch. This value must be between zero and
        /// the number of samples in the current record.
        /// </param>
        /// <param name="waveforms">A AnalogWaveform to fetch in to.</param>
        /// <param name="callback">The AsyncCallback delegate that references the method to invoke when the read operation is complete.</param>
        /// <param name="asyncState">A user-provided object that distinguishes this particular read operation from other read operations.</param>
        /// <returns>The IAsyncResult that represents the asynchronous fetch, which could still be pending.</returns>
        /// <remarks>
        /// Call EndFetch with the returned IAsyncResult to retrieve all the information the async call returns.
        /// </remarks>
        public IAsyncResult BeginFetchInt16(PrecisionTimeSpan timeout, long numberOfSamples, AnalogWaveformCollection<short> waveforms, AsyncCallback callback, object asyncState)
        {
            return new ScopeFetchInt16AsyncResult(Session, ChannelString, timeout, numberOfSamples, waveforms, SynchronizeCallbacks, callback, asyncState);
        }

        /// <summary>
        /// Waits until a pending asynchronous fetch finishes.
        /// </summary>
        /// <param name="asyncResult">The IAsyncResult that represents a particular asynchronous fetch operation.</param>
        /// <returns>The fetched values are returned in the dataArray array of AnalogWaveformCollection waveforms.</returns>
        public AnalogWaveformCollection<short> EndFetchInt16(IAsyncResult asyncResult)
        {
            ScopeWaveformInfo[] waveformInfo;
            return EndFetchInt16(asyncResult, out waveformInfo);
        }

        /// <summary>
        /// Waits until a pending asynchronous fetch finishes.
        /// </summary>
        /// <param name="asyncResult">The IAsyncResult that represents a particular asynchronous fetch operation.</param>
        /// <param name="waveformInfo">Returns an array of additional information about each fetched waveform.</param>
        /// <returns>The fetched values are returned in the dataArray array of AnalogWaveformCollection waveforms.</returns>
        public AnalogWaveformCollection<short> EndFetchInt16(IAsyncResult asyncResult, out ScopeWaveformInfo[] waveformInfo)
        {
            // Only a result from BeginFetchInt16 is accepted; results from the byte, Int32 or
            // double fetches are rejected here even though their shape is alike.
            ScopeFetchInt16AsyncResult fetchResult = asyncResult as ScopeFetchInt16AsyncResult;
            if (fetchResult == null)
                throw ScopeExceptionBuilder.InvalidIAsyncResult(ScopeResourceString.InvalidIAsyncResult);

            return fetchResult.End(out waveformInfo);
        }

        /// <summary>
        /// Fetches individual 32-bit scaled data from an acquisition in which you enable measurements
        /// (histogram-type). Reshapes data into a gate arrays and an AnalogWaveform.dataArray of actual time and voltage
        /// values respectively.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="numberOfSamples">
        /// The number of waveform samples to attempt to fetch. This value must be between zero and
        /// the number of samples in the current record.
        /// </param>
        /// <param name="waveforms">
        /// A user-defined AnalogWaveformCollection; the fetched values are returned in the dataArray
        /// array of this AnalogWaveformCollection. Preallocating this object can be more efficient
        /// when fetching multi-record waveforms. If the array is already preallocated, this method
        /// copies values over the first numSamples number of samples. Supplying a null array
        /// results in the driver allocating these AnalogWaveforms.
        /// </param>
        /// <returns>The fetched values are returned in the dataArray array of AnalogWaveformCollection waveforms.</returns>
        public AnalogWaveformCollection<int> FetchInt32(PrecisionTimeSpan timeout, long numberOfSamples, AnalogWaveformCollection<int> waveforms)
        {
            ScopeParameterCheck.ValidateForInt32Overflow(numberOfSamples, "numberOfSamples");
            using (Session.Utility.Lock())
                return Session.Impl.FetchAnalogWaveforms<int>(ChannelString, timeout, (int)numberOfSamples, waveforms);
        }

        /// <summary>
        /// Fetches individual 32-bit scaled data from an acquisition in which you enable measurements
        /// (histogram-type). Reshapes data into a gate arrays and an AnalogWaveform.dataArray of actual time and voltage
        /// values respectively.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="numberOfSamples">
        /// The number of waveform samples to attempt to fetch. This value must be between zero and
        /// the number of samples in the current record.
        /// </param>
        /// <param name="waveforms">
        /// A user-defined AnalogWaveformCollection; the fetched values are returned in the dataArray
        /// array of this AnalogWaveformCollection. Preallocating this object can be more efficient
        /// when fetching multi-record waveforms. If the array is already preallocated, this method
        /// copies values over the first numSamples number of samples. Supplying a null array
        /// results in the driver allocating these AnalogWaveforms.
        /// </param>
        /// <param name="waveformInfo">Returns an array of additional information about each fetched waveform.</param>	     
        /// <returns>The fetched values are returned in the dataArray array of AnalogWaveformCollection waveforms.</returns>
        public AnalogWaveformCollection<int> FetchInt32(PrecisionTimeSpan timeout, long numberOfSamples, AnalogWaveformCollection<int> waveforms, out ScopeWaveformInfo[] waveformInfo)
        {
            ScopeParameterCheck.ValidateForInt32Overflow(numberOfSamples, "numberOfSamples");
            using (Session.Utility.Lock())
                return Session.Impl.FetchAnalogWaveforms<int>(ChannelString, timeout, (int)numberOfSamples, waveforms, out waveformInfo);
        }

        /// <summary>
        /// Initiates an asynchronous fetch from an acquisition in which you enable measurements (histogram).
        /// Reshapes data into a gate arrays and an AnalogWaveform.dataArray of actual time and voltage values respectively.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="numberOfSamples">
        /// The number of waveform samples to attempt to fetch. This value must be between zero and
        /// the number of samples in the current record.
        /// </param>
        /// <param name="waveforms">
        /// A user-defined AnalogWaveformCollection; the fetched values are returned in the dataArray
        /// array of this AnalogWaveformCollection. Preallocating this object can be more efficient
        /// when fetching multi-record waveforms. If the array is already preallocated, this method
        /// copies values over the first numSamples number of samples. Supplying a null array
        /// results in the driver allocating these AnalogWaveforms.
        /// </param>
        /// <param name="callback">The AsyncCallback delegate that references the method to invoke when the read operation is complete.</param>
        /// <param name="asyncState">A user-provided object that distinguishes this particular read operation from other read operations.</param>
        /// <returns>The IAsyncResult that represents the asynchronous fetch, which could still be pending.</returns>
        /// <remarks>
        /// Call EndFetchInt32 with the returned IAsyncResult to retrieve all the information the async call returns.
        /// </remarks>
        public IAsyncResult BeginFetchInt32(PrecisionTimeSpan timeout, long numberOfSamples, AnalogWaveformCollection<int> waveforms, AsyncCallback callback, object asyncState)
        {
            return new ScopeFetchInt32AsyncResult(Session, ChannelString, timeout, numberOfSamples, waveforms, SynchronizeCallbacks, callback, asyncState);
        }

        /// <summary>
        /// Waits until a pending asynchronous fetch finishes.
        /// </summary>
        /// <param name="asyncResult">The IAsyncResult that represents a particular asynchronous fetch operation.</param>
        /// <returns>The fetched values are returned in the dataArray array of AnalogWaveformCollection waveforms.</returns>
        public AnalogWaveformCollection<int> EndFetchInt32(IAsyncResult asyncResult)
        {
            ScopeWaveformInfo[] waveformInfo;
            return EndFetchInt32(asyncResult, out waveformInfo);
        }

        /// <summary>
        /// Waits until a pending asynchronous fetch finishes.
        /// </summary>
        /// <param name="asyncResult">The IAsyncResult that represents a particular asynchronous fetch operation.</param>
        /// <param name="waveformInfo">Returns an array of additional information about each fetched waveform.</param>
        /// <returns>The fetched values are returned in the dataArray array of AnalogWaveformCollection waveforms.</returns>
        public AnalogWaveformCollection<int> EndFetchInt32(IAsyncResult asyncResult, out ScopeWaveformInfo[] waveformInfo)
        {
            // Only a result from BeginFetchInt32 is accepted; null or foreign results throw the
            // invalid IAsyncResult exception.
            ScopeFetchInt32AsyncResult fetchResult = asyncResult as ScopeFetchInt32AsyncResult;
            if (fetchResult == null)
                throw ScopeExceptionBuilder.InvalidIAsyncResult(ScopeResourceString.InvalidIAsyncResult);

            return fetchResult.End(out waveformInfo);
        }

        /// <summary>
        /// Fetches individual 64-bit scaled data from an acquisition in which you enable measurements
        /// (histogram-type). Reshapes data into a gate arrays and an AnalogWaveform.dataArray of actual time and voltage
        /// values respectively.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="numberOfSamples">
        /// The number of waveform samples to attempt to fetch. This value must be between zero and
        /// the number of samples in the current record.
        /// </param>
        /// <param name="waveforms">
        /// A user-defined AnalogWaveformCollection; the fetched values are returned in the dataArray
        /// array of this AnalogWaveformCollection. Preallocating this object can be more efficient
        /// when fetching multi-record waveforms. If the AnalogWaveformCollection is already preallocated,
        /// this method copies values over the first waveforms.Count number of samples. Supplying an AnalogWaveformCollection
        /// with no preallocated AnalogWaveforms results in the driver allocating these AnalogWaveforms.
        /// </param>
        /// <returns>The fetched values are returned in the dataArray array of AnalogWaveformCollection waveforms.</returns>
        public AnalogWaveformCollection<double> FetchDouble(PrecisionTimeSpan timeout, long numberOfSamples, AnalogWaveformCollection<double> waveforms)
        {
            ScopeParameterCheck.ValidateForInt32Overflow(numberOfSamples, "numberOfSamples");
            using (Session.Utility.Lock())
                return Session.Impl.FetchAnalogWaveforms<double>(ChannelString, timeout, (int)numberOfSamples, waveforms);
        }

        /// <summary>
        /// Fetches individual 64-bit scaled data from an acquisition in which you enable measurements
        /// (histogram-type). Reshapes data into a gate arrays and an AnalogWaveform.dataArray of actual time and voltage
        /// values respectively.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="numberOfSamples">
        /// The number of waveform samples to attempt to fetch. This value must be between zero and
        /// the number of samples in the current record.
        /// </param>
        /// <param name="waveforms">
        /// A user-defined AnalogWaveformCollection; the fetched values are returned in the dataArray
        /// array of this AnalogWaveformCollection. Preallocating this object can be more efficient
        /// when fetching multi-record waveforms. If the AnalogWaveformCollection is already preallocated,
        /// this method copies values over the first waveforms.Count number of samples. Supplying an AnalogWaveformCollection
        /// with no preallocated AnalogWaveforms results in the driver allocating these AnalogWaveforms.
        /// </param>
        /// <param name="waveformInfo">Returns an array of additional information about each fetched waveform.</param>        
        /// <returns>The fetched values are returned in the dataArray array of AnalogWaveformCollection waveforms.</returns>
        public AnalogWaveformCollection<double> FetchDouble(PrecisionTimeSpan timeout, long numberOfSamples, AnalogWaveformCollection<double> waveforms, out ScopeWaveformInfo[] waveformInfo)
        {
            ScopeParameterCheck.ValidateForInt32Overflow(numberOfSamples, "numberOfSamples");
            using (Session.Utility.Lock())
                return Session.Impl.FetchAnalogWaveforms<double>(ChannelString, timeout, (int)numberOfSamples, waveforms, out waveformInfo);
        }
        /// <summary>
        /// Initiates an asynchronous fetch from an acquisition in which you enable measurements (histogram).
        /// Reshapes data into a gate arrays and an AnalogWaveform.dataArray of actual time and voltage values respectively.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="numberOfSamples">
        /// The number of waveform samples to attempt to fetch. This value must be between zero and
        /// the number of samples in the current record.
        /// </param>
        /// <param name="waveforms">
        /// A user-defined AnalogWaveformCollection; the fetched values are returned in the dataArray
        /// array of this AnalogWaveformCollection. Preallocating this object can be more efficient
        /// when fetching multi-record waveforms. If the AnalogWaveformCollection is already preallocated,
        /// this method copies values over the first waveforms.Count number of samples. Supplying an AnalogWaveformCollection
        /// with no preallocated AnalogWaveforms results in the driver allocating these AnalogWaveforms.
        /// </param>
        /// <param name="callback">The AsyncCallback delegate that references the method to invoke when the read operation is complete.</param>
        /// <param name="asyncState">A user-provided object that distinguishes this particular read operation from other read operations.</param>
        /// <returns>The IAsyncResult that represents the asynchronous fetch, which could still be pending.</returns>
        /// <remarks>
        /// Call EndFetchDouble with the returned IAsyncResult to retrieve all the information the async call returns.
        /// </remarks>
        public IAsyncResult BeginFetchDouble(PrecisionTimeSpan timeout, long numberOfSamples, AnalogWaveformCollection<double> waveforms, AsyncCallback callback, object asyncState)
        {
            return new ScopeFetchDoubleAsyncResult(Session, ChannelString, timeout, numberOfSamples, waveforms, SynchronizeCallbacks, callback, asyncState);
        }

        /// <summary>
        /// Waits until a pending asynchronous fetch finishes.
        /// </summary>
        /// <param name="asyncResult">The IAsyncResult that represents a particular asynchronous fetch operation.</param>
        /// <returns>The fetched values are returned in the dataArray array of AnalogWaveformCollection waveforms.</returns>
        public AnalogWaveformCollection<double> EndFetchDouble(IAsyncResult asyncResult)
        {
            ScopeWaveformInfo[] waveformInfo;
            return EndFetchDouble(asyncResult, out waveformInfo);
        }

        /// <summary>
        /// Waits until a pending asynchronous fetch finishes.
        /// </summary>
        /// <param name="asyncResult">The IAsyncResult that represents a particular asynchronous fetch operation.</param>
        /// <param name="waveformInfo">Returns an array of additional information about each fetched waveform.</param>
        /// <returns>The fetched values are returned in the dataArray array of AnalogWaveformCollection waveforms.</returns>
        public AnalogWaveformCollection<double> EndFetchDouble(IAsyncResult asyncResult, out ScopeWaveformInfo[] waveformInfo)
        {
            // Only a result from BeginFetchDouble is accepted. A result from BeginRead is also a
            // double collection, but it is a different type and is rejected.
            ScopeFetchDoubleAsyncResult fetchResult = asyncResult as ScopeFetchDoubleAsyncResult;
            if (fetchResult == null)
                throw ScopeExceptionBuilder.InvalidIAsyncResult(ScopeResourceString.InvalidIAsyncResult);

            return fetchResult.End(out waveformInfo);
        }

        /// <summary>
        /// Fetches complex, 64-bit  scaled data from an acquisition of data in which you enable measurements
        /// (histogram-type), and downconverts the waveform to baseband at the frequency given in
        /// the directDownconversion.LoFrequency property.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="numberOfSamples">
        /// The number of waveform samples to attempt to fetch. This value must be between zero and
        /// the number of samples in the current record.
        /// </param>
        /// <param name="waveforms">
        /// A user-defined ComplexWaveformCollection; the fetched values are returned
        /// in the ComplexWaveformCollection.complexDataArray array of this ComplexWaveformCollection.
        /// </param>
        /// <returns>The fetched values are returned in the ComplexWaveformCollection.ComplexDataArray array of ComplexWaveformCollection waveforms.</returns>
        public ComplexWaveformCollection<ComplexDouble> FetchComplexDouble(PrecisionTimeSpan timeout, long numberOfSamples, ComplexWaveformCollection<ComplexDouble> waveforms)
        {
            ScopeParameterCheck.ValidateForInt32Overflow(numberOfSamples, "numberOfSamples");
            // Complex fetches use the same Int32 range check and lock as the real-valued fetches,
            // but go through the complex-waveform path.
            using (Session.Utility.Lock())
                return Session.Impl.FetchComplexWaveforms<ComplexDouble>(ChannelString, timeout, (int)numberOfSamples, waveforms);
        }

        /// <summary>
        /// Fetches complex, 64-bit  scaled data from an acquisition of data in which you enable measurements
        /// (histogram-type), and downconverts the waveform to baseband at the frequency given in
        /// the directDownconversion.LoFrequency property.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="numberOfSamples">
        /// The number of waveform samples to attempt to fetch. This value must be between zero and
        /// the number of samples in the current record.
        /// </param>
        /// <param name="waveforms">
        /// A user-defined ComplexWaveformCollection; the fetched values are returned
        /// in the ComplexWaveformCollection.complexDataArray array of this ComplexWaveformCollection.
        /// </param>
        /// <param name="waveformInfo">Returns an array of additional information about each fetched waveform.</param>         
        /// <returns>The fetched values are returned in the ComplexWaveformCollection.ComplexDataArray array of ComplexWaveformCollection waveforms.</returns>
        public ComplexWaveformCollection<ComplexDouble> FetchComplexDouble(PrecisionTimeSpan timeout, long numberOfSamples, ComplexWaveformCollection<ComplexDouble> waveforms, out ScopeWaveformInfo[] waveformInfo)
        {
            ScopeParameterCheck.ValidateForInt32Overflow(numberOfSamples, "numberOfSamples");
            using (Session.Utility.Lock())
                return Session.Impl.FetchComplexWaveforms<ComplexDouble>(ChannelString, timeout, (int)numberOfSamples, waveforms, out waveformInfo);
        }
		  
        /// <summary>
        /// Fetches complex, 16-bit  scaled data from an acquisition of data in which you enable measurements
        /// (histogram-type), and downconverts the waveform to baseband at the frequency given in
        /// the directDownconversion.LoFrequency property.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="numberOfSamples">
        /// The number of waveform samples to attempt to fetch. This value must be between zero and
        /// the number of samples in the current record.
        /// </param>
        /// <param name="waveforms">
        /// A user-defined ComplexWaveformCollection; the fetched values are returned
        /// in the ComplexWaveformCollection.complexDataArray array of this ComplexWaveformCollection.
        /// </param>
        /// <returns>The fetched values are returned in the ComplexWaveformCollection.ComplexDataArray array of ComplexWaveformCollection waveforms.</returns>
        public ComplexWaveformCollection<ComplexInt16> FetchComplexInt16(PrecisionTimeSpan timeout, long numberOfSamples, ComplexWaveformCollection<ComplexInt16> waveforms)
        {
            ScopeParameterCheck.ValidateForInt32Overflow(numberOfSamples, "numberOfSamples");
            using (Session.Utility.Lock())
                return Session.Impl.FetchComplexWaveforms<ComplexInt16>(ChannelString, timeout, (int)numberOfSamples, waveforms);
        }

        /// <summary>
        /// Fetches complex, 16-bit  scaled data from an acquisition of data in which you enable measurements
        /// (histogram-type), and downconverts the waveform to baseband at the frequency given in
        /// the directDownconversion.LoFrequency property.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="numberOfSamples">
        /// The number of waveform samples to attempt to fetch. This value must be between zero and
        /// the number of samples in the current record.
        /// </param>
        /// <param name="waveforms">
        /// A user-defined ComplexWaveformCollection; the fetched values are returned
        /// in the ComplexWaveformCollection.complexDataArray array of this ComplexWaveformCollection.
        /// </param>
        /// <param name="waveformInfo">Returns an array of additional information about each fetched waveform.</param>
        /// <returns>The fetched values are returned in the ComplexWaveformCollection.ComplexDataArray array of ComplexWaveformCollection waveforms.</returns>
        public ComplexWaveformCollection<ComplexInt16> FetchComplexInt16(PrecisionTimeSpan timeout, long numberOfSamples, ComplexWaveformCollection<ComplexInt16> waveforms, out ScopeWaveformInfo[] waveformInfo)
        {
            ScopeParameterCheck.ValidateForInt32Overflow(numberOfSamples, "numberOfSamples");
            using (Session.Utility.Lock())
                return Session.Impl.FetchComplexWaveforms<ComplexInt16>(ChannelString, timeout, (int)numberOfSamples, waveforms, out waveformInfo);
        }
		  
        /// <summary>
        /// Initiates an asynchronous fetch from an acquisition in which you enable measurements (histogram),
        /// downconverts the waveform to baseband at the frequency given in the
        /// directDownconversion.LoFrequency property.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="numberOfSamples">
        /// The number of waveform samples to attempt to fetch. This value must be between zero and
        /// the number of samples in the current record.
        /// </param>
        /// <param name="waveforms">
        /// A user-defined ComplexWaveformCollection; the fetched values are returned
        /// in the ComplexWaveformCollection.complexDataArray array of this ComplexWaveformCollection.
        /// </param>
        /// <param name="callback">The AsyncCallback delegate that references the method to invoke when the read operation is complete.</param>
        /// <param name="asyncState">A user-provided object that distinguishes this particular read operation from other read operations.</param>
        /// <returns>The IAsyncResult that represents the asynchronous fetch, which could still be pending.</returns>
        /// <remarks>
        /// Call EndFetchComplexDouble with the returned IAsyncResult to retrieve all the information the async call returns.
        /// </remarks>
        public IAsyncResult BeginFetchComplexDouble(PrecisionTimeSpan timeout, long numberOfSamples, ComplexWaveformCollection<ComplexDouble> waveforms, AsyncCallback callback, object asyncState)
        {
            return new ScopeFetchComplexDoubleAsyncResult(Session, ChannelString, timeout, numberOfSamples, waveforms, SynchronizeCallbacks, callback, asyncState);
        }

        /// <summary>
        /// Waits until a pending asynchronous fetch finishes.
        /// </summary>
        /// <param name="asyncResult">The IAsyncResult that represents a particular asynchronous fetch operation.</param>
        /// <returns>The fetched values are returned in the ComplexWaveformCollection.ComplexDataArray array of ComplexWaveformCollection waveforms.</returns>
        public ComplexWaveformCollection<ComplexDouble> EndFetchComplexDouble(IAsyncResult asyncResult)
        {
            ScopeWaveformInfo[] waveformInfo;
            return EndFetchComplexDouble(asyncResult, out waveformInfo);
        }

        /// <summary>
        /// Waits until a pending asynchronous fetch finishes.
        /// </summary>
        /// <param name="asyncResult">The IAsyncResult that represents a particular asynchronous fetch operation.</param>
        /// <param name="waveformInfo">Returns an array of additional information about each fetched waveform.</param>
        /// <returns>The fetched values are returned in the ComplexWaveformCollection.ComplexDataArray array of ComplexWaveformCollection waveforms.</returns>
        public ComplexWaveformCollection<ComplexDouble> EndFetchComplexDouble(IAsyncResult asyncResult, out ScopeWaveformInfo[] waveformInfo)
        {
            // Only a result from BeginFetchComplexDouble is accepted; null or foreign results
            // throw.
            ScopeFetchComplexDoubleAsyncResult fetchResult = asyncResult as ScopeFetchComplexDoubleAsyncResult;
            if (fetchResult == null)
                throw ScopeExceptionBuilder.InvalidIAsyncResult(ScopeResourceString.InvalidIAsyncResult);

            return fetchResult.End(out waveformInfo);
        }
		  
        /// <summary>
        /// Initiates an asynchronous fetch from an acquisition in which you enable measurements (histogram),
        /// downconverts the waveform to baseband at the frequency given in the
        /// directDownconversion.LoFrequency property.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="numberOfSamples">
        /// The number of waveform samples to attempt to fetch. This value must be between zero and
        /// the number of samples in the current record.
        /// </param>
        /// <param name="waveforms">
        /// A user-defined ComplexWaveformCollection; the fetched values are returned
        /// in the ComplexWaveformCollection.complexDataArray array of this ComplexWaveformCollection.
        /// </param>
        /// <param name="callback">The AsyncCallback delegate that references the method to invoke when the read operation is complete.</param>
        /// <param name="asyncState">A user-provided object that distinguishes this particular read operation from other read operations.</param>
        /// <returns>The IAsyncResult that represents the asynchronous fetch, which could still be pending.</returns>
        /// <remarks>
        /// Call EndFetchComplexInt16 with the returned IAsyncResult to retrieve all the information the async call returns.
        /// </remarks>
        public IAsyncResult BeginFetchComplexInt16(PrecisionTimeSpan timeout, long numberOfSamples, ComplexWaveformCollection<ComplexInt16> waveforms, AsyncCallback callback, object asyncState)
        {
            return new ScopeFetchComplexInt16AsyncResult(Session, ChannelString, timeout, numberOfSamples, waveforms, SynchronizeCallbacks, callback, asyncState);
        }

        /// <summary>
        /// Waits until a pending asynchronous fetch finishes.
        /// </summary>
        /// <param name="asyncResult">The IAsyncResult that represents a particular asynchronous fetch operation.</param>
        /// <returns>The fetched values are returned in the ComplexWaveformCollection.ComplexDataArray array of ComplexWaveformCollection waveforms.</returns>
        public ComplexWaveformCollection<ComplexInt16> EndFetchComplexInt16(IAsyncResult asyncResult)
        {
            ScopeWaveformInfo[] waveformInfo;
            return EndFetchComplexInt16(asyncResult, out waveformInfo);
        }

        /// <summary>
        /// Waits until a pending asynchronous fetch finishes.
        /// </summary>
        /// <param name="asyncResult">The IAsyncResult that represents a particular asynchronous fetch operation.</param>
        /// <param name="waveformInfo">Returns an array of additional information about each fetched waveform.</param>
        /// <returns>The fetched values are returned in the ComplexWaveformCollection.ComplexDataArray array of ComplexWaveformCollection waveforms.</returns>
        public ComplexWaveformCollection<ComplexInt16> EndFetchComplexInt16(IAsyncResult asyncResult, out ScopeWaveformInfo[] waveformInfo)
        {
            // Only a result from BeginFetchComplexInt16 is accepted; null or foreign results
            // throw.
            ScopeFetchComplexInt16AsyncResult fetchResult = asyncResult as ScopeFetchComplexInt16AsyncResult;
            if (fetchResult == null)
                throw ScopeExceptionBuilder.InvalidIAsyncResult(ScopeResourceString.InvalidIAsyncResult);

            return fetchResult.End(out waveformInfo);
        }
		  
        /// <summary>
        /// Fetches the specified scalar measurement from a previously initiated acquisition. This method
        /// is an optimization of ReadScalarMeasurement, because it just fetches and does not
        /// commit or initiate.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="scalarMeasurementType">The name of the scalar measurement function.</param>
        /// <returns>The result of the scalar measurement.</returns>
        public double[] FetchScalarMeasurement(PrecisionTimeSpan timeout, ScopeScalarMeasurementType scalarMeasurementType)
        {
            // No range check is needed here because no long is narrowed; only the enum is cast to
            // int.
            using (Session.Utility.Lock())
                return Session.Impl.FetchScalarMeasurement(ChannelString, timeout, (int)scalarMeasurementType);
        }

        /// <summary>
        /// Starts an asynchronous fetch of the specified scalar measurement from a previously
        /// initiated acquisition. This method is an optimization of ReadScalarMeasurement,
        /// because it just fetches and does not commit or initiate.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="scalarMeasurementType">The name of the scalar measurement.</param>
        /// <param name="callback">The AsyncCallback delegate that references the method to invoke when the fetch operation is complete.</param>
        /// <param name="asyncState">A user-provided object that distinguishes this particular fetch operation from other fetches.</param>
        /// <returns>The IAsyncResult that represents the asynchronous fetch, which could still be pending.</returns>
        /// <remarks>
        /// Call EndFetchScalarMeasurement with the returned IAsyncResult to retrieve all the information the async call returns.
        /// </remarks>
        public IAsyncResult BeginFetchScalarMeasurement(PrecisionTimeSpan timeout, ScopeScalarMeasurementType scalarMeasurementType, AsyncCallback callback, object asyncState)
        {
            return new ScopeFetchScalarMeasurementAsyncResult(Session, ChannelString, timeout, scalarMeasurementType, SynchronizeCallbacks, callback, asyncState);
        }

        /// <summary>
        /// Waits until a pending asynchronous fetch of scalar measurements finishes.
        /// </summary>
        /// <param name="asyncResult">The IAsyncResult that represents a particular asynchronous fetch operation.</param>
        /// <returns>The result of the scalar measurement.</returns>
        public double[] EndFetchScalarMeasurement(IAsyncResult asyncResult)
        {
            // A result from BeginReadScalarMeasurement has a separate type and is rejected here,
            // even though both return double[].
            ScopeFetchScalarMeasurementAsyncResult fetchResult = asyncResult as ScopeFetchScalarMeasurementAsyncResult;
            if (fetchResult == null)
                throw ScopeExceptionBuilder.InvalidIAsyncResult(ScopeResourceString.InvalidIAsyncResult);

            return fetchResult.End();
        }

        /// <summary>
        /// Fetches and then returns the specified scalar measurement from a previously initiated acquisition.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="scalarMeasurementType">The name of the scalar measurement function.</param>
        /// <returns>The result of the scalar measurement.</returns>
        public double[] ReadScalarMeasurement(PrecisionTimeSpan timeout, ScopeScalarMeasurementType scalarMeasurementType)
        {
            using (Session.Utility.Lock())
                return Session.Impl.ReadScalarMeasurement(ChannelString, timeout, (int)scalarMeasurementType);
        }

        /// <summary>
        /// Starts an asynchronous read of the specified scalar measurement, as ReadScalarMeasurement
        /// does.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="scalarMeasurementType">The name of the scalar measurement.</param>
        /// <param name="callback">The AsyncCallback delegate that references the method to invoke when the fetch operation is complete.</param>
        /// <param name="asyncState">A user-provided object that distinguishes this particular fetch operation from other fetches.</param>
        /// <returns>The IAsyncResult that represents the asynchronous fetch, which could still be pending.</returns>
        /// <remarks>
        /// Call EndReadScalarMeasurement with the returned IAsyncResult to retrieve all the information the async call returns.
        /// </remarks>
        public IAsyncResult BeginReadScalarMeasurement(PrecisionTimeSpan timeout, ScopeScalarMeasurementType scalarMeasurementType, AsyncCallback callback, object asyncState)
        {
            return new ScopeReadScalarMeasurementAsyncResult(Session, ChannelString, timeout, scalarMeasurementType, SynchronizeCallbacks, callback, asyncState);
        }

        /// <summary>
        /// Waits until a pending asynchronous fetch of scalar measurements finishes.
        /// </summary>
        /// <param name="asyncResult">The IAsyncResult that represents a particular asynchronous fetch operation.</param>
        /// <returns>The result of the scalar measurement.</returns>
        public double[] EndReadScalarMeasurement(IAsyncResult asyncResult)
        {
            // Only a result from BeginReadScalarMeasurement is accepted; a fetch result for the
            // same measurement throws.
            ScopeReadScalarMeasurementAsyncResult readResult = asyncResult as ScopeReadScalarMeasurementAsyncResult;
            if (readResult == null)
                throw ScopeExceptionBuilder.InvalidIAsyncResult(ScopeResourceString.InvalidIAsyncResult);

            return readResult.End();
        }

        /// <summary>
        /// Fetches the array of scalar measurements that HistogramMean call generates.  This method
        /// is an optimization of HistogramMean because it just fetches and does not commit
        /// or initiate.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="scalarMeasurementType">The name of the scalar measurement.</param>
        /// <returns>The fetched values are returned in the array of ScopeScalarMeasurementStatistics.</returns>
        public ScopeScalarMeasurementStatistics[] FetchScalarMeasurementStatistics(PrecisionTimeSpan timeout, ScopeScalarMeasurementType scalarMeasurementType)
        {
            using (Session.Utility.Lock())
                return Session.Impl.FetchScalarMeasurementStatistics(ChannelString, timeout, (int)scalarMeasurementType);
        }

        /// <summary>
        /// Starts an asynchronous fetch of the statistics of the array of scalar measurements that HistogramMean
        /// call generates.  This method is an optimization of HistogramMean because it just
        /// fetches and does not commit or initiate.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="scalarMeasurementType">The name of the scalar measurement.</param>
        /// <param name="callback">The AsyncCallback delegate that references the method to invoke when the fetch operation is complete.</param>
        /// <param name="asyncState">A user-provided object that distinguishes this particular fetch operation from other fetches.</param>
        /// <returns>The IAsyncResult that represents the asynchronous fetch, which could still be pending.</returns>
        /// <remarks>
        /// Call EndFetchScalarMeasurementStatistics with the returned IAsyncResult to retrieve the statistics information the async call returns.
        /// </remarks>
        public IAsyncResult BeginFetchScalarMeasurementStatistics(PrecisionTimeSpan timeout, ScopeScalarMeasurementType scalarMeasurementType, AsyncCallback callback, object asyncState)
        {
            return new ScopeFetchScalarMeasurementStatisticsAsyncResult(Session, ChannelString, timeout, scalarMeasurementType, SynchronizeCallbacks, callback, asyncState);
        }

        /// <summary>
        /// Waits until a pending asynchronous fetch of scalar measurements finishes.
        /// </summary>
        /// <param name="asyncResult">The IAsyncResult that represents a particular asynchronous fetch operation.</param>
        /// <returns>The fetched values are returned in the array of ScopeScalarMeasurementStatistics.</returns>
        public ScopeScalarMeasurementStatistics[] EndFetchScalarMeasurementStatistics(IAsyncResult asyncResult)
        {
            // Only a result from BeginFetchScalarMeasurementStatistics is accepted; null or
            // foreign results throw.
            ScopeFetchScalarMeasurementStatisticsAsyncResult fetchResult = asyncResult as ScopeFetchScalarMeasurementStatisticsAsyncResult;
            if (fetchResult == null)
                throw ScopeExceptionBuilder.InvalidIAsyncResult(ScopeResourceString.InvalidIAsyncResult);

            return fetchResult.End();
        }

        /// <summary>
        /// Fetches the specified array measurement from an acquisition in which you enable measurements (histogram).
        /// Reshapes data into a gate arrays and an AnalogWaveform.dataArray of actual time and voltage
        /// values respectively.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="arrayMeasurementType">
        /// The array measurement to perform. The array measurement performed on
        /// acquired waveform is specified as one of the constants listed in the ScopeArrayMeasurementType Type values enum.
        /// </param>
        /// <param name="measurementWaveforms">
        /// A user-defined AnalogWaveformCollection; the fetched measurement values are returned in the dataArray
        /// array of this AnalogWaveformCollection. Preallocating this object can be more efficient
        /// when fetching multi-record waveforms. If the AnalogWaveform is already preallocated,
        /// this method copies values over the first measurementWaveforms.Count number of measurements.
        /// Supplying a AnalogWaveformCollection with no preallocated AnalogWaveforms results in the
        /// driver allocating these AnalogWaveforms.
        /// </param>
        /// <returns>The fetched values are returned in the measurementWaveforms.DataArray array of AnalogWaveformCollection measurementWaveforms.</returns>
        /// <devdoc>
        /// The array measurement performed on acquired waveform is specified as one of the constants
        /// listed for the ScopeArrayMeasurementType Type value. 
        /// </devdoc>
        public AnalogWaveformCollection<double> FetchArrayMeasurement(PrecisionTimeSpan timeout, ScopeArrayMeasurementType arrayMeasurementType, AnalogWaveformCollection<double> measurementWaveforms, out ScopeWaveformInfo[] waveformInfo)
        {
            // Array measurements take no sample count, so unlike the waveform fetches there is no
            // Int32 overflow check before the lock.
            using (Session.Utility.Lock())
                return Session.Impl.FetchArrayMeasurement(ChannelString, timeout, (int)arrayMeasurementType, measurementWaveforms, out waveformInfo);
        }
		  
        /// <summary>
        /// Fetches the specified array measurement from an acquisition in which you enable measurements (histogram).
        /// Reshapes data into a gate arrays and an AnalogWaveform.dataArray of actual time and voltage
        /// values respectively.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="arrayMeasurementType">
        /// The array measurement to perform. The array measurement performed on
        /// acquired waveform is specified as one of the constants listed in the ScopeArrayMeasurementType Type values enum.
        /// </param>
        /// <param name="measurementWaveforms">
        /// A user-defined AnalogWaveformCollection; the fetched measurement values are returned in the dataArray
        /// array of this AnalogWaveformCollection. Preallocating this object can be more efficient
        /// when fetching multi-record waveforms. If the AnalogWaveform is already preallocated,
        /// this method copies values over the first measurementWaveforms.Count number of measurements.
        /// Supplying a AnalogWaveformCollection with no preallocated AnalogWaveforms results in the
        /// driver allocating these AnalogWaveforms.
        /// </param>
        /// <returns>The fetched values are returned in the measurementWaveforms.DataArray array of AnalogWaveformCollection measurementWaveforms.</returns>
        /// <devdoc>
        /// The array measurement performed on acquired waveform is specified as one of the constants
        /// listed for the ScopeArrayMeasurementType Type value. 
        /// </devdoc>
        public AnalogWaveformCollection<double> FetchArrayMeasurement(PrecisionTimeSpan timeout, ScopeArrayMeasurementType arrayMeasurementType, AnalogWaveformCollection<double> measurementWaveforms)
        {
            using (Session.Utility.Lock())
                return Session.Impl.FetchArrayMeasurement(ChannelString, timeout, (int)arrayMeasurementType, measurementWaveforms);
        }

        /// <summary>
        /// Starts an asynchronous fetch of the specified array measurement from an acquisition 
        /// in which you enable measurements (histogram). Reshapes data into a gate arrays and an
        /// AnalogWaveform.dataArray of actual time and voltage values respectively.
        /// </summary>
        /// <param name="timeout">
        /// The time to wait before returning a timeout error.
        /// </param>
        /// <param name="arrayMeasurementType">
        /// The array measurement to perform. The array measurement performed on
        /// acquired waveform is specified as one of the constants listed in the ScopeArrayMeasurementType Type values enum.
        /// </param>
        /// <param name="waveforms">
        /// A user-defined AnalogWaveformCollection; the fetched measurement values are returned in the dataArray
        /// array of this AnalogWaveformCollection. Preallocating this object can be more efficient
        /// when fetching multi-record waveforms. If the AnalogWaveform is already preallocated,
        /// this method copies values over the first measurementWaveforms.Count number of measurements.
        /// Supplying a AnalogWaveformCollection with no preallocated AnalogWaveforms results in the
        /// driver allocating these AnalogWaveforms.
        /// </param>
        /// <param name="callback">The AsyncCallback delegate that references the method to invoke when the fetch operation is complete.</param>
        /// <param name="asyncState">A user-provided object that distinguishes this particular fetch operation from other fetches.</param>
        /// <returns>The IAsyncResult that represents the asynchronous fetch, which could still be pending.</returns>
        /// <remarks>
        /// Call EndFetchArrayMeasurement with the returned IAsyncResult to retrieve all the information the async call returns.
        /// </remarks>
        public IAsyncResult BeginFetchArrayMeasurement(PrecisionTimeSpan timeout, ScopeArrayMeasurementType arrayMeasurementType, AnalogWaveformCollection<double> waveforms, AsyncCallback callback, object asyncState)
        {
            return new ScopeFetchArrayMeasurementAsyncResult(Session, ChannelString, timeout, arrayMeasurementType, waveforms, SynchronizeCallbacks, callback, asyncState);
        }

        /// <summary>
        /// Waits until a pending asynchronous fetch of array measurements finishes.
        /// </summary>
        /// <param name="asyncResult">The IAsyncResult that represents a particular asynchronous fetch operation.</param>
        /// <returns>The fetched values are returned in the measurementWaveforms.DataArray array of AnalogWaveformCollection measurementWaveforms.</returns>
        public AnalogWaveformCollection<double> EndFetchArrayMeasurement(IAsyncResult asyncResult)
        {
            // The waveform info is discarded in this overload.
            ScopeWaveformInfo[] waveformInfo;
            return EndFetchArrayMeasurement(asyncResult, out waveformInfo);
        }

        /// <summary>
        /// Waits until a pending asynchronous fetch of array measurements finishes.
        /// </summary>
        /// <param name="asyncResult">The IAsyncResult that represents a particular asynchronous fetch operation.</param>
        /// <param name="waveformInfo">Returns an array of additional information about each fetched waveform.</param>
        /// <returns>The fetched values are returned in the measurementWaveforms.DataArray array of AnalogWaveformCollection measurementWaveforms.</returns>
        public AnalogWaveformCollection<double> EndFetchArrayMeasurement(IAsyncResult asyncResult, out ScopeWaveformInfo[] waveformInfo)
        {
            // Only a result from BeginFetchArrayMeasurement is accepted; null or foreign results
            // throw.
            ScopeFetchArrayMeasurementAsyncResult fetchResult = asyncResult as ScopeFetchArrayMeasurementAsyncResult;
            if (fetchResult == null)
                throw ScopeExceptionBuilder.InvalidIAsyncResult(ScopeResourceString.InvalidIAsyncResult);

            return fetchResult.End(out waveformInfo);
        }

        /// <summary>
        /// Gets or sets a value indicating whether callbacks are executed synchronously on their specified
        /// synchronization context. The default value is true.
        /// </summary>
        /// <remarks>
        /// If an asynchronous call completes just after you call the Dispose method, the driver may throw a
        /// NullReferenceException. To avoid this, set the SynchronizeCallbacks property to true on the driver before calling
        /// the Dispose method.
        /// </remarks>
        public bool SynchronizeCallbacks
        {
            // The flag is a plain field with no lock and no disposed check, so it can still be
            // read or set after the session is disposed.
            [SecuritySafeCritical]
            get
            {
                return _synchronizeCallbacks;
            }
            [SecuritySafeCritical]
            set
            {
                _synchronizeCallbacks = value;
            }
        }

        #endregion // methods

        #endregion // public members
        #region Ivi.Scope.IIviScopeChannelMeasurement implementation

        /// <summary>
        /// Members of the IVI interface are implemented explicitly, so they are reachable only
        /// through an IIviScopeChannelMeasurement reference and not on this class directly.
        /// </summary>
        [SecuritySafeCritical]
        IviDriver.IWaveform<byte> Ivi.Scope.IIviScopeChannelMeasurement.FetchWaveform(Ivi.Driver.IWaveform<byte> waveform)
        {
            using (Session.Utility.Lock())
                return Session.Impl.FetchIviWaveform<byte>(ChannelString, waveform);
        }

        [SecuritySafeCritical]
        IviDriver.IWaveform<short> Ivi.Scope.IIviScopeChannelMeasurement.FetchWaveform(Ivi.Driver.IWaveform<short> waveform)
        {
            using (Session.Utility.Lock())
                return Session.Impl.FetchIviWaveform<short>(ChannelString, waveform);
        }

        [SecuritySafeCritical]
        IviDriver.IWaveform<int> Ivi.Scope.IIviScopeChannelMeasurement.FetchWaveform(Ivi.Driver.IWaveform<int> waveform)
        {
            using (Session.Utility.Lock())
                return Session.Impl.FetchIviWaveform<int>(ChannelString, waveform);
        }

        [SecuritySafeCritical]
        IviDriver.IWaveform<double> Ivi.Scope.IIviScopeChannelMeasurement.FetchWaveform(Ivi.Driver.IWaveform<double> waveform)
        {
            using (Session.Utility.Lock())
                return Session.Impl.FetchIviWaveform<double>(ChannelString, waveform);
        }

        /// <summary>
        /// Time functions come back from the session in seconds and are wrapped as a
        /// PrecisionTimeSpan; for example, a result of 2.5e-9 becomes 2.5 ns.
        /// </summary>
        [SecuritySafeCritical]
        IviDriver.PrecisionTimeSpan Ivi.Scope.IIviScopeChannelMeasurement.FetchWaveformMeasurement(Ivi.Scope.TimeMeasurementFunction measurementFunction)
        {
            using (Session.Utility.Lock())
                return IviDriver.PrecisionTimeSpan.FromSeconds(Session.Impl.FetchWaveformMeasurement(ChannelString, (int)measurementFunction));
        }

        [SecuritySafeCritical]
        double Ivi.Scope.IIviScopeChannelMeasurement.FetchWaveformMeasurement(Ivi.Scope.MeasurementFunction measurementFunction)
        {
            using (Session.Utility.Lock())
                return Session.Impl.FetchWaveformMeasurement(ChannelString, (int)measurementFunction);
        }

        /// <summary>
        /// Min/max waveforms are always refused with an IVI operation-not-supported exception,
        /// whatever the sample type.
        /// </summary>
        [SecuritySafeCritical]
        IviScope.MinMaxWaveform<byte> Ivi.Scope.IIviScopeChannelMeasurement.FetchWaveformMinMax(Ivi.Scope.MinMaxWaveform<byte> waveform)
        {
            throw ScopeExceptionBuilder.IviDriverOperationNotSupported(ScopeResourceString.IviScopeExtensionGroupNotSupported, null);
        }

        [SecuritySafeCritical]
        IviScope.MinMaxWaveform<short> Ivi.Scope.IIviScopeChannelMeasurement.FetchWaveformMinMax(Ivi.Scope.MinMaxWaveform<short> waveform)
        {
            throw ScopeExceptionBuilder.IviDriverOperationNotSupported(ScopeResourceString.IviScopeExtensionGroupNotSupported, null);
        }

        [SecuritySafeCritical]
        IviScope.MinMaxWaveform<int> Ivi.Scope.IIviScopeChannelMeasurement.FetchWaveformMinMax(Ivi.Scope.MinMaxWaveform<int> waveform)
        {
            throw ScopeExceptionBuilder.IviDriverOperationNotSupported(ScopeResourceString.IviScopeExtensionGroupNotSupported, null);
        }

        [SecuritySafeCritical]
        IviScope.MinMaxWaveform<double> Ivi.Scope.IIviScopeChannelMeasurement.FetchWaveformMinMax(Ivi.Scope.MinMaxWaveform<double> waveform)
        {
            throw ScopeExceptionBuilder.IviDriverOperationNotSupported(ScopeResourceString.IviScopeExtensionGroupNotSupported, null);
        }

        [SecuritySafeCritical]
        IviDriver.IWaveform<byte> Ivi.Scope.IIviScopeChannelMeasurement.ReadWaveform(IviDriver.PrecisionTimeSpan maximumTime, IviDriver.IWaveform<byte> waveform)
        {
            using (Session.Utility.Lock())
            {
                // The initiate and the fetch run under one lock, so no other caller on this
                // session can start or fetch an acquisition between the two steps.
                Session.Impl.InitiateAcquisition();
                // The IVI time span is handed on as seconds in a double; for example, 1.5 s
                // becomes 1.5.
                return Session.Impl.FetchIviWaveform<byte>(maximumTime.TotalSeconds, ChannelString, waveform);
            }
        }

        [SecuritySafeCritical]
        IviDriver.IWaveform<short> Ivi.Scope.IIviScopeChannelMeasurement.ReadWaveform(IviDriver.PrecisionTimeSpan maximumTime, IviDriver.IWaveform<short> waveform)
        {
            using (Session.Utility.Lock())
            {
                // The initiate and the fetch are kept under one lock so that the two steps are not
                // interleaved with other session calls.
                Session.Impl.InitiateAcquisition();
                return Session.Impl.FetchIviWaveform<short>(maximumTime.TotalSeconds, ChannelString, waveform);
            }
        }

        [SecuritySafeCritical]
        IviDriver.IWaveform<int> Ivi.Scope.IIviScopeChannelMeasurement.ReadWaveform(IviDriver.PrecisionTimeSpan maximumTime, IviDriver.IWaveform<int> waveform)
        {
            using (Session.Utility.Lock())
            {
                // The initiate and the fetch are kept under one lock so that the two steps are not
                // interleaved with other session calls.
                Session.Impl.InitiateAcquisition();
                return Session.Impl.FetchIviWaveform<int>(maximumTime.TotalSeconds, ChannelString, waveform);
            }
        }

        [SecuritySafeCritical]
        IviDriver.IWaveform<double> Ivi.Scope.IIviScopeChannelMeasurement.ReadWaveform(IviDriver.PrecisionTimeSpan maximumTime, IviDriver.IWaveform<double> waveform)
        {
            using (Session.Utility.Lock())
            {
                // The initiate and the fetch are kept under one lock so that the two steps are not
                // interleaved with other session calls.
                Session.Impl.InitiateAcquisition();
                return Session.Impl.FetchIviWaveform<double>(maximumTime.TotalSeconds, ChannelString, waveform);
            }
        }

        /// <summary>
        /// This matches the fetch variant: the result in seconds is converted to a
        /// PrecisionTimeSpan for the IVI time-measurement signature.
        /// </summary>
        [SecuritySafeCritical]
        IviDriver.PrecisionTimeSpan Ivi.Scope.IIviScopeChannelMeasurement.ReadWaveformMeasurement(Ivi.Scope.TimeMeasurementFunction measurementFunction, IviDriver.PrecisionTimeSpan maximumTime)
        {
            using (Session.Utility.Lock())
                return IviDriver.PrecisionTimeSpan.FromSeconds(Session.Impl.ReadWaveformMeasurement(ChannelString, (int)measurementFunction, maximumTime));
        }

        [SecuritySafeCritical]
        double Ivi.Scope.IIviScopeChannelMeasurement.ReadWaveformMeasurement(Ivi.Scope.MeasurementFunction measurementFunction, IviDriver.PrecisionTimeSpan maximumTime)
        {
            using (Session.Utility.Lock())
                return Session.Impl.ReadWaveformMeasurement(ChannelString, (int)measurementFunction, maximumTime);
        }

        /// <summary>
        /// The read variants of min/max always throw the same not-supported exception as the fetch
        /// variants.
        /// </summary>
        [SecuritySafeCritical]
        IviScope.MinMaxWaveform<byte> Ivi.Scope.IIviScopeChannelMeasurement.ReadWaveformMinMax(IviDriver.PrecisionTimeSpan maximumTime, IviScope.MinMaxWaveform<byte> waveform)
        {
            throw ScopeExceptionBuilder.IviDriverOperationNotSupported(ScopeResourceString.IviScopeExtensionGroupNotSupported, null);
        }

        [SecuritySafeCritical]
        IviScope.MinMaxWaveform<short> Ivi.Scope.IIviScopeChannelMeasurement.ReadWaveformMinMax(IviDriver.PrecisionTimeSpan maximumTime, IviScope.MinMaxWaveform<short> waveform)
        {
            throw ScopeExceptionBuilder.IviDriverOperationNotSupported(ScopeResourceString.IviScopeExtensionGroupNotSupported, null);
        }

        [SecuritySafeCritical]
        IviScope.MinMaxWaveform<int> Ivi.Scope.IIviScopeChannelMeasurement.ReadWaveformMinMax(IviDriver.PrecisionTimeSpan maximumTime, IviScope.MinMaxWaveform<int> waveform)
        {
            throw ScopeExceptionBuilder.IviDriverOperationNotSupported(ScopeResourceString.IviScopeExtensionGroupNotSupported, null);
        }

        [SecuritySafeCritical]
        IviScope.MinMaxWaveform<double> Ivi.Scope.IIviScopeChannelMeasurement.ReadWaveformMinMax(IviDriver.PrecisionTimeSpan maximumTime, IviScope.MinMaxWaveform<double> waveform)
        {
            throw ScopeExceptionBuilder.IviDriverOperationNotSupported(ScopeResourceString.IviScopeExtensionGroupNotSupported, null);
        }

        #endregion // Ivi.Scope.IIviScopeChannelMeasurement implementation
    } // ScopeChannelMeasurement
} // NationalInstruments.ModularInstruments.TelveRex
