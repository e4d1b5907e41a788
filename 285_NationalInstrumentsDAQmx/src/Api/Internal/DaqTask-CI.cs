/*
 * Wraps native per-channel counter-input settings of a task: encoder inputs A and B of velocity
 * measurement, the velocity timing values, and the first and second inputs of two-edge separation.
 * Every method converts the channel name to UTF-8 bytes with Utf8.ConvertString, calls a native
 * function with the task's handle field, and hands the returned status code to
 * DaqException.ThrowOnError along with the logger field. Scalar and enum getters read through a
 * ref argument, while string getters run a size query and then fill a buffer in a loop. No method
 * keeps state of its own between calls; handle and logger are the only shared state.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal sealed partial class DaqTask : IDisposable, IDaqTask
    {
        /// <summary>
        /// Writes the terminal configuration enum of encoder input A for the named channel. The
        /// enum value goes to the native function unchanged, so any range or support check happens
        /// only in the native layer and comes back as a status code.
        /// </summary>
        public void SetCIVelocityEncoderAInputTermCfg(string channel, InputTermCfg2 data)
        {
            // The channel name is encoded to a UTF-8 byte array because the native function takes
            // bytes rather than a .NET string; the same conversion opens every method in this
            // file.
            byte[] channelPtr = Utf8.ConvertString(channel);
            // The status code is not inspected here. DaqException.ThrowOnError receives it with
            // the logger, which keeps error handling for this setter in one call.
            DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderAInputTermCfg(handle, channelPtr, data), logger);
        }

        /// <summary>
        /// Returns encoder input A's terminal configuration to its default by calling the native
        /// reset with only the handle and channel. No value is sent, so the restored value is
        /// whatever the native layer holds as default.
        /// </summary>
        public void ResetCIVelocityEncoderAInputTermCfg(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderAInputTermCfg(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the logic level behavior of encoder input A into data. Channel encoding, default
        /// initialisation, a native read by ref and a status check make up every non-string getter
        /// in this file.
        /// </summary>
        public void GetCIVelocityEncoderAInputLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            // data is set to the enum's zero value first because the native call takes it by ref,
            // and C# requires a ref argument to be definitely assigned. If the native call fails
            // before writing, data still holds that zero value when the status reaches
            // ThrowOnError.
            data = default(LogicLvlBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderAInputLogicLvlBehavior(handle, channelPtr, ref data), logger);
        }

        /// <summary>
        /// The enum is passed by value, so the native layer gets exactly the caller's value,
        /// including one outside the declared members of LogicLvlBehavior.
        /// </summary>
        public void SetCIVelocityEncoderAInputLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderAInputLogicLvlBehavior(handle, channelPtr, data), logger);
        }

        public void ResetCIVelocityEncoderAInputLogicLvlBehavior(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderAInputLogicLvlBehavior(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the digital filter enable flag of encoder input A as a raw int. No translation to
        /// bool happens here, so the caller sees whatever value the native layer writes.
        /// </summary>
        public void GetCIVelocityEncoderAInputDigFltrEnable(string channel, out int data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderAInputDigFltrEnable(handle, channelPtr, ref data), logger);
        }

        /// <summary>
        /// Any int is forwarded as the enable flag; nothing here checks that it is zero or one
        /// before the native call.
        /// </summary>
        public void SetCIVelocityEncoderAInputDigFltrEnable(string channel, int data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderAInputDigFltrEnable(handle, channelPtr, data), logger);
        }

        public void ResetCIVelocityEncoderAInputDigFltrEnable(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderAInputDigFltrEnable(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the minimum pulse width of encoder input A's digital filter as a double written by
        /// the native layer; this code does not fix or convert its units.
        /// </summary>
        public void GetCIVelocityEncoderAInputDigFltrMinPulseWidth(string channel, out double data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderAInputDigFltrMinPulseWidth(handle, channelPtr, ref data), logger);
        }

        /// <summary>
        /// The double goes out without validation, so zero, negative or NaN values reach the native
        /// function and any rejection comes back only as a status code.
        /// </summary>
        public void SetCIVelocityEncoderAInputDigFltrMinPulseWidth(string channel, double data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderAInputDigFltrMinPulseWidth(handle, channelPtr, data), logger);
        }

        /// <summary>
        /// Restores the filter minimum pulse width of input A to its native default; the call sends
        /// no value.
        /// </summary>
        public void ResetCIVelocityEncoderAInputDigFltrMinPulseWidth(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderAInputDigFltrMinPulseWidth(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the filter timebase source of input A as a string by a two-pass query. The first
        /// call gets a zero-length buffer and a size of 0, and a positive return is taken as the
        /// needed size; the next pass allocates that many bytes and calls again. For example, a
        /// first return of 16 sets bufferSize to 16, and if the second call then returns 0 the else
        /// branch reads the 16-byte buffer into data.
        /// </summary>
        public void GetCIVelocityEncoderAInputDigFltrTimebaseSrc(string channel, out string data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            // Starting at zero makes the first pass a size query rather than a read.
            int bufferSize = 0;
            while (true)
            {
                // A new builder is made on every pass so its byte array matches the length passed
                // in the same native call.
                var builder = new Utf8.Builder(bufferSize);
                // The return value serves both as a status code and, when positive on a size
                // query, as the buffer size to allocate. The size is cast to uint because the
                // native function takes an unsigned length.
                int bufferSize2 = Native.DAQmxGetCIVelocityEncoderAInputDigFltrTimebaseSrc(handle, channelPtr, builder.Bytes, (uint)bufferSize);
                // Either of these two status codes resets bufferSize to 0, so the next pass
                // repeats the size query with an empty buffer instead of returning. The loop ends
                // only through the else branch.
                if (bufferSize2 == -200234
                 || bufferSize2 == 200026)
                    bufferSize = 0;
                else if (bufferSize2 > 0 && bufferSize == 0)
                    bufferSize = bufferSize2;
                else
                {
                    // Reached on a status of zero or below (other than the listed code), or on a
                    // positive status from a pass that already had a buffer. data is assigned
                    // before the status check so the out parameter is set on every path that
                    // returns normally; after a failed first pass the builder is the zero-size
                    // one.
                    data = builder.ToString();
                    // A positive status on a second pass also lands here and is passed to
                    // ThrowOnError as it stands, so its handling depends on that method rather
                    // than on this loop.
                    DaqException.ThrowOnError(bufferSize2, logger);
                    // break follows the status check, so a throw leaves the loop through the
                    // exception and a normal return ends it here.
                    break;
                }
            }
        }

        /// <summary>
        /// Writes the filter timebase source of input A. Both the channel and the terminal name are
        /// encoded to UTF-8 bytes; the name is sent as given, with no check here that it names a
        /// real terminal.
        /// </summary>
        public void SetCIVelocityEncoderAInputDigFltrTimebaseSrc(string channel, string data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            byte[] dataPtr = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderAInputDigFltrTimebaseSrc(handle, channelPtr, dataPtr), logger);
        }

        /// <summary>
        /// Restores the filter timebase source of input A to its native default.
        /// </summary>
        public void ResetCIVelocityEncoderAInputDigFltrTimebaseSrc(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderAInputDigFltrTimebaseSrc(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the filter timebase rate of input A as a double; as in the other scalar getters,
        /// data starts at 0.0 before the ref call.
        /// </summary>
        public void GetCIVelocityEncoderAInputDigFltrTimebaseRate(string channel, out double data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderAInputDigFltrTimebaseRate(handle, channelPtr, ref data), logger);
        }

        /// <summary>
        /// The rate is forwarded unchanged; zero or negative values are not rejected here.
        /// </summary>
        public void SetCIVelocityEncoderAInputDigFltrTimebaseRate(string channel, double data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderAInputDigFltrTimebaseRate(handle, channelPtr, data), logger);
        }

        /// <summary>
        /// Restores the filter timebase rate of input A to its native default.
        /// </summary>
        public void ResetCIVelocityEncoderAInputDigFltrTimebaseRate(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderAInputDigFltrTimebaseRate(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the terminal of encoder input B with the same two-pass loop: size query with a
        /// zero-length builder, then a read into a builder of the reported size, with a fresh query
        /// on either listed status.
        /// </summary>
        public void GetCIVelocityEncoderBInputTerm(string channel, out string data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            int bufferSize = 0;
            while (true)
            {
                var builder = new Utf8.Builder(bufferSize);
                // The B terminal query uses the same dual meaning of the return value: a positive
                // result on the size pass is a length, otherwise it is a status.
                int bufferSize2 = Native.DAQmxGetCIVelocityEncoderBInputTerm(handle, channelPtr, builder.Bytes, (uint)bufferSize);
                if (bufferSize2 == -200234
                 || bufferSize2 == 200026)
                    bufferSize = 0;
                else if (bufferSize2 > 0 && bufferSize == 0)
                    bufferSize = bufferSize2;
                else
                {
                    // data gets the builder's text before the status is checked, so the out
                    // parameter is always assigned when the method returns normally.
                    data = builder.ToString();
                    DaqException.ThrowOnError(bufferSize2, logger);
                    break;
                }
            }
        }

        /// <summary>
        /// Writes the terminal of encoder input B; the new terminal name is encoded to UTF-8 bytes
        /// like the channel name and sent unchanged.
        /// </summary>
        public void SetCIVelocityEncoderBInputTerm(string channel, string data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            byte[] dataPtr = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderBInputTerm(handle, channelPtr, dataPtr), logger);
        }

        public void ResetCIVelocityEncoderBInputTerm(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderBInputTerm(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the terminal configuration of input B, starting data at the enum's zero value so
        /// it is definitely assigned before the ref call.
        /// </summary>
        public void GetCIVelocityEncoderBInputTermCfg(string channel, out InputTermCfg2 data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(InputTermCfg2);
            DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderBInputTermCfg(handle, channelPtr, ref data), logger);
        }

        /// <summary>
        /// Writes input B's terminal configuration enum as given.
        /// </summary>
        public void SetCIVelocityEncoderBInputTermCfg(string channel, InputTermCfg2 data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderBInputTermCfg(handle, channelPtr, data), logger);
        }

        public void ResetCIVelocityEncoderBInputTermCfg(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderBInputTermCfg(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads input B's logic level behavior through a ref enum argument preset to its zero
        /// value.
        /// </summary>
        public void GetCIVelocityEncoderBInputLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(LogicLvlBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderBInputLogicLvlBehavior(handle, channelPtr, ref data), logger);
        }

        public void SetCIVelocityEncoderBInputLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderBInputLogicLvlBehavior(handle, channelPtr, data), logger);
        }

        /// <summary>
        /// Restores input B's logic level behavior to its native default.
        /// </summary>
        public void ResetCIVelocityEncoderBInputLogicLvlBehavior(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderBInputLogicLvlBehavior(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads input B's filter enable flag as a raw int, with no conversion to bool.
        /// </summary>
        public void GetCIVelocityEncoderBInputDigFltrEnable(string channel, out int data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderBInputDigFltrEnable(handle, channelPtr, ref data), logger);
        }

        /// <summary>
        /// Any int value is forwarded as input B's filter enable flag.
        /// </summary>
        public void SetCIVelocityEncoderBInputDigFltrEnable(string channel, int data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderBInputDigFltrEnable(handle, channelPtr, data), logger);
        }

        public void ResetCIVelocityEncoderBInputDigFltrEnable(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderBInputDigFltrEnable(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads input B's filter minimum pulse width as a double, preset to 0.0.
        /// </summary>
        public void GetCIVelocityEncoderBInputDigFltrMinPulseWidth(string channel, out double data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderBInputDigFltrMinPulseWidth(handle, channelPtr, ref data), logger);
        }

        /// <summary>
        /// Input B's minimum pulse width is sent without a range check; rejections come back only
        /// through the status code.
        /// </summary>
        public void SetCIVelocityEncoderBInputDigFltrMinPulseWidth(string channel, double data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderBInputDigFltrMinPulseWidth(handle, channelPtr, data), logger);
        }

        public void ResetCIVelocityEncoderBInputDigFltrMinPulseWidth(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderBInputDigFltrMinPulseWidth(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads input B's filter timebase source with the two-pass loop. A size of 0 on the first
        /// pass means only a length is asked for; a later positive status with a buffer already
        /// sized goes to the else branch.
        /// </summary>
        public void GetCIVelocityEncoderBInputDigFltrTimebaseSrc(string channel, out string data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            int bufferSize = 0;
            while (true)
            {
                var builder = new Utf8.Builder(bufferSize);
                // The builder's byte array and the uint length passed here always come from the
                // same bufferSize value of this pass.
                int bufferSize2 = Native.DAQmxGetCIVelocityEncoderBInputDigFltrTimebaseSrc(handle, channelPtr, builder.Bytes, (uint)bufferSize);
                if (bufferSize2 == -200234
                 || bufferSize2 == 200026)
                    bufferSize = 0;
                else if (bufferSize2 > 0 && bufferSize == 0)
                    bufferSize = bufferSize2;
                else
                {
                    // On a failed first pass this reads the zero-size builder, and the status is
                    // then passed on by the next line.
                    data = builder.ToString();
                    DaqException.ThrowOnError(bufferSize2, logger);
                    break;
                }
            }
        }

        /// <summary>
        /// Writes input B's filter timebase source, encoding the terminal name to UTF-8 bytes.
        /// </summary>
        public void SetCIVelocityEncoderBInputDigFltrTimebaseSrc(string channel, string data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            byte[] dataPtr = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderBInputDigFltrTimebaseSrc(handle, channelPtr, dataPtr), logger);
        }

        public void ResetCIVelocityEncoderBInputDigFltrTimebaseSrc(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderBInputDigFltrTimebaseSrc(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads input B's filter timebase rate as a double preset to 0.0.
        /// </summary>
        public void GetCIVelocityEncoderBInputDigFltrTimebaseRate(string channel, out double data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCIVelocityEncoderBInputDigFltrTimebaseRate(handle, channelPtr, ref data), logger);
        }

        /// <summary>
        /// Input B's timebase rate is forwarded unchanged.
        /// </summary>
        public void SetCIVelocityEncoderBInputDigFltrTimebaseRate(string channel, double data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIVelocityEncoderBInputDigFltrTimebaseRate(handle, channelPtr, data), logger);
        }

        public void ResetCIVelocityEncoderBInputDigFltrTimebaseRate(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIVelocityEncoderBInputDigFltrTimebaseRate(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the velocity measurement time of the channel as a double; the units are not
        /// converted here.
        /// </summary>
        public void GetCIVelocityMeasTime(string channel, out double data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCIVelocityMeasTime(handle, channelPtr, ref data), logger);
        }

        /// <summary>
        /// The measurement time is sent without validation, so zero or negative values reach the
        /// native layer.
        /// </summary>
        public void SetCIVelocityMeasTime(string channel, double data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIVelocityMeasTime(handle, channelPtr, data), logger);
        }

        public void ResetCIVelocityMeasTime(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIVelocityMeasTime(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the velocity divisor as an unsigned integer preset to 0 before the ref call.
        /// </summary>
        public void GetCIVelocityDiv(string channel, out uint data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetCIVelocityDiv(handle, channelPtr, ref data), logger);
        }

        /// <summary>
        /// Using uint means the wrapper cannot carry a negative divisor, while zero is still
        /// representable and forwarded without a check.
        /// </summary>
        public void SetCIVelocityDiv(string channel, uint data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIVelocityDiv(handle, channelPtr, data), logger);
        }

        /// <summary>
        /// Restores the velocity divisor to its native default.
        /// </summary>
        public void ResetCIVelocityDiv(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIVelocityDiv(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the units of two-edge separation as a TimeUnits3 enum, preset to its zero value.
        /// </summary>
        public void GetCITwoEdgeSepUnits(string channel, out TimeUnits3 data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(TimeUnits3);
            DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepUnits(handle, channelPtr, ref data), logger);
        }

        /// <summary>
        /// Writes the two-edge separation units; the enum value is passed unchanged.
        /// </summary>
        public void SetCITwoEdgeSepUnits(string channel, TimeUnits3 data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepUnits(handle, channelPtr, data), logger);
        }

        public void ResetCITwoEdgeSepUnits(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepUnits(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the first input terminal of two-edge separation with the two-pass size query and
        /// read loop.
        /// </summary>
        public void GetCITwoEdgeSepFirstTerm(string channel, out string data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            int bufferSize = 0;
            while (true)
            {
                var builder = new Utf8.Builder(bufferSize);
                // On the first pass bufferSize is 0 and the builder is empty, so a positive result
                // here is only the length to allocate next.
                int bufferSize2 = Native.DAQmxGetCITwoEdgeSepFirstTerm(handle, channelPtr, builder.Bytes, (uint)bufferSize);
                if (bufferSize2 == -200234
                 || bufferSize2 == 200026)
                    bufferSize = 0;
                else if (bufferSize2 > 0 && bufferSize == 0)
                    bufferSize = bufferSize2;
                else
                {
                    // data is taken from the builder whether the status is a success or an error,
                    // then the status is handed on.
                    data = builder.ToString();
                    DaqException.ThrowOnError(bufferSize2, logger);
                    break;
                }
            }
        }

        /// <summary>
        /// Writes the first input terminal of two-edge separation; the name is sent as UTF-8 bytes
        /// without a check here.
        /// </summary>
        public void SetCITwoEdgeSepFirstTerm(string channel, string data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            byte[] dataPtr = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstTerm(handle, channelPtr, dataPtr), logger);
        }

        public void ResetCITwoEdgeSepFirstTerm(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstTerm(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the first input's terminal configuration through a ref enum preset to its zero
        /// value.
        /// </summary>
        public void GetCITwoEdgeSepFirstTermCfg(string channel, out InputTermCfg2 data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(InputTermCfg2);
            DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepFirstTermCfg(handle, channelPtr, ref data), logger);
        }

        public void SetCITwoEdgeSepFirstTermCfg(string channel, InputTermCfg2 data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstTermCfg(handle, channelPtr, data), logger);
        }

        public void ResetCITwoEdgeSepFirstTermCfg(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstTermCfg(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the first input's logic level behavior, same ref pattern as the encoder getters.
        /// </summary>
        public void GetCITwoEdgeSepFirstLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(LogicLvlBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepFirstLogicLvlBehavior(handle, channelPtr, ref data), logger);
        }

        public void SetCITwoEdgeSepFirstLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstLogicLvlBehavior(handle, channelPtr, data), logger);
        }

        public void ResetCITwoEdgeSepFirstLogicLvlBehavior(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstLogicLvlBehavior(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the first input's filter enable flag as a raw int.
        /// </summary>
        public void GetCITwoEdgeSepFirstDigFltrEnable(string channel, out int data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepFirstDigFltrEnable(handle, channelPtr, ref data), logger);
        }

        public void SetCITwoEdgeSepFirstDigFltrEnable(string channel, int data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstDigFltrEnable(handle, channelPtr, data), logger);
        }

        public void ResetCITwoEdgeSepFirstDigFltrEnable(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstDigFltrEnable(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the first input's filter minimum pulse width as a double preset to 0.0.
        /// </summary>
        public void GetCITwoEdgeSepFirstDigFltrMinPulseWidth(string channel, out double data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepFirstDigFltrMinPulseWidth(handle, channelPtr, ref data), logger);
        }

        /// <summary>
        /// The first input's minimum pulse width is forwarded unchanged.
        /// </summary>
        public void SetCITwoEdgeSepFirstDigFltrMinPulseWidth(string channel, double data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstDigFltrMinPulseWidth(handle, channelPtr, data), logger);
        }

        public void ResetCITwoEdgeSepFirstDigFltrMinPulseWidth(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstDigFltrMinPulseWidth(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the first input's filter timebase source with the two-pass loop shared by all
        /// string getters here.
        /// </summary>
        public void GetCITwoEdgeSepFirstDigFltrTimebaseSrc(string channel, out string data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            int bufferSize = 0;
            while (true)
            {
                var builder = new Utf8.Builder(bufferSize);
                int bufferSize2 = Native.DAQmxGetCITwoEdgeSepFirstDigFltrTimebaseSrc(handle, channelPtr, builder.Bytes, (uint)bufferSize);
                if (bufferSize2 == -200234
                 || bufferSize2 == 200026)
                    bufferSize = 0;
                else if (bufferSize2 > 0 && bufferSize == 0)
                    bufferSize = bufferSize2;
                else
                {
                    // Assigning data before the status check keeps the out parameter assigned on
                    // every normal return.
                    data = builder.ToString();
                    DaqException.ThrowOnError(bufferSize2, logger);
                    break;
                }
            }
        }

        /// <summary>
        /// Writes the first input's filter timebase source as UTF-8 bytes.
        /// </summary>
        public void SetCITwoEdgeSepFirstDigFltrTimebaseSrc(string channel, string data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            byte[] dataPtr = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstDigFltrTimebaseSrc(handle, channelPtr, dataPtr), logger);
        }

        public void ResetCITwoEdgeSepFirstDigFltrTimebaseSrc(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstDigFltrTimebaseSrc(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the first input's filter timebase rate as a double preset to 0.0.
        /// </summary>
        public void GetCITwoEdgeSepFirstDigFltrTimebaseRate(string channel, out double data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepFirstDigFltrTimebaseRate(handle, channelPtr, ref data), logger);
        }

        public void SetCITwoEdgeSepFirstDigFltrTimebaseRate(string channel, double data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstDigFltrTimebaseRate(handle, channelPtr, data), logger);
        }

        public void ResetCITwoEdgeSepFirstDigFltrTimebaseRate(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstDigFltrTimebaseRate(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the first input's digital sync enable flag as a raw int; no bool conversion is
        /// done.
        /// </summary>
        public void GetCITwoEdgeSepFirstDigSyncEnable(string channel, out int data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepFirstDigSyncEnable(handle, channelPtr, ref data), logger);
        }

        /// <summary>
        /// Any int value is forwarded as the first input's sync enable flag.
        /// </summary>
        public void SetCITwoEdgeSepFirstDigSyncEnable(string channel, int data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstDigSyncEnable(handle, channelPtr, data), logger);
        }

        public void ResetCITwoEdgeSepFirstDigSyncEnable(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstDigSyncEnable(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads which edge of the first input is used, as an Edge1 enum preset to its zero value.
        /// </summary>
        public void GetCITwoEdgeSepFirstEdge(string channel, out Edge1 data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(Edge1);
            DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepFirstEdge(handle, channelPtr, ref data), logger);
        }

        /// <summary>
        /// Writes the first input's edge; the enum is passed unchanged, so values outside its
        /// declared members also reach the native call.
        /// </summary>
        public void SetCITwoEdgeSepFirstEdge(string channel, Edge1 data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepFirstEdge(handle, channelPtr, data), logger);
        }

        /// <summary>
        /// Restores the first input's edge to its native default.
        /// </summary>
        public void ResetCITwoEdgeSepFirstEdge(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepFirstEdge(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the second input terminal of two-edge separation with the same size query and read
        /// loop as the first input.
        /// </summary>
        public void GetCITwoEdgeSepSecondTerm(string channel, out string data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            int bufferSize = 0;
            while (true)
            {
                var builder = new Utf8.Builder(bufferSize);
                // As on the first input, a positive result is a length only when this pass ran
                // with bufferSize 0.
                int bufferSize2 = Native.DAQmxGetCITwoEdgeSepSecondTerm(handle, channelPtr, builder.Bytes, (uint)bufferSize);
                if (bufferSize2 == -200234
                 || bufferSize2 == 200026)
                    bufferSize = 0;
                else if (bufferSize2 > 0 && bufferSize == 0)
                    bufferSize = bufferSize2;
                else
                {
                    // The second terminal string is read from the builder before the status goes
                    // to ThrowOnError.
                    data = builder.ToString();
                    DaqException.ThrowOnError(bufferSize2, logger);
                    break;
                }
            }
        }

        /// <summary>
        /// Writes the second input terminal; the name is encoded to UTF-8 bytes and sent as given.
        /// </summary>
        public void SetCITwoEdgeSepSecondTerm(string channel, string data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            byte[] dataPtr = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepSecondTerm(handle, channelPtr, dataPtr), logger);
        }

        public void ResetCITwoEdgeSepSecondTerm(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepSecondTerm(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the second input's terminal configuration through a ref enum preset to its zero
        /// value.
        /// </summary>
        public void GetCITwoEdgeSepSecondTermCfg(string channel, out InputTermCfg2 data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(InputTermCfg2);
            DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepSecondTermCfg(handle, channelPtr, ref data), logger);
        }

        public void SetCITwoEdgeSepSecondTermCfg(string channel, InputTermCfg2 data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepSecondTermCfg(handle, channelPtr, data), logger);
        }

        public void ResetCITwoEdgeSepSecondTermCfg(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepSecondTermCfg(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the second input's logic level behavior by ref.
        /// </summary>
        public void GetCITwoEdgeSepSecondLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(LogicLvlBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepSecondLogicLvlBehavior(handle, channelPtr, ref data), logger);
        }

        public void SetCITwoEdgeSepSecondLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepSecondLogicLvlBehavior(handle, channelPtr, data), logger);
        }

        public void ResetCITwoEdgeSepSecondLogicLvlBehavior(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepSecondLogicLvlBehavior(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the second input's filter enable flag as a raw int.
        /// </summary>
        public void GetCITwoEdgeSepSecondDigFltrEnable(string channel, out int data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepSecondDigFltrEnable(handle, channelPtr, ref data), logger);
        }

        public void SetCITwoEdgeSepSecondDigFltrEnable(string channel, int data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepSecondDigFltrEnable(handle, channelPtr, data), logger);
        }

        public void ResetCITwoEdgeSepSecondDigFltrEnable(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepSecondDigFltrEnable(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the second input's filter minimum pulse width as a double preset to 0.0.
        /// </summary>
        public void GetCITwoEdgeSepSecondDigFltrMinPulseWidth(string channel, out double data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepSecondDigFltrMinPulseWidth(handle, channelPtr, ref data), logger);
        }

        public void SetCITwoEdgeSepSecondDigFltrMinPulseWidth(string channel, double data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepSecondDigFltrMinPulseWidth(handle, channelPtr, data), logger);
        }

        public void ResetCITwoEdgeSepSecondDigFltrMinPulseWidth(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepSecondDigFltrMinPulseWidth(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the second input's filter timebase source with the two-pass loop; either listed
        /// status restarts it from a zero-size query.
        /// </summary>
        public void GetCITwoEdgeSepSecondDigFltrTimebaseSrc(string channel, out string data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            int bufferSize = 0;
            while (true)
            {
                var builder = new Utf8.Builder(bufferSize);
                int bufferSize2 = Native.DAQmxGetCITwoEdgeSepSecondDigFltrTimebaseSrc(handle, channelPtr, builder.Bytes, (uint)bufferSize);
                if (bufferSize2 == -200234
                 || bufferSize2 == 200026)
                    bufferSize = 0;
                else if (bufferSize2 > 0 && bufferSize == 0)
                    bufferSize = bufferSize2;
                else
                {
                    // data holds the builder's text even when the status that follows signals an
                    // error.
                    data = builder.ToString();
                    DaqException.ThrowOnError(bufferSize2, logger);
                    break;
                }
            }
        }

        /// <summary>
        /// Writes the second input's filter timebase source as UTF-8 bytes.
        /// </summary>
        public void SetCITwoEdgeSepSecondDigFltrTimebaseSrc(string channel, string data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            byte[] dataPtr = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepSecondDigFltrTimebaseSrc(handle, channelPtr, dataPtr), logger);
        }

        public void ResetCITwoEdgeSepSecondDigFltrTimebaseSrc(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepSecondDigFltrTimebaseSrc(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the second input's filter timebase rate as a double preset to 0.0.
        /// </summary>
        public void GetCITwoEdgeSepSecondDigFltrTimebaseRate(string channel, out double data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepSecondDigFltrTimebaseRate(handle, channelPtr, ref data), logger);
        }

        public void SetCITwoEdgeSepSecondDigFltrTimebaseRate(string channel, double data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepSecondDigFltrTimebaseRate(handle, channelPtr, data), logger);
        }

        public void ResetCITwoEdgeSepSecondDigFltrTimebaseRate(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepSecondDigFltrTimebaseRate(handle, channelPtr), logger);
        }

        /// <summary>
        /// Reads the second input's digital sync enable flag as a raw int.
        /// </summary>
        public void GetCITwoEdgeSepSecondDigSyncEnable(string channel, out int data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetCITwoEdgeSepSecondDigSyncEnable(handle, channelPtr, ref data), logger);
        }

        /// <summary>
        /// Any int value is forwarded as the second input's sync enable flag.
        /// </summary>
        public void SetCITwoEdgeSepSecondDigSyncEnable(string channel, int data)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCITwoEdgeSepSecondDigSyncEnable(handle, channelPtr, data), logger);
        }

        /// <summary>
        /// Restores the second input's sync enable flag to its native default; like every reset
        /// here, it sends only the handle and channel.
        /// </summary>
        public void ResetCITwoEdgeSepSecondDigSyncEnable(string channel)
        {
            byte[] channelPtr = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCITwoEdgeSepSecondDigSyncEnable(handle, channelPtr), logger);
        }
    }
}
