/*
 * Exposes per-channel counter output and counter input properties of a native task as Get, Set and
 * Reset methods, each forwarding the task's handle and a UTF-8-converted channel name to the
 * matching Native function. Every method passes the native integer status to
 * DaqException.ThrowOnError with the shared logger, so a failing call surfaces as an exception
 * instead of a return code. Scalar and enum getters hand a zero-initialized variable to the native
 * function by ref. The three string getters instead run a sizing loop: they first call with a
 * zero-length buffer, then call again with a buffer of the size that came back. The methods keep
 * no state of their own beyond the handle and logger fields they all read.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal partial class DaqTask
    {
        /// <summary>
        /// Reads a string property with a two-pass loop. The first call has a zero-length buffer
        /// and yields a size. The second call fills a buffer of that size. For example, the first
        /// pass returns 17, so buffSize becomes 17. The second pass gets a 17-byte buffer and
        /// returns 0, so the loop breaks and the text is decoded. If either pass returns -200234 or
        /// 200026, buffSize drops to 0 and the whole sequence starts again from the size query.
        /// </summary>
        public virtual void GetCOPulseTerm(string channel, out string data)
        {
            // Kept outside the loop because it must be read after the loop ends, both to decode
            // and to report the final status.
            int result;
            // Starting at zero makes the first native call a size query, not a read.
            int buffSize = 0;
            Utf8.Builder d;
            // The channel is converted once, outside the loop, so every retry sends the same bytes
            // without converting again.
            byte[] channelPtr = Utf8.ConvertString(channel);
            while (true)
            {
                // A fresh builder is made on every pass, sized to the current buffSize. On a
                // size-query pass it is zero-length, and on a read pass it has exactly the size
                // the query returned.
                d = new Utf8.Builder(buffSize);
                // The cast to uint is not lossy here, because buffSize is only ever 0 or a
                // positive result from an earlier pass.
                result = Native.DAQmxGetCOPulseTerm(handle, channelPtr, d.Bytes, (uint)buffSize);
                // These two codes are handled apart from every other result: instead of ending or
                // sizing the loop, they force a fresh size query.
                if (result != -200234 && result != 200026)
                {
                    // The loop ends when the result is zero or negative, whichever pass produced
                    // it, or after any read pass with a non-zero buffer. A positive result ends
                    // the loop only once a real buffer was supplied. A zero-size pass that returns
                    // 0 leaves an empty builder, so data decodes from zero bytes.
                    if ((0 >= result) || (buffSize != 0))
                    {
                        break;
                    }
                    // Only reached on a zero-size pass with a positive result, so that result
                    // becomes the length of the buffer for the next pass.
                    buffSize = result;
                }
                else
                {
                    // Sending buffSize back to zero makes the next pass a size query again, so the
                    // buffer is resized to whatever the native side now reports.
                    buffSize = 0;
                }
            }
            // The out value is set before the status check, so data is assigned however
            // ThrowOnError treats the final result.
            data = d.ToString();
            // The status checked is the last pass's result: a negative code from the size query or
            // the read, or the read's return value.
            DaqException.ThrowOnError(result, logger);
        }

        /// <summary>
        /// Both the channel and the new value are converted to byte arrays before the single native
        /// call. A failure in either conversion therefore happens before the native setter runs.
        /// </summary>
        public virtual void SetCOPulseTerm(string channel, string data)
        {
            byte[] dataPtr;
            byte[] channelPtr = Utf8.ConvertString(channel);
            dataPtr = Utf8.ConvertString(data);
            // The setter's status goes straight to ThrowOnError; nothing is retried, unlike the
            // string getter above.
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseTerm(handle, channelPtr, dataPtr), logger);
        }

        /// <summary>
        /// Sends only the handle and the channel bytes with no value, so what the property becomes
        /// is decided entirely on the native side.
        /// </summary>
        public virtual void ResetCOPulseTerm(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseTerm(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Reads an enum property through a ref parameter instead of a return value.
        /// </summary>
        public virtual void GetCOPulseTimeUnits(string channel, out TimeUnits2 data)
        {
            // A ref argument must be definitely assigned in C#, so data gets a placeholder first.
            // The cast from 0 compiles for any enum, even one with no member valued 0, and a
            // caller sees that zero if the native side leaves data untouched.
            data = (TimeUnits2)(0);
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseTimeUnits(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        /// <summary>
        /// The enum is passed as is, with no range check, so a value cast from an arbitrary integer
        /// reaches the native setter unchanged.
        /// </summary>
        public virtual void SetCOPulseTimeUnits(string channel, TimeUnits2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseTimeUnits(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCOPulseTimeUnits(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseTimeUnits(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Reads a double property with the same zero-then-ref pattern the enum getters use.
        /// </summary>
        public virtual void GetCOPulseHighTime(string channel, out double data)
        {
            // Zero is the placeholder that satisfies the ref rule. It is not a default the
            // property is known to have.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseHighTime(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        /// <summary>
        /// The double is passed without any check for NaN, infinity or sign; any limits are
        /// enforced only on the native side.
        /// </summary>
        public virtual void SetCOPulseHighTime(string channel, double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseHighTime(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCOPulseHighTime(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseHighTime(handle, Utf8.ConvertString(channel)), logger);
        }

        public virtual void GetCOPulseLowTime(string channel, out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseLowTime(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCOPulseLowTime(string channel, double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseLowTime(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCOPulseLowTime(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseLowTime(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Same double ref pattern as the high and low time getters, applied to the initial delay
        /// property.
        /// </summary>
        public virtual void GetCOPulseTimeInitialDelay(string channel, out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseTimeInitialDelay(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCOPulseTimeInitialDelay(string channel, double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseTimeInitialDelay(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCOPulseTimeInitialDelay(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseTimeInitialDelay(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Reads the duty cycle as a plain double; this code applies no scaling to it.
        /// </summary>
        public virtual void GetCOPulseDutyCyc(string channel, out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseDutyCyc(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCOPulseDutyCyc(string channel, double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseDutyCyc(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCOPulseDutyCyc(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseDutyCyc(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Enum ref pattern again; the placeholder (FrequencyUnits2)(0) is only there to satisfy
        /// definite assignment.
        /// </summary>
        public virtual void GetCOPulseFreqUnits(string channel, out FrequencyUnits2 data)
        {
            data = (FrequencyUnits2)(0);
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseFreqUnits(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCOPulseFreqUnits(string channel, FrequencyUnits2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseFreqUnits(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCOPulseFreqUnits(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseFreqUnits(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Frequency getter following the double ref pattern; data is 0 before the call so the ref
        /// argument is assigned.
        /// </summary>
        public virtual void GetCOPulseFreq(string channel, out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseFreq(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCOPulseFreq(string channel, double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseFreq(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCOPulseFreq(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseFreq(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Reads the output type through a ref enum initialized to zero, checking the status as the
        /// other getters do.
        /// </summary>
        public virtual void GetCOOutputType(string channel, out COOutputType data)
        {
            data = (COOutputType)(0);
            DaqException.ThrowOnError(Native.DAQmxGetCOOutputType(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        /// <summary>
        /// The idle state uses the Level1 enum, the same type GetCIOutputState returns.
        /// </summary>
        public virtual void GetCOPulseIdleState(string channel, out Level1 data)
        {
            data = (Level1)(0);
            DaqException.ThrowOnError(Native.DAQmxGetCOPulseIdleState(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCOPulseIdleState(string channel, Level1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCOPulseIdleState(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCOPulseIdleState(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCOPulseIdleState(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Reads a Level1 value for an input channel. The placeholder is written as (Level1)0,
        /// without the extra parentheses the other getters use, which makes no difference to the
        /// result.
        /// </summary>
        public virtual void GetCIOutputState(string channel, out Level1 data)
        {
            data = (Level1)0;
            DaqException.ThrowOnError(Native.DAQmxGetCIOutputState(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        /// <summary>
        /// Reads an unsigned count, so the value spans 0 to uint.MaxValue and never comes back
        /// negative. The initial 0 is only the ref placeholder.
        /// </summary>
        public virtual void GetCICount(string channel, out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCICount(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        /// <summary>
        /// Double getter for the maximum measured period, initialized to 0 before the ref call.
        /// </summary>
        public virtual void GetCIMaxMeasPeriod(string channel, out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIMaxMeasPeriod(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCIMaxMeasPeriod(string channel, double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCIMaxMeasPeriod(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCIMaxMeasPeriod(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCIMaxMeasPeriod(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// The prescaler travels as a uint both ways, so a negative value cannot be passed through
        /// the setter.
        /// </summary>
        public virtual void GetCIPrescaler(string channel, out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPrescaler(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCIPrescaler(string channel, uint data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCIPrescaler(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCIPrescaler(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCIPrescaler(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// This property travels as an int, not a bool, so any integer a caller supplies reaches
        /// the native setter unchanged.
        /// </summary>
        public virtual void GetCIDupCountPrevent(string channel, out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIDupCountPrevent(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCIDupCountPrevent(string channel, int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCIDupCountPrevent(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCIDupCountPrevent(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCIDupCountPrevent(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Reads an unsigned count of samples into a zeroed uint; no matching setter is defined in
        /// this class.
        /// </summary>
        public virtual void GetCINumPossiblyInvalidSamps(string channel, out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCINumPossiblyInvalidSamps(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        /// <summary>
        /// Another int-typed property, read through the same zero-then-ref pattern as the other int
        /// getters.
        /// </summary>
        public virtual void GetCIMemMapEnable(string channel, out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIMemMapEnable(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCIMemMapEnable(string channel, int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCIMemMapEnable(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCIMemMapEnable(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCIMemMapEnable(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// The request count is a uint, so values beyond int.MaxValue can be read and written
        /// without a cast.
        /// </summary>
        public virtual void GetCIUsbXferReqCount(string channel, out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIUsbXferReqCount(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCIUsbXferReqCount(string channel, uint data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCIUsbXferReqCount(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCIUsbXferReqCount(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCIUsbXferReqCount(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Same uint ref pattern as the request count, applied to the request size.
        /// </summary>
        public virtual void GetCIUsbXferReqSize(string channel, out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIUsbXferReqSize(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCIUsbXferReqSize(string channel, uint data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCIUsbXferReqSize(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCIUsbXferReqSize(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCIUsbXferReqSize(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Enum getter for the transfer request condition, zero-initialized for the ref call.
        /// </summary>
        public virtual void GetCIDataXferReqCond(string channel, out InputDataTransferCondition data)
        {
            data = (InputDataTransferCondition)(0);
            DaqException.ThrowOnError(Native.DAQmxGetCIDataXferReqCond(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCIDataXferReqCond(string channel, InputDataTransferCondition data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCIDataXferReqCond(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCIDataXferReqCond(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCIDataXferReqCond(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Enum getter for the transfer mechanism, zero-initialized for the ref call.
        /// </summary>
        public virtual void GetCIDataXferMech(string channel, out DataTransferMechanism data)
        {
            data = (DataTransferMechanism)(0);
            DaqException.ThrowOnError(Native.DAQmxGetCIDataXferMech(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCIDataXferMech(string channel, DataTransferMechanism data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCIDataXferMech(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCIDataXferMech(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCIDataXferMech(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// The sentinel value is a signed int, so negative sentinels can be both read and written.
        /// </summary>
        public virtual void GetCISampClkOverrunSentinelVal(string channel, out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCISampClkOverrunSentinelVal(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCISampClkOverrunSentinelVal(string channel, int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCISampClkOverrunSentinelVal(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCISampClkOverrunSentinelVal(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCISampClkOverrunSentinelVal(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Enum getter for overrun behaviour, using the shared zero-placeholder pattern.
        /// </summary>
        public virtual void GetCISampClkOverrunBehavior(string channel, out SampClkOverrunBehavior data)
        {
            data = (SampClkOverrunBehavior)(0);
            DaqException.ThrowOnError(Native.DAQmxGetCISampClkOverrunBehavior(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCISampClkOverrunBehavior(string channel, SampClkOverrunBehavior data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCISampClkOverrunBehavior(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCISampClkOverrunBehavior(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCISampClkOverrunBehavior(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// The divisor is read as a uint; the placeholder 0 is what a caller sees if nothing is
        /// written back.
        /// </summary>
        public virtual void GetCICtrTimebaseMasterTimebaseDiv(string channel, out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCICtrTimebaseMasterTimebaseDiv(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCICtrTimebaseMasterTimebaseDiv(string channel, uint data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCICtrTimebaseMasterTimebaseDiv(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCICtrTimebaseMasterTimebaseDiv(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCICtrTimebaseMasterTimebaseDiv(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Read-only int property fetched through the shared zero-then-ref pattern.
        /// </summary>
        public virtual void GetCITCReached(string channel, out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCITCReached(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        /// <summary>
        /// Enum getter whose placeholder (DigitalWidthUnits4)0 satisfies definite assignment before
        /// the ref call.
        /// </summary>
        public virtual void GetCIFilterDelayUnits(string channel, out DigitalWidthUnits4 data)
        {
            data = (DigitalWidthUnits4)0;
            DaqException.ThrowOnError(Native.DAQmxGetCIFilterDelayUnits(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCIFilterDelayUnits(string channel, DigitalWidthUnits4 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCIFilterDelayUnits(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCIFilterDelayUnits(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCIFilterDelayUnits(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Reads the filter delay as a double; this class defines only the getter for it.
        /// </summary>
        public virtual void GetCIFilterDelay(string channel, out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIFilterDelay(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        /// <summary>
        /// The filter order is a uint, so the setter cannot receive a negative order.
        /// </summary>
        public virtual void GetCIFilterOrder(string channel, out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIFilterOrder(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCIFilterOrder(string channel, uint data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCIFilterOrder(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCIFilterOrder(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCIFilterOrder(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Enum getter for the filter response, zero-initialized for the ref call.
        /// </summary>
        public virtual void GetCIFilterResponse(string channel, out FilterResponse1 data)
        {
            data = (FilterResponse1)(0);
            DaqException.ThrowOnError(Native.DAQmxGetCIFilterResponse(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCIFilterResponse(string channel, FilterResponse1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCIFilterResponse(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCIFilterResponse(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCIFilterResponse(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Double getter for the filter frequency, passed no units here; it reads the raw double
        /// from the native call.
        /// </summary>
        public virtual void GetCIFilterFreq(string channel, out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIFilterFreq(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCIFilterFreq(string channel, double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCIFilterFreq(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCIFilterFreq(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCIFilterFreq(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Int-typed enable property; the caller's integer goes through without being turned into a
        /// bool.
        /// </summary>
        public virtual void GetCIFilterEnable(string channel, out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIFilterEnable(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCIFilterEnable(string channel, int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCIFilterEnable(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCIFilterEnable(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCIFilterEnable(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Reads the threshold voltage as a double through the ref pattern.
        /// </summary>
        public virtual void GetCIThreshVoltage(string channel, out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIThreshVoltage(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCIThreshVoltage(string channel, double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCIThreshVoltage(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCIThreshVoltage(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCIThreshVoltage(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Int-typed enable property for timebase synchronization, following the zero-then-ref
        /// getter pattern.
        /// </summary>
        public virtual void GetCICtrTimebaseDigSyncEnable(string channel, out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCICtrTimebaseDigSyncEnable(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCICtrTimebaseDigSyncEnable(string channel, int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCICtrTimebaseDigSyncEnable(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCICtrTimebaseDigSyncEnable(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCICtrTimebaseDigSyncEnable(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Double getter for the digital filter timebase rate.
        /// </summary>
        public virtual void GetCICtrTimebaseDigFltrTimebaseRate(string channel, out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCICtrTimebaseDigFltrTimebaseRate(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCICtrTimebaseDigFltrTimebaseRate(string channel, double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCICtrTimebaseDigFltrTimebaseRate(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCICtrTimebaseDigFltrTimebaseRate(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCICtrTimebaseDigFltrTimebaseRate(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Same two-pass sizing loop as GetCOPulseTerm. A zero-length query returns the size, and a
        /// read into a buffer of that size follows. Either special code restarts the loop from the
        /// query.
        /// </summary>
        public virtual void GetCICtrTimebaseDigFltrTimebaseSrc(string channel, out string data)
        {
            int result;
            int buffSize = 0;
            Utf8.Builder d;
            // Converted once before the loop so each pass, including any restarted size query,
            // reuses the same channel bytes.
            byte[] channelPtr = Utf8.ConvertString(channel);
            while (true)
            {
                d = new Utf8.Builder(buffSize);
                result = Native.DAQmxGetCICtrTimebaseDigFltrTimebaseSrc(handle, channelPtr, d.Bytes, (uint)buffSize);
                // -200234 or 200026 skips both the break and the resize and sends buffSize back to
                // zero.
                if (result != -200234 && result != 200026)
                {
                    // A non-positive result ends the loop at once, and so does any result from a
                    // pass whose buffer was non-zero.
                    if ((0 >= result) || (buffSize != 0))
                    {
                        break;
                    }
                    buffSize = result;
                }
                else
                {
                    buffSize = 0;
                }
            }
            // Decoding happens before the status check, so data is assigned even when the last
            // result was a failure code.
            data = d.ToString();
            DaqException.ThrowOnError(result, logger);
        }

        /// <summary>
        /// Converts both strings up front and makes one native call, with no sizing or retry.
        /// </summary>
        public virtual void SetCICtrTimebaseDigFltrTimebaseSrc(string channel, string data)
        {
            byte[] dataPtr;
            byte[] channelPtr = Utf8.ConvertString(channel);
            dataPtr = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCICtrTimebaseDigFltrTimebaseSrc(handle, channelPtr, dataPtr), logger);
        }

        public virtual void ResetCICtrTimebaseDigFltrTimebaseSrc(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCICtrTimebaseDigFltrTimebaseSrc(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Double getter for the minimum pulse width, zeroed before the ref call.
        /// </summary>
        public virtual void GetCICtrTimebaseDigFltrMinPulseWidth(string channel, out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCICtrTimebaseDigFltrMinPulseWidth(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCICtrTimebaseDigFltrMinPulseWidth(string channel, double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCICtrTimebaseDigFltrMinPulseWidth(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCICtrTimebaseDigFltrMinPulseWidth(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCICtrTimebaseDigFltrMinPulseWidth(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Int-typed enable flag, read with the zero-then-ref pattern.
        /// </summary>
        public virtual void GetCICtrTimebaseDigFltrEnable(string channel, out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCICtrTimebaseDigFltrEnable(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCICtrTimebaseDigFltrEnable(string channel, int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCICtrTimebaseDigFltrEnable(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCICtrTimebaseDigFltrEnable(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCICtrTimebaseDigFltrEnable(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Enum getter for the active edge; the Edge1 placeholder is zero.
        /// </summary>
        public virtual void GetCICtrTimebaseActiveEdge(string channel, out Edge1 data)
        {
            data = (Edge1)(0);
            DaqException.ThrowOnError(Native.DAQmxGetCICtrTimebaseActiveEdge(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCICtrTimebaseActiveEdge(string channel, Edge1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCICtrTimebaseActiveEdge(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCICtrTimebaseActiveEdge(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCICtrTimebaseActiveEdge(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Reads the timebase rate as a double through a zero-initialized ref.
        /// </summary>
        public virtual void GetCICtrTimebaseRate(string channel, out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCICtrTimebaseRate(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCICtrTimebaseRate(string channel, double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCICtrTimebaseRate(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCICtrTimebaseRate(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCICtrTimebaseRate(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Third copy of the sizing loop. For example, the size query returns 9, a 9-byte buffer is
        /// read, and a result of 0 ends the loop with the decoded text in data.
        /// </summary>
        public virtual void GetCICtrTimebaseSrc(string channel, out string data)
        {
            int result;
            int buffSize = 0;
            Utf8.Builder d;
            byte[] channelPtr = Utf8.ConvertString(channel);
            while (true)
            {
                d = new Utf8.Builder(buffSize);
                // buffSize is 0 on the first pass, so this call only reports a size; on the next
                // pass it is that size.
                result = Native.DAQmxGetCICtrTimebaseSrc(handle, channelPtr, d.Bytes, (uint)buffSize);
                if (result != -200234 && result != 200026)
                {
                    // On a zero-size pass a positive result falls through to set buffSize. On a
                    // read pass any result that is not one of the two special codes ends the loop.
                    if ((0 >= result) || (buffSize != 0))
                    {
                        break;
                    }
                    buffSize = result;
                }
                else
                {
                    buffSize = 0;
                }
            }
            // The builder holds whatever the final pass left in it: zero bytes if the loop ended
            // on the size query.
            data = d.ToString();
            DaqException.ThrowOnError(result, logger);
        }

        /// <summary>
        /// Both strings are converted before the native setter runs, and its status is checked
        /// once.
        /// </summary>
        public virtual void SetCICtrTimebaseSrc(string channel, string data)
        {
            byte[] dataPtr;
            byte[] channelPtr = Utf8.ConvertString(channel);
            dataPtr = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCICtrTimebaseSrc(handle, channelPtr, dataPtr), logger);
        }

        public virtual void ResetCICtrTimebaseSrc(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCICtrTimebaseSrc(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Int-typed enable flag for pulse-tick synchronization, read through a zeroed ref.
        /// </summary>
        public virtual void GetCIPulseTicksDigSyncEnable(string channel, out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseTicksDigSyncEnable(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCIPulseTicksDigSyncEnable(string channel, int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseTicksDigSyncEnable(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCIPulseTicksDigSyncEnable(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTicksDigSyncEnable(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Reads the starting edge into an Edge1 placeholder of zero before the native call fills
        /// it.
        /// </summary>
        public virtual void GetCIPulseTicksStartEdge(string channel, out Edge1 data)
        {
            data = (Edge1)(0);
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseTicksStartEdge(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCIPulseTicksStartEdge(string channel, Edge1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseTicksStartEdge(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCIPulseTicksStartEdge(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTicksStartEdge(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Double getter for the pulse-tick digital filter timebase rate.
        /// </summary>
        public virtual void GetCIPulseTicksDigFltrTimebaseRate(string channel, out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseTicksDigFltrTimebaseRate(handle, Utf8.ConvertString(channel), ref data), logger);
        }

        public virtual void SetCIPulseTicksDigFltrTimebaseRate(string channel, double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseTicksDigFltrTimebaseRate(handle, Utf8.ConvertString(channel), data), logger);
        }

        public virtual void ResetCIPulseTicksDigFltrTimebaseRate(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTicksDigFltrTimebaseRate(handle, Utf8.ConvertString(channel)), logger);
        }

        /// <summary>
        /// Like the other Reset methods, it passes only the handle and channel bytes and routes the
        /// status through ThrowOnError with the logger.
        /// </summary>
        public virtual void ResetCIPulseTicksDigFltrTimebaseSrc(string channel)
        {
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseTicksDigFltrTimebaseSrc(handle, Utf8.ConvertString(channel)), logger);
        }
    }
}
