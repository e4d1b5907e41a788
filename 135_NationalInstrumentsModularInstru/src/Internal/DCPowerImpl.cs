/*
 * Wraps one native DC power driver session behind a single instrument handle. Each constructor
 * opens or adopts the handle, and nearly every member passes HandleValue and its arguments to one
 * DCPowerNativeMethods call, then hands the returned status to TestForErrorAndWarning. That check
 * throws an exception built by CreateException for a negative status and raises warning events for
 * a positive one. It then drains coercion and interchange records when the session has them
 * enabled and subscribed. Message text comes from GetError, which reads the last error, or from
 * the static ErrorMessage lookup by code, and Dispose releases the handle once.
 */
using Ivi.Driver;
using NationalInstruments.ModularInstruments.ZalvaRen.Restricted;
using System;
using System.Globalization;
using System.Text;

namespace NationalInstruments.ModularInstruments.ZalvaRen.Internal
{
    internal sealed partial class DCPowerImpl : DCPowerSubObject, IDisposable
    {
        /// <summary>
        /// Capacity in characters for the fixed-size text buffers: error descriptions, error
        /// messages, channel names and self-test messages. GetChannelName also passes it to the
        /// driver as the buffer length.
        /// </summary>
        private const int StringBufferSize = 256;
        /// <summary>
        /// Capacity for coercion and interchange records, passed to the driver as the buffer length
        /// together with a StringBuilder of the same capacity.
        /// </summary>
        private const int RecordBufferSize = 10240;
        /// <summary>
        /// Handle value passed by the static ErrorMessage lookup, which translates a code without
        /// belonging to any session.
        /// </summary>
        private const uint NullInstrumentHandleValue = 0;
        /// <summary>
        /// Set by the first Dispose call so that any later call does nothing.
        /// </summary>
        private bool _isDisposed;
        /// <summary>
        /// Assigned by every constructor before any status check runs, so HandleValue already works
        /// inside the error and warning paths.
        /// </summary>
        private DCPowerHandle _instrumentHandle;

        #region Internal Methods
        /// <summary>
        /// Queries the driver's error for this session into a 256-character buffer and returns its
        /// code and text together. The status returned by ErrorQuery itself is not examined, so
        /// this method raises neither an exception nor a warning event.
        /// </summary>
        internal DCPowerErrorQueryResult GetErrorQueryResult()
        {
            int errCode;
            StringBuilder description = new StringBuilder(StringBufferSize);
            DCPowerNativeMethods.ErrorQuery(HandleValue, out errCode, description);
            return new DCPowerErrorQueryResult(errCode, description.ToString());
        }

        /// <summary>
        /// Reads the last error through GetError and turns only a negative code into an exception.
        /// Zero and positive codes give null, and the caller decides whether to throw what is
        /// returned.
        /// </summary>
        internal Exception GetExceptionOrDefault()
        {
            // If there is an error accessing the 'last error' information the methods to do so will
            // report the error, however under no condition should an exception propagate from this
            // method. Thus, the protected level methods repeatedly attempted prior to calling the
            // real driver methods.
            int error;
            string errorMessage;
            GetError(HandleValue, out error, out errorMessage);

            // An exception is only created if the status parameter indicates an error occurred.
            if (error < 0)
            {
                return CreateException(error, errorMessage);
            }

            // Otherwise, return the default result, no exception.
            return null;
        }

        /// <summary>
        /// Works from the status the caller already holds instead of the last error. A negative
        /// status gets its text from the static ErrorMessage lookup and is passed to
        /// CreateException, so for example -1 yields the exception CreateException builds for -1.
        /// Zero or positive gives null.
        /// </summary>
        internal Exception GetExceptionOrDefault(int status)
        {
            // An exception is only created if the status parameter indicates an error occurred.
            if (status < 0)
            {
                // In case of an exception only, the last error information must also be retrieved.
                // If there is an error accessing this information the methods to do so will
                // report the error, however under no condition should an exception propagate from this
                // method. Thus, the protected level methods repeatedly attempted prior to calling the
                // real driver methods.
                var errorMessage = ErrorMessage(status);

                // Once everything is collected successfully, it is wrapped in the appropriate
                // exception for return from this method that will immediately be thrown.
                return CreateException(status, errorMessage);
            }

            // Otherwise, return the default result, no exception.
            return null;
        }

        /// <summary>
        /// Sorts the last error by sign. A negative code goes to CheckErrorStatus, which throws for
        /// it, so no warning is returned. Zero means nothing is pending and gives null. A positive
        /// code becomes a DCPowerWarning: for code 7 with text T, the message is T, a newline, the
        /// WarningCode resource label, a colon and 7.
        /// </summary>
        internal DCPowerWarning GetWarningOrDefault()
        {
            // If there is an error accessing the 'last error' information the methods to do so will
            // report the error, however under no condition should an exception propagate from this
            // method. Thus, the protected level methods repeatedly attempted prior to calling the
            // real driver methods.
            int warningCode;
            string warningMessage;
            GetError(HandleValue, out warningCode, out warningMessage);

            if (warningCode < 0)
            {
                CheckErrorStatus(HandleValue, warningCode);
            }
            else if (warningCode == 0)
            {
                return null;
            }

            // Once everything is collected successfully, it is wrapped in the warning object
            // with the appropriate message.
            var message = string.Format(CultureInfo.CurrentCulture, "{0}{1}{2}: {3}", warningMessage, Environment.NewLine, DCPowerResourceString.WarningCode, warningCode);
            return DCPowerWarning.CreateWarning(warningCode, message);
        }

        /// <summary>
        /// Status-driven counterpart of the parameterless overload. Zero and negative codes both
        /// give null, so this overload never throws for an error. The text for a positive code
        /// comes from the static ErrorMessage lookup rather than from the last error.
        /// </summary>
        internal DCPowerWarning GetWarningOrDefault(int warningCode)
        {
            if (warningCode <= 0)
            {
                return null;
            }

            // If the status parameter indicates a warning occurred, the last error information must be retrieved.
            // If there is an error accessing this information the methods to do so will
            // report the error, however under no condition should an exception propagate from this
            // method. Thus, the protected level methods repeatedly attempted prior to calling the
            // real driver methods.
            var warningMessage = ErrorMessage(warningCode);

            // Once everything is collected successfully, it is wrapped in the warning object
            // with the appropriate message.
            var message = string.Format(CultureInfo.CurrentCulture, "{0}{1}{2}: {3}", warningMessage, Environment.NewLine, DCPowerResourceString.WarningCode, warningCode);
            return DCPowerWarning.CreateWarning(warningCode, message);
        }

        /// <summary>
        /// The handle object itself, which Dispose releases through this property.
        /// </summary>
        internal DCPowerHandle InstrumentHandle
        {
            get
            {
                return _instrumentHandle;
            }
        }

        /// <summary>
        /// The handle as the 32-bit value that every native call in this class takes. It is read on
        /// each call rather than cached by the wrappers.
        /// </summary>
        internal uint HandleValue
        {
            get
            {
                return _instrumentHandle.ToUInt32();
            }
        }

        /// <summary>
        /// Opens a session limited to the given channels. The channel string goes both to the base
        /// class and to the native initialization.
        /// </summary>
        internal DCPowerImpl(ZalvaRen session, String resourceName, string channelString, Boolean resetDevice, string optionString)
            : base(session, channelString)
        {
            InitializeWithChannels(resourceName, channelString, resetDevice, optionString);
        }

        /// <summary>
        /// Opens a session through the plain native Init. The flags choose the identification query
        /// and the reset, and no option string is passed.
        /// </summary>
        internal DCPowerImpl(ZalvaRen session, String resourceName, bool idQuery, bool resetDevice)
            : base(session)
        {
            Init(resourceName, idQuery, resetDevice);
        }

