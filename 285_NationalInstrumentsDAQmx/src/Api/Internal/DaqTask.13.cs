/*
 * Exposes a set of task timing, handshake and clock properties as Get, Set and Reset methods. Each
 * method sends the task's handle to the matching Native entry point and hands the returned status
 * code, with the logger, to DaqException.ThrowOnError. Number and enum getters preset their out
 * value and let the native call fill it by ref. String getters run a loop that first queries the
 * size, then allocates a buffer and fetches into it, using Utf8.Builder. String inputs and
 * deviceNames filters are turned into bytes by Utf8.ConvertString before the call. The one
 * date-time property is converted between DateTime and CVITime by DaqTypeConversion in both
 * directions.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal sealed partial class DaqTask : System.IDisposable, IDaqTask
    {
        /// <summary>
        /// Reads a string property in two or more native calls. The first call passes an empty
        /// buffer and a length of zero, and a positive return is taken as the size to allocate. The
        /// second call fills a buffer of that size. Either of the two listed codes sends the loop
        /// back to a fresh size query. Any other result ends the loop.
        /// </summary>
        public void GetSampClkDigFltrTimebaseSrc(out string data)
        {
            // Starting at zero makes the first native call a size query rather than a read, so no
            // buffer size has to be guessed.
            int scratchLength = 0;
            Utf8.Builder dataBuilder;
            int error;
            while (true)
            {
                // A new builder is made on every pass so that the bytes handed to the native call
                // always match the current scratchLength. A builder left from an earlier, smaller
                // pass is never reused.
                dataBuilder = new Utf8.Builder(scratchLength);
                // The int length is cast to uint for the native signature. It is never negative
                // here, because it is either zero or a return value that was checked to be greater
                // than zero.
                error = Native.DAQmxGetSampClkDigFltrTimebaseSrc(handle, dataBuilder.Bytes, (uint) scratchLength);
                // These two specific codes restart the whole exchange from a length of zero. A
                // size learned earlier is thrown away and asked for again instead of being reused.
                if (error == -200234 || error == 200026)
                {
                    scratchLength = 0;
                    continue;
                }
                // A positive return is treated as a buffer size only right after a zero-length
                // query. For example, if the first call returns 12, scratchLength becomes 12 and
                // the next pass allocates for 12 and reads. A positive return once a buffer is in
                // place ends the loop instead.
                if (0 < error && scratchLength == 0)
                {
                    scratchLength = error;
                    continue;
                }
                // Reached on zero, on a negative code other than the one listed, or on a positive
                // code after a buffer was supplied. That final code is what goes to ThrowOnError
                // below.
                break;
            }
            // data is taken from the builder before the error check, so the out parameter is
            // assigned even when ThrowOnError then throws.
            data = dataBuilder.ToString();
            // Receives the last native code from the loop, not the earlier size-query result, so
            // only the outcome of the final call is reported.
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// The managed string is turned into UTF-8 bytes by Utf8.ConvertString before the call. The
        /// native side receives only the byte array.
        /// </summary>
        public void SetSampClkDigFltrTimebaseSrc(string data)
        {
            byte[] dataNative = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetSampClkDigFltrTimebaseSrc(handle, dataNative), logger);
        }

        /// <summary>
        /// Reset takes only the handle. Its status code goes through the same ThrowOnError path as
        /// the getters and setters.
        /// </summary>
        public void ResetSampClkDigFltrTimebaseSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkDigFltrTimebaseSrc(handle), logger);
        }

        /// <summary>
        /// data is set to zero first because a ref argument must be definitely assigned. The native
        /// call then writes the property value over it.
        /// </summary>
        public void GetSampClkDigFltrTimebaseRate(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSampClkDigFltrTimebaseRate(handle, ref data), logger);
        }

        /// <summary>
        /// The double goes straight to the native setter with no range check in this method.
        /// Rejection of a value shows up only as an error code passed to ThrowOnError.
        /// </summary>
        public void SetSampClkDigFltrTimebaseRate(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkDigFltrTimebaseRate(handle, data), logger);
        }

        public void ResetSampClkDigFltrTimebaseRate()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkDigFltrTimebaseRate(handle), logger);
        }

        /// <summary>
        /// The property is carried as a plain int in both directions. No conversion to or from bool
        /// happens in this wrapper.
        /// </summary>
        public void GetSampClkDigSyncEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSampClkDigSyncEnable(handle, ref data), logger);
        }

        /// <summary>
        /// The int is passed through unchanged, so any nonzero value reaches the native side as
        /// given.
        /// </summary>
        public void SetSampClkDigSyncEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkDigSyncEnable(handle, data), logger);
        }

        public void ResetSampClkDigSyncEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkDigSyncEnable(handle), logger);
        }

        /// <summary>
        /// Follows the same preset-then-fill pattern as the other int getters. The zero is only
        /// there to satisfy definite assignment for ref.
        /// </summary>
        public void GetSampClkWriteWfmUseInitialWfmDT(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSampClkWriteWfmUseInitialWfmDT(handle, ref data), logger);
        }

        public void SetSampClkWriteWfmUseInitialWfmDT(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkWriteWfmUseInitialWfmDT(handle, data), logger);
        }

        public void ResetSampClkWriteWfmUseInitialWfmDT()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkWriteWfmUseInitialWfmDT(handle), logger);
        }

        /// <summary>
        /// Same pattern for a double: zero is preset and then overwritten by the native call when
        /// it succeeds.
        /// </summary>
        public void GetHshkDelayAfterXfer(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetHshkDelayAfterXfer(handle, ref data), logger);
        }

        public void SetHshkDelayAfterXfer(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetHshkDelayAfterXfer(handle, data), logger);
        }

        public void ResetHshkDelayAfterXfer()
        {
            DaqException.ThrowOnError(Native.DAQmxResetHshkDelayAfterXfer(handle), logger);
        }

        /// <summary>
        /// The enum is preset to its default value so it can be passed by ref. The native call
        /// writes the actual member value into it.
        /// </summary>
        public void GetHshkStartCond(out HandshakeStartCondition data)
        {
            data = default(HandshakeStartCondition);
            DaqException.ThrowOnError(Native.DAQmxGetHshkStartCond(handle, ref data), logger);
        }

        /// <summary>
        /// The enum value is handed over as is. This method does not check whether it is a defined
        /// member.
        /// </summary>
        public void SetHshkStartCond(HandshakeStartCondition data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetHshkStartCond(handle, data), logger);
        }

        public void ResetHshkStartCond()
        {
            DaqException.ThrowOnError(Native.DAQmxResetHshkStartCond(handle), logger);
        }

        public void GetHshkSampleInputDataWhen(out SampleInputDataWhen data)
        {
            data = default(SampleInputDataWhen);
            DaqException.ThrowOnError(Native.DAQmxGetHshkSampleInputDataWhen(handle, ref data), logger);
        }

        public void SetHshkSampleInputDataWhen(SampleInputDataWhen data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetHshkSampleInputDataWhen(handle, data), logger);
        }

        public void ResetHshkSampleInputDataWhen()
        {
            DaqException.ThrowOnError(Native.DAQmxResetHshkSampleInputDataWhen(handle), logger);
        }
        /// <summary>
        /// Uses the same size-query, allocate and read loop as the first string getter, applied to
        /// a different native entry point.
        /// </summary>
        public void GetChangeDetectDIRisingEdgePhysicalChans(out string data)
        {
            int scratchLength = 0;
            Utf8.Builder dataBuilder;
            int error;
            while (true)
            {
                dataBuilder = new Utf8.Builder(scratchLength);
                // The buffer pointer and its length go together, so a zero-length first pass asks
                // only for the needed size.
                error = Native.DAQmxGetChangeDetectDIRisingEdgePhysicalChans(handle, dataBuilder.Bytes, (uint) scratchLength);
                if (error == -200234 || error == 200026)
                {
                    scratchLength = 0;
                    continue;
                }
                // A positive return right after a zero-length pass is taken as the size for the
                // next allocation.
                if (0 < error && scratchLength == 0)
                {
                    scratchLength = error;
                    continue;
                }
                break;
            }
            // Assigned before the error check, so callers that catch the exception still have data
            // set.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// The string is converted to bytes before the native setter is called. The converted array
        /// is used only for this single call.
        /// </summary>
        public void SetChangeDetectDIRisingEdgePhysicalChans(string data)
        {
            byte[] dataNative = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetChangeDetectDIRisingEdgePhysicalChans(handle, dataNative), logger);
        }

        public void ResetChangeDetectDIRisingEdgePhysicalChans()
        {
            DaqException.ThrowOnError(Native.DAQmxResetChangeDetectDIRisingEdgePhysicalChans(handle), logger);
        }

        /// <summary>
        /// Same string-read loop. A size of zero on the first pass triggers allocation only if the
        /// native call returns a positive count.
        /// </summary>
        public void GetChangeDetectDIFallingEdgePhysicalChans(out string data)
        {
            int scratchLength = 0;
            Utf8.Builder dataBuilder;
            int error;
            while (true)
            {
                dataBuilder = new Utf8.Builder(scratchLength);
                // Passing scratchLength lets the native side know how much room the builder's
                // bytes provide on this pass.
                error = Native.DAQmxGetChangeDetectDIFallingEdgePhysicalChans(handle, dataBuilder.Bytes, (uint) scratchLength);
                if (error == -200234 || error == 200026)
                {
                    scratchLength = 0;
                    continue;
                }
                if (0 < error && scratchLength == 0)
                {
                    scratchLength = error;
                    continue;
                }
                break;
            }
            // The builder from the last pass holds the result, because every earlier builder was
            // replaced at the top of each loop pass.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(error, logger);
        }

        public void SetChangeDetectDIFallingEdgePhysicalChans(string data)
        {
            byte[] dataNative = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetChangeDetectDIFallingEdgePhysicalChans(handle, dataNative), logger);
        }

        public void ResetChangeDetectDIFallingEdgePhysicalChans()
        {
            DaqException.ThrowOnError(Native.DAQmxResetChangeDetectDIFallingEdgePhysicalChans(handle), logger);
        }

        /// <summary>
        /// Preset to zero and then filled by ref. The value travels as an int, not a bool.
        /// </summary>
        public void GetChangeDetectDITristate(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetChangeDetectDITristate(handle, ref data), logger);
        }

        public void SetChangeDetectDITristate(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetChangeDetectDITristate(handle, data), logger);
        }

        public void ResetChangeDetectDITristate()
        {
            DaqException.ThrowOnError(Native.DAQmxResetChangeDetectDITristate(handle), logger);
        }

        /// <summary>
        /// Follows the same int getter pattern: zero is preset and then overwritten by the native
        /// call.
        /// </summary>
        public void GetOnDemandSimultaneousAOEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetOnDemandSimultaneousAOEnable(handle, ref data), logger);
        }

        public void SetOnDemandSimultaneousAOEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetOnDemandSimultaneousAOEnable(handle, data), logger);
        }

        public void ResetOnDemandSimultaneousAOEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetOnDemandSimultaneousAOEnable(handle), logger);
        }

        /// <summary>
        /// The enum is preset to its default and then filled by the native call through ref.
        /// </summary>
        public void GetImplicitUnderflowBehavior(out UnderflowBehavior data)
        {
            data = default(UnderflowBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetImplicitUnderflowBehavior(handle, ref data), logger);
        }

        /// <summary>
        /// The enum is passed directly to the native setter without any validation in this wrapper.
        /// </summary>
        public void SetImplicitUnderflowBehavior(UnderflowBehavior data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetImplicitUnderflowBehavior(handle, data), logger);
        }

        public void ResetImplicitUnderflowBehavior()
        {
            DaqException.ThrowOnError(Native.DAQmxResetImplicitUnderflowBehavior(handle), logger);
        }

        /// <summary>
        /// This getter has no device filter. The Ex overload below adds a deviceNames argument
        /// ahead of the value.
        /// </summary>
        public void GetAIConvRate(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIConvRate(handle, ref data), logger);
        }

        public void SetAIConvRate(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAIConvRate(handle, data), logger);
        }

        public void ResetAIConvRate()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAIConvRate(handle), logger);
        }

        /// <summary>
        /// deviceNames is converted to bytes first and passed before the ref value, after which
        /// data is preset and filled. Only the order of arguments separates this from the plain
        /// getter.
        /// </summary>
        public void GetAIConvRateEx(string deviceNames, out double data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIConvRateEx(handle, deviceNamesNative, ref data), logger);
        }

        /// <summary>
        /// The deviceNames bytes are passed ahead of the double. The value itself goes through
        /// unchanged.
        /// </summary>
        public void SetAIConvRateEx(string deviceNames, double data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxSetAIConvRateEx(handle, deviceNamesNative, data), logger);
        }

        /// <summary>
        /// Reset with a deviceNames argument converts the string and passes only the handle and the
        /// bytes to the native call.
        /// </summary>
        public void ResetAIConvRateEx(string deviceNames)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxResetAIConvRateEx(handle, deviceNamesNative), logger);
        }

        /// <summary>
        /// Read-only in this class, since only a getter is defined for this property. It uses the
        /// usual zero preset followed by a ref fill.
        /// </summary>
        public void GetAIConvMaxRate(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIConvMaxRate(handle, ref data), logger);
        }

        /// <summary>
        /// Same as the plain max-rate getter, with the converted deviceNames bytes added before the
        /// ref value.
        /// </summary>
        public void GetAIConvMaxRateEx(string deviceNames, out double data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIConvMaxRateEx(handle, deviceNamesNative, ref data), logger);
        }

        /// <summary>
        /// Same string-read loop, used here for the AI convert source.
        /// </summary>
        public void GetAIConvSrc(out string data)
        {
            int scratchLength = 0;
            Utf8.Builder dataBuilder;
            int error;
            while (true)
            {
                dataBuilder = new Utf8.Builder(scratchLength);
                error = Native.DAQmxGetAIConvSrc(handle, dataBuilder.Bytes, (uint) scratchLength);
                if (error == -200234 || error == 200026)
                {
                    scratchLength = 0;
                    continue;
                }
                if (0 < error && scratchLength == 0)
                {
                    scratchLength = error;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(error, logger);
        }

        public void SetAIConvSrc(string data)
        {
            byte[] dataNative = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAIConvSrc(handle, dataNative), logger);
        }

        public void ResetAIConvSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAIConvSrc(handle), logger);
        }

        /// <summary>
        /// deviceNames is converted once, before the loop, and the same bytes are reused on every
        /// retry. Only the output builder is rebuilt on each pass.
        /// </summary>
        public void GetAIConvSrcEx(string deviceNames, out string data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            int scratchLength = 0;
            Utf8.Builder dataBuilder;
            int error;
            while (true)
            {
                dataBuilder = new Utf8.Builder(scratchLength);
                // The device filter, the output buffer and its length are all passed on each pass.
                // The size query and the read therefore use the same deviceNames bytes.
                error = Native.DAQmxGetAIConvSrcEx(handle, deviceNamesNative, dataBuilder.Bytes, (uint) scratchLength);
                if (error == -200234 || error == 200026)
                {
                    scratchLength = 0;
                    continue;
                }
                // For example, if the zero-length query returns 20, the loop allocates for 20 and
                // calls again with the same deviceNames.
                if (0 < error && scratchLength == 0)
                {
                    scratchLength = error;
                    continue;
                }
                break;
            }
            // The result comes from the last builder, and data is set before the error code is
            // checked.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// Both strings are converted before the native call, and deviceNames goes first in the
        /// argument order.
        /// </summary>
        public void SetAIConvSrcEx(string deviceNames, string data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            byte[] dataNative = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAIConvSrcEx(handle, deviceNamesNative, dataNative), logger);
        }

        public void ResetAIConvSrcEx(string deviceNames)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxResetAIConvSrcEx(handle, deviceNamesNative), logger);
        }

        /// <summary>
        /// Edge1 is preset to its default so it can be passed by ref and then filled by the native
        /// call.
        /// </summary>
        public void GetAIConvActiveEdge(out Edge1 data)
        {
            data = default(Edge1);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvActiveEdge(handle, ref data), logger);
        }

        public void SetAIConvActiveEdge(Edge1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAIConvActiveEdge(handle, data), logger);
        }

        public void ResetAIConvActiveEdge()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAIConvActiveEdge(handle), logger);
        }

        /// <summary>
        /// The deviceNames string is converted before the enum is preset. The native call receives
        /// the bytes and then a ref to the enum.
        /// </summary>
        public void GetAIConvActiveEdgeEx(string deviceNames, out Edge1 data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            data = default(Edge1);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvActiveEdgeEx(handle, deviceNamesNative, ref data), logger);
        }

        public void SetAIConvActiveEdgeEx(string deviceNames, Edge1 data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxSetAIConvActiveEdgeEx(handle, deviceNamesNative, data), logger);
        }

        public void ResetAIConvActiveEdgeEx(string deviceNames)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxResetAIConvActiveEdgeEx(handle, deviceNamesNative), logger);
        }

        /// <summary>
        /// Because the value is a uint, a negative divisor cannot be expressed at this layer. Zero
        /// is preset and then overwritten.
        /// </summary>
        public void GetAIConvTimebaseDiv(out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIConvTimebaseDiv(handle, ref data), logger);
        }

        /// <summary>
        /// The unsigned value is passed straight through, so any range rule is left to the native
        /// call's error code.
        /// </summary>
        public void SetAIConvTimebaseDiv(uint data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAIConvTimebaseDiv(handle, data), logger);
        }

        public void ResetAIConvTimebaseDiv()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAIConvTimebaseDiv(handle), logger);
        }

        /// <summary>
        /// Follows the uint pattern with a device filter: the converted deviceNames bytes come
        /// before the ref value.
        /// </summary>
        public void GetAIConvTimebaseDivEx(string deviceNames, out uint data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIConvTimebaseDivEx(handle, deviceNamesNative, ref data), logger);
        }

        public void SetAIConvTimebaseDivEx(string deviceNames, uint data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxSetAIConvTimebaseDivEx(handle, deviceNamesNative, data), logger);
        }

        public void ResetAIConvTimebaseDivEx(string deviceNames)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxResetAIConvTimebaseDivEx(handle, deviceNamesNative), logger);
        }

        /// <summary>
        /// MIOAIConvertTbSrc is preset to its default and then filled by the native call through
        /// ref.
        /// </summary>
        public void GetAIConvTimebaseSrc(out MIOAIConvertTbSrc data)
        {
            data = default(MIOAIConvertTbSrc);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvTimebaseSrc(handle, ref data), logger);
        }

        public void SetAIConvTimebaseSrc(MIOAIConvertTbSrc data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAIConvTimebaseSrc(handle, data), logger);
        }

        public void ResetAIConvTimebaseSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAIConvTimebaseSrc(handle), logger);
        }

        /// <summary>
        /// Follows the device-filtered enum getter pattern: deviceNames is converted, data is
        /// preset, and the native call fills it.
        /// </summary>
        public void GetAIConvTimebaseSrcEx(string deviceNames, out MIOAIConvertTbSrc data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            data = default(MIOAIConvertTbSrc);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvTimebaseSrcEx(handle, deviceNamesNative, ref data), logger);
        }

        public void SetAIConvTimebaseSrcEx(string deviceNames, MIOAIConvertTbSrc data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxSetAIConvTimebaseSrcEx(handle, deviceNamesNative, data), logger);
        }

        public void ResetAIConvTimebaseSrcEx(string deviceNames)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxResetAIConvTimebaseSrcEx(handle, deviceNamesNative), logger);
        }

        /// <summary>
        /// DigitalWidthUnits2 is preset to its default and then filled by ref.
        /// </summary>
        public void GetDelayFromSampClkDelayUnits(out DigitalWidthUnits2 data)
        {
            data = default(DigitalWidthUnits2);
            DaqException.ThrowOnError(Native.DAQmxGetDelayFromSampClkDelayUnits(handle, ref data), logger);
        }

        public void SetDelayFromSampClkDelayUnits(DigitalWidthUnits2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDelayFromSampClkDelayUnits(handle, data), logger);
        }

        public void ResetDelayFromSampClkDelayUnits()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDelayFromSampClkDelayUnits(handle), logger);
        }

        /// <summary>
        /// The converted deviceNames bytes come first, and the enum is preset before the native
        /// call fills it.
        /// </summary>
        public void GetDelayFromSampClkDelayUnitsEx(string deviceNames, out DigitalWidthUnits2 data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            data = default(DigitalWidthUnits2);
            DaqException.ThrowOnError(Native.DAQmxGetDelayFromSampClkDelayUnitsEx(handle, deviceNamesNative, ref data), logger);
        }

        public void SetDelayFromSampClkDelayUnitsEx(string deviceNames, DigitalWidthUnits2 data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxSetDelayFromSampClkDelayUnitsEx(handle, deviceNamesNative, data), logger);
        }

        public void ResetDelayFromSampClkDelayUnitsEx(string deviceNames)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxResetDelayFromSampClkDelayUnitsEx(handle, deviceNamesNative), logger);
        }

        /// <summary>
        /// The delay is read as a double. Zero is preset for ref, and the meaning of the number
        /// depends on the units property read above.
        /// </summary>
        public void GetDelayFromSampClkDelay(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDelayFromSampClkDelay(handle, ref data), logger);
        }

        public void SetDelayFromSampClkDelay(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDelayFromSampClkDelay(handle, data), logger);
        }

        public void ResetDelayFromSampClkDelay()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDelayFromSampClkDelay(handle), logger);
        }

        /// <summary>
        /// The device-filtered delay read takes the same steps, with the converted deviceNames
        /// bytes added.
        /// </summary>
        public void GetDelayFromSampClkDelayEx(string deviceNames, out double data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDelayFromSampClkDelayEx(handle, deviceNamesNative, ref data), logger);
        }

        public void SetDelayFromSampClkDelayEx(string deviceNames, double data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxSetDelayFromSampClkDelayEx(handle, deviceNamesNative, data), logger);
        }

        public void ResetDelayFromSampClkDelayEx(string deviceNames)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxResetDelayFromSampClkDelayEx(handle, deviceNamesNative), logger);
        }

        /// <summary>
        /// An int enable flag: zero is preset and then overwritten by the native call.
        /// </summary>
        public void GetAIConvDigFltrEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIConvDigFltrEnable(handle, ref data), logger);
        }

        public void SetAIConvDigFltrEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrEnable(handle, data), logger);
        }

        public void ResetAIConvDigFltrEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrEnable(handle), logger);
        }

        /// <summary>
        /// The device-filtered enable flag is read by ref after deviceNames is converted to bytes.
        /// </summary>
        public void GetAIConvDigFltrEnableEx(string deviceNames, out int data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIConvDigFltrEnableEx(handle, deviceNamesNative, ref data), logger);
        }

        public void SetAIConvDigFltrEnableEx(string deviceNames, int data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrEnableEx(handle, deviceNamesNative, data), logger);
        }

        public void ResetAIConvDigFltrEnableEx(string deviceNames)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrEnableEx(handle, deviceNamesNative), logger);
        }

        /// <summary>
        /// A double pulse width: zero is preset and then filled by the native call.
        /// </summary>
        public void GetAIConvDigFltrMinPulseWidth(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIConvDigFltrMinPulseWidth(handle, ref data), logger);
        }

        public void SetAIConvDigFltrMinPulseWidth(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrMinPulseWidth(handle, data), logger);
        }

        public void ResetAIConvDigFltrMinPulseWidth()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrMinPulseWidth(handle), logger);
        }

        /// <summary>
        /// The converted deviceNames bytes come before the ref double, as in the other Ex getters.
        /// </summary>
        public void GetAIConvDigFltrMinPulseWidthEx(string deviceNames, out double data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIConvDigFltrMinPulseWidthEx(handle, deviceNamesNative, ref data), logger);
        }

        public void SetAIConvDigFltrMinPulseWidthEx(string deviceNames, double data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrMinPulseWidthEx(handle, deviceNamesNative, data), logger);
        }

        public void ResetAIConvDigFltrMinPulseWidthEx(string deviceNames)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrMinPulseWidthEx(handle, deviceNamesNative), logger);
        }

        /// <summary>
        /// Same string-read loop, applied to the digital filter timebase source.
        /// </summary>
        public void GetAIConvDigFltrTimebaseSrc(out string data)
        {
            int scratchLength = 0;
            Utf8.Builder dataBuilder;
            int error;
            while (true)
            {
                dataBuilder = new Utf8.Builder(scratchLength);
                // The length sent is whatever the builder was created for on this pass, which is
                // zero on the first pass.
                error = Native.DAQmxGetAIConvDigFltrTimebaseSrc(handle, dataBuilder.Bytes, (uint) scratchLength);
                if (error == -200234 || error == 200026)
                {
                    scratchLength = 0;
                    continue;
                }
                if (0 < error && scratchLength == 0)
                {
                    scratchLength = error;
                    continue;
                }
                break;
            }
            // Assigned before ThrowOnError, so the out parameter always receives the builder's
            // contents.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(error, logger);
        }

        public void SetAIConvDigFltrTimebaseSrc(string data)
        {
            byte[] dataNative = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrTimebaseSrc(handle, dataNative), logger);
        }

        public void ResetAIConvDigFltrTimebaseSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrTimebaseSrc(handle), logger);
        }

        /// <summary>
        /// deviceNames is converted once outside the loop. Each retry then sends the same filter
        /// bytes with a new output buffer.
        /// </summary>
        public void GetAIConvDigFltrTimebaseSrcEx(string deviceNames, out string data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            int scratchLength = 0;
            Utf8.Builder dataBuilder;
            int error;
            while (true)
            {
                dataBuilder = new Utf8.Builder(scratchLength);
                // Restarts triggered by the two listed codes keep the same deviceNames bytes and
                // reset only the output length.
                error = Native.DAQmxGetAIConvDigFltrTimebaseSrcEx(handle, deviceNamesNative, dataBuilder.Bytes, (uint) scratchLength);
                if (error == -200234 || error == 200026)
                {
                    scratchLength = 0;
                    continue;
                }
                if (0 < error && scratchLength == 0)
                {
                    scratchLength = error;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// Both the device filter and the value are converted to bytes. They are passed in the
        /// order deviceNames, then data.
        /// </summary>
        public void SetAIConvDigFltrTimebaseSrcEx(string deviceNames, string data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            byte[] dataNative = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrTimebaseSrcEx(handle, deviceNamesNative, dataNative), logger);
        }

        public void ResetAIConvDigFltrTimebaseSrcEx(string deviceNames)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrTimebaseSrcEx(handle, deviceNamesNative), logger);
        }

        /// <summary>
        /// A double rate: zero is preset and then overwritten by the native call.
        /// </summary>
        public void GetAIConvDigFltrTimebaseRate(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIConvDigFltrTimebaseRate(handle, ref data), logger);
        }

        public void SetAIConvDigFltrTimebaseRate(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrTimebaseRate(handle, data), logger);
        }

        public void ResetAIConvDigFltrTimebaseRate()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrTimebaseRate(handle), logger);
        }

        /// <summary>
        /// The device-filtered rate is read by ref after the deviceNames string has been converted.
        /// </summary>
        public void GetAIConvDigFltrTimebaseRateEx(string deviceNames, out double data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIConvDigFltrTimebaseRateEx(handle, deviceNamesNative, ref data), logger);
        }

        public void SetAIConvDigFltrTimebaseRateEx(string deviceNames, double data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrTimebaseRateEx(handle, deviceNamesNative, data), logger);
        }

        public void ResetAIConvDigFltrTimebaseRateEx(string deviceNames)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrTimebaseRateEx(handle, deviceNamesNative), logger);
        }

        /// <summary>
        /// An int enable flag is read by ref with zero preset, and no bool conversion happens here.
        /// </summary>
        public void GetAIConvDigSyncEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIConvDigSyncEnable(handle, ref data), logger);
        }

        public void SetAIConvDigSyncEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAIConvDigSyncEnable(handle, data), logger);
        }

        public void ResetAIConvDigSyncEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAIConvDigSyncEnable(handle), logger);
        }

        /// <summary>
        /// The device-filtered int flag follows the same pattern, with the converted deviceNames
        /// bytes passed first.
        /// </summary>
        public void GetAIConvDigSyncEnableEx(string deviceNames, out int data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAIConvDigSyncEnableEx(handle, deviceNamesNative, ref data), logger);
        }

        public void SetAIConvDigSyncEnableEx(string deviceNames, int data)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxSetAIConvDigSyncEnableEx(handle, deviceNamesNative, data), logger);
        }

        public void ResetAIConvDigSyncEnableEx(string deviceNames)
        {
            byte[] deviceNamesNative = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxResetAIConvDigSyncEnableEx(handle, deviceNamesNative), logger);
        }

        /// <summary>
        /// A double rate: zero is preset and then filled by the native call.
        /// </summary>
        public void GetMasterTimebaseRate(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetMasterTimebaseRate(handle, ref data), logger);
        }

        public void SetMasterTimebaseRate(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetMasterTimebaseRate(handle, data), logger);
        }

        public void ResetMasterTimebaseRate()
        {
            DaqException.ThrowOnError(Native.DAQmxResetMasterTimebaseRate(handle), logger);
        }

        /// <summary>
        /// Same string-read loop, used here for the master timebase source.
        /// </summary>
        public void GetMasterTimebaseSrc(out string data)
        {
            int scratchLength = 0;
            Utf8.Builder dataBuilder;
            int error;
            while (true)
            {
                dataBuilder = new Utf8.Builder(scratchLength);
                error = Native.DAQmxGetMasterTimebaseSrc(handle, dataBuilder.Bytes, (uint) scratchLength);
                if (error == -200234 || error == 200026)
                {
                    scratchLength = 0;
                    // Setting the length back to zero means the next pass sends an empty buffer
                    // and asks for the size again.
                    continue;
                }
                if (0 < error && scratchLength == 0)
                {
                    scratchLength = error;
                    continue;
                }
                break;
            }
            data = dataBuilder.ToString();
            // Only the final native code is checked, after data has been set from the last
            // builder.
            DaqException.ThrowOnError(error, logger);
        }

        public void SetMasterTimebaseSrc(string data)
        {
            byte[] dataNative = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetMasterTimebaseSrc(handle, dataNative), logger);
        }

        public void ResetMasterTimebaseSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetMasterTimebaseSrc(handle), logger);
        }

        /// <summary>
        /// A double rate: zero is preset and then filled by the native call.
        /// </summary>
        public void GetRefClkRate(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetRefClkRate(handle, ref data), logger);
        }

        public void SetRefClkRate(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRefClkRate(handle, data), logger);
        }

        public void ResetRefClkRate()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRefClkRate(handle), logger);
        }

        /// <summary>
        /// Same string-read loop, used here for the reference clock source.
        /// </summary>
        public void GetRefClkSrc(out string data)
        {
            int scratchLength = 0;
            Utf8.Builder dataBuilder;
            int error;
            while (true)
            {
                dataBuilder = new Utf8.Builder(scratchLength);
                error = Native.DAQmxGetRefClkSrc(handle, dataBuilder.Bytes, (uint) scratchLength);
                if (error == -200234 || error == 200026)
                {
                    scratchLength = 0;
                    continue;
                }
                if (0 < error && scratchLength == 0)
                {
                    scratchLength = error;
                    continue;
                }
                break;
            }
            // data is assigned from the final builder before any exception can be thrown.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(error, logger);
        }

        public void SetRefClkSrc(string data)
        {
            byte[] dataNative = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetRefClkSrc(handle, dataNative), logger);
        }

        public void ResetRefClkSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRefClkSrc(handle), logger);
        }

        /// <summary>
        /// SyncPulseType is preset to its default and then filled by ref.
        /// </summary>
        public void GetSyncPulseType(out SyncPulseType data)
        {
            data = default(SyncPulseType);
            DaqException.ThrowOnError(Native.DAQmxGetSyncPulseType(handle, ref data), logger);
        }

        public void SetSyncPulseType(SyncPulseType data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSyncPulseType(handle, data), logger);
        }

        public void ResetSyncPulseType()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSyncPulseType(handle), logger);
        }

        /// <summary>
        /// Same string-read loop, used here for the sync pulse source.
        /// </summary>
        public void GetSyncPulseSrc(out string data)
        {
            int scratchLength = 0;
            Utf8.Builder dataBuilder;
            int error;
            while (true)
            {
                dataBuilder = new Utf8.Builder(scratchLength);
                error = Native.DAQmxGetSyncPulseSrc(handle, dataBuilder.Bytes, (uint) scratchLength);
                if (error == -200234 || error == 200026)
                {
                    scratchLength = 0;
                    continue;
                }
                if (0 < error && scratchLength == 0)
                {
                    scratchLength = error;
                    continue;
                }
                break;
            }
            // The result comes from the last builder, and data is assigned before the error check.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(error, logger);
        }

        public void SetSyncPulseSrc(string data)
        {
            byte[] dataNative = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetSyncPulseSrc(handle, dataNative), logger);
        }

        public void ResetSyncPulseSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSyncPulseSrc(handle), logger);
        }

        /// <summary>
        /// Reads the time through an out CVITime and converts it to a DateTime. The conversion runs
        /// before the error code is checked, so data is set even when ThrowOnError then throws.
        /// </summary>
        public void GetSyncPulseTimeWhen(out System.DateTime data)
        {
            CVITime dataNative;
            // out is used instead of ref, so the CVITime needs no preset before the native call.
            int error = Native.DAQmxGetSyncPulseTimeWhen(handle, out dataNative);
            // The conversion is applied to whatever the native call wrote, whether or not the call
            // reported success.
            data = DaqTypeConversion.CVITimeToDateTime(dataNative);
            // The error is raised only after data has been assigned, which keeps the out parameter
            // set on every path that reaches this line.
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// The DateTime is converted to a CVITime before the native call, so a failure inside the
        /// conversion would occur before the native setter is reached.
        /// </summary>
        public void SetSyncPulseTimeWhen(System.DateTime data)
        {
            CVITime dataNative = DaqTypeConversion.DateTimeToCVITime(data);
            DaqException.ThrowOnError(Native.DAQmxSetSyncPulseTimeWhen(handle, dataNative), logger);
        }

        /// <summary>
        /// Reset takes only the handle. No time conversion is involved.
        /// </summary>
        public void ResetSyncPulseTimeWhen()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSyncPulseTimeWhen(handle), logger);
        }
    }
}
