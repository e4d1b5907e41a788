/////////////////////////////////////////////////////////////////////////////////////////////////
//// WARNING: Generated code.  Changes to this file may cause undefined behavior.
////    If modifications to this file are necessary, they should be done by 
////    either modifying the generation tools or by adding a handwritten partial class.
/////////////////////////////////////////////////////////////////////////////////////////////////
using System;
using System.Security;
using System.Text;
using NationalInstruments.ModularInstruments.SelbeDor;

namespace NationalInstruments.ModularInstruments.SelbeDor.Internal
{
    /// <summary>
    /// Wraps one native DMM driver session and exposes its functions as internal methods that
    /// forward to DmmNativeMethods with the session's handle value. Nearly every call passes the
    /// returned status to TestForErrorAndAllWarnings. A negative status goes to CheckErrorStatus,
    /// which reads the driver's error text and throws an exception type chosen by the status code.
    /// A positive status becomes a warning event through RaiseWarnings when a Session with a
    /// DriverOperation exists, and interchange-check and coercion events are then polled only when
    /// the cached flags are set and handlers are registered. A session is either opened by resource
    /// name through the native init functions or adopted from an existing handle checked by its
    /// driver-prefix attribute, and Dispose releases the handle once.
    /// </summary>
    [SecuritySafeCritical]
    internal sealed class DmmImpl : IDisposable
    {
        /// <summary>
        /// Capacity of the StringBuilders used by GetNextCoercionRecord and
        /// GetNextInterchangeWarning; the size passed to those native calls is the caller's
        /// bufferSize argument, not this value.
        /// </summary>
        private const int AttributeValueBufferSize = 10240;
        private const int ErrorQueryBufferSize = 256;
        private const int SelfTestBufferSize = 256;
        /// <summary>
        /// Fixed capacity of both RevisionQuery buffers; the native RevisionQuery call receives the
        /// builders without any length argument.
        /// </summary>
        private const int RevisionQueryBufferSize = 256;
        private const int FormatMeasurementDataBufferSize = 256;
        private const int FormatMeasurementRangeBufferSize = 256;
        private const int FormatMeasurementData = 256;
        /// <summary>
        /// Capacity of the buffer CheckErrorStatus fills through ErrorMessage when the queued error
        /// code differs from the failing status.
        /// </summary>
        private const int ErrorMessageBufferSize = 256;
        /// <summary>
        /// Expected value of the SpecificDriverPrefix attribute; the handle-based constructor
        /// compares it ordinally, so a value that differs only in letter case still rejects the
        /// handle.
        /// </summary>
        private const string SpecificDriverPrefix = "selbeDor";

        /// <summary>
        /// Wrapper around the native session; HandleValue reads it for every session-bound native
        /// call, and Dispose(bool) is the only place that releases it.
        /// </summary>
        private readonly DmmHandle _handle;
        
        /// <summary>
        /// Set by Dispose(bool) so that repeated Dispose calls release the handle only once.
        /// </summary>
        private bool _disposed;

        // Constructors.
        internal DmmImpl(SelbeDor session, string resourceName, bool idQuery, bool reset, string optionString)
        {
            // Warning paths test Session for null before using it, so with no session set,
            // warnings are simply not raised.
            this.Session = session;
            
            int status;
            uint instrumentHandleVal;
            // An empty or whitespace-only option string picks the plain Init call and any other
            // text goes to InitWithOptions; Convert.ToUInt16 turns each bool into 1 or 0 for the
            // native flag arguments.
            if (string.IsNullOrWhiteSpace(optionString))
            {
                status = DmmNativeMethods.Init(resourceName, Convert.ToUInt16(idQuery), Convert.ToUInt16(reset), out instrumentHandleVal);
            }
            else
            {
                status = DmmNativeMethods.InitWithOptions(resourceName, Convert.ToUInt16(idQuery), Convert.ToUInt16(reset), optionString, out instrumentHandleVal);
            }
            // Runs before the handle is wrapped, so a failed open throws without creating a
            // DmmHandle. CheckErrorStatus returns at once for a zero or positive status, so
            // warnings from opening are not raised as events here.
            CheckErrorStatus(instrumentHandleVal, status);
            // The uint is widened through Int64 so values above int.MaxValue stay positive inside
            // the IntPtr. The true flag here differs from the false passed by the handle-based
            // constructor.
            _handle = new DmmHandle(new IntPtr((Int64)instrumentHandleVal), true);
        }

        // Constructors.
        internal DmmImpl(SelbeDor session, IntPtr instrumentHandle)
        {
            // Rejects a null session with an ArgumentNull exception before the handle is wrapped
            // or queried.
            if (session == null)
            {
                throw NationalInstruments.Restricted.ExceptionBuilderBase.ArgumentNull("session");
            }

            this.Session = session;
            // Wraps a handle created elsewhere; the flag is false here, unlike the true used when
            // this class opens the session itself.
            _handle = new DmmHandle(instrumentHandle, false);

            // Checks that the given instrumentHandle is a valid handle,
            // and query the specific driver prefix to ensure that the
            // instrumentHandle is a valid SELBEDOR session.
            try
            {
                // Reading the attribute also proves the handle works: a bad handle yields a
                // negative status, and GetAttributeViString then throws through CheckErrorStatus.
                string driverPrefix = GetAttributeViString(string.Empty, DmmPropertyId.SpecificDriverPrefix);
                // The comparison is ordinal and case-sensitive against "selbeDor".
                if (!string.Equals(SpecificDriverPrefix, driverPrefix, StringComparison.Ordinal))
                {
                    throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidArgument("instrumentHandle", "This instrument handle does not belong to an SELBEDOR session.");
                }
            }
            catch (Exception e)
            {
                // Every exception from the try block, including the InvalidArgument thrown just
                // above for a wrong prefix, is wrapped here. Callers therefore always receive an
                // InvalidOperation exception that carries the cause as its inner exception.
                throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidOperation("Could not establish an SELBEDOR session using the instrumentHandle.", e);
            }
            
            // This runs only after the prefix check has passed, so the cached option flags are
            // read from a handle already confirmed to be an SELBEDOR session.
            VerifyRecordValueAndInterchangeCheckOptionStringParameters();
        }

