/*
 * Exposes counter-input channel properties of a native task as Get, Set and Reset methods, each of
 * which calls one Native function. Every method converts the channel name with Utf8.ConvertString,
 * passes it with the task's handle field to the native call, and gives the returned status with
 * the logger field to DaqException.ThrowOnError. Scalar and enumerated getters start their output
 * at zero and let the native call fill it by reference. String getters run a sizing loop: a
 * zero-size call learns the byte count, a second call fills a buffer of that size, and the bytes
 * become a string before the status is checked. The methods keep no state of their own beyond
 * handle and logger.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal sealed partial class DaqTask : IDisposable, IDaqTask
    {
        /// <summary>
        /// Reads a double property of the named channel. data is set to 0.0 first because an out
        /// parameter is unassigned on entry, and C# refuses to pass it by ref until it holds a
        /// value.
        /// </summary>
        public void GetCIEncoderBInputDigFltrMinPulseWidth(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            data = 0.0;

            // The method returns nothing itself, so ThrowOnError, given the status and logger, is
            // the only path by which a failing native status reaches the caller.
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderBInputDigFltrMinPulseWidth(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Passes the value through unchanged; this wrapper does no range check, so any limit on
        /// the width shows up only as the native status.
        /// </summary>
        public void SetCIEncoderBInputDigFltrMinPulseWidth(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderBInputDigFltrMinPulseWidth(handle, utf8Channel, data), logger);
        }

        /// <summary>
        /// Sends only the channel name; whatever value the native side restores is not read back by
        /// this method.
        /// </summary>
        public void ResetCIEncoderBInputDigFltrMinPulseWidth(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderBInputDigFltrMinPulseWidth(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Reads a string property in up to two native calls: a query with a zero-size buffer, then
        /// a read into a buffer of the reported size. For example, size starts at 0, the native
        /// call returns 12, size becomes 12, a 12-byte builder is made, and a return of 0 on that
        /// second call ends the loop.
        /// </summary>
        public void GetCIEncoderBInputDigFltrTimebaseSrc(string channel, out string data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            // Starting at zero makes the first native call a size query rather than a read.
            int size = 0;
            Utf8.Builder buffer;
            int error;
            do
            {
                // A new builder is made on every pass so that its Bytes array always matches the
                // size passed in the same call.
                buffer = new Utf8.Builder(size);
                // size only ever holds 0 or a positive return value, so the cast to uint keeps its
                // value.
                error = Native.DAQmxGetCIEncoderBInputDigFltrTimebaseSrc(handle, utf8Channel, buffer.Bytes, (uint)size);
                // These two specific codes send the loop back to a zero-size query instead of
                // ending it. The loop has no retry limit, so it repeats for as long as the native
                // call keeps returning either code.
                if (error == -200234 ||
                    error == 200026)
                {
                    size = 0;
                }
                else if (error > 0 && size == 0)
                {
                    // A positive return to a zero-size query is taken as the number of bytes to
                    // allocate on the next pass.
                    size = error;
                }
                else
                {
                    // Every other case ends the loop: zero, a negative status, or a positive
                    // status from a call that already had a buffer of nonzero size.
                    break;
                }
            }
            while (true);

            // The text comes from the builder used on the last pass, and it is built before the
            // status is checked.
            data = buffer.ToString();

            // Only the final status is checked; the codes that restarted the loop earlier are
            // never passed here.
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// The new value goes through the same Utf8.ConvertString as the channel name, so both
        /// strings reach the native call in the same encoding.
        /// </summary>
        public void SetCIEncoderBInputDigFltrTimebaseSrc(string channel, string data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            var utf8Data = Utf8.ConvertString(data);

            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderBInputDigFltrTimebaseSrc(handle, utf8Channel, utf8Data), logger);
        }

        /// <summary>
        /// Resets the timebase source of this channel; a later string get runs the full sizing loop
        /// again, since nothing is cached here.
        /// </summary>
        public void ResetCIEncoderBInputDigFltrTimebaseSrc(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderBInputDigFltrTimebaseSrc(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Same by-ref pattern as the minimum pulse width getter: seed with 0.0, let the native
        /// call write, then check the status.
        /// </summary>
        public void GetCIEncoderBInputDigFltrTimebaseRate(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            data = 0.0;

            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderBInputDigFltrTimebaseRate(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// The rate is forwarded as a raw double; no unit or sign conversion happens on this side.
        /// </summary>
        public void SetCIEncoderBInputDigFltrTimebaseRate(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderBInputDigFltrTimebaseRate(handle, utf8Channel, data), logger);
        }

        public void ResetCIEncoderBInputDigFltrTimebaseRate(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderBInputDigFltrTimebaseRate(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The flag travels as an int rather than a bool, so callers pass and receive the integer
        /// form that the native call uses.
        /// </summary>
        public void GetCIEncoderBInputDigSyncEnable(string channel, out int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderBInputDigSyncEnable(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Any int is forwarded as it is; this wrapper does not narrow the value to 0 or 1.
        /// </summary>
        public void SetCIEncoderBInputDigSyncEnable(string channel, int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderBInputDigSyncEnable(handle, utf8Channel, data), logger);
        }

        public void ResetCIEncoderBInputDigSyncEnable(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderBInputDigSyncEnable(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Reads the Z terminal name with the same two-step sizing loop as the B timebase source: a
        /// zero-size query, then a read of exactly the reported length.
        /// </summary>
        public void GetCIEncoderZInputTerm(string channel, out string data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            int size = 0;
            Utf8.Builder buffer;
            int error;
            do
            {
                // The builder is rebuilt at the current size each pass; on the first pass that
                // size is zero.
                buffer = new Utf8.Builder(size);
                error = Native.DAQmxGetCIEncoderZInputTerm(handle, utf8Channel, buffer.Bytes, (uint)size);
                // Either of these codes resets size to zero, so the next pass starts over with a
                // fresh size query.
                if (error == -200234 ||
                    error == 200026)
                {
                    size = 0;
                }
                else if (error > 0 && size == 0)
                {
                    // The first positive answer to a zero-size query becomes the allocation size
                    // for the next call.
                    size = error;
                }
                else
                {
                    break;
                }
            }
            while (true);

            // The string is converted before the status is thrown on, so the conversion always
            // runs whether or not the status is a failure.
            data = buffer.ToString();

            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// Both strings are encoded before the native call, and the returned status is checked at
        /// once.
        /// </summary>
        public void SetCIEncoderZInputTerm(string channel, string data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            var utf8Data = Utf8.ConvertString(data);

            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputTerm(handle, utf8Channel, utf8Data), logger);
        }

        public void ResetCIEncoderZInputTerm(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputTerm(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The output starts as the zero value of InputTermCfg2 so it is definitely assigned before
        /// it is passed by ref.
        /// </summary>
        public void GetCIEncoderZInputTermCfg(string channel, out InputTermCfg2 data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZInputTermCfg(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// The enumerated value goes to the native call as it is; this wrapper makes no check that
        /// it is a defined member.
        /// </summary>
        public void SetCIEncoderZInputTermCfg(string channel, InputTermCfg2 data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputTermCfg(handle, utf8Channel, data), logger);
        }

        public void ResetCIEncoderZInputTermCfg(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputTermCfg(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Like the other enumerated getters, this seeds data with zero and relies on the native
        /// call to overwrite it.
        /// </summary>
        public void GetCIEncoderZInputLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZInputLogicLvlBehavior(handle, utf8Channel, ref data), logger);
        }

        public void SetCIEncoderZInputLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputLogicLvlBehavior(handle, utf8Channel, data), logger);
        }

        public void ResetCIEncoderZInputLogicLvlBehavior(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputLogicLvlBehavior(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The Z filter enable flag is an int, seeded at 0 so it can travel by ref.
        /// </summary>
        public void GetCIEncoderZInputDigFltrEnable(string channel, out int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZInputDigFltrEnable(handle, utf8Channel, ref data), logger);
        }

        public void SetCIEncoderZInputDigFltrEnable(string channel, int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputDigFltrEnable(handle, utf8Channel, data), logger);
        }

        public void ResetCIEncoderZInputDigFltrEnable(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputDigFltrEnable(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Reads the Z-line minimum pulse width into a double that starts at 0.0.
        /// </summary>
        public void GetCIEncoderZInputDigFltrMinPulseWidth(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            data = 0.0;

            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZInputDigFltrMinPulseWidth(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Forwards the width as given; any limit on it is reported only through the status.
        /// </summary>
        public void SetCIEncoderZInputDigFltrMinPulseWidth(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputDigFltrMinPulseWidth(handle, utf8Channel, data), logger);
        }

        public void ResetCIEncoderZInputDigFltrMinPulseWidth(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputDigFltrMinPulseWidth(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Same sizing loop as the other string getters: a zero-size query, then a read of the
        /// reported length, with restarts on the two special codes.
        /// </summary>
        public void GetCIEncoderZInputDigFltrTimebaseSrc(string channel, out string data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            int size = 0;
            Utf8.Builder buffer;
            int error;
            do
            {
                buffer = new Utf8.Builder(size);
                error = Native.DAQmxGetCIEncoderZInputDigFltrTimebaseSrc(handle, utf8Channel, buffer.Bytes, (uint)size);
                // A restart always drops back to size zero and never reuses the previous
                // allocation size.
                if (error == -200234 ||
                    error == 200026)
                {
                    size = 0;
                }
                else if (error > 0 && size == 0)
                {
                    // For example, a return of 20 here makes the next pass allocate 20 bytes and
                    // pass 20 as the size.
                    size = error;
                }
                else
                {
                    // Leaving the loop here covers success, a negative status, and a positive
                    // status that follows a sized call.
                    break;
                }
            }
            while (true);

            // The last builder's contents become data, even when the status passed on the next
            // line is a failure.
            data = buffer.ToString();

            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// The timebase source name and the channel name are each encoded separately before the
        /// single native call.
        /// </summary>
        public void SetCIEncoderZInputDigFltrTimebaseSrc(string channel, string data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            var utf8Data = Utf8.ConvertString(data);

            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputDigFltrTimebaseSrc(handle, utf8Channel, utf8Data), logger);
        }

        public void ResetCIEncoderZInputDigFltrTimebaseSrc(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputDigFltrTimebaseSrc(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The rate is returned through a double that is seeded with 0.0 so it can be passed by
        /// ref.
        /// </summary>
        public void GetCIEncoderZInputDigFltrTimebaseRate(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            data = 0.0;

            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZInputDigFltrTimebaseRate(handle, utf8Channel, ref data), logger);
        }

        public void SetCIEncoderZInputDigFltrTimebaseRate(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputDigFltrTimebaseRate(handle, utf8Channel, data), logger);
        }

        public void ResetCIEncoderZInputDigFltrTimebaseRate(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputDigFltrTimebaseRate(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The sync enable value is an int, and 0 is its starting value before the native call
        /// fills it.
        /// </summary>
        public void GetCIEncoderZInputDigSyncEnable(string channel, out int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZInputDigSyncEnable(handle, utf8Channel, ref data), logger);
        }

        public void SetCIEncoderZInputDigSyncEnable(string channel, int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputDigSyncEnable(handle, utf8Channel, data), logger);
        }

        public void ResetCIEncoderZInputDigSyncEnable(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputDigSyncEnable(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Reads the Z index enable flag as an int through the same seed-then-fill pattern.
        /// </summary>
        public void GetCIEncoderZIndexEnable(string channel, out int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZIndexEnable(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// The int goes to the native call as it is, with no mapping to a bool.
        /// </summary>
        public void SetCIEncoderZIndexEnable(string channel, int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZIndexEnable(handle, utf8Channel, data), logger);
        }

        public void ResetCIEncoderZIndexEnable(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZIndexEnable(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The Z index value is a double and is read by ref after being seeded with 0.0.
        /// </summary>
        public void GetCIEncoderZIndexVal(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            data = 0.0;

            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZIndexVal(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Sets the Z index value; the wrapper does no validation, so the native status is the only
        /// feedback.
        /// </summary>
        public void SetCIEncoderZIndexVal(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZIndexVal(handle, utf8Channel, data), logger);
        }

        public void ResetCIEncoderZIndexVal(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZIndexVal(handle, utf8Channel), logger);
        }

        /// <summary>
        /// EncoderZIndexPhase1 is seeded with zero so it is definitely assigned before the native
        /// call writes it.
        /// </summary>
        public void GetCIEncoderZIndexPhase(string channel, out EncoderZIndexPhase1 data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZIndexPhase(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// The phase value is passed straight through to the native call.
        /// </summary>
        public void SetCIEncoderZIndexPhase(string channel, EncoderZIndexPhase1 data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZIndexPhase(handle, utf8Channel, data), logger);
        }

        public void ResetCIEncoderZIndexPhase(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZIndexPhase(handle, utf8Channel), logger);
        }

        /// <summary>
        /// TimeUnits3 is the unit type here; zero is only the starting value before the native
        /// read.
        /// </summary>
        public void GetCIPulseWidthUnits(string channel, out TimeUnits3 data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthUnits(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Passes the unit choice through without any conversion in this wrapper.
        /// </summary>
        public void SetCIPulseWidthUnits(string channel, TimeUnits3 data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthUnits(handle, utf8Channel, data), logger);
        }

        public void ResetCIPulseWidthUnits(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthUnits(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Reads the pulse-width terminal with the sizing loop: zero-size query first, then a read
        /// into a buffer of the returned length.
        /// </summary>
        public void GetCIPulseWidthTerm(string channel, out string data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            int size = 0;
            Utf8.Builder buffer;
            int error;
            do
            {
                // Each pass builds a builder of the current size, so a restart to zero also means
                // a zero-size buffer again.
                buffer = new Utf8.Builder(size);
                error = Native.DAQmxGetCIPulseWidthTerm(handle, utf8Channel, buffer.Bytes, (uint)size);
                // These two codes restart the sizing rather than ending the call.
                if (error == -200234 ||
                    error == 200026)
                {
                    size = 0;
                }
                else if (error > 0 && size == 0)
                {
                    // A positive status counts as a size only when the call that produced it had
                    // size zero.
                    size = error;
                }
                else
                {
                    // A positive status after a sized call also lands here and ends the loop, so
                    // the loop runs at most two passes between restarts.
                    break;
                }
            }
            while (true);

            // Conversion runs on the final buffer before the status check.
            data = buffer.ToString();

            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// Writes the terminal name after encoding both strings with Utf8.ConvertString.
        /// </summary>
        public void SetCIPulseWidthTerm(string channel, string data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            var utf8Data = Utf8.ConvertString(data);

            DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthTerm(handle, utf8Channel, utf8Data), logger);
        }

        public void ResetCIPulseWidthTerm(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthTerm(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Seeds InputTermCfg2 with zero for the by-ref read of the pulse-width terminal
        /// configuration.
        /// </summary>
        public void GetCIPulseWidthTermCfg(string channel, out InputTermCfg2 data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthTermCfg(handle, utf8Channel, ref data), logger);
        }

        public void SetCIPulseWidthTermCfg(string channel, InputTermCfg2 data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthTermCfg(handle, utf8Channel, data), logger);
        }

        public void ResetCIPulseWidthTermCfg(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthTermCfg(handle, utf8Channel), logger);
        }

        /// <summary>
        /// LogicLvlBehavior starts at zero and is filled by the native call through ref.
        /// </summary>
        public void GetCIPulseWidthLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthLogicLvlBehavior(handle, utf8Channel, ref data), logger);
        }

        public void SetCIPulseWidthLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthLogicLvlBehavior(handle, utf8Channel, data), logger);
        }

        public void ResetCIPulseWidthLogicLvlBehavior(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthLogicLvlBehavior(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Reads the pulse-width filter enable as an int, starting from 0.
        /// </summary>
        public void GetCIPulseWidthDigFltrEnable(string channel, out int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthDigFltrEnable(handle, utf8Channel, ref data), logger);
        }

        public void SetCIPulseWidthDigFltrEnable(string channel, int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthDigFltrEnable(handle, utf8Channel, data), logger);
        }

        public void ResetCIPulseWidthDigFltrEnable(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthDigFltrEnable(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The minimum pulse width comes back in a double seeded with 0.0.
        /// </summary>
        public void GetCIPulseWidthDigFltrMinPulseWidth(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            data = 0.0;

            DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthDigFltrMinPulseWidth(handle, utf8Channel, ref data), logger);
        }

        public void SetCIPulseWidthDigFltrMinPulseWidth(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthDigFltrMinPulseWidth(handle, utf8Channel, data), logger);
        }

        public void ResetCIPulseWidthDigFltrMinPulseWidth(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthDigFltrMinPulseWidth(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Reads the pulse-width filter timebase source with the same sizing loop, restart codes
        /// and break conditions as the other string getters.
        /// </summary>
        public void GetCIPulseWidthDigFltrTimebaseSrc(string channel, out string data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            int size = 0;
            Utf8.Builder buffer;
            int error;
            do
            {
                buffer = new Utf8.Builder(size);
                error = Native.DAQmxGetCIPulseWidthDigFltrTimebaseSrc(handle, utf8Channel, buffer.Bytes, (uint)size);
                // Either code forces size back to zero, and there is no cap on how many times that
                // can happen.
                if (error == -200234 ||
                    error == 200026)
                {
                    size = 0;
                }
                else if (error > 0 && size == 0)
                {
                    // The positive status from the size query becomes the buffer length for the
                    // read.
                    size = error;
                }
                else
                {
                    break;
                }
            }
            while (true);

            // data is taken from the last buffer before any exception can be thrown.
            data = buffer.ToString();

            // The status of the final native call decides whether ThrowOnError raises an
            // exception.
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// Both strings are encoded, then the native setter's status is checked at once.
        /// </summary>
        public void SetCIPulseWidthDigFltrTimebaseSrc(string channel, string data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            var utf8Data = Utf8.ConvertString(data);

            DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthDigFltrTimebaseSrc(handle, utf8Channel, utf8Data), logger);
        }

        public void ResetCIPulseWidthDigFltrTimebaseSrc(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthDigFltrTimebaseSrc(handle, utf8Channel), logger);
        }

        /// <summary>
        /// A double rate read by ref after being seeded with 0.0.
        /// </summary>
        public void GetCIPulseWidthDigFltrTimebaseRate(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            data = 0.0;

            DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthDigFltrTimebaseRate(handle, utf8Channel, ref data), logger);
        }

        public void SetCIPulseWidthDigFltrTimebaseRate(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthDigFltrTimebaseRate(handle, utf8Channel, data), logger);
        }

        public void ResetCIPulseWidthDigFltrTimebaseRate(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthDigFltrTimebaseRate(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The sync enable flag is an int that starts at 0 before the native read.
        /// </summary>
        public void GetCIPulseWidthDigSyncEnable(string channel, out int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthDigSyncEnable(handle, utf8Channel, ref data), logger);
        }

        public void SetCIPulseWidthDigSyncEnable(string channel, int data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthDigSyncEnable(handle, utf8Channel, data), logger);
        }

        public void ResetCIPulseWidthDigSyncEnable(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthDigSyncEnable(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Edge1 is seeded with zero so it can be passed by ref to the native getter.
        /// </summary>
        public void GetCIPulseWidthStartingEdge(string channel, out Edge1 data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthStartingEdge(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// The edge value goes to the native call as it is.
        /// </summary>
        public void SetCIPulseWidthStartingEdge(string channel, Edge1 data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthStartingEdge(handle, utf8Channel, data), logger);
        }

        public void ResetCIPulseWidthStartingEdge(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthStartingEdge(handle, utf8Channel), logger);
        }

        /// <summary>
        /// This property uses TimeUnits, not the TimeUnits3 of the pulse-width units, so the two
        /// getters are not interchangeable.
        /// </summary>
        public void GetCITimestampUnits(string channel, out TimeUnits data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCITimestampUnits(handle, utf8Channel, ref data), logger);
        }

        public void SetCITimestampUnits(string channel, TimeUnits data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCITimestampUnits(handle, utf8Channel, data), logger);
        }

        public void ResetCITimestampUnits(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCITimestampUnits(handle, utf8Channel), logger);
        }

        /// <summary>
        /// data is a uint here, seeded with 0 before the by-ref native read.
        /// </summary>
        public void GetCITimestampInitialSeconds(string channel, out uint data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCITimestampInitialSeconds(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// The uint is forwarded unchanged, so any value from 0 to uint.MaxValue reaches the native
        /// call.
        /// </summary>
        public void SetCITimestampInitialSeconds(string channel, uint data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCITimestampInitialSeconds(handle, utf8Channel, data), logger);
        }

        public void ResetCITimestampInitialSeconds(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCITimestampInitialSeconds(handle, utf8Channel), logger);
        }

        /// <summary>
        /// GpsSignalType1 starts at zero so it is assigned before the ref pass.
        /// </summary>
        public void GetCIGPSSyncMethod(string channel, out GpsSignalType1 data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIGPSSyncMethod(handle, utf8Channel, ref data), logger);
        }

        public void SetCIGPSSyncMethod(string channel, GpsSignalType1 data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIGPSSyncMethod(handle, utf8Channel, data), logger);
        }

        public void ResetCIGPSSyncMethod(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIGPSSyncMethod(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Reads the sync source name with the sizing loop: a zero-size query, then a read at the
        /// reported length.
        /// </summary>
        public void GetCIGPSSyncSrc(string channel, out string data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            int size = 0;
            Utf8.Builder buffer;
            int error;
            do
            {
                buffer = new Utf8.Builder(size);
                error = Native.DAQmxGetCIGPSSyncSrc(handle, utf8Channel, buffer.Bytes, (uint)size);
                // On either code, the next pass starts over with a zero-size query.
                if (error == -200234 ||
                    error == 200026)
                {
                    size = 0;
                }
                else if (error > 0 && size == 0)
                {
                    // A positive answer to the size query sets the length of the next buffer.
                    size = error;
                }
                else
                {
                    // Zero, a negative status, or a positive status after a sized call ends the
                    // loop.
                    break;
                }
            }
            while (true);

            // Conversion happens on the final buffer ahead of the status check.
            data = buffer.ToString();

            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// The source name and the channel are each encoded before the native call.
        /// </summary>
        public void SetCIGPSSyncSrc(string channel, string data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            var utf8Data = Utf8.ConvertString(data);

            DaqException.ThrowOnError(Native.DAQmxSetCIGPSSyncSrc(handle, utf8Channel, utf8Data), logger);
        }

        public void ResetCIGPSSyncSrc(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIGPSSyncSrc(handle, utf8Channel), logger);
        }

        /// <summary>
        /// AngularVelocityUnits is seeded with zero for the by-ref native read.
        /// </summary>
        public void GetCIVelocityAngEncoderUnits(string channel, out AngularVelocityUnits data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIVelocityAngEncoderUnits(handle, utf8Channel, ref data), logger);
        }

        public void SetCIVelocityAngEncoderUnits(string channel, AngularVelocityUnits data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIVelocityAngEncoderUnits(handle, utf8Channel, data), logger);
        }

        public void ResetCIVelocityAngEncoderUnits(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIVelocityAngEncoderUnits(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The pulses-per-revolution count is a uint read by ref after being seeded with 0.
        /// </summary>
        public void GetCIVelocityAngEncoderPulsesPerRev(string channel, out uint data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIVelocityAngEncoderPulsesPerRev(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// The count is sent as it is; a zero count is not rejected by this wrapper.
        /// </summary>
        public void SetCIVelocityAngEncoderPulsesPerRev(string channel, uint data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIVelocityAngEncoderPulsesPerRev(handle, utf8Channel, data), logger);
        }

        public void ResetCIVelocityAngEncoderPulsesPerRev(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIVelocityAngEncoderPulsesPerRev(handle, utf8Channel), logger);
        }

        /// <summary>
        /// VelocityUnits is the linear counterpart of the angular unit type read by
        /// GetCIVelocityAngEncoderUnits.
        /// </summary>
        public void GetCIVelocityLinEncoderUnits(string channel, out VelocityUnits data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIVelocityLinEncoderUnits(handle, utf8Channel, ref data), logger);
        }

        public void SetCIVelocityLinEncoderUnits(string channel, VelocityUnits data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIVelocityLinEncoderUnits(handle, utf8Channel, data), logger);
        }

        public void ResetCIVelocityLinEncoderUnits(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIVelocityLinEncoderUnits(handle, utf8Channel), logger);
        }

        /// <summary>
        /// The distance per pulse is a double seeded with 0.0 before the native read.
        /// </summary>
        public void GetCIVelocityLinEncoderDistPerPulse(string channel, out double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            data = 0.0;

            DaqException.ThrowOnError(Native.DAQmxGetCIVelocityLinEncoderDistPerPulse(handle, utf8Channel, ref data), logger);
        }

        /// <summary>
        /// Forwards the distance unchanged, with no sign or range check here.
        /// </summary>
        public void SetCIVelocityLinEncoderDistPerPulse(string channel, double data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIVelocityLinEncoderDistPerPulse(handle, utf8Channel, data), logger);
        }

        public void ResetCIVelocityLinEncoderDistPerPulse(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIVelocityLinEncoderDistPerPulse(handle, utf8Channel), logger);
        }

        /// <summary>
        /// EncoderType2 starts at zero and is overwritten by the native call through ref.
        /// </summary>
        public void GetCIVelocityEncoderDecodingType(string channel, out EncoderType2 data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderDecodingType(handle, utf8Channel, ref data), logger);
        }

        public void SetCIVelocityEncoderDecodingType(string channel, EncoderType2 data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderDecodingType(handle, utf8Channel, data), logger);
        }

        public void ResetCIVelocityEncoderDecodingType(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderDecodingType(handle, utf8Channel), logger);
        }

        /// <summary>
        /// Reads the A input terminal with the same sizing loop: a zero-size query first, then a
        /// read at the reported length, with restarts on the two special codes.
        /// </summary>
        public void GetCIVelocityEncoderAInputTerm(string channel, out string data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            int size = 0;
            Utf8.Builder buffer;
            int error;
            do
            {
                buffer = new Utf8.Builder(size);
                error = Native.DAQmxGetCIVelocityEncoderAInputTerm(handle, utf8Channel, buffer.Bytes, (uint)size);
                // These codes reset size to zero and repeat the loop without any limit on retries.
                if (error == -200234 ||
                    error == 200026)
                {
                    size = 0;
                }
                else if (error > 0 && size == 0)
                {
                    // The reported length becomes the size of the next builder and the size passed
                    // to the native call.
                    size = error;
                }
                else
                {
                    break;
                }
            }
            while (true);

            // The final buffer becomes the string before the status is checked.
            data = buffer.ToString();

            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        /// The terminal name and the channel name are both encoded before the native setter is
        /// called.
        /// </summary>
        public void SetCIVelocityEncoderAInputTerm(string channel, string data)
        {
            var utf8Channel = Utf8.ConvertString(channel);
            var utf8Data = Utf8.ConvertString(data);

            DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderAInputTerm(handle, utf8Channel, utf8Data), logger);
        }

        public void ResetCIVelocityEncoderAInputTerm(string channel)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderAInputTerm(handle, utf8Channel), logger);
        }

        /// <summary>
        /// InputTermCfg2 is seeded with zero so it can be passed by ref to the native getter.
        /// </summary>
        public void GetCIVelocityEncoderAInputTermCfg(string channel, out InputTermCfg2 data)
        {
            var utf8Channel = Utf8.ConvertString(channel);

            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderAInputTermCfg(handle, utf8Channel, ref data), logger);
        }
    }
}
