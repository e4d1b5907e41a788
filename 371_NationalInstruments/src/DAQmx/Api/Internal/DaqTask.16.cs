/*
 * Reads, writes and resets per-channel counter-input and counter-output settings on a DAQ task,
 * plus the channel type, by passing each request to one native DAQmx function. Every method
 * encodes the channel name to UTF-8 bytes, sends it with the task's shared `handle` to its
 * `Native` function, and gives the returned status and the task's `logger` to
 * `DaqException.ThrowOnError`. Get methods set their out value to zero and let the native call
 * fill it by reference. Set methods pass the new value as given, and Reset methods send only the
 * channel. The three string getters loop instead: they first ask for the needed byte count with an
 * empty buffer, then call again with a buffer of that size.
 */
using System;

using NationalInstruments;
using NationalInstruments.Core;


namespace NationalInstruments.DAQmx.Api.Internal
{
    internal sealed partial class DaqTask : IDisposable, IDaqTask
    {
        /// <summary>
        /// Setters share one shape: encode the channel, pass the value alongside the task handle,
        /// and send the returned status through `ThrowOnError`. The uint is not range-checked in
        /// managed code, so any limit the native side enforces comes back only as that status.
        /// </summary>
        public void SetCIUsbXferReqSize(string channel, uint data)
        {
            // The encoding is redone on every call, because no accessor here keeps the channel
            // bytes between calls.
            byte[] bytesChannel = Utf8.ConvertString(channel);

            // `this.handle` is the task's native handle. Every accessor below reads it, and none
            // of them changes it.
            int error = Native.DAQmxSetCIUsbXferReqSize(this.handle, bytesChannel, data);

            // The status is checked only after the native call returns, so a failing set leaves no
            // managed state to undo. Any exception comes from `ThrowOnError`, not from this
            // method.
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Reset methods take no value. Only the channel bytes and the handle reach the native
        /// call.
        /// </summary>
        public void ResetCIUsbXferReqSize(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCIUsbXferReqSize(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Getters pass `data` by reference so the native call can write the attribute straight
        /// into the caller's out variable.
        /// </summary>
        public void GetCIUsbXferReqCount(string channel, out uint data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            // C# requires an out parameter to be definitely assigned before it can be passed by
            // ref, hence the zero. It also stays in place if the native call writes nothing.
            data = 0;

            int error = Native.DAQmxGetCIUsbXferReqCount(this.handle, bytesChannel, ref data);

            // If `ThrowOnError` throws, the caller never sees `data`. Otherwise `data` holds
            // whatever the native call wrote.
            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The count is forwarded as a uint with no check in managed code.
        /// </summary>
        public void SetCIUsbXferReqCount(string channel, uint data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCIUsbXferReqCount(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This reset pairs with the Get and Set methods above for the same attribute name.
        /// </summary>
        public void ResetCIUsbXferReqCount(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCIUsbXferReqCount(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// The flag comes back as a raw int. Nothing here turns it into a bool, so callers test it
        /// themselves.
        /// </summary>
        public void GetCIMemMapEnable(string channel, out int data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCIMemMapEnable(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The int flag is forwarded as given. Values other than 0 and 1 are not screened out in
        /// managed code.
        /// </summary>
        public void SetCIMemMapEnable(string channel, int data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCIMemMapEnable(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This takes the same path as the other resets: channel bytes and handle only.
        /// </summary>
        public void ResetCIMemMapEnable(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCIMemMapEnable(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Unlike its neighbours, this getter has no Set or Reset method beside it. It returns a
        /// uint count filled by the native call.
        /// </summary>
        public void GetCINumPossiblyInvalidSamps(string channel, out uint data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCINumPossiblyInvalidSamps(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This is another raw int flag, zeroed before the by-ref native call.
        /// </summary>
        public void GetCIDupCountPrevent(string channel, out int data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCIDupCountPrevent(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The int is passed through as given, the same as the other flag setters.
        /// </summary>
        public void SetCIDupCountPrevent(string channel, int data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCIDupCountPrevent(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This clears the setting for the named channel only, because the channel bytes select it.
        /// </summary>
        public void ResetCIDupCountPrevent(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCIDupCountPrevent(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A uint getter, zeroed first so the ref argument is definitely assigned.
        /// </summary>
        public void GetCIPrescaler(string channel, out uint data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCIPrescaler(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The uint goes to the native call unchanged. Zero is not rejected here.
        /// </summary>
        public void SetCIPrescaler(string channel, uint data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCIPrescaler(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the uint attribute that the two methods above read and write.
        /// </summary>
        public void ResetCIPrescaler(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCIPrescaler(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// For a double, the `data = 0` below means 0.0 stays in place if the native call writes
        /// nothing.
        /// </summary>
        public void GetCIMaxMeasPeriod(string channel, out double data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCIMaxMeasPeriod(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The double is forwarded without a NaN or sign check, so the native status is the only
        /// validation seen here.
        /// </summary>
        public void SetCIMaxMeasPeriod(string channel, double data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCIMaxMeasPeriod(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This reset follows the standard shape: channel bytes and handle, then the status check.
        /// </summary>
        public void ResetCIMaxMeasPeriod(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCIMaxMeasPeriod(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }


        /// <summary>
        /// This enum-valued getter is read-only here, with no Set or Reset method for the same
        /// attribute beside it.
        /// </summary>
        public void GetCOOutputType(string channel, out COOutputType data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            // C# lets the literal 0 be assigned to any enum without a cast, so this zeroing
            // compiles even if 0 is not a named `COOutputType` member.
            data = 0;

            int error = Native.DAQmxGetCOOutputType(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// `Level1` is filled by reference in the same way as the numeric getters.
        /// </summary>
        public void GetCOPulseIdleState(string channel, out Level1 data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOPulseIdleState(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The enum is passed as its own type. Nothing here checks that it is a defined member.
        /// </summary>
        public void SetCOPulseIdleState(string channel, Level1 data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOPulseIdleState(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This reset sends no enum value, only the channel.
        /// </summary>
        public void ResetCOPulseIdleState(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOPulseIdleState(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }


        /// <summary>
        /// String getter with a two-step size query. The first native call gets a zero-length
        /// buffer and returns the needed byte count. The loop then builds a buffer of that size and
        /// calls again. Either of the two status codes tested below restarts the sequence from a
        /// fresh size query. The last return value is used both to decide when to stop and as the
        /// status given to `ThrowOnError`.
        /// </summary>
        public void GetCOPulseTerm(string channel, out string data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            // This starts at zero so the first pass is a size query against an empty buffer.
            int lengthInBytes = 0;
            // This holds either a byte count or a status code, depending on which pass produced
            // it.
            int numBytesCopied;
            // Declared outside the loop so the last buffer built is still available for `ToString`
            // after the break.
            Utf8.Builder builder;

            while (true)
            {
                // Each pass makes a new builder of exactly `lengthInBytes`. The first pass gets an
                // empty one.
                builder = new Utf8.Builder(lengthInBytes);

                // The cast to uint is safe because `lengthInBytes` is only ever 0 or a positive
                // return value.
                numBytesCopied = Native.DAQmxGetCOPulseTerm(this.handle, bytesChannel, builder.Bytes, (uint)lengthInBytes);

                // Either of these two return values sends the loop back to a size query instead of
                // ending it.
                if (-200234 == numBytesCopied  ||
                    200026 == numBytesCopied   )
                {
                    // Zeroing the length makes the next pass ask for the size again rather than
                    // reuse the old buffer length.
                    lengthInBytes = 0;
                }
                else if ((0 < numBytesCopied) && (0  == lengthInBytes))
                {
                    // For example, if the first pass (length 0) returns 12, the length becomes 12.
                    // The next pass then builds a 12-byte buffer and passes 12 as the capacity.
                    lengthInBytes = numBytesCopied;
                }
                else
                {
                    // Any other result ends the loop: zero, any other negative status, or a
                    // positive value returned after a sized buffer was supplied.
                    break;
                }
            }
            // The string is read from whichever buffer the last pass used, so if the size query
            // itself fails, `data` is built from the empty first buffer.
            data = builder.ToString();
            // The last native return is checked as the status here, so the variable that carried
            // the size is the one `ThrowOnError` inspects.
            DaqException.ThrowOnError(numBytesCopied, this.logger);
        }
        /// <summary>
        /// Both the channel and the new value are encoded to UTF-8 byte arrays. No length is
        /// passed, and only a status comes back.
        /// </summary>
        public void SetCOPulseTerm(string channel, string data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            byte[] bytesValue = Utf8.ConvertString(data);

            int error = Native.DAQmxSetCOPulseTerm(this.handle, bytesChannel, bytesValue);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the string attribute that the two methods above read and write.
        /// </summary>
        public void ResetCOPulseTerm(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOPulseTerm(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }


        /// <summary>
        /// `TimeUnits2` is read by reference after zeroing, using the same enum pattern as
        /// `GetCOOutputType`.
        /// </summary>
        public void GetCOPulseTimeUnits(string channel, out TimeUnits2 data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOPulseTimeUnits(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The enum value is passed through unchecked.
        /// </summary>
        public void SetCOPulseTimeUnits(string channel, TimeUnits2 data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOPulseTimeUnits(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Only the channel and handle go to the native reset.
        /// </summary>
        public void ResetCOPulseTimeUnits(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOPulseTimeUnits(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A double getter, zeroed so the ref argument is definitely assigned.
        /// </summary>
        public void GetCOPulseHighTime(string channel, out double data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOPulseHighTime(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The double is forwarded as given. No sign or range check is made in managed code.
        /// </summary>
        public void SetCOPulseHighTime(string channel, double data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOPulseHighTime(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This reset follows the shared shape and throws through `ThrowOnError` on a failing
        /// status.
        /// </summary>
        public void ResetCOPulseHighTime(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOPulseHighTime(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This double getter has the same shape as `GetCOPulseHighTime`.
        /// </summary>
        public void GetCOPulseLowTime(string channel, out double data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOPulseLowTime(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The double passes straight to the native setter.
        /// </summary>
        public void SetCOPulseLowTime(string channel, double data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOPulseLowTime(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the double attribute above on the named channel.
        /// </summary>
        public void ResetCOPulseLowTime(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOPulseLowTime(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A double getter, filled by reference.
        /// </summary>
        public void GetCOPulseTimeInitialDelay(string channel, out double data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOPulseTimeInitialDelay(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// No validation happens in managed code before the native call.
        /// </summary>
        public void SetCOPulseTimeInitialDelay(string channel, double data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOPulseTimeInitialDelay(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the attribute read and written by the two methods above.
        /// </summary>
        public void ResetCOPulseTimeInitialDelay(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOPulseTimeInitialDelay(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A double getter. Any range the value must stay within is not checked here.
        /// </summary>
        public void GetCOPulseDutyCyc(string channel, out double data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOPulseDutyCyc(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The value is forwarded unchanged, so an out-of-range number surfaces only as the native
        /// status.
        /// </summary>
        public void SetCOPulseDutyCyc(string channel, double data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOPulseDutyCyc(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A standard reset: channel bytes, handle, status check.
        /// </summary>
        public void ResetCOPulseDutyCyc(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOPulseDutyCyc(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// An enum getter, zeroed by the same no-cast rule as the other enum getters.
        /// </summary>
        public void GetCOPulseFreqUnits(string channel, out FrequencyUnits2 data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOPulseFreqUnits(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// `FrequencyUnits2` is passed as its own type, with no defined-member check.
        /// </summary>
        public void SetCOPulseFreqUnits(string channel, FrequencyUnits2 data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOPulseFreqUnits(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the frequency-units setting on the named channel.
        /// </summary>
        public void ResetCOPulseFreqUnits(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOPulseFreqUnits(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A double getter, filled by reference.
        /// </summary>
        public void GetCOPulseFreq(string channel, out double data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOPulseFreq(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The double goes through without a check in managed code.
        /// </summary>
        public void SetCOPulseFreq(string channel, double data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOPulseFreq(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This reset sends only the channel and handle.
        /// </summary>
        public void ResetCOPulseFreq(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOPulseFreq(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A double getter with the usual zero-then-ref sequence.
        /// </summary>
        public void GetCOPulseFreqInitialDelay(string channel, out double data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOPulseFreqInitialDelay(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The double is forwarded unchanged.
        /// </summary>
        public void SetCOPulseFreqInitialDelay(string channel, double data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOPulseFreqInitialDelay(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the double attribute above.
        /// </summary>
        public void ResetCOPulseFreqInitialDelay(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOPulseFreqInitialDelay(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A uint getter. The zero stays if the native call writes nothing.
        /// </summary>
        public void GetCOPulseHighTicks(string channel, out uint data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOPulseHighTicks(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The uint is forwarded as given, and zero is not rejected here.
        /// </summary>
        public void SetCOPulseHighTicks(string channel, uint data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOPulseHighTicks(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the uint attribute above.
        /// </summary>
        public void ResetCOPulseHighTicks(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOPulseHighTicks(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This uint getter has the same shape as `GetCOPulseHighTicks`.
        /// </summary>
        public void GetCOPulseLowTicks(string channel, out uint data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOPulseLowTicks(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The uint passes straight to the native setter.
        /// </summary>
        public void SetCOPulseLowTicks(string channel, uint data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOPulseLowTicks(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A standard reset for the uint attribute above.
        /// </summary>
        public void ResetCOPulseLowTicks(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOPulseLowTicks(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }


        /// <summary>
        /// A uint getter, zeroed before the ref call.
        /// </summary>
        public void GetCOPulseTicksInitialDelay(string channel, out uint data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOPulseTicksInitialDelay(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// No range check on the uint is made before the native call.
        /// </summary>
        public void SetCOPulseTicksInitialDelay(string channel, uint data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOPulseTicksInitialDelay(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the uint attribute above.
        /// </summary>
        public void ResetCOPulseTicksInitialDelay(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOPulseTicksInitialDelay(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This uses the same size-query loop as `GetCOPulseTerm`: first a call with an empty
        /// buffer for the byte count, then a call with a buffer of that size. Either of the two
        /// status codes tested restarts from the size query.
        /// </summary>
        public void GetCOCtrTimebaseSrc(string channel, out string data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            int lengthInBytes = 0;
            int numBytesCopied;
            Utf8.Builder builder;

            while (true)
            {
                builder = new Utf8.Builder(lengthInBytes);

                // On the first pass `builder.Bytes` is empty and the capacity sent is 0.
                numBytesCopied = Native.DAQmxGetCOCtrTimebaseSrc(this.handle, bytesChannel, builder.Bytes, (uint)lengthInBytes);

                // These two return values reset the length and repeat the size query.
                if (-200234 == numBytesCopied  ||
                    200026 == numBytesCopied   )
                {
                    lengthInBytes = 0;
                }
                else if ((0 < numBytesCopied) && (0  == lengthInBytes))
                {
                    // A positive return to an empty buffer becomes the size of the next buffer.
                    lengthInBytes = numBytesCopied;
                }
                else
                {
                    break;
                }
            }
            // The string comes from the last buffer used, even if the status that follows is an
            // error.
            data = builder.ToString();
            DaqException.ThrowOnError(numBytesCopied, this.logger);
        }
        /// <summary>
        /// The channel and the new value are each encoded to UTF-8 before the single native call.
        /// </summary>
        public void SetCOCtrTimebaseSrc(string channel, string data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            byte[] bytesValue = Utf8.ConvertString(data);

            int error = Native.DAQmxSetCOCtrTimebaseSrc(this.handle, bytesChannel, bytesValue);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the string attribute above on the named channel.
        /// </summary>
        public void ResetCOCtrTimebaseSrc(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOCtrTimebaseSrc(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A double getter, filled by reference.
        /// </summary>
        public void GetCOCtrTimebaseRate(string channel, out double data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOCtrTimebaseRate(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The double is forwarded as given.
        /// </summary>
        public void SetCOCtrTimebaseRate(string channel, double data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOCtrTimebaseRate(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A standard reset: channel bytes, handle, status check.
        /// </summary>
        public void ResetCOCtrTimebaseRate(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOCtrTimebaseRate(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// An enum getter. `Edge1` is zeroed with the literal 0.
        /// </summary>
        public void GetCOCtrTimebaseActiveEdge(string channel, out Edge1 data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOCtrTimebaseActiveEdge(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The enum is passed through without a defined-member check.
        /// </summary>
        public void SetCOCtrTimebaseActiveEdge(string channel, Edge1 data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOCtrTimebaseActiveEdge(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the edge setting on the named channel.
        /// </summary>
        public void ResetCOCtrTimebaseActiveEdge(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOCtrTimebaseActiveEdge(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A raw int flag, not converted to bool.
        /// </summary>
        public void GetCOCtrTimebaseDigFltrEnable(string channel, out int data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOCtrTimebaseDigFltrEnable(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The int flag is forwarded unchanged.
        /// </summary>
        public void SetCOCtrTimebaseDigFltrEnable(string channel, int data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOCtrTimebaseDigFltrEnable(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the flag above.
        /// </summary>
        public void ResetCOCtrTimebaseDigFltrEnable(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOCtrTimebaseDigFltrEnable(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A double getter, zeroed so the ref argument is definitely assigned.
        /// </summary>
        public void GetCOCtrTimebaseDigFltrMinPulseWidth(string channel, out double data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOCtrTimebaseDigFltrMinPulseWidth(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The double is forwarded without a check in managed code.
        /// </summary>
        public void SetCOCtrTimebaseDigFltrMinPulseWidth(string channel, double data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOCtrTimebaseDigFltrMinPulseWidth(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the double attribute above.
        /// </summary>
        public void ResetCOCtrTimebaseDigFltrMinPulseWidth(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOCtrTimebaseDigFltrMinPulseWidth(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// The third string getter with the same two-step loop: an empty-buffer size query, then a
        /// sized call, restarting on either tested status.
        /// </summary>
        public void GetCOCtrTimebaseDigFltrTimebaseSrc(string channel, out string data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            int lengthInBytes = 0;
            int numBytesCopied;
            Utf8.Builder builder;

            while (true)
            {
                builder = new Utf8.Builder(lengthInBytes);

                // The capacity sent equals the builder's length, 0 on a size-query pass.
                numBytesCopied = Native.DAQmxGetCOCtrTimebaseDigFltrTimebaseSrc(this.handle, bytesChannel, builder.Bytes, (uint)lengthInBytes);

                if (-200234 == numBytesCopied  ||
                    200026 == numBytesCopied   )
                {
                    lengthInBytes = 0;
                }
                else if ((0 < numBytesCopied) && (0  == lengthInBytes))
                {
                    lengthInBytes = numBytesCopied;
                }
                else
                {
                    break;
                }
            }
            // `data` is assigned before the status check, so an error still leaves a built string
            // in the local out variable, which the caller does not see once the exception
            // propagates.
            data = builder.ToString();
            DaqException.ThrowOnError(numBytesCopied, this.logger);
        }
        /// <summary>
        /// Both strings are UTF-8 encoded. The status alone decides whether to throw.
        /// </summary>
        public void SetCOCtrTimebaseDigFltrTimebaseSrc(string channel, string data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            byte[] bytesValue = Utf8.ConvertString(data);

            int error = Native.DAQmxSetCOCtrTimebaseDigFltrTimebaseSrc(this.handle, bytesChannel, bytesValue);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the string attribute above.
        /// </summary>
        public void ResetCOCtrTimebaseDigFltrTimebaseSrc(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOCtrTimebaseDigFltrTimebaseSrc(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A double getter with the usual zero-then-ref sequence.
        /// </summary>
        public void GetCOCtrTimebaseDigFltrTimebaseRate(string channel, out double data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOCtrTimebaseDigFltrTimebaseRate(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The double is forwarded unchanged.
        /// </summary>
        public void SetCOCtrTimebaseDigFltrTimebaseRate(string channel, double data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOCtrTimebaseDigFltrTimebaseRate(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A standard reset for the double attribute above.
        /// </summary>
        public void ResetCOCtrTimebaseDigFltrTimebaseRate(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOCtrTimebaseDigFltrTimebaseRate(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A raw int flag read by reference.
        /// </summary>
        public void GetCOCtrTimebaseDigSyncEnable(string channel, out int data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOCtrTimebaseDigSyncEnable(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The int flag is passed through as given.
        /// </summary>
        public void SetCOCtrTimebaseDigSyncEnable(string channel, int data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOCtrTimebaseDigSyncEnable(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the flag above.
        /// </summary>
        public void ResetCOCtrTimebaseDigSyncEnable(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOCtrTimebaseDigSyncEnable(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A read-only uint here: no Set or Reset method for this attribute sits beside it.
        /// </summary>
        public void GetCOCount(string channel, out uint data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOCount(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }


        /// <summary>
        /// A read-only enum getter. `Level1` is zeroed first, as in `GetCOPulseIdleState`.
        /// </summary>
        public void GetCOOutputState(string channel, out Level1 data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOOutputState(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A uint getter, filled by reference.
        /// </summary>
        public void GetCOAutoIncrCnt(string channel, out uint data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOAutoIncrCnt(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The uint is forwarded without a check.
        /// </summary>
        public void SetCOAutoIncrCnt(string channel, uint data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOAutoIncrCnt(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the uint attribute above.
        /// </summary>
        public void ResetCOAutoIncrCnt(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOAutoIncrCnt(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A uint getter with the shared shape.
        /// </summary>
        public void GetCOCtrTimebaseMasterTimebaseDiv(string channel, out uint data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOCtrTimebaseMasterTimebaseDiv(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The uint goes to the native setter unchanged. Zero is not rejected here.
        /// </summary>
        public void SetCOCtrTimebaseMasterTimebaseDiv(string channel, uint data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOCtrTimebaseMasterTimebaseDiv(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the uint attribute above.
        /// </summary>
        public void ResetCOCtrTimebaseMasterTimebaseDiv(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOCtrTimebaseMasterTimebaseDiv(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A read-only raw int flag, with no Set or Reset method beside it.
        /// </summary>
        public void GetCOPulseDone(string channel, out int data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOPulseDone(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A raw int flag read by reference.
        /// </summary>
        public void GetCOEnableInitialDelayOnRetrigger(string channel, out int data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOEnableInitialDelayOnRetrigger(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The int flag is forwarded unchanged.
        /// </summary>
        public void SetCOEnableInitialDelayOnRetrigger(string channel, int data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOEnableInitialDelayOnRetrigger(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the flag above.
        /// </summary>
        public void ResetCOEnableInitialDelayOnRetrigger(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOEnableInitialDelayOnRetrigger(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// An enum getter zeroed with the literal 0.
        /// </summary>
        public void GetCOConstrainedGenMode(string channel, out ConstrainedGenMode data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOConstrainedGenMode(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// `ConstrainedGenMode` is passed as its own type, unchecked.
        /// </summary>
        public void SetCOConstrainedGenMode(string channel, ConstrainedGenMode data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOConstrainedGenMode(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the enum attribute above.
        /// </summary>
        public void ResetCOConstrainedGenMode(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOConstrainedGenMode(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A raw int flag, not converted to bool.
        /// </summary>
        public void GetCOUseOnlyOnBrdMem(string channel, out int data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOUseOnlyOnBrdMem(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The int is passed through as given.
        /// </summary>
        public void SetCOUseOnlyOnBrdMem(string channel, int data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOUseOnlyOnBrdMem(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the flag above.
        /// </summary>
        public void ResetCOUseOnlyOnBrdMem(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOUseOnlyOnBrdMem(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// An enum getter filled by reference.
        /// </summary>
        public void GetCODataXferMech(string channel, out DataTransferMechanism data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCODataXferMech(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The enum is forwarded without a defined-member check.
        /// </summary>
        public void SetCODataXferMech(string channel, DataTransferMechanism data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCODataXferMech(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A standard reset for the enum attribute above.
        /// </summary>
        public void ResetCODataXferMech(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCODataXferMech(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// An enum getter with the usual zeroing.
        /// </summary>
        public void GetCODataXferReqCond(string channel, out OutputDataTransferCondition data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCODataXferReqCond(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// `OutputDataTransferCondition` is passed as given.
        /// </summary>
        public void SetCODataXferReqCond(string channel, OutputDataTransferCondition data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCODataXferReqCond(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the enum attribute above.
        /// </summary>
        public void ResetCODataXferReqCond(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCODataXferReqCond(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A uint getter, the output-side counterpart of `GetCIUsbXferReqSize` in shape.
        /// </summary>
        public void GetCOUsbXferReqSize(string channel, out uint data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOUsbXferReqSize(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The uint is forwarded unchanged.
        /// </summary>
        public void SetCOUsbXferReqSize(string channel, uint data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOUsbXferReqSize(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the uint attribute above.
        /// </summary>
        public void ResetCOUsbXferReqSize(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOUsbXferReqSize(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A uint getter with the shared shape.
        /// </summary>
        public void GetCOUsbXferReqCount(string channel, out uint data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOUsbXferReqCount(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The uint passes straight through to the native setter.
        /// </summary>
        public void SetCOUsbXferReqCount(string channel, uint data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOUsbXferReqCount(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the uint attribute above.
        /// </summary>
        public void ResetCOUsbXferReqCount(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOUsbXferReqCount(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A raw int flag, read the same way as `GetCIMemMapEnable`.
        /// </summary>
        public void GetCOMemMapEnable(string channel, out int data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOMemMapEnable(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The int flag is forwarded without screening.
        /// </summary>
        public void SetCOMemMapEnable(string channel, int data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOMemMapEnable(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the flag above.
        /// </summary>
        public void ResetCOMemMapEnable(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOMemMapEnable(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A uint getter with the same shape as `GetCIPrescaler`.
        /// </summary>
        public void GetCOPrescaler(string channel, out uint data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCOPrescaler(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }
        /// <summary>
        /// The uint is forwarded as given.
        /// </summary>
        public void SetCOPrescaler(string channel, uint data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxSetCOPrescaler(this.handle, bytesChannel, data);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// This resets the uint attribute above.
        /// </summary>
        public void ResetCOPrescaler(string channel)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);

            int error = Native.DAQmxResetCOPrescaler(this.handle, bytesChannel);

            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// A read-only raw int flag, with no Set or Reset method beside it.
        /// </summary>
        public void GetCORdyForNewVal(string channel, out int data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetCORdyForNewVal(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }


        /// <summary>
        /// A read-only enum getter. `ChannelType` is zeroed with the literal 0 and then filled by
        /// the native call for the named channel.
        /// </summary>
        public void GetChanType(string channel, out ChannelType data)
        {
            byte[] bytesChannel = Utf8.ConvertString(channel);
            data = 0;

            int error = Native.DAQmxGetChanType(this.handle, bytesChannel, ref data);

            DaqException.ThrowOnError(error, this.logger);
        }

    }
}