        // We need direct access to the Handle in certain scenarios.
        internal DmmHandle Handle
        {
          get { return this._handle; }
        }

        /// <summary>
        /// The value passed as the session argument to each session-bound native call; it is read
        /// from the handle through ToUInt32 on every access.
        /// </summary>
        internal uint HandleValue
        {
            get { return this.Handle.ToUInt32(); }
        }

        internal bool IsDisposed
        {
            get { return _disposed; }
        }

        /// <summary>
        /// Cached copies of the driver's InterchangeCheck and RecordCoercions settings.
        /// TestForErrorAndAllWarnings reads them after each call to decide whether to poll for
        /// interchange and coercion events, so a stale value means polling runs when it need not,
        /// or is skipped when it should run.
        /// </summary>
        internal bool InterchangeCheckPropertyEnabled { set; get; }
        internal bool RecordCoercionsPropertyEnabled { set; get; }

        /// <summary>
        /// Owning session object, used to reach DriverOperation when raising warnings and polling
        /// events; only the handle-based constructor requires it to be non-null.
        /// </summary>
        private SelbeDor Session { set; get; }

        /// <summary>
        /// The driver caches whether the RecordCoercions and InterchangeCheck option(s) 
        /// are enabled to avoid extra calls to the SetAttribute functions.
        /// This is needed to refresh the cache when the session is created using the handle 
        /// rather than the init or init_with_options APIs to ensure correct state of the driver.
        /// </summary>
        public void VerifyRecordValueAndInterchangeCheckOptionStringParameters()
        {
            // Both attributes are read as native booleans, where any nonzero value counts as
            // enabled, and the one local is reused for the second read.
            ushort value;
                               
            // Uses the general-warning check, so no interchange or coercion polling runs while the
            // flags themselves are being refreshed. If the second read throws,
            // RecordCoercionsPropertyEnabled is already updated but
            // InterchangeCheckPropertyEnabled keeps its old value.
            TestForErrorAndGeneralWarning(DmmNativeMethods.GetAttributeViBoolean(this.HandleValue, string.Empty, DmmPropertyId.RecordCoercions, out value));
            RecordCoercionsPropertyEnabled = (value != 0);
            
            TestForErrorAndGeneralWarning(DmmNativeMethods.GetAttributeViBoolean(this.HandleValue, string.Empty, DmmPropertyId.InterchangeCheck, out value));
            InterchangeCheckPropertyEnabled = (value != 0);
        }

        public void Dispose()
        {
            // Releases the handle and marks the object disposed; SuppressFinalize keeps the
            // runtime from queuing this object for finalization.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Static because it needs only a resource name, not an open session.
        /// </summary>
        internal static void NI4022Control(string resourceName, Dmm4022ConfigurationMode configuration)
        {
            int status = DmmNativeMethods.NI4022Control(resourceName, (int)configuration);
            // Handle 0 is passed because no session exists. CheckErrorStatus ignores any positive
            // status, so warnings from this call are dropped.
            CheckErrorStatus(0, status);
        }

        internal void Abort()
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.Abort(this.HandleValue));
        }

        /// <summary>
        /// Makes the same native ReadStatus call as ReadStatus further down: the backlog count
        /// comes back through the out parameter and the read status as the return value.
        /// </summary>
        internal Int16 CachedReadStatus(out int acquisitionBacklog)
        {
            Int16 readStatus;
            TestForErrorAndAllWarnings(DmmNativeMethods.ReadStatus(this.HandleValue, out acquisitionBacklog, out readStatus));
            return readStatus;
        }

        internal void GetLastRetrievedMeasurement(out int acquisitionBacklog, out UInt64 changeCounter, out double reading, out DmmMeasurementFunction measurementFunction)
        {
            Int32 measurementFunctionInt;
            // IntPtr.Zero is passed as the last native argument. The measurement function arrives
            // as an int and is cast to the enum without a range check, so a value the enum does
            // not name passes through unchanged.
            TestForErrorAndAllWarnings(DmmNativeMethods.GetLastRetrievedMeasurement(this.HandleValue, out acquisitionBacklog, out changeCounter, out reading, out measurementFunctionInt, IntPtr.Zero));
            measurementFunction = (DmmMeasurementFunction)measurementFunctionInt;
        }