        /// <summary>
        /// Same path as the Init constructor, but an option string is passed through to
        /// InitWithOptions.
        /// </summary>
        internal DCPowerImpl(ZalvaRen session, String resourceName, bool idQuery, bool resetDevice, string optionString)
            : base(session)
        {
            InitWithOptions(resourceName, idQuery, resetDevice, optionString);
        }

        /// <summary>
        /// Opens a session through InitializeSessionForServer, which also receives the additional
        /// option string.
        /// </summary>
        internal DCPowerImpl(ZalvaRen session, string resourceName, bool idQuery, bool resetDevice, string optionString, string additionalOptions)
            : base(session)
        {
            InitializeSessionForServer(resourceName, idQuery, resetDevice, optionString, additionalOptions);
        }

        /// <summary>
        /// Wraps a handle that was opened somewhere else. The handle is created as non-owning, then
        /// checked by reading the specific driver prefix. Any failure to read it, or any prefix
        /// other than the exact ordinal string "zalvaRen", is reported as an invalid instrument
        /// handle.
        /// </summary>
        internal DCPowerImpl(ZalvaRen session, IntPtr instrumentHandle) : base(session)
        {
            // The false argument is the ownership flag; the constructors that open a session pass
            // true instead.
            _instrumentHandle = DCPowerHandle.CreateFromCHandle(instrumentHandle, false);
            // Assigned up front because the language requires the variable to be definitely
            // assigned after the try block.
            string driverPrefix = string.Empty;

            try
            {
                // Reads the prefix with an empty channel string through the normal attribute path.
                // A failing status therefore already throws inside GetAttributeViString, and the
                // catch below receives it.
                driverPrefix = GetAttributeViString(string.Empty, DCPowerPropertyId.SpecificDriverPrefix);
            }
            catch (Exception innerException)
            {
                // The driver's exception is kept as the inner exception, so its code and message
                // stay reachable.
                throw DCPowerExceptionBuilder.InvalidInstrumentHandle(innerException);
            }

            // Ordinal comparison, so a difference in letter case alone also counts as a mismatch.
            if (!string.Equals("zalvaRen", driverPrefix, StringComparison.Ordinal))
            {
                throw DCPowerExceptionBuilder.InvalidInstrumentHandle();
            }
        }

