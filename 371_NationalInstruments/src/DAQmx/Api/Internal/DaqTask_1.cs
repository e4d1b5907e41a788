/*
 * Wraps per-channel counter-input properties of a native task as instance methods of the partial
 * DaqTask class, mostly in Get, Set and Reset groups keyed by a channel name string. Every method
 * turns the channel name, and any string value, into a byte array with Utf8.ConvertString. It then
 * calls the matching Native entry point with the shared this.handle field and hands the returned
 * status, together with the shared this.logger, to DaqException.ThrowOnError. Scalar and enum
 * getters pre-initialise their out parameter and let the native call fill it by reference. String
 * getters instead run a sizing loop: a zero-length query yields the needed size, a buffer of that
 * size is allocated, the call is repeated, and two literal status codes restart the sizing from
 * zero. No method here keeps state of its own beyond the handle and logger it reads.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal sealed partial class DaqTask : IDisposable, IDaqTask
    {
        #region Methods

        /// <summary>
        /// Writes the enum value for the pulse-time terminal configuration of the named channel;
        /// the enum is passed to the native call unchanged, with no range check on the managed
        /// side.
        /// </summary>
        public void SetCIPulseTimeTermCfg(string channel, InputTermCfg2 data)
        {
            // Conversion and native call share one statement, so the status is checked right away
            // and a failure surfaces as whatever ThrowOnError raises, never as a return value.
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPulseTimeTermCfg(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Reset methods take only the channel name: no value crosses the boundary, and the native
        /// side decides what the property returns to.
        /// </summary>
        public void ResetCIPulseTimeTermCfg(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPulseTimeTermCfg(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the pulse-time logic-level behaviour into an enum out parameter.
        /// </summary>
        public void GetCIPulseTimeLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            // The out parameter starts unassigned, and C# will not pass an unassigned variable by
            // ref, so it is set to the enum default first; the native call then overwrites it.
            data = default(LogicLvlBehavior);
            // The value is written through the ref before the status is checked, so on failure the
            // caller's variable may hold either the default or whatever the native side left
            // there.
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIPulseTimeLogicLvlBehavior(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Pushes a LogicLvlBehavior value for the channel; the value is forwarded as the enum
        /// itself, so its numeric value must match what the native function expects.
        /// </summary>
        public void SetCIPulseTimeLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPulseTimeLogicLvlBehavior(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Clears the pulse-time logic-level setting of the channel back to the native side's
        /// default.
        /// </summary>
        public void ResetCIPulseTimeLogicLvlBehavior(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPulseTimeLogicLvlBehavior(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// The DigFltrEnable property travels as a plain int rather than a bool, so the caller sees
        /// the raw native value with no mapping to true or false.
        /// </summary>
        public void GetCIPulseTimeDigFltrEnable(string channel, out int data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            // Zero is the required initial value for passing by ref; it is not a meaningful
            // default, because the native call replaces it on success.
            data = 0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIPulseTimeDigFltrEnable(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// The int passes straight through, so any non-zero value reaches the native layer exactly
        /// as given.
        /// </summary>
        public void SetCIPulseTimeDigFltrEnable(string channel, int data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPulseTimeDigFltrEnable(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Restores the pulse-time DigFltrEnable value of the channel to the native default.
        /// </summary>
        public void ResetCIPulseTimeDigFltrEnable(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPulseTimeDigFltrEnable(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads a double for the pulse-time DigFltrMinPulseWidth; the value's unit is whatever the
        /// native property defines, as no conversion happens here.
        /// </summary>
        public void GetCIPulseTimeDigFltrMinPulseWidth(string channel, out double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            // Initialised to 0.0 only so it can be passed by ref.
            data = 0.0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIPulseTimeDigFltrMinPulseWidth(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Sends the double unchanged; rounding or coercion to a supported value, if any, happens
        /// on the native side.
        /// </summary>
        public void SetCIPulseTimeDigFltrMinPulseWidth(string channel, double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPulseTimeDigFltrMinPulseWidth(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the pulse-time DigFltrMinPulseWidth of the channel.
        /// </summary>
        public void ResetCIPulseTimeDigFltrMinPulseWidth(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPulseTimeDigFltrMinPulseWidth(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads a string property of unknown length with a two-pass protocol: the first call asks
        /// for the size with an empty buffer, and the second fetches the text into a buffer of that
        /// size.
        /// </summary>
        public void GetCIPulseTimeDigFltrTimebaseSrc(string channel, out string data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            // Starting at zero makes the first native call a pure size query.
            int bufferSize = 0;
            // Declared outside the loop because the builder from the last pass is the one whose
            // contents become the result.
            Utf8.Builder builder;
            // Kept outside the loop so the final status of the last pass can be checked after the
            // loop ends.
            int status;

            while (true)
            {
                // A fresh builder is made on each pass. Trace: bufferSize is 0, so Builder(0) goes
                // out with length 0; if the native side answers 24, the next pass builds a 24-byte
                // buffer and passes 24 as the length.
                builder = new Utf8.Builder(bufferSize);
                // builder.Bytes is the destination buffer and the cast length tells the native
                // function how much of it it may fill; bufferSize is never negative here, since it
                // is only ever 0 or a positive status, so the cast cannot wrap.
                status = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIPulseTimeDigFltrTimebaseSrc(this.handle, channelBytes, builder.Bytes, (uint)bufferSize);
                // Either of these two literal status codes makes the loop start over with a size
                // query rather than trust the current buffer.
                if (status == -200234 || status == 200026)
                {
                    // Going back to zero means the next pass asks for the length again instead of
                    // reusing the size just tried.
                    bufferSize = 0;
                }
                else if (status > 0 && bufferSize == 0)
                {
                    // The value was too long so increase the buffer size and try again
                    bufferSize = status;
                }
                else
                {
                    // Break is reached on zero, on any negative status other than the first
                    // literal code, or on a positive status when a non-empty buffer was already
                    // supplied; in that last case the positive value is passed on to ThrowOnError
                    // rather than used as a size.
                    break;
                }
            }

            // The text is taken from the last builder before the status is checked, so data is
            // assigned whichever way the loop ended.
            data = builder.ToString();
            // Only now is the status checked, so a failing status still leaves data holding the
            // text of the final builder.
            DaqException.ThrowOnError(status, this.logger);
        }

        /// <summary>
        /// Both the channel name and the new value are strings, so each is converted to its own
        /// byte array before the native call.
        /// </summary>
        public void SetCIPulseTimeDigFltrTimebaseSrc(string channel, string data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            // The value bytes are built after the channel bytes and both arrays stay alive only
            // for the length of this call.
            byte[] dataBytes = Utf8.ConvertString(data); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPulseTimeDigFltrTimebaseSrc(this.handle, channelBytes, dataBytes), this.logger);
        }

        /// <summary>
        /// Returns the pulse-time DigFltrTimebaseSrc string of the channel to its native default.
        /// </summary>
        public void ResetCIPulseTimeDigFltrTimebaseSrc(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPulseTimeDigFltrTimebaseSrc(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the pulse-time DigFltrTimebaseRate as a double by reference.
        /// </summary>
        public void GetCIPulseTimeDigFltrTimebaseRate(string channel, out double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIPulseTimeDigFltrTimebaseRate(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the pulse-time DigFltrTimebaseRate; the double is not validated here.
        /// </summary>
        public void SetCIPulseTimeDigFltrTimebaseRate(string channel, double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPulseTimeDigFltrTimebaseRate(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the pulse-time DigFltrTimebaseRate of the channel.
        /// </summary>
        public void ResetCIPulseTimeDigFltrTimebaseRate(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPulseTimeDigFltrTimebaseRate(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the pulse-time DigSyncEnable value as a raw int.
        /// </summary>
        public void GetCIPulseTimeDigSyncEnable(string channel, out int data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIPulseTimeDigSyncEnable(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the pulse-time DigSyncEnable int exactly as given.
        /// </summary>
        public void SetCIPulseTimeDigSyncEnable(string channel, int data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPulseTimeDigSyncEnable(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the pulse-time DigSyncEnable value of the channel.
        /// </summary>
        public void ResetCIPulseTimeDigSyncEnable(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPulseTimeDigSyncEnable(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the pulse-time start edge as an Edge1 enum.
        /// </summary>
        public void GetCIPulseTimeStartEdge(string channel, out Edge1 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            // The enum default is used as the initial value so the variable can be passed by ref;
            // it is replaced on a successful call.
            data = default(Edge1);
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIPulseTimeStartEdge(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Sends an Edge1 value for the pulse-time start edge.
        /// </summary>
        public void SetCIPulseTimeStartEdge(string channel, Edge1 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPulseTimeStartEdge(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the pulse-time start edge of the channel.
        /// </summary>
        public void ResetCIPulseTimeStartEdge(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPulseTimeStartEdge(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Fetches the PulseTicksTerm string with the same size-query-then-fetch loop as the
        /// pulse-time timebase source getter.
        /// </summary>
        public void GetCIPulseTicksTerm(string channel, out string data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            int bufferSize = 0;
            Utf8.Builder builder;
            int status;

            while (true)
            {
                // With bufferSize 0 the builder is empty and the call only reports the length
                // needed.
                builder = new Utf8.Builder(bufferSize);
                // A positive result from the size query becomes the length of the next buffer, as
                // the comment below notes.
                status = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIPulseTicksTerm(this.handle, channelBytes, builder.Bytes, (uint)bufferSize);
                // Matching either literal code drops the size back to zero, so the following pass
                // re-queries the length.
                if (status == -200234 || status == 200026)
                {
                    bufferSize = 0;
                }
                else if (status > 0 && bufferSize == 0)
                {
                    // The value was too long so increase the buffer size and try again
                    bufferSize = status;
                }
                else
                {
                    // Leaves the loop on success, on an error, or on a positive status after a
                    // sized call, which is then left to ThrowOnError.
                    break;
                }
            }

            // Text comes from the last builder used, whatever the status.
            data = builder.ToString();
            // The status from the final pass is checked only after data has been assigned.
            DaqException.ThrowOnError(status, this.logger);
        }

        /// <summary>
        /// Converts both the channel name and the terminal string before calling the native setter.
        /// </summary>
        public void SetCIPulseTicksTerm(string channel, string data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            // A null or empty data string is handled however Utf8.ConvertString and the native
            // setter treat it; nothing here checks for it.
            byte[] dataBytes = Utf8.ConvertString(data); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPulseTicksTerm(this.handle, channelBytes, dataBytes), this.logger);
        }

        /// <summary>
        /// Resets the PulseTicksTerm string of the channel.
        /// </summary>
        public void ResetCIPulseTicksTerm(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPulseTicksTerm(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the PulseTicksTermCfg value into an InputTermCfg2 enum.
        /// </summary>
        public void GetCIPulseTicksTermCfg(string channel, out InputTermCfg2 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            // Set to the enum default so the ref argument is definitely assigned.
            data = default(InputTermCfg2);
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIPulseTicksTermCfg(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes an InputTermCfg2 value for the pulse-ticks terminal.
        /// </summary>
        public void SetCIPulseTicksTermCfg(string channel, InputTermCfg2 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPulseTicksTermCfg(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the pulse-ticks terminal configuration of the channel.
        /// </summary>
        public void ResetCIPulseTicksTermCfg(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPulseTicksTermCfg(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the pulse-ticks logic-level behaviour as a LogicLvlBehavior enum.
        /// </summary>
        public void GetCIPulseTicksLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = default(LogicLvlBehavior);
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIPulseTicksLogicLvlBehavior(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the pulse-ticks logic-level behaviour.
        /// </summary>
        public void SetCIPulseTicksLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPulseTicksLogicLvlBehavior(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the pulse-ticks logic-level behaviour of the channel.
        /// </summary>
        public void ResetCIPulseTicksLogicLvlBehavior(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPulseTicksLogicLvlBehavior(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the pulse-ticks DigFltrEnable value as a raw int, filled by reference.
        /// </summary>
        public void GetCIPulseTicksDigFltrEnable(string channel, out int data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIPulseTicksDigFltrEnable(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the pulse-ticks DigFltrEnable int unchanged.
        /// </summary>
        public void SetCIPulseTicksDigFltrEnable(string channel, int data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPulseTicksDigFltrEnable(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the pulse-ticks DigFltrEnable value of the channel.
        /// </summary>
        public void ResetCIPulseTicksDigFltrEnable(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPulseTicksDigFltrEnable(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the pulse-ticks DigFltrMinPulseWidth double.
        /// </summary>
        public void GetCIPulseTicksDigFltrMinPulseWidth(string channel, out double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIPulseTicksDigFltrMinPulseWidth(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the pulse-ticks DigFltrMinPulseWidth double with no managed-side check.
        /// </summary>
        public void SetCIPulseTicksDigFltrMinPulseWidth(string channel, double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPulseTicksDigFltrMinPulseWidth(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the pulse-ticks DigFltrMinPulseWidth of the channel.
        /// </summary>
        public void ResetCIPulseTicksDigFltrMinPulseWidth(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPulseTicksDigFltrMinPulseWidth(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Fetches the pulse-ticks DigFltrTimebaseSrc string using the sizing loop: a zero-length
        /// query first, then a sized fetch.
        /// </summary>
        public void GetCIPulseTicksDigFltrTimebaseSrc(string channel, out string data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            int bufferSize = 0;
            Utf8.Builder builder;
            int status;

            while (true)
            {
                // Each pass allocates a new builder of the current size, so a buffer from an
                // earlier pass is never reused.
                builder = new Utf8.Builder(bufferSize);
                // The length argument always equals the size the builder was made with, so the
                // native side is never told the buffer is larger than it is.
                status = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIPulseTicksDigFltrTimebaseSrc(this.handle, channelBytes, builder.Bytes, (uint)bufferSize);
                // Either literal code restarts the size query from zero.
                if (status == -200234 || status == 200026)
                {
                    bufferSize = 0;
                }
                else if (status > 0 && bufferSize == 0)
                {
                    // The value was too long so increase the buffer size and try again
                    bufferSize = status;
                }
                else
                {
                    // Loop exit; the final status is checked below.
                    break;
                }
            }

            // The result string is read before error handling so data is always assigned.
            data = builder.ToString();
            // A failing status is raised here, after data has already been set.
            DaqException.ThrowOnError(status, this.logger);
        }

        /// <summary>
        /// Converts the channel and the new DigFltrTimebaseSrc string, in that order, before the
        /// native call.
        /// </summary>
        public void SetCIPulseTicksDigFltrTimebaseSrc(string channel, string data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            byte[] dataBytes = Utf8.ConvertString(data); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPulseTicksDigFltrTimebaseSrc(this.handle, channelBytes, dataBytes), this.logger);
        }

        /// <summary>
        /// Resets the pulse-ticks DigFltrTimebaseSrc string of the channel.
        /// </summary>
        public void ResetCIPulseTicksDigFltrTimebaseSrc(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPulseTicksDigFltrTimebaseSrc(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the pulse-ticks DigFltrTimebaseRate double.
        /// </summary>
        public void GetCIPulseTicksDigFltrTimebaseRate(string channel, out double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIPulseTicksDigFltrTimebaseRate(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the pulse-ticks DigFltrTimebaseRate double.
        /// </summary>
        public void SetCIPulseTicksDigFltrTimebaseRate(string channel, double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPulseTicksDigFltrTimebaseRate(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the pulse-ticks DigFltrTimebaseRate of the channel.
        /// </summary>
        public void ResetCIPulseTicksDigFltrTimebaseRate(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPulseTicksDigFltrTimebaseRate(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the pulse-ticks DigSyncEnable int.
        /// </summary>
        public void GetCIPulseTicksDigSyncEnable(string channel, out int data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIPulseTicksDigSyncEnable(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the pulse-ticks DigSyncEnable int.
        /// </summary>
        public void SetCIPulseTicksDigSyncEnable(string channel, int data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPulseTicksDigSyncEnable(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the pulse-ticks DigSyncEnable value of the channel.
        /// </summary>
        public void ResetCIPulseTicksDigSyncEnable(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPulseTicksDigSyncEnable(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the pulse-ticks start edge as an Edge1 enum.
        /// </summary>
        public void GetCIPulseTicksStartEdge(string channel, out Edge1 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = default(Edge1);
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIPulseTicksStartEdge(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the pulse-ticks start edge.
        /// </summary>
        public void SetCIPulseTicksStartEdge(string channel, Edge1 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIPulseTicksStartEdge(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the pulse-ticks start edge of the channel.
        /// </summary>
        public void ResetCIPulseTicksStartEdge(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIPulseTicksStartEdge(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Fetches the CtrTimebaseSrc string of the channel through the two-pass sizing loop.
        /// </summary>
        public void GetCICtrTimebaseSrc(string channel, out string data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            int bufferSize = 0;
            Utf8.Builder builder;
            int status;

            while (true)
            {
                // The first pass makes an empty builder; later passes use the size reported by the
                // native call.
                builder = new Utf8.Builder(bufferSize);
                // The native status doubles as the needed length when the buffer was empty and the
                // result is positive.
                status = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICtrTimebaseSrc(this.handle, channelBytes, builder.Bytes, (uint)bufferSize);
                // Either literal code drops the size back to zero for a fresh length query.
                if (status == -200234 || status == 200026)
                {
                    bufferSize = 0;
                }
                else if (status > 0 && bufferSize == 0)
                {
                    // The value was too long so increase the buffer size and try again
                    bufferSize = status;
                }
                else
                {
                    // Stops the loop for success, errors and positive statuses seen after a sized
                    // call.
                    break;
                }
            }

            // Takes the text from the final builder before the status check.
            data = builder.ToString();
            // Raises for a failing status from the last pass only; earlier sizing results never
            // reach ThrowOnError.
            DaqException.ThrowOnError(status, this.logger);
        }

        /// <summary>
        /// Sets the CtrTimebaseSrc string; both arguments are converted to byte arrays first.
        /// </summary>
        public void SetCICtrTimebaseSrc(string channel, string data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            byte[] dataBytes = Utf8.ConvertString(data); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICtrTimebaseSrc(this.handle, channelBytes, dataBytes), this.logger);
        }

        /// <summary>
        /// Resets the CtrTimebaseSrc string of the channel.
        /// </summary>
        public void ResetCICtrTimebaseSrc(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICtrTimebaseSrc(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the CtrTimebaseRate double by reference.
        /// </summary>
        public void GetCICtrTimebaseRate(string channel, out double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICtrTimebaseRate(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the CtrTimebaseRate double unchanged.
        /// </summary>
        public void SetCICtrTimebaseRate(string channel, double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICtrTimebaseRate(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the CtrTimebaseRate of the channel.
        /// </summary>
        public void ResetCICtrTimebaseRate(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICtrTimebaseRate(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the CtrTimebaseActiveEdge as an Edge1 enum, the same enum type used for the pulse
        /// start edges above.
        /// </summary>
        public void GetCICtrTimebaseActiveEdge(string channel, out Edge1 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = default(Edge1);
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICtrTimebaseActiveEdge(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the CtrTimebaseActiveEdge enum value.
        /// </summary>
        public void SetCICtrTimebaseActiveEdge(string channel, Edge1 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICtrTimebaseActiveEdge(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the CtrTimebaseActiveEdge of the channel.
        /// </summary>
        public void ResetCICtrTimebaseActiveEdge(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICtrTimebaseActiveEdge(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the CtrTimebase DigFltrEnable int.
        /// </summary>
        public void GetCICtrTimebaseDigFltrEnable(string channel, out int data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICtrTimebaseDigFltrEnable(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the CtrTimebase DigFltrEnable int.
        /// </summary>
        public void SetCICtrTimebaseDigFltrEnable(string channel, int data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICtrTimebaseDigFltrEnable(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the CtrTimebase DigFltrEnable value of the channel.
        /// </summary>
        public void ResetCICtrTimebaseDigFltrEnable(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICtrTimebaseDigFltrEnable(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the CtrTimebase DigFltrMinPulseWidth double.
        /// </summary>
        public void GetCICtrTimebaseDigFltrMinPulseWidth(string channel, out double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICtrTimebaseDigFltrMinPulseWidth(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the CtrTimebase DigFltrMinPulseWidth double.
        /// </summary>
        public void SetCICtrTimebaseDigFltrMinPulseWidth(string channel, double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICtrTimebaseDigFltrMinPulseWidth(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the CtrTimebase DigFltrMinPulseWidth of the channel.
        /// </summary>
        public void ResetCICtrTimebaseDigFltrMinPulseWidth(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICtrTimebaseDigFltrMinPulseWidth(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Fetches the CtrTimebase DigFltrTimebaseSrc string through the sizing loop, the fifth
        /// copy of that pattern in this file.
        /// </summary>
        public void GetCICtrTimebaseDigFltrTimebaseSrc(string channel, out string data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            int bufferSize = 0;
            Utf8.Builder builder;
            int status;

            while (true)
            {
                // A zero-size builder on the first pass turns the call into a length query.
                builder = new Utf8.Builder(bufferSize);
                // The native function fills builder.Bytes up to the given length, or reports a
                // size when the length is zero.
                status = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICtrTimebaseDigFltrTimebaseSrc(this.handle, channelBytes, builder.Bytes, (uint)bufferSize);
                // Either literal code restarts the sizing with a zero-length query.
                if (status == -200234 || status == 200026)
                {
                    bufferSize = 0;
                }
                else if (status > 0 && bufferSize == 0)
                {
                    // The value was too long so increase the buffer size and try again
                    bufferSize = status;
                }
                else
                {
                    // Ends the loop; the remaining status is handled after the text is read.
                    break;
                }
            }

            // Always assigns data from the last builder before any exception can be raised.
            data = builder.ToString();
            // Status check for the final pass of the loop.
            DaqException.ThrowOnError(status, this.logger);
        }

        /// <summary>
        /// Converts the channel and the source string to byte arrays, then calls the native setter.
        /// </summary>
        public void SetCICtrTimebaseDigFltrTimebaseSrc(string channel, string data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            byte[] dataBytes = Utf8.ConvertString(data); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICtrTimebaseDigFltrTimebaseSrc(this.handle, channelBytes, dataBytes), this.logger);
        }

        /// <summary>
        /// Resets the CtrTimebase DigFltrTimebaseSrc string of the channel.
        /// </summary>
        public void ResetCICtrTimebaseDigFltrTimebaseSrc(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICtrTimebaseDigFltrTimebaseSrc(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the CtrTimebase DigFltrTimebaseRate double.
        /// </summary>
        public void GetCICtrTimebaseDigFltrTimebaseRate(string channel, out double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICtrTimebaseDigFltrTimebaseRate(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the CtrTimebase DigFltrTimebaseRate double.
        /// </summary>
        public void SetCICtrTimebaseDigFltrTimebaseRate(string channel, double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICtrTimebaseDigFltrTimebaseRate(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the CtrTimebase DigFltrTimebaseRate of the channel.
        /// </summary>
        public void ResetCICtrTimebaseDigFltrTimebaseRate(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICtrTimebaseDigFltrTimebaseRate(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the CtrTimebase DigSyncEnable int.
        /// </summary>
        public void GetCICtrTimebaseDigSyncEnable(string channel, out int data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICtrTimebaseDigSyncEnable(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the CtrTimebase DigSyncEnable int.
        /// </summary>
        public void SetCICtrTimebaseDigSyncEnable(string channel, int data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICtrTimebaseDigSyncEnable(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the CtrTimebase DigSyncEnable value of the channel.
        /// </summary>
        public void ResetCICtrTimebaseDigSyncEnable(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICtrTimebaseDigSyncEnable(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the ThreshVoltage double of the channel.
        /// </summary>
        public void GetCIThreshVoltage(string channel, out double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIThreshVoltage(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the ThreshVoltage double; any limits are applied only by the native function.
        /// </summary>
        public void SetCIThreshVoltage(string channel, double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIThreshVoltage(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the ThreshVoltage of the channel.
        /// </summary>
        public void ResetCIThreshVoltage(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIThreshVoltage(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the FilterEnable int of the channel.
        /// </summary>
        public void GetCIFilterEnable(string channel, out int data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIFilterEnable(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the FilterEnable int.
        /// </summary>
        public void SetCIFilterEnable(string channel, int data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIFilterEnable(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the FilterEnable value of the channel.
        /// </summary>
        public void ResetCIFilterEnable(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIFilterEnable(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the FilterFreq double of the channel.
        /// </summary>
        public void GetCIFilterFreq(string channel, out double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIFilterFreq(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the FilterFreq double.
        /// </summary>
        public void SetCIFilterFreq(string channel, double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIFilterFreq(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the FilterFreq of the channel.
        /// </summary>
        public void ResetCIFilterFreq(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIFilterFreq(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the FilterResponse as a FilterResponse1 enum.
        /// </summary>
        public void GetCIFilterResponse(string channel, out FilterResponse1 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = default(FilterResponse1);
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIFilterResponse(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the FilterResponse enum value.
        /// </summary>
        public void SetCIFilterResponse(string channel, FilterResponse1 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIFilterResponse(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the FilterResponse of the channel.
        /// </summary>
        public void ResetCIFilterResponse(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIFilterResponse(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the FilterOrder as an unsigned int, so a negative order cannot be represented on
        /// the managed side.
        /// </summary>
        public void GetCIFilterOrder(string channel, out uint data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIFilterOrder(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the FilterOrder uint unchanged.
        /// </summary>
        public void SetCIFilterOrder(string channel, uint data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIFilterOrder(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the FilterOrder of the channel.
        /// </summary>
        public void ResetCIFilterOrder(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIFilterOrder(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Only read access is provided for FilterDelay here: there is no setter or reset for it in
        /// this file.
        /// </summary>
        public void GetCIFilterDelay(string channel, out double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIFilterDelay(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Reads the units used with the filter delay, as a DigitalWidthUnits4 enum.
        /// </summary>
        public void GetCIFilterDelayUnits(string channel, out DigitalWidthUnits4 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = default(DigitalWidthUnits4);
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIFilterDelayUnits(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the FilterDelayUnits enum; this setting, unlike FilterDelay, can be changed
        /// through this class.
        /// </summary>
        public void SetCIFilterDelayUnits(string channel, DigitalWidthUnits4 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIFilterDelayUnits(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the FilterDelayUnits of the channel.
        /// </summary>
        public void ResetCIFilterDelayUnits(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIFilterDelayUnits(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the current Count as a uint; only a getter is provided for it in this file.
        /// </summary>
        public void GetCICount(string channel, out uint data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICount(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Reads the OutputState as a Level1 enum; read-only here.
        /// </summary>
        public void GetCIOutputState(string channel, out Level1 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            // The Level1 default is only the placeholder needed for the ref argument.
            data = default(Level1);
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIOutputState(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Reads the TCReached value as a raw int; read-only here.
        /// </summary>
        public void GetCITCReached(string channel, out int data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCITCReached(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Reads the CtrTimebaseMasterTimebaseDiv divisor as a uint.
        /// </summary>
        public void GetCICtrTimebaseMasterTimebaseDiv(string channel, out uint data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCICtrTimebaseMasterTimebaseDiv(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the CtrTimebaseMasterTimebaseDiv divisor; zero is not filtered out here and is
        /// passed to the native call like any other value.
        /// </summary>
        public void SetCICtrTimebaseMasterTimebaseDiv(string channel, uint data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCICtrTimebaseMasterTimebaseDiv(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the CtrTimebaseMasterTimebaseDiv of the channel.
        /// </summary>
        public void ResetCICtrTimebaseMasterTimebaseDiv(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCICtrTimebaseMasterTimebaseDiv(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the SampClkOverrunBehavior enum of the channel.
        /// </summary>
        public void GetCISampClkOverrunBehavior(string channel, out SampClkOverrunBehavior data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = default(SampClkOverrunBehavior);
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCISampClkOverrunBehavior(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the SampClkOverrunBehavior enum value.
        /// </summary>
        public void SetCISampClkOverrunBehavior(string channel, SampClkOverrunBehavior data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCISampClkOverrunBehavior(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the SampClkOverrunBehavior of the channel.
        /// </summary>
        public void ResetCISampClkOverrunBehavior(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCISampClkOverrunBehavior(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the SampClkOverrunSentinelVal as a signed int.
        /// </summary>
        public void GetCISampClkOverrunSentinelVal(string channel, out int data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCISampClkOverrunSentinelVal(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the SampClkOverrunSentinelVal int, negative values included.
        /// </summary>
        public void SetCISampClkOverrunSentinelVal(string channel, int data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCISampClkOverrunSentinelVal(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the SampClkOverrunSentinelVal of the channel.
        /// </summary>
        public void ResetCISampClkOverrunSentinelVal(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCISampClkOverrunSentinelVal(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the DataXferMech as a DataTransferMechanism enum.
        /// </summary>
        public void GetCIDataXferMech(string channel, out DataTransferMechanism data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = default(DataTransferMechanism);
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIDataXferMech(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the DataXferMech enum value.
        /// </summary>
        public void SetCIDataXferMech(string channel, DataTransferMechanism data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIDataXferMech(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the DataXferMech of the channel.
        /// </summary>
        public void ResetCIDataXferMech(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIDataXferMech(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the DataXferReqCond as an InputDataTransferCondition enum.
        /// </summary>
        public void GetCIDataXferReqCond(string channel, out InputDataTransferCondition data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = default(InputDataTransferCondition);
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIDataXferReqCond(this.handle, channelBytes, ref data), this.logger);
        }

        /// <summary>
        /// Writes the DataXferReqCond enum value.
        /// </summary>
        public void SetCIDataXferReqCond(string channel, InputDataTransferCondition data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetCIDataXferReqCond(this.handle, channelBytes, data), this.logger);
        }

        /// <summary>
        /// Resets the DataXferReqCond of the channel.
        /// </summary>
        public void ResetCIDataXferReqCond(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel); DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetCIDataXferReqCond(this.handle, channelBytes), this.logger);
        }

        /// <summary>
        /// Reads the UsbXferReqSize as a uint; like the other read-only values, only a getter
        /// appears here.
        /// </summary>
        public void GetCIUsbXferReqSize(string channel, out uint data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            // Zero is just the initial value required by ref and is overwritten when the native
            // call succeeds.
            data = 0;
            DaqException.ThrowOnError(NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetCIUsbXferReqSize(this.handle, channelBytes, ref data), this.logger);
        }

        #endregion
    }
}
