/*
 * Wraps the native DAQmx counter-input property calls for one task, with Get, Set and Reset
 * methods for the encoder A, B and Z inputs, the Z index and the pulse-width input. Every method
 * turns the channel name into UTF-8 bytes with Utf8.ConvertString, calls the matching Native
 * function with the task's handle field, and passes the native return code to
 * DaqException.ThrowOnError along with the logger field. Numeric and enum getters preset their out
 * value and let the native call fill it by reference. String getters run a retry loop: a call with
 * a zero-length buffer reports the needed size, a second call fills a Utf8.Builder of that size,
 * and two particular codes send the loop back to the size query.
 */
using System;
using NationalInstruments.Common.Internal;
using NationalInstruments.Common.Internal.Objects;

namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    /// This class is an implementation specific for the DAQmx Task.
    /// </summary>
    internal sealed partial class DaqTask : IDisposable, IDaqTask
    {
        /// <summary>
        /// Reads a string property in two native calls. The first call passes a zero-length buffer
        /// and a size of 0, and a positive return is taken as the byte count needed. The loop then
        /// builds a buffer of that size and calls again to fill it. For example, if the first call
        /// returns 12, bufferSize becomes 12 and a 12-byte builder is passed. If that call returns
        /// 0, the loop ends and the string is read from the filled builder.
        /// </summary>
        public void GetCIEncoderAInputTerm(string channel, out string data)
        {
            // The channel name is converted once, outside the loop, so each retry passes the same
            // byte array.
            byte[] channel_ = Utf8.ConvertString(channel);
            // bufferSize is only ever set to 0 or to a positive return code, so the UInt32 cast in
            // the native call never receives a negative value.
            int bufferSize = 0;
			Utf8.Builder data_ = new Utf8.Builder(bufferSize);
            int returnCode = 0;
            do
            {
                // A new builder is made on each pass so that its byte array always matches the
                // size passed to the native call on that pass.
                data_ = new Utf8.Builder(bufferSize);
                returnCode = Native.DAQmxGetCIEncoderAInputTerm(handle, channel_, data_.Bytes, (UInt32) bufferSize);
                // This check comes before the size check on purpose. If a size query returns the
                // positive code tested here, it is not taken as a buffer length. Either code sets
                // the size back to 0, so the next pass makes a fresh size query.
                if (returnCode == -200234 || returnCode == 200026)
                {
                    bufferSize = 0; // assume that something broke with the GetSize. Now, we'll do a buffering non-sense in here.
                    continue;
                }
                // The bufferSize==0 test marks this pass as a size query. A positive return from a
                // fill call, when bufferSize is already nonzero, does not restart the loop. It
                // leaves the loop and goes to the error check as it is.
                if(returnCode > 0 && bufferSize==0)
                {
                    bufferSize = returnCode;
                    continue;
                }
                // Control reaches here on a zero return, on a negative code other than the one
                // tested above, or on a positive code from a fill call. If the size query itself
                // returns 0, the loop ends with a zero-length builder.
                break;
            } while (true);

            // The out parameter is assigned from the last builder before the code is checked, so
            // it is set on every path that returns normally.
            data = data_.ToString();
			// The final return code goes to the error check only after the loop, so the codes
			// handled inside the loop never reach DaqException.
			DaqException.ThrowOnError(returnCode,logger);
        }

        /// <summary>
        /// Setters take a single native call with no retry, and the call's return code goes
        /// straight to the error check.
        /// </summary>
        public void SetCIEncoderAInputTerm(string channel,string data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            // The value is sent to the native layer as UTF-8 bytes, just like the channel name.
            byte[] data_ = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderAInputTerm(handle,channel_,data_),logger);
        }

        /// <summary>
        /// Reset methods send only the channel name. The native function is given no value, so
        /// which value the property returns to is decided by the native layer.
        /// </summary>
        public void ResetCIEncoderAInputTerm(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderAInputTerm(handle,channel_),logger);
        }

        /// <summary>
        /// Scalar getters need no buffer handling because the native function writes into a
        /// fixed-size value passed by reference.
        /// </summary>
        public void GetCIEncoderAInputTermCfg(string channel,out InputTermCfg2 data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            // The out parameter must be assigned before it can be passed by ref, so it starts at
            // the enum's default value, and the native call overwrites it.
            data = default(InputTermCfg2);
            // Because data is passed by ref, a failed native call leaves whatever it wrote, or the
            // default value, in data before the error check runs.
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderAInputTermCfg(handle,channel_,ref data),logger);
        }

        /// <summary>
        /// The enum value is passed by value to the native setter, so the caller's variable is not
        /// touched.
        /// </summary>
        public void SetCIEncoderAInputTermCfg(string channel,InputTermCfg2 data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderAInputTermCfg(handle,channel_,data),logger);
        }

        public void ResetCIEncoderAInputTermCfg(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderAInputTermCfg(handle,channel_),logger);
        }

        /// <summary>
        /// Uses the same preset-then-fill-by-reference pattern as the terminal configuration
        /// getter, but with the LogicLvlBehavior enum.
        /// </summary>
        public void GetCIEncoderAInputLogicLvlBehavior(string channel,out LogicLvlBehavior data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            // default(LogicLvlBehavior) is only a starting value that satisfies C#'s rule that a
            // ref argument must be assigned.
            data = default(LogicLvlBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderAInputLogicLvlBehavior(handle,channel_,ref data),logger);
        }

        public void SetCIEncoderAInputLogicLvlBehavior(string channel,LogicLvlBehavior data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderAInputLogicLvlBehavior(handle,channel_,data),logger);
        }

        public void ResetCIEncoderAInputLogicLvlBehavior(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderAInputLogicLvlBehavior(handle,channel_),logger);
        }

        /// <summary>
        /// The enable flag crosses the boundary as an int rather than a bool, so callers pass and
        /// receive the integer value exactly as the native layer uses it.
        /// </summary>
        public void GetCIEncoderAInputDigFltrEnable(string channel,out int data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            // Starts at 0 only so that data is definitely assigned before the ref call.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderAInputDigFltrEnable(handle,channel_,ref data),logger);
        }

        /// <summary>
        /// The int is passed to the native setter unchanged, with no conversion or range check on
        /// this side.
        /// </summary>
        public void SetCIEncoderAInputDigFltrEnable(string channel,int data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderAInputDigFltrEnable(handle,channel_,data),logger);
        }

        public void ResetCIEncoderAInputDigFltrEnable(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderAInputDigFltrEnable(handle,channel_),logger);
        }

        /// <summary>
        /// Double properties follow the same pattern: preset to 0.0, then filled by reference in
        /// one native call.
        /// </summary>
        public void GetCIEncoderAInputDigFltrMinPulseWidth(string channel,out double data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            // 0.0 is a placeholder for definite assignment and is replaced by what the native call
            // writes.
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderAInputDigFltrMinPulseWidth(handle,channel_,ref data),logger);
        }

        /// <summary>
        /// The double goes to the native setter unchanged. Any range check on the value happens in
        /// the native layer, and a failure comes back through the return code.
        /// </summary>
        public void SetCIEncoderAInputDigFltrMinPulseWidth(string channel,double data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderAInputDigFltrMinPulseWidth(handle,channel_,data),logger);
        }

        /// <summary>
        /// Resetting this property takes the same single call as every other Reset method here,
        /// with only the handle and channel bytes.
        /// </summary>
        public void ResetCIEncoderAInputDigFltrMinPulseWidth(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderAInputDigFltrMinPulseWidth(handle,channel_),logger);
        }

        /// <summary>
        /// Runs the same size-query-then-fill loop as GetCIEncoderAInputTerm, this time through the
        /// native filter timebase source getter.
        /// </summary>
        public void GetCIEncoderAInputDigFltrTimebaseSrc(string channel,out string data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            int bufferSize = 0;
			Utf8.Builder data_ = new Utf8.Builder(bufferSize);
            int returnCode = 0;
            do
            {
                data_ = new Utf8.Builder(bufferSize);
                returnCode = Native.DAQmxGetCIEncoderAInputDigFltrTimebaseSrc(handle, channel_, data_.Bytes, (UInt32) bufferSize);
                // Either of these two codes sends bufferSize back to 0, which restarts the
                // two-step sequence from the size query.
                if (returnCode == -200234 || returnCode == 200026)
                {
                    bufferSize = 0; // assume that something broke with the GetSize. Now, we'll do a buffering non-sense in here.
                    continue;
                }
                // Only a zero-size pass may set the buffer size. This stops a positive code from a
                // fill call being used as a new length.
                if(returnCode > 0 && bufferSize==0)
                {
                    bufferSize = returnCode;
                    continue;
                }
                break;
            } while (true);

            // The string is read from the builder of the last pass, so it matches the buffer that
            // the final native call used.
            data = data_.ToString();
			DaqException.ThrowOnError(returnCode,logger);
        }

        /// <summary>
        /// The source name is converted to UTF-8 before it is handed to the native setter along
        /// with the channel bytes.
        /// </summary>
        public void SetCIEncoderAInputDigFltrTimebaseSrc(string channel,string data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            byte[] data_ = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderAInputDigFltrTimebaseSrc(handle,channel_,data_),logger);
        }

        public void ResetCIEncoderAInputDigFltrTimebaseSrc(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderAInputDigFltrTimebaseSrc(handle,channel_),logger);
        }

        /// <summary>
        /// The rate getter is a scalar read, so no retry loop is needed, unlike the timebase source
        /// getter above.
        /// </summary>
        public void GetCIEncoderAInputDigFltrTimebaseRate(string channel,out double data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderAInputDigFltrTimebaseRate(handle,channel_,ref data),logger);
        }

        /// <summary>
        /// The rate value is forwarded unchanged to the native setter.
        /// </summary>
        public void SetCIEncoderAInputDigFltrTimebaseRate(string channel,double data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderAInputDigFltrTimebaseRate(handle,channel_,data),logger);
        }

        /// <summary>
        /// Resets the rate property through a single native call with no value argument.
        /// </summary>
        public void ResetCIEncoderAInputDigFltrTimebaseRate(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderAInputDigFltrTimebaseRate(handle,channel_),logger);
        }

        /// <summary>
        /// The sync enable flag uses the same int convention as the filter enable getters.
        /// </summary>
        public void GetCIEncoderAInputDigSyncEnable(string channel,out int data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderAInputDigSyncEnable(handle,channel_,ref data),logger);
        }

        /// <summary>
        /// Passes the int flag through unchanged; this code does not map it to a boolean.
        /// </summary>
        public void SetCIEncoderAInputDigSyncEnable(string channel,int data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderAInputDigSyncEnable(handle,channel_,data),logger);
        }

        /// <summary>
        /// Resets the A input's sync enable with one native call.
        /// </summary>
        public void ResetCIEncoderAInputDigSyncEnable(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderAInputDigSyncEnable(handle,channel_),logger);
        }

        /// <summary>
        /// The B input terminal getter repeats the A input loop, calling
        /// DAQmxGetCIEncoderBInputTerm instead. A change to the retry rules has to be made in every
        /// string getter separately.
        /// </summary>
        public void GetCIEncoderBInputTerm(string channel, out string data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            int bufferSize = 0;
			Utf8.Builder data_ = new Utf8.Builder(bufferSize);
            int returnCode = 0;
            do
            {
                data_ = new Utf8.Builder(bufferSize);
                returnCode = Native.DAQmxGetCIEncoderBInputTerm(handle, channel_, data_.Bytes, (UInt32) bufferSize);
                // The same two codes restart the size query for the B input, matching the A input
                // getter.
                if (returnCode == -200234 || returnCode == 200026)
                {
                    bufferSize = 0; // assume that something broke with the GetSize. Now, we'll do a buffering non-sense in here.
                    continue;
                }
                // When a size query returns a positive code other than the one tested above, that
                // code becomes the byte count for the next pass.
                if(returnCode > 0 && bufferSize==0)
                {
                    bufferSize = returnCode;
                    continue;
                }
                break;
            } while (true);

            // The string is read from the builder of the final pass before the return code is
            // checked.
            data = data_.ToString();
			DaqException.ThrowOnError(returnCode,logger);
        }

        /// <summary>
        /// B input terminal setter: one conversion for each string, then one native call.
        /// </summary>
        public void SetCIEncoderBInputTerm(string channel,string data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            byte[] data_ = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderBInputTerm(handle,channel_,data_),logger);
        }

        public void ResetCIEncoderBInputTerm(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderBInputTerm(handle,channel_),logger);
        }

        /// <summary>
        /// B input terminal configuration getter: the enum starts at its default and is filled by
        /// the native call.
        /// </summary>
        public void GetCIEncoderBInputTermCfg(string channel,out InputTermCfg2 data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = default(InputTermCfg2);
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderBInputTermCfg(handle,channel_,ref data),logger);
        }

        /// <summary>
        /// Passes the InputTermCfg2 value to the B input native setter unchanged.
        /// </summary>
        public void SetCIEncoderBInputTermCfg(string channel,InputTermCfg2 data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderBInputTermCfg(handle,channel_,data),logger);
        }

        public void ResetCIEncoderBInputTermCfg(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderBInputTermCfg(handle,channel_),logger);
        }

        /// <summary>
        /// The B input logic level behavior is read by reference, like the A input version.
        /// </summary>
        public void GetCIEncoderBInputLogicLvlBehavior(string channel,out LogicLvlBehavior data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = default(LogicLvlBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderBInputLogicLvlBehavior(handle,channel_,ref data),logger);
        }

        public void SetCIEncoderBInputLogicLvlBehavior(string channel,LogicLvlBehavior data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderBInputLogicLvlBehavior(handle,channel_,data),logger);
        }

        public void ResetCIEncoderBInputLogicLvlBehavior(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderBInputLogicLvlBehavior(handle,channel_),logger);
        }

        /// <summary>
        /// The B input filter enable is read as an int, preset to 0 for definite assignment.
        /// </summary>
        public void GetCIEncoderBInputDigFltrEnable(string channel,out int data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderBInputDigFltrEnable(handle,channel_,ref data),logger);
        }

        public void SetCIEncoderBInputDigFltrEnable(string channel,int data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderBInputDigFltrEnable(handle,channel_,data),logger);
        }

        public void ResetCIEncoderBInputDigFltrEnable(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderBInputDigFltrEnable(handle,channel_),logger);
        }

        /// <summary>
        /// The B input minimum pulse width is a double filled by one native call.
        /// </summary>
        public void GetCIEncoderBInputDigFltrMinPulseWidth(string channel,out double data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderBInputDigFltrMinPulseWidth(handle,channel_,ref data),logger);
        }

        public void SetCIEncoderBInputDigFltrMinPulseWidth(string channel,double data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderBInputDigFltrMinPulseWidth(handle,channel_,data),logger);
        }

        public void ResetCIEncoderBInputDigFltrMinPulseWidth(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderBInputDigFltrMinPulseWidth(handle,channel_),logger);
        }

        /// <summary>
        /// The B input filter timebase source getter uses the same loop as the other string
        /// getters.
        /// </summary>
        public void GetCIEncoderBInputDigFltrTimebaseSrc(string channel,out string data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            int bufferSize = 0;
			Utf8.Builder data_ = new Utf8.Builder(bufferSize);
            int returnCode = 0;
            do
            {
                data_ = new Utf8.Builder(bufferSize);
                returnCode = Native.DAQmxGetCIEncoderBInputDigFltrTimebaseSrc(handle, channel_, data_.Bytes, (UInt32) bufferSize);
                if (returnCode == -200234 || returnCode == 200026)
                {
                    bufferSize = 0; // assume that something broke with the GetSize. Now, we'll do a buffering non-sense in here.
                    continue;
                }
                // bufferSize==0 marks a size query. After a size has been set, a positive code
                // ends the loop instead of resizing the buffer.
                if(returnCode > 0 && bufferSize==0)
                {
                    bufferSize = returnCode;
                    continue;
                }
                break;
            } while (true);

            // The builder from the last pass supplies the result, even when the final code is
            // nonzero.
            data = data_.ToString();
			DaqException.ThrowOnError(returnCode,logger);
        }

        /// <summary>
        /// Converts the B input filter timebase source string to UTF-8 and passes it to the native
        /// setter.
        /// </summary>
        public void SetCIEncoderBInputDigFltrTimebaseSrc(string channel,string data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            byte[] data_ = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderBInputDigFltrTimebaseSrc(handle,channel_,data_),logger);
        }

        public void ResetCIEncoderBInputDigFltrTimebaseSrc(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderBInputDigFltrTimebaseSrc(handle,channel_),logger);
        }

        /// <summary>
        /// The B input filter timebase rate is read as a double filled by reference.
        /// </summary>
        public void GetCIEncoderBInputDigFltrTimebaseRate(string channel,out double data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderBInputDigFltrTimebaseRate(handle,channel_,ref data),logger);
        }

        public void SetCIEncoderBInputDigFltrTimebaseRate(string channel,double data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderBInputDigFltrTimebaseRate(handle,channel_,data),logger);
        }

        public void ResetCIEncoderBInputDigFltrTimebaseRate(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderBInputDigFltrTimebaseRate(handle,channel_),logger);
        }

        /// <summary>
        /// The B input sync enable is read as an int preset to 0.
        /// </summary>
        public void GetCIEncoderBInputDigSyncEnable(string channel,out int data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderBInputDigSyncEnable(handle,channel_,ref data),logger);
        }

        public void SetCIEncoderBInputDigSyncEnable(string channel,int data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderBInputDigSyncEnable(handle,channel_,data),logger);
        }

        public void ResetCIEncoderBInputDigSyncEnable(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderBInputDigSyncEnable(handle,channel_),logger);
        }

        /// <summary>
        /// The Z input terminal getter uses the same two-pass loop: a zero-length buffer first to
        /// learn the size, then a buffer of that size.
        /// </summary>
        public void GetCIEncoderZInputTerm(string channel, out string data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            int bufferSize = 0;
			Utf8.Builder data_ = new Utf8.Builder(bufferSize);
            int returnCode = 0;
            do
            {
                data_ = new Utf8.Builder(bufferSize);
                returnCode = Native.DAQmxGetCIEncoderZInputTerm(handle, channel_, data_.Bytes, (UInt32) bufferSize);
                // These codes make the Z input getter start again from a zero-size query instead
                // of ending the loop.
                if (returnCode == -200234 || returnCode == 200026)
                {
                    bufferSize = 0; // assume that something broke with the GetSize. Now, we'll do a buffering non-sense in here.
                    continue;
                }
                // Only a size query may set bufferSize. For example, a size query that returns 20
                // leads to a 20-byte builder on the next pass.
                if(returnCode > 0 && bufferSize==0)
                {
                    bufferSize = returnCode;
                    continue;
                }
                break;
            } while (true);

            // data gets the text from the last builder before the error check runs.
            data = data_.ToString();
			DaqException.ThrowOnError(returnCode,logger);
        }

        /// <summary>
        /// Writes the Z input terminal from a UTF-8 copy of the given string.
        /// </summary>
        public void SetCIEncoderZInputTerm(string channel,string data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            byte[] data_ = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputTerm(handle,channel_,data_),logger);
        }

        public void ResetCIEncoderZInputTerm(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputTerm(handle,channel_),logger);
        }

        /// <summary>
        /// Z input terminal configuration getter: one native call fills an enum that starts at its
        /// default.
        /// </summary>
        public void GetCIEncoderZInputTermCfg(string channel,out InputTermCfg2 data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = default(InputTermCfg2);
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZInputTermCfg(handle,channel_,ref data),logger);
        }

        public void SetCIEncoderZInputTermCfg(string channel,InputTermCfg2 data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputTermCfg(handle,channel_,data),logger);
        }

        public void ResetCIEncoderZInputTermCfg(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputTermCfg(handle,channel_),logger);
        }

        /// <summary>
        /// Z input logic level behavior getter, using the same preset-and-ref pattern.
        /// </summary>
        public void GetCIEncoderZInputLogicLvlBehavior(string channel,out LogicLvlBehavior data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = default(LogicLvlBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZInputLogicLvlBehavior(handle,channel_,ref data),logger);
        }

        public void SetCIEncoderZInputLogicLvlBehavior(string channel,LogicLvlBehavior data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputLogicLvlBehavior(handle,channel_,data),logger);
        }

        public void ResetCIEncoderZInputLogicLvlBehavior(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputLogicLvlBehavior(handle,channel_),logger);
        }

        /// <summary>
        /// Z input filter enable getter, with the flag returned as an int.
        /// </summary>
        public void GetCIEncoderZInputDigFltrEnable(string channel,out int data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZInputDigFltrEnable(handle,channel_,ref data),logger);
        }

        public void SetCIEncoderZInputDigFltrEnable(string channel,int data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputDigFltrEnable(handle,channel_,data),logger);
        }

        public void ResetCIEncoderZInputDigFltrEnable(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputDigFltrEnable(handle,channel_),logger);
        }

        /// <summary>
        /// Z input minimum pulse width getter: a double preset to 0.0 and overwritten by the native
        /// call.
        /// </summary>
        public void GetCIEncoderZInputDigFltrMinPulseWidth(string channel,out double data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZInputDigFltrMinPulseWidth(handle,channel_,ref data),logger);
        }

        public void SetCIEncoderZInputDigFltrMinPulseWidth(string channel,double data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputDigFltrMinPulseWidth(handle,channel_,data),logger);
        }

        public void ResetCIEncoderZInputDigFltrMinPulseWidth(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputDigFltrMinPulseWidth(handle,channel_),logger);
        }

        /// <summary>
        /// The Z input filter timebase source getter uses the shared size-query-then-fill loop.
        /// </summary>
        public void GetCIEncoderZInputDigFltrTimebaseSrc(string channel,out string data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            int bufferSize = 0;
			Utf8.Builder data_ = new Utf8.Builder(bufferSize);
            int returnCode = 0;
            do
            {
                data_ = new Utf8.Builder(bufferSize);
                returnCode = Native.DAQmxGetCIEncoderZInputDigFltrTimebaseSrc(handle, channel_, data_.Bytes, (UInt32) bufferSize);
                // Either code sets the size back to 0, so the next pass asks the native layer for
                // the length again.
                if (returnCode == -200234 || returnCode == 200026)
                {
                    bufferSize = 0; // assume that something broke with the GetSize. Now, we'll do a buffering non-sense in here.
                    continue;
                }
                // A positive return during a size query becomes the buffer length, and a positive
                // return from a fill call leaves the loop.
                if(returnCode > 0 && bufferSize==0)
                {
                    bufferSize = returnCode;
                    continue;
                }
                break;
            } while (true);

            // Reads the string from the last builder passed to the native call.
            data = data_.ToString();
			DaqException.ThrowOnError(returnCode,logger);
        }

        /// <summary>
        /// Sends the Z input filter timebase source to the native layer as UTF-8 bytes.
        /// </summary>
        public void SetCIEncoderZInputDigFltrTimebaseSrc(string channel,string data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            byte[] data_ = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputDigFltrTimebaseSrc(handle,channel_,data_),logger);
        }

        public void ResetCIEncoderZInputDigFltrTimebaseSrc(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputDigFltrTimebaseSrc(handle,channel_),logger);
        }

        /// <summary>
        /// Z input filter timebase rate getter, a double read by reference.
        /// </summary>
        public void GetCIEncoderZInputDigFltrTimebaseRate(string channel,out double data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZInputDigFltrTimebaseRate(handle,channel_,ref data),logger);
        }

        public void SetCIEncoderZInputDigFltrTimebaseRate(string channel,double data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputDigFltrTimebaseRate(handle,channel_,data),logger);
        }

        public void ResetCIEncoderZInputDigFltrTimebaseRate(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputDigFltrTimebaseRate(handle,channel_),logger);
        }

        /// <summary>
        /// Z input sync enable getter, with the flag returned as an int.
        /// </summary>
        public void GetCIEncoderZInputDigSyncEnable(string channel,out int data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZInputDigSyncEnable(handle,channel_,ref data),logger);
        }

        public void SetCIEncoderZInputDigSyncEnable(string channel,int data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZInputDigSyncEnable(handle,channel_,data),logger);
        }

        public void ResetCIEncoderZInputDigSyncEnable(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZInputDigSyncEnable(handle,channel_),logger);
        }

        /// <summary>
        /// Z index enable is read as an int by reference, in the same way as the filter and sync
        /// flags.
        /// </summary>
        public void GetCIEncoderZIndexEnable(string channel,out int data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZIndexEnable(handle,channel_,ref data),logger);
        }

        /// <summary>
        /// Passes the Z index enable flag as an int, with no conversion on this side.
        /// </summary>
        public void SetCIEncoderZIndexEnable(string channel,int data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZIndexEnable(handle,channel_,data),logger);
        }

        public void ResetCIEncoderZIndexEnable(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZIndexEnable(handle,channel_),logger);
        }

        /// <summary>
        /// The Z index value is a double, preset to 0.0 and filled by the native call.
        /// </summary>
        public void GetCIEncoderZIndexVal(string channel,out double data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZIndexVal(handle,channel_,ref data),logger);
        }

        /// <summary>
        /// Forwards the Z index value to the native setter unchanged.
        /// </summary>
        public void SetCIEncoderZIndexVal(string channel,double data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZIndexVal(handle,channel_,data),logger);
        }

        /// <summary>
        /// Resets the Z index value with a single native call that carries only the channel.
        /// </summary>
        public void ResetCIEncoderZIndexVal(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZIndexVal(handle,channel_),logger);
        }

        /// <summary>
        /// The Z index phase is read into an EncoderZIndexPhase1 value, starting from its default.
        /// </summary>
        public void GetCIEncoderZIndexPhase(string channel,out EncoderZIndexPhase1 data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = default(EncoderZIndexPhase1);
            DaqException.ThrowOnError(Native.DAQmxGetCIEncoderZIndexPhase(handle,channel_,ref data),logger);
        }

        /// <summary>
        /// Passes the phase enum to the native setter by value.
        /// </summary>
        public void SetCIEncoderZIndexPhase(string channel,EncoderZIndexPhase1 data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIEncoderZIndexPhase(handle,channel_,data),logger);
        }

        /// <summary>
        /// Resets the Z index phase with one native call.
        /// </summary>
        public void ResetCIEncoderZIndexPhase(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIEncoderZIndexPhase(handle,channel_),logger);
        }

        /// <summary>
        /// The pulse-width units are read as a TimeUnits3 enum, preset to its default for the ref
        /// call.
        /// </summary>
        public void GetCIPulseWidthUnits(string channel,out TimeUnits3 data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = default(TimeUnits3);
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthUnits(handle,channel_,ref data),logger);
        }

        /// <summary>
        /// Passes the TimeUnits3 value straight to the native setter.
        /// </summary>
        public void SetCIPulseWidthUnits(string channel,TimeUnits3 data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthUnits(handle,channel_,data),logger);
        }

        /// <summary>
        /// Resets the pulse-width units with a single native call.
        /// </summary>
        public void ResetCIPulseWidthUnits(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthUnits(handle,channel_),logger);
        }

        /// <summary>
        /// The pulse-width terminal getter uses the same two-pass string loop as the encoder
        /// terminal getters.
        /// </summary>
        public void GetCIPulseWidthTerm(string channel, out string data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            int bufferSize = 0;
			Utf8.Builder data_ = new Utf8.Builder(bufferSize);
            int returnCode = 0;
            do
            {
                data_ = new Utf8.Builder(bufferSize);
                returnCode = Native.DAQmxGetCIPulseWidthTerm(handle, channel_, data_.Bytes, (UInt32) bufferSize);
                // These two codes restart the size query here too, so all string getters handle
                // them the same way.
                if (returnCode == -200234 || returnCode == 200026)
                {
                    bufferSize = 0; // assume that something broke with the GetSize. Now, we'll do a buffering non-sense in here.
                    continue;
                }
                // A positive return from the zero-size query sets the buffer length for the fill
                // call that follows.
                if(returnCode > 0 && bufferSize==0)
                {
                    bufferSize = returnCode;
                    continue;
                }
                break;
            } while (true);

            // The result comes from the final builder before the return code is passed on.
            data = data_.ToString();
			DaqException.ThrowOnError(returnCode,logger);
        }

        /// <summary>
        /// Writes the pulse-width terminal as UTF-8 bytes through one native call.
        /// </summary>
        public void SetCIPulseWidthTerm(string channel,string data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            byte[] data_ = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthTerm(handle,channel_,data_),logger);
        }

        public void ResetCIPulseWidthTerm(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthTerm(handle,channel_),logger);
        }

        /// <summary>
        /// Pulse-width terminal configuration getter: an InputTermCfg2 starting at its default,
        /// filled by reference.
        /// </summary>
        public void GetCIPulseWidthTermCfg(string channel,out InputTermCfg2 data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = default(InputTermCfg2);
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthTermCfg(handle,channel_,ref data),logger);
        }

        public void SetCIPulseWidthTermCfg(string channel,InputTermCfg2 data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthTermCfg(handle,channel_,data),logger);
        }

        public void ResetCIPulseWidthTermCfg(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthTermCfg(handle,channel_),logger);
        }

        /// <summary>
        /// Pulse-width logic level behavior getter, using the enum preset-and-fill pattern.
        /// </summary>
        public void GetCIPulseWidthLogicLvlBehavior(string channel,out LogicLvlBehavior data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = default(LogicLvlBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthLogicLvlBehavior(handle,channel_,ref data),logger);
        }

        public void SetCIPulseWidthLogicLvlBehavior(string channel,LogicLvlBehavior data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthLogicLvlBehavior(handle,channel_,data),logger);
        }

        public void ResetCIPulseWidthLogicLvlBehavior(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthLogicLvlBehavior(handle,channel_),logger);
        }

        /// <summary>
        /// Pulse-width filter enable getter, with the flag returned as an int preset to 0.
        /// </summary>
        public void GetCIPulseWidthDigFltrEnable(string channel,out int data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthDigFltrEnable(handle,channel_,ref data),logger);
        }

        public void SetCIPulseWidthDigFltrEnable(string channel,int data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthDigFltrEnable(handle,channel_,data),logger);
        }

        public void ResetCIPulseWidthDigFltrEnable(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthDigFltrEnable(handle,channel_),logger);
        }

        /// <summary>
        /// Pulse-width minimum pulse width getter, a double filled by one native call.
        /// </summary>
        public void GetCIPulseWidthDigFltrMinPulseWidth(string channel,out double data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthDigFltrMinPulseWidth(handle,channel_,ref data),logger);
        }

        public void SetCIPulseWidthDigFltrMinPulseWidth(string channel,double data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthDigFltrMinPulseWidth(handle,channel_,data),logger);
        }

        public void ResetCIPulseWidthDigFltrMinPulseWidth(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthDigFltrMinPulseWidth(handle,channel_),logger);
        }

        /// <summary>
        /// The pulse-width filter timebase source getter uses the shared loop: a size query, then a
        /// fill into a builder of the reported size.
        /// </summary>
        public void GetCIPulseWidthDigFltrTimebaseSrc(string channel,out string data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            int bufferSize = 0;
			Utf8.Builder data_ = new Utf8.Builder(bufferSize);
            int returnCode = 0;
            do
            {
                data_ = new Utf8.Builder(bufferSize);
                returnCode = Native.DAQmxGetCIPulseWidthDigFltrTimebaseSrc(handle, channel_, data_.Bytes, (UInt32) bufferSize);
                // Either code sends the loop back to a zero-size query, as in the other string
                // getters.
                if (returnCode == -200234 || returnCode == 200026)
                {
                    bufferSize = 0; // assume that something broke with the GetSize. Now, we'll do a buffering non-sense in here.
                    continue;
                }
                // The size is taken only from a zero-size pass, so the length is set once per
                // query round.
                if(returnCode > 0 && bufferSize==0)
                {
                    bufferSize = returnCode;
                    continue;
                }
                break;
            } while (true);

            // data is set from the builder of the final pass before the return code goes to
            // DaqException.
            data = data_.ToString();
			DaqException.ThrowOnError(returnCode,logger);
        }

        /// <summary>
        /// Converts the pulse-width filter timebase source to UTF-8 for the native setter.
        /// </summary>
        public void SetCIPulseWidthDigFltrTimebaseSrc(string channel,string data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            byte[] data_ = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthDigFltrTimebaseSrc(handle,channel_,data_),logger);
        }

        public void ResetCIPulseWidthDigFltrTimebaseSrc(string channel)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIPulseWidthDigFltrTimebaseSrc(handle,channel_),logger);
        }

        /// <summary>
        /// Pulse-width filter timebase rate getter, a double preset to 0.0 and overwritten by the
        /// native call.
        /// </summary>
        public void GetCIPulseWidthDigFltrTimebaseRate(string channel,out double data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetCIPulseWidthDigFltrTimebaseRate(handle,channel_,ref data),logger);
        }

        /// <summary>
        /// Forwards the rate to the native setter unchanged. As with every setter here, the only
        /// error handling is the return-code check.
        /// </summary>
        public void SetCIPulseWidthDigFltrTimebaseRate(string channel,double data)
        {
            byte[] channel_ = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIPulseWidthDigFltrTimebaseRate(handle,channel_,data),logger);
        }
    }
}
