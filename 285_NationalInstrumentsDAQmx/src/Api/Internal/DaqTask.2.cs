/*
 * Wraps the native DAQmx property calls for AI channels of one task. Each property gets a Get
 * method, and most also get a Set and a Reset. Every method converts the channel string with
 * Utf8.ConvertString and passes it, with this.handle, to a matching Native function, then hands
 * the int status to DaqException.ThrowOnError along with this.logger. Scalar and enum getters
 * preassign their out value and let the native call fill it by reference. Array and string getters
 * run a two-pass loop. A positive status from a zero-size call is taken as the needed element
 * count, a buffer of that size is allocated, and the call is repeated. A status of -200234 (and,
 * for strings, 200026) restarts the cycle from an empty buffer. Apart from the handle and logger,
 * the methods share no state.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
	internal sealed partial class DaqTask : IDaqTask
	{
        #region GetAILowpassSwitchCapClkSrc/SetAILowpassSwitchCapClkSrc

        /// <summary>
        /// Reads AILowpassSwitchCapClkSrc for the given channel string as a SourceSelection. The
        /// native getter fills data through the ref argument, and its status code decides what
        /// ThrowOnError does.
        /// </summary>
        public void GetAILowpassSwitchCapClkSrc(string channel, out SourceSelection data)
        {
            // The native entry points take the channel as a byte array, not a .NET string, so
            // Utf8.ConvertString runs before each native call. Every method in this file repeats
            // this conversion.
            byte[] channelArray = Utf8.ConvertString(channel);
            // An out parameter must be definitely assigned before it can be passed by ref, so data
            // gets a fresh SourceSelection first. The native call then writes over it.
            data = new SourceSelection();

            // The task's handle tells the native side which task to act on. The handle, the
            // channel bytes and a ref to data go in, and only the int status comes back as the
            // return value.
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAILowpassSwitchCapClkSrc(this.handle, channelArray, ref data);
            // ThrowOnError receives the status together with the task's logger. This
            // status-then-check pair ends every method in this file, so a new accessor added here
            // should keep it.
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes a SourceSelection as the AILowpassSwitchCapClkSrc value for the channel. The
        /// status from the native setter is checked exactly as in the getter.
        /// </summary>
        public void SetAILowpassSwitchCapClkSrc(string channel, SourceSelection data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            // data goes by value here, so unlike the getter's ref argument, this call cannot
            // reassign the caller's variable.
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAILowpassSwitchCapClkSrc(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Calls the native reset entry point for this property with only the handle and channel
        /// bytes. No value travels, and the status is checked as on the get and set paths.
        /// </summary>
        public void ResetAILowpassSwitchCapClkSrc(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAILowpassSwitchCapClkSrc(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAILowpassSwitchCapExtClkFreq/SetAILowpassSwitchCapExtClkFreq

        /// <summary>
        /// Same read shape as the SourceSelection getter, but for a double. The value 0 is the
        /// placeholder that lets data be passed by ref.
        /// </summary>
        public void GetAILowpassSwitchCapExtClkFreq(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAILowpassSwitchCapExtClkFreq(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Sends the double unchanged to the native setter. No range check happens on the managed
        /// side, so any verdict on the value comes back only through the status.
        /// </summary>
        public void SetAILowpassSwitchCapExtClkFreq(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAILowpassSwitchCapExtClkFreq(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AILowpassSwitchCapExtClkFreq through its own native entry point. Nothing is
        /// returned beyond what ThrowOnError does with the status.
        /// </summary>
        public void ResetAILowpassSwitchCapExtClkFreq(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAILowpassSwitchCapExtClkFreq(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAILowpassSwitchCapExtClkDiv/SetAILowpassSwitchCapExtClkDiv

        /// <summary>
        /// Reads AILowpassSwitchCapExtClkDiv as a uint, with 0 as the placeholder before the ref
        /// call.
        /// </summary>
        public void GetAILowpassSwitchCapExtClkDiv(string channel, out uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAILowpassSwitchCapExtClkDiv(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// The parameter is a uint, so callers of this setter cannot express a negative value. data
        /// is passed straight to the native call without conversion.
        /// </summary>
        public void SetAILowpassSwitchCapExtClkDiv(string channel, uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAILowpassSwitchCapExtClkDiv(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Reset for ExtClkDiv, which has the same two-argument native shape as every other reset
        /// in this class.
        /// </summary>
        public void ResetAILowpassSwitchCapExtClkDiv(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAILowpassSwitchCapExtClkDiv(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAILowpassSwitchCapOutClkDiv/SetAILowpassSwitchCapOutClkDiv

        /// <summary>
        /// Mirrors GetAILowpassSwitchCapExtClkDiv but calls the OutClkDiv native getter. Both have
        /// the same signature, so swapping the two native names would still compile while reading
        /// the other property.
        /// </summary>
        public void GetAILowpassSwitchCapOutClkDiv(string channel, out uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAILowpassSwitchCapOutClkDiv(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes the uint OutClkDiv value. The same signature-twin caution applies as with
        /// SetAILowpassSwitchCapExtClkDiv.
        /// </summary>
        public void SetAILowpassSwitchCapOutClkDiv(string channel, uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAILowpassSwitchCapOutClkDiv(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets OutClkDiv. Only the channel bytes and handle are sent.
        /// </summary>
        public void ResetAILowpassSwitchCapOutClkDiv(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAILowpassSwitchCapOutClkDiv(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIDigFltrEnable/SetAIDigFltrEnable

        /// <summary>
        /// The enable flag is exchanged as an Int32, not a bool, matching the Int32 the native
        /// getter writes through ref. Callers read the number themselves.
        /// </summary>
        public void GetAIDigFltrEnable(string channel, out Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIDigFltrEnable(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Any Int32 is forwarded as is. This method adds no mapping from bool, so the caller
        /// chooses the integer sent.
        /// </summary>
        public void SetAIDigFltrEnable(string channel, Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIDigFltrEnable(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIDigFltrEnable through its native reset call.
        /// </summary>
        public void ResetAIDigFltrEnable(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIDigFltrEnable(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIDigFltrType/SetAIDigFltrType

        /// <summary>
        /// new FilterType2() supplies the placeholder needed for the ref argument, the same way the
        /// other enum-typed getters here prepare their out value.
        /// </summary>
        public void GetAIDigFltrType(string channel, out FilterType2 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = new FilterType2();

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIDigFltrType(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes a FilterType2 for the channel. The value is passed by value to the native setter.
        /// </summary>
        public void SetAIDigFltrType(string channel, FilterType2 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIDigFltrType(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIDigFltrType. Like every reset, it converts the channel and checks the returned
        /// status.
        /// </summary>
        public void ResetAIDigFltrType(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIDigFltrType(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIDigFltrResponse/SetAIDigFltrResponse

        /// <summary>
        /// Reads AIDigFltrResponse as a FilterResponse. This type differs from the FilterResponse1
        /// used by GetAIFilterResponse, and each type must stay paired with its own native entry
        /// point.
        /// </summary>
        public void GetAIDigFltrResponse(string channel, out FilterResponse data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = new FilterResponse();

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIDigFltrResponse(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes a FilterResponse. Passing a FilterResponse1 here would not compile, because the
        /// two types are distinct.
        /// </summary>
        public void SetAIDigFltrResponse(string channel, FilterResponse data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIDigFltrResponse(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIDigFltrResponse for the channel string.
        /// </summary>
        public void ResetAIDigFltrResponse(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIDigFltrResponse(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIDigFltrOrder/SetAIDigFltrOrder

        /// <summary>
        /// Reads AIDigFltrOrder as a uint, starting from 0 so the ref argument is definitely
        /// assigned.
        /// </summary>
        public void GetAIDigFltrOrder(string channel, out uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIDigFltrOrder(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Forwards a uint order value to the native setter with no managed-side check.
        /// </summary>
        public void SetAIDigFltrOrder(string channel, uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIDigFltrOrder(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIDigFltrOrder.
        /// </summary>
        public void ResetAIDigFltrOrder(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIDigFltrOrder(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIDigFltrLowpassCutoffFreq/SetAIDigFltrLowpassCutoffFreq

        /// <summary>
        /// Reads AIDigFltrLowpassCutoffFreq as a double through the ref argument.
        /// </summary>
        public void GetAIDigFltrLowpassCutoffFreq(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIDigFltrLowpassCutoffFreq(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes a double cutoff value. Any double, including NaN or infinity, reaches the native
        /// call, because nothing here filters it.
        /// </summary>
        public void SetAIDigFltrLowpassCutoffFreq(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIDigFltrLowpassCutoffFreq(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIDigFltrLowpassCutoffFreq.
        /// </summary>
        public void ResetAIDigFltrLowpassCutoffFreq(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIDigFltrLowpassCutoffFreq(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIDigFltrHighpassCutoffFreq/SetAIDigFltrHighpassCutoffFreq

        /// <summary>
        /// Reads AIDigFltrHighpassCutoffFreq. It has the same shape as the lowpass getter but its
        /// own native entry point.
        /// </summary>
        public void GetAIDigFltrHighpassCutoffFreq(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIDigFltrHighpassCutoffFreq(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes the highpass cutoff double unchanged.
        /// </summary>
        public void SetAIDigFltrHighpassCutoffFreq(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIDigFltrHighpassCutoffFreq(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIDigFltrHighpassCutoffFreq.
        /// </summary>
        public void ResetAIDigFltrHighpassCutoffFreq(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIDigFltrHighpassCutoffFreq(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIDigFltrBandpassCenterFreq/SetAIDigFltrBandpassCenterFreq

        /// <summary>
        /// Reads AIDigFltrBandpassCenterFreq as a double.
        /// </summary>
        public void GetAIDigFltrBandpassCenterFreq(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIDigFltrBandpassCenterFreq(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes the bandpass center double. The width is a separate property with its own setter.
        /// </summary>
        public void SetAIDigFltrBandpassCenterFreq(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIDigFltrBandpassCenterFreq(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIDigFltrBandpassCenterFreq.
        /// </summary>
        public void ResetAIDigFltrBandpassCenterFreq(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIDigFltrBandpassCenterFreq(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIDigFltrBandpassWidth/SetAIDigFltrBandpassWidth

        /// <summary>
        /// Reads AIDigFltrBandpassWidth as a double.
        /// </summary>
        public void GetAIDigFltrBandpassWidth(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIDigFltrBandpassWidth(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes the bandpass width double.
        /// </summary>
        public void SetAIDigFltrBandpassWidth(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIDigFltrBandpassWidth(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIDigFltrBandpassWidth.
        /// </summary>
        public void ResetAIDigFltrBandpassWidth(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIDigFltrBandpassWidth(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIDigFltrNotchCenterFreq/SetAIDigFltrNotchCenterFreq

        /// <summary>
        /// Reads AIDigFltrNotchCenterFreq as a double.
        /// </summary>
        public void GetAIDigFltrNotchCenterFreq(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIDigFltrNotchCenterFreq(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes the notch center double.
        /// </summary>
        public void SetAIDigFltrNotchCenterFreq(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIDigFltrNotchCenterFreq(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIDigFltrNotchCenterFreq.
        /// </summary>
        public void ResetAIDigFltrNotchCenterFreq(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIDigFltrNotchCenterFreq(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIDigFltrNotchWidth/SetAIDigFltrNotchWidth

        /// <summary>
        /// Reads AIDigFltrNotchWidth as a double.
        /// </summary>
        public void GetAIDigFltrNotchWidth(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIDigFltrNotchWidth(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes the notch width double.
        /// </summary>
        public void SetAIDigFltrNotchWidth(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIDigFltrNotchWidth(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIDigFltrNotchWidth.
        /// </summary>
        public void ResetAIDigFltrNotchWidth(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIDigFltrNotchWidth(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIDigFltrCoeff/SetAIDigFltrCoeff

        /// <summary>
        /// Reads a variable-length double array. The native getter is first called with an empty
        /// array and size 0, and a positive status is taken as the element count. The array is then
        /// reallocated at that size and the call repeated. For example, if the first pass returns
        /// 5, sizeNeeded becomes 5, the second pass sends a double[5] with size 5, and a status of
        /// 0 ends the loop.
        /// </summary>
        public void GetAIDigFltrCoeff(string channel, out double[] data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            // sizeNeeded starts at 0, so the first pass is always the size query with an empty
            // buffer.
            UInt32 sizeNeeded = 0;
            // error is declared outside the loop so its last value survives the break and reaches
            // ThrowOnError.
            Int32 error;
            do
            {
                // Each pass allocates a new array of the current sizeNeeded. After a restart, this
                // sends a zero-length array again.
                data = new double[sizeNeeded];

                // The buffer and its length are passed together. The (UInt32) cast changes
                // nothing, because sizeNeeded is already UInt32.
                error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIDigFltrCoeff(this.handle, channelArray, data, (UInt32)sizeNeeded);
                // On -200234, the loop throws away the current size and starts again from the size
                // query. Each time this status comes back, another pair of passes follows.
                if (error == -200234)
                {
                    sizeNeeded = 0;
                    continue;
                }
                else if (error > 0 && sizeNeeded == 0)
                {
                    // The cast to UInt32 happens only after error > 0 is checked, so a negative
                    // status never turns into a huge length. The sizeNeeded == 0 test means a
                    // positive status on the sized pass does not resize again but falls to the
                    // break.
                    sizeNeeded = (UInt32)error;
                    continue;
                }
                else
                {
                    // Any other status leaves the loop. This covers 0, any negative code besides
                    // -200234, and a positive value on the sized pass. If the very first pass
                    // returns 0, data stays a zero-length array rather than null.
                    break;
                }
            }
            while (true);
            // The final status from the last pass, not from the size query, is what ThrowOnError
            // sees.
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes the coefficient array in a single call, with no size query.
        /// </summary>
        public void SetAIDigFltrCoeff(string channel, double[] data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            // The length is read from data, so data must not be null. An empty array sends a count
            // of 0, and the count is cast to UInt32 to match the native parameter.
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIDigFltrCoeff(this.handle, channelArray, data, (UInt32)data.Length);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIDigFltrCoeff. No array is involved.
        /// </summary>
        public void ResetAIDigFltrCoeff(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIDigFltrCoeff(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIFilterEnable/SetAIFilterEnable

        /// <summary>
        /// Reads AIFilterEnable as an Int32. It is a separate property from AIDigFltrEnable, with
        /// its own native call.
        /// </summary>
        public void GetAIFilterEnable(string channel, out Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIFilterEnable(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Forwards the Int32 flag unchanged.
        /// </summary>
        public void SetAIFilterEnable(string channel, Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIFilterEnable(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIFilterEnable.
        /// </summary>
        public void ResetAIFilterEnable(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIFilterEnable(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIFilterFreq/SetAIFilterFreq

        /// <summary>
        /// Reads AIFilterFreq as a double.
        /// </summary>
        public void GetAIFilterFreq(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIFilterFreq(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes AIFilterFreq unchanged.
        /// </summary>
        public void SetAIFilterFreq(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIFilterFreq(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIFilterFreq.
        /// </summary>
        public void ResetAIFilterFreq(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIFilterFreq(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIFilterResponse/SetAIFilterResponse

        /// <summary>
        /// Uses FilterResponse1, preassigned with its parameterless constructor before the ref
        /// call. Mixing it up with FilterResponse from the digital-filter methods would break the
        /// pairing with the native signature.
        /// </summary>
        public void GetAIFilterResponse(string channel, out FilterResponse1 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = new FilterResponse1();

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIFilterResponse(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes a FilterResponse1 by value.
        /// </summary>
        public void SetAIFilterResponse(string channel, FilterResponse1 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIFilterResponse(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIFilterResponse.
        /// </summary>
        public void ResetAIFilterResponse(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIFilterResponse(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIFilterOrder/SetAIFilterOrder

        /// <summary>
        /// Reads AIFilterOrder as a uint. It sits apart from AIDigFltrOrder, which has its own
        /// native getter.
        /// </summary>
        public void GetAIFilterOrder(string channel, out uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIFilterOrder(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes the uint filter order.
        /// </summary>
        public void SetAIFilterOrder(string channel, uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIFilterOrder(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIFilterOrder.
        /// </summary>
        public void ResetAIFilterOrder(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIFilterOrder(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIFilterDelay

        /// <summary>
        /// Reads AIFilterDelay as a double, with the usual zero placeholder and status check. Its
        /// unit is governed by AIFilterDelayUnits, whose accessors follow.
        /// </summary>
        public void GetAIFilterDelay(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIFilterDelay(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIFilterDelayUnits/SetAIFilterDelayUnits

        /// <summary>
        /// Reads AIFilterDelayUnits as a DigitalWidthUnits4, preassigned so it can be passed by
        /// ref.
        /// </summary>
        public void GetAIFilterDelayUnits(string channel, out DigitalWidthUnits4 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = new DigitalWidthUnits4();

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIFilterDelayUnits(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes the DigitalWidthUnits4 value.
        /// </summary>
        public void SetAIFilterDelayUnits(string channel, DigitalWidthUnits4 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIFilterDelayUnits(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIFilterDelayUnits.
        /// </summary>
        public void ResetAIFilterDelayUnits(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIFilterDelayUnits(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIRemoveFilterDelay/SetAIRemoveFilterDelay

        /// <summary>
        /// Reads AIRemoveFilterDelay as an Int32 flag through the ref argument.
        /// </summary>
        public void GetAIRemoveFilterDelay(string channel, out Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIRemoveFilterDelay(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Forwards the Int32 flag for AIRemoveFilterDelay.
        /// </summary>
        public void SetAIRemoveFilterDelay(string channel, Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIRemoveFilterDelay(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIRemoveFilterDelay.
        /// </summary>
        public void ResetAIRemoveFilterDelay(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIRemoveFilterDelay(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIFilterDelayAdjustment/SetAIFilterDelayAdjustment

        /// <summary>
        /// Reads AIFilterDelayAdjustment as a double.
        /// </summary>
        public void GetAIFilterDelayAdjustment(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIFilterDelayAdjustment(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes the adjustment double unchanged.
        /// </summary>
        public void SetAIFilterDelayAdjustment(string channel, double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIFilterDelayAdjustment(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIFilterDelayAdjustment.
        /// </summary>
        public void ResetAIFilterDelayAdjustment(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIFilterDelayAdjustment(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIAveragingWinSize/SetAIAveragingWinSize

        /// <summary>
        /// Reads AIAveragingWinSize as a uint.
        /// </summary>
        public void GetAIAveragingWinSize(string channel, out uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIAveragingWinSize(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes the uint window size. A value of 0 is passed on as is.
        /// </summary>
        public void SetAIAveragingWinSize(string channel, uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIAveragingWinSize(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIAveragingWinSize.
        /// </summary>
        public void ResetAIAveragingWinSize(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIAveragingWinSize(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIResolutionUnits

        /// <summary>
        /// Reads AIResolutionUnits as a ResolutionType1, preassigning the out value before the ref
        /// call.
        /// </summary>
        public void GetAIResolutionUnits(string channel, out ResolutionType1 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = new ResolutionType1();

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIResolutionUnits(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIResolution

        /// <summary>
        /// Reads AIResolution as a double. Its units come from AIResolutionUnits, which is read by
        /// the method above.
        /// </summary>
        public void GetAIResolution(string channel, out double data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIResolution(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIRawSampSize

        /// <summary>
        /// Reads AIRawSampSize as a uint, starting from 0.
        /// </summary>
        public void GetAIRawSampSize(string channel, out uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIRawSampSize(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIRawSampJustification

        /// <summary>
        /// Reads AIRawSampJustification as a DataJustification1, created with its parameterless
        /// constructor so it can go by ref.
        /// </summary>
        public void GetAIRawSampJustification(string channel, out DataJustification1 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = new DataJustification1();

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIRawSampJustification(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIADCTimingMode/SetAIADCTimingMode

        /// <summary>
        /// Reads AIADCTimingMode as an ADCTimingMode value.
        /// </summary>
        public void GetAIADCTimingMode(string channel, out ADCTimingMode data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = new ADCTimingMode();

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIADCTimingMode(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes an ADCTimingMode by value.
        /// </summary>
        public void SetAIADCTimingMode(string channel, ADCTimingMode data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIADCTimingMode(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIADCTimingMode.
        /// </summary>
        public void ResetAIADCTimingMode(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIADCTimingMode(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIADCCustomTimingMode/SetAIADCCustomTimingMode

        /// <summary>
        /// AIADCCustomTimingMode is a plain uint, while GetAIADCTimingMode uses the ADCTimingMode
        /// type, so the two cannot share a variable.
        /// </summary>
        public void GetAIADCCustomTimingMode(string channel, out uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIADCCustomTimingMode(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes the uint custom timing value.
        /// </summary>
        public void SetAIADCCustomTimingMode(string channel, uint data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIADCCustomTimingMode(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIADCCustomTimingMode.
        /// </summary>
        public void ResetAIADCCustomTimingMode(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIADCCustomTimingMode(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIDitherEnable/SetAIDitherEnable

        /// <summary>
        /// Reads AIDitherEnable as an Int32.
        /// </summary>
        public void GetAIDitherEnable(string channel, out Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIDitherEnable(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Forwards the Int32 dither flag.
        /// </summary>
        public void SetAIDitherEnable(string channel, Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIDitherEnable(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIDitherEnable.
        /// </summary>
        public void ResetAIDitherEnable(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIDitherEnable(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIChanCalHasValidCalInfo

        /// <summary>
        /// Reads AIChanCalHasValidCalInfo as an Int32, following the same zero-then-ref pattern.
        /// </summary>
        public void GetAIChanCalHasValidCalInfo(string channel, out Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIChanCalHasValidCalInfo(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIChanCalEnableCal/SetAIChanCalEnableCal

        /// <summary>
        /// Reads AIChanCalEnableCal as an Int32.
        /// </summary>
        public void GetAIChanCalEnableCal(string channel, out Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIChanCalEnableCal(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes the Int32 AIChanCalEnableCal value.
        /// </summary>
        public void SetAIChanCalEnableCal(string channel, Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIChanCalEnableCal(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIChanCalEnableCal.
        /// </summary>
        public void ResetAIChanCalEnableCal(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIChanCalEnableCal(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIChanCalApplyCalIfExp/SetAIChanCalApplyCalIfExp

        /// <summary>
        /// Reads AIChanCalApplyCalIfExp as an Int32.
        /// </summary>
        public void GetAIChanCalApplyCalIfExp(string channel, out Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = 0;

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIChanCalApplyCalIfExp(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes the Int32 AIChanCalApplyCalIfExp value.
        /// </summary>
        public void SetAIChanCalApplyCalIfExp(string channel, Int32 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIChanCalApplyCalIfExp(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIChanCalApplyCalIfExp.
        /// </summary>
        public void ResetAIChanCalApplyCalIfExp(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIChanCalApplyCalIfExp(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIChanCalScaleType/SetAIChanCalScaleType

        /// <summary>
        /// Reads AIChanCalScaleType as a ScaleType3.
        /// </summary>
        public void GetAIChanCalScaleType(string channel, out ScaleType3 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            data = new ScaleType3();

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIChanCalScaleType(this.handle, channelArray, ref data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes a ScaleType3 by value.
        /// </summary>
        public void SetAIChanCalScaleType(string channel, ScaleType3 data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIChanCalScaleType(this.handle, channelArray, data);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIChanCalScaleType.
        /// </summary>
        public void ResetAIChanCalScaleType(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIChanCalScaleType(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIChanCalTablePreScaledVals/SetAIChanCalTablePreScaledVals

        /// <summary>
        /// Same two-pass array read as GetAIDigFltrCoeff, aimed at the AIChanCalTablePreScaledVals
        /// native getter. The returned array is a fresh allocation on each call, so callers may
        /// keep or modify it.
        /// </summary>
        public void GetAIChanCalTablePreScaledVals(string channel, out double[] data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            UInt32 sizeNeeded = 0;
            Int32 error;
            do
            {
                data = new double[sizeNeeded];

                error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIChanCalTablePreScaledVals(this.handle, channelArray, data, (UInt32)sizeNeeded);
                // Only -200234 triggers a restart here. The string getters below also restart on
                // 200026.
                if (error == -200234)
                {
                    sizeNeeded = 0;
                    continue;
                }
                else if (error > 0 && sizeNeeded == 0)
                {
                    sizeNeeded = (UInt32)error;
                    continue;
                }
                else
                {
                    break;
                }
            }
            while (true);
            // The status of the sized pass decides the outcome; data already points at the array
            // from that pass.
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Sends the pre-scaled table with its length. data must not be null, because data.Length
        /// is read.
        /// </summary>
        public void SetAIChanCalTablePreScaledVals(string channel, double[] data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIChanCalTablePreScaledVals(this.handle, channelArray, data, (UInt32)data.Length);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIChanCalTablePreScaledVals.
        /// </summary>
        public void ResetAIChanCalTablePreScaledVals(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIChanCalTablePreScaledVals(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIChanCalTableScaledVals/SetAIChanCalTableScaledVals

        /// <summary>
        /// Two-pass read of AIChanCalTableScaledVals. Suppose the first pass returns 3: a double[3]
        /// is then sent with size 3, and the loop exits on the next status unless that status is
        /// -200234.
        /// </summary>
        public void GetAIChanCalTableScaledVals(string channel, out double[] data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            UInt32 sizeNeeded = 0;
            Int32 error;
            do
            {
                data = new double[sizeNeeded];

                error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIChanCalTableScaledVals(this.handle, channelArray, data, (UInt32)sizeNeeded);
                if (error == -200234)
                {
                    sizeNeeded = 0;
                    continue;
                }
                else if (error > 0 && sizeNeeded == 0)
                {
                    sizeNeeded = (UInt32)error;
                    continue;
                }
                else
                {
                    break;
                }
            }
            while (true);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes the scaled table. Sending an array read by GetAIChanCalTableScaledVals passes
        /// back the same count it returned.
        /// </summary>
        public void SetAIChanCalTableScaledVals(string channel, double[] data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIChanCalTableScaledVals(this.handle, channelArray, data, (UInt32)data.Length);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIChanCalTableScaledVals.
        /// </summary>
        public void ResetAIChanCalTableScaledVals(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIChanCalTableScaledVals(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIChanCalPolyForwardCoeff/SetAIChanCalPolyForwardCoeff

        /// <summary>
        /// Two-pass read of AIChanCalPolyForwardCoeff, with the same restart and sizing rules as
        /// the other array getters.
        /// </summary>
        public void GetAIChanCalPolyForwardCoeff(string channel, out double[] data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            UInt32 sizeNeeded = 0;
            Int32 error;
            do
            {
                data = new double[sizeNeeded];

                error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIChanCalPolyForwardCoeff(this.handle, channelArray, data, (UInt32)sizeNeeded);
                if (error == -200234)
                {
                    sizeNeeded = 0;
                    continue;
                }
                else if (error > 0 && sizeNeeded == 0)
                {
                    sizeNeeded = (UInt32)error;
                    continue;
                }
                else
                {
                    break;
                }
            }
            while (true);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes the forward coefficients with their count cast to UInt32.
        /// </summary>
        public void SetAIChanCalPolyForwardCoeff(string channel, double[] data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIChanCalPolyForwardCoeff(this.handle, channelArray, data, (UInt32)data.Length);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIChanCalPolyForwardCoeff.
        /// </summary>
        public void ResetAIChanCalPolyForwardCoeff(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIChanCalPolyForwardCoeff(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIChanCalPolyReverseCoeff/SetAIChanCalPolyReverseCoeff

        /// <summary>
        /// Two-pass read of AIChanCalPolyReverseCoeff. It is a separate native call from the
        /// forward coefficients, so each must be set on its own.
        /// </summary>
        public void GetAIChanCalPolyReverseCoeff(string channel, out double[] data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            UInt32 sizeNeeded = 0;
            Int32 error;
            do
            {
                data = new double[sizeNeeded];

                error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIChanCalPolyReverseCoeff(this.handle, channelArray, data, (UInt32)sizeNeeded);
                if (error == -200234)
                {
                    sizeNeeded = 0;
                    continue;
                }
                else if (error > 0 && sizeNeeded == 0)
                {
                    sizeNeeded = (UInt32)error;
                    continue;
                }
                else
                {
                    break;
                }
            }
            while (true);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes the reverse coefficients with their count.
        /// </summary>
        public void SetAIChanCalPolyReverseCoeff(string channel, double[] data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIChanCalPolyReverseCoeff(this.handle, channelArray, data, (UInt32)data.Length);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIChanCalPolyReverseCoeff.
        /// </summary>
        public void ResetAIChanCalPolyReverseCoeff(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIChanCalPolyReverseCoeff(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIChanCalOperatorName/SetAIChanCalOperatorName

        /// <summary>
        /// Reads a string with the same two-pass sizing, but through a Utf8.Builder whose Bytes
        /// array is the native buffer. The result is produced by the builder's ToString once the
        /// loop ends.
        /// </summary>
        public void GetAIChanCalOperatorName(string channel, out string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            // sizeNeeded is an Int32 here, not a UInt32 as in the array getters, so the Int32
            // status can be stored without a cast and fed to the Utf8.Builder constructor. It is
            // cast to UInt32 only at the native call.
            Int32 sizeNeeded = 0;
            Utf8.Builder utf8Data;
            Int32 error;
            do
            {
                // A new builder is made on every pass. After a restart, it is rebuilt with size 0
                // for the query.
                utf8Data = new Utf8.Builder(sizeNeeded);

                error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIChanCalOperatorName(this.handle, channelArray, utf8Data.Bytes, (UInt32)sizeNeeded);
                // Two statuses restart the size query here: -200234 as in the array getters, and
                // also 200026.
                if (error == -200234
                    || error == 200026)
                {
                    sizeNeeded = 0;
                    continue;
                }
                else if (error > 0 && sizeNeeded == 0)
                {
                    // The positive status is taken as the buffer size, so the next pass builds a
                    // Utf8.Builder of that many bytes.
                    sizeNeeded = error;
                    continue;
                }
                else
                {
                    break;
                }
            }
            while (true);
            // The string is taken from the last builder before the status check, so the conversion
            // runs whatever status ThrowOnError then receives.
            data = utf8Data.ToString();
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes a string property. Both the channel and the value are converted to byte arrays.
        /// </summary>
        public void SetAIChanCalOperatorName(string channel, string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            // Unlike the array setters, no length goes with dataArray; the native setter receives
            // only the converted bytes.
            byte[] dataArray = Utf8.ConvertString(data);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIChanCalOperatorName(this.handle, channelArray, dataArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIChanCalOperatorName.
        /// </summary>
        public void ResetAIChanCalOperatorName(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIChanCalOperatorName(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIChanCalDesc/SetAIChanCalDesc

        /// <summary>
        /// Same string read as GetAIChanCalOperatorName, including the two restart statuses, but
        /// for AIChanCalDesc.
        /// </summary>
        public void GetAIChanCalDesc(string channel, out string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            Int32 sizeNeeded = 0;
            Utf8.Builder utf8Data;
            Int32 error;
            do
            {
                utf8Data = new Utf8.Builder(sizeNeeded);

                error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIChanCalDesc(this.handle, channelArray, utf8Data.Bytes, (UInt32)sizeNeeded);
                if (error == -200234
                    || error == 200026)
                {
                    sizeNeeded = 0;
                    continue;
                }
                else if (error > 0 && sizeNeeded == 0)
                {
                    sizeNeeded = error;
                    continue;
                }
                else
                {
                    break;
                }
            }
            while (true);
            // As in the operator-name getter, the string is built before ThrowOnError sees the
            // final status.
            data = utf8Data.ToString();
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes AIChanCalDesc as converted bytes, with no separate length.
        /// </summary>
        public void SetAIChanCalDesc(string channel, string data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            byte[] dataArray = Utf8.ConvertString(data);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIChanCalDesc(this.handle, channelArray, dataArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIChanCalDesc.
        /// </summary>
        public void ResetAIChanCalDesc(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIChanCalDesc(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIChanCalVerifRefVals/SetAIChanCalVerifRefVals

        /// <summary>
        /// Two-pass array read of AIChanCalVerifRefVals. A first pass returning 0 leaves data as an
        /// empty array.
        /// </summary>
        public void GetAIChanCalVerifRefVals(string channel, out double[] data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            UInt32 sizeNeeded = 0;
            Int32 error;
            do
            {
                data = new double[sizeNeeded];

                error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIChanCalVerifRefVals(this.handle, channelArray, data, (UInt32)sizeNeeded);
                if (error == -200234)
                {
                    sizeNeeded = 0;
                    continue;
                }
                else if (error > 0 && sizeNeeded == 0)
                {
                    sizeNeeded = (UInt32)error;
                    continue;
                }
                else
                {
                    break;
                }
            }
            while (true);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Writes the reference values with their count. data must be non-null.
        /// </summary>
        public void SetAIChanCalVerifRefVals(string channel, double[] data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxSetAIChanCalVerifRefVals(this.handle, channelArray, data, (UInt32)data.Length);
            DaqException.ThrowOnError(error, this.logger);
        }

        /// <summary>
        /// Resets AIChanCalVerifRefVals.
        /// </summary>
        public void ResetAIChanCalVerifRefVals(string channel)
        {
            byte[] channelArray = Utf8.ConvertString(channel);
            int error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxResetAIChanCalVerifRefVals(this.handle, channelArray);
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion

        #region GetAIChanCalVerifAcqVals

        /// <summary>
        /// Two-pass array read of AIChanCalVerifAcqVals, with the same restart on -200234 and the
        /// same sizing from a positive status.
        /// </summary>
        public void GetAIChanCalVerifAcqVals(string channel, out double[] data)
        {
            byte[] channelArray = Utf8.ConvertString(channel);

            UInt32 sizeNeeded = 0;
            Int32 error;
            do
            {
                data = new double[sizeNeeded];

                error = NationalInstruments.DAQmx.Api.Internal.Native.DAQmxGetAIChanCalVerifAcqVals(this.handle, channelArray, data, (UInt32)sizeNeeded);
                if (error == -200234)
                {
                    sizeNeeded = 0;
                    continue;
                }
                else if (error > 0 && sizeNeeded == 0)
                {
                    sizeNeeded = (UInt32)error;
                    continue;
                }
                else
                {
                    break;
                }
            }
            while (true);
            // The sized pass's status is checked last, as in every getter in this file.
            DaqException.ThrowOnError(error, this.logger);
        }

        #endregion
    }
}
