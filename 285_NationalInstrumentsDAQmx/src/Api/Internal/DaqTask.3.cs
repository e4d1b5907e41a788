using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    ///     A handle to a task created in NI-DAQmx.
    /// </summary>
    internal sealed partial class DaqTask : IDisposable, IDaqTask
    {
        #region IDaqTask Members

        /// <summary>
        ///     Sets weighting coefficients, gain/inverted gain pairs, for a self-calibration calibration verification.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Gain/Inverted Gain pairs of the resulting calibration verifications. </param>
        public void SetAIChanCalVerifAcqVals(string channel, Double[] data)
        {
            // The channel name is converted again on every call; no converted bytes are kept
            // between calls.
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The count is the number of doubles, not the number of pairs. Three
            // gain/inverted-gain pairs are six elements and a count of 6. A null array throws
            // NullReferenceException at data.Length before the driver is called.
            DaqException.ThrowOnError(Native.DAQmxSetAIChanCalVerifAcqVals(handle, channelBytes, data, (uint) data.Length), logger);
        }

        /// <summary>
        ///     Resets weighting coefficients, gain/inverted gain pairs, for a self-calibration calibration verification.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAIChanCalVerifAcqVals(string channel)
        {
            // No array is passed on reset, so nothing here depends on how many pairs the matching
            // setter was given.
            byte[] channelBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetAIChanCalVerifAcqVals(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the upper limit of the input range of the device. Some devices support different input ranges for different channels. For more information, see the device documentation.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Upper limit of the input range of the device. Some devices support different input ranges for different channels. For more information, see the device documentation. </param>
        public void GetAIRngHigh(string channel, out Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            // C# requires a ref argument to be definitely assigned, and an out parameter starts
            // unassigned. So data is set to 0.0 before being handed to the driver by ref. The same
            // pattern is used by every getter below.
            data = 0.0;

            // The driver writes the upper limit into data. A failing status is raised and logged
            // by ThrowOnError, so the caller never sees the placeholder value on that path.
            DaqException.ThrowOnError(Native.DAQmxGetAIRngHigh(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the upper limit of the input range of the device. Some devices support different input ranges for different channels. For more information, see the device documentation.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Upper limit of the input range of the device. Some devices support different input ranges for different channels. For more information, see the device documentation. </param>
        public void SetAIRngHigh(string channel, Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Only the upper limit changes. A full range such as -10 to 10 takes two calls, one to
            // SetAIRngLow and one to this method.
            DaqException.ThrowOnError(Native.DAQmxSetAIRngHigh(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the upper limit of the input range of the device. Some devices support different input ranges for different channels. For more information, see the device documentation.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAIRngHigh(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Only the upper limit is restored to its default. The lower limit keeps whatever
            // value it already has.
            DaqException.ThrowOnError(Native.DAQmxResetAIRngHigh(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the lower limit of the input range of the device. Some devices support different input ranges for different channels. For more information, see the device documentation.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Lower limit of the input range of the device. Some devices support different input ranges for different channels. For more information, see the device documentation. </param>
        public void GetAIRngLow(string channel, out Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;

            // The range span follows from the two getters. For example, a low of -5 and a high of
            // 5 give a span of 10.
            DaqException.ThrowOnError(Native.DAQmxGetAIRngLow(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the lower limit of the input range of the device. Some devices support different input ranges for different channels. For more information, see the device documentation.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Lower limit of the input range of the device. Some devices support different input ranges for different channels. For more information, see the device documentation. </param>
        public void SetAIRngLow(string channel, Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The lower limit is set independently of the upper limit. Each call sends one value,
            // and any check of low against high is left to the driver.
            DaqException.ThrowOnError(Native.DAQmxSetAIRngLow(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the lower limit of the input range of the device. Some devices support different input ranges for different channels. For more information, see the device documentation.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAIRngLow(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Only the lower limit is restored to its default; the upper limit is untouched.
            DaqException.ThrowOnError(Native.DAQmxResetAIRngLow(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the device offset value.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Device offset value. </param>
        public void GetAIDCOffset(string channel, out Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;

            // The offset is read per channel, so channels in the same task can report different
            // values.
            DaqException.ThrowOnError(Native.DAQmxGetAIDCOffset(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the device offset value.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Device offset value. </param>
        public void SetAIDCOffset(string channel, Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The value is forwarded unchanged, with no range check in this method.
            DaqException.ThrowOnError(Native.DAQmxSetAIDCOffset(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the device offset value.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAIDCOffset(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the driver default offset for this channel only.
            DaqException.ThrowOnError(Native.DAQmxResetAIDCOffset(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the applied amplifier gain.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Applied amplifier gain. </param>
        public void GetAIGain(string channel, out Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;

            // Gain is read as a double per channel.
            DaqException.ThrowOnError(Native.DAQmxGetAIGain(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the applied amplifier gain.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Applied amplifier gain. </param>
        public void SetAIGain(string channel, Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The gain is forwarded as given; any limit on valid gains is enforced by the driver,
            // not here.
            DaqException.ThrowOnError(Native.DAQmxSetAIGain(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the applied amplifier gain.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAIGain(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the driver default gain for this channel only.
            DaqException.ThrowOnError(Native.DAQmxResetAIGain(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets whether the device includes a Sample and Hold stage for each input. Input validity signals are standard on many devices with sample and hold functionality.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Whether the device includes a Sample and Hold stage for each input. Input validity signals are standard on many devices with sample and hold functionality. </param>
        public void GetAISampAndHoldEnable(string channel, out Int32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            // The driver's boolean is a 32-bit integer, so the flag is passed as Int32 and starts
            // at 0 for definite assignment. The same form is used by every enable flag below.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetAISampAndHoldEnable(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets whether the device includes a Sample and Hold stage for each input. Input validity signals are standard on many devices with sample and hold functionality.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Whether the device includes a Sample and Hold stage for each input. Input validity signals are standard on many devices with sample and hold functionality. </param>
        public void SetAISampAndHoldEnable(string channel, Int32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Any Int32 is forwarded unchanged. This method does no check of its own, so values
            // other than 0 and 1 reach the driver as given.
            DaqException.ThrowOnError(Native.DAQmxSetAISampAndHoldEnable(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets whether the device includes a Sample and Hold stage for each input. Input validity signals are standard on many devices with sample and hold functionality.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAISampAndHoldEnable(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Resetting hands the sample-and-hold setting back to the driver default, whatever the
            // last set value was.
            DaqException.ThrowOnError(Native.DAQmxResetAISampAndHoldEnable(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the a-zero mode for a specified channel.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Mode for maintaining high input impedance when no measurement is active, routing out the floor reference, or periodically auto-zeroing to maintain high accuracy. For more information, see the device documentation. </param>
        public void GetAIAutoZeroMode(string channel, out AutoZeroType1 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            // The cast of 0 exists only to satisfy definite assignment for the ref argument. Zero
            // need not be a defined member of AutoZeroType1.
            data = (AutoZeroType1) 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIAutoZeroMode(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the a-zero mode for a specified channel.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Mode for maintaining high input impedance when no measurement is active, routing out the floor reference, or periodically auto-zeroing to maintain high accuracy. For more information, see the device documentation. </param>
        public void SetAIAutoZeroMode(string channel, AutoZeroType1 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The enum value is passed to the native call with no conversion or validation here.
            DaqException.ThrowOnError(Native.DAQmxSetAIAutoZeroMode(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the a-zero mode for a specified channel.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAIAutoZeroMode(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the driver default auto-zero mode for this channel.
            DaqException.ThrowOnError(Native.DAQmxResetAIAutoZeroMode(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets whether the device alternates the sensing of the positive and negative inputs of a differential measurement. On some devices, you can use this property to remove any DC measurement error.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Whether the device alternates the sensing of the positive and negative inputs of a differential measurement. On some devices, you can use this property to remove any DC measurement error. </param>
        public void GetAIChopEnable(string channel, out Int32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0;

            // Chop enable is a 32-bit flag, read the same way as the other enable properties.
            DaqException.ThrowOnError(Native.DAQmxGetAIChopEnable(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets whether the device alternates the sensing of the positive and negative inputs of a differential measurement. On some devices, you can use this property to remove any DC measurement error.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Whether the device alternates the sensing of the positive and negative inputs of a differential measurement. On some devices, you can use this property to remove any DC measurement error. </param>
        public void SetAIChopEnable(string channel, Int32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The flag is forwarded unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetAIChopEnable(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets whether the device alternates the sensing of the positive and negative inputs of a differential measurement. On some devices, you can use this property to remove any DC measurement error.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAIChopEnable(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the driver default for chopping on this channel.
            DaqException.ThrowOnError(Native.DAQmxResetAIChopEnable(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the maximum rate at which data can be read from the device buffer.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Maximum rate at which data can be read from the device buffer. </param>
        public void GetAIDataXferMaxRate(string channel, out Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;

            // The maximum transfer rate is returned as a double.
            DaqException.ThrowOnError(Native.DAQmxGetAIDataXferMaxRate(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the maximum rate at which data can be read from the device buffer.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Maximum rate at which data can be read from the device buffer. </param>
        public void SetAIDataXferMaxRate(string channel, Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The rate is forwarded without any check against the device buffer.
            DaqException.ThrowOnError(Native.DAQmxSetAIDataXferMaxRate(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the maximum rate at which data can be read from the device buffer.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAIDataXferMaxRate(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default maximum rate.
            DaqException.ThrowOnError(Native.DAQmxResetAIDataXferMaxRate(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the method the device uses to transfer data from the device buffer.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Data transfer mechanism the device uses to transfer data from the device buffer. </param>
        public void GetAIDataXferMech(string channel, out DataTransferMechanism data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            // As with the other enum getters, 0 is only a placeholder that lets the value be
            // passed by ref.
            data = (DataTransferMechanism) 0;

            DaqException.ThrowOnError(Native.DAQmxGetAIDataXferMech(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the method the device uses to transfer data from the device buffer.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Data transfer mechanism the device uses to transfer data from the device buffer. </param>
        public void SetAIDataXferMech(string channel, DataTransferMechanism data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The transfer mechanism is passed as the enum value given.
            DaqException.ThrowOnError(Native.DAQmxSetAIDataXferMech(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the method the device uses to transfer data from the device buffer.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAIDataXferMech(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the driver default transfer mechanism.
            DaqException.ThrowOnError(Native.DAQmxResetAIDataXferMech(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the condition that causes the device to accept data from the buffer. Some devices accept data from the buffer when a number of bytes have been filled. Some devices accept data from the buffer after a number of samples have been acquired.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Condition that triggers the device to accept data from the buffer. Some devices accept data from the buffer when a number of bytes have been filled. Some devices accept data from the buffer after a number of samples have been acquired. </param>
        public void GetAIDataXferReqCond(string channel, out InputDataTransferCondition data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = (InputDataTransferCondition) 0;

            // The request condition decides when a transfer is requested. The custom threshold
            // below applies only when the custom condition is the selected one.
            DaqException.ThrowOnError(Native.DAQmxGetAIDataXferReqCond(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the condition that causes the device to accept data from the buffer. Some devices accept data from the buffer when a number of bytes have been filled. Some devices accept data from the buffer after a number of samples have been acquired.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Condition that triggers the device to accept data from the buffer. Some devices accept data from the buffer when a number of bytes have been filled. Some devices accept data from the buffer after a number of samples have been acquired. </param>
        public void SetAIDataXferReqCond(string channel, InputDataTransferCondition data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The condition is forwarded unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetAIDataXferReqCond(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the condition that causes the device to accept data from the buffer. Some devices accept data from the buffer when a number of bytes have been filled. Some devices accept data from the buffer after a number of samples have been acquired.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAIDataXferReqCond(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default request condition.
            DaqException.ThrowOnError(Native.DAQmxResetAIDataXferReqCond(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the condition that causes the device to request a data transfer from the buffer. Some devices request a data transfer from the buffer when a number of bytes have been filled. Some devices request a data transfer from the buffer after a number of samples have been acquired.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Condition that triggers a request for a data transfer from the buffer for a custom data transfer request condition. Some devices request a data transfer from the buffer when a number of bytes have been filled. Some devices request a data transfer from the buffer after a number of samples have been acquired. </param>
        public void GetAIDataXferCustomThreshold(string channel, out UInt32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            // The threshold is an unsigned 32-bit value and starts at 0 for definite assignment.
            data = 0;

            // The value is meaningful only when the request condition is the custom one chosen
            // through SetAIDataXferReqCond.
            DaqException.ThrowOnError(Native.DAQmxGetAIDataXferCustomThreshold(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the condition that causes the device to request a data transfer from the buffer. Some devices request a data transfer from the buffer when a number of bytes have been filled. Some devices request a data transfer from the buffer after a number of samples have been acquired.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Condition that triggers a request for a data transfer from the buffer for a custom data transfer request condition. Some devices request a data transfer from the buffer when a number of bytes have been filled. Some devices request a data transfer from the buffer after a number of samples have been acquired. </param>
        public void SetAIDataXferCustomThreshold(string channel, UInt32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Being UInt32, the threshold cannot be negative, and its largest value is 4294967295.
            DaqException.ThrowOnError(Native.DAQmxSetAIDataXferCustomThreshold(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the condition that causes the device to request a data transfer from the buffer. Some devices request a data transfer from the buffer when a number of bytes have been filled. Some devices request a data transfer from the buffer after a number of samples have been acquired.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAIDataXferCustomThreshold(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default custom threshold.
            DaqException.ThrowOnError(Native.DAQmxResetAIDataXferCustomThreshold(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the requested USB transfer size. Specify the value in samples.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Requested USB transfer size in samples. </param>
        public void GetAIUsbXferReqSize(string channel, out UInt32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0;

            // The size is counted in samples, not bytes.
            DaqException.ThrowOnError(Native.DAQmxGetAIUsbXferReqSize(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the requested USB transfer size. Specify the value in samples.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Requested USB transfer size in samples. </param>
        public void SetAIUsbXferReqSize(string channel, UInt32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Size and count multiply to the amount queued. For example, 1024 samples per request
            // with a count of 4 means up to 4096 samples in flight.
            DaqException.ThrowOnError(Native.DAQmxSetAIUsbXferReqSize(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the requested USB transfer size. Specify the value in samples.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAIUsbXferReqSize(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default USB request size.
            DaqException.ThrowOnError(Native.DAQmxResetAIUsbXferReqSize(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the amount of USB requests to queue at a given time when streaming USB data. This value specifies the number of requests. Each request has an associated transfer size equal to the value of NIDAQmx_AI_Usb_Xfer_Req_Size.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Amount of USB requests to queue. </param>
        public void GetAIUsbXferReqCount(string channel, out UInt32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0;

            // This is the number of requests queued at once, each of the size set by
            // SetAIUsbXferReqSize.
            DaqException.ThrowOnError(Native.DAQmxGetAIUsbXferReqCount(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the amount of USB requests to queue at a given time when streaming USB data. This value specifies the number of requests. Each request has an associated transfer size equal to the value of NIDAQmx_AI_Usb_Xfer_Req_Size.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Amount of USB requests to queue. </param>
        public void SetAIUsbXferReqCount(string channel, UInt32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // A count of 0 is not rejected here; it is forwarded to the driver like any other
            // UInt32.
            DaqException.ThrowOnError(Native.DAQmxSetAIUsbXferReqCount(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the amount of USB requests to queue at a given time when streaming USB data. This value specifies the number of requests. Each request has an associated transfer size equal to the value of NIDAQmx_AI_Usb_Xfer_Req_Size.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAIUsbXferReqCount(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default USB request count.
            DaqException.ThrowOnError(Native.DAQmxResetAIUsbXferReqCount(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets whether the device uses memory mapping when acquiring data.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Whether the device uses memory mapping when acquiring data. </param>
        public void GetAIMemMapEnable(string channel, out Int32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0;

            // Memory mapping is a 32-bit flag read per channel.
            DaqException.ThrowOnError(Native.DAQmxGetAIMemMapEnable(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets whether the device uses memory mapping when acquiring data.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Whether the device uses memory mapping when acquiring data. </param>
        public void SetAIMemMapEnable(string channel, Int32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The flag is forwarded unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetAIMemMapEnable(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets whether the device uses memory mapping when acquiring data.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAIMemMapEnable(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default memory-mapping setting.
            DaqException.ThrowOnError(Native.DAQmxResetAIMemMapEnable(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the type of compression that the device supports to acquire raw data.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Type of compression the device supports to acquire raw data. </param>
        public void GetAIRawDataCompressionType(string channel, out RawDataCompressionType data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = (RawDataCompressionType) 0;

            // The compression type is returned as the enum value the driver reports.
            DaqException.ThrowOnError(Native.DAQmxGetAIRawDataCompressionType(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the type of compression that the device supports to acquire raw data.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Type of compression the device supports to acquire raw data. </param>
        public void SetAIRawDataCompressionType(string channel, RawDataCompressionType data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The compression type is forwarded unchanged. The sample size set below relates to
            // the lossy LSB removal type.
            DaqException.ThrowOnError(Native.DAQmxSetAIRawDataCompressionType(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the type of compression that the device supports to acquire raw data.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAIRawDataCompressionType(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default compression type.
            DaqException.ThrowOnError(Native.DAQmxResetAIRawDataCompressionType(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the number of most-significant bits of each raw sample the device uses when acquiring the smallest possible number of currently valid samples. The device must use the same number of bits on each sample when acquiring raw samples from all supported analog input channels.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Number of most-significant bits of each raw sample the device uses when acquiring the smallest possible number of currently valid samples. The device must use the same number of bits on each sample when acquiring raw samples from all supported analog input channels. </param>
        public void GetAILossyLSBRemovalCompressedSampSize(string channel, out UInt32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0;

            // This is the count of most-significant bits kept per raw sample. For example, a
            // 16-bit raw sample with a size of 12 loses its 4 least-significant bits.
            DaqException.ThrowOnError(Native.DAQmxGetAILossyLSBRemovalCompressedSampSize(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the number of most-significant bits of each raw sample the device uses when acquiring the smallest possible number of currently valid samples. The device must use the same number of bits on each sample when acquiring raw samples from all supported analog input channels.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Number of most-significant bits of each raw sample the device uses when acquiring the smallest possible number of currently valid samples. The device must use the same number of bits on each sample when acquiring raw samples from all supported analog input channels. </param>
        public void SetAILossyLSBRemovalCompressedSampSize(string channel, UInt32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The same bit count applies to samples from all supported AI channels, so a value set
            // through one channel is not specific to that channel.
            DaqException.ThrowOnError(Native.DAQmxSetAILossyLSBRemovalCompressedSampSize(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the number of most-significant bits of each raw sample the device uses when acquiring the smallest possible number of currently valid samples. The device must use the same number of bits on each sample when acquiring raw samples from all supported analog input channels.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAILossyLSBRemovalCompressedSampSize(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default compressed sample size.
            DaqException.ThrowOnError(Native.DAQmxResetAILossyLSBRemovalCompressedSampSize(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the coefficients the underlying device uses to scale binary data on AI channels.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Scaling coefficients for voltage samples. </param>
        public void GetAIDevScalingCoeff(string channel, out Double[] data)
        {
            // The query-then-fill loop starts with a size of zero. The first native call gets an
            // empty array and a count of 0, which acts as a size query, and a positive status from
            // that call is read as the number of coefficients to allocate.
            byte[] channelBytes = Utf8.ConvertString(channel);
            // The size always starts at zero and only ever holds zero or a positive status. That
            // keeps it non-negative, so the uint cast in the native call never wraps.
            int actualData = 0;
            int error;
            while(true)
            {
                // Each pass allocates exactly actualData elements and passes the same count to the
                // driver, so the buffer length and the declared size always agree. For example, if
                // the query returns 4, the next pass allocates Double[4], the driver fills it and
                // returns 0, and the loop ends.
                data = new Double[actualData];
                error = Native.DAQmxGetAIDevScalingCoeff(handle, channelBytes, data, (uint) actualData);
                // On status -200234 the size goes back to zero, so the next pass repeats the size
                // query instead of reporting that status. The loop cannot end while this status
                // keeps coming back.
                if(error == -200234)
                {
                    actualData = 0;
                }
                else if(error <= 0 || actualData != 0)
                {
                    break;
                }
                else
                {
                    // This is reached only when the size query returns a positive number, which
                    // becomes the array length for the next pass.
                    actualData = error;
                }
            }

            // The status is checked once, after the loop, so only the last pass decides whether an
            // error is raised. If the size query returns 0, data is left as an empty array, not
            // null, and the call is treated as successful.
            DaqException.ThrowOnError(error, logger);
        }

        /// <summary>
        ///     Gets whether to enable enhanced alias rejection.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Whether to enable enhanced alias rejection. </param>
        public void GetAIEnhancedAliasRejectionEnable(string channel, out Int32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0;

            // Alias rejection is a 32-bit flag read per channel.
            DaqException.ThrowOnError(Native.DAQmxGetAIEnhancedAliasRejectionEnable(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets whether to enable enhanced alias rejection.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Whether to enable enhanced alias rejection. </param>
        public void SetAIEnhancedAliasRejectionEnable(string channel, Int32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The flag is forwarded unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetAIEnhancedAliasRejectionEnable(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets whether to enable enhanced alias rejection.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAIEnhancedAliasRejectionEnable(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default alias-rejection setting.
            DaqException.ThrowOnError(Native.DAQmxResetAIEnhancedAliasRejectionEnable(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets whether to enable open thermocouple detection. Enable open thermocouple detection if one or more of your channels use thermocouples.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Whether to enable open thermocouple detection. Enable open thermocouple detection if one or more of your channels use thermocouples. </param>
        public void GetAIOpenChanDetectEnable(string channel, out Int32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0;

            // Open detection is a 32-bit flag; the setting is meaningful for thermocouple
            // channels.
            DaqException.ThrowOnError(Native.DAQmxGetAIOpenChanDetectEnable(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets whether to enable open thermocouple detection. Enable open thermocouple detection if one or more of your channels use thermocouples.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Whether to enable open thermocouple detection. Enable open thermocouple detection if one or more of your channels use thermocouples. </param>
        public void SetAIOpenChanDetectEnable(string channel, Int32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The flag is forwarded unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetAIOpenChanDetectEnable(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets whether to enable open thermocouple detection. Enable open thermocouple detection if one or more of your channels use thermocouples.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAIOpenChanDetectEnable(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default open-detection setting.
            DaqException.ThrowOnError(Native.DAQmxResetAIOpenChanDetectEnable(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the input upper limit for fault detection. Valid values are between the maximum and minimum differential input voltages of the AI terminals for the device.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Input upper limit for fault detection. Valid values are between the maximum and minimum differential input voltages of the AI terminals for the device. </param>
        public void GetAIInputLimitsFaultDetectUpperLimit(string channel, out Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;

            // The upper fault limit has to lie within the device's differential input voltage
            // range.
            DaqException.ThrowOnError(Native.DAQmxGetAIInputLimitsFaultDetectUpperLimit(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the input upper limit for fault detection. Valid values are between the maximum and minimum differential input voltages of the AI terminals for the device.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Input upper limit for fault detection. Valid values are between the maximum and minimum differential input voltages of the AI terminals for the device. </param>
        public void SetAIInputLimitsFaultDetectUpperLimit(string channel, Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Upper and lower fault limits are set by separate calls, and neither call checks
            // against the other here.
            DaqException.ThrowOnError(Native.DAQmxSetAIInputLimitsFaultDetectUpperLimit(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the input upper limit for fault detection. Valid values are between the maximum and minimum differential input voltages of the AI terminals for the device.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAIInputLimitsFaultDetectUpperLimit(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores only the upper fault limit; the lower one is untouched.
            DaqException.ThrowOnError(Native.DAQmxResetAIInputLimitsFaultDetectUpperLimit(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the input lower limit for fault detection. Valid values are between the maximum and minimum differential input voltages of the AI terminals for the device.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Input lower limit for fault detection. Valid values are between the maximum and minimum differential input voltages of the AI terminals for the device. </param>
        public void GetAIInputLimitsFaultDetectLowerLimit(string channel, out Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;

            // The lower fault limit has the same valid range as the upper one.
            DaqException.ThrowOnError(Native.DAQmxGetAIInputLimitsFaultDetectLowerLimit(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the input lower limit for fault detection. Valid values are between the maximum and minimum differential input voltages of the AI terminals for the device.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Input lower limit for fault detection. Valid values are between the maximum and minimum differential input voltages of the AI terminals for the device. </param>
        public void SetAIInputLimitsFaultDetectLowerLimit(string channel, Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The value is forwarded unchanged. Any check that it lies within the differential
            // input range is left to the driver.
            DaqException.ThrowOnError(Native.DAQmxSetAIInputLimitsFaultDetectLowerLimit(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the input lower limit for fault detection. Valid values are between the maximum and minimum differential input voltages of the AI terminals for the device.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAIInputLimitsFaultDetectLowerLimit(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores only the lower fault limit.
            DaqException.ThrowOnError(Native.DAQmxResetAIInputLimitsFaultDetectLowerLimit(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets whether to enable input limits fault detection.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Determines whether to enable input limits fault detection. </param>
        public void GetAIInputLimitsFaultDetectEnable(string channel, out Int32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0;

            // This flag turns input-limit fault detection on or off; the two limits above are
            // configured separately.
            DaqException.ThrowOnError(Native.DAQmxGetAIInputLimitsFaultDetectEnable(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets whether to enable input limits fault detection.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Determines whether to enable input limits fault detection. </param>
        public void SetAIInputLimitsFaultDetectEnable(string channel, Int32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The flag is forwarded unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetAIInputLimitsFaultDetectEnable(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets whether to enable input limits fault detection.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAIInputLimitsFaultDetectEnable(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default enable state for input-limit fault detection.
            DaqException.ThrowOnError(Native.DAQmxResetAIInputLimitsFaultDetectEnable(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets whether to enable power supply fault detection.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Whether to enable power supply fault detection. </param>
        public void GetAIPowerSupplyFaultDetectEnable(string channel, out Int32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0;

            // Power supply fault detection is a 32-bit flag read per channel.
            DaqException.ThrowOnError(Native.DAQmxGetAIPowerSupplyFaultDetectEnable(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets whether to enable power supply fault detection.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Whether to enable power supply fault detection. </param>
        public void SetAIPowerSupplyFaultDetectEnable(string channel, Int32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The flag is forwarded unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetAIPowerSupplyFaultDetectEnable(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets whether to enable power supply fault detection.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAIPowerSupplyFaultDetectEnable(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default power supply fault detection setting.
            DaqException.ThrowOnError(Native.DAQmxResetAIPowerSupplyFaultDetectEnable(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets whether to enable overcurrent fault detection.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Whether to enable overcurrent fault detection. </param>
        public void GetAIOvercurrentDetectEnable(string channel, out Int32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0;

            // Overcurrent detection is a 32-bit flag read per channel.
            DaqException.ThrowOnError(Native.DAQmxGetAIOvercurrentDetectEnable(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets whether to enable overcurrent fault detection.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        /// <param name="data">      Whether to enable overcurrent fault detection. </param>
        public void SetAIOvercurrentDetectEnable(string channel, Int32 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The flag is forwarded unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetAIOvercurrentDetectEnable(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets whether to enable overcurrent fault detection.
        /// </summary>
        /// <param name="channel">   The AI Channel Name. </param>
        public void ResetAIOvercurrentDetectEnable(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default overcurrent detection setting.
            DaqException.ThrowOnError(Native.DAQmxResetAIOvercurrentDetectEnable(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the maximum value you expect to generate.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Maximum value you expect to generate. </param>
        public void GetAOMax(string channel, out Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;

            // The AO channel name is converted and passed exactly like the AI names above.
            DaqException.ThrowOnError(Native.DAQmxGetAOMax(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the maximum value you expect to generate.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Maximum value you expect to generate. </param>
        public void SetAOMax(string channel, Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Together with SetAOMin, this bounds the expected output. For example, -10 and 10
            // give a 20-unit span.
            DaqException.ThrowOnError(Native.DAQmxSetAOMax(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the maximum value you expect to generate.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        public void ResetAOMax(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores only the maximum; the minimum keeps its value.
            DaqException.ThrowOnError(Native.DAQmxResetAOMax(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the minimum value you expect to generate.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Minimum value you expect to generate. </param>
        public void GetAOMin(string channel, out Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;

            // Returns the lower bound of the expected output as a double.
            DaqException.ThrowOnError(Native.DAQmxGetAOMin(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the minimum value you expect to generate.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Minimum value you expect to generate. </param>
        public void SetAOMin(string channel, Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The minimum is set on its own, so one call never changes both bounds.
            DaqException.ThrowOnError(Native.DAQmxSetAOMin(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the minimum value you expect to generate.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        public void ResetAOMin(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores only the minimum.
            DaqException.ThrowOnError(Native.DAQmxResetAOMin(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the name of a custom scaling to apply for the channel.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Name of a custom scaling to apply for the channel. </param>
        public void GetAOCustomScaleName(string channel, out String data)
        {
            // The string is fetched with the same query-then-fill pattern as the scaling
            // coefficients. The first call passes a zero-length buffer and a size of 0, and a
            // positive status gives the buffer length for the second call.
            byte[] channelBytes = Utf8.ConvertString(channel);
            // The length starts at zero and takes only zero or a positive status, so the uint cast
            // at the native call keeps its value.
            int actualData = 0;
            Utf8.Builder dataBuilder;
            int error;
            while(true)
            {
                // A fresh builder is made on every pass, sized from actualData, and its Bytes
                // buffer is what the driver writes into. The length handed to the driver always
                // matches the length the builder was created with.
                dataBuilder = new Utf8.Builder(actualData);
                error = Native.DAQmxGetAOCustomScaleName(handle, channelBytes, dataBuilder.Bytes, (uint) actualData);
                // Two statuses restart the size query here, -200234 and 200026. The second one is
                // positive, so without this check the next branch would take it as a buffer length
                // and allocate that many bytes.
                if(error == -200234 || error == 200026)
                {
                    actualData = 0;
                }
                else if(error <= 0 || actualData != 0)
                {
                    break;
                }
                else
                {
                    // A positive status from the size query becomes the buffer length for the next
                    // pass. For example, a return of 12 gives a 12-byte builder and a size
                    // argument of 12.
                    actualData = error;
                }
            }
            // The out parameter is assigned from the last pass's buffer on every path out of the
            // loop, before the status is checked. When the size query returns 0, the string comes
            // from a zero-length builder.
            data = dataBuilder.ToString();

            // Only the status of the final pass is checked, as in the coefficient getter above.
            DaqException.ThrowOnError(error, logger);
       }

        /// <summary>
        ///     Sets the name of a custom scaling to apply for the channel.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Name of a custom scaling to apply for the channel. </param>
        public void SetAOCustomScaleName(string channel, String data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            // The scale name goes through the same Utf8.ConvertString as the channel name, so both
            // reach the driver in the same byte form.
            byte[] dataBytes = Utf8.ConvertString(data);

            // The name is only stored against the channel here. Whether a scale by that name
            // exists is decided by the driver, and a failure comes back through ThrowOnError.
            DaqException.ThrowOnError(Native.DAQmxSetAOCustomScaleName(handle, channelBytes, dataBytes), logger);
        }

        /// <summary>
        ///     Resets the name of a custom scaling to apply for the channel.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        public void ResetAOCustomScaleName(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default scale name for this channel.
            DaqException.ThrowOnError(Native.DAQmxResetAOCustomScaleName(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets whether the channel is in voltage generation mode or current generation mode.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Whether the channel is in voltage generation mode or current generation mode. </param>
        public void GetAOOutputType(string channel, out AOOutputChannelType data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = (AOOutputChannelType) 0;

            // The output type is read as an enum, with 0 as the placeholder that permits passing
            // it by ref.
            DaqException.ThrowOnError(Native.DAQmxGetAOOutputType(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Gets the units in which to generate voltage for a specified channel.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Units in which to generate voltage for a specified channel. </param>
        public void GetAOVoltageUnits(string channel, out VoltageUnits2 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = (VoltageUnits2) 0;

            // The voltage units are returned as a VoltageUnits2 value.
            DaqException.ThrowOnError(Native.DAQmxGetAOVoltageUnits(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the units in which to generate voltage for a specified channel.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Units in which to generate voltage for a specified channel. </param>
        public void SetAOVoltageUnits(string channel, VoltageUnits2 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The units are forwarded unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetAOVoltageUnits(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the units in which to generate voltage for a specified channel.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        public void ResetAOVoltageUnits(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default voltage units.
            DaqException.ThrowOnError(Native.DAQmxResetAOVoltageUnits(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the maximum drive the device can sink when it generates a negative voltage. Refer to the device documentation for a list of valid values.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Maximum drive the device can sink when it generates a negative voltage. Refer to the device documentation for a list of valid values. </param>
        public void GetAOVoltageCurrentLimit(string channel, out Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;

            // The limit is a double read per channel; valid values depend on the device.
            DaqException.ThrowOnError(Native.DAQmxGetAOVoltageCurrentLimit(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the maximum drive the device can sink when it generates a negative voltage. Refer to the device documentation for a list of valid values.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Maximum drive the device can sink when it generates a negative voltage. Refer to the device documentation for a list of valid values. </param>
        public void SetAOVoltageCurrentLimit(string channel, Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The value is forwarded as given; a value the device does not list is left for the
            // driver to reject.
            DaqException.ThrowOnError(Native.DAQmxSetAOVoltageCurrentLimit(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the maximum drive the device can sink when it generates a negative voltage. Refer to the device documentation for a list of valid values.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        public void ResetAOVoltageCurrentLimit(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default current limit.
            DaqException.ThrowOnError(Native.DAQmxResetAOVoltageCurrentLimit(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the units to use to generate current on the current channel.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Units to use to generate current on the current channel. </param>
        public void GetAOCurrentUnits(string channel, out CurrentUnits1 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = (CurrentUnits1) 0;

            // The current units are returned as a CurrentUnits1 value.
            DaqException.ThrowOnError(Native.DAQmxGetAOCurrentUnits(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the units to use to generate current on the current channel.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Units to use to generate current on the current channel. </param>
        public void SetAOCurrentUnits(string channel, CurrentUnits1 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The units are forwarded unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetAOCurrentUnits(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the units to use to generate current on the current channel.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        public void ResetAOCurrentUnits(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default current units.
            DaqException.ThrowOnError(Native.DAQmxResetAOCurrentUnits(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the type of waveform to generate.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Type of waveform to generate. </param>
        public void GetAOFuncGenType(string channel, out FuncGenType data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = (FuncGenType) 0;

            // The waveform type is returned as a FuncGenType value.
            DaqException.ThrowOnError(Native.DAQmxGetAOFuncGenType(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the type of waveform to generate.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Type of waveform to generate. </param>
        public void SetAOFuncGenType(string channel, FuncGenType data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The type is forwarded unchanged; frequency, amplitude and offset are set by separate
            // calls.
            DaqException.ThrowOnError(Native.DAQmxSetAOFuncGenType(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the type of waveform to generate.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        public void ResetAOFuncGenType(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default waveform type.
            DaqException.ThrowOnError(Native.DAQmxResetAOFuncGenType(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the frequency of the waveform to generate.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Frequency of the waveform to generate. </param>
        public void GetAOFuncGenFreq(string channel, out Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;

            // The frequency is read as a double.
            DaqException.ThrowOnError(Native.DAQmxGetAOFuncGenFreq(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the frequency of the waveform to generate.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Frequency of the waveform to generate. </param>
        public void SetAOFuncGenFreq(string channel, Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The frequency is forwarded unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetAOFuncGenFreq(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the frequency of the waveform to generate.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        public void ResetAOFuncGenFreq(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default frequency.
            DaqException.ThrowOnError(Native.DAQmxResetAOFuncGenFreq(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the amplitude of the waveform to generate.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Amplitude of the waveform to generate. </param>
        public void GetAOFuncGenAmplitude(string channel, out Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;

            // The amplitude is read as a double.
            DaqException.ThrowOnError(Native.DAQmxGetAOFuncGenAmplitude(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the amplitude of the waveform to generate.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Amplitude of the waveform to generate. </param>
        public void SetAOFuncGenAmplitude(string channel, Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The amplitude is forwarded unchanged; the offset below is a separate setting.
            DaqException.ThrowOnError(Native.DAQmxSetAOFuncGenAmplitude(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the amplitude of the waveform to generate.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        public void ResetAOFuncGenAmplitude(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default amplitude.
            DaqException.ThrowOnError(Native.DAQmxResetAOFuncGenAmplitude(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the offset of the waveform to generate.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Offset of the waveform to generate. </param>
        public void GetAOFuncGenOffset(string channel, out Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;

            // The offset is read as a double.
            DaqException.ThrowOnError(Native.DAQmxGetAOFuncGenOffset(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the offset of the waveform to generate.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Offset of the waveform to generate. </param>
        public void SetAOFuncGenOffset(string channel, Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The offset is forwarded unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetAOFuncGenOffset(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the offset of the waveform to generate.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        public void ResetAOFuncGenOffset(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default offset.
            DaqException.ThrowOnError(Native.DAQmxResetAOFuncGenOffset(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the duty cycle of the square wave to generate. Duty cycle is the percentage of time that a square wave is in a positive state. Valid values are between 0.0 and 100.0.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Duty cycle of the square wave to generate. Duty cycle is the percentage of time that a square wave is in a positive state. Valid values are between 0.0 and 100.0. </param>
        public void GetAOFuncGenSquareDutyCycle(string channel, out Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;

            // The duty cycle is a percentage from 0.0 to 100.0, not a fraction.
            DaqException.ThrowOnError(Native.DAQmxGetAOFuncGenSquareDutyCycle(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the duty cycle of the square wave to generate. Duty cycle is the percentage of time that a square wave is in a positive state. Valid values are between 0.0 and 100.0.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Duty cycle of the square wave to generate. Duty cycle is the percentage of time that a square wave is in a positive state. Valid values are between 0.0 and 100.0. </param>
        public void SetAOFuncGenSquareDutyCycle(string channel, Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // For example, 25.0 at 1000 Hz keeps the square wave positive for 0.25 ms of each 1 ms
            // period. A value of 0.25 would mean a quarter of one percent.
            DaqException.ThrowOnError(Native.DAQmxSetAOFuncGenSquareDutyCycle(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the duty cycle of the square wave to generate. Duty cycle is the percentage of time that a square wave is in a positive state. Valid values are between 0.0 and 100.0.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        public void ResetAOFuncGenSquareDutyCycle(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default duty cycle.
            DaqException.ThrowOnError(Native.DAQmxResetAOFuncGenSquareDutyCycle(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the type of modulation to convey data by pulse-width, amplitude, or frequency.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Modulation type to convey data by pulse-width, amplitude, or frequency. </param>
        public void GetAOFuncGenModulationType(string channel, out ModulationType data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = (ModulationType) 0;

            // The modulation type is returned as a ModulationType value.
            DaqException.ThrowOnError(Native.DAQmxGetAOFuncGenModulationType(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the type of modulation to convey data by pulse-width, amplitude, or frequency.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Modulation type to convey data by pulse-width, amplitude, or frequency. </param>
        public void SetAOFuncGenModulationType(string channel, ModulationType data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The type is forwarded unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetAOFuncGenModulationType(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the type of modulation to convey data by pulse-width, amplitude, or frequency.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        public void ResetAOFuncGenModulationType(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default modulation type.
            DaqException.ThrowOnError(Native.DAQmxResetAOFuncGenModulationType(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the peak frequency deviation used during signal modulation.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Peak frequency deviation used during signal modulation, in Hz. </param>
        public void GetAOFuncGenFMDeviation(string channel, out Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;

            // The deviation is in Hz.
            DaqException.ThrowOnError(Native.DAQmxGetAOFuncGenFMDeviation(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the peak frequency deviation used during signal modulation, in Hz.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Peak frequency deviation used during signal modulation, in Hz. </param>
        public void SetAOFuncGenFMDeviation(string channel, Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The deviation is the peak swing either side of the generated frequency. For example,
            // 1000 Hz with a deviation of 50 swings between 950 and 1050 Hz.
            DaqException.ThrowOnError(Native.DAQmxSetAOFuncGenFMDeviation(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the peak frequency deviation used during signal modulation, in Hz.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        public void ResetAOFuncGenFMDeviation(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default deviation.
            DaqException.ThrowOnError(Native.DAQmxResetAOFuncGenFMDeviation(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the impedance of the load attached to a specified channel.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Impedance of the load attached to a specified channel, in ohms. </param>
        public void GetAOOutputImpedance(string channel, out Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;

            // The impedance is in ohms.
            DaqException.ThrowOnError(Native.DAQmxGetAOOutputImpedance(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the impedance of the load attached to a specified channel, in ohms.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Impedance of the load attached to a specified channel, in ohms. </param>
        public void SetAOOutputImpedance(string channel, Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The value is forwarded in ohms unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetAOOutputImpedance(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the impedance of the load attached to a specified channel, in ohms.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        public void ResetAOOutputImpedance(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default output impedance.
            DaqException.ThrowOnError(Native.DAQmxResetAOOutputImpedance(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the impedance, in ohms, of the load NI-DAQmx should assume it acquires when you request a voltage range.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Impedance, in ohms, of the load NI-DAQmx should assume it acquires when you request a voltage range. </param>
        public void GetAOLoadImpedance(string channel, out Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = 0.0;

            // This is the load impedance in ohms that the driver assumes when a voltage range is
            // requested.
            DaqException.ThrowOnError(Native.DAQmxGetAOLoadImpedance(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the impedance, in ohms, of the load NI-DAQmx should assume it acquires when you request a voltage range.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Impedance, in ohms, of the load NI-DAQmx should assume it acquires when you request a voltage range. </param>
        public void SetAOLoadImpedance(string channel, Double data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The value is forwarded in ohms unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetAOLoadImpedance(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the impedance, in ohms, of the load NI-DAQmx should assume it acquires when you request a voltage range.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        public void ResetAOLoadImpedance(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default load impedance.
            DaqException.ThrowOnError(Native.DAQmxResetAOLoadImpedance(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the behavior of the channel when the task is not running. Refer to the device documentation for more information.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Behavior of the channel when the task is not running. </param>
        public void GetAOIdleOutputBehavior(string channel, out AOIdleOutputBehavior data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = (AOIdleOutputBehavior) 0;

            // This is the channel's behaviour while the task is not running.
            DaqException.ThrowOnError(Native.DAQmxGetAOIdleOutputBehavior(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the behavior of the channel when the task is not running. Refer to the device documentation for more information.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Behavior of the channel when the task is not running. </param>
        public void SetAOIdleOutputBehavior(string channel, AOIdleOutputBehavior data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The behaviour is forwarded unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetAOIdleOutputBehavior(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the behavior of the channel when the task is not running. Refer to the device documentation for more information.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        public void ResetAOIdleOutputBehavior(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default idle behaviour.
            DaqException.ThrowOnError(Native.DAQmxResetAOIdleOutputBehavior(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the terminal configuration of the channel.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Terminal configuration of the channel. </param>
        public void GetAOTermCfg(string channel, out OutputTermCfg data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = (OutputTermCfg) 0;

            // The terminal configuration is returned as an OutputTermCfg value.
            DaqException.ThrowOnError(Native.DAQmxGetAOTermCfg(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the terminal configuration of the channel.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Terminal configuration of the channel. </param>
        public void SetAOTermCfg(string channel, OutputTermCfg data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // The configuration is forwarded unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetAOTermCfg(handle, channelBytes, data), logger);
        }

        /// <summary>
        ///     Resets the terminal configuration of the channel.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        public void ResetAOTermCfg(string channel)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // Restores the default terminal configuration.
            DaqException.ThrowOnError(Native.DAQmxResetAOTermCfg(handle, channelBytes), logger);
        }

        /// <summary>
        ///     Gets the units in which to interpret a value, such as the values you connect to the Write function. You can express the range in resolution from 0 to 2<sup>n</sup>-1, or in coded bits.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Units in which to interpret a value, such as the values you connect to the Write function. You can express the range in resolution from 0 to 2 <sup>n</sup>-1, or in coded bits. </param>
        public void GetAOResolutionUnits(string channel, out ResolutionType1 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);
            data = (ResolutionType1) 0;

            // The resolution units say how written values are interpreted.
            DaqException.ThrowOnError(Native.DAQmxGetAOResolutionUnits(handle, channelBytes, ref data), logger);
        }

        /// <summary>
        ///     Sets the units in which to interpret a value, such as the values you connect to the Write function. You can express the range in resolution from 0 to 2<sup>n</sup>-1, or in coded bits.
        /// </summary>
        /// <param name="channel">   The AO Channel Name. </param>
        /// <param name="data">      Units in which to interpret a value, such as the values you connect to the Write function. You can express the range in resolution from 0 to 2 <sup>n</sup>-1, or in coded bits. </param>
        public void SetAOResolutionUnits(string channel, ResolutionType1 data)
        {
            byte[] channelBytes = Utf8.ConvertString(channel);

            // In resolution units the range runs from 0 to 2^n-1. For example, 16 bits give 0 to
            // 65535.
            DaqException.ThrowOnError(Native.DAQmxSetAOResolutionUnits(handle, channelBytes, data), logger);
        }

        #endregion
    }
}
