/*
 * Wraps per-channel native property calls for analog-output, digital-input, digital-output and
 * counter-input channels as instance methods of the partial DaqTask class. Every method converts
 * the channel name with Utf8.ConvertString, calls the matching Native entry point with the task's
 * handle, and passes the returned status to DaqException.ThrowOnError along with the task's
 * logger. Scalar getters pre-initialize their out value and let native code fill it by reference,
 * setters pass the new value directly, and resets send only the channel. String and array getters
 * first query the required size with a zero-length buffer, then call again with a buffer of that
 * size, and start over when the native side reports a buffer-size status.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    internal partial class DaqTask : global::NationalInstruments.DAQmx.Api.Internal.IDaqTask
    {
        /// <summary>
        /// As with every Reset method here, native code receives only the task handle and the
        /// channel bytes, and managed code supplies no value.
        /// </summary>
        public virtual void ResetAOMemMapEnable(string channel)
        {
            // The channel is converted on every call and nothing is cached, so each call sends the
            // channel string exactly as the caller passed it.
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOMemMapEnable(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Returns the coefficients as a double array whose length the native side decides, found
        /// by asking for the count before reading the values.
        /// </summary>
        public virtual void GetAODevScalingCoeff(string channel, out double[] data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            // Starting at zero makes the first native call a size query rather than a read.
            var numCoeffs = 0;
            int result;
            while (true)
            {
                // A fresh array is built on each pass, so its length always matches the count
                // passed beside it; on the query pass it is empty and receives nothing.
                data = new double[numCoeffs];
                // numCoeffs is never negative at this point, so the unchecked cast to uint keeps
                // its value; unchecked only stops overflow checking in a checked build.
                result = Native.DAQmxGetAODevScalingCoeff(this.handle, channelBytes, data, unchecked((uint)numCoeffs));
                // Every status except -200234 is handled in this branch; -200234 goes to the else
                // branch, which restarts with a size query.
                if (-200234 != result) /* Buffer needs to be larger. */
                {
                    // Leaves the loop on a zero or negative status, meaning success or failure, or
                    // once the sized call has been made. Example: the query returns 3, numCoeffs
                    // becomes 3, the second call fills a 3-element array and returns 0, and the
                    // loop ends.
                    if (0 >= result || 0 != numCoeffs)
                        break;

                    // A positive status from the zero-length query is taken as the element count
                    // for the next pass.
                    numCoeffs = result;
                }
                else
                {
                    // Going back to zero repeats the size query, so a count that changed between
                    // the two calls is measured again instead of reused.
                    numCoeffs = 0;
                }
            }

            // Runs once, after the loop, with the last status. On the normal path this is the
            // sized call's status. If the query itself failed, data is the empty array built for
            // that query.
            DaqException.ThrowOnError(result, this.logger);



        }
        /// <summary>
        /// Enable-style properties are exchanged as int. The getter passes data by reference, and
        /// the value the native call writes is what the caller receives.
        /// </summary>
        public virtual void GetAOEnhancedImageRejectionEnable(string channel, out int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            // data must be definitely assigned before it can be passed by ref, and an out
            // parameter must be assigned on every path, so it starts at default. If native code
            // writes nothing, the caller sees 0.
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetAOEnhancedImageRejectionEnable(this.handle, channelBytes, ref data), this.logger);
        }
        /// <summary>
        /// The setter passes the int by value. Managed code does no conversion or range check, so
        /// any rejection shows up only in the native status.
        /// </summary>
        public virtual void SetAOEnhancedImageRejectionEnable(string channel, int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetAOEnhancedImageRejectionEnable(this.handle, channelBytes, data), this.logger);
        }
        /// <summary>
        /// Clears this per-channel setting through its own native reset entry point, separate from
        /// calling the setter with some value.
        /// </summary>
        public virtual void ResetAOEnhancedImageRejectionEnable(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetAOEnhancedImageRejectionEnable(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Same by-ref int read as the analog-output getter above, applied to a digital-input
        /// property.
        /// </summary>
        public virtual void GetDIInvertLines(string channel, out int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetDIInvertLines(this.handle, channelBytes, ref data), this.logger);
        }
        /// <summary>
        /// The int goes to native code unchanged, so any nonzero value is sent as given and not
        /// reduced to 0 or 1 here.
        /// </summary>
        public virtual void SetDIInvertLines(string channel, int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIInvertLines(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDIInvertLines(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIInvertLines(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// The line count is read as an unsigned integer, so data can never hold a negative value.
        /// </summary>
        public virtual void GetDINumLines(string channel, out uint data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetDINumLines(this.handle, channelBytes, ref data), this.logger);
        }
        /// <summary>
        /// Digital-input filter properties follow the Get/Set/Reset triple used throughout, and
        /// each one targets its own native entry point.
        /// </summary>
        public virtual void GetDIDigFltrEnable(string channel, out int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetDIDigFltrEnable(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDIDigFltrEnable(string channel, int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIDigFltrEnable(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDIDigFltrEnable(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIDigFltrEnable(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Double-valued getter: native code writes the double through the reference, and it is
        /// returned with no scaling or rounding.
        /// </summary>
        public virtual void GetDIDigFltrMinPulseWidth(string channel, out double data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetDIDigFltrMinPulseWidth(this.handle, channelBytes, ref data), this.logger);
        }
        /// <summary>
        /// The double is forwarded without validation; a NaN or infinite value reaches native code,
        /// and only the returned status reports a problem.
        /// </summary>
        public virtual void SetDIDigFltrMinPulseWidth(string channel, double data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIDigFltrMinPulseWidth(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDIDigFltrMinPulseWidth(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIDigFltrMinPulseWidth(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Another int-based enable property, read by reference into a zero-initialized value.
        /// </summary>
        public virtual void GetDIDigFltrEnableBusMode(string channel, out int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetDIDigFltrEnableBusMode(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDIDigFltrEnableBusMode(string channel, int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIDigFltrEnableBusMode(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDIDigFltrEnableBusMode(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIDigFltrEnableBusMode(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// A string getter using the same two-pass sizing as the coefficient getter. Here a
        /// Utf8.Builder supplies the byte buffer, and two status codes trigger a restart instead of
        /// one.
        /// </summary>
        public virtual void GetDIDigFltrTimebaseSrc(string channel, out string data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            // A buffer size of zero on the first pass makes the native call report the needed byte
            // count as a positive status.
            var bufferSize = 0;
            Utf8.Builder builder;
            int result;
            while (true)
            {
                // A new builder is made on each pass so builder.Bytes matches bufferSize; the
                // previous pass's buffer is dropped.
                builder = new Utf8.Builder(bufferSize);
                // builder.Bytes is the buffer native code writes into, and the unchecked uint cast
                // tells it how large that buffer is.
                result = Native.DAQmxGetDIDigFltrTimebaseSrc(this.handle, channelBytes, builder.Bytes, unchecked((uint)bufferSize));
                // Both -200234 and 200026 send control to the else branch and a fresh size query;
                // every other status is examined below.
                if (-200234 != result && 200026 != result) /* Buffer needs to be larger or smaller. */
                {
                    // Example: the query returns 20, bufferSize becomes 20, the sized call returns
                    // 0, and the loop exits. A negative status from the query exits at once,
                    // leaving a zero-size builder.
                    if (0 >= result || 0 != bufferSize)
                        break;

                    // The positive size reported by the query becomes the capacity of the next
                    // builder.
                    bufferSize = result;
                }
                else
                {
                    // Returning to zero measures the string again, which covers a value that grew
                    // or shrank between the query and the sized call.
                    bufferSize = 0;
                }
            }

            // data is read from the builder before the status is checked, so it is assigned even
            // on the path where the status then goes to ThrowOnError.
            data = builder.ToString();

            // Receives the final call's status, which on a normal read comes from the sized call
            // and not from the query.
            DaqException.ThrowOnError(result, this.logger);
        }
        /// <summary>
        /// The string setter converts both the channel and the new value into byte form, and passes
        /// the two arrays to native code as separate arguments.
        /// </summary>
        public virtual void SetDIDigFltrTimebaseSrc(string channel, string data)
        {
            var channelByteArray = Utf8.ConvertString(channel);
            var dataByteArray = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetDIDigFltrTimebaseSrc(this.handle, channelByteArray, dataByteArray), this.logger);
        }
        /// <summary>
        /// Reset for the string property takes only the channel; no empty or placeholder string is
        /// sent in its place.
        /// </summary>
        public virtual void ResetDIDigFltrTimebaseSrc(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIDigFltrTimebaseSrc(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Read as a double through a reference, like the other numeric getters, and starts at
        /// default(double) before the call.
        /// </summary>
        public virtual void GetDIDigFltrTimebaseRate(string channel, out double data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetDIDigFltrTimebaseRate(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDIDigFltrTimebaseRate(string channel, double data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIDigFltrTimebaseRate(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDIDigFltrTimebaseRate(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIDigFltrTimebaseRate(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Int-based enable read for another digital-input setting, following the same steps as the
        /// other int getters.
        /// </summary>
        public virtual void GetDIDigSyncEnable(string channel, out int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetDIDigSyncEnable(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDIDigSyncEnable(string channel, int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIDigSyncEnable(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDIDigSyncEnable(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIDigSyncEnable(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// The value is passed by reference; the out parameter holds 0 unless the native call
        /// writes to it.
        /// </summary>
        public virtual void GetDITristate(string channel, out int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetDITristate(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDITristate(string channel, int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDITristate(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDITristate(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDITristate(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Enum-typed properties use the same by-ref pattern. default(LogicFamily) is the enum's
        /// zero value, which need not be one of its named members.
        /// </summary>
        public virtual void GetDILogicFamily(string channel, out LogicFamily data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(LogicFamily);
            DaqException.ThrowOnError(Native.DAQmxGetDILogicFamily(this.handle, channelBytes, ref data), this.logger);
        }
        /// <summary>
        /// The enum value is passed to native code as it is; an undefined numeric value is not
        /// rejected in managed code.
        /// </summary>
        public virtual void SetDILogicFamily(string channel, LogicFamily data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDILogicFamily(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDILogicFamily(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDILogicFamily(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// The transfer mechanism is read straight into the enum through the reference, with no
        /// mapping table in managed code.
        /// </summary>
        public virtual void GetDIDataXferMech(string channel, out DataTransferMechanism data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(DataTransferMechanism);
            DaqException.ThrowOnError(Native.DAQmxGetDIDataXferMech(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDIDataXferMech(string channel, DataTransferMechanism data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIDataXferMech(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDIDataXferMech(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIDataXferMech(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Input transfer conditions use InputDataTransferCondition, while the digital-output
        /// counterpart further down uses OutputDataTransferCondition; each is passed only to its
        /// own native call.
        /// </summary>
        public virtual void GetDIDataXferReqCond(string channel, out InputDataTransferCondition data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(InputDataTransferCondition);
            DaqException.ThrowOnError(Native.DAQmxGetDIDataXferReqCond(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDIDataXferReqCond(string channel, InputDataTransferCondition data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIDataXferReqCond(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDIDataXferReqCond(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIDataXferReqCond(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// USB request size and count are unsigned, so a negative value cannot be expressed through
        /// these wrappers.
        /// </summary>
        public virtual void GetDIUsbXferReqSize(string channel, out uint data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetDIUsbXferReqSize(this.handle, channelBytes, ref data), this.logger);
        }
        /// <summary>
        /// The uint is forwarded unchanged. Whether zero or a very large value is accepted is
        /// decided only by the native status.
        /// </summary>
        public virtual void SetDIUsbXferReqSize(string channel, uint data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIUsbXferReqSize(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDIUsbXferReqSize(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIUsbXferReqSize(this.handle, channelBytes), this.logger);
        }
        public virtual void GetDIUsbXferReqCount(string channel, out uint data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetDIUsbXferReqCount(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDIUsbXferReqCount(string channel, uint data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIUsbXferReqCount(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDIUsbXferReqCount(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIUsbXferReqCount(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Memory-map enable exists for digital input here and for analog and digital output
        /// elsewhere in this class, each with its own native call.
        /// </summary>
        public virtual void GetDIMemMapEnable(string channel, out int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetDIMemMapEnable(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDIMemMapEnable(string channel, int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIMemMapEnable(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDIMemMapEnable(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIMemMapEnable(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Edge selection for digital input is read into SampleClockActiveOrInactiveEdgeSelection
        /// by reference, starting from the enum's zero value.
        /// </summary>
        public virtual void GetDIAcquireOn(string channel, out SampleClockActiveOrInactiveEdgeSelection data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(SampleClockActiveOrInactiveEdgeSelection);
            DaqException.ThrowOnError(Native.DAQmxGetDIAcquireOn(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDIAcquireOn(string channel, SampleClockActiveOrInactiveEdgeSelection data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDIAcquireOn(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDIAcquireOn(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDIAcquireOn(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Output drive type is an enum property on digital-output channels, with the same
        /// Get/Set/Reset triple as the input properties.
        /// </summary>
        public virtual void GetDOOutputDriveType(string channel, out DigitalDriveType data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(DigitalDriveType);
            DaqException.ThrowOnError(Native.DAQmxGetDOOutputDriveType(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDOOutputDriveType(string channel, DigitalDriveType data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOOutputDriveType(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDOOutputDriveType(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOOutputDriveType(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Digital-output inversion mirrors the input version, but it calls a separate native entry
        /// point, so changing one leaves the other untouched.
        /// </summary>
        public virtual void GetDOInvertLines(string channel, out int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetDOInvertLines(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDOInvertLines(string channel, int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOInvertLines(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDOInvertLines(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOInvertLines(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// The output line count is read as uint by reference and, like the input line count, has
        /// only a getter here.
        /// </summary>
        public virtual void GetDONumLines(string channel, out uint data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetDONumLines(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void GetDOTristate(string channel, out int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetDOTristate(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDOTristate(string channel, int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOTristate(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDOTristate(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOTristate(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Start, paused and done line states are three separate native properties. All use
        /// DigitalLineState, but each Get/Set/Reset triple affects only its own state.
        /// </summary>
        public virtual void GetDOLineStatesStartState(string channel, out DigitalLineState data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(DigitalLineState);
            DaqException.ThrowOnError(Native.DAQmxGetDOLineStatesStartState(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDOLineStatesStartState(string channel, DigitalLineState data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOLineStatesStartState(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDOLineStatesStartState(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOLineStatesStartState(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Reads the paused-state value. It shares a type with the start and done states but is
        /// stored and retrieved independently.
        /// </summary>
        public virtual void GetDOLineStatesPausedState(string channel, out DigitalLineState data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(DigitalLineState);
            DaqException.ThrowOnError(Native.DAQmxGetDOLineStatesPausedState(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDOLineStatesPausedState(string channel, DigitalLineState data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOLineStatesPausedState(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDOLineStatesPausedState(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOLineStatesPausedState(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Done-state getter, matching the start and paused getters step for step.
        /// </summary>
        public virtual void GetDOLineStatesDoneState(string channel, out DigitalLineState data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(DigitalLineState);
            DaqException.ThrowOnError(Native.DAQmxGetDOLineStatesDoneState(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDOLineStatesDoneState(string channel, DigitalLineState data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOLineStatesDoneState(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDOLineStatesDoneState(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOLineStatesDoneState(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Output logic family uses the same LogicFamily enum as the input property, but through a
        /// different native call.
        /// </summary>
        public virtual void GetDOLogicFamily(string channel, out LogicFamily data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(LogicFamily);
            DaqException.ThrowOnError(Native.DAQmxGetDOLogicFamily(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDOLogicFamily(string channel, LogicFamily data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOLogicFamily(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDOLogicFamily(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOLogicFamily(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// The overcurrent limit is a double passed by reference. Managed code applies no unit
        /// conversion, so the value is whatever the native property holds.
        /// </summary>
        public virtual void GetDOOvercurrentLimit(string channel, out double data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetDOOvercurrentLimit(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDOOvercurrentLimit(string channel, double data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOOvercurrentLimit(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDOOvercurrentLimit(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOOvercurrentLimit(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Auto re-enable is an int flag. The re-enable period below is a separate double property,
        /// and each is set on its own.
        /// </summary>
        public virtual void GetDOOvercurrentAutoReenable(string channel, out int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetDOOvercurrentAutoReenable(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDOOvercurrentAutoReenable(string channel, int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOOvercurrentAutoReenable(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDOOvercurrentAutoReenable(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOOvercurrentAutoReenable(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Read by reference into a double that starts at zero, like the limit getter above.
        /// </summary>
        public virtual void GetDOOvercurrentReenablePeriod(string channel, out double data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetDOOvercurrentReenablePeriod(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDOOvercurrentReenablePeriod(string channel, double data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOOvercurrentReenablePeriod(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDOOvercurrentReenablePeriod(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOOvercurrentReenablePeriod(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// On-board-memory use is an int-based flag on digital-output channels, read and written
        /// like the other enable properties.
        /// </summary>
        public virtual void GetDOUseOnlyOnBrdMem(string channel, out int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetDOUseOnlyOnBrdMem(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDOUseOnlyOnBrdMem(string channel, int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOUseOnlyOnBrdMem(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDOUseOnlyOnBrdMem(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOUseOnlyOnBrdMem(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// The output transfer mechanism uses the same DataTransferMechanism enum as the input
        /// property, through its own native call.
        /// </summary>
        public virtual void GetDODataXferMech(string channel, out DataTransferMechanism data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(DataTransferMechanism);
            DaqException.ThrowOnError(Native.DAQmxGetDODataXferMech(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDODataXferMech(string channel, DataTransferMechanism data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDODataXferMech(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDODataXferMech(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDODataXferMech(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Reads OutputDataTransferCondition for an output channel. It mirrors the input condition
        /// getter but cannot be swapped with it, because the enum types differ.
        /// </summary>
        public virtual void GetDODataXferReqCond(string channel, out OutputDataTransferCondition data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(OutputDataTransferCondition);
            DaqException.ThrowOnError(Native.DAQmxGetDODataXferReqCond(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDODataXferReqCond(string channel, OutputDataTransferCondition data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDODataXferReqCond(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDODataXferReqCond(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDODataXferReqCond(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// USB request size and count for output mirror the input pair, using uint values passed
        /// directly or by reference.
        /// </summary>
        public virtual void GetDOUsbXferReqSize(string channel, out uint data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetDOUsbXferReqSize(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDOUsbXferReqSize(string channel, uint data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOUsbXferReqSize(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDOUsbXferReqSize(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOUsbXferReqSize(this.handle, channelBytes), this.logger);
        }
        public virtual void GetDOUsbXferReqCount(string channel, out uint data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetDOUsbXferReqCount(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDOUsbXferReqCount(string channel, uint data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOUsbXferReqCount(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDOUsbXferReqCount(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOUsbXferReqCount(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Output memory-map enable follows the same int-by-reference pattern as the input and
        /// analog-output versions.
        /// </summary>
        public virtual void GetDOMemMapEnable(string channel, out int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetDOMemMapEnable(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDOMemMapEnable(string channel, int data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOMemMapEnable(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDOMemMapEnable(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOMemMapEnable(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Generation edge for digital output uses the same edge-selection enum as the input
        /// acquisition edge, with separate native calls.
        /// </summary>
        public virtual void GetDOGenerateOn(string channel, out SampleClockActiveOrInactiveEdgeSelection data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(SampleClockActiveOrInactiveEdgeSelection);
            DaqException.ThrowOnError(Native.DAQmxGetDOGenerateOn(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetDOGenerateOn(string channel, SampleClockActiveOrInactiveEdgeSelection data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetDOGenerateOn(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetDOGenerateOn(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetDOGenerateOn(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// The counter-input maximum and minimum are separate double properties. Each is set by its
        /// own call, and managed code does not compare the two.
        /// </summary>
        public virtual void GetCIMax(string channel, out double data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCIMax(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetCIMax(string channel, double data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIMax(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetCIMax(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIMax(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Reads the minimum into a zero-initialized double, exactly as the maximum getter reads
        /// its value.
        /// </summary>
        public virtual void GetCIMin(string channel, out double data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetCIMin(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetCIMin(string channel, double data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIMin(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetCIMin(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIMin(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Reads the custom scale name with the two-pass buffer loop. An empty name comes back as
        /// whatever the zero-size query's builder holds if the loop ends there.
        /// </summary>
        public virtual void GetCICustomScaleName(string channel, out string data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            var bufferSize = 0;
            Utf8.Builder builder;
            int result;
            while (true)
            {
                // A new builder is made on each pass so its capacity follows the size most
                // recently reported.
                builder = new Utf8.Builder(bufferSize);
                result = Native.DAQmxGetCICustomScaleName(this.handle, channelBytes, builder.Bytes, unchecked((uint)bufferSize));
                if (-200234 != result && 200026 != result) /* Buffer needs to be larger or smaller. */
                {
                    // The same exit rule as the timebase-source getter: stop on a non-positive
                    // status or once the sized call has been made.
                    if (0 >= result || 0 != bufferSize)
                        break;

                    bufferSize = result;
                }
                else
                {
                    bufferSize = 0;
                }
            }

            // The string is taken from the builder before the status is checked, so data is
            // assigned on every path out of the loop.
            data = builder.ToString();

            DaqException.ThrowOnError(result, this.logger);
        }
        /// <summary>
        /// Both the channel and the scale name are converted separately, and each byte array is
        /// passed to native code as its own argument.
        /// </summary>
        public virtual void SetCICustomScaleName(string channel, string data)
        {
            var channelByteArray = Utf8.ConvertString(channel);
            var dataByteArray = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCICustomScaleName(this.handle, channelByteArray, dataByteArray), this.logger);
        }
        public virtual void ResetCICustomScaleName(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCICustomScaleName(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Measurement type is exposed only as a getter here and is read by reference into
        /// CIMeasurementType.
        /// </summary>
        public virtual void GetCIMeasType(string channel, out CIMeasurementType data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(CIMeasurementType);
            DaqException.ThrowOnError(Native.DAQmxGetCIMeasType(this.handle, channelBytes, ref data), this.logger);
        }
        /// <summary>
        /// Frequency units use the FrequencyUnits3 enum. The value read is whatever native code
        /// writes, starting from the enum's zero value.
        /// </summary>
        public virtual void GetCIFreqUnits(string channel, out FrequencyUnits3 data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(FrequencyUnits3);
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqUnits(this.handle, channelBytes, ref data), this.logger);
        }
        public virtual void SetCIFreqUnits(string channel, FrequencyUnits3 data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqUnits(this.handle, channelBytes, data), this.logger);
        }
        public virtual void ResetCIFreqUnits(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqUnits(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Reads the frequency terminal as a string. If the size changes between calls, 200026 or
        /// -200234 restarts the loop from a size query.
        /// </summary>
        public virtual void GetCIFreqTerm(string channel, out string data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            var bufferSize = 0;
            Utf8.Builder builder;
            int result;
            while (true)
            {
                builder = new Utf8.Builder(bufferSize);
                result = Native.DAQmxGetCIFreqTerm(this.handle, channelBytes, builder.Bytes, unchecked((uint)bufferSize));
                if (-200234 != result && 200026 != result) /* Buffer needs to be larger or smaller. */
                {
                    if (0 >= result || 0 != bufferSize)
                        break;

                    // The first positive status sets the buffer capacity. A positive status on the
                    // sized pass ends the loop instead, because bufferSize is already nonzero.
                    bufferSize = result;
                }
                else
                {
                    bufferSize = 0;
                }
            }

            data = builder.ToString();

            // Checks only the last call's status. Statuses from earlier restarted passes are not
            // checked.
            DaqException.ThrowOnError(result, this.logger);
        }
        /// <summary>
        /// Terminal names are sent as converted byte arrays, and managed code does not check the
        /// terminal string's format.
        /// </summary>
        public virtual void SetCIFreqTerm(string channel, string data)
        {
            var channelByteArray = Utf8.ConvertString(channel);
            var dataByteArray = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqTerm(this.handle, channelByteArray, dataByteArray), this.logger);
        }
        public virtual void ResetCIFreqTerm(string channel)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxResetCIFreqTerm(this.handle, channelBytes), this.logger);
        }
        /// <summary>
        /// Terminal configuration is read into the InputTermCfg2 enum by reference, initialized to
        /// that enum's zero value first.
        /// </summary>
        public virtual void GetCIFreqTermCfg(string channel, out InputTermCfg2 data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            data = default(InputTermCfg2);
            DaqException.ThrowOnError(Native.DAQmxGetCIFreqTermCfg(this.handle, channelBytes, ref data), this.logger);
        }
        /// <summary>
        /// Writes the terminal configuration enum unchanged, and any invalid value is reported only
        /// through the native status.
        /// </summary>
        public virtual void SetCIFreqTermCfg(string channel, InputTermCfg2 data)
        {
            var channelBytes = Utf8.ConvertString(channel);
            DaqException.ThrowOnError(Native.DAQmxSetCIFreqTermCfg(this.handle, channelBytes, data), this.logger);
        }
    }
}
