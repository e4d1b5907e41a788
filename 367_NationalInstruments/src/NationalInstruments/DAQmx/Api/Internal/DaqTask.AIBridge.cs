/*
 * Exposes per-channel analog-input properties of a DAQmx task as get, set and reset methods. The
 * properties cover bridge calibration tables and coefficients, charge units, TEDS information,
 * coupling and terminal setup, resistance, bridge, current-shunt and excitation settings. Every
 * method converts the channel string with Utf8.ConvertString and calls the matching Native
 * function with this.handle. It then hands the returned status to DaqException.ThrowOnError along
 * with this.logger. Scalar getters seed the out value with zero and pass it by ref, while array
 * and string getters run a loop that first asks for a length with an empty buffer and then calls
 * again with a buffer of that size. These methods read only this.handle and this.logger and store
 * nothing back on the object, so calls can come in any order.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    using NationalInstruments;

    internal partial class DaqTask : IDaqTask
    {
        #region Calibration

        #region AIBridgeTwoPointLinFirstPhysicalVal
        /// <summary>
        /// Reads the first physical value of the channel's two-point linear bridge scaling into
        /// data. The value the caller gets is whatever the native call wrote through the ref
        /// argument.
        /// </summary>
        public virtual void GetAIBridgeTwoPointLinFirstPhysicalVal(string channel, out double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            // An out parameter is unassigned on entry, and C# will not pass it by ref until it
            // holds a value, so it is seeded with 0.0. If the native call never writes to it, 0.0
            // is what the caller receives.
            data = 0.0;
            // The getter never inspects the status itself; all reaction to a failing native call
            // lives in DaqException.ThrowOnError, which also receives this.logger.
            DaqException.ThrowOnError(
                Native.DAQmxGetAIBridgeTwoPointLinFirstPhysicalVal(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Writes data as the channel's first physical value. The double goes through unchanged
        /// with no range check here, so any limits come only from the native layer's status.
        /// </summary>
        public virtual void SetAIBridgeTwoPointLinFirstPhysicalVal(string channel, double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIBridgeTwoPointLinFirstPhysicalVal(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Only the handle and channel are sent, with no value, so the state the property returns
        /// to is decided by the native reset call, not by this code.
        /// </summary>
        public virtual void ResetAIBridgeTwoPointLinFirstPhysicalVal(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIBridgeTwoPointLinFirstPhysicalVal(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIBridgeTwoPointLinSecondElectricalVal
        /// <summary>
        /// Reads the second electrical value of two-point linear scaling. It is seeded and checked
        /// exactly as the first physical value is.
        /// </summary>
        public virtual void GetAIBridgeTwoPointLinSecondElectricalVal(string channel, out double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            // A placeholder that the native call is expected to overwrite through the ref
            // argument; it also satisfies the out-assignment rule.
            data = 0.0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIBridgeTwoPointLinSecondElectricalVal(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Writes the second electrical value as given; pairing it with a matching physical value
        /// is left to the caller.
        /// </summary>
        public virtual void SetAIBridgeTwoPointLinSecondElectricalVal(string channel, double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIBridgeTwoPointLinSecondElectricalVal(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the second electrical value through its own native call; the other two-point
        /// values are not touched by this method.
        /// </summary>
        public virtual void ResetAIBridgeTwoPointLinSecondElectricalVal(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIBridgeTwoPointLinSecondElectricalVal(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIBridgeTwoPointLinSecondPhysicalVal
        /// <summary>
        /// Reads the second physical value. Together with the first physical value and the second
        /// electrical value it is one of the three two-point linear getters in this region.
        /// </summary>
        public virtual void GetAIBridgeTwoPointLinSecondPhysicalVal(string channel, out double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIBridgeTwoPointLinSecondPhysicalVal(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Writes the second physical value; a failing status surfaces through ThrowOnError after
        /// the call, never before it.
        /// </summary>
        public virtual void SetAIBridgeTwoPointLinSecondPhysicalVal(string channel, double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIBridgeTwoPointLinSecondPhysicalVal(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets only the second physical value for the named channel.
        /// </summary>
        public virtual void ResetAIBridgeTwoPointLinSecondPhysicalVal(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIBridgeTwoPointLinSecondPhysicalVal(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIBridgeTableElectricalVals
        /// <summary>
        /// Fetches the electrical-value table as a double array whose length is chosen by the
        /// native layer, not the caller. It first asks with a zero-length buffer and then calls
        /// again with a buffer sized to the reply.
        /// </summary>
        public virtual void GetAIBridgeTableElectricalVals(string channel, out double[] data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            // Holds the most recent native status; it both steers the loop and is the one status
            // checked once the loop ends.
            var err = 0;
            // Starting at 0 makes the first call a pure size query, sending an empty array with a
            // count of 0.
            var bufferSize = 0;
            do
            {
                // A new array is made on each pass, so its length always equals the bufferSize
                // sent with it; reusing an older array would let the stated count and the real
                // capacity drift apart.
                var result = new double[bufferSize];
                // Assigned on every pass, which meets the out rule on every way out of the loop
                // and leaves the caller holding the array used in the last call.
                data = result;
                // The length is cast to uint; bufferSize is never negative here, since it only
                // ever holds 0 or a positive err.
                err = Native.DAQmxGetAIBridgeTableElectricalVals(
                    this.handle,
                    nulTerminatedChannel,
                    result,
                    (uint)bufferSize);
                // On status -200234 the size drops back to 0, so the next pass asks for the length
                // again instead of retrying with the old size.
                if (err == -200234)
                {
                    bufferSize = 0;
                }
                else if (err > 0 && bufferSize == 0)
                {
                    // A positive status in reply to a zero-length call is taken as the element
                    // count needed. For example, a reply of 4 makes the next pass allocate
                    // double[4] and send a count of 4.
                    bufferSize = err;
                }
                else
                {
                    // Every other result ends the loop: 0, any negative status other than -200234,
                    // or a positive status after a non-empty buffer was already sent. That last
                    // case means a second positive reply does not lead to a third allocation.
                    break;
                }
            }
            while (true);

            // Only the final status reaches ThrowOnError; size replies and the -200234 restarts
            // are absorbed by the loop. Trace: the empty call returns 4, the 4-element call
            // returns 0, the loop breaks, data has length 4, and 0 is checked.
            DaqException.ThrowOnError(err, this.logger);
        }

        /// <summary>
        /// Sends the whole array as the electrical table. The count is always data.Length, so a
        /// caller cannot send just the first part of a larger array.
        /// </summary>
        public virtual void SetAIBridgeTableElectricalVals(string channel, double[] data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            // Defaults to 0 so that a null array goes to the native call as null with a count of
            // 0, instead of failing on data.Length here.
            var arraySizeInSamps = 0;
            if (data != null)
            {
                // A .NET array length is never negative, so the uint cast below keeps the same
                // value.
                arraySizeInSamps = data.Length;
            }

            // Both the array reference and its count go straight to the native setter; its status
            // is then checked like every other setter's.
            DaqException.ThrowOnError(
                Native.DAQmxSetAIBridgeTableElectricalVals(
                this.handle,
                nulTerminatedChannel,
                data,
                (uint)arraySizeInSamps),
            this.logger);
        }

        /// <summary>
        /// Resets the electrical table for the channel; the physical table has its own reset below.
        /// </summary>
        public virtual void ResetAIBridgeTableElectricalVals(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIBridgeTableElectricalVals(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIBridgeTablePhysicalVals
        /// <summary>
        /// Uses the same size-query loop as the electrical table getter but reads the physical
        /// table. The two tables come from separate native calls, so nothing here checks that their
        /// lengths match.
        /// </summary>
        public virtual void GetAIBridgeTablePhysicalVals(string channel, out double[] data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            // Starts at success; it is overwritten by the first native call before it is ever
            // read.
            var err = 0;
            var bufferSize = 0;
            do
            {
                // The array length tracks bufferSize exactly, so on the first pass it is an empty
                // double[0].
                var result = new double[bufferSize];
                data = result;
                err = Native.DAQmxGetAIBridgeTablePhysicalVals(
                    this.handle,
                    nulTerminatedChannel,
                    result,
                    (uint)bufferSize);
                // The -200234 status restarts the size query with a zero-length buffer, as in the
                // electrical table getter.
                if (err == -200234)
                {
                    bufferSize = 0;
                }
                else if (err > 0 && bufferSize == 0)
                {
                    // Adopts the reported length only when the previous call was a size query; for
                    // example, a reply of 6 leads to a 6-element retry.
                    bufferSize = err;
                }
                else
                {
                    // A zero or negative status, or any reply after a sized buffer, stops the loop
                    // with data holding the last array sent.
                    break;
                }
            }
            while (true);

            // Raises, or not, based only on the status of the last call in the loop.
            DaqException.ThrowOnError(err, this.logger);
        }

        /// <summary>
        /// Sets the physical table independently of the electrical one; matching element counts
        /// between the two is not checked in this method.
        /// </summary>
        public virtual void SetAIBridgeTablePhysicalVals(string channel, double[] data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            // A null table gives a count of 0 here, so null and a count of 0 are passed on
            // together.
            var arraySizeInSamps = 0;
            if (data != null)
            {
                // The count sent always matches the full array length.
                arraySizeInSamps = data.Length;
            }

            DaqException.ThrowOnError(
                Native.DAQmxSetAIBridgeTablePhysicalVals(
                this.handle,
                nulTerminatedChannel,
                data,
                (uint)arraySizeInSamps),
            this.logger);
        }

        /// <summary>
        /// Resets the physical table only; the electrical table keeps its value.
        /// </summary>
        public virtual void ResetAIBridgeTablePhysicalVals(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIBridgeTablePhysicalVals(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIBridgePolyForwardCoeff
        /// <summary>
        /// Reads the forward polynomial coefficients. Their number comes from the native reply to
        /// the zero-length call; for example, a reply of 3 yields a 3-element array on the second
        /// pass.
        /// </summary>
        public virtual void GetAIBridgePolyForwardCoeff(string channel, out double[] data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            var err = 0;
            var bufferSize = 0;
            // The loop has no fixed number of passes; it ends only through the break in the else
            // branch.
            do
            {
                var result = new double[bufferSize];
                data = result;
                err = Native.DAQmxGetAIBridgePolyForwardCoeff(
                    this.handle,
                    nulTerminatedChannel,
                    result,
                    (uint)bufferSize);
                // A -200234 reply sends the loop back to asking for the length.
                if (err == -200234)
                {
                    bufferSize = 0;
                }
                else if (err > 0 && bufferSize == 0)
                {
                    // Reached only when bufferSize is still 0, so a positive size reply is adopted
                    // at most once between restarts.
                    bufferSize = err;
                }
                else
                {
                    // Exits with err holding the status that is passed to ThrowOnError below.
                    break;
                }
            }
            while (true);

            // Checked after the loop so the size-query replies are never treated as errors by this
            // method.
            DaqException.ThrowOnError(err, this.logger);
        }

        /// <summary>
        /// Sends the forward coefficients; the count is taken from the array, so every element is
        /// passed.
        /// </summary>
        public virtual void SetAIBridgePolyForwardCoeff(string channel, double[] data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            // A null array leaves this at 0.
            var arraySizeInSamps = 0;
            if (data != null)
            {
                arraySizeInSamps = data.Length;
            }

            // The native setter receives the array and its count together, in that order after the
            // handle and channel.
            DaqException.ThrowOnError(
                Native.DAQmxSetAIBridgePolyForwardCoeff(
                this.handle,
                nulTerminatedChannel,
                data,
                (uint)arraySizeInSamps),
            this.logger);
        }

        /// <summary>
        /// Resets the forward coefficients for the channel.
        /// </summary>
        public virtual void ResetAIBridgePolyForwardCoeff(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIBridgePolyForwardCoeff(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIBridgePolyReverseCoeff
        /// <summary>
        /// Reads the reverse polynomial coefficients with the same two-phase loop as the forward
        /// ones; each set is fetched separately.
        /// </summary>
        public virtual void GetAIBridgePolyReverseCoeff(string channel, out double[] data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            var err = 0;
            var bufferSize = 0;
            do
            {
                var result = new double[bufferSize];
                data = result;
                err = Native.DAQmxGetAIBridgePolyReverseCoeff(
                    this.handle,
                    nulTerminatedChannel,
                    result,
                    (uint)bufferSize);
                // Restarts the length query on -200234.
                if (err == -200234)
                {
                    bufferSize = 0;
                }
                else if (err > 0 && bufferSize == 0)
                {
                    // Uses a positive reply to a size query as the coefficient count for the next
                    // allocation.
                    bufferSize = err;
                }
                else
                {
                    // Leaves the loop on any other reply, keeping the last array in data.
                    break;
                }
            }
            while (true);

            // The final status alone decides whether ThrowOnError raises.
            DaqException.ThrowOnError(err, this.logger);
        }

        /// <summary>
        /// Sends the reverse coefficients with their full length as the count.
        /// </summary>
        public virtual void SetAIBridgePolyReverseCoeff(string channel, double[] data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            // A null array is sent with a count of 0.
            var arraySizeInSamps = 0;
            if (data != null)
            {
                arraySizeInSamps = data.Length;
            }

            DaqException.ThrowOnError(
                Native.DAQmxSetAIBridgePolyReverseCoeff(
                this.handle,
                nulTerminatedChannel,
                data,
                (uint)arraySizeInSamps),
            this.logger);
        }

        /// <summary>
        /// Resets the reverse coefficients; the forward coefficients are unaffected.
        /// </summary>
        public virtual void ResetAIBridgePolyReverseCoeff(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIBridgePolyReverseCoeff(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #endregion

        #region Charge

        #region AIChargeUnits
        /// <summary>
        /// Reads the channel's charge units as a ChargeUnits value filled in through the ref
        /// argument.
        /// </summary>
        public virtual void GetAIChargeUnits(string channel, out ChargeUnits data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            // Casting 0 to the enum is valid C# even if no named member has that value; it only
            // seeds the out parameter before the ref call.
            data = (ChargeUnits)0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIChargeUnits(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Sends the ChargeUnits value as given; this method does not check that it is a defined
        /// member.
        /// </summary>
        public virtual void SetAIChargeUnits(string channel, ChargeUnits data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIChargeUnits(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the charge units for the channel.
        /// </summary>
        public virtual void ResetAIChargeUnits(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIChargeUnits(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #endregion

        #region ChannelInformation

        #region AIIsTEDS
        /// <summary>
        /// Only a getter exists for this property here. The int comes back exactly as the native
        /// layer wrote it, with no conversion to bool.
        /// </summary>
        public virtual void GetAIIsTEDS(string channel, out int data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIIsTEDS(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        #endregion

        #region AITEDSUnits
        /// <summary>
        /// Reads the TEDS units as a string, using a size-query loop with a UTF-8 byte builder in
        /// place of an array.
        /// </summary>
        public virtual void GetAITEDSUnits(string channel, out string data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            var err = 0;
            var bufferSize = 0;
            // Declared outside the loop so the builder from the last pass is still in scope for
            // ToString after the loop.
            Utf8.Builder result;
            do
            {
                // Each pass builds a Utf8.Builder sized to bufferSize, and its Bytes buffer is
                // what the native call fills.
                result = new Utf8.Builder(bufferSize);
                err = Native.DAQmxGetAITEDSUnits(
                    this.handle,
                    nulTerminatedChannel,
                    result.Bytes,
                    (uint)bufferSize);
                // Two statuses restart the query: -200234 and 200026. Because this test comes
                // before the positive-size branch, 200026 is never taken as a buffer length, even
                // though it is positive.
                if (err == -200234 || err == 200026)
                {
                    bufferSize = 0;
                }
                else if (err > 0 && bufferSize == 0)
                {
                    // A positive reply to a zero-size call becomes the builder size; for example,
                    // a reply of 12 makes the next pass use Utf8.Builder(12).
                    bufferSize = err;
                }
                else
                {
                    // Any other status stops the loop and keeps the builder from the last call.
                    break;
                }
            }
            while (true);

            // The string is built from the last buffer before the status check, so data is already
            // set when ThrowOnError runs.
            data = result.ToString();
            // Checks only the status of the final call.
            DaqException.ThrowOnError(err, this.logger);
        }

        #endregion

        #endregion

        #region Coupling_InputTerminalConfiguration

        #region AICoupling
        /// <summary>
        /// Reads the channel coupling as a Coupling1 value.
        /// </summary>
        public virtual void GetAICoupling(string channel, out Coupling1 data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            // Seeds the out parameter with the zero enum value so it can be passed by ref.
            data = (Coupling1)0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAICoupling(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Sends the Coupling1 value unchanged to the native setter.
        /// </summary>
        public virtual void SetAICoupling(string channel, Coupling1 data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAICoupling(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the coupling for the channel.
        /// </summary>
        public virtual void ResetAICoupling(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAICoupling(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIImpedance
        /// <summary>
        /// Reads the input impedance as a double, seeded with 0.0.
        /// </summary>
        public virtual void GetAIImpedance(string channel, out double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIImpedance(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Writes the impedance as given; which values are accepted is decided only by the native
        /// call's status.
        /// </summary>
        public virtual void SetAIImpedance(string channel, double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIImpedance(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the impedance for the channel.
        /// </summary>
        public virtual void ResetAIImpedance(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIImpedance(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AITermCfg
        /// <summary>
        /// Reads the terminal configuration as an InputTermCfg value.
        /// </summary>
        public virtual void GetAITermCfg(string channel, out InputTermCfg data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = (InputTermCfg)0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAITermCfg(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Sends the InputTermCfg value to the native setter for the channel.
        /// </summary>
        public virtual void SetAITermCfg(string channel, InputTermCfg data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAITermCfg(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the terminal configuration.
        /// </summary>
        public virtual void ResetAITermCfg(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAITermCfg(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIInputSrc
        /// <summary>
        /// Reads the input source as a string, using the same builder loop and the same two restart
        /// statuses as the TEDS units getter.
        /// </summary>
        public virtual void GetAIInputSrc(string channel, out string data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            var err = 0;
            var bufferSize = 0;
            // Kept outside the loop so the final builder can be turned into the result.
            Utf8.Builder result;
            do
            {
                // The builder capacity equals the count passed to the native call on each pass.
                result = new Utf8.Builder(bufferSize);
                err = Native.DAQmxGetAIInputSrc(
                    this.handle,
                    nulTerminatedChannel,
                    result.Bytes,
                    (uint)bufferSize);
                // -200234 and 200026 both restart with a zero-size query.
                if (err == -200234 || err == 200026)
                {
                    bufferSize = 0;
                }
                else if (err > 0 && bufferSize == 0)
                {
                    // Takes the positive reply as the size only when the call was a size query.
                    bufferSize = err;
                }
                else
                {
                    // Stops on success, on other errors, or on a positive reply to a sized call.
                    break;
                }
            }
            while (true);

            // Sets the string from the last buffer before any error is raised.
            data = result.ToString();
            // The status of the last native call decides the outcome.
            DaqException.ThrowOnError(err, this.logger);
        }

        /// <summary>
        /// The one setter in this file that takes a string value. The value is converted with
        /// Utf8.ConvertString, like the channel name, before the native call.
        /// </summary>
        public virtual void SetAIInputSrc(string channel, string data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            // Converted separately from the channel; both converted values go to the native
            // setter.
            var nulTerminatedData = Utf8.ConvertString(data);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIInputSrc(
                this.handle,
                nulTerminatedChannel,
                nulTerminatedData),
            this.logger);
        }

        /// <summary>
        /// Resets the input source for the channel.
        /// </summary>
        public virtual void ResetAIInputSrc(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIInputSrc(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #endregion

        #region Resistance

        #region AIResistanceCfg
        /// <summary>
        /// Reads the resistance configuration as a ResistanceConfiguration value.
        /// </summary>
        public virtual void GetAIResistanceCfg(string channel, out ResistanceConfiguration data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = (ResistanceConfiguration)0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIResistanceCfg(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Sends the resistance configuration unchanged.
        /// </summary>
        public virtual void SetAIResistanceCfg(string channel, ResistanceConfiguration data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIResistanceCfg(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the resistance configuration.
        /// </summary>
        public virtual void ResetAIResistanceCfg(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIResistanceCfg(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AILeadWireResistance
        /// <summary>
        /// Reads the lead-wire resistance as a double.
        /// </summary>
        public virtual void GetAILeadWireResistance(string channel, out double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAILeadWireResistance(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Writes the lead-wire resistance as given.
        /// </summary>
        public virtual void SetAILeadWireResistance(string channel, double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAILeadWireResistance(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the lead-wire resistance for the channel.
        /// </summary>
        public virtual void ResetAILeadWireResistance(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAILeadWireResistance(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #endregion

        #region Voltage_Bridge

        #region AIBridgeCfg
        /// <summary>
        /// Reads the bridge configuration as a BridgeConfiguration1 value.
        /// </summary>
        public virtual void GetAIBridgeCfg(string channel, out BridgeConfiguration1 data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = (BridgeConfiguration1)0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIBridgeCfg(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Sends the BridgeConfiguration1 value to the native setter.
        /// </summary>
        public virtual void SetAIBridgeCfg(string channel, BridgeConfiguration1 data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIBridgeCfg(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the bridge configuration.
        /// </summary>
        public virtual void ResetAIBridgeCfg(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIBridgeCfg(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIBridgeNomResistance
        /// <summary>
        /// Reads the nominal bridge resistance as a double, defaulting to 0.0 until the native call
        /// writes it.
        /// </summary>
        public virtual void GetAIBridgeNomResistance(string channel, out double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIBridgeNomResistance(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Writes the nominal bridge resistance unchanged.
        /// </summary>
        public virtual void SetAIBridgeNomResistance(string channel, double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIBridgeNomResistance(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the nominal bridge resistance.
        /// </summary>
        public virtual void ResetAIBridgeNomResistance(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIBridgeNomResistance(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIBridgeInitialVoltage
        /// <summary>
        /// Reads the bridge initial voltage as a double.
        /// </summary>
        public virtual void GetAIBridgeInitialVoltage(string channel, out double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIBridgeInitialVoltage(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Writes the bridge initial voltage; it is independent of the initial ratio setter below.
        /// </summary>
        public virtual void SetAIBridgeInitialVoltage(string channel, double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIBridgeInitialVoltage(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the bridge initial voltage.
        /// </summary>
        public virtual void ResetAIBridgeInitialVoltage(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIBridgeInitialVoltage(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIBridgeInitialRatio
        /// <summary>
        /// Reads the bridge initial ratio as a double.
        /// </summary>
        public virtual void GetAIBridgeInitialRatio(string channel, out double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIBridgeInitialRatio(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Writes the bridge initial ratio as given.
        /// </summary>
        public virtual void SetAIBridgeInitialRatio(string channel, double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIBridgeInitialRatio(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the bridge initial ratio.
        /// </summary>
        public virtual void ResetAIBridgeInitialRatio(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIBridgeInitialRatio(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIBridgeShuntCalEnable
        /// <summary>
        /// Reads the shunt-calibration enable flag as a raw int, with no mapping to bool.
        /// </summary>
        public virtual void GetAIBridgeShuntCalEnable(string channel, out int data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIBridgeShuntCalEnable(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Passes the int through unchanged, so any nonzero value reaches the native layer as is.
        /// </summary>
        public virtual void SetAIBridgeShuntCalEnable(string channel, int data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIBridgeShuntCalEnable(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the shunt-calibration enable flag.
        /// </summary>
        public virtual void ResetAIBridgeShuntCalEnable(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIBridgeShuntCalEnable(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIBridgeShuntCalSelect
        /// <summary>
        /// Reads the shunt-calibration selection as a ShuntCalSelect value.
        /// </summary>
        public virtual void GetAIBridgeShuntCalSelect(string channel, out ShuntCalSelect data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = (ShuntCalSelect)0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIBridgeShuntCalSelect(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Sends the ShuntCalSelect value unchanged.
        /// </summary>
        public virtual void SetAIBridgeShuntCalSelect(string channel, ShuntCalSelect data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIBridgeShuntCalSelect(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the shunt-calibration selection.
        /// </summary>
        public virtual void ResetAIBridgeShuntCalSelect(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIBridgeShuntCalSelect(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIBridgeShuntCalShuntCalASrc
        /// <summary>
        /// Reads the ShuntCalA source as a BridgeShuntCalSource value.
        /// </summary>
        public virtual void GetAIBridgeShuntCalShuntCalASrc(string channel, out BridgeShuntCalSource data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = (BridgeShuntCalSource)0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIBridgeShuntCalShuntCalASrc(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Sends the BridgeShuntCalSource value to the native setter.
        /// </summary>
        public virtual void SetAIBridgeShuntCalShuntCalASrc(string channel, BridgeShuntCalSource data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIBridgeShuntCalShuntCalASrc(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the ShuntCalA source.
        /// </summary>
        public virtual void ResetAIBridgeShuntCalShuntCalASrc(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIBridgeShuntCalShuntCalASrc(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIBridgeShuntCalGainAdjust
        /// <summary>
        /// Reads the shunt-calibration gain adjustment as a double.
        /// </summary>
        public virtual void GetAIBridgeShuntCalGainAdjust(string channel, out double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIBridgeShuntCalGainAdjust(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Writes the gain adjustment as given.
        /// </summary>
        public virtual void SetAIBridgeShuntCalGainAdjust(string channel, double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIBridgeShuntCalGainAdjust(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the shunt-calibration gain adjustment.
        /// </summary>
        public virtual void ResetAIBridgeShuntCalGainAdjust(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIBridgeShuntCalGainAdjust(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIBridgeShuntCalShuntCalAResistance
        /// <summary>
        /// Reads the ShuntCalA resistance as a double.
        /// </summary>
        public virtual void GetAIBridgeShuntCalShuntCalAResistance(string channel, out double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIBridgeShuntCalShuntCalAResistance(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Writes the ShuntCalA resistance; the actual-resistance property below is read and
        /// written through its own calls.
        /// </summary>
        public virtual void SetAIBridgeShuntCalShuntCalAResistance(string channel, double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIBridgeShuntCalShuntCalAResistance(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the ShuntCalA resistance.
        /// </summary>
        public virtual void ResetAIBridgeShuntCalShuntCalAResistance(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIBridgeShuntCalShuntCalAResistance(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIBridgeShuntCalShuntCalAActualResistance
        /// <summary>
        /// Reads the ShuntCalA actual resistance as a double.
        /// </summary>
        public virtual void GetAIBridgeShuntCalShuntCalAActualResistance(string channel, out double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIBridgeShuntCalShuntCalAActualResistance(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Writes the ShuntCalA actual resistance unchanged.
        /// </summary>
        public virtual void SetAIBridgeShuntCalShuntCalAActualResistance(string channel, double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIBridgeShuntCalShuntCalAActualResistance(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the ShuntCalA actual resistance.
        /// </summary>
        public virtual void ResetAIBridgeShuntCalShuntCalAActualResistance(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIBridgeShuntCalShuntCalAActualResistance(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIBridgeShuntCalShuntCalBResistance
        /// <summary>
        /// Reads the ShuntCalB resistance, mirroring the ShuntCalA getter but with its own native
        /// call.
        /// </summary>
        public virtual void GetAIBridgeShuntCalShuntCalBResistance(string channel, out double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIBridgeShuntCalShuntCalBResistance(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Writes the ShuntCalB resistance.
        /// </summary>
        public virtual void SetAIBridgeShuntCalShuntCalBResistance(string channel, double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIBridgeShuntCalShuntCalBResistance(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the ShuntCalB resistance.
        /// </summary>
        public virtual void ResetAIBridgeShuntCalShuntCalBResistance(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIBridgeShuntCalShuntCalBResistance(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIBridgeShuntCalShuntCalBActualResistance
        /// <summary>
        /// Reads the ShuntCalB actual resistance as a double.
        /// </summary>
        public virtual void GetAIBridgeShuntCalShuntCalBActualResistance(string channel, out double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIBridgeShuntCalShuntCalBActualResistance(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Writes the ShuntCalB actual resistance as given.
        /// </summary>
        public virtual void SetAIBridgeShuntCalShuntCalBActualResistance(string channel, double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIBridgeShuntCalShuntCalBActualResistance(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the ShuntCalB actual resistance.
        /// </summary>
        public virtual void ResetAIBridgeShuntCalShuntCalBActualResistance(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIBridgeShuntCalShuntCalBActualResistance(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIBridgeBalanceCoarsePot
        /// <summary>
        /// Reads the coarse balance setting as an int seeded with 0.
        /// </summary>
        public virtual void GetAIBridgeBalanceCoarsePot(string channel, out int data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIBridgeBalanceCoarsePot(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Sends the coarse balance int unchanged; no bounds are checked in this method.
        /// </summary>
        public virtual void SetAIBridgeBalanceCoarsePot(string channel, int data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIBridgeBalanceCoarsePot(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the coarse balance setting.
        /// </summary>
        public virtual void ResetAIBridgeBalanceCoarsePot(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIBridgeBalanceCoarsePot(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIBridgeBalanceFinePot
        /// <summary>
        /// Reads the fine balance setting as an int.
        /// </summary>
        public virtual void GetAIBridgeBalanceFinePot(string channel, out int data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIBridgeBalanceFinePot(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Sends the fine balance int unchanged.
        /// </summary>
        public virtual void SetAIBridgeBalanceFinePot(string channel, int data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIBridgeBalanceFinePot(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the fine balance setting.
        /// </summary>
        public virtual void ResetAIBridgeBalanceFinePot(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIBridgeBalanceFinePot(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #endregion

        #region Voltage_Current

        #region AICurrentShuntLoc
        /// <summary>
        /// Reads the current shunt location as a CurrentShuntResistorLocation1 value.
        /// </summary>
        public virtual void GetAICurrentShuntLoc(string channel, out CurrentShuntResistorLocation1 data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = (CurrentShuntResistorLocation1)0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAICurrentShuntLoc(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Sends the shunt location value to the native setter.
        /// </summary>
        public virtual void SetAICurrentShuntLoc(string channel, CurrentShuntResistorLocation1 data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAICurrentShuntLoc(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the current shunt location.
        /// </summary>
        public virtual void ResetAICurrentShuntLoc(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAICurrentShuntLoc(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AICurrentShuntResistance
        /// <summary>
        /// Reads the current shunt resistance as a double.
        /// </summary>
        public virtual void GetAICurrentShuntResistance(string channel, out double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAICurrentShuntResistance(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Writes the shunt resistance as given.
        /// </summary>
        public virtual void SetAICurrentShuntResistance(string channel, double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAICurrentShuntResistance(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the current shunt resistance.
        /// </summary>
        public virtual void ResetAICurrentShuntResistance(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAICurrentShuntResistance(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #endregion

        #region Voltage_ExcitationConfiguration

        #region AIExcitSense
        /// <summary>
        /// Reads the excitation sense setting as a Sense value.
        /// </summary>
        public virtual void GetAIExcitSense(string channel, out Sense data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = (Sense)0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIExcitSense(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Sends the Sense value unchanged.
        /// </summary>
        public virtual void SetAIExcitSense(string channel, Sense data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIExcitSense(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the excitation sense setting.
        /// </summary>
        public virtual void ResetAIExcitSense(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIExcitSense(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIExcitSrc
        /// <summary>
        /// Reads the excitation source as an ExcitationSource value.
        /// </summary>
        public virtual void GetAIExcitSrc(string channel, out ExcitationSource data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = (ExcitationSource)0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIExcitSrc(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Sends the ExcitationSource value to the native setter.
        /// </summary>
        public virtual void SetAIExcitSrc(string channel, ExcitationSource data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIExcitSrc(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the excitation source.
        /// </summary>
        public virtual void ResetAIExcitSrc(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIExcitSrc(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIExcitVal
        /// <summary>
        /// Reads the excitation value as a double.
        /// </summary>
        public virtual void GetAIExcitVal(string channel, out double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIExcitVal(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Writes the excitation value; the actual excitation value further down has its own getter
        /// and setter.
        /// </summary>
        public virtual void SetAIExcitVal(string channel, double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIExcitVal(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the excitation value.
        /// </summary>
        public virtual void ResetAIExcitVal(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIExcitVal(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIExcitUseForScaling
        /// <summary>
        /// Reads the use-for-scaling flag as a raw int.
        /// </summary>
        public virtual void GetAIExcitUseForScaling(string channel, out int data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIExcitUseForScaling(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Passes the flag int unchanged to the native call.
        /// </summary>
        public virtual void SetAIExcitUseForScaling(string channel, int data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIExcitUseForScaling(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the use-for-scaling flag.
        /// </summary>
        public virtual void ResetAIExcitUseForScaling(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIExcitUseForScaling(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIExcitUseMultiplexed
        /// <summary>
        /// Reads the multiplexed-excitation flag as a raw int.
        /// </summary>
        public virtual void GetAIExcitUseMultiplexed(string channel, out int data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = 0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIExcitUseMultiplexed(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Sends the multiplexed flag int as given.
        /// </summary>
        public virtual void SetAIExcitUseMultiplexed(string channel, int data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIExcitUseMultiplexed(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the multiplexed-excitation flag.
        /// </summary>
        public virtual void ResetAIExcitUseMultiplexed(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIExcitUseMultiplexed(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion

        #region AIExcitActualVal
        /// <summary>
        /// Reads the actual excitation value as a double, seeded with 0.0 before the ref call.
        /// </summary>
        public virtual void GetAIExcitActualVal(string channel, out double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);
            data = 0.0;
            DaqException.ThrowOnError(
                Native.DAQmxGetAIExcitActualVal(
                this.handle,
                nulTerminatedChannel,
                ref data),
            this.logger);
        }

        /// <summary>
        /// Writes the actual excitation value unchanged; its status goes through ThrowOnError like
        /// every other setter's.
        /// </summary>
        public virtual void SetAIExcitActualVal(string channel, double data)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxSetAIExcitActualVal(
                this.handle,
                nulTerminatedChannel,
                data),
            this.logger);
        }

        /// <summary>
        /// Resets the actual excitation value for the channel, the last property in this file.
        /// </summary>
        public virtual void ResetAIExcitActualVal(string channel)
        {
            var nulTerminatedChannel = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(
                Native.DAQmxResetAIExcitActualVal(
                this.handle,
                nulTerminatedChannel),
            this.logger);
        }

        #endregion


        #endregion
    }
}
