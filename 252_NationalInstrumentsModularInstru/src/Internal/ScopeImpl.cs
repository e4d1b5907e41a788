/*
 * Wraps one native oscilloscope driver session. Most methods pass managed arguments and the
 * session handle to a ScopeNativeMethods call, then hand the returned status to CheckStatus.
 * CheckStatus throws mapped exceptions for negative statuses and raises warning events through the
 * owning session for positive ones. It then drains coercion and interchange records when those
 * features are enabled and subscribed. Results of variable size use a two-call pattern: a first
 * call with size zero and null buffers returns the needed size, and a second call fills a buffer
 * of that size. Waveform and measurement fetches first query the waveform, channel and record
 * counts, then size their buffers and hand the results to ScopeWaveformUtility.
 */
using System;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;
using Ivi.Driver;
using NationalInstruments;
using NationalInstruments.ModularInstruments;
using NationalInstruments.ModularInstruments.TelveRex;
using NationalInstruments.ModularInstruments.TelveRex.Restricted;
using PrecisionTimeSpan = NationalInstruments.PrecisionTimeSpan;

namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
	/// <summary>
	/// Holds one native session handle for the instance's lifetime. Calls that act on the session
	/// read it through HandleValue, so the handle must be set before such a call, including the
	/// status checks made inside the constructors.
	/// </summary>
	internal sealed class ScopeImpl : IDisposable
    {
        /// <summary>
        /// Set once by Dispose(bool), under a lock, so that repeated Dispose calls release the
        /// handle at most once.
        /// </summary>
        private bool _isDisposed;
        /// <summary>
        /// The owning session. Its Properties supply record and coefficient counts, and its
        /// DriverOperation receives the warning, coercion and interchange events.
        /// </summary>
        private TelveRex _session;
        /// <summary>
        /// The wrapped native session. HandleValue converts it to the unsigned 32-bit value the
        /// native methods take.
        /// </summary>
        private ScopeHandle _instrumentHandle;

        /// <summary>
        /// The native layer reports the flag as a 16-bit integer, and Convert.ToBoolean turns any
        /// nonzero value into true. The status is checked before the flag is read, so a failed
        /// query throws rather than returning false.
        /// </summary>
        internal bool CheckWhetherAttributeWasSetByUser(string repeatedCapabilityName, int attributeId)
        {
            ushort attributeWasSet = 0;
            int status = ScopeNativeMethods.AttributeWasSetByUser(HandleValue, repeatedCapabilityName, (ScopePropertyId) attributeId, out attributeWasSet);
            CheckStatus(status);
            return Convert.ToBoolean(attributeWasSet);
        }

        /// <summary>
        /// Returns whether the attribute is supported and passes the native flag word out
        /// unchanged. The int id is cast straight to ScopePropertyId for the native call.
        /// </summary>
        internal bool CheckSupportedAndGetAttributeFlags(int attributeId, out int attributeFlags)
        {
            ushort supported = 0;
            int status = ScopeNativeMethods.GetAttributeFlags(HandleValue, (ScopePropertyId) attributeId, out attributeFlags, out supported);
            CheckStatus(status);
            return Convert.ToBoolean(supported);
        }

        /// <summary>
        /// The privilege level enum is sent as its integer value, and any negative status from the
        /// request is thrown by CheckStatus.
        /// </summary>
        internal void RequestPrivilege(PrivilegeLevel privilegeLevel)
        {
            int status = ScopeNativeMethods.RequestPrivilege(HandleValue, (int) privilegeLevel);
            CheckStatus(status);
        }

        /// <summary>
        /// Reads the instrument's error query into a 256-character buffer. The native return value
        /// is not passed to CheckStatus, so this call raises no exception or warning event of its
        /// own.
        /// </summary>
        internal ScopeErrorQueryResult GetErrorQueryResult()
        {
            int errorCode;
            StringBuilder message = new StringBuilder(256);
            ScopeNativeMethods.ErrorQuery(HandleValue, out errorCode, message);
            return new ScopeErrorQueryResult(errorCode, message.ToString());
        }

        /// <summary>
        /// Unlike most methods, this one hands the native status back to the caller instead of
        /// checking it, so looking up error text cannot itself throw. The text is capped by the 256
        /// size passed to the native call.
        /// </summary>
        internal string GetErrorMessage(int errorCode, out int status)
        {
            var errorMessage = new StringBuilder(256);
            status = ScopeNativeMethods.GetErrorMessage(HandleValue, errorCode, 256, errorMessage);
            return errorMessage.ToString();
        }

        /// <summary>
        /// This session's handle is passed.
        /// </summary>
        internal void ClearError()
        {
            // Checked like any other call, so after clearing, pending coercion and interchange
            // records are still drained if those features are enabled.
            int status = ScopeNativeMethods.ClearError(HandleValue);
            CheckStatus(status);
        }

        /// <summary>
        /// Turns the session's stored error into an exception without throwing it. A non-negative
        /// code gives null, and a negative one goes through CreateException, so the exception type
        /// is mapped the same way CheckErrorStatus maps it.
        /// </summary>
        internal Exception GetExceptionOrDefault()
        {
            int errorCode;
            string message;
            GetError(HandleValue, out errorCode, out message);

            if (errorCode >= 0)
                return null;

            return CreateException(errorCode, message);
        }

        /// <summary>
        /// Variant for a status already in hand. The text comes from the ErrorMessage lookup, which
        /// takes no handle, instead of from the session's stored error.
        /// </summary>
        internal Exception GetExceptionOrDefault(int status)
        {
            if (status >= 0)
                return null;

            string message = ErrorMessage(status);
            return CreateException(status, message);
        }

        /// <summary>
        /// Returns the session's pending warning, or null when the stored code is zero. A negative
        /// stored code is thrown by CheckErrorStatus instead of being returned.
        /// </summary>
        internal ScopeWarning GetWarningOrDefault()
        {
            int errorCode;
            string message;
            GetError(HandleValue, out errorCode, out message);

            if (errorCode < 0)
                CheckErrorStatus(errorCode);
            else if (errorCode == 0)
                return null;

            // Example: a stored message "M" with code 42 becomes "M", a newline, the WarningCode
            // resource text, then ": 42". The overload below and CheckWarningStatus build the same
            // text.
            var fullMessage = string.Format(CultureInfo.CurrentCulture, "{0}{1}{2}: {3}", message, Environment.NewLine, ScopeResourceString.WarningCode, errorCode);
            return ScopeWarning.CreateWarning(errorCode, fullMessage);
        }

        /// <summary>
        /// Zero and negative codes both give null here, so this overload throws no driver
        /// exception. The message comes from the ErrorMessage lookup, which takes no handle.
        /// </summary>
        internal ScopeWarning GetWarningOrDefault(int warningCode)
        {
            if (warningCode <= 0)
                return null;
            string message = ErrorMessage(warningCode);
            var fullMessage = string.Format(CultureInfo.CurrentCulture, "{0}{1}{2}: {3}", message, Environment.NewLine, ScopeResourceString.WarningCode, warningCode);
            return ScopeWarning.CreateWarning(warningCode, fullMessage);
        }

        internal ScopeHandle InstrumentHandle
        {
            get { return _instrumentHandle; }
        }

        /// <summary>
        /// Read on every call that acts on the session. Until a constructor assigns
        /// _instrumentHandle, reading it would throw NullReferenceException, which is why Init
        /// stores the handle before checking the status.
        /// </summary>
        internal UInt32 HandleValue
        {
            get { return _instrumentHandle.ToUInt32(); }
        }

        internal TelveRex Session
        {
            get { return _session; }
        }

        /// <summary>
        /// Static check that needs no open session, and the second native argument is an empty
        /// string. A negative status is thrown through CreateException with text from the
        /// ErrorMessage lookup, which takes no handle. A positive status is ignored, and the
        /// verified flag is returned.
        /// </summary>
        internal static bool IsDeviceReady(string resourceName)
        {
            ushort verified;
            int status = ScopeNativeMethods.IsDeviceReady(resourceName, string.Empty, out verified);
            if (status < 0)
            {
                string message = ErrorMessage(status);
                throw CreateException(status, message);
            }
            return Convert.ToBoolean(verified);
        }


        /// <summary>
        /// Opens a new native session. _session is assigned before Init so that warnings raised
        /// while the init status is checked can reach its DriverOperation events.
        /// </summary>
        internal ScopeImpl(TelveRex session, string resourceName, bool idQuery, bool resetDevice)
        {
            _session = session;
            Init(resourceName, idQuery, resetDevice);
        }
        

        /// <summary>
        /// Same as the constructor above, but forwards the option string to the native init call.
        /// </summary>
        internal ScopeImpl(TelveRex session, string resourceName, bool idQuery, bool resetDevice, string optionString)
        {
            _session = session;
            InitWithOptions(resourceName, idQuery, resetDevice, optionString);
        }

        /// <summary>
        /// Adopts a handle opened elsewhere; the second ScopeHandle argument is false here, while
        /// Init and InitWithOptions pass true. The handle is accepted only if its specific driver
        /// prefix equals "telveRex" under ordinal, case-sensitive comparison. Any exception while
        /// reading the prefix is rethrown as InvalidInstrumentHandle, with the original as the
        /// inner exception.
        /// </summary>
        internal ScopeImpl(TelveRex session, IntPtr instrumentHandle)
        {
            _session = session;
            _instrumentHandle = new ScopeHandle(instrumentHandle, false);

            string driverPrefix = string.Empty;
            try
            {
                driverPrefix = GetAttributeString((int)ScopePropertyId.SpecificDriverPrefix, string.Empty);
            }
            catch (Exception ex)
            {
                throw ScopeExceptionBuilder.InvalidInstrumentHandle(ex);
            }

            if (!string.Equals("telveRex", driverPrefix, StringComparison.Ordinal))
            {
                throw ScopeExceptionBuilder.InvalidInstrumentHandle();
            }
        }

        /// <summary>
        /// idQuery and resetDevice are sent as 0 or 1 through Convert.ToUInt16. The handle is
        /// stored before CheckStatus runs because error and warning handling query the session
        /// through HandleValue, even when the init status is negative.
        /// </summary>
        private void Init(string resourceName, bool idQuery, bool resetDevice)
        {
            uint scopeHandle;
            int status = ScopeNativeMethods.Init(resourceName, Convert.ToUInt16(idQuery), Convert.ToUInt16(resetDevice), out scopeHandle);
            
            ScopeHandle newHandle = new ScopeHandle(new IntPtr(scopeHandle), true);
            
            _instrumentHandle = newHandle;

            CheckStatus(status);
        }

        /// <summary>
        /// Mirrors Init, including storing the handle before the status check, and adds the option
        /// string.
        /// </summary>
        private void InitWithOptions(string resourceName, bool idQuery, bool resetDevice, string optionString)
        {
            uint scopeHandle;
            int status = ScopeNativeMethods.InitWithOptions(resourceName, Convert.ToUInt16(idQuery), Convert.ToUInt16(resetDevice), optionString, out scopeHandle);
            
            ScopeHandle newHandle = new ScopeHandle(new IntPtr(scopeHandle), true);
            
            _instrumentHandle = newHandle;

            CheckStatus(status);
        }

        internal void InvalidateAllAttributes()
        {
            int status = ScopeNativeMethods.InvalidateAllAttributes(HandleValue);
            CheckStatus(status);
        }

        internal void AdjustSampleClockRelativeDelay(double delay)
        {
            int status = ScopeNativeMethods.AdjustSampleClockRelativeDelay(HandleValue, delay);
            CheckStatus(status);
        }

        /// <summary>
        /// The probe-compensation and cable-sense start and stop methods are independent native
        /// calls. Nothing in this class tracks whether a signal is running, so the order of calls
        /// is up to the caller.
        /// </summary>
        internal void ProbeCompensationSignalStart()
        {
            int status = ScopeNativeMethods.ProbeCompensationSignalStart(HandleValue);
            CheckStatus(status);
        }

        internal void ProbeCompensationSignalStop()
        {
            int status = ScopeNativeMethods.ProbeCompensationSignalStop(HandleValue);
            CheckStatus(status);
        }

        internal void CableSenseSignalStart()
        {
            int status = ScopeNativeMethods.CableSenseSignalStart(HandleValue);
            CheckStatus(status);
        }

        internal void CableSenseSignalStop()
        {
            int status = ScopeNativeMethods.CableSenseSignalStop(HandleValue);
            CheckStatus(status);
        }

        /// <summary>
        /// A null coefficient array is sent as a count of zero with a null array rather than being
        /// rejected here. Otherwise the count is the array's length.
        /// </summary>
        internal void ConfigureEqualizationCoefficients(double[] coefficients, string channelName)
        {
            var count = coefficients == null ? 0 : coefficients.Length;
            int status = ScopeNativeMethods.ConfigureEqualizationFilterCoefficients(HandleValue, channelName, count, coefficients);
            CheckStatus(status);
        }

        /// <summary>
        /// Sizes the buffer from the channel's EqualizationNumCoefficients property, read through
        /// the session, and then lets the native call fill exactly that many values.
        /// </summary>
        internal double[] GetEqualizationFilterCoefficients(string channelName)
        {
            int count = Session.Properties.GetInt32(ScopePropertyId.EqualizationNumCoefficients, channelName);
            double[] coefficients = new double[count];
            int status = ScopeNativeMethods.GetEqualizationFilterCoefficients(HandleValue, channelName, count, coefficients);
            CheckStatus(status);
            return coefficients;
        }

        /// <summary>
        /// Two-call pattern: the first call passes zero and null arrays only to learn the point
        /// count. The count is clamped at zero, so a negative value yields three empty arrays and
        /// no second call. On return all three out arrays have the same length.
        /// </summary>
        internal void GetFrequencyResponse(string channelName, out double[] frequencies, out double[] amplitudes, out double[] phases)
        {
            int count;
            int status = ScopeNativeMethods.GetFrequencyResponse(HandleValue, channelName, 0, null, null, null, out count);
            CheckStatus(status);

            if (count < 0) count = 0;

            frequencies = new double[count];
            amplitudes = new double[count];
            phases = new double[count];

            if (count > 0)
            {
                // The second call reuses count as both the capacity and the out parameter.
                status = ScopeNativeMethods.GetFrequencyResponse(HandleValue, channelName, count, frequencies, amplitudes, phases, out count);
                CheckStatus(status);
            }
        }

        /// <summary>
        /// Channel count for the channel string, as parsed by the native layer. The unsigned result
        /// is cast to int.
        /// </summary>
        internal int ParseNumberOfChannels(string channelName)
        {
	        uint channelCount;
	        int status = ScopeNativeMethods.ParseNumberOfChannels(HandleValue, channelName, out channelCount);
	        CheckStatus(status);
	        return (int)channelCount;
        }

        internal void InitiateAcquisition()
        {
            int status = ScopeNativeMethods.InitiateAcquisition(HandleValue);
            CheckStatus(status);
        }

        internal void Abort()
        {
            int status = ScopeNativeMethods.Abort(HandleValue);
            CheckStatus(status);
        }

        /// <summary>
        /// Number of waveforms the channel string will return. The fetch and measurement methods
        /// use it to size their info arrays and buffers before each native call.
        /// </summary>
        internal int GetActualNumberOfWaveforms(string channelString)
        {
            int numberOfWaveforms;
            int status = ScopeNativeMethods.ActualNumWfms(HandleValue, channelString, out numberOfWaveforms);
            CheckStatus(status);
            return numberOfWaveforms;
        }

        /// <summary>
        /// Uses FetchNumRecords unless it is negative; in that case the count is HorzNumRecords
        /// minus FetchRecordNumber, returning zero if that is negative. Example: -1, 10 and 4 give
        /// 6. The count is then doubled when the integer waveformCount / channelCount differs from
        /// it. With 6 records, 24 waveforms over 2 channels gives 12, which differs, so 12 is
        /// returned; 12 waveforms over 2 channels gives 6, so 6 stays. channelCount must be
        /// nonzero, and the callers here only pass a positive parsed count.
        /// </summary>
        internal int GetRecordCount(int waveformCount, int channelCount)
        {
            int recordCount = Session.Properties.GetInt32(ScopePropertyId.FetchNumRecords);
            if (recordCount < 0)
            {
                recordCount = Session.Properties.GetInt32(ScopePropertyId.HorzNumRecords) - _session.Properties.GetInt32(ScopePropertyId.FetchRecordNumber);
                if (recordCount < 0)
                    return 0;
            }

            if (waveformCount / channelCount != recordCount)
            {
                recordCount *= 2;
            }
            return recordCount;
        }

        /// <summary>
        /// Samples per record that the native layer will return. The fetches use it when the caller
        /// passes a negative sample count.
        /// </summary>
        internal int GetActualRecordLength()
        {
            int numberOfSamples;
            int status = ScopeNativeMethods.ActualRecordLength(HandleValue, out numberOfSamples);
            CheckStatus(status);
            return numberOfSamples;
        }

        /// <summary>
        /// Reads FetchInterleavedIqData for the whole session (empty channel string). When it is
        /// set, each sample takes two values, so 1000 samples become 2000 buffer slots; otherwise
        /// the count is returned unchanged. The complex fetches do not apply this adjustment.
        /// </summary>
        internal int AdjustDataSizeForInterleaving(int sampleCount)
        {
            bool interleaving = GetAttributeBoolean((int) ScopePropertyId.FetchInterleavedIqData, string.Empty);
            if (interleaving)
                return 2 * sampleCount;
            return sampleCount;
        }

        /// <summary>
        /// Calls the full overload and discards the per-waveform info.
        /// </summary>
        internal AnalogWaveformCollection<double> Read(string channelString, PrecisionTimeSpan timeout, int numberOfSamples, AnalogWaveformCollection<double> waveforms)
        {
            ScopeWaveformInfo[] info;
            return Read(channelString, timeout, numberOfSamples, waveforms, out info);
        }

        /// <summary>
        /// Queries the waveform count and the parsed channel count first. With no channels parsed,
        /// it returns an empty collection and empty info without reading. Otherwise it converts the
        /// timeout and resolves a negative sampleCount to the actual record length. It then sizes
        /// the buffers with the interleave-adjusted count and reads into one flat buffer.
        /// UpdateWaveformCollection splits that buffer using dataPerChannel, the channel count and
        /// the record count.
        /// </summary>
        internal AnalogWaveformCollection<double> Read(string channelString, PrecisionTimeSpan timeout, int sampleCount, AnalogWaveformCollection<double> waveforms, out ScopeWaveformInfo[] waveformInfo)
        {
            var actualWaveformCount = GetActualNumberOfWaveforms(channelString);

			var parsedChannelCount = ParseNumberOfChannels(channelString);
			if (parsedChannelCount > 0)
			{
				var recordCount = GetRecordCount(actualWaveformCount, parsedChannelCount);

				var seconds = GetSecondsFromPrecisionTimeSpan(timeout);

				if (sampleCount < 0)
					sampleCount = Session.Impl.GetActualRecordLength();


				double[] values;

				var dataPerChannel = AdjustDataSizeForInterleaving(sampleCount);

				// Passed by ref, so the caller's collection can be replaced. values is the flat
				// buffer the native read writes into.
				ScopeWaveformUtility.GetOrResizeData(ref waveforms, actualWaveformCount, dataPerChannel, out values);

                waveformInfo = new ScopeWaveformInfo[actualWaveformCount];
                // The native read is told the unadjusted sampleCount, although the buffers were
                // sized with dataPerChannel.
                int status = ScopeNativeMethods.Read(HandleValue, channelString, seconds, sampleCount, values, waveformInfo);
				CheckStatus(status);

				ScopeWaveformUtility.UpdateWaveformCollection(waveforms, waveformInfo, values, dataPerChannel, parsedChannelCount, actualWaveformCount, recordCount);
				return waveforms;
			}
		    waveformInfo = new ScopeWaveformInfo[0];
		    return new AnalogWaveformCollection<double>();
        }

        /// <summary>
        /// A timeout of -1.0 is the same value GetSecondsFromPrecisionTimeSpan produces for
        /// PrecisionTimeSpan.MaxValue.
        /// </summary>
        internal Ivi.Driver.Waveform<T> FetchIviWaveform<T>(string channelString, Ivi.Driver.IWaveform<T> waveform)
            where T : struct
        {
            double timeout = -1.0;
            return FetchIviWaveform(timeout, channelString, waveform);
        }

        /// <summary>
        /// Exactly one waveform is allowed; any other count throws a selector-format exception
        /// before any fetch. T picks one of four native fetches (byte, short, int, double), and any
        /// other struct throws InvalidDataType. Only waveformInfo[0] is used to build the result.
        /// </summary>
        internal Ivi.Driver.Waveform<T> FetchIviWaveform<T>(double timeoutSeconds, string channelString, Ivi.Driver.IWaveform<T> waveform)
            where T : struct
        {
            var waveformInfo = new ScopeWaveformInfo[1];

            if (GetActualNumberOfWaveforms(channelString) != 1)
                throw ScopeExceptionBuilder.IviDriverSelectorFormat(ScopeResourceString.IviReadOrFetchMultipleChannels);

            var samplesRead = GetActualRecordLength();

            // The buffer length follows the interleave setting, while the native call is told
            // samplesRead.
            var data = new T[AdjustDataSizeForInterleaving(samplesRead)];

            if (typeof(T) == typeof(byte))
            {
                // The byte[] buffer is handed to the 8-bit fetch as sbyte[] through an object
                // cast. Casting the array reference copies nothing, so the native call writes into
                // data directly.
                int status = ScopeNativeMethods.FetchBinary8(HandleValue, channelString, timeoutSeconds, samplesRead, (sbyte[])(object)data, waveformInfo);
                CheckStatus(status);
            }
            else if (typeof(T) == typeof(short))
            {
                int status = ScopeNativeMethods.FetchBinary16(HandleValue, channelString, timeoutSeconds, samplesRead, (short[])(object)data, waveformInfo);
                CheckStatus(status);
            }
            else if (typeof(T) == typeof(int))
            {
                int status = ScopeNativeMethods.FetchBinary32(HandleValue, channelString, timeoutSeconds, samplesRead, (int[])(object)data, waveformInfo);
                CheckStatus(status);
            }
            else if (typeof(T) == typeof(double))
            {
                int status = ScopeNativeMethods.Fetch(HandleValue, channelString, timeoutSeconds, samplesRead, (double[])(object)data, waveformInfo);
                CheckStatus(status);
            }
            else
                throw ScopeExceptionBuilder.InvalidDataType(typeof(T));

            return ScopeWaveformUtility.CreateIviWaveform(data, waveformInfo[0]);
        }

        internal AnalogWaveformCollection<T> FetchAnalogWaveforms<T>(string channelString, PrecisionTimeSpan timeout, int numberOfSamples, AnalogWaveformCollection<T> waveforms)
        {
            ScopeWaveformInfo[] info;
            return FetchAnalogWaveforms(channelString, timeout, numberOfSamples, waveforms, out info);
        }

        /// <summary>
        /// Same flow as Read, but it fetches data that was already acquired. It dispatches on T
        /// like FetchIviWaveform, without the one-waveform limit. The type check runs after the
        /// buffers are sized, so an unsupported T still throws before any native call.
        /// </summary>
        internal AnalogWaveformCollection<T> FetchAnalogWaveforms<T>(string channelString, PrecisionTimeSpan timeout, int sampleCount, AnalogWaveformCollection<T> waveforms, out ScopeWaveformInfo[] waveformInfo)
        {
			var actualWaveformCount = GetActualNumberOfWaveforms(channelString);

			var parsedChannelCount = ParseNumberOfChannels(channelString);
			if (parsedChannelCount > 0)
			{
				var recordCount = GetRecordCount(actualWaveformCount, parsedChannelCount);

                var seconds = GetSecondsFromPrecisionTimeSpan(timeout);

				if (sampleCount < 0)
					sampleCount = GetActualRecordLength();

				T[] values;
                
                var dataPerChannel = AdjustDataSizeForInterleaving(sampleCount);

                ScopeWaveformUtility.GetOrResizeData(ref waveforms, actualWaveformCount, dataPerChannel, out values);
                waveformInfo = new ScopeWaveformInfo[actualWaveformCount];
                
	            int status;
				if (typeof(T) == typeof(byte)) 
	            {
		            status = ScopeNativeMethods.FetchBinary8(HandleValue, channelString, seconds, sampleCount, (sbyte[]) (object) values, waveformInfo);
	            } 
	            else if (typeof(T) == typeof(short)) 
	            {
		            status = ScopeNativeMethods.FetchBinary16(HandleValue, channelString, seconds, sampleCount, (short[]) (object) values, waveformInfo);
	            } 
	            else if (typeof(T) == typeof(int)) 
	            {
		            status = ScopeNativeMethods.FetchBinary32(HandleValue, channelString, seconds, sampleCount, (int[]) (object) values, waveformInfo);
	            } 
	            else if (typeof(T) == typeof(double)) 
	            {
		            status = ScopeNativeMethods.Fetch(HandleValue, channelString, seconds, sampleCount, (double[]) (object) values, waveformInfo);
	            }
	            else
		            throw ScopeExceptionBuilder.InvalidDataType(typeof(T));

				CheckStatus(status);

                ScopeWaveformUtility.UpdateWaveformCollection(waveforms, waveformInfo, values, dataPerChannel, parsedChannelCount, actualWaveformCount, recordCount);
                return waveforms;
            }
		    waveformInfo = new ScopeWaveformInfo[0];
		    return new AnalogWaveformCollection<T>();
        }

        internal ComplexWaveformCollection<T> FetchComplexWaveforms<T>(string channelString, PrecisionTimeSpan timeout, int numberOfSamples, ComplexWaveformCollection<T> waveforms)
        {
            ScopeWaveformInfo[] info;
            return FetchComplexWaveforms(channelString, timeout, numberOfSamples, waveforms, out info);
        }

        /// <summary>
        /// Complex variant: dataPerChannel is the raw sample count with no interleave doubling.
        /// Only ComplexDouble and ComplexInt16 are accepted.
        /// </summary>
        internal ComplexWaveformCollection<T> FetchComplexWaveforms<T>(string channelString, PrecisionTimeSpan timeout, int sampleCount, ComplexWaveformCollection<T> waveforms, out ScopeWaveformInfo[] waveformInfo)
        {
			var actualWaveformCount = GetActualNumberOfWaveforms(channelString);

			var parsedChannelCount = ParseNumberOfChannels(channelString);
			if (parsedChannelCount > 0)
			{    
				var recordCount = GetRecordCount(actualWaveformCount, parsedChannelCount);

                var seconds = GetSecondsFromPrecisionTimeSpan(timeout);

				if (sampleCount < 0)
					sampleCount = GetActualRecordLength();

				T[] values;
                
                var dataPerChannel = sampleCount;
                
                ScopeWaveformUtility.GetOrResizeData(ref waveforms, actualWaveformCount, dataPerChannel, out values);
                waveformInfo = new ScopeWaveformInfo[actualWaveformCount];

	            int status;
	            if (typeof (T) == typeof (ComplexDouble)) 
	            {
		            status = ScopeNativeMethods.FetchComplex(HandleValue, channelString, seconds, sampleCount, (ComplexDouble[]) (object) values, waveformInfo);
	            } 
	            else if (typeof (T) == typeof (ComplexInt16)) 
	            {
		            status = ScopeNativeMethods.FetchComplexBinary16(HandleValue, channelString, seconds, sampleCount, (ComplexInt16[]) (object) values, waveformInfo);
	            }	 
	            else
		            throw ScopeExceptionBuilder.InvalidDataType(typeof(T));
                
				CheckStatus(status);

                ScopeWaveformUtility.UpdateWaveformCollection(waveforms, waveformInfo, values, sampleCount, parsedChannelCount, actualWaveformCount, recordCount);
                return waveforms;
            }
		    waveformInfo = new ScopeWaveformInfo[0];
		    return new ComplexWaveformCollection<T>();
        }

        /// <summary>
        /// Maps the native state: 1 is Complete, 0 is InProgress, and -1 or any other value is
        /// Unknown. The call's own status is checked first, so a failed query throws instead of
        /// reporting Unknown.
        /// </summary>
        internal ScopeAcquisitionStatus AcquisitionStatus()
        {
            int status;
            int returnResult = ScopeNativeMethods.AcquisitionStatus(HandleValue, out status);
            CheckStatus(returnResult);

            switch (status)
            {
                case 1:
                    return ScopeAcquisitionStatus.Complete;
                case 0:
                    return ScopeAcquisitionStatus.InProgress;
                case -1:
                default:
                    return ScopeAcquisitionStatus.Unknown;
            }
        }

        /// <summary>
        /// The signal source enum is sent as its integer value, together with the identifier and
        /// output terminal strings.
        /// </summary>
        internal void ExportSignal(ScopeSignalSource signalSource, string signalIdentifier, string outputTerminal)
        {
            int status = ScopeNativeMethods.ExportSignal(HandleValue, (int) signalSource, signalIdentifier, outputTerminal);
            CheckStatus(status);
        }

        internal double GetCalibrationTemperature(int calibrationType)
        {
            double temperature;
            int status = ScopeNativeMethods.CalFetchTemperature(HandleValue, calibrationType, out temperature);
            CheckStatus(status);
            return temperature;
        }

        /// <summary>
        /// Builds a date with no time part from the three native integers. Values outside
        /// DateTime's valid ranges make the constructor throw ArgumentOutOfRangeException after the
        /// status check has passed.
        /// </summary>
        internal DateTime GetCalibrationDate(int calibrationType)
        {
            int year, month, day;
            int status = ScopeNativeMethods.CalFetchDate(HandleValue, calibrationType, out year, out month, out day);
            CheckStatus(status);

            return new DateTime(year, month, day);
        }

        /// <summary>
        /// Calibrates with an empty channel string and the caller's option value.
        /// </summary>
        internal void SelfCalibrate(int option)
        {
            int status = ScopeNativeMethods.CalSelfCalibrate(HandleValue, string.Empty, option);
            CheckStatus(status);
        }

        internal void AddWaveformProcessing(string channelString, int arrayMeasurementType)
        {
            int status = ScopeNativeMethods.AddWaveformProcessing(HandleValue, channelString, arrayMeasurementType);
            CheckStatus(status);
        }

        internal void ClearWaveformProcessing(string channelString)
        {
            int status = ScopeNativeMethods.ClearWaveformProcessing(HandleValue, channelString);
            CheckStatus(status);
        }

        internal void ClearWaveformMeasurements(string channelString, int measurementType)
        {
            int status = ScopeNativeMethods.ClearWaveformMeasurementStats(HandleValue, channelString, measurementType);
            CheckStatus(status);
        }

        /// <summary>
        /// Number of points per waveform for the given array measurement. FetchArrayMeasurement
        /// uses it as the per-waveform buffer size.
        /// </summary>
        internal int GetActualMeasurementWaveformSize(int arrayMeasurementType)
        {
            int arraySize;
            int status = ScopeNativeMethods.ActualMeasWfmSize(HandleValue, arrayMeasurementType, out arraySize);

            CheckStatus(status);
            return arraySize;
        }

        /// <summary>
        /// Returns one value per waveform. A zero or negative waveform count returns an empty array
        /// and makes no native read.
        /// </summary>
        internal double[] ReadScalarMeasurement(string channelString, PrecisionTimeSpan timeout, int scalarMeasurementType)
        {
            var actualWaveformCount = GetActualNumberOfWaveforms(channelString);
            if (actualWaveformCount > 0)
            {
				var seconds = GetSecondsFromPrecisionTimeSpan(timeout);
				double[] values = new double[actualWaveformCount];
                int status = ScopeNativeMethods.ReadMeasurement(HandleValue, channelString, seconds, scalarMeasurementType, values);
                CheckStatus(status);
                return values;
            }
            return new double[0];
        }

        /// <summary>
        /// Sized the same way as ReadScalarMeasurement, but calls the native fetch variant.
        /// </summary>
        internal double[] FetchScalarMeasurement(string channelString, PrecisionTimeSpan timeout, int scalarMeasurementType)
        {
            var actualWaveformCount = GetActualNumberOfWaveforms(channelString);
            if (actualWaveformCount > 0)
            {
				var seconds = GetSecondsFromPrecisionTimeSpan(timeout);
				var values = new double[actualWaveformCount];
                int status = ScopeNativeMethods.FetchMeasurement(HandleValue, channelString, seconds, scalarMeasurementType, values);
                CheckStatus(status);
                return values;
            }
            return new double[0];
        }

        /// <summary>
        /// The native call fills six parallel arrays, one slot per waveform, and the loop combines
        /// slot i of each array into one statistics value. Example: two waveforms give six arrays
        /// of length two and a two-element result.
        /// </summary>
        internal ScopeScalarMeasurementStatistics[] FetchScalarMeasurementStatistics(string channelString, PrecisionTimeSpan timeout, int scalarMeasurementType)
        {
			var actualWaveformCount = GetActualNumberOfWaveforms(channelString);
			if (actualWaveformCount > 0)
			{
				var measurements = new ScopeScalarMeasurementStatistics[actualWaveformCount];
				var seconds = GetSecondsFromPrecisionTimeSpan(timeout);

				double[] arrayMean = new double[actualWaveformCount];
				double[] arrayMin = new double[actualWaveformCount];
				double[] arrayMax = new double[actualWaveformCount];
				double[] arrayStdev = new double[actualWaveformCount];
				double[] arraySum = new double[actualWaveformCount];
				Int32[] arrayCount = new Int32[actualWaveformCount];

				int status = ScopeNativeMethods.FetchMeasurementStats(HandleValue, channelString, seconds, scalarMeasurementType,
																	  arrayMean, arrayMin, arrayMax, arrayStdev, arraySum, arrayCount);
				CheckStatus(status);

				for (int i = 0; i < actualWaveformCount; i++)
				{
					measurements[i] = new ScopeScalarMeasurementStatistics(arrayMean[i], arrayMin[i], arrayMax[i], arrayStdev[i], arraySum[i], arrayCount[i]);
				}
				return measurements;
			}
			return new ScopeScalarMeasurementStatistics[0];
        }

        internal AnalogWaveformCollection<double> FetchArrayMeasurement(string channelString, PrecisionTimeSpan timeout, int arrayMeasurementType, AnalogWaveformCollection<double> measurementWaveforms)
        {
            ScopeWaveformInfo[] info;
            return FetchArrayMeasurement(channelString, timeout, arrayMeasurementType, measurementWaveforms, out info);
        }

        /// <summary>
        /// Unlike the scalar measurement methods, a waveform count of zero passes the guard here.
        /// The guard needs a positive channel count and a non-negative measurement size. Each
        /// waveform gets actualMeasurementWaveformSize values in the flat buffer, and the same size
        /// is the per-waveform count handed to UpdateWaveformCollection.
        /// </summary>
        internal AnalogWaveformCollection<double> FetchArrayMeasurement(string channelString, PrecisionTimeSpan timeout, int arrayMeasurementType, AnalogWaveformCollection<double> measurementWaveforms, out ScopeWaveformInfo[] waveformInfo)
        {
	        var actualWaveformCount = GetActualNumberOfWaveforms(channelString);
			var parsedChannelCount = ParseNumberOfChannels(channelString);
			var actualMeasurementWaveformSize = GetActualMeasurementWaveformSize(arrayMeasurementType);
            if (actualWaveformCount >= 0 && parsedChannelCount > 0 && actualMeasurementWaveformSize >= 0)
			{
				var recordCount = GetRecordCount(actualWaveformCount, parsedChannelCount);

				var seconds = GetSecondsFromPrecisionTimeSpan(timeout);
              
				double[] values;
				ScopeWaveformUtility.GetOrResizeData(ref measurementWaveforms, actualWaveformCount, actualMeasurementWaveformSize, out values);
                waveformInfo = new ScopeWaveformInfo[actualWaveformCount];

                int status = ScopeNativeMethods.FetchArrayMeasurement(HandleValue, channelString, seconds, arrayMeasurementType, actualMeasurementWaveformSize, values, waveformInfo);
                CheckStatus(status);

				ScopeWaveformUtility.UpdateWaveformCollection(measurementWaveforms, waveformInfo, values, actualMeasurementWaveformSize, parsedChannelCount, actualWaveformCount, recordCount);
				return measurementWaveforms;
            }
            waveformInfo = new ScopeWaveformInfo[0];
            return new AnalogWaveformCollection<double>();
        }

        /// <summary>
        /// Takes Ivi.Driver.PrecisionTimeSpan rather than the aliased type. The limit is sent as
        /// whole milliseconds, truncated toward zero, so 2.9 ms becomes 2.
        /// </summary>
        internal double ReadWaveformMeasurement(string channelString, int measurementFunction, Ivi.Driver.PrecisionTimeSpan maxTime)
        {
            double measurement;
            int milliseconds = (int)maxTime.TotalMilliseconds;
            int status = ScopeNativeMethods.ReadWaveformMeasurement(HandleValue, channelString, measurementFunction, milliseconds, out measurement);
            CheckStatus(status);
            return measurement;
        }

        internal double FetchWaveformMeasurement(string channelString, int measurementFunction)
        {
            double measurement;
            int status = ScopeNativeMethods.FetchWaveformMeasurement(HandleValue, channelString, measurementFunction, out measurement);
            CheckStatus(status);
            return measurement;
        }

        internal void Reset()
        {
            int status = ScopeNativeMethods.Reset(HandleValue);
            CheckStatus(status);
        }

        internal void ResetWithDefaults()
        {
            int status = ScopeNativeMethods.ResetWithDefaults(HandleValue);
            CheckStatus(status);
        }

        internal void ResetDevice()
        {
            int status = ScopeNativeMethods.ResetDevice(HandleValue);
            CheckStatus(status);
        }

        internal void AutoSetup()
        {
            int status = ScopeNativeMethods.AutoSetup(HandleValue);
            CheckStatus(status);
        }

        /// <summary>
        /// The self-test result code is returned as data, not passed to CheckStatus, so only the
        /// call's own status can throw. The message buffer holds 256 characters.
        /// </summary>
        internal ScopeSelfTestResult SelfTest()
        {
            short selfTestResultCode;
            StringBuilder selfTestMessage = new StringBuilder(256);
            int status = ScopeNativeMethods.SelfTest(HandleValue, out selfTestResultCode, selfTestMessage);
            CheckStatus(status);
            return new ScopeSelfTestResult(selfTestResultCode, selfTestMessage.ToString());

        }

        internal void Disable()
        {
            int status = ScopeNativeMethods.Disable(HandleValue);
            CheckStatus(status);
        }

        /// <summary>
        /// A null path throws ArgumentNullException before any native call. Other problems with the
        /// path come back from the native layer through CheckStatus.
        /// </summary>
        internal void ImportAttributeConfigurationFile(string filePath)
        {
            if (filePath == null)
                throw new ArgumentNullException(string.Format("{0} is null", "filePath"));

            int status = ScopeNativeMethods.ImportAttributeConfigurationFile(HandleValue, filePath);
            CheckStatus(status);
        }

        internal void ExportAttributeConfigurationFile(string filePath)
        {
            if (filePath == null)
                throw new ArgumentNullException(string.Format("{0} is null", "filePath"));

            int status = ScopeNativeMethods.ExportAttributeConfigurationFile(HandleValue, filePath);
            CheckStatus(status);
        }

        /// <summary>
        /// The buffer length is read from the array, so a null array fails at configuration.Length
        /// before the native call.
        /// </summary>
        internal void ImportAttributeConfigurationBuffer(byte[] configuration)
        {
            int status = ScopeNativeMethods.ImportAttributeConfigurationBuffer(HandleValue, configuration.Length, configuration);
            CheckStatus(status);
        }

        /// <summary>
        /// The first call, with size zero and a null array, returns the needed byte count or a
        /// negative status, which CheckStatus throws. A positive first result is a size, not a
        /// warning, so it is not checked. Zero gives an empty array and a second call with size
        /// zero.
        /// </summary>
        internal byte[] ExportAttributeConfigurationBuffer()
        {
            //first determine required size of array
            byte[] configuration = null;

            int dataSize = ScopeNativeMethods.ExportAttributeConfigurationBuffer(HandleValue, 0, configuration);
            if (dataSize < 0)
            {
                CheckStatus(dataSize);
            }

            configuration = new byte[dataSize];

            int status = ScopeNativeMethods.ExportAttributeConfigurationBuffer(HandleValue, configuration.Length, configuration);
            CheckStatus(status);
            return configuration;
        }

        /// <summary>
        /// Two-call pattern: a positive return from the first call is the needed character count,
        /// and a negative one is thrown by CheckStatus.
        /// </summary>
        internal string GetChannelName(int index)
        {
            int bufferSize = ScopeNativeMethods.GetChannelName(HandleValue, index, 0, null);
            if (bufferSize < 0)
            {
                CheckStatus(bufferSize);
                return string.Empty;
            }

            var channelName = new StringBuilder(bufferSize);
            int status = ScopeNativeMethods.GetChannelName(HandleValue, index, bufferSize, channelName);
            CheckStatus(status);
            return channelName.ToString();
        }

        /// <summary>
        /// Same as GetChannelName, but the index is passed as a string.
        /// </summary>
        internal string GetChannelNameFromString(string index)
        {
            int bufferSize = ScopeNativeMethods.GetChannelNameFromString(HandleValue, index, 0, null);
            if (bufferSize < 0)
            {
                CheckStatus(bufferSize);
                return string.Empty;
            }

            var channelName = new StringBuilder(bufferSize);
            int status = ScopeNativeMethods.GetChannelNameFromString(HandleValue, index, bufferSize, channelName);
            CheckStatus(status);
            return channelName.ToString();
        }

        /// <summary>
        /// Uses TestForGeneralErrorAndWarning instead of CheckStatus because CheckStatus calls
        /// TestForCoercionWarning, which calls this method. Going through CheckStatus here would
        /// recurse.
        /// </summary>
        internal string GetNextCoercionRecord()
        {
            int bufferSize = ScopeNativeMethods.GetNextCoercionRecord(HandleValue, 0, null);
            if (bufferSize < 0)
            {
                TestForGeneralErrorAndWarning(bufferSize);
                return string.Empty;
            }

            var nextCoercionRecord = new StringBuilder(bufferSize);
            TestForGeneralErrorAndWarning(ScopeNativeMethods.GetNextCoercionRecord(HandleValue, bufferSize, nextCoercionRecord));
            return nextCoercionRecord.ToString();
        }

        /// <summary>
        /// Checked the same way as GetNextCoercionRecord, for the same reason: CheckStatus reaches
        /// this method through TestForInterchangeCheckWarning.
        /// </summary>
        internal string GetNextInterchangeWarning()
        {
            int bufferSize = ScopeNativeMethods.GetNextInterchangeWarning(HandleValue, 0, null);
            if (bufferSize < 0)
            {
                TestForGeneralErrorAndWarning(bufferSize);
                return string.Empty;
            }

            var nextInterchangeWarning = new StringBuilder(bufferSize);
            TestForGeneralErrorAndWarning(ScopeNativeMethods.GetNextInterchangeWarning(HandleValue, bufferSize, nextInterchangeWarning));
            return nextInterchangeWarning.ToString();
        }

        /// <summary>
        /// Goes through CheckStatus, which re-enters TestForInterchangeCheckWarning. That nested
        /// pass stops once GetNextInterchangeWarning returns an empty string.
        /// </summary>
        internal void ClearInterchangeWarnings()
        {
            int status = ScopeNativeMethods.ClearInterchangeWarnings(HandleValue);
            CheckStatus(status);
        }

        /// <summary>
        /// The driver and firmware revisions are each read into a 256-character buffer.
        /// </summary>
        internal ScopeRevisionQueryResult RevisionQuery()
        {
            StringBuilder driverRevision = new StringBuilder(256);
            StringBuilder firmwareRevision = new StringBuilder(256);
            int status = ScopeNativeMethods.RevisionQuery(HandleValue, driverRevision, firmwareRevision);
            CheckStatus(status);
            return new ScopeRevisionQueryResult(driverRevision.ToString(), firmwareRevision.ToString());
        }

        internal void ResetInterchangeCheck()
        {
            int status = ScopeNativeMethods.ResetInterchangeCheck(HandleValue);
            CheckStatus(status);
        }

        internal void Commit()
        {
            int status = ScopeNativeMethods.Commit(HandleValue);
            CheckStatus(status);
        }

        internal void SendSoftwareEdgeTrigger(int triggerType)
        {
            int status = ScopeNativeMethods.SendSoftwareTriggerEdge(HandleValue, triggerType);
            CheckStatus(status);
        }

        /// <summary>
        /// Two-call pattern for strings: a size query with a null buffer, then the read. The
        /// constructor that takes a raw handle uses this with an empty channel string to read the
        /// driver prefix.
        /// </summary>
        internal string GetAttributeString(int attributeIdentifier, string channelString)
        {
            int bufferSize = ScopeNativeMethods.GetAttributeViString(HandleValue, channelString, (ScopePropertyId) attributeIdentifier, 0, null);
            if (bufferSize < 0)
            {
                CheckStatus(bufferSize);
                return string.Empty;
            }

            var propertyValue = new StringBuilder(bufferSize);
            int status = ScopeNativeMethods.GetAttributeViString(HandleValue, channelString, (ScopePropertyId) attributeIdentifier, bufferSize, propertyValue);
            CheckStatus(status);
            return propertyValue.ToString();
        }

        internal double GetAttributeDouble(int attributeIdentifier, string channelString)
        {
            double propertyValue;
            int status = ScopeNativeMethods.GetAttributeViReal64(HandleValue, channelString, (ScopePropertyId) attributeIdentifier, out propertyValue);
            CheckStatus(status);
            return propertyValue;
        }

        internal Int32 GetAttributeInt32(int attributeIdentifier, string channelString)
        {
            int propertyValue;
            int status = ScopeNativeMethods.GetAttributeViInt32(HandleValue, channelString, (ScopePropertyId) attributeIdentifier, out propertyValue);
            CheckStatus(status);
            return propertyValue;
        }

        /// <summary>
        /// The native boolean comes back as a 16-bit value, and any nonzero value becomes true.
        /// </summary>
        internal bool GetAttributeBoolean(int attributeIdentifier, string channelString)
        {
            ushort propertyValue;
            int status = ScopeNativeMethods.GetAttributeViBoolean(HandleValue, channelString, (ScopePropertyId) attributeIdentifier, out propertyValue);
            CheckStatus(status);
            return Convert.ToBoolean(propertyValue);
        }

        /// <summary>
        /// The unsigned 32-bit session value is widened into an IntPtr.
        /// </summary>
        internal IntPtr GetAttributeSession(int attributeIdentifier, string channelString)
        {
            uint propertyValue;
            int status = ScopeNativeMethods.GetAttributeViSession(HandleValue, channelString, (ScopePropertyId) attributeIdentifier, out propertyValue);
            CheckStatus(status);
            return new IntPtr(propertyValue);
        }
        
        /// <summary>
        /// There is one validation overload per native value type. As in the setters, bool is sent
        /// as 0 or 1, and any negative status throws through CheckStatus.
        /// </summary>
        internal void CheckAttribute(int attributeIdentifier, string channelString, int value)
        {
            int status = ScopeNativeMethods.CheckAttributeViInt32(HandleValue, channelString, (ScopePropertyId) attributeIdentifier, value);
            CheckStatus(status);
        }

        internal void CheckAttribute(int attributeIdentifier, string channelString, double value)
        {
            int status = ScopeNativeMethods.CheckAttributeViReal64(HandleValue, channelString, (ScopePropertyId) attributeIdentifier, value);
            CheckStatus(status);
        }

        internal void CheckAttribute(int attributeIdentifier, string channelString, bool value)
        {
            int status = ScopeNativeMethods.CheckAttributeViBoolean(HandleValue, channelString, (ScopePropertyId) attributeIdentifier, Convert.ToUInt16(value));
            CheckStatus(status);
        }

        internal void CheckAttribute(int attributeIdentifier, string channelString, string value)
        {
            int status = ScopeNativeMethods.CheckAttributeViString(HandleValue, channelString, (ScopePropertyId) attributeIdentifier, value);
            CheckStatus(status);
        }

        /// <summary>
        /// The conversion goes through int, so a value that does not fit in 32 signed bits raises
        /// OverflowException on a 64-bit process before the native call.
        /// </summary>
        internal void CheckAttribute(int attributeIdentifier, string channelString, IntPtr value)
        {
            int status = ScopeNativeMethods.CheckAttributeViSession(HandleValue, channelString, (ScopePropertyId) attributeIdentifier, (uint) (int) value);
            CheckStatus(status);
        }

        internal void SetAttributeString(int attributeIdentifier, string channelString, string value)
        {
            int status = ScopeNativeMethods.SetAttributeViString(HandleValue, channelString, (ScopePropertyId) attributeIdentifier, value);
            CheckStatus(status);
        }

        internal void SetAttributeDouble(int attributeIdentifier, string channelString, double value)
        {
            int status = ScopeNativeMethods.SetAttributeViReal64(HandleValue, channelString, (ScopePropertyId) attributeIdentifier, value);
            CheckStatus(status);
        }

        internal void SetAttributeBoolean(int attributeIdentifier, string channelString, bool value)
        {
            int status = ScopeNativeMethods.SetAttributeViBoolean(HandleValue, channelString, (ScopePropertyId) attributeIdentifier, Convert.ToUInt16(value));
            CheckStatus(status);
        }

        internal void SetAttributeInt32(int attributeIdentifier, string channelString, int value)
        {
            int status = ScopeNativeMethods.SetAttributeViInt32(HandleValue, channelString, (ScopePropertyId) attributeIdentifier, value);
            CheckStatus(status);
        }

        internal void SetAttributeSession(int attributeIdentifier, string channelString, IntPtr value)
        {
            // Read through long so the unsigned session value returned by the getter fits on any
            // process width; the uint cast keeps the low 32 bits.
            int status = ScopeNativeMethods.SetAttributeViSession(HandleValue, channelString, (ScopePropertyId) attributeIdentifier, (uint) value.ToInt64());
            CheckStatus(status);
        }

        internal void ConfigureAquisitionRecords(double timePerRecord, int minNumPoints, double acquisitionStartTime)
        {
            int status = ScopeNativeMethods.ConfigureAcquisitionRecord(HandleValue, timePerRecord, minNumPoints, acquisitionStartTime);
            CheckStatus(status);
        }

        internal void ConfigureTrigger(int triggerType, double holdoff)
        {
            int status = ScopeNativeMethods.ConfigureTrigger(HandleValue, triggerType, holdoff);
            CheckStatus(status);
        }

        internal void ConfigureEdgeTrigger(string triggerSource, double level, int slope, int triggerCoupling, double holdoff,
            double delay)
        {
            int status = ScopeNativeMethods.ConfigureTriggerEdge(HandleValue, triggerSource, level, slope, triggerCoupling, holdoff, delay);
            CheckStatus(status);
        }

        /// <summary>
        /// enableDCRestore is sent as 0 or 1, and the remaining enumerated arguments pass as plain
        /// ints.
        /// </summary>
        internal void ConfigureTVReferenceTrigger(string triggerSource, bool enableDCRestore, int signalFormat, int triggerEvent, int lineNumber, int polarity, int triggerCoupling, double holdoff, double delay)
        {
            int status = ScopeNativeMethods.ConfigureTriggerVideo(HandleValue, triggerSource, Convert.ToUInt16(enableDCRestore), signalFormat, triggerEvent, lineNumber, polarity, triggerCoupling, holdoff, delay);
            CheckStatus(status);
        }

        internal void ConfigureReferenceLevel(double low, double mid, double high)
        {
            int status = ScopeNativeMethods.ConfigureRefLevels(HandleValue, low, mid, high);
            CheckStatus(status);
        }

        internal void ConfigureVertical(string channelString, double range, double offset, int coupling, double probeAttenuation, bool enabled)
        {
            int status = ScopeNativeMethods.ConfigureVertical(HandleValue, channelString, range, offset, coupling, probeAttenuation, Convert.ToUInt16(enabled));
            CheckStatus(status);
        }

        internal void ConfigureChannel(string channelString, double range, double offset, int coupling, double probeAttenuation, bool enabled)
        {
            int status = ScopeNativeMethods.ConfigureChannel(HandleValue, channelString, range, offset, coupling, probeAttenuation, Convert.ToUInt16(enabled));
            CheckStatus(status);
        }

        internal void ConfigureChannelCharacterstics(string channelString, double inputImpedance, double inputFrequencyMaximum)
        {
            int status = ScopeNativeMethods.ConfigureChanCharacteristics(HandleValue, channelString, inputImpedance, inputFrequencyMaximum);
            CheckStatus(status);
        }

        internal void ConfigureTVTriggerSource(string source, int signalFormat, int triggerEvent, int polarity)
        {
            int status = ScopeNativeMethods.ConfigureTVTriggerSource(HandleValue, source, signalFormat, triggerEvent, polarity);
            CheckStatus(status);
        }

        /// <summary>
        /// PrecisionTimeSpan.MaxValue maps to -1 seconds. Any other span, including zero, becomes
        /// its TotalSeconds.
        /// </summary>
        private static double GetSecondsFromPrecisionTimeSpan(PrecisionTimeSpan timeSpan)
        {
            if (timeSpan.Equals(PrecisionTimeSpan.MaxValue))
                return -1;

            return timeSpan.TotalSeconds;
        }

        internal void ConfigureHorizontalTiming(double minimumSampleRate, int minNumberOfPoints, double refPosition, int numberOfRecords, bool enforceRealtime)
        {
            int status = ScopeNativeMethods.ConfigureHorizontalTiming(HandleValue, minimumSampleRate, minNumberOfPoints, refPosition, numberOfRecords, Convert.ToUInt16(enforceRealtime));
            CheckStatus(status);
        }

        internal void ConfigureEdgeTriggerSource(string source, double level, int slope)
        {
            int status = ScopeNativeMethods.ConfigureEdgeTriggerSource(HandleValue, source, level, slope);
            CheckStatus(status);
        }

        /// <summary>
        /// The polarity and condition enums in these trigger-source methods go to the native layer
        /// as their integer values.
        /// </summary>
        internal void ConfigureRuntTriggerSource(string source, double runtLowThreshold, double runtHighThreshold, ScopeTriggerPolarity runtPolarity)
        {
            int status = ScopeNativeMethods.ConfigureRuntTriggerSource(HandleValue, source, runtLowThreshold, runtHighThreshold, (int) runtPolarity);
            CheckStatus(status);
        }

        internal void ConfigureGlitchTriggerSource(string source, double level, double glitchWidth, ScopeTriggerPolarity glitchPolarity, ScopeGlitchTriggerCondition glitchCondition)
        {
            int status = ScopeNativeMethods.ConfigureGlitchTriggerSource(HandleValue, source, level, glitchWidth, (int) glitchPolarity, (int) glitchCondition);
            CheckStatus(status);
        }

        internal void ConfigureWidthTriggerSource(string source, double level, double widthLowThreshold, double widthHighThreshold,
            ScopeTriggerPolarity widthPolarity, ScopeWidthTriggerCondition widthCondition)
        {
            int status = ScopeNativeMethods.ConfigureWidthTriggerSource(HandleValue, source, level, widthLowThreshold, widthHighThreshold, (int) widthPolarity, (int) widthCondition);
            CheckStatus(status);
        }

        #region IDisposable

        /// <summary>
        /// Calling this more than once has no further effect because of the _isDisposed check.
        /// </summary>
        [SecuritySafeCritical]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Locks on this instance so that concurrent Dispose calls release the handle only once.
        /// Only the disposing path touches the handle; with disposing false, the flag is set and
        /// the handle is left alone.
        /// </summary>
        private void Dispose(bool disposing)
        {
            lock (this)
            {
                if (!_isDisposed)
                {
                    if (disposing)
                    {
                        if (InstrumentHandle != null)
                        {
                            InstrumentHandle.Dispose();
                        }
                    }
                    _isDisposed = true;
                }
            }
        }

        #endregion IDisposable

        #region Implementation Details

        /// <summary>
        /// The error check runs first. CheckErrorStatus throws on any negative status, so the
        /// coercion and interchange checks run only after success or a warning.
        /// </summary>
        private void CheckStatus(int status)
        {
            TestForGeneralErrorAndWarning(status);
            TestForCoercionWarning();
            TestForInterchangeCheckWarning();
        }

        /// <summary>
        /// Zero does nothing. A negative status throws, and a positive one raises warning events
        /// and returns.
        /// </summary>
        internal void TestForGeneralErrorAndWarning(int status)
        {
            if (status < 0)
                CheckErrorStatus(status);
            else if (status > 0)
                CheckWarningStatus(status);
        }

        /// <summary>
        /// Uses the session's stored message when its code matches this status; otherwise it looks
        /// up text for the status itself, so the warning carries the code that was passed in. The
        /// warning is raised as events rather than thrown.
        /// </summary>
        private void CheckWarningStatus(int status)
        {
            if (status <= 0)
                return;

            int errorCode;
            string message;
            GetError(HandleValue, out errorCode, out message);
            
            if (errorCode != status)
            {
                message = ErrorMessage(status);
                errorCode = status;
            }

            var fullMessage = string.Format(CultureInfo.CurrentCulture, "{0}{1}{2}: {3}", message, Environment.NewLine, ScopeResourceString.WarningCode, errorCode);
            RaiseWarningEvents(ScopeWarning.CreateWarning(errorCode, fullMessage));
            return;
        }
        
        /// <summary>
        /// Differs from the private GetError below in two ways. A negative result from the size
        /// query is returned as the status with an empty message. The second call's status is
        /// handed back unchecked.
        /// </summary>
        internal ScopeErrorQueryResult GetError(out int status)
        {
            int errorCode;
            int bufferSize = ScopeNativeMethods.GetError(HandleValue, out errorCode, 0, null);
            if (bufferSize < 0)
            {
                status = bufferSize;
                return new ScopeErrorQueryResult(errorCode, string.Empty);
            }
            
            var errorMsg = new StringBuilder(bufferSize);
            status = ScopeNativeMethods.GetError(HandleValue, out errorCode, bufferSize, errorMsg);
            return new ScopeErrorQueryResult(errorCode, errorMsg.ToString());
        }

        /// <summary>
        /// Uses the same matching rule as CheckWarningStatus. For any negative status, this method
        /// ends by throwing.
        /// </summary>
        private void CheckErrorStatus(int status)
        {
            if (status >= 0)
                return;

            int errorCode;
            string message;
            GetError(HandleValue, out errorCode, out message);

            if (errorCode != status)
            {
                message = ErrorMessage(status);
                errorCode = status;
            }

            throw CreateException(errorCode, message);
        }

        /// <summary>
        /// Wraps the code and text in an IviCDriverException, then maps the listed codes to
        /// specific ScopeExceptionBuilder exceptions. Each mapped exception gets the wrapper's
        /// Message as its text and the wrapper as its inner exception. Unlisted codes return the
        /// wrapper itself. Supporting another code means adding a case to one of these groups.
        /// </summary>
        private static Exception CreateException(int errorCode, string errorMessage)
        {
            IviCDriverException scopeErrorException = new IviCDriverException(errorMessage, errorCode);
            var scopeErrorMessage = ((Exception)scopeErrorException).Message;

            switch (errorCode)
            {
                case -1074134952:
                    return ScopeExceptionBuilder.ArgumentNull(scopeErrorMessage, (Exception)scopeErrorException);
                    
                case -1074134985:
                    return ScopeExceptionBuilder.FileNotFound(scopeErrorMessage, scopeErrorException);
                    
                case -1074135038:
                case -1074135037:
                case -1074135036:
                case -1074135005:
                case -1074135004:
                case -1074135002:
                case -1074135001:
                case -1074135000:
                case -1074134999:
                case -1074134984:
                    return ScopeExceptionBuilder.IOException(scopeErrorMessage, scopeErrorException);

                case -1074134966:
                case -1074134964:
                    return ScopeExceptionBuilder.IviDriverInvalidOptionValue(scopeErrorMessage, scopeErrorException);

                case -1074135031:
                case -1074135028:
                case -1074135023:
                case -1074135022:
                    return ScopeExceptionBuilder.IviDriverOperationNotSupported(scopeErrorMessage, (Exception)scopeErrorException);

                case -1074134967:
                    return ScopeExceptionBuilder.IviDriverOptionMissing(scopeErrorMessage, scopeErrorException);

                case -1074134960:
                case -1074134959:
                    return ScopeExceptionBuilder.IviDriverOutOfRange(scopeErrorMessage, scopeErrorException);

                case -1074134938:
                case -1074118611:
                    return ScopeExceptionBuilder.IviDriverSelectorFormat(scopeErrorMessage, (Exception)scopeErrorException);

                case -1074135008:
                case -1074134978:
                case -1074134977:
                case -1074134971:
                case -1074134956:
                case -1074134939:
                    return ScopeExceptionBuilder.IviDriverSelectorName(scopeErrorMessage, scopeErrorException);

                case -1074134972:
                case -1074134969:
                    return ScopeExceptionBuilder.IviDriverSelectorNameRequired(scopeErrorMessage, scopeErrorException);

                case -1074134965:
                    return ScopeExceptionBuilder.IviDriverUnknownOption(scopeErrorMessage, scopeErrorException);

                case -1074134998:
                case -1074134997:
                case -1074134996:
                    return ScopeExceptionBuilder.IviDriverValueNotSupported(scopeErrorMessage, scopeErrorException);

                case -1074134970:
                    return ScopeExceptionBuilder.OperationNotValid(scopeErrorMessage, (Exception)scopeErrorException);

                case -1074118629:
                case -1074118628:
                case -1074118627:
                case -1074118621:
                case -1074118471:
                    return ScopeExceptionBuilder.IviDriverIOTimeout(scopeErrorMessage, scopeErrorException);
            }
            return scopeErrorException;
        }

        /// <summary>
        /// Two-call read of the session's last error for the given handle. The message stays empty
        /// when the size query returns zero or less, and errorCode then comes from the size query
        /// alone.
        /// </summary>
        private static void GetError(uint handle, out int errorCode, out string message)
        {
            message = string.Empty;
            int bufferSize = ScopeNativeMethods.GetError(handle, out errorCode, 0, null);
            if (bufferSize > 0)
            {
                var errorMsg = new StringBuilder(bufferSize);
                ScopeNativeMethods.GetError(handle, out errorCode, bufferSize, errorMsg);
                message = errorMsg.ToString();
            }
        }

        /// <summary>
        /// Passes handle 0, so it needs no session and can serve static callers such as
        /// IsDeviceReady. The text is limited to a 256-character buffer.
        /// </summary>
        private static string ErrorMessage(int errorCode)
        {
            var errorMsg = new StringBuilder(256);
            ScopeNativeMethods.ErrorMessage(0, errorCode, errorMsg);
            return errorMsg.ToString();
        }

        /// <summary>
        /// Raises the IVI warning event and then the driver-specific warning event, both with the
        /// same warning object.
        /// </summary>
        private void RaiseWarningEvents(ScopeWarning warning)
        {
            Session.DriverOperation.RaiseIviDriverWarningEvent(warning);
            Session.DriverOperation.RaiseSpecificDriverWarningEvent(warning);
        }

        /// <summary>
        /// Pulls at most one coercion record per checked call. It does so only when the session and
        /// its DriverOperation exist, recording is enabled and a handler is registered. An empty
        /// record raises nothing.
        /// </summary>
        private void TestForCoercionWarning()
        {
            if (Session == null || Session.DriverOperation == null)
                return;

            if (!Session.DriverOperation.RecordCoercionsEnabled)
                return;

            if (!Session.DriverOperation.IsCoercionEventRegistered)
                return;

            string nextCoercionRecord = GetNextCoercionRecord();
            if (!string.IsNullOrEmpty(nextCoercionRecord))
            {
                Session.DriverOperation.RaiseIviDriverCoercionEvent(nextCoercionRecord);
                Session.DriverOperation.RaiseSpecificDriverCoersionEvent(nextCoercionRecord);
            }
        }

        /// <summary>
        /// Like the coercion check, this handles one warning per checked call. It clears the
        /// warnings before raising the events, which sends ClearInterchangeWarnings through
        /// CheckStatus and back into this method.
        /// </summary>
        private void TestForInterchangeCheckWarning()
        {
            if (Session == null || Session.DriverOperation == null)
                return;

            if (!Session.DriverOperation.InterchangeCheckEnabled)
                return;

            if (!Session.DriverOperation.IsInterchangeCheckEventRegistered)
                return;

            string nextInterchangeWarning = GetNextInterchangeWarning();
            if (!string.IsNullOrEmpty(nextInterchangeWarning))
            {
                ClearInterchangeWarnings();
                Session.DriverOperation.RaiseIviDriverInterchangeCheckWarningEvent(nextInterchangeWarning);
                Session.DriverOperation.RaiseSpecificDriverInterchangeCheckWarningEvent(nextInterchangeWarning);
            }
        }

        #endregion Implementation Details

        #region Implementation Details

        /// <summary>
        /// The trigger source is converted with an explicit string cast, and the slope and coupling
        /// go to the native layer as integers.
        /// </summary>
        internal void ConfigureTriggerHysteresis(ScopeTriggerSource source, double level, double hysteresis, ScopeTriggerSlope slope, ScopeTriggerCoupling triggerCoupling, double holdoff, double delay)
        {
            int status = ScopeNativeMethods.ConfigureTriggerHysteresis(HandleValue, (string) source, level, hysteresis, (int) slope, (int) triggerCoupling, holdoff, delay);
            CheckStatus(status);
        }

        internal void ConfigureTriggerSoftware(double holdoff, double delay)
        {
            int status = ScopeNativeMethods.ConfigureTriggerSoftware(HandleValue, holdoff, delay);
            CheckStatus(status);
        }

        /// <summary>
        /// Two-call pattern: a size query with zero and null, then a fill into an array of the
        /// reported count. Zero or a negative count returns an empty array after the first call.
        /// </summary>
        internal ScopeCoefficientInfo[] GetScalingCoefficients(string channelList)
        {
            int actualCoefficientsCount;
            int status = ScopeNativeMethods.GetScalingCoefficients(HandleValue, channelList, 0, null, out actualCoefficientsCount);
            CheckStatus(status);
            if (actualCoefficientsCount > 0)
            {
                var coefficients = new ScopeCoefficientInfo[actualCoefficientsCount];
                status = ScopeNativeMethods.GetScalingCoefficients(HandleValue, channelList, coefficients.Length, coefficients, out actualCoefficientsCount);
                CheckStatus(status);
                return coefficients;
            }
            return new ScopeCoefficientInfo[0];
        }

        /// <summary>
        /// Sized the same way as GetScalingCoefficients, but reads the normalization coefficients.
        /// </summary>
        internal ScopeCoefficientInfo[] GetNormalizationCoefficients(string channelList)
        {
            int actualCoefficientsCount;
            int status = ScopeNativeMethods.GetNormalizationCoefficients(HandleValue, channelList, 0, null, out actualCoefficientsCount);
            CheckStatus(status);
            if (actualCoefficientsCount > 0)
            {
                var coefficients = new ScopeCoefficientInfo[actualCoefficientsCount];
                status = ScopeNativeMethods.GetNormalizationCoefficients(HandleValue, channelList, coefficients.Length, coefficients, out actualCoefficientsCount);
                CheckStatus(status);
                return coefficients;
            }
            return new ScopeCoefficientInfo[0];
        }

        /// <summary>
        /// The three clock sources go to the native layer as strings through explicit conversions,
        /// and masterEnabled goes as 0 or 1.
        /// </summary>
        internal void ConfigureClock(ScopeInputClockSource inputClockSource, ScopeOutputClockSource outputClockSource, ScopeClockSynchronizationPulseSource clockSyncPulseSource, bool masterEnabled)
        {
            int status = ScopeNativeMethods.ConfigureClock(HandleValue, (string) inputClockSource, (string) outputClockSource, (string) clockSyncPulseSource, Convert.ToUInt16(masterEnabled));
            CheckStatus(status);
        }

        /// <summary>
        /// The window trigger source is cast to a string, while the window mode and coupling enums
        /// pass as integers.
        /// </summary>
        internal void ConfigureTriggerWindow(ScopeTriggerSource triggerSource, double lowLevel, double highLevel, ScopeWindowTriggerMode windowMode, ScopeTriggerCoupling triggerCoupling, double holdoff, double delay)
        {
            int status = ScopeNativeMethods.ConfigureTriggerWindow(HandleValue, (string) triggerSource, lowLevel, highLevel, (int) windowMode, (int) triggerCoupling, holdoff, delay);
            CheckStatus(status);
        }

        internal void ConfigureTriggerImmediate()
        {
            int status = ScopeNativeMethods.ConfigureTriggerImmediate(HandleValue);
            CheckStatus(status);
        }

        internal void ConfigureTriggerDigital(ScopeTriggerSource triggerSource, ScopeTriggerSlope slope, double holdoff, double delay)
        {
            int status = ScopeNativeMethods.ConfigureTriggerDigital(HandleValue, (string) triggerSource, (int) slope, holdoff, delay);
            CheckStatus(status);
        }

        internal void ConfigureTriggerRunt(ScopeTriggerSource source, double runtLowThreshold, double runtHighThreshold,
            ScopeTriggerPolarity polarity, ScopeTriggerCoupling triggerCoupling, double holdoff, double delay)
        {
            int status = ScopeNativeMethods.ConfigureTriggerRunt(HandleValue, (string) source, runtLowThreshold, runtHighThreshold, (int) polarity, (int) triggerCoupling, holdoff, delay);
            CheckStatus(status);
        }

        internal void ConfigureTriggerGlitch(ScopeTriggerSource source, double level, double glitchWidth,
            ScopeTriggerPolarity polarity, ScopeGlitchTriggerCondition glitchCondition, ScopeTriggerCoupling triggerCoupling,
            double holdoff, double delay)
        {
            int status = ScopeNativeMethods.ConfigureTriggerGlitch(HandleValue, (string) source, level, glitchWidth, (int) polarity, (int) glitchCondition, (int) triggerCoupling, holdoff, delay);
            CheckStatus(status);
        }

        internal void ConfigureTriggerWidth(ScopeTriggerSource source, double level, double widthLowThreshold, double widthHighThreshold,
            ScopeTriggerPolarity polarity, ScopeWidthTriggerCondition widthCondition, ScopeTriggerCoupling triggerCoupling,
            double holdoff, double delay)
        {
            int status = ScopeNativeMethods.ConfigureTriggerWidth(HandleValue, (string) source, level, widthLowThreshold, widthHighThreshold, (int) polarity, (int) widthCondition, (int) triggerCoupling, holdoff, delay);
            CheckStatus(status);
        }

        #endregion Implementation Details   
        
    }
}
