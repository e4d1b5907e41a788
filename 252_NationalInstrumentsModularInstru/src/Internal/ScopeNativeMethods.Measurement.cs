/*
 * Forwards each scope driver operation to one of two native entry points that differ only in the
 * suffix 64 or 32, and picks between them using the cached process bitness in Is64BitProcess.
 * Every wrapper has the same shape. The native status code is stored in ret and returned
 * untouched, with no exception thrown and no argument checks, so callers must inspect the integer
 * themselves. Out parameters and caller-allocated arrays or StringBuilder buffers pass straight
 * through, and the session handle vi goes as given to whichever entry point runs.
 */
using System;
using System.Text;
using System.Security;

namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
    #region Native Method

    internal static partial class ScopeNativeMethods
    {
        #region fetch

        /// <summary>
        /// Fetches one record of 16-bit samples into the caller's waveformArray. waveformSize is
        /// forwarded separately from the array, and this wrapper never compares it with
        /// waveformArray.Length. gainFactor and verticalOffset come back beside the raw samples
        /// rather than being applied to them here.
        /// </summary>
        internal static int FetchMultiBinary16Waveform(uint vi, string channelName, int recordNumber, int retrievalOffset, int waveformSize, short[] waveformArray, out int actualPoints, out double initialX, out double XIncrement, out double gainFactor, out double verticalOffset)
        {
            // The zero start value is overwritten on both branches, so it is never returned
            // without a native call having run.
            int ret = 0;
            // Only one branch runs per call. Because either native call assigns every out
            // parameter, the compiler's definite-assignment rule holds on both paths.
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_FetchMultiBinary16Waveform64(vi, channelName, recordNumber, retrievalOffset, waveformSize, waveformArray, out actualPoints, out initialX, out XIncrement, out gainFactor, out verticalOffset);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_FetchMultiBinary16Waveform32(vi, channelName, recordNumber, retrievalOffset, waveformSize, waveformArray, out actualPoints, out initialX, out XIncrement, out gainFactor, out verticalOffset);
            }
            // The native status code is returned unchanged; deciding what it means is left to the
            // caller.
            return ret;
        }

        /// <summary>
        /// Same as the 16-bit fetch but fills an int[] with 32-bit samples. Any range check on
        /// recordNumber and retrievalOffset is left to the native call.
        /// </summary>
        internal static int FetchMultiBinary32Waveform(uint vi, string channelName, int recordNumber, int retrievalOffset, int waveformSize, int[] waveformArray, out int actualPoints, out double initialX, out double XIncrement, out double gainFactor, out double verticalOffset)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_FetchMultiBinary32Waveform64(vi, channelName, recordNumber, retrievalOffset, waveformSize, waveformArray, out actualPoints, out initialX, out XIncrement, out gainFactor, out verticalOffset);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_FetchMultiBinary32Waveform32(vi, channelName, recordNumber, retrievalOffset, waveformSize, waveformArray, out actualPoints, out initialX, out XIncrement, out gainFactor, out verticalOffset);
            }
            return ret;
        }

        /// <summary>
        /// Fills two caller-owned double arrays, minWaveform and maxWaveform, in one call.
        /// waveformSize travels as a separate count, so keeping it consistent with the arrays'
        /// lengths is the caller's job.
        /// </summary>
        internal static int FetchMinMaxWaveform(uint vi, string channelName, int waveformSize, double[] minWaveform, double[] maxWaveform, out int actualPoints, out double initialX, out double XIncrement)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_FetchMinMaxWaveform64(vi, channelName, waveformSize, minWaveform, maxWaveform, out actualPoints, out initialX, out XIncrement);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_FetchMinMaxWaveform32(vi, channelName, waveformSize, minWaveform, maxWaveform, out actualPoints, out initialX, out XIncrement);
            }
            return ret;
        }

        /// <summary>
        /// Differs from FetchMinMaxWaveform only by the extra maxTime argument, which sits between
        /// waveformSize and the arrays. Argument order must match the native signature exactly,
        /// since P/Invoke binds arguments by position.
        /// </summary>
        internal static int ReadMinMaxWaveform(uint vi, string channelName, int waveformSize, int maxTime, double[] minWaveform, double[] maxWaveform, out int actualPoints, out double initialX, out double XIncrement)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_ReadMinMaxWaveform64(vi, channelName, waveformSize, maxTime, minWaveform, maxWaveform, out actualPoints, out initialX, out XIncrement);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_ReadMinMaxWaveform32(vi, channelName, waveformSize, maxTime, minWaveform, maxWaveform, out actualPoints, out initialX, out XIncrement);
            }
            return ret;
        }
           
        /// <summary>
        /// Multi-record form of the min/max fetch. recordNumber and retrievalOffset come before
        /// waveformSize, the same order as in the binary multi-record fetch wrappers above.
        /// </summary>
        internal static int FetchMultiMinMaxWaveform(uint vi, string channelName, int recordNumber, int retrievalOffset, int waveformSize, double[] minWaveform, double[] maxWaveform, out int actualPoints, out double initialX, out double XIncrement)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_FetchMultiMinMaxWaveform64(vi, channelName, recordNumber, retrievalOffset, waveformSize, minWaveform, maxWaveform, out actualPoints, out initialX, out XIncrement);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_FetchMultiMinMaxWaveform32(vi, channelName, recordNumber, retrievalOffset, waveformSize, minWaveform, maxWaveform, out actualPoints, out initialX, out XIncrement);
            }
            return ret;
        }
           
        /// <summary>
        /// Tests a single double taken from a fetched waveform. The answer comes back as a ushort
        /// rather than a bool, so callers compare isInvalid with zero instead of using it directly
        /// as a condition.
        /// </summary>
        internal static int IsInvalidWfmElement(uint vi, double elementValue, out ushort isInvalid)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_IsInvalidWfmElement64(vi, elementValue, out isInvalid);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_IsInvalidWfmElement32(vi, elementValue, out isInvalid);
            }
            return ret;
        }
           
        /// <summary>
        /// Returns six statistics through out parameters in one native call. Nothing is computed on
        /// the managed side, so mean, stdev, min, max and numInStats are exactly what the native
        /// code reports.
        /// </summary>
        internal static int FetchWaveformMeasurementStats(uint vi, string channel, int recordNumber, int measFunction, out double measurement, out double mean, out double stdev, out double min, out double max, out int numInStats)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_FetchWaveformMeasurementStats64(vi, channel, recordNumber, measFunction, out measurement, out mean, out stdev, out min, out max, out numInStats);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_FetchWaveformMeasurementStats32(vi, channel, recordNumber, measFunction, out measurement, out mean, out stdev, out min, out max, out numInStats);
            }
            return ret;
        }
           
        /// <summary>
        /// measFunction is a plain int, so no enum value is checked here. measArraySize is
        /// forwarded apart from measArray, which leaves any agreement between the two to the
        /// caller.
        /// </summary>
        internal static int FetchWaveformMeasurementArray(uint vi, string channel, int recordNumber, int measFunction, int measArraySize, double[] measArray, out int actualPoints, out double initialX, out double XIncrement)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_FetchWaveformMeasurementArray64(vi, channel, recordNumber, measFunction, measArraySize, measArray, out actualPoints, out initialX, out XIncrement);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_FetchWaveformMeasurementArray32(vi, channel, recordNumber, measFunction, measArraySize, measArray, out actualPoints, out initialX, out XIncrement);
            }
            return ret;
        }

        #endregion

        #region configure
           
        /// <summary>
        /// The three levels are forwarded in low, mid, high order with no check that low ≤ mid ≤
        /// high. Swapped arguments at a call site would compile and reach the driver unchanged.
        /// </summary>
        internal static int ConfigureRefLevels(uint vi, double low, double mid, double high)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_ConfigureRefLevels64(vi, low, mid, high);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_ConfigureRefLevels32(vi, low, mid, high);
            }
            return ret;
        }

        #endregion

        #region read

        /// <summary>
        /// maxTime is handed to the native read as given. C# counts measurement as assigned after
        /// either branch, whatever status comes back, so callers check ret before using the value.
        /// </summary>
        internal static int ReadWaveformMeasurement(uint vi, string channel, int measFunction, int maxTime, out double measurement)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_ReadWaveformMeasurement64(vi, channel, measFunction, maxTime, out measurement);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_ReadWaveformMeasurement32(vi, channel, measFunction, maxTime, out measurement);
            }
            return ret;
        }

        #endregion

        #region fetch

        /// <summary>
        /// Fetch counterpart of ReadWaveformMeasurement. It takes no maxTime, so no timeout is
        /// supplied from here.
        /// </summary>
        internal static int FetchWaveformMeasurement(uint vi, string channel, int measFunction, out double measurement)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_FetchWaveformMeasurement64(vi, channel, measFunction, out measurement);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_FetchWaveformMeasurement32(vi, channel, measFunction, out measurement);
            }
            return ret;
        }
           
        /// <summary>
        /// Adds recordNumber before measFunction. Swapping these two ints at a call site would
        /// still compile, so the order shown here is the one to follow.
        /// </summary>
        internal static int FetchMultiWaveformMeasurement(uint vi, string channel, int recordNumber, int measFunction, out double measurement)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_FetchMultiWaveformMeasurement64(vi, channel, recordNumber, measFunction, out measurement);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_FetchMultiWaveformMeasurement32(vi, channel, recordNumber, measFunction, out measurement);
            }
            return ret;
        }

        #endregion

        #region wait

        /// <summary>
        /// Forwards only the handle and maxTime. With no out parameters, the returned status is the
        /// only result.
        /// </summary>
        internal static int WaitForAcquisitionToFinish(uint vi, int maxTime)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_WaitForAcquisitionToFinish64(vi, maxTime);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_WaitForAcquisitionToFinish32(vi, maxTime);
            }
            return ret;
        }

        #endregion

        #region configure

        /// <summary>
        /// triggerEvent is an int and triggerOutput a string, both forwarded as given. The string
        /// is converted by the P/Invoke marshaller, not by code here.
        /// </summary>
        internal static int ConfigureTriggerOutput(uint vi, int triggerEvent, string triggerOutput)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_ConfigureTriggerOutput64(vi, triggerEvent, triggerOutput);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_ConfigureTriggerOutput32(vi, triggerEvent, triggerOutput);
            }
            return ret;
        }

        /// <summary>
        /// Passes the TV format, event and polarity as ints in that order. Values from the public
        /// TV trigger enumerations therefore need an explicit cast at the call site.
        /// </summary>
        internal static int ConfigureTVTriggerSource(uint vi, string source, int TVSignalFormat, int TVEvent, int TVPolarity)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_ConfigureTVTriggerSource64(vi, source, TVSignalFormat, TVEvent, TVPolarity);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_ConfigureTVTriggerSource32(vi, source, TVSignalFormat, TVEvent, TVPolarity);
            }
            return ret;
        }

        /// <summary>
        /// The line number goes straight to the native call without a range check.
        /// </summary>
        internal static int ConfigureTVTriggerLineNumber(uint vi, int tvLineNumber)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_ConfigureTVTriggerLineNumber64(vi, tvLineNumber);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_ConfigureTVTriggerLineNumber32(vi, tvLineNumber);
            }
            return ret;
        }

        /// <summary>
        /// Forwards level and glitchWidth as doubles ahead of the two int selectors. No unit
        /// conversion or validation happens in this wrapper.
        /// </summary>
        internal static int ConfigureGlitchTriggerSource(uint vi, string triggerSource, double level, double glitchWidth, int glitchPolarity, int glitchCondition)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_ConfigureGlitchTriggerSource64(vi, triggerSource, level, glitchWidth, glitchPolarity, glitchCondition);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_ConfigureGlitchTriggerSource32(vi, triggerSource, level, glitchWidth, glitchPolarity, glitchCondition);
            }
            return ret;
        }

        /// <summary>
        /// Both width thresholds are forwarded unchanged, low then high, with no check that the low
        /// value is below the high one.
        /// </summary>
        internal static int ConfigureWidthTriggerSource(uint vi, string triggerSource, double level, double widthLowThreshold, double widthHighTreshold, int widthPolarity, int widthCondition)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_ConfigureWidthTriggerSource64(vi, triggerSource, level, widthLowThreshold, widthHighTreshold, widthPolarity, widthCondition);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_ConfigureWidthTriggerSource32(vi, triggerSource, level, widthLowThreshold, widthHighTreshold, widthPolarity, widthCondition);
            }
            return ret;
        }

        /// <summary>
        /// Same pattern as the width wrapper but without a level argument. The two runt thresholds
        /// and the polarity are forwarded as given.
        /// </summary>
        internal static int ConfigureRuntTriggerSource(uint vi, string triggerSource, double runtLowThreshold, double runtHighTreshold, int runtPolarity)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_ConfigureRuntTriggerSource64(vi, triggerSource, runtLowThreshold, runtHighTreshold, runtPolarity);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_ConfigureRuntTriggerSource32(vi, triggerSource, runtLowThreshold, runtHighTreshold, runtPolarity);
            }
            return ret;
        }
           
        #endregion

        #region Misc

        /// <summary>
        /// calibrationOperation is a plain int and referenceVoltage a double, both passed
        /// unchanged. Values of the int-based ScopeCalibrationType enum fit this parameter after a
        /// cast.
        /// </summary>
        internal static int Calibrate(uint vi, string channel, int calibrationOperation, double referenceVoltage)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_Calibrate64(vi, channel, calibrationOperation, referenceVoltage);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_Calibrate32(vi, channel, calibrationOperation, referenceVoltage);
            }
            return ret;
        }

        #endregion

        #region errors

        /// <summary>
        /// errMessage is a StringBuilder, which P/Invoke marshals as a writable character buffer
        /// sized by its capacity. The caller must give it enough capacity before the call.
        /// </summary>
        internal static int ErrorQuery(uint vi, out int errCode, System.Text.StringBuilder errMessage)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_error_query64(vi, out errCode, errMessage);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_error_query32(vi, out errCode, errMessage);
            }
            return ret;
        }

        /// <summary>
        /// Returns two error codes and fills errorElaboration the same way ErrorQuery fills
        /// errMessage, so the same capacity rule applies.
        /// </summary>
        internal static int GetErrorInfo(uint vi, out int primaryError, out int secondaryError, System.Text.StringBuilder errorElaboration)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_GetErrorInfo64(vi, out primaryError, out secondaryError, errorElaboration);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_GetErrorInfo32(vi, out primaryError, out secondaryError, errorElaboration);
            }
            return ret;
        }

        /// <summary>
        /// Takes only the handle, and its only result is the returned status.
        /// </summary>
        internal static int ClearErrorInfo(uint vi)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_ClearErrorInfo64(vi);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_ClearErrorInfo32(vi);
            }
            return ret;
        }

        /// <summary>
        /// Turns an error code into text in the caller's StringBuilder. The code is supplied by the
        /// caller, not read from the session, and the buffer capacity rule from ErrorQuery applies
        /// here too.
        /// </summary>
        internal static int ErrorMessage(uint vi, int errorCode, System.Text.StringBuilder errorMessage)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_error_message64(vi, errorCode, errorMessage);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_error_message32(vi, errorCode, errorMessage);
            }
            return ret;
        }

        #endregion

        #region attributes

        /// <summary>
        /// Takes no file name or buffer, only the handle. The outcome is known only from the
        /// returned status.
        /// </summary>
        internal static int ExportAttributes(uint vi)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_ExportAttributes64(vi);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_ExportAttributes32(vi);
            }
            return ret;
        }

        /// <summary>
        /// Counterpart of ExportAttributes with the same single handle argument and status-only
        /// result.
        /// </summary>
        internal static int ImportAttributes(uint vi)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_ImportAttributes64(vi);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_ImportAttributes32(vi);
            }
            return ret;
        }

        #endregion

        #region register

        /// <summary>
        /// size and offset are forwarded without validation. The register content comes back as a
        /// uint whatever size is passed.
        /// </summary>
        internal static int ReadRegister(uint vi, int size, int offset, out uint value)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_ReadRegister64(vi, size, offset, out value);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_ReadRegister32(vi, size, offset, out value);
            }
            return ret;
        }

        /// <summary>
        /// value is forwarded as a full uint. Any narrowing to the requested size is left to the
        /// native call.
        /// </summary>
        internal static int WriteRegister(uint vi, int size, int offset, uint value)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_WriteRegister64(vi, size, offset, value);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_WriteRegister32(vi, size, offset, value);
            }
            return ret;
        }

        #endregion

        #region session

        /// <summary>
        /// resourceName, IDQuery, reset and vi are all forwarded by value, in the order the native
        /// signature expects. IDQuery and reset are ushort flags rather than bools.
        /// </summary>
        internal static int IviInit(string resourceName, ushort IDQuery, ushort reset, uint vi)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_IviInit64(resourceName, IDQuery, reset, vi);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_IviInit32(resourceName, IDQuery, reset, vi);
            }
            return ret;
        }

        /// <summary>
        /// Forwards only the handle and returns the native status.
        /// </summary>
        internal static int IviClose(uint vi)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_IviClose64(vi);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_IviClose32(vi);
            }
            return ret;
        }

        #endregion

        #region parse

        /// <summary>
        /// The channel string is parsed on the native side, and the count comes back in
        /// numChannels. No parsing happens in managed code.
        /// </summary>
        internal static int ParseNumberOfChannels(uint vi, string channel, out uint numChannels)
        {
            int ret = 0;
            if (Is64BitProcess)
            {
                // call 64 bit native method
                ret = telveRex_ParseNumberOfChannels64(vi, channel, out numChannels);
            }
            else
            {
                // call 32 bit native method
                ret = telveRex_ParseNumberOfChannels32(vi, channel, out numChannels);
            }
            return ret;
        }

        #endregion

        /// <summary>
        /// Read once from Environment.Is64BitProcess when the type is initialized. A process's
        /// bitness cannot change while it runs, so every wrapper picks the same entry point suffix
        /// for the whole run, and the runtime sets the field before any wrapper reads it.
        /// </summary>
        private static bool Is64BitProcess = Environment.Is64BitProcess;
    }

    #endregion
}