        internal void ClearInterchangeWarnings()
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.ClearInterchangeWarnings(this.HandleValue));
        }

        internal void ConfigureACBandwidth(double acMinimumFrequencyHz, double acMaximumFrequencyHz)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.ConfigureACBandwidth(this.HandleValue, acMinimumFrequencyHz, acMaximumFrequencyHz));
        }

        internal void ConfigureMeasurementAbsolute(DmmMeasurementFunction measurementFunction, double range, double resolutionAbsolute)
        {
            // The enum is passed as its Int32 value; the other Configure methods that take enums
            // convert them the same way before forwarding.
            TestForErrorAndAllWarnings(DmmNativeMethods.ConfigureMeasurementAbsolute(this.HandleValue, (Int32)measurementFunction, range, resolutionAbsolute));
        }

        internal void ConfigureMeasurementDigits(DmmMeasurementFunction measurementFunction, double range, double resolutionDigits)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.ConfigureMeasurementDigits(this.HandleValue, (Int32)measurementFunction, range, resolutionDigits));
        }

        internal void ConfigureMultiPoint(Int32 triggerCount, Int32 sampleCount, DmmSampleTriggerIdentifier sampleTrigger, double sampleInterval)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.ConfigureMultiPoint(this.HandleValue, triggerCount, sampleCount, (Int32)sampleTrigger, sampleInterval));
        }

        internal void ConfigureOpenCableCompValues(double conductance, double susceptance)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.ConfigureOpenCableCompValues(this.HandleValue, conductance, susceptance));
        }

        internal void ConfigureRtdCustom(double rtdA, double rtdB, double rtdC)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.ConfigureRTDCustom(this.HandleValue, rtdA, rtdB, rtdC));
        }

        internal void ConfigureRtdType(DmmRtdType rtdType, double rtdResistance)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.ConfigureRTDType(this.HandleValue, (Int32)rtdType, rtdResistance));
        }

        internal void ConfigureShortCableCompValues(double resistance, double reactance)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.ConfigureShortCableCompValues(this.HandleValue, resistance, reactance));
        }

        internal void ConfigureThermistorCustom(double thermistorA, double thermistorB, double thermistorC)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.ConfigureThermistorCustom(this.HandleValue, thermistorA, thermistorB, thermistorC));
        }

        internal void ConfigureThermocouple(DmmThermocoupleType thermocoupleType, DmmReferenceJunctionType referenceJunctionType)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.ConfigureThermocouple(this.HandleValue, (Int32)thermocoupleType, (Int32)referenceJunctionType));
        }

        internal void ConfigureTrigger(DmmTriggerSourceIdentifier triggerSource, double triggerDelay)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.ConfigureTrigger(this.HandleValue, (Int32)triggerSource, triggerDelay));
        }

        internal void ConfigureWaveformAcquisition(DmmMeasurementFunction measurementFunction, double range, double rate, Int32 waveformPoints)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.ConfigureWaveformAcquisition(this.HandleValue, (Int32)measurementFunction, range, rate, waveformPoints));
        }

        internal void Control(Int32 controlAction)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.Control(this.HandleValue, controlAction));
        }

        internal void Disable()
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.Disable(this.HandleValue));
        }

        internal double Fetch(Int32 maximumTime)
        {
            double reading;
            TestForErrorAndAllWarnings(DmmNativeMethods.Fetch(this.HandleValue, maximumTime, out reading));
            return reading;
        }

        /// <summary>
        /// readingArray is the caller-allocated buffer handed to the native call, and arraySize is
        /// passed separately without being checked against readingArray.Length here. The return
        /// value is the actual point count the driver reports.
        /// </summary>
        internal Int32 FetchMultiPoint(Int32 maximumTime, Int32 arraySize, double[] readingArray)
        {
            Int32 actualNumberOfPoints;
            TestForErrorAndAllWarnings(DmmNativeMethods.FetchMultiPoint(this.HandleValue, maximumTime, arraySize, readingArray, out actualNumberOfPoints));
            return actualNumberOfPoints;
        }

        internal Int32 FetchMultiPointWithCaching(Int32 maximumTime, Int32 arraySize, double[] readingArray, bool retrieveFromCache)
        {
            Int32 actualNumberOfPoints;
            // The bool is converted to 1 or 0 for the native flag argument.
            TestForErrorAndAllWarnings(DmmNativeMethods.FetchMultiPointWithCaching(this.HandleValue, maximumTime, arraySize, readingArray, out actualNumberOfPoints, Convert.ToUInt16(retrieveFromCache)));
            return actualNumberOfPoints;
        }

        internal Int32 FetchWaveform(Int32 maximumTime, Int32 arraySize, double[] waveformArray)
        {
            Int32 actualNumberOfPoints;
            unsafe
            {
                // Pinning keeps the garbage collector from moving the array while native code
                // writes into it; under the C# fixed rules, a null or empty array yields a null
                // pointer.
                fixed (double* waveformArrayArrayPtr = waveformArray)
                {
                    TestForErrorAndAllWarnings(DmmNativeMethods.FetchWaveform(this.HandleValue, maximumTime, arraySize, waveformArrayArrayPtr, out actualNumberOfPoints));
                }
            }

            return actualNumberOfPoints;
        }

        internal void FetchWaveform(int maximumTime, int arraySize, System.ArraySegment<double> waveformArraySegment, out int actualNumberOfPoints)
        {
            unsafe
            {
                // Pins the whole backing array, then offsets the pointer by the segment's Offset
                // so that writing starts at the segment's first element. For example, with Offset
                // 100 the first point lands in Array[100]. arraySize is passed as given and is not
                // compared with the segment's Count.
                fixed (double* waveformArrayPointLocation = waveformArraySegment.Array)
                {
                    double* waveformArrayPtr = waveformArrayPointLocation + waveformArraySegment.Offset;
                    TestForErrorAndAllWarnings(DmmNativeMethods.FetchWaveform(this.HandleValue, maximumTime, arraySize, waveformArrayPtr, out actualNumberOfPoints));
                }
            }
        }

        #region Attribute Methods

        internal void GetAttributeViBoolean(string channelName, DmmPropertyId attributeID, out ushort attributeValue)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.GetAttributeViBoolean(this.HandleValue, channelName, attributeID, out attributeValue));
        }

        internal void GetAttributeViInt32(string channelName, DmmPropertyId attributeID, out Int32 attributeValue)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.GetAttributeViInt32(this.HandleValue, channelName, attributeID, out attributeValue));
        }

        internal void GetAttributeViReal64(string channelName, DmmPropertyId attributeID, out double attributeValue)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.GetAttributeViReal64(this.HandleValue, channelName, attributeID, out attributeValue));
        }

        internal uint GetAttributeViSession(string channelName, DmmPropertyId attributeID)
        {
            uint attributeValue;
            TestForErrorAndAllWarnings(DmmNativeMethods.GetAttributeViSession(this.HandleValue, channelName, attributeID, out attributeValue));
            return attributeValue;
        }

        internal string GetAttributeViString(string channelName, DmmPropertyId attributeID)
        {
            string attributeValue;
            // The first call, with size 0 and a null buffer, only asks for the required length. A
            // negative result is an error status, which CheckErrorStatus turns into an exception.
            int requiredSize = DmmNativeMethods.GetAttributeViString(this.HandleValue, channelName, attributeID, 0, null);
            if (requiredSize < 0)
            {
                TestForErrorAndGeneralWarning(requiredSize);
                attributeValue = string.Empty;
            }
            else
            {
                // The buffer capacity equals the reported size, and the same size is passed to the
                // second call. For example, a reported size of 12 gives a 12-character buffer and
                // a fill call told it may write 12.
                StringBuilder attributeValueBuffer = new StringBuilder(requiredSize);
                TestForErrorAndAllWarnings(DmmNativeMethods.GetAttributeViString(this.HandleValue, channelName, attributeID, requiredSize, attributeValueBuffer));
                attributeValue = attributeValueBuffer.ToString();
            }

            return attributeValue;
        }        

        #endregion

        internal void ImportAttributeConfigurationFile(string filePath)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.ImportAttributeConfigurationFile(this.HandleValue, filePath));
        }

        internal void ExportAttributeConfigurationFile(string filePath)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.ExportAttributeConfigurationFile(this.HandleValue, filePath));
        }

        internal void ImportAttributeConfigurationBuffer(Byte[] configuration)
        {
            // configuration.Length supplies the size, so a null array fails with
            // NullReferenceException before the native call is made.
            TestForErrorAndAllWarnings(DmmNativeMethods.ImportAttributeConfigurationBuffer(this.HandleValue, configuration.Length, configuration));
        }

        internal Byte[] ExportAttributeConfigurationBuffer()
        {
            byte[] configuration = null;
            // Same two-step pattern as GetAttributeViString: a size query with length 0 and a null
            // array, followed by a fill call into an array of exactly that size.
            Int32 requiredArraySizeForConfiguration = DmmNativeMethods.ExportAttributeConfigurationBuffer(this.HandleValue, 0, configuration);
            if (requiredArraySizeForConfiguration < 0)
            {
                // A negative size always throws here, because CheckErrorStatus throws for every
                // negative status, so the allocation below only ever sees zero or a positive size.
                TestForErrorAndAllWarnings(requiredArraySizeForConfiguration);
            }

            configuration = new byte[requiredArraySizeForConfiguration];
            TestForErrorAndAllWarnings(DmmNativeMethods.ExportAttributeConfigurationBuffer(this.HandleValue, configuration.Length, configuration));

            return configuration;
        }

        internal void SaveAttributes()
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.SaveAttributes(this.HandleValue));
        }

        internal void RestoreAttributes()
        {
            // Forwards to the native RevertAttributes function.
            TestForErrorAndAllWarnings(DmmNativeMethods.RevertAttributes(this.HandleValue));
        }

        internal bool CheckWhetherAttributeWasSetByUser(string channelString, DmmPropertyId attributeId)
        {
            // The native return value serves as both status and answer. A negative value throws,
            // and any other value first passes through warning handling before Convert.ToBoolean
            // maps zero to false and nonzero to true.
            int status = DmmNativeMethods.AttributeWasSetByUser(this.HandleValue, channelString, attributeId);
            TestForErrorAndAllWarnings(status);
            return Convert.ToBoolean(status);
        }

        internal bool IsAttributeValid(string channelString, DmmPropertyId attributeId)
        {
            ushort resultStatus;
            TestForErrorAndAllWarnings(DmmNativeMethods.IsAttributeValid(this.HandleValue, channelString, attributeId, out resultStatus));
            // A nonzero native result means the attribute is valid.
            return Convert.ToBoolean(resultStatus);
        }

        internal double GetAutoRangeValue()
        {
            double autoRangeValue;
            TestForErrorAndAllWarnings(DmmNativeMethods.GetAutoRangeValue(this.HandleValue, out autoRangeValue));
            return autoRangeValue;
        }

        internal Int32 GetCalCount(DmmCalibrationType calType)
        {
            Int32 calCount;
            TestForErrorAndAllWarnings(DmmNativeMethods.GetCalCount(this.HandleValue, (Int32)calType, out calCount));
            return calCount;
        }

        internal void GetCalDateAndTime(DmmCalibrationType calType, out Int32 month, out Int32 day, out Int32 year, out Int32 hour, out Int32 minute)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.GetCalDateAndTime(this.HandleValue, (Int32)calType, out month, out day, out year, out hour, out minute));
        }

        /// <summary>
        /// The caller owns info and chooses its capacity; bufferSize is forwarded unchanged.
        /// </summary>
        internal void GetCalUserDefinedInfo(Int32 bufferSize, StringBuilder info)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.GetCalUserDefinedInfo(this.HandleValue, bufferSize, info));
        }

        internal Int32 GetCalUserDefinedInfoMaxSize()
        {
            Int32 maximumSize;
            TestForErrorAndAllWarnings(DmmNativeMethods.GetCalUserDefinedInfoMaxSize(this.HandleValue, out maximumSize));
            return maximumSize;
        }

        internal double GetDevTemp(string options)
        {
            double temperature;
            TestForErrorAndAllWarnings(DmmNativeMethods.GetDevTemp(this.HandleValue, options, out temperature));
            return temperature;
        }

        internal Int32 GetExtCalRecommendedInterval()
        {
            Int32 months;
            TestForErrorAndAllWarnings(DmmNativeMethods.GetExtCalRecommendedInterval(this.HandleValue, out months));
            return months;
        }

        internal double GetLastCalTemp(DmmCalibrationType calType)
        {
            double temperature;
            TestForErrorAndAllWarnings(DmmNativeMethods.GetLastCalTemp(this.HandleValue, (Int32)calType, out temperature));
            return temperature;
        }

        internal double GetMeasurementPeriod()
        {
            double measurementPeriod;
            TestForErrorAndAllWarnings(DmmNativeMethods.GetMeasurementPeriod(this.HandleValue, out measurementPeriod));
            return measurementPeriod;
        }

        internal string GetNextCoercionRecord(Int32 bufferSize)
        {
            // The builder's capacity is AttributeValueBufferSize, while the native call is told
            // the caller's bufferSize.
            StringBuilder record = new StringBuilder(AttributeValueBufferSize);
            // Only general warnings are checked, so this call never triggers interchange or
            // coercion polling.
            TestForErrorAndGeneralWarning(DmmNativeMethods.GetNextCoercionRecord(this.HandleValue, bufferSize, record));
            return record.ToString();
        }

        internal string GetNextInterchangeWarning(Int32 bufferSize)
        {
            // Same buffer arrangement as GetNextCoercionRecord: capacity AttributeValueBufferSize,
            // with the caller's bufferSize sent to the native call.
            StringBuilder warningSB = new StringBuilder(AttributeValueBufferSize);
            // General-warning check only, so no interchange or coercion polling follows this call.
            TestForErrorAndGeneralWarning(DmmNativeMethods.GetNextInterchangeWarning(this.HandleValue, bufferSize, warningSB));
            return warningSB.ToString();
        }

        internal UInt16 GetSelfCalSupported()
        {
            UInt16 selfCalSupported;
            TestForErrorAndAllWarnings(DmmNativeMethods.GetSelfCalSupported(this.HandleValue, out selfCalSupported));
            return selfCalSupported;
        }

        internal void Initiate()
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.Initiate(this.HandleValue));
        }

        internal UInt32 InitWithOptions(string resourceName, bool idQuery, bool resetDevice, string optionString)
        {
            uint instrumentHandleValue;
            // Opens a separate native session and returns its raw handle value; this object's
            // _handle is left unchanged. Each bool becomes 1 or 0.
            TestForErrorAndAllWarnings(DmmNativeMethods.InitWithOptions(resourceName, (idQuery == true) ? (UInt16)1 : (UInt16)0, (resetDevice == true) ? (UInt16)1 : (UInt16)0, optionString, out instrumentHandleValue));
            return instrumentHandleValue;
        }

        internal bool IsOverRange(double measurementValue)
        {
            UInt16 isOverRange;
            TestForErrorAndAllWarnings(DmmNativeMethods.IsOverRange(this.HandleValue, measurementValue, out isOverRange));
            // Any nonzero native flag counts as over range; IsUnderRange below applies the same
            // rule.
            return isOverRange != 0;
        }

        internal bool IsUnderRange(double measurementValue)
        {
            UInt16 isUnderRange;
            TestForErrorAndAllWarnings(DmmNativeMethods.IsUnderRange(this.HandleValue, measurementValue, out isUnderRange));
            return isUnderRange != 0;
        }

        internal void PerformOpenCableComp(out double conductance, out double susceptance)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.PerformOpenCableComp(this.HandleValue, out conductance, out susceptance));
        }

        internal void PerformShortCableComp(out double resistance, out double reactance)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.PerformShortCableComp(this.HandleValue, out resistance, out reactance));
        }

        internal double Read(Int32 maximumTime)
        {
            double reading;
            TestForErrorAndAllWarnings(DmmNativeMethods.Read(this.HandleValue, maximumTime, out reading));
            return reading;
        }

        internal Int32 ReadMultiPoint(Int32 maximumTime, Int32 arraySize, double[] readingArray)
        {
            Int32 actualNumberOfPoints;
            TestForErrorAndAllWarnings(DmmNativeMethods.ReadMultiPoint(this.HandleValue, maximumTime, arraySize, readingArray, out actualNumberOfPoints));
            return actualNumberOfPoints;
        }

        internal Int16 ReadStatus(out int acquisitionBacklog)
        {
            Int16 readStatus;
            TestForErrorAndAllWarnings(DmmNativeMethods.ReadStatus(this.HandleValue, out acquisitionBacklog, out readStatus));
            return readStatus;
        }

        internal Int32 ReadWaveform(Int32 maximumTime, Int32 arraySize, double[] waveformArray)
        {
            Int32 actualNumberOfPoints;
            unsafe
            {
                // Same pinning as FetchWaveform, so the array cannot move while the native read
                // writes into it.
                fixed (double* waveformArrayArrayPtr = waveformArray)
                {
                    TestForErrorAndAllWarnings(DmmNativeMethods.ReadWaveform(this.HandleValue, maximumTime, arraySize, waveformArrayArrayPtr, out actualNumberOfPoints));
                }
            }

            return actualNumberOfPoints;
        }
        
         internal Int32 ReadWaveform(Int32 maximumTime, Int32 arraySize, System.ArraySegment<double> waveformArraySegment)
        {
            Int32 actualNumberOfPoints;
            unsafe
            {
                fixed (double* waveformArrayPointLocation = waveformArraySegment.Array)
                {
                    // Same offset arithmetic as the ArraySegment overload of FetchWaveform:
                    // writing starts at Array[Offset].
                    double* waveformArrayPtr = waveformArrayPointLocation + waveformArraySegment.Offset;
                    TestForErrorAndAllWarnings(DmmNativeMethods.ReadWaveform(this.HandleValue, maximumTime, arraySize, waveformArrayPtr, out actualNumberOfPoints));
                }
            }

            return actualNumberOfPoints;
        }

        internal void RequestPrivilege(NationalInstruments.ModularInstruments.SelbeDor.Restricted.PrivilegeLevel privilegeLevel)
        {
            // The privilege level enum is passed as its int value.
            TestForErrorAndAllWarnings(DmmNativeMethods.RequestPrivilege(this.HandleValue, (int)privilegeLevel));
        }

        internal void Reset()
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.Reset(this.HandleValue));
        }

        internal void ResetInterchangeCheck()
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.ResetInterchangeCheck(this.HandleValue));
        }
    
        internal void ResetWithDefaults()
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.ResetWithDefaults(this.HandleValue));
        }

        internal void RestoreLastExtCalConstants()
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.RestoreLastExtCalConstants(this.HandleValue));
        }

        internal void RevisionQuery(out string instrumentDriverRevision, out string firmwareRevision)
        {
            // Both builders get the fixed RevisionQueryBufferSize capacity, and the native call
            // receives no length argument for either.
            StringBuilder instrumentDriverRevisionSB = new StringBuilder(RevisionQueryBufferSize);
            StringBuilder firmwareRevisionSB = new StringBuilder(RevisionQueryBufferSize);
            TestForErrorAndAllWarnings(DmmNativeMethods.RevisionQuery(this.HandleValue, instrumentDriverRevisionSB, firmwareRevisionSB));

            instrumentDriverRevision = instrumentDriverRevisionSB.ToString();
            firmwareRevision = firmwareRevisionSB.ToString();
        }

        internal void SelfTest(out Int16 selfTestResult, out string selfTestMessage)
        {
            // Fixed SelfTestBufferSize capacity; no length is passed to the native SelfTest call.
            StringBuilder selfTestMessageSB = new StringBuilder(SelfTestBufferSize);
            TestForErrorAndAllWarnings(DmmNativeMethods.SelfTest(this.HandleValue, out selfTestResult, selfTestMessageSB));
            selfTestMessage = selfTestMessageSB.ToString();
        }

        internal void SelfCal()
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.SelfCal(this.HandleValue));
        }

        internal void SendSoftwareTrigger()
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.SendSoftwareTrigger(this.HandleValue));
        }

        #region Attribute Methods

        internal void SetAttributeViBoolean(string channelName, DmmPropertyId attributeID, bool attributeValue)
        {
            // true becomes 1 and false becomes 0 for the native boolean.
            TestForErrorAndAllWarnings(DmmNativeMethods.SetAttributeViBoolean(this.HandleValue, channelName, attributeID, (attributeValue == true) ? (UInt16)1 : (UInt16)0));
        }

        internal void SetAttributeViInt32(string channelName, DmmPropertyId attributeID, Int32 attributeValue)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.SetAttributeViInt32(this.HandleValue, channelName, attributeID, attributeValue));
        }

        internal void SetAttributeViReal64(string channelName, DmmPropertyId attributeID, double attributeValue)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.SetAttributeViReal64(this.HandleValue, channelName, attributeID, attributeValue));
        }

        internal void SetAttributeViString(string channelName, DmmPropertyId attributeID, string attributeValue)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.SetAttributeViString(this.HandleValue, channelName, attributeID, attributeValue));
        }

        #endregion

        internal void SetCalPassword(string oldPassword, string newPassword)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.SetCalPassword(this.HandleValue, oldPassword, newPassword));
        }

        internal void SetCalUserDefinedInfo(string info)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.SetCalUserDefinedInfo(this.HandleValue, info));
        }

        #region Special Methods

        internal void SetAttributeViSession(string channelName, DmmPropertyId attributeID, UInt32 handle)
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.SetAttributeViSession(this.HandleValue, channelName, attributeID, handle));
        }

        internal void InvalidateAllAttributes()
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.InvalidateAllAttributes(this.HandleValue));
        }

        #endregion

        #region Errors and Warnings

        internal void ClearError()
        {
            TestForErrorAndAllWarnings(DmmNativeMethods.ClearError(this.HandleValue));
        }

        internal void GetError(out int errorCode, out string errorDescription)
        {
            StringBuilder errorDescriptionSB = null;
            // These defaults mean that an empty error queue or a failed size query yields code 0
            // and an empty description.
            errorCode = 0;
            errorDescription = string.Empty;

            int bufferSize = GetErrorBufferSize();
            if (bufferSize > 0)
            {
                errorDescriptionSB = new StringBuilder(bufferSize);
                // The description is copied only when the native call returns 0; otherwise it
                // stays empty.
                if (DmmNativeMethods.GetError(this.HandleValue, out errorCode, bufferSize, errorDescriptionSB) == 0)
                {
                    errorDescription = errorDescriptionSB.ToString();
                }
            }
        }

        internal string GetErrorDescription(Int32 errorCode)
        {
            Int32 bufferSize;
            // The session's own error query is tried only while the handle exists, is open and is
            // valid. A description from it is returned when the native call returns 0.
            if (this.Handle != null && !this.Handle.IsClosed && !this.Handle.IsInvalid)
            {
                bufferSize = this.GetErrorBufferSize();
                if (bufferSize > 0)
                {
                    StringBuilder errorDescriptionSB = new StringBuilder(bufferSize);
                    if (DmmNativeMethods.GetError(this.HandleValue, out errorCode, bufferSize, errorDescriptionSB) == 0)
                    {
                        return errorDescriptionSB.ToString();
                    }
                }
            }

            // Fallback lookup with handle 0, so it does not depend on an open session. It makes a
            // size query with a null buffer, then a fill call whose status is ignored; a size of
            // zero or less gives an empty string.
            bufferSize = DmmNativeMethods.GetErrorMessage(0u, errorCode, 0, null);
            if (bufferSize > 0)
            {
                StringBuilder errorDescriptionSB = new StringBuilder(bufferSize);
                DmmNativeMethods.GetErrorMessage(0u, errorCode, bufferSize, errorDescriptionSB);

                return errorDescriptionSB.ToString();
            }

            return string.Empty;
        }

        internal void TestForErrorAndAllWarnings(Int32 status)
        {
            // Errors throw here before any event polling, so polling only follows calls that did
            // not fail.
            TestForErrorAndGeneralWarning(status);

            // Check for interchange warnings. Warnings are just cached especially in polling situations.
            if (this.Session != null && this.Session.DriverOperation != null && InterchangeCheckPropertyEnabled && this.Session.DriverOperation.IsInterchangeCheckEventRegistered)
            {
                // Runs only when all four checks pass: the session exists, it has a
                // DriverOperation, the cached InterchangeCheck flag is set and an interchange
                // handler is registered.
                Session.DriverOperation.CheckInterchangeCheckWarningEvent();
            }

            // Check for coercion warnings. Warnings are just cached especially in polling situtations.
            if (this.Session != null && this.Session.DriverOperation != null && RecordCoercionsPropertyEnabled && this.Session.DriverOperation.IsCoercionEventRegistered)
            {
                // Same four-part guard as above, using the cached RecordCoercions flag and the
                // coercion handler registration.
                Session.DriverOperation.CheckCoercionEvent();
            }
        }

        internal void TestForErrorAndGeneralWarning(Int32 status)
        {
            // Zero means success and does nothing, a negative value is an error, and a positive
            // value is a warning.
            if (status < 0)
            {
                // If error, raise exception
                CheckErrorStatus(this.HandleValue, status);
            }
            else if (status > 0) // Status > 0 for a warning
            {
                // Check only for general warnings not interchange check or coercion
                if (this.Session != null && this.Session.DriverOperation != null)
                {
                    // Warnings are raised only when a Session with a DriverOperation exists;
                    // otherwise a positive status is ignored.
                    RaiseWarnings(status);
                }
            }
        }

        internal void RaiseWarnings(Int32 status)
        {
            // The description is looked up for every positive status, even when the switch below
            // has no matching case.
            string warningString = this.GetErrorDescription(status);
            // For example, description D with status 1073356801 gives D, a newline, then "Warning
            // code: 1073356801", which the switch raises as OverRange.
            string eventInfo = string.Format("{0}{1}{2}: {3}", warningString, Environment.NewLine, "Warning code", status);
            // Listed positive codes map to driver-specific DmmWarnings or standard
            // IviDriverWarnings values, and any code without a case raises nothing.
            switch (status)
            {
                case 1073364993:
                    Session.DriverOperation.RaiseWarningEvent(DmmWarnings.Simulating, eventInfo); break;
                case 1073365504:
                    Session.DriverOperation.RaiseWarningEvent(DmmWarnings.ExternalCalibrationSelfCalibrationNeeded, eventInfo); break;
                case 1073365505:
                    Session.DriverOperation.RaiseWarningEvent(DmmWarnings.ExternalCalibrationBufferTruncated, eventInfo); break;
                case 1073368960:
                    Session.DriverOperation.RaiseWarningEvent(DmmWarnings.UnderRange, eventInfo); break;
                case 1073348709:
                    Session.DriverOperation.RaiseWarningEvent(Ivi.Driver.IviDriverWarnings.IdQueryNotSupported, eventInfo); break;
                case 1073348711:
                    Session.DriverOperation.RaiseWarningEvent(Ivi.Driver.IviDriverWarnings.SelfTestNotSupported, eventInfo); break;
                case 1073348712:
                    Session.DriverOperation.RaiseWarningEvent(Ivi.Driver.IviDriverWarnings.ErrorQueryNotSupported, eventInfo); break;
                case 1073348713:
                    Session.DriverOperation.RaiseWarningEvent(Ivi.Driver.IviDriverWarnings.RevisionQueryNotSupported, eventInfo); break;
                case 1073356801:
                    Session.DriverOperation.RaiseWarningEvent(DmmWarnings.OverRange, eventInfo); break;
                case 1073348710:
                    Session.DriverOperation.RaiseWarningEvent(DmmWarnings.ResetNotSupported, eventInfo); break;
                default:
                    break;
            }
        }

        #endregion

        //**************************************************************************
        // Other Private methods
        //**************************************************************************
        private static void CheckErrorStatus(UInt32 handle, int status)
        {
            // Zero and positive statuses return at once, so this method never reports warnings.
            if (status >= 0)
            {
                return;
            }

            int errorCode;
            string errorDescription;
            // Reads the error queued for this handle, whose code may differ from the status just
            // returned.
            GetError(handle, out errorCode, out errorDescription);

            Ivi.Driver.IviCDriverException exceptionFromStatus;
            // When the queued code differs, the description is rebuilt from status through
            // ErrorMessage and the code is replaced, so the exception always carries status. For
            // example, queued -5 with status -7 ends with code -7 and the text for -7.
            if (errorCode != status)
            {
                StringBuilder statusErrorDescriptionSB = new StringBuilder(ErrorMessageBufferSize);
                DmmNativeMethods.ErrorMessage(handle, status, statusErrorDescriptionSB);
                errorDescription = statusErrorDescriptionSB.ToString();
                errorCode = status;
            }
            // Built before the empty-description check; the specific exceptions below reuse its
            // Message and wrap it as their inner exception.
            exceptionFromStatus = (Ivi.Driver.IviCDriverException)DmmExceptionBuilder.IviCDriver(errorDescription, errorCode);

            // With no text available, a generic IviCDriver exception with a fixed message is
            // thrown instead of any mapped type.
            if (string.IsNullOrWhiteSpace(errorDescription))
            {
                throw DmmExceptionBuilder.IviCDriver("Unable to get error message for error code.", status);
            }

            // Every path through this switch throws: the listed codes pick a specific exception
            // builder, and any other negative status throws the generic exception built above.
            switch (status)
            {
                case -1074118656:
                case -1074118655:
                case -1074118654:
                case -1074118653:
                case -1074118652:
                case -1074118144:
                    throw DmmExceptionBuilder.InvalidArgument(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074134953:
                case -1074118651:
                case -1074117854:
                    throw DmmExceptionBuilder.OperationPending(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074135023:
                case -1074135022:
                case -1074134947:
                case -1074118649:
                case -1074118629:
                case -1074118624:
                case -1074118623:
                case -1074118141:
                case -1074117849:
                    throw DmmExceptionBuilder.OperationNotSupported(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074134944:
                case -1074118648:
                case -1074118641:
                case -1074118639:
                case -1074118636:
                case -1074118627:
                case -1074118625:
                case -1074118143:
                case -1074118142:
                case -1074118140:
                case -1074118138:
                case -1074118137:
                case -1074118136:
                case -1074117852:
                case -1074117848:
                case -1074117755:
                case -1074117753:
                case -1074117751:
                    throw DmmExceptionBuilder.IviDriverIOException(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074135021:
                case -1074118643:
                case -1074118638:
                case -1074118634:
                case -1074118630:
                case -1074118628:
                case -1074117851:
                    throw DmmExceptionBuilder.ValueNotSupported(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074135024:
                case -1074118642:
                case -1074118640:
                case -1074118632:
                case -1074118631:
                case -1074118621:
                case -1074118620:
                case -1074118135:
                case -1074117850:
                    throw DmmExceptionBuilder.OutOfRange(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074135039:
                case -1074118637:
                case -1074118633:
                case -1074117856:
                case -1074117756:
                    throw DmmExceptionBuilder.InstrumentStatus(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074134954:
                case -1074118635:
                case -1074118622:
                case -1074117752:
                    throw DmmExceptionBuilder.InsufficientMemory(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074135027:
                case -1074118626:
                case -1074118134:
                case -1074117847:
                case -1074117844:
                    // This group uses the shared base exception builder rather than
                    // DmmExceptionBuilder.
                    throw NationalInstruments.Restricted.ExceptionBuilderBase.InvalidOperation(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074126845:
                case -1074117846:
                    throw DmmExceptionBuilder.MaxTimeExceeded(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074117855:
                    throw DmmExceptionBuilder.IOTimeout(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074135040:
                    throw DmmExceptionBuilder.NonRecoverableFailure(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074135038:
                case -1074135037:
                case -1074135036:
                case -1074135029:
                case -1074135019:
                case -1074135005:
                    throw DmmExceptionBuilder.InvalidIO(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074135008:
                case -1074134939:
                    throw DmmExceptionBuilder.SelectorName(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074134972:
                    throw DmmExceptionBuilder.SelectorNameRequired(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074134967:
                    throw DmmExceptionBuilder.OptionMissing(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074134966:
                case -1074134964:
                    throw DmmExceptionBuilder.InvalidOptionValue(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074134965:
                    throw DmmExceptionBuilder.UnknownOption(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074134952:
                    throw DmmExceptionBuilder.ArgumentNull(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074134951:
                    throw DmmExceptionBuilder.UnexpectedResponse(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074134949:
                    throw DmmExceptionBuilder.FileNotFound(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074134948:
                    throw DmmExceptionBuilder.FileFormat(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074134946:
                    throw DmmExceptionBuilder.IdQueryFailed(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074134945:
                    throw DmmExceptionBuilder.DriverResetFailed(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074134942:
                    throw DmmExceptionBuilder.CannotChangeSimulationState(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074134941:
                    throw DmmExceptionBuilder.SelectorHierarchy(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074134940:
                    throw DmmExceptionBuilder.SelectorRange(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074134938:
                    throw DmmExceptionBuilder.SelectorFormat(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074134937:
                    throw DmmExceptionBuilder.UnknownPhysicalName(exceptionFromStatus.Message, exceptionFromStatus);
                case -1074130943:
                    throw DmmExceptionBuilder.TriggerNotSoftware(exceptionFromStatus.Message, exceptionFromStatus);
                default:
                    throw exceptionFromStatus;
            }
        }

        private static void GetError(UInt32 handle, out int errorCode, out string message)
        {
            message = string.Empty;

            // Same size-then-fill pattern. errorCode is taken from the native calls, and the
            // message stays empty when the size is zero or less.
            int bufferSize = DmmNativeMethods.GetError(handle, out errorCode, 0, null);
            if (bufferSize > 0)
            {
                StringBuilder messageSB = new StringBuilder(bufferSize);
                DmmNativeMethods.GetError(handle, out errorCode, bufferSize, messageSB);
                message = messageSB.ToString();
            }
        }

        private void Dispose(bool disposing)
        {
            // Guarded by _disposed so that repeat calls do nothing.
            if (!_disposed)
            {
                // The handle is released only on the explicit Dispose path; a false argument just
                // marks the object disposed.
                if (disposing && _handle != null)
                {
                    _handle.Dispose();
                }

                _disposed = true;
            }
        }

        private int GetErrorBufferSize()
        {
            int errorCode;
            // A size query with length 0 and a null buffer; the error code it returns is
            // discarded. Callers treat any result of zero or less as meaning there is no
            // description to read.
            int bufferSize = DmmNativeMethods.GetError(this.HandleValue, out errorCode, 0, null);
            return bufferSize;
        }
    }
}
