/*
 * Wraps one native task handle so managed callers can create, load, start, stop, query and clear a
 * measurement task, and add many kinds of analog-input channels to it. Nearly every instance
 * method follows one pattern: convert its string arguments to UTF-8 byte arrays, call the matching
 * Native function with this.handle as the first argument, then pass the returned status code and
 * the logger to DaqException.ThrowOnError. Two constructors get the handle from CreateTask and the
 * third takes it as given; Dispose or the finalizer releases it through ClearTask. The two GetNth
 * queries size their output buffers by first asking the native function for a size and then
 * calling it again.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal sealed partial class DaqTask : IDisposable, IDaqTask
    {
        /// <summary>
        /// Logger passed to every ThrowOnError call so driver errors can be reported. The
        /// constructors assign it before anything else. Dispose sets it to null once the handle has
        /// been cleared, so any method called after a successful Dispose passes a null logger
        /// along.
        /// </summary>
        private ILogger logger;
        /// <summary>
        /// Set at the end of Dispose(bool) so a second Dispose call does nothing. It stays false if
        /// ClearTask throws, which leaves the cleanup open to another try.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Native task handle that is the first argument of every driver call in the class. It
        /// starts as NullHandle and returns to NullHandle only after ClearTask has returned without
        /// throwing. Dispose compares against NullHandle to decide whether anything is left to
        /// release.
        /// </summary>
        private UIntPtr handle = NullHandle;

        /// <summary>
        /// Creates a new native task with an empty string as its name, writing the returned handle
        /// straight into the handle field through CreateTask's out parameter. The logger is
        /// assigned first because CreateTask receives this.logger, so a failing create can already
        /// report through it.
        /// </summary>
        public DaqTask(ILogger logger)
        {
            this.logger = logger;
            DaqTask.CreateTask(string.Empty, out this.handle, this.logger);
        }

        /// <summary>
        /// Same as the constructor above, except taskName is passed to CreateTask in place of the
        /// empty string. If CreateTask throws, construction fails and the caller never gets an
        /// instance.
        /// </summary>
        public DaqTask(string taskName, ILogger logger)
        {
            this.logger = logger;
            DaqTask.CreateTask(taskName, out this.handle, this.logger);
        }

        /// <summary>
        /// Adopts an existing handle without calling the driver. From here on this instance clears
        /// that handle on Dispose or finalization, so the caller should not release it elsewhere as
        /// well.
        /// </summary>
        public DaqTask(UIntPtr handle, ILogger logger)
        {
            this.logger = logger;
            this.handle = handle;
        }

        /// <summary>
        /// Runs when finalization was not suppressed, which happens when Dispose was never called
        /// or when Dispose(true) threw before reaching GC.SuppressFinalize. It is the last chance
        /// to clear the native task.
        /// </summary>
        ~DaqTask()
        {
            try
            {
                // Exceptions from ClearTask are caught here because an exception escaping a
                // finalizer would end the process.
                Dispose(false);
            }
            catch (Exception)
            {
                // An error from the driver cannot be reported from the finalizer thread.
            }
        }

        /// <summary>
        /// Public cleanup entry point. The order matters: the native task is cleared first, and
        /// finalization is suppressed only after that succeeds.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Reached only if Dispose(true) returned normally. When ClearTask throws, finalization
            // stays registered and the finalizer makes one more attempt later.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Shared cleanup used by both Dispose and the finalizer. Both paths do the same work.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Once disposed is true, every later call returns at once, so the driver never
            // receives a second clear from this path.
            if (!this.disposed)
            {
                // A handle equal to NullHandle means there is nothing to release. In that case
                // only the disposed flag is set.
                if (this.handle != NullHandle)
                {
                    // If ClearTask throws, the lines after it are skipped: the handle keeps its
                    // value and disposed stays false. A later Dispose call then retries the clear
                    // with the same handle.
                    this.ClearTask();
                    this.logger = null;
                    // Resetting the handle after a successful clear keeps the driver from seeing a
                    // stale handle again through this object.
                    this.handle = NullHandle;
                }
                this.disposed = true;
            }
        }

        /// <summary>
        /// Loads a stored task by name and returns its handle through taskHandle. The method is
        /// static and touches no instance state, so the caller decides which object, if any, will
        /// own the handle. One way to adopt it is the constructor that takes a UIntPtr.
        /// </summary>
        public static void LoadTask(string taskName, out UIntPtr taskHandle, ILogger logger)
        {
            // The name is converted to a UTF-8 byte array before the native call, as for every
            // string passed to the driver in this class.
            byte[] _taskName = Utf8.ConvertString(taskName);

            // An out parameter must be definitely assigned before it can be passed by ref, so it
            // starts from the default zero handle. The native call then overwrites it.
            taskHandle = default(UIntPtr);
            // A static method has no instance logger, so the caller's logger is the one handed to
            // ThrowOnError.
            DaqException.ThrowOnError(Native.DAQmxLoadTask(_taskName, ref taskHandle), logger);
        }

        /// <summary>
        /// Creates a new task under taskName and returns its handle through taskHandle. The first
        /// two constructors call it with this.handle as the out target, which is how they
        /// initialize the field.
        /// </summary>
        public static void CreateTask(string taskName, out UIntPtr taskHandle, ILogger logger)
        {
            byte[] _taskName = Utf8.ConvertString(taskName);

            // Same definite-assignment rule as in LoadTask: the out value needs a value before it
            // can be passed by ref.
            taskHandle = default(UIntPtr);
            DaqException.ThrowOnError(Native.DAQmxCreateTask(_taskName, ref taskHandle), logger);
        }

        /// <summary>
        /// Passes channelNames to the driver as a single UTF-8 byte array. Nothing here splits or
        /// validates it.
        /// </summary>
        public void AddGlobalChansToTask(string channelNames)
        {
            byte[] _channelNames = Utf8.ConvertString(channelNames);

            DaqException.ThrowOnError(Native.DAQmxAddGlobalChansToTask(this.handle, _channelNames), this.logger);
        }

        /// <summary>
        /// Thin wrapper: the driver's status code is the only result, and it goes straight to
        /// ThrowOnError.
        /// </summary>
        public void StartTask()
        {
            DaqException.ThrowOnError(Native.DAQmxStartTask(this.handle), this.logger);
        }

        /// <summary>
        /// Thin wrapper like StartTask. The handle stays valid afterwards, so the task can be
        /// started again or cleared.
        /// </summary>
        public void StopTask()
        {
            DaqException.ThrowOnError(Native.DAQmxStopTask(this.handle), this.logger);
        }

        /// <summary>
        /// Dispose also uses this method. Calling it directly does not reset the handle field, so a
        /// later Dispose passes the same handle to the driver a second time.
        /// </summary>
        public void ClearTask()
        {
            DaqException.ThrowOnError(Native.DAQmxClearTask(this.handle), this.logger);
        }

        /// <summary>
        /// timeToWait is forwarded unchanged as a double. How long the call blocks is decided on
        /// the native side.
        /// </summary>
        public void WaitUntilTaskDone(double timeToWait)
        {
            DaqException.ThrowOnError(Native.DAQmxWaitUntilTaskDone(this.handle, timeToWait), this.logger);
        }

        /// <summary>
        /// Waits for a timestamp event and returns the driver's time value converted to DateTime
        /// through DaqTypeConversion.CVITimeToDateTime.
        /// </summary>
        public void WaitForValidTimestamp(timestampEvent timestampEvent, double timeout, out DateTime timestamp)
        {
            CVITime _timestamp;
            // The status code is kept in a local and not checked at once, so the timestamp can be
            // converted first.
            var errorCode = Native.DAQmxWaitForValidTimestamp(this.handle, timestampEvent, timeout, out _timestamp);
            // The conversion runs before the status check, so it also runs on whatever the driver
            // left in _timestamp when the call failed.
            timestamp = DaqTypeConversion.CVITimeToDateTime(_timestamp);
            DaqException.ThrowOnError(errorCode, this.logger);
        }

        /// <summary>
        /// Reports completion as an int, exactly as the native call fills it. Callers must compare
        /// it with zero themselves.
        /// </summary>
        public void IsTaskDone(out int isTaskDone)
        {
            // Reset to zero because the out parameter must be assigned before it is passed by ref
            // to the driver.
            isTaskDone = default(int);
            DaqException.ThrowOnError(Native.DAQmxIsTaskDone(this.handle, ref isTaskDone), this.logger);
        }

        /// <summary>
        /// The action value is forwarded unchanged. Which mode change happens is up to the driver.
        /// </summary>
        public void TaskControl(TaskMode action)
        {
            DaqException.ThrowOnError(Native.DAQmxTaskControl(this.handle, action), this.logger);
        }

        /// <summary>
        /// Reads the channel name at index into buffer through a size-query loop. The first pass
        /// hands the driver a zero-length buffer so it can report the size it needs as a positive
        /// return value, and the next pass supplies a buffer of that size. For example, if the
        /// first call returns 12, _bufferSize becomes 12. The second pass then allocates a 12-byte
        /// builder and calls again. The loop ends there unless that call returns one of the two
        /// reset codes.
        /// </summary>
        public void GetNthTaskChannel(uint index, out string buffer)
        {
            // A size of zero marks a size query. The branches below decide what to do next by
            // checking whether the current pass was a query.
            var _bufferSize = 0;
            Utf8.Builder _buffer;
            int errorCode;
            do
            {
                // A new builder is allocated on every pass, so a size reported by the driver
                // always gets a buffer of exactly that length.
                _buffer = new Utf8.Builder(_bufferSize);
                errorCode = Native.DAQmxGetNthTaskChannel(
                    this.handle,
                    index,
                    _buffer.Bytes,
                    (uint)_bufferSize);
                // When the driver returns either of these two codes, the size is reset to zero and
                // the loop starts over with a fresh size query instead of leaving.
                if (errorCode == -200234 ||
                    errorCode == 200026)
                {
                    _bufferSize = 0;
                }
                else if (0 < errorCode && _bufferSize == 0)
                {
                    // A positive return from a zero-size call is taken as the byte count needed,
                    // and the next pass allocates exactly that many.
                    _bufferSize = errorCode;
                }
                else
                {
                    // The loop stops on zero or negative codes other than the reset code, and on a
                    // positive code from a call that already had a non-zero buffer. The last code
                    // is kept for the check below.
                    break;
                }
            }
            while (true);
            // The builder is turned into a string before the status check, so buffer gets a value
            // even when ThrowOnError then throws.
            buffer = _buffer.ToString();
            DaqException.ThrowOnError(errorCode, this.logger);
        }

        /// <summary>
        /// Same size-query loop as GetNthTaskChannel, here for the device name at index. Any change
        /// to the reset codes or exit rules should be made to both methods.
        /// </summary>
        public void GetNthTaskDevice(uint index, out string buffer)
        {
            var _bufferSize = 0;
            Utf8.Builder _buffer;
            int errorCode;
            do
            {
                _buffer = new Utf8.Builder(_bufferSize);
                errorCode = Native.DAQmxGetNthTaskDevice(
                    this.handle,
                    index,
                    _buffer.Bytes,
                    (uint)_bufferSize);
                // As in GetNthTaskChannel, these two codes restart the size query from zero.
                if (errorCode == -200234 ||
                    errorCode == 200026)
                {
                    _bufferSize = 0;
                }
                else if (0 < errorCode && _bufferSize == 0)
                {
                    // A positive return from the zero-size query becomes the buffer length for the
                    // next pass. For example, a return of 20 gives a 20-byte builder.
                    _bufferSize = errorCode;
                }
                else
                {
                    break;
                }
            }
            while (true);
            // As above, buffer is assigned before the status check runs.
            buffer = _buffer.ToString();
            DaqException.ThrowOnError(errorCode, this.logger);
        }

        /// <summary>
        /// Registers callbackFunction for the given event type and sample count nSamples. The class
        /// keeps no reference to callbackFunction or callbackData; both are passed to the driver
        /// exactly as given.
        /// </summary>
        public void RegisterEveryNSamplesEvent(
            EveryNsamplesEventType everyNsamplesEventType,
            uint nSamples,
            uint options,
            DAQmxEveryNSamplesEventCallbackPtr callbackFunction,
            object callbackData)
        {
            DaqException.ThrowOnError(Native.DAQmxRegisterEveryNSamplesEvent(
                this.handle,
                everyNsamplesEventType,
                nSamples,
                options,
                callbackFunction,
                callbackData), this.logger);
        }

        /// <summary>
        /// Registers callbackFunction for task completion with the given options. As with the other
        /// registrations, nothing is stored on this object.
        /// </summary>
        public void RegisterDoneEvent(
            uint options,
            DAQmxDoneEventCallbackPtr callbackFunction,
            object callbackData)
        {
            DaqException.ThrowOnError(Native.DAQmxRegisterDoneEvent(
                this.handle,
                options,
                callbackFunction,
                callbackData), this.logger);
        }

        /// <summary>
        /// Registers callbackFunction for signalID. Like the other register methods it only
        /// forwards its arguments, and the status code decides whether it throws.
        /// </summary>
        public void RegisterSignalEvent(
            Signal2 signalID,
            uint options,
            DAQmxSignalEventCallbackPtr callbackFunction,
            object callbackData)
        {
            DaqException.ThrowOnError(Native.DAQmxRegisterSignalEvent(
                this.handle,
                signalID,
                options,
                callbackFunction,
                callbackData), this.logger);
        }

        /// <summary>
        /// The channel creators from here on share one shape. Convert the name strings to UTF-8 up
        /// front, then make a single native call whose argument order must match the Native
        /// declaration. Here terminalConfig, minVal, maxVal and units go between the channel name
        /// and customScaleName.
        /// </summary>
        public void CreateAIVoltageChan(
            string physicalChannel,
            string nameToAssignToChannel,
            InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            VoltageUnits2 units,
            string customScaleName)
        {
            // All three strings are converted before the native call. The call passes only byte
            // arrays to the driver, never managed strings.
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAIVoltageChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                terminalConfig,
                minVal,
                maxVal,
                units,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Same shape as CreateAIVoltageChan, with shuntResistorLoc and extShuntResistorVal
        /// inserted between units and customScaleName.
        /// </summary>
        public void CreateAICurrentChan(
            string physicalChannel,
            string nameToAssignToChannel,
            InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            CurrentUnits2 units,
            CurrentShuntResistorLocation1 shuntResistorLoc,
            double extShuntResistorVal,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAICurrentChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                terminalConfig,
                minVal,
                maxVal,
                units,
                shuntResistorLoc,
                extShuntResistorVal,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Identical parameter list and order to CreateAIVoltageChan; only the native entry point
        /// differs.
        /// </summary>
        public void CreateAIVoltageRMSChan(
            string physicalChannel,
            string nameToAssignToChannel,
            InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            VoltageUnits2 units,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAIVoltageRMSChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                terminalConfig,
                minVal,
                maxVal,
                units,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Identical parameter list and order to CreateAICurrentChan, shunt arguments included;
        /// only the native entry point differs.
        /// </summary>
        public void CreateAICurrentRMSChan(
            string physicalChannel,
            string nameToAssignToChannel,
            InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            CurrentUnits2 units,
            CurrentShuntResistorLocation1 shuntResistorLoc,
            double extShuntResistorVal,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAICurrentRMSChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                terminalConfig,
                minVal,
                maxVal,
                units,
                shuntResistorLoc,
                extShuntResistorVal,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Takes no terminalConfig and no custom scale. The third converted string is cjcChannel,
        /// which goes last, after cjcSource and cjcVal.
        /// </summary>
        public void CreateAIThrmcplChan(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            TemperatureUnits units,
            ThermocoupleType1 thermocoupleType,
            CJCSource1 cjcSource,
            double cjcVal,
            string cjcChannel)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            // cjcChannel is converted even when cjcSource does not call for a channel, because the
            // native call always receives it.
            byte[] _cjcChannel = Utf8.ConvertString(cjcChannel);

            DaqException.ThrowOnError(Native.DAQmxCreateAIThrmcplChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                minVal,
                maxVal,
                units,
                thermocoupleType,
                cjcSource,
                cjcVal,
                _cjcChannel), this.logger);
        }

        /// <summary>
        /// Only two strings are converted, since this creator takes no custom scale. r0 is
        /// forwarded last, after the excitation source and value.
        /// </summary>
        public void CreateAIRTDChan(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            TemperatureUnits units,
            RTDType1 rtdType,
            ResistanceConfiguration resistanceConfig,
            ExcitationSource currentExcitSource,
            double currentExcitVal,
            double r0)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);

            DaqException.ThrowOnError(Native.DAQmxCreateAIRTDChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                minVal,
                maxVal,
                units,
                rtdType,
                resistanceConfig,
                currentExcitSource,
                currentExcitVal,
                r0), this.logger);
        }

        /// <summary>
        /// Current-excited variant. The three coefficients a, b and c follow the excitation value
        /// in that order, and swapping two of these doubles would still compile.
        /// </summary>
        public void CreateAIThrmstrChanIex(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            TemperatureUnits units,
            ResistanceConfiguration resistanceConfig,
            ExcitationSource currentExcitSource,
            double currentExcitVal,
            double a,
            double b,
            double c)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);

            DaqException.ThrowOnError(Native.DAQmxCreateAIThrmstrChanIex(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                minVal,
                maxVal,
                units,
                resistanceConfig,
                currentExcitSource,
                currentExcitVal,
                a,
                b,
                c), this.logger);
        }

        /// <summary>
        /// Voltage-excited variant of the previous method with r1 appended after c. All trailing
        /// numeric arguments are doubles, so their order is checked only by position.
        /// </summary>
        public void CreateAIThrmstrChanVex(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            TemperatureUnits units,
            ResistanceConfiguration resistanceConfig,
            ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double a,
            double b,
            double c,
            double r1)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);

            DaqException.ThrowOnError(Native.DAQmxCreateAIThrmstrChanVex(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                minVal,
                maxVal,
                units,
                resistanceConfig,
                voltageExcitSource,
                voltageExcitVal,
                a,
                b,
                c,
                r1), this.logger);
        }

        /// <summary>
        /// Adds thresholdLevel and hysteresis between units and customScaleName, and takes no
        /// terminalConfig.
        /// </summary>
        public void CreateAIFreqVoltageChan(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            FrequencyUnits units,
            double thresholdLevel,
            double hysteresis,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAIFreqVoltageChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                minVal,
                maxVal,
                units,
                thresholdLevel,
                hysteresis,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Resistance channel: resistanceConfig and the current excitation source and value sit
        /// between units and customScaleName.
        /// </summary>
        public void CreateAIResistanceChan(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            ResistanceUnits2 units,
            ResistanceConfiguration resistanceConfig,
            ExcitationSource currentExcitSource,
            double currentExcitVal,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAIResistanceChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                minVal,
                maxVal,
                units,
                resistanceConfig,
                currentExcitSource,
                currentExcitVal,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Passes five trailing doubles after voltageExcitVal: gageFactor, initialBridgeVoltage,
        /// nominalGageResistance, poissonRatio and leadWireResistance. Because they share one type,
        /// a reordering here or in Native would compile without complaint.
        /// </summary>
        public void CreateAIStrainGageChan(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            StrainUnits1 units,
            StrainGageBridgeType1 strainConfig,
            ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double gageFactor,
            double initialBridgeVoltage,
            double nominalGageResistance,
            double poissonRatio,
            double leadWireResistance,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAIStrainGageChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                minVal,
                maxVal,
                units,
                strainConfig,
                voltageExcitSource,
                voltageExcitVal,
                gageFactor,
                initialBridgeVoltage,
                nominalGageResistance,
                poissonRatio,
                leadWireResistance,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Rosette channel: rosetteMeasTypes is passed together with its element count, and there
        /// is no custom scale. If the array is null, reading Length throws NullReferenceException
        /// after the strings are converted and before the driver is called.
        /// </summary>
        public void CreateAIRosetteStrainGageChan(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            StrainGageRosetteType rosetteType,
            double gageOrientation,
            int[] rosetteMeasTypes,
            StrainGageBridgeType1 strainConfig,
            ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double gageFactor,
            double nominalGageResistance,
            double poissonRatio,
            double leadWireResistance)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);

            // The count argument is rosetteMeasTypes.Length cast to uint, so the driver always
            // receives the actual array length. For example, a three-element array gives 3.
            DaqException.ThrowOnError(Native.DAQmxCreateAIRosetteStrainGageChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                minVal,
                maxVal,
                rosetteType,
                gageOrientation,
                rosetteMeasTypes,
                (uint)rosetteMeasTypes.Length,
                strainConfig,
                voltageExcitSource,
                voltageExcitVal,
                gageFactor,
                nominalGageResistance,
                poissonRatio,
                leadWireResistance), this.logger);
        }

        /// <summary>
        /// Force channel scaled by two points. Each pair of electrical values is followed by
        /// electricalUnits, and each pair of physical values by physicalUnits, all after
        /// nominalBridgeResistance.
        /// </summary>
        public void CreateAIForceBridgeTwoPointLinChan(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            ForceUnits units,
            BridgeConfiguration1 bridgeConfig,
            ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double nominalBridgeResistance,
            double firstElectricalVal,
            double secondElectricalVal,
            BridgeElectricalUnits electricalUnits,
            double firstPhysicalVal,
            double secondPhysicalVal,
            BridgePhysicalUnits physicalUnits,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAIForceBridgeTwoPointLinChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                minVal,
                maxVal,
                units,
                bridgeConfig,
                voltageExcitSource,
                voltageExcitVal,
                nominalBridgeResistance,
                firstElectricalVal,
                secondElectricalVal,
                electricalUnits,
                firstPhysicalVal,
                secondPhysicalVal,
                physicalUnits,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Table-scaled force channel. electricalVals and physicalVals are each followed by their
        /// own Length cast to uint, and nothing here compares the two lengths. A null array throws
        /// NullReferenceException when its Length is read.
        /// </summary>
        public void CreateAIForceBridgeTableChan(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            ForceUnits units,
            BridgeConfiguration1 bridgeConfig,
            ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double nominalBridgeResistance,
            double[] electricalVals,
            BridgeElectricalUnits electricalUnits,
            double[] physicalVals,
            BridgePhysicalUnits physicalUnits,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            // The lengths are taken while the argument list is evaluated, left to right.
            // electricalVals is therefore read first, and a null there fails before physicalVals
            // is touched.
            DaqException.ThrowOnError(Native.DAQmxCreateAIForceBridgeTableChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                minVal,
                maxVal,
                units,
                bridgeConfig,
                voltageExcitSource,
                voltageExcitVal,
                nominalBridgeResistance,
                electricalVals,
                (uint)electricalVals.Length,
                electricalUnits,
                physicalVals,
                (uint)physicalVals.Length,
                physicalUnits,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Polynomial-scaled force channel. forwardCoeffs and reverseCoeffs are each followed by
        /// their own Length as uint. For example, a three-coefficient forward array sends a count
        /// of 3.
        /// </summary>
        public void CreateAIForceBridgePolynomialChan(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            ForceUnits units,
            BridgeConfiguration1 bridgeConfig,
            ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double nominalBridgeResistance,
            double[] forwardCoeffs,
            double[] reverseCoeffs,
            BridgeElectricalUnits electricalUnits,
            BridgePhysicalUnits physicalUnits,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            // electricalUnits and physicalUnits come after both coefficient arrays here, unlike
            // the two-point and table variants, where each unit follows its own values.
            DaqException.ThrowOnError(Native.DAQmxCreateAIForceBridgePolynomialChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                minVal,
                maxVal,
                units,
                bridgeConfig,
                voltageExcitSource,
                voltageExcitVal,
                nominalBridgeResistance,
                forwardCoeffs,
                (uint)forwardCoeffs.Length,
                reverseCoeffs,
                (uint)reverseCoeffs.Length,
                electricalUnits,
                physicalUnits,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Same arguments and order as CreateAIForceBridgeTwoPointLinChan, with PressureUnits for
        /// units and the pressure native entry point.
        /// </summary>
        public void CreateAIPressureBridgeTwoPointLinChan(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            PressureUnits units,
            BridgeConfiguration1 bridgeConfig,
            ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double nominalBridgeResistance,
            double firstElectricalVal,
            double secondElectricalVal,
            BridgeElectricalUnits electricalUnits,
            double firstPhysicalVal,
            double secondPhysicalVal,
            BridgePhysicalUnits physicalUnits,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAIPressureBridgeTwoPointLinChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                minVal,
                maxVal,
                units,
                bridgeConfig,
                voltageExcitSource,
                voltageExcitVal,
                nominalBridgeResistance,
                firstElectricalVal,
                secondElectricalVal,
                electricalUnits,
                firstPhysicalVal,
                secondPhysicalVal,
                physicalUnits,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Same as CreateAIForceBridgeTableChan with PressureUnits. Each array's count again comes
        /// from its own Length.
        /// </summary>
        public void CreateAIPressureBridgeTableChan(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            PressureUnits units,
            BridgeConfiguration1 bridgeConfig,
            ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double nominalBridgeResistance,
            double[] electricalVals,
            BridgeElectricalUnits electricalUnits,
            double[] physicalVals,
            BridgePhysicalUnits physicalUnits,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAIPressureBridgeTableChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                minVal,
                maxVal,
                units,
                bridgeConfig,
                voltageExcitSource,
                voltageExcitVal,
                nominalBridgeResistance,
                electricalVals,
                (uint)electricalVals.Length,
                electricalUnits,
                physicalVals,
                (uint)physicalVals.Length,
                physicalUnits,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Same as CreateAIForceBridgePolynomialChan with PressureUnits. Both coefficient arrays
        /// must be non-null, because their Length is read.
        /// </summary>
        public void CreateAIPressureBridgePolynomialChan(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            PressureUnits units,
            BridgeConfiguration1 bridgeConfig,
            ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double nominalBridgeResistance,
            double[] forwardCoeffs,
            double[] reverseCoeffs,
            BridgeElectricalUnits electricalUnits,
            BridgePhysicalUnits physicalUnits,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAIPressureBridgePolynomialChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                minVal,
                maxVal,
                units,
                bridgeConfig,
                voltageExcitSource,
                voltageExcitVal,
                nominalBridgeResistance,
                forwardCoeffs,
                (uint)forwardCoeffs.Length,
                reverseCoeffs,
                (uint)reverseCoeffs.Length,
                electricalUnits,
                physicalUnits,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Same arguments and order as the force and pressure two-point creators, with TorqueUnits
        /// for units.
        /// </summary>
        public void CreateAITorqueBridgeTwoPointLinChan(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            TorqueUnits units,
            BridgeConfiguration1 bridgeConfig,
            ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double nominalBridgeResistance,
            double firstElectricalVal,
            double secondElectricalVal,
            BridgeElectricalUnits electricalUnits,
            double firstPhysicalVal,
            double secondPhysicalVal,
            BridgePhysicalUnits physicalUnits,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAITorqueBridgeTwoPointLinChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                minVal,
                maxVal,
                units,
                bridgeConfig,
                voltageExcitSource,
                voltageExcitVal,
                nominalBridgeResistance,
                firstElectricalVal,
                secondElectricalVal,
                electricalUnits,
                firstPhysicalVal,
                secondPhysicalVal,
                physicalUnits,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Same as the force and pressure table creators, with TorqueUnits. The two arrays are sent
        /// with separate counts.
        /// </summary>
        public void CreateAITorqueBridgeTableChan(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            TorqueUnits units,
            BridgeConfiguration1 bridgeConfig,
            ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double nominalBridgeResistance,
            double[] electricalVals,
            BridgeElectricalUnits electricalUnits,
            double[] physicalVals,
            BridgePhysicalUnits physicalUnits,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAITorqueBridgeTableChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                minVal,
                maxVal,
                units,
                bridgeConfig,
                voltageExcitSource,
                voltageExcitVal,
                nominalBridgeResistance,
                electricalVals,
                (uint)electricalVals.Length,
                electricalUnits,
                physicalVals,
                (uint)physicalVals.Length,
                physicalUnits,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Same as the force and pressure polynomial creators, with TorqueUnits. The coefficient
        /// counts come from each array's Length.
        /// </summary>
        public void CreateAITorqueBridgePolynomialChan(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            TorqueUnits units,
            BridgeConfiguration1 bridgeConfig,
            ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double nominalBridgeResistance,
            double[] forwardCoeffs,
            double[] reverseCoeffs,
            BridgeElectricalUnits electricalUnits,
            BridgePhysicalUnits physicalUnits,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAITorqueBridgePolynomialChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                minVal,
                maxVal,
                units,
                bridgeConfig,
                voltageExcitSource,
                voltageExcitVal,
                nominalBridgeResistance,
                forwardCoeffs,
                (uint)forwardCoeffs.Length,
                reverseCoeffs,
                (uint)reverseCoeffs.Length,
                electricalUnits,
                physicalUnits,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Bridge channel without a scaling table or points. The bridge configuration, excitation
        /// and nominal resistance are followed directly by customScaleName.
        /// </summary>
        public void CreateAIBridgeChan(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            BridgeUnits units,
            BridgeConfiguration1 bridgeConfig,
            ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double nominalBridgeResistance,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAIBridgeChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                minVal,
                maxVal,
                units,
                bridgeConfig,
                voltageExcitSource,
                voltageExcitVal,
                nominalBridgeResistance,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Voltage channel with excitation. useExcitForScaling is an int, not a bool, and it is
        /// forwarded as-is just before customScaleName.
        /// </summary>
        public void CreateAIVoltageChanWithExcit(
            string physicalChannel,
            string nameToAssignToChannel,
            InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            VoltageUnits2 units,
            BridgeConfiguration1 bridgeConfig,
            ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            int useExcitForScaling,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAIVoltageChanWithExcit(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                terminalConfig,
                minVal,
                maxVal,
                units,
                bridgeConfig,
                voltageExcitSource,
                voltageExcitVal,
                useExcitForScaling,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// The smallest creator here: only the channel, the name and units are sent, with no limits
        /// and no custom scale.
        /// </summary>
        public void CreateAITempBuiltInSensorChan(
            string physicalChannel,
            string nameToAssignToChannel,
            TemperatureUnits units)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);

            DaqException.ThrowOnError(Native.DAQmxCreateAITempBuiltInSensorChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                units), this.logger);
        }

        /// <summary>
        /// Acceleration channel with current excitation. sensitivity and sensitivityUnits come
        /// right after units, and the excitation source and value come after them.
        /// </summary>
        public void CreateAIAccelChan(
            string physicalChannel,
            string nameToAssignToChannel,
            InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            AccelUnits2 units,
            double sensitivity,
            AccelSensitivityUnits1 sensitivityUnits,
            ExcitationSource currentExcitSource,
            double currentExcitVal,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAIAccelChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                terminalConfig,
                minVal,
                maxVal,
                units,
                sensitivity,
                sensitivityUnits,
                currentExcitSource,
                currentExcitVal,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Same shape as CreateAIAccelChan, with velocity units and velocity sensitivity units.
        /// </summary>
        public void CreateAIVelocityIEPEChan(
            string physicalChannel,
            string nameToAssignToChannel,
            InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            VelocityUnits units,
            double sensitivity,
            VelocityIEPESensorSensitivityUnits sensitivityUnits,
            ExcitationSource currentExcitSource,
            double currentExcitVal,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAIVelocityIEPEChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                terminalConfig,
                minVal,
                maxVal,
                units,
                sensitivity,
                sensitivityUnits,
                currentExcitSource,
                currentExcitVal,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Same shape as CreateAIAccelChan, with force units and force sensitivity units.
        /// </summary>
        public void CreateAIForceIEPEChan(
            string physicalChannel,
            string nameToAssignToChannel,
            InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            ForceUnits1 units,
            double sensitivity,
            ForceIEPESensorSensitivityUnits sensitivityUnits,
            ExcitationSource currentExcitSource,
            double currentExcitVal,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAIForceIEPEChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                terminalConfig,
                minVal,
                maxVal,
                units,
                sensitivity,
                sensitivityUnits,
                currentExcitSource,
                currentExcitVal,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Takes no minVal or maxVal. micSensitivity and maxSndPressLevel follow units, then the
        /// current excitation source and value.
        /// </summary>
        public void CreateAIMicrophoneChan(
            string physicalChannel,
            string nameToAssignToChannel,
            InputTermCfg terminalConfig,
            SoundPressureUnits1 units,
            double micSensitivity,
            double maxSndPressLevel,
            ExcitationSource currentExcitSource,
            double currentExcitVal,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAIMicrophoneChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                terminalConfig,
                units,
                micSensitivity,
                maxSndPressLevel,
                currentExcitSource,
                currentExcitVal,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Same shape as CreateAIVoltageChan, with ChargeUnits in place of voltage units.
        /// </summary>
        public void CreateAIChargeChan(
            string physicalChannel,
            string nameToAssignToChannel,
            InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            ChargeUnits units,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAIChargeChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                terminalConfig,
                minVal,
                maxVal,
                units,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Charge-based acceleration: sensitivity and its units follow units, with no excitation
        /// arguments.
        /// </summary>
        public void CreateAIAccelChargeChan(
            string physicalChannel,
            string nameToAssignToChannel,
            InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            AccelUnits2 units,
            double sensitivity,
            AccelChargeSensitivityUnits sensitivityUnits,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAIAccelChargeChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                terminalConfig,
                minVal,
                maxVal,
                units,
                sensitivity,
                sensitivityUnits,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Acceleration channel with voltage excitation. Like CreateAIVoltageChanWithExcit, it
        /// forwards useExcitForScaling as an int just before customScaleName.
        /// </summary>
        public void CreateAIAccel4WireDCVoltageChan(
            string physicalChannel,
            string nameToAssignToChannel,
            InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            AccelUnits2 units,
            double sensitivity,
            AccelSensitivityUnits1 sensitivityUnits,
            ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            int useExcitForScaling,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAIAccel4WireDCVoltageChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                terminalConfig,
                minVal,
                maxVal,
                units,
                sensitivity,
                sensitivityUnits,
                voltageExcitSource,
                voltageExcitVal,
                useExcitForScaling,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Linear position channel. voltageExcitFreq and the wire mode follow the excitation value.
        /// The wire-mode parameter has the same name as its enum type, ACExcitWireMode, so inside
        /// this method that name refers to the argument.
        /// </summary>
        public void CreateAIPosLVDTChan(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            LengthUnits2 units,
            double sensitivity,
            LVDTSensitivityUnits1 sensitivityUnits,
            ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double voltageExcitFreq,
            ACExcitWireMode ACExcitWireMode,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAIPosLVDTChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                minVal,
                maxVal,
                units,
                sensitivity,
                sensitivityUnits,
                voltageExcitSource,
                voltageExcitVal,
                voltageExcitFreq,
                ACExcitWireMode,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Same arguments and order as CreateAIPosLVDTChan, with angle units and RVDT sensitivity
        /// units.
        /// </summary>
        public void CreateAIPosRVDTChan(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            AngleUnits1 units,
            double sensitivity,
            RVDTSensitivityUnits1 sensitivityUnits,
            ExcitationSource voltageExcitSource,
            double voltageExcitVal,
            double voltageExcitFreq,
            ACExcitWireMode ACExcitWireMode,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAIPosRVDTChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                minVal,
                maxVal,
                units,
                sensitivity,
                sensitivityUnits,
                voltageExcitSource,
                voltageExcitVal,
                voltageExcitFreq,
                ACExcitWireMode,
                _customScaleName), this.logger);
        }

        /// <summary>
        /// Position channel with sensitivity and its units but no excitation arguments.
        /// customScaleName is the last argument, as in most creators here.
        /// </summary>
        public void CreateAIPosEddyCurrProxProbeChan(
            string physicalChannel,
            string nameToAssignToChannel,
            double minVal,
            double maxVal,
            LengthUnits2 units,
            double sensitivity,
            EddyCurrentProxProbeSensitivityUnits sensitivityUnits,
            string customScaleName)
        {
            byte[] _physicalChannel = Utf8.ConvertString(physicalChannel);
            byte[] _nameToAssignToChannel = Utf8.ConvertString(nameToAssignToChannel);
            byte[] _customScaleName = Utf8.ConvertString(customScaleName);

            DaqException.ThrowOnError(Native.DAQmxCreateAIPosEddyCurrProxProbeChan(
                this.handle,
                _physicalChannel,
                _nameToAssignToChannel,
                minVal,
                maxVal,
                units,
                sensitivity,
                sensitivityUnits,
                _customScaleName), this.logger);
        }
    }
}