        /// <summary>
        /// Calls the native channel-based initialization. The reset flag becomes 1 or 0 through
        /// Convert.ToUInt16, which is the form the native boolean parameters take throughout this
        /// class.
        /// </summary>
        private void InitializeWithChannels(String resourceName, string channelString, Boolean resetDevice, string optionString)
        {
            uint handle;
            int status = DCPowerNativeMethods.InitializeWithChannels(resourceName, channelString, Convert.ToUInt16(resetDevice), optionString, out handle);

            // Convert the handle we get back to IntPtr -- required for 64-bit support.
            // The actual conversion should be safe because the handle has to have size Int32.
            _instrumentHandle = new DCPowerHandle(new IntPtr(handle), true);

            // Checked only after the handle is stored, so CheckErrorStatus and the coercion and
            // interchange checks already see this session's HandleValue. A negative status throws
            // out of the constructor from here.
            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// Same pattern as InitializeWithChannels: open natively, store the owning handle, then
        /// check the status.
        /// </summary>
        private void Init(String resourceName, bool idQuery, bool resetDevice)
        {
            uint handle;
            int status = DCPowerNativeMethods.Init(resourceName, Convert.ToUInt16(idQuery), Convert.ToUInt16(resetDevice), out handle);

            // Convert the handle we get back to IntPtr -- required for 64-bit support.
            // The actual conversion should be safe because the handle has to have size Int32.
            _instrumentHandle = new DCPowerHandle(new IntPtr(handle), true);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// Same pattern as Init, with the option string added to the native call.
        /// </summary>
        private void InitWithOptions(String resourceName, bool idQuery, bool resetDevice, string optionString)
        {
            uint handle;
            int status = DCPowerNativeMethods.InitWithOptions(resourceName, Convert.ToUInt16(idQuery), Convert.ToUInt16(resetDevice), optionString, out handle);

            // Convert the handle we get back to IntPtr -- required for 64-bit support.
            // The actual conversion should be safe because the handle has to have size Int32.
            _instrumentHandle = new DCPowerHandle(new IntPtr(handle), true);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// Same pattern as the other openers; both option strings are passed unchanged.
        /// </summary>
        private void InitializeSessionForServer(String resourceName, bool idQuery, bool resetDevice, string optionString, string additionalOptions)
        {
            uint handle;
            int status = DCPowerNativeMethods.InitializeSessionForServer(resourceName, Convert.ToUInt16(idQuery), Convert.ToUInt16(resetDevice), optionString, additionalOptions, out handle);

            // Convert the handle we get back to IntPtr -- required for 64-bit support.
            // The actual conversion should be safe because the handle has to have size Int32.
            _instrumentHandle = new DCPowerHandle(new IntPtr(handle), true);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// Like every one-call wrapper that follows, this passes HandleValue to the native
        /// function. Depending on the sign of the returned status, TestForErrorAndWarning then
        /// throws or raises warning events.
        /// </summary>
        internal void Abort()
        {
            int status = DCPowerNativeMethods.Abort(HandleValue);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// Takes only the handle. A positive status from this call is still raised as a warning
        /// event, exactly as for the other calls.
        /// </summary>
        internal void InvalidateAllAttributes()
        {
            int status = DCPowerNativeMethods.InvalidateAllAttributes(HandleValue);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// Even this call goes through the full check, so it can itself raise warning events and
        /// drain pending records.
        /// </summary>
        internal void ClearError()
        {
            int status = DCPowerNativeMethods.ClearError(HandleValue);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// The five software-edge configurations differ only in which native function they call.
        /// None takes parameters beyond the handle.
        /// </summary>
        internal void ConfigureSoftwareEdgeStartTrigger()
        {
            int status = DCPowerNativeMethods.ConfigureSoftwareEdgeStartTrigger(HandleValue);

            TestForErrorAndWarning(status);
        }

        internal void ConfigureSoftwareEdgeSequenceAdvanceTrigger()
        {
            int status = DCPowerNativeMethods.ConfigureSoftwareEdgeSequenceAdvanceTrigger(HandleValue);

            TestForErrorAndWarning(status);
        }

        internal void ConfigureSoftwareEdgeMeasureTrigger()
        {
            int status = DCPowerNativeMethods.ConfigureSoftwareEdgeMeasureTrigger(HandleValue);

            TestForErrorAndWarning(status);
        }

        internal void ConfigureSoftwareEdgePulseTrigger()
        {
            int status = DCPowerNativeMethods.ConfigureSoftwareEdgePulseTrigger(HandleValue);

            TestForErrorAndWarning(status);
        }

        internal void ConfigureSoftwareEdgeSourceTrigger()
        {
            int status = DCPowerNativeMethods.ConfigureSoftwareEdgeSourceTrigger(HandleValue);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// The digital-edge configurations pass the input terminal text and the edge value
        /// unchanged. The edge is a plain int, so no enum check happens on this side.
        /// </summary>
        internal void ConfigureDigitalEdgeStartTrigger(string inputTerminal, int edge)
        {
            int status = DCPowerNativeMethods.ConfigureDigitalEdgeStartTrigger(HandleValue, inputTerminal, edge);

            TestForErrorAndWarning(status);
        }

        internal void ConfigureDigitalEdgeMeasureTrigger(string inputTerminal, int edge)
        {
            int status = DCPowerNativeMethods.ConfigureDigitalEdgeMeasureTrigger(HandleValue, inputTerminal, edge);

            TestForErrorAndWarning(status);
        }

        internal void ConfigureDigitalEdgePulseTrigger(string inputTerminal, int edge)
        {
            int status = DCPowerNativeMethods.ConfigureDigitalEdgePulseTrigger(HandleValue, inputTerminal, edge);

            TestForErrorAndWarning(status);
        }

        internal void ConfigureDigitalEdgeSourceTrigger(string inputTerminal, int edge)
        {
            int status = DCPowerNativeMethods.ConfigureDigitalEdgeSourceTrigger(HandleValue, inputTerminal, edge);

            TestForErrorAndWarning(status);
        }

        internal void ConfigureDigitalEdgeSequenceAdvanceTrigger(string inputTerminal, int edge)
        {
            int status = DCPowerNativeMethods.ConfigureDigitalEdgeSequenceAdvanceTrigger(HandleValue, inputTerminal, edge);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// attributeIDCount is passed as given, separately from attributeIDs, so keeping the count
        /// and the array consistent is up to the caller. setAsActiveSequence becomes 1 or 0.
        /// </summary>
        internal void CreateAdvancedSequence(string sequenceName, int attributeIDCount, int[] attributeIDs, Boolean setAsActiveSequence)
        {
            int status = DCPowerNativeMethods.CreateAdvancedSequence(HandleValue, sequenceName, attributeIDCount, attributeIDs, Convert.ToUInt16(setAsActiveSequence));

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// setAsActiveStep is sent as 1 or 0.
        /// </summary>
        internal void CreateAdvancedSequenceStep(Boolean setAsActiveStep)
        {
            int status = DCPowerNativeMethods.CreateAdvancedSequenceStep(HandleValue, Convert.ToUInt16(setAsActiveStep));

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// Unlike the parameterless step creation, this goes through the channel-aware native
        /// function and names its channels explicitly.
        /// </summary>
        internal void CreateAdvancedSequenceCommitStep(string channelString, Boolean setAsActiveStep)
        {
            int status = DCPowerNativeMethods.CreateAdvancedSequenceCommitStepWithChannels(HandleValue, channelString, Convert.ToUInt16(setAsActiveStep));

            TestForErrorAndWarning(status);
        }

        internal void DeleteAdvancedSequence(string sequenceName)
        {
            int status = DCPowerNativeMethods.DeleteAdvancedSequence(HandleValue, sequenceName);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// The four disable-trigger calls each take only the handle.
        /// </summary>
        internal void DisablePulseTrigger()
        {
            int status = DCPowerNativeMethods.DisablePulseTrigger(HandleValue);

            TestForErrorAndWarning(status);
        }

        internal void DisableStartTrigger()
        {
            int status = DCPowerNativeMethods.DisableStartTrigger(HandleValue);

            TestForErrorAndWarning(status);
        }

        internal void DisableSequenceAdvanceTrigger()
        {
            int status = DCPowerNativeMethods.DisableSequenceAdvanceTrigger(HandleValue);

            TestForErrorAndWarning(status);
        }

        internal void DisableSourceTrigger()
        {
            int status = DCPowerNativeMethods.DisableSourceTrigger(HandleValue);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// triggerId is an int passed through unchanged.
        /// </summary>
        internal void SendSoftwareEdgeTrigger(int triggerId)
        {
            int status = DCPowerNativeMethods.SendSoftwareEdgeTrigger(HandleValue, triggerId);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// Also called from TestForInterchangeCheckWarning after a record is read. Because it ends
        /// in TestForErrorAndWarning, that call re-enters the interchange check.
        /// </summary>
        internal void ClearInterchangeWarnings()
        {
            int status = DCPowerNativeMethods.ClearInterchangeWarnings(HandleValue);

            TestForErrorAndWarning(status);
        }

        internal void Commit()
        {
            int status = DCPowerNativeMethods.Commit(HandleValue);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// The units are an int passed straight to the native call together with the time.
        /// </summary>
        internal void ConfigureApertureTime(string channelString, double apertureTime, int apertureTimeUnits)
        {
            int status = DCPowerNativeMethods.ConfigureApertureTime(HandleValue, channelString, apertureTime, apertureTimeUnits);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// behavior is a plain int and limit a double; both go to the native call unchanged.
        /// </summary>
        internal void ConfigureCurrentLimit(string channelString, int behavior, double limit)
        {
            int status = DCPowerNativeMethods.ConfigureCurrentLimit(HandleValue, channelString, behavior, limit);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// The enabled flag is sent as 1 or 0, and the limit is passed whether or not the flag is
        /// set.
        /// </summary>
        internal void ConfigureOvp(string channelString, bool enabled, double limit)
        {
            int status = DCPowerNativeMethods.ConfigureOVP(HandleValue, channelString, Convert.ToUInt16(enabled), limit);

            TestForErrorAndWarning(status);
        }

        internal void ConfigureOutputRange(string channelString, int rangeType, double range)
        {
            int status = DCPowerNativeMethods.ConfigureOutputRange(HandleValue, channelString, rangeType, range);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// Instance lookup that uses this session's handle. It hands the native status back through
        /// the out parameter instead of checking it, so a failed lookup never throws from here. The
        /// static ErrorMessage used by the error paths passes the null handle value instead.
        /// </summary>
        internal string ErrorMessage(int errorCode, out int status)
        {
            StringBuilder errorMessage = new StringBuilder(StringBufferSize);
            status = DCPowerNativeMethods.ErrorMessage(HandleValue, errorCode, errorMessage);

            return errorMessage.ToString();
        }

        /// <summary>
        /// The signal source enum is cast to its int value for the native call.
        /// </summary>
        internal void ExportSignal(DCPowerSignalSource signalSource, string signalIdentifier, string outputTerminal)
        {
            int status = DCPowerNativeMethods.ExportSignal(HandleValue, (int)signalSource, signalIdentifier, outputTerminal);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// Checks with TestForGeneralErrorAndWarning rather than TestForErrorAndWarning because
        /// TestForCoercionWarning calls this method. The full check would call
        /// TestForCoercionWarning again from inside itself.
        /// </summary>
        internal string GetNextCoercionRecord()
        {
            StringBuilder nextCoercionRecord = new StringBuilder(RecordBufferSize);
            int status = DCPowerNativeMethods.GetNextCoercionRecord(HandleValue, RecordBufferSize, nextCoercionRecord);

            TestForGeneralErrorAndWarning(status);
            return nextCoercionRecord.ToString();
        }

        /// <summary>
        /// Uses the general check for the same reason as GetNextCoercionRecord:
        /// TestForInterchangeCheckWarning calls it, and the full check would re-enter that method.
        /// </summary>
        internal string GetNextInterchangeWarning()
        {
            StringBuilder nextInterchangeWarning = new StringBuilder(RecordBufferSize);
            int status = DCPowerNativeMethods.GetNextInterchangeWarning(HandleValue, RecordBufferSize, nextInterchangeWarning);

            TestForGeneralErrorAndWarning(status);
            return nextInterchangeWarning.ToString();
        }

        /// <summary>
        /// Takes only the handle, with the same full status check as the other calls.
        /// </summary>
        internal void Disable()
        {
            int status = DCPowerNativeMethods.Disable(HandleValue);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// The native boolean comes back as a ushort, and any nonzero value becomes true.
        /// </summary>
        internal bool GetAttributeViBoolean(string channelString, DCPowerPropertyId attributeID)
        {
            ushort attributeValue;
            int status = DCPowerNativeMethods.GetAttributeViBoolean(HandleValue, channelString, attributeID, out attributeValue);

            TestForErrorAndWarning(status);
            return Convert.ToBoolean(attributeValue);
        }

        internal int GetAttributeViInt32(string channelString, DCPowerPropertyId attributeID)
        {
            int attributeValue;
            int status = DCPowerNativeMethods.GetAttributeViInt32(HandleValue, channelString, attributeID, out attributeValue);

            TestForErrorAndWarning(status);
            return attributeValue;
        }

        internal void ImportAttributeConfigurationFile(string filePath)
        {
            int status = DCPowerNativeMethods.ImportAttributeConfigurationFile(HandleValue, filePath);

            TestForErrorAndWarning(status);
        }

        internal void ExportAttributeConfigurationFile(string filePath)
        {
            int status = DCPowerNativeMethods.ExportAttributeConfigurationFile(HandleValue, filePath);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// The byte count sent is configuration.Length, so a null array throws
        /// NullReferenceException before any native call.
        /// </summary>
        internal void ImportAttributeConfigurationBuffer(byte[] configuration)
        {
            int status = DCPowerNativeMethods.ImportAttributeConfigurationBuffer(HandleValue, configuration.Length, configuration);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// Two-call size protocol. The first call, with length 0 and no buffer, returns the needed
        /// size, and the second call fills an array of exactly that size.
        /// </summary>
        internal byte[] ExportAttributeConfigurationBuffer()
        {
            byte[] attributeConfiguration = null;
            int size = DCPowerNativeMethods.ExportAttributeConfigurationBuffer(HandleValue, 0, attributeConfiguration);

            // A negative size is a status code rather than a length. The check throws for it, so
            // the allocation below never receives a negative size.
            if (size < 0)
            {
                TestForErrorAndWarning(size);
            }

            // For example, a reported size of 300 allocates 300 bytes, and that same length is
            // passed back to the driver.
            attributeConfiguration = new byte[size];

            int status = DCPowerNativeMethods.ExportAttributeConfigurationBuffer(HandleValue, attributeConfiguration.Length, attributeConfiguration);

            TestForErrorAndWarning(status);
            return attributeConfiguration;
        }

        /// <summary>
        /// SaveAttributes and RestoreAttributes each take only the handle.
        /// </summary>
        internal void SaveAttributes()
        {
            int status = DCPowerNativeMethods.SaveAttributes(HandleValue);

            TestForErrorAndWarning(status);
        }

        internal void RestoreAttributes()
        {
            int status = DCPowerNativeMethods.RestoreAttributes(HandleValue);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// The ushort answer becomes true when nonzero.
        /// </summary>
        internal bool CheckWhetherAttributeWasSetByUser(string channelString, DCPowerPropertyId attributeId)
        {
            ushort isSet;
            int status = DCPowerNativeMethods.AttributeWasSetByUser(HandleValue, channelString, attributeId, out isSet);

            TestForErrorAndWarning(status);
            return Convert.ToBoolean(isSet);
        }

        internal long GetAttributeViInt64(string channelString, DCPowerPropertyId attributeID)
        {
            long attributeValue;
            int status = DCPowerNativeMethods.GetAttributeViInt64(HandleValue, channelString, attributeID, out attributeValue);

            TestForErrorAndWarning(status);
            return attributeValue;
        }

        internal double GetAttributeViReal64(string channelString, DCPowerPropertyId attributeID)
        {
            double attributeValue;
            int status = DCPowerNativeMethods.GetAttributeViReal64(HandleValue, channelString, attributeID, out attributeValue);

            TestForErrorAndWarning(status);
            return attributeValue;
        }

        /// <summary>
        /// Returns the raw 32-bit session value that the attribute holds, not a wrapped handle.
        /// </summary>
        internal uint GetAttributeViSession(string channelString, DCPowerPropertyId attributeID)
        {
            uint attributeValue;
            int status = DCPowerNativeMethods.GetAttributeViSession(HandleValue, channelString, attributeID, out attributeValue);

            TestForErrorAndWarning(status);
            return attributeValue;
        }

        /// <summary>
        /// Same two-call size protocol as ExportAttributeConfigurationBuffer. A length of 0 with a
        /// null buffer asks for the size, then a StringBuilder of that capacity receives the text.
        /// </summary>
        internal string GetAttributeViString(string channelString, DCPowerPropertyId attributeID)
        {
            string attributeValue;

            // Queries how long the value is
            int size = DCPowerNativeMethods.GetAttributeViString(HandleValue, channelString, attributeID, 0, null);

            // A negative size is an error status, and the check throws for it.
            if (size < 0)
            {
                TestForErrorAndWarning(size);
                attributeValue = String.Empty;
            }
            else
            {
                // For example, a reported size of 12 gives a 12-character buffer, and 12 is passed
                // as its length.
                StringBuilder attributeValueBuffer = new StringBuilder(size);
                int status = DCPowerNativeMethods.GetAttributeViString(HandleValue, channelString, attributeID, size, attributeValueBuffer);

                TestForErrorAndWarning(status);
                attributeValue = attributeValueBuffer.ToString();
            }

            return attributeValue;
        }

        /// <summary>
        /// Queries the maximum size first and reads the info only when that size is positive. Zero
        /// or a negative size gives an empty string without the second native call. The read call
        /// passes no length, so the capacity set here is the only size involved.
        /// </summary>
        internal string GetCalUserDefinedInfo()
        {
            int maxSize;
            int status = DCPowerNativeMethods.GetCalUserDefinedInfoMaxSize(HandleValue, out maxSize);

            TestForErrorAndWarning(status);

            if (maxSize > 0)
            {
                StringBuilder info = new StringBuilder(maxSize);
                status = DCPowerNativeMethods.GetCalUserDefinedInfo(HandleValue, info);

                TestForErrorAndWarning(status);
                return info.ToString();
            }
            else
            {
                return string.Empty;
            }
        }
        
        /// <summary>
        /// Same query as the first step of GetCalUserDefinedInfo; the size is returned as reported.
        /// </summary>
        internal int GetCalUserDefinedInfoMaxSize()
        {
            int maxSize;
            int status = DCPowerNativeMethods.GetCalUserDefinedInfoMaxSize(HandleValue, out maxSize);

            TestForErrorAndWarning(status);
            return maxSize;
        }

        /// <summary>
        /// The fixed 256-character buffer and its length go to the driver together, and index is
        /// passed as given.
        /// </summary>
        internal string GetChannelName(int index)
        {
            StringBuilder channelName = new StringBuilder(StringBufferSize);
            int status = DCPowerNativeMethods.GetChannelName(HandleValue, index, StringBufferSize, channelName);

            TestForErrorAndWarning(status);
            return channelName.ToString();
        }

        /// <summary>
        /// Seconds are always 0 because only year through minute come back. Components outside
        /// DateTime's ranges make the constructor throw ArgumentOutOfRangeException.
        /// </summary>
        internal DateTime GetExtCalLastDateAndTime()
        {
            int year, month, day, hour, minute;
            int status = DCPowerNativeMethods.GetExtCalLastDateAndTime(HandleValue, out year, out month, out day, out hour, out minute);

            TestForErrorAndWarning(status);
            return new DateTime(year, month, day, hour, minute, 0);
        }

        /// <summary>
        /// The date is assembled the same way as for the external calibration.
        /// </summary>
        internal DateTime GetSelfCalLastDateAndTime()
        {
            int year, month, day, hour, minute;
            int status = DCPowerNativeMethods.GetSelfCalLastDateAndTime(HandleValue, out year, out month, out day, out hour, out minute);

            TestForErrorAndWarning(status);
            return new DateTime(year, month, day, hour, minute, 0);
        }

        /// <summary>
        /// The temperature is returned exactly as the driver reports it.
        /// </summary>
        internal double GetExtCalLastTemp()
        {
            double temp;
            int status = DCPowerNativeMethods.GetExtCalLastTemp(HandleValue, out temp);

            TestForErrorAndWarning(status);
            return temp;
        }

        internal double GetSelfCalLastTemp()
        {
            double temp;
            int status = DCPowerNativeMethods.GetSelfCalLastTemp(HandleValue, out temp);

            TestForErrorAndWarning(status);
            return temp;
        }

        /// <summary>
        /// The value arrives in the out variable named months and is returned unchanged.
        /// </summary>
        internal int GetExtCalRecommendedInterval()
        {
            int months;
            int status = DCPowerNativeMethods.GetExtCalRecommendedInterval(HandleValue, out months);

            TestForErrorAndWarning(status);
            return months;
        }

        internal void Initiate()
        {
            int status = DCPowerNativeMethods.Initiate(HandleValue);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// Rejects a negative count before allocating, then sizes every buffer to the requested
        /// count. The driver reports how many points it actually returned. Compliance flags are
        /// converted over the full buffer, and then all three arrays are cut to the fetched count,
        /// so asking for 5 and getting 3 yields arrays of length 3.
        /// </summary>
        internal DCPowerFetchResult FetchMultiple(string channelString, double timeOut, int pointsToFetch)
        {
            DCPowerParameterCheck.ValidateIsPositiveOrZero<int>(pointsToFetch, "pointsToFetch");

            int pointsFetched;
            double[] voltages = new double[pointsToFetch];
            double[] currents = new double[pointsToFetch];
            bool[] inCompliances = new bool[pointsToFetch];
            ushort[] inCompliancesBuf = new ushort[pointsToFetch];
            int status = DCPowerNativeMethods.FetchMultiple(HandleValue, channelString, timeOut, pointsToFetch, voltages, currents, inCompliancesBuf, out pointsFetched);

            TestForErrorAndWarning(status);
            // Runs over the requested length, so slots past pointsFetched are also converted and
            // then dropped by the resize below.
            for (int i = 0; i < inCompliancesBuf.Length; i++)
            {
                inCompliances[i] = Convert.ToBoolean(inCompliancesBuf[i]);
            }

            // When every requested point arrived, the arrays are returned as allocated.
            if (pointsFetched != pointsToFetch)
            {
                Array.Resize<double>(ref voltages, pointsFetched);
                Array.Resize<double>(ref currents, pointsFetched);
                Array.Resize<bool>(ref inCompliances, pointsFetched);
            }

            return new DCPowerFetchResult(voltages, currents, inCompliances);
        }

        /// <summary>
        /// measurementType is an int passed unchanged, and one value comes back for the given
        /// channels.
        /// </summary>
        internal double Measure(string channelString, int measurementType)
        {
            double measurement;
            int status = DCPowerNativeMethods.Measure(HandleValue, channelString, measurementType, out measurement);

            TestForErrorAndWarning(status);
            return measurement;
        }

        /// <summary>
        /// Gives the number of channels the string names. The multi-channel measurement calls use
        /// it to size their arrays.
        /// </summary>
        internal uint ParseChannelCount(string channelString)
        {
            uint channelCount;
            // we must not pass null, so if we were passed null, pass string empty... the next call will report the error
            int status =  DCPowerNativeMethods.ParseChannelCount(HandleValue, channelString ?? String.Empty, out channelCount);

            TestForErrorAndWarning(status);
            return channelCount;
        }

        /// <summary>
        /// Sizes the voltage and current arrays from ParseChannelCount, so a string naming 4
        /// channels gives two arrays of 4 for the native call to fill.
        /// </summary>
        internal DCPowerMeasureResult MeasureMultiple(string channelString)
        {
            uint channelCount = this.ParseChannelCount(channelString);

            double[] voltageMeasurements = new double[(int)channelCount];
            double[] currentMeasurements = new double[(int)channelCount];

            int status = DCPowerNativeMethods.MeasureMultiple(HandleValue, channelString, voltageMeasurements, currentMeasurements);

            TestForErrorAndWarning(status);
            return new DCPowerMeasureResult(voltageMeasurements, currentMeasurements);
        }

        /// <summary>
        /// Same sizing as MeasureMultiple, plus a ushort compliance buffer that is converted to
        /// bool afterwards. retrieveFromCache is sent as 1 or 0.
        /// </summary>
        internal DCPowerMeasureWithComplianceResult MeasureMultipleWithCompliance(string channelString, bool retrieveFromCache)
        {
            uint channelCount = this.ParseChannelCount(channelString);

            double[] voltageMeasurements = new double[(int)channelCount];
            double[] currentMeasurements = new double[(int)channelCount];
            ushort[] inComplianceBuf = new ushort[(int)channelCount];

            // A null channel string is sent as empty here, the same way ParseChannelCount treats
            // it.
            int status = NationalInstruments.ModularInstruments.ZalvaRen.Internal.DCPowerNativeMethods.MeasureMultipleWithCompliance(HandleValue, channelString ?? String.Empty, voltageMeasurements, currentMeasurements, inComplianceBuf, Convert.ToUInt16(retrieveFromCache));

            TestForErrorAndWarning(status);

            bool[] inCompliance = new bool[(int)channelCount];
            for(int i = 0; i < inComplianceBuf.Length; i++)
            {
                inCompliance[i] = Convert.ToBoolean(inComplianceBuf[i]);
            }

            return new DCPowerMeasureWithComplianceResult(voltageMeasurements, currentMeasurements, inCompliance);
        }

        /// <summary>
        /// Allocates five per-channel arrays from the parsed count and passes IntPtr.Zero for the
        /// last native parameter. Array.ConvertAll then turns each nonzero compliance value into
        /// true.
        /// </summary>
        internal DCPowerCachedMeasurementResult GetLastRetrievedMeasurement(string channelString)
        {
            uint channelCount = this.ParseChannelCount(channelString);

            double[] voltageMeasurements = new double[(int)channelCount];
            double[] currentMeasurements = new double[(int)channelCount];
            ushort[] inCompliances = new ushort[(int)channelCount];
            UInt64[] accumulatedMeasurementAvailableAt = new UInt64[(int)channelCount];
            int[] rangeTableSelectorIndex = new int[(int)channelCount];

            int status = DCPowerNativeMethods.GetLastRetrievedMeasurement(HandleValue, channelString ?? String.Empty, voltageMeasurements, currentMeasurements, inCompliances, accumulatedMeasurementAvailableAt, rangeTableSelectorIndex, IntPtr.Zero);
            TestForErrorAndWarning(status);

            bool[] inCompliance = Array.ConvertAll(inCompliances, (item) => { return Convert.ToBoolean(item); });
            return new DCPowerCachedMeasurementResult(voltageMeasurements, currentMeasurements, inCompliance, accumulatedMeasurementAvailableAt, rangeTableSelectorIndex);
        }

        /// <summary>
        /// Reads one set of live values for the channel string, sending null as empty and
        /// IntPtr.Zero for the last native parameter.
        /// </summary>
        internal DCPowerLiveMeasurementResult GetLiveMeasurements(string channelString)
        {
            double outputVoltage, outputCurrent;
            ushort inCompliance;
            double timeStamp;

            int status = DCPowerNativeMethods.GetLiveMeasurements(HandleValue, channelString ?? String.Empty, out outputVoltage, out outputCurrent, out inCompliance, out timeStamp, IntPtr.Zero);
            TestForErrorAndWarning(status);

            bool inComplianceBool = Convert.ToBoolean(inCompliance);
            return new DCPowerLiveMeasurementResult(outputVoltage, outputCurrent, inComplianceBool, timeStamp);
        }

        internal bool QueryInCompliance(string channelString)
        {
            ushort inCompliance;
            int status = DCPowerNativeMethods.QueryInCompliance(HandleValue, channelString, out inCompliance);

            TestForErrorAndWarning(status);
            return Convert.ToBoolean(inCompliance);
        }

        /// <summary>
        /// Each of the three limit queries takes one quantity and returns the other for the given
        /// channels, passing its input unchanged.
        /// </summary>
        internal double QueryMaxCurrentLimit(string channelString, double voltageLevel)
        {
            double currentLimit;
            int status = DCPowerNativeMethods.QueryMaxCurrentLimit(HandleValue, channelString, voltageLevel, out currentLimit);

            TestForErrorAndWarning(status);
            return currentLimit;
        }

        internal double QueryMaxVoltageLevel(string channelString, double currentLimit)
        {
            double voltageLevel;
            int status = DCPowerNativeMethods.QueryMaxVoltageLevel(HandleValue, channelString, currentLimit, out voltageLevel);

            TestForErrorAndWarning(status);
            return voltageLevel;
        }

        internal double QueryMinCurrentLimit(string channelString, double voltageLevel)
        {
            double currentLimit;
            int status = DCPowerNativeMethods.QueryMinCurrentLimit(HandleValue, channelString, voltageLevel, out currentLimit);

            TestForErrorAndWarning(status);
            return currentLimit;
        }

        /// <summary>
        /// outputState is the state being asked about, and the ushort answer becomes true when
        /// nonzero.
        /// </summary>
        internal bool QueryOutputState(string channelString, int outputState)
        {
            ushort done;
            int status = DCPowerNativeMethods.QueryOutputState(HandleValue, channelString, outputState, out done);

            TestForErrorAndWarning(status);
            return Convert.ToBoolean(done);
        }

        internal double ReadCurrentTemperature()
        {
            double temperature;
            int status = DCPowerNativeMethods.ReadCurrentTemperature(HandleValue, out temperature);

            TestForErrorAndWarning(status);
            return temperature;
        }

        /// <summary>
        /// Reset, ResetDevice, ResetInterchangeCheck and ResetWithDefaults each call one native
        /// function with just the handle.
        /// </summary>
        internal void Reset()
        {
            int status = DCPowerNativeMethods.Reset(HandleValue);

            TestForErrorAndWarning(status);
        }

        internal void ResetDevice()
        {
            int status = DCPowerNativeMethods.ResetDevice(HandleValue);

            TestForErrorAndWarning(status);
        }

        internal void ResetInterchangeCheck()
        {
            int status = DCPowerNativeMethods.ResetInterchangeCheck(HandleValue);

            TestForErrorAndWarning(status);
        }

        internal void ResetWithDefaults()
        {
            int status = DCPowerNativeMethods.ResetWithDefaults(HandleValue);

            TestForErrorAndWarning(status);
        }

        internal void ResetOutputProtection(string channelString)
        {
            int status = DCPowerNativeMethods.ResetOutputProtection(HandleValue, channelString);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// The test result code and the message from the 256-character buffer are returned only
        /// after the status check, so a failing status throws instead of returning them.
        /// </summary>
        internal DCPowerSelfTestResult SelfTest()
        {
            StringBuilder resultMessage = new StringBuilder(StringBufferSize);
            short testResult;
            int status = DCPowerNativeMethods.SelfTest(HandleValue, out testResult, resultMessage);

            TestForErrorAndWarning(status);
            return new DCPowerSelfTestResult(testResult, resultMessage.ToString());
        }

        internal void SelfCalibrate(string channelString)
        {
            int status = DCPowerNativeMethods.CalSelfCalibrate(HandleValue, channelString);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// The count sent is taken from values alone, and it is 0 when values is null. sourceDelays
        /// goes through unchanged, so its length is never compared with values; for example, 3
        /// values give a count of 3.
        /// </summary>
        internal void SetSequence(string channelString, double[] values, double[] sourceDelays)
        {
            uint valueCount = (uint)(values != null ? values.Length : 0);
            int status = DCPowerNativeMethods.SetSequence(HandleValue, channelString, values, sourceDelays, valueCount);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// The bool is sent as 1 or 0.
        /// </summary>
        internal void SetAttributeViBoolean(string channelString, DCPowerPropertyId attributeID, bool attributeValue)
        {
            int status = DCPowerNativeMethods.SetAttributeViBoolean(HandleValue, channelString, attributeID, Convert.ToUInt16(attributeValue));

            TestForErrorAndWarning(status);
        }

        internal void SetAttributeViInt32(string channelString, DCPowerPropertyId attributeID, int attributeValue)
        {
            int status = DCPowerNativeMethods.SetAttributeViInt32(HandleValue, channelString, attributeID, attributeValue);

            TestForErrorAndWarning(status);
        }

        internal void SetAttributeViInt64(string channelString, DCPowerPropertyId attributeID, long attributeValue)
        {
            int status = DCPowerNativeMethods.SetAttributeViInt64(HandleValue, channelString, attributeID, attributeValue);

            TestForErrorAndWarning(status);
        }

        internal void SetAttributeViReal64(string channelString, DCPowerPropertyId attributeID, double attributeValue)
        {
            int status = DCPowerNativeMethods.SetAttributeViReal64(HandleValue, channelString, attributeID, attributeValue);

            TestForErrorAndWarning(status);
        }

        internal void SetAttributeViString(string channelString, DCPowerPropertyId attributeID, string attributeValue)
        {
            int status = DCPowerNativeMethods.SetAttributeViString(HandleValue, channelString, attributeID, attributeValue);

            TestForErrorAndWarning(status);
        }

        internal void SetCalUserDefinedInfo(string info)
        {
            int status = DCPowerNativeMethods.SetCalUserDefinedInfo(HandleValue, info);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// Takes a raw 32-bit handle value, the same form that GetAttributeViSession returns.
        /// </summary>
        internal void SetAttributeViSession(string channelString, DCPowerPropertyId AttributeID, uint handle)
        {
            int status = DCPowerNativeMethods.SetAttributeViSession(HandleValue, channelString, AttributeID, handle);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// eventId and timeout go through unchanged, and the status check runs once the native wait
        /// returns.
        /// </summary>
        internal void WaitForEvent(int eventId, double timeout)
        {
            int status = DCPowerNativeMethods.WaitForEvent(HandleValue, eventId, timeout);

            TestForErrorAndWarning(status);
        }

        /// <summary>
        /// The privilege enum is cast to its int value.
        /// </summary>
        internal void RequestPrivilege(PrivilegeLevel privilegeLevel)
        {
            int status = DCPowerNativeMethods.RequestPrivilege(HandleValue, (int)privilegeLevel);

            TestForErrorAndWarning(status);
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// The full status check used by most wrappers. The general check runs first and throws for
        /// a negative status, so the coercion and interchange checks run only after a zero or
        /// positive status.
        /// </summary>
        private void TestForErrorAndWarning(int status)
        {
            TestForGeneralErrorAndWarning(status);

            // Each of these two checks returns at once unless its feature is enabled and has a
            // registered handler, so the extra native reads happen only in that case.
            TestForCoercionWarning();
            TestForInterchangeCheckWarning();
        }

        /// <summary>
        /// A negative status throws through CheckErrorStatus, a positive one raises warning events
        /// through CheckWarningStatus, and zero does nothing.
        /// </summary>
        internal void TestForGeneralErrorAndWarning(int status)
        {
            // Error and warning status checks must be performed in this order.  Otherwise, because warnings have the
            // status semantics of errors they will never be able to raise events correctly.  Also, there are many
            // situations where the expectation is to check for either type where events must be evaluated before this
            // otherwise no events will ever occurr.

            if (status < 0)
            {
                CheckErrorStatus(HandleValue, status);
            }
            else if (status > 0)
            {
                CheckWarningStatus(status);
            }
        }

        /// <summary>
        /// Raises a warning event instead of returning it. The last error is used when its code
        /// equals status; otherwise the code and text come from the static lookup for status. For
        /// example, status 5 with a last error of 0 yields code 5 and the lookup text for 5.
        /// </summary>
        internal void CheckWarningStatus(int status)
        {
            if (status <= 0)
            {
                return;
            }

            // If the status parameter indicates a warning occurred, the last error information must be retrieved.
            // If there is an error accessing this information the methods to do so will
            // report the error, however under no condition should an exception propagate from this
            // method. Thus, the protected level methods repeatedly attempted prior to calling the
            // real driver methods.
            int warningCode;
            string warningMessage;
            GetError(HandleValue, out warningCode, out warningMessage);

            if (warningCode != status)
            {
                warningMessage = ErrorMessage(status);
                warningCode = status;
            }

            // Once everything is collected successfully, it is wrapped in the warning object
            // with the appropriate message.
            var message = string.Format(CultureInfo.CurrentCulture, "{0}{1}{2}: {3}", warningMessage, Environment.NewLine, DCPowerResourceString.WarningCode, warningCode);
            this.RaiseWarningEvents(DCPowerWarning.CreateWarning(warningCode, message));
        }

        /// <summary>
        /// Checks if the attribute is supported and gets the attribute flags
        /// </summary>
        /// <param name="attributeId"></param>
        /// <param name="attributeFlags"></param>
        /// <returns>true if the attribute is supported, otherwise false</returns>
        internal bool CheckSupportedAndGetAttributeFlags(DCPowerPropertyId attributeId, out int attributeFlags)
        {
            ushort isSupported;
            int status = DCPowerNativeMethods.GetAttributeFlags(HandleValue, attributeId, out attributeFlags, out isSupported);

            // Uses the full check, so coercion and interchange records are also drained after this
            // query.
            this.TestForErrorAndWarning(status);
            return Convert.ToBoolean(isSupported);
        }

        /// <summary>
        /// Returns the state as a raw int with no translation.
        /// </summary>
        internal int GetDeviceSessionState()
        {
            int state;
            int status = DCPowerNativeMethods.GetDeviceSessionState(HandleValue, out state);

            this.TestForErrorAndWarning(status);
            return state;
        }

        /// <summary>
        /// The server name comes before the handle in this native call.
        /// </summary>
        internal void AllocateServer(string serverName)
        {
            int status = DCPowerNativeMethods.AllocateServer(serverName, HandleValue);

            this.TestForErrorAndWarning(status);
        }

        internal void FreeServer()
        {
            int status = DCPowerNativeMethods.FreeServer(HandleValue);

            this.TestForErrorAndWarning(status);
        }

        /// <summary>
        /// Passes the warning to the session's SpecificDriverOperation, so it reaches whatever
        /// handlers are registered there.
        /// </summary>
        private void RaiseWarningEvents(DCPowerWarning warning)
        {
            this.Session.SpecificDriverOperation.RaiseWarningEvents(warning);
        }

        /// <summary>
        /// Static, so it needs only the handle value. It always throws for a negative status and
        /// returns for zero or positive. The last error's text is used only when its code matches
        /// status; otherwise the static lookup supplies it, so the thrown exception always carries
        /// status as its code.
        /// </summary>
        private static void CheckErrorStatus(UInt32 handle, int status)
        {
            if (status >= 0)
            {
                return;
            }

            // The last error can only be retrieved if the value returned is unreliable.
            // If there is an error accessing the 'last error' information the methods to do so will
            // report the error, however under no condition should an exception propagate from this
            // method. Thus, the protected level methods repeatedly attempted prior to calling the
            // real driver methods.
            int errorCode;
            string errorMessage;
            GetError(handle, out errorCode, out errorMessage);

            if (errorCode != status)
            {
                errorMessage = ErrorMessage(status);
                errorCode = status;
            }

            // Once everything is collected successfully, it is wrapped in the appropriate
            // exception for return from this method that will immediately be thrown.
            throw CreateException(errorCode, errorMessage);
        }

        /// <summary>
        /// Always builds the general IviCDriver exception first. Its Message becomes the message of
        /// any specialized exception, which keeps the general one as its inner exception. A blank
        /// message returns the general exception whatever the code. Otherwise the switch maps
        /// groups of codes to specialized types, and codes outside every group return the general
        /// exception.
        /// </summary>
        private static Exception CreateException(int errorCode, string errorMessage)
        {
            IviCDriverException exception = DCPowerExceptionBuilder.IviCDriver(errorMessage, errorCode);
            string innerMessage = exception.Message;

            // Whitespace-only text counts as blank here, so no specialized mapping is tried for
            // it.
            if (string.IsNullOrWhiteSpace(errorMessage))
            {
                return exception;
            }

            // Each group ends in one return, so all its case labels share one specialized type.
            // Mapping another code means adding a label to the right group.
            switch (errorCode)
            {
                // Exception: A specified path or file was not found.
                case -1074134985:
                    return DCPowerExceptionBuilder.FileNotFound(innerMessage, exception);

                // Exception: I/O error.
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
                    return DCPowerExceptionBuilder.IOException(innerMessage, exception);

                // Exception: Could not create an instance of the underlying driver.
                case -1074118578:
                    return DCPowerExceptionBuilder.IviDriverClassCreation(innerMessage, exception);

                // Exception: Invalid value was passed for an option value.
                case -1074134966:
                case -1074134964:
                case -1074118655:
                case -1074118644:
                case -1074118571:
                case -1074118570:
                case -1074118569:
                case -1074118568:
                case -1074118567:
                case -1074118565:
                case -1074118564:
                case -1074118563:
                case -1074118562:
                case -1074118557:
                case -1074118541:
                    return DCPowerExceptionBuilder.IviDriverInvalidOptionValue(innerMessage, exception);

                // Exception: Instrument returned a bad operation code or acquisition status.
                case -1074118649:
                case -1074118647:
                case -1074118646:
                case -1074118637:
                case -1074118636:
                case -1074118635:
                case -1074118634:
                case -1074118633:
                case -1074118632:
                case -1074118630:
                case -1074118629:
                    return DCPowerExceptionBuilder.IviDriverInstrumentStatus(innerMessage, exception);

                // Exception: Maximum time has elapsed.
                case -1074118620:
                    return DCPowerExceptionBuilder.IviDriverMaxTimeExceeded(innerMessage, exception);

                // Exception: Operation is not supported.
                case -1074135031:
                case -1074135028:
                case -1074135023:
                case -1074135022:
                case -1074118648:
                case -1074118643:
                case -1074118619:
                case -1074118556:
                case -1074118548:
                    return DCPowerExceptionBuilder.IviDriverOperationNotSupported(innerMessage, exception);

                // Exception: Value is out of range.
                case -1074134959:
                case -1074118628:
                case -1074118627:
                case -1074118626:
                case -1074118625:
                case -1074118623:
                case -1074118622:
                case -1074118621:
                case -1074118581:
                case -1074118552:
                case -1074118549:
                case -1074118503:
                case -1074118502:
                case -1074118500:
                    return DCPowerExceptionBuilder.IviDriverOutOfRange(innerMessage, exception);

                // Exception: Required option was not specified.
                case -1074134967:
                    return DCPowerExceptionBuilder.IviDriverOptionMissing(innerMessage, exception);

                // Exception: Invalid value for a selector in a name based option string.
                case -1074135008:
                case -1074134978:
                case -1074134977:
                case -1074134971:
                case -1074134956:
                case -1074118613:
                    return DCPowerExceptionBuilder.IviDriverSelectorName(innerMessage, exception);

                // Exception: A specific option selector must be specified.
                case -1074134972:
                case -1074134969:
                    return DCPowerExceptionBuilder.IviDriverSelectorNameRequired(innerMessage, exception);

                // Exception: Requested function, attribute, parameter, parameter value, or property not supported.
                case -1074134998:
                case -1074134997:
                case -1074134996:
                case -1074118609:
                case -1074118603:
                case -1074118501:
                case -1074118499:
                case -1074118498:
                case -1074118497:
                case -1074118496:
                case -1074118495:
                    return DCPowerExceptionBuilder.IviDriverValueNotSupported(innerMessage, exception);

                // Exception: Specified option name is not valid.
                case -1074134965:
                    return DCPowerExceptionBuilder.IviDriverUnknownOption(innerMessage, exception);

                // Exception: Operation is not valid.
                case -1074134970:
                    return DCPowerExceptionBuilder.OperationNotValid(innerMessage, exception);

                // Exception: Operation is not allowed in the current state.
                case -1074135040:
                case -1074135039:
                case -1074135035:
                case -1074135033:
                case -1074135032:
                case -1074135030:
                case -1074135029:
                case -1074135027:
                case -1074135025:
                case -1074135024:
                case -1074135021:
                case -1074135019:
                case -1074135018:
                case -1074135017:
                case -1074135016:
                case -1074135015:
                case -1074135014:
                case -1074135013:
                case -1074135012:
                case -1074135011:
                case -1074135010:
                case -1074135009:
                case -1074135007:
                case -1074135006:
                case -1074135003:
                case -1074134995:
                case -1074134993:
                case -1074134992:
                case -1074134991:
                case -1074134990:
                case -1074134989:
                case -1074134988:
                case -1074134987:
                case -1074134986:
                case -1074134983:
                case -1074134981:
                case -1074134980:
                case -1074134979:
                case -1074134976:
                case -1074134974:
                case -1074134973:
                case -1074134968:
                case -1074134963:
                case -1074134961:
                case -1074134960:
                case -1074134958:
                case -1074134957:
                case -1074118656:
                case -1074118654:
                case -1074118652:
                case -1074118651:
                case -1074118650:
                case -1074118645:
                case -1074118642:
                case -1074118640:
                case -1074118639:
                case -1074118638:
                case -1074118631:
                case -1074118624:
                case -1074118618:
                case -1074118616:
                case -1074118615:
                case -1074118614:
                case -1074118612:
                case -1074118610:
                case -1074118608:
                case -1074118606:
                case -1074118605:
                case -1074118604:
                case -1074118602:
                case -1074118600:
                case -1074118599:
                case -1074118598:
                case -1074118597:
                case -1074118596:
                case -1074118595:
                case -1074118594:
                case -1074118593:
                case -1074118592:
                case -1074118591:
                case -1074118590:
                case -1074118589:
                case -1074118588:
                case -1074118587:
                case -1074118586:
                case -1074118585:
                case -1074118584:
                case -1074118583:
                case -1074118582:
                case -1074118580:
                case -1074118579:
                case -1074118577:
                case -1074118575:
                case -1074118574:
                case -1074118573:
                case -1074118572:
                case -1074118566:
                case -1074118561:
                case -1074118559:
                case -1074118558:
                case -1074118555:
                case -1074118553:
                case -1074118551:
                case -1074118550:
                case -1074118547:
                case -1074118545:
                case -1074118544:
                case -1074118543:
                case -1074118542:
                case -1074118540:
                case -1074118538:
                case -1074118537:
                case -1074118536:
                case -1074118535:
                case -1074118534:
                case -1074118533:
                case -1074118532:
                case -1074118531:
                case -1074118530:
                case -1074118529:
                case -1074118528:
                case -1074118527:
                case -1074118526:
                case -1074118525:
                case -1074118524:
                case -1074118523:
                case -1074118522:
                case -1074118521:
                case -1074118520:
                case -1074118519:
                case -1074118518:
                case -1074118517:
                case -1074118516:
                case -1074118515:
                case -1074118514:
                case -1074118513:
                case -1074118512:
                case -1074118511:
                case -1074118510:
                case -1074118509:
                case -1074118508:
                case -1074118507:
                case -1074118506:
                case -1074118505:
                case -1074118504:
                case -1074118494:
                case -1074118492:
                case -1074118491:
                // The labels directly above share this branch with default, so codes in the
                // operation-not-allowed-in-the-current-state group return the general exception,
                // just as unlisted codes do.
                default:
                    return exception;
            }
        }

        /// <summary>
        /// Retrieves and clears the thread error information for the current thread. This method also returns the
        /// error message for the error information retrieved.
        /// </summary>
        /// <param name="handle">Instrument handle to check for an error</param>
        private static void GetError(UInt32 handle, out int errorCode, out string message)
        {
            // Queries how long the value is
            message = string.Empty;
            // The first call, with size 0 and a null buffer, returns the message length needed and
            // also fills errorCode.
            int errorMessageBufferSize = DCPowerNativeMethods.GetError(handle, out errorCode, 0, null);

            // A length of zero or less leaves the message empty, and errorCode keeps the value
            // from the first call.
            if (errorMessageBufferSize > 0)
            {
                StringBuilder errorMessage = new StringBuilder(errorMessageBufferSize);

                // The second call overwrites errorCode with its own result and fills a buffer of
                // exactly the reported length. Its return value is not used.
                DCPowerNativeMethods.GetError(handle, out errorCode, errorMessageBufferSize, errorMessage);
                message = errorMessage.ToString();
            }
        }

        /// <summary>
        /// Looks up text for a code without a session by passing the null handle value. The native
        /// status is not checked, so a failed lookup raises no exception here, which lets the
        /// static error paths use it.
        /// </summary>
        private static string ErrorMessage(int errorCode)
        {
            StringBuilder errorMessage = new StringBuilder(StringBufferSize);
            DCPowerNativeMethods.ErrorMessage(NullInstrumentHandleValue, errorCode, errorMessage);

            return errorMessage.ToString();
        }

        /// <summary>
        /// Reads one coercion record only when recording is enabled and a handler is registered,
        /// and an empty record raises nothing. Each call that qualifies reads at most one record.
        /// </summary>
        private void TestForCoercionWarning()
        {
            if (Session == null || Session.DriverOperation == null)
            {
                return;
            }

            if (!(this.Session.SpecificDriverOperation.RecordCoercionsEnabled && this.Session.SpecificDriverOperation.IsCoercionEventRegistered))
            {
                return;
            }

            string record = this.GetNextCoercionRecord();

            if (!string.IsNullOrEmpty(record))
            {
                this.Session.SpecificDriverOperation.RaiseCoercionEvents(record);
            }
        }

        /// <summary>
        /// Same gating as TestForCoercionWarning, using the interchange-check switch and its event
        /// registration. A nonempty record first clears the driver's warnings. That clear goes
        /// through TestForErrorAndWarning, so this check runs again before the current record's
        /// event is raised.
        /// </summary>
        private void TestForInterchangeCheckWarning()
        {
            if (Session == null || Session.DriverOperation == null)
            {
                return;
            }

            if (!(this.Session.SpecificDriverOperation.InterchangeCheckEnabled && this.Session.SpecificDriverOperation.IsInterchangeCheckEventRegistered))
            {
                return;
            }

            string record = this.GetNextInterchangeWarning();

            if (!string.IsNullOrEmpty(record))
            {
                this.ClearInterchangeWarnings();
                this.Session.SpecificDriverOperation.RaiseInterchangeCheckWarningEvents(record);
            }
        }
        #endregion

        #region IDispose members

        /// <summary>
        /// Only a call with disposing set releases the handle; with false, only the flag is set.
        /// _isDisposed makes every call after the first do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                if (disposing)
                {
                    // The null check keeps Dispose from throwing if no handle was ever assigned.
                    if(this.InstrumentHandle != null)
                    {
                        this.InstrumentHandle.Dispose();
                    }
                }

                _isDisposed = true;
            }
        }

        /// <summary>
        /// Public entry point. It releases the handle through Dispose(true) and then tells the
        /// garbage collector not to finalize this object.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
