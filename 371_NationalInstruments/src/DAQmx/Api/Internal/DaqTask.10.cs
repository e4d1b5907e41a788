using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal sealed partial class DaqTask : IDisposable, IDaqTask
    {
        /// <summary>
        /// This function gets the value of the DAQmx_DO_InvertLines property.  This property specifies
        /// whether to invert the lines in the digital channel.
        /// </summary>
        public void GetDOInvertLines(string channel, out Int32 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            // The out value must be definitely assigned before it can be passed by ref, and zero
            // is also the starting value the driver sees. If the call fails, ThrowOnError throws,
            // so the caller never reads this zero.
            data = 0;

            // Every native status goes through ThrowOnError with the task's logger, so a driver
            // error becomes a logged DaqException instead of a silently ignored return code.
            DaqException.ThrowOnError(Native.DAQmxGetDOInvertLines(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_DO_InvertLines property.  This property specifies
        /// whether to invert the lines in the digital channel.
        /// </summary>
        public void SetDOInvertLines(string channel, Int32 data)
        {
            // The channel string is converted to bytes for the native call. The same conversion
            // comes first in every accessor of this class.
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetDOInvertLines(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_DO_InvertLines property to its default value.
        /// </summary>
        public void ResetDOInvertLines(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetDOInvertLines(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_DO_NumLines property.  This property indicates the number 
        /// of digital lines in the channel.
        /// </summary>
        public void GetDONumLines(string channel, out UInt32 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            // This zero is only the value before the call. The line count reported by the driver
            // replaces it on success.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetDONumLines(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_DO_Tristate property.  This property indicates
        /// whether a line is in tri-state.  Tri-state removes the driver from the channel, letting
        /// the channel float.
        /// </summary>
        public void GetDOTristate(string channel, out Int32 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetDOTristate(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_DO_Tristate property.  This property indicates
        /// whether a line is in tri-state.  Tri-state removes the driver from the channel, letting
        /// the channel float.
        /// </summary>
        public void SetDOTristate(string channel, Int32 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetDOTristate(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_DO_Tristate property to its default value.
        /// </summary>
        public void ResetDOTristate(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetDOTristate(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_DO_LineStates_StartState property.  
        /// This property indicates the state of each line in a digital output 
        /// channel when the task starts. 
        /// </summary>
        public void GetDOLineStatesStartState(string channel, out DigitalLineState data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            // The literal 0 converts implicitly to any enum type, which is what lets this
            // initialise a DigitalLineState without a cast.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetDOLineStatesStartState(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_DO_LineStates_StartState property.  
        /// This property indicates the state of each line in a digital output 
        /// channel when the task starts. 
        /// </summary>
        public void SetDOLineStatesStartState(string channel, DigitalLineState data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetDOLineStatesStartState(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_DO_LineStates_StartState property to its default value.
        /// </summary>
        public void ResetDOLineStatesStartState(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetDOLineStatesStartState(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_DO_LineStates_PausedState property.  
        /// This property indicates the state of each line in a digital output 
        /// channel while its task is paused. 
        /// </summary>
        public void GetDOLineStatesPausedState(string channel, out DigitalLineState data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetDOLineStatesPausedState(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_DO_LineStates_PausedState property.  
        /// This property indicates the state of each line in a digital output 
        /// channel while its task is paused. 
        /// </summary>
        public void SetDOLineStatesPausedState(string channel, DigitalLineState data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetDOLineStatesPausedState(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_DO_LineStates_PausedState property to its default value.
        /// </summary>
        public void ResetDOLineStatesPausedState(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetDOLineStatesPausedState(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_DO_LineStates_DoneState property.  
        /// This property indicates the state of each line in a digital output channel after the task completes.
        /// </summary>
        public void GetDOLineStatesDoneState(string channel, out DigitalLineState data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetDOLineStatesDoneState(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_DO_LineStates_DoneState property.  
        /// This property indicates the state of each line in a digital output channel after the task completes.
        /// </summary>
        public void SetDOLineStatesDoneState(string channel, DigitalLineState data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetDOLineStatesDoneState(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_DO_LineStates_DoneState property to its default value.
        /// </summary>
        public void ResetDOLineStatesDoneState(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetDOLineStatesDoneState(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_DO_LogicFamily property.  This property specifies
        /// the logic family the device should use when creating the channel.  Whether a logic family
        /// can be specified depends on the capabilities of your device.  If no logic families
        /// can be specified, the channel is created with default logic levels.
        /// </summary>
        public void GetDOLogicFamily(string channel, out LogicFamily data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            // As with the other enum outputs, zero is a placeholder and not necessarily a valid
            // LogicFamily member. The driver's value replaces it on success.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetDOLogicFamily(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_DO_LogicFamily property.  This property specifies
        /// the logic family the device should use when creating the channel.  Whether a logic family
        /// can be specified depends on the capabilities of your device.  If no logic families
        /// can be specified, the channel is created with default logic levels.
        /// </summary>
        public void SetDOLogicFamily(string channel, LogicFamily data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetDOLogicFamily(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_DO_LogicFamily property to its default value.
        /// </summary>
        public void ResetDOLogicFamily(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetDOLogicFamily(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_DO_Overcurrent_Limit property.  This property indicates 
        /// the amount of current, in Amps, above which the device shuts down to prevent damage.
        /// </summary>
        public void GetDOOvercurrentLimit(string channel, out double data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            // A double placeholder. On success, the value the driver writes holds the limit in
            // Amps.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetDOOvercurrentLimit(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_DO_Overcurrent_Limit property.  This property indicates 
        /// the amount of current, in Amps, above which the device shuts down to prevent damage.
        /// </summary>
        public void SetDOOvercurrentLimit(string channel, double data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetDOOvercurrentLimit(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_DO_Overcurrent_Limit property to its default value.
        /// </summary>
        public void ResetDOOvercurrentLimit(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetDOOvercurrentLimit(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_DO_Overcurrent_AutoReenable property.  
        /// This property indicates whether a device automatically 
        /// reenables a channel after an overcurrent condition occurs.  A device turns off an overcurrent 
        /// channel to prevent damage to itself when there is too much current drawn.
        /// </summary>
        public void GetDOOvercurrentAutoReenable(string channel, out Int32 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetDOOvercurrentAutoReenable(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_DO_Overcurrent_AutoReenable property.  
        /// This property indicates whether a device automatically 
        /// reenables a channel after an overcurrent condition occurs.  A device turns off an overcurrent 
        /// channel to prevent damage to itself when there is too much current drawn.
        /// </summary>
        public void SetDOOvercurrentAutoReenable(string channel, Int32 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetDOOvercurrentAutoReenable(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_DO_Overcurrent_AutoReenable property to its default value.
        /// </summary>
        public void ResetDOOvercurrentAutoReenable(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetDOOvercurrentAutoReenable(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_DO_Overcurrent_ReenablePeriod property.  
        /// This property indicates the amount of time, in seconds, after an 
        /// overcurrent condition occurs before the device reenables a channel.
        /// </summary>
        public void GetDOOvercurrentReenablePeriod(string channel, out double data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            // On success, the driver's value, in seconds, replaces this zero.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetDOOvercurrentReenablePeriod(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_DO_Overcurrent_ReenablePeriod property.  
        /// This property indicates the amount of time, in seconds, after an 
        /// overcurrent condition occurs before the device reenables a channel.
        /// </summary>
        public void SetDOOvercurrentReenablePeriod(string channel, double data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetDOOvercurrentReenablePeriod(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_DO_Overcurrent_ReenablePeriod property to its default value.
        /// </summary>
        public void ResetDOOvercurrentReenablePeriod(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetDOOvercurrentReenablePeriod(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_DO_UseOnlyOnBrdMem property.  This property indicates, 
        /// for applicable devices and under certain conditions, 
        /// whether samples are written only to the board's onboard memory.
        /// </summary>
        public void GetDOUseOnlyOnBrdMem(string channel, out Int32 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetDOUseOnlyOnBrdMem(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_DO_UseOnlyOnBrdMem property.  This property indicates, 
        /// for applicable devices and under certain conditions, 
        /// whether samples are written only to the board's onboard memory.
        /// </summary>
        public void SetDOUseOnlyOnBrdMem(string channel, Int32 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetDOUseOnlyOnBrdMem(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_DO_UseOnlyOnBrdMem property to its default value.
        /// </summary>
        public void ResetDOUseOnlyOnBrdMem(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetDOUseOnlyOnBrdMem(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_DO_DataXferMech property.  
        /// This property indicates the data transfer mode for the device.  You must configure 
        /// this property before starting the task.
        /// </summary>
        public void GetDODataXferMech(string channel, out DataTransferMechanism data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            // DataTransferMechanism starts at zero only to satisfy definite assignment before the
            // by-ref call.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetDODataXferMech(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_DO_DataXferMech property.  
        /// This property indicates the data transfer mode for the device.  You must configure 
        /// this property before starting the task.
        /// </summary>
        public void SetDODataXferMech(string channel, DataTransferMechanism data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetDODataXferMech(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_DO_DataXferMech property to its default value.
        /// </summary>
        public void ResetDODataXferMech(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetDODataXferMech(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_DO_DataXferReqCond property.  This property specifies
        /// under what condition to transfer data from the buffer to the onboard memory of the device.
        /// </summary>
        public void GetDODataXferReqCond(string channel, out OutputDataTransferCondition data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetDODataXferReqCond(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_DO_DataXferReqCond property.  This property specifies
        /// under what condition to transfer data from the buffer to the onboard memory of the device.
        /// </summary>
        public void SetDODataXferReqCond(string channel, OutputDataTransferCondition data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetDODataXferReqCond(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_DO_DataXferReqCond property to its default value.
        /// </summary>
        public void ResetDODataXferReqCond(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetDODataXferReqCond(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_DO_USBXferReqSize property.  This property specifies
        /// the size of the buffer, in bytes, that NI-DAQmx uses when transferring
        /// data to and from the USB device.
        /// </summary>
        public void GetDOUsbXferReqSize(string channel, out UInt32 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            // A UInt32 placeholder. The driver writes the buffer size in bytes on success.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetDOUsbXferReqSize(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_DO_USBXferReqSize property.  This property specifies
        /// the size of the buffer, in bytes, that NI-DAQmx uses when transferring
        /// data to and from the USB device.
        /// </summary>
        public void SetDOUsbXferReqSize(string channel, UInt32 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetDOUsbXferReqSize(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_DO_USBXferReqSize property to its default value.
        /// </summary>
        public void ResetDOUsbXferReqSize(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetDOUsbXferReqSize(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_DO_USBXferReqCount property.  This property specifies
        /// the number of concurrent USB transfer requests NI-DAQmx uses when moving
        /// data to or from the device.
        /// </summary>
        public void GetDOUsbXferReqCount(string channel, out UInt32 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetDOUsbXferReqCount(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_DO_USBXferReqCount property.  This property specifies
        /// the number of concurrent USB transfer requests NI-DAQmx uses when moving
        /// data to or from the device.
        /// </summary>
        public void SetDOUsbXferReqCount(string channel, UInt32 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetDOUsbXferReqCount(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_DO_USBXferReqCount property to its default value.
        /// </summary>
        public void ResetDOUsbXferReqCount(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetDOUsbXferReqCount(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_DO_MemMapEnable property.  This property specifies
        /// whether to enable memory mapping for the device.
        /// </summary>
        public void GetDOMemMapEnable(string channel, out Int32 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetDOMemMapEnable(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_DO_MemMapEnable property.  This property specifies
        /// whether to enable memory mapping for the device.
        /// </summary>
        public void SetDOMemMapEnable(string channel, Int32 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetDOMemMapEnable(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_DO_MemMapEnable property to its default value.
        /// </summary>
        public void ResetDOMemMapEnable(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetDOMemMapEnable(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_DO_Generate_On property.  This property specifies
        /// on which edge of the sample clock to generate samples.
        /// </summary>
        public void GetDOGenerateOn(string channel, out SampleClockActiveOrInactiveEdgeSelection data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetDOGenerateOn(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_DO_Generate_On property.  This property specifies
        /// on which edge of the sample clock to generate samples.
        /// </summary>
        public void SetDOGenerateOn(string channel, SampleClockActiveOrInactiveEdgeSelection data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetDOGenerateOn(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_DO_Generate_On property to its default value.
        /// </summary>
        public void ResetDOGenerateOn(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetDOGenerateOn(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Max property.  This property specifies 
        /// in units the maximum value you expect to measure.
        /// </summary>
        public void GetCIMax(string channel, out double data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            // This zero is not a meaningful maximum. On a failure, the exception prevents the
            // caller from ever reading it.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIMax(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Max property.  This property specifies 
        /// in units the maximum value you expect to measure.
        /// </summary>
        public void SetCIMax(string channel, double data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIMax(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Max property to its default value.
        /// </summary>
        public void ResetCIMax(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIMax(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Min property.  This property specifies 
        /// in units the minimum value you expect to measure.
        /// </summary>
        public void GetCIMin(string channel, out double data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIMin(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Min property.  This property specifies 
        /// in units the minimum value you expect to measure.
        /// </summary>
        public void SetCIMin(string channel, double data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIMin(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Min property to its default value.
        /// </summary>
        public void ResetCIMin(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIMin(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_CustomScaleName property.  
        /// This property specifies the name of a custom scale to apply 
        /// to the channel.
        /// </summary>
        public void GetCICustomScaleName(string channel, out String data)
        {
            // The channel name is converted to bytes once, before the loop, because every pass
            // hands the same bytes to the driver and only the output buffer changes between
            // passes.
            var channelAsBytes = Utf8.ConvertString(channel);
            // Starting at zero makes the first call a size query: the driver gets an empty buffer
            // with a stated length of zero and answers with the length it needs instead of writing
            // any text.
            int proposedSize = 0;
            Utf8.Builder builder;
            int returnStatus;

            // This loop is a two-step query. The first pass learns the needed size and the second
            // fetches the text into a buffer of that size. For example, if the first call returns
            // 14, the next pass allocates a 14-byte builder, passes 14 as the length and gets the
            // name written into it.
            do
            {
                // A new builder is made on every pass so the buffer length always matches
                // proposedSize, which is passed as the length on the next line. Reusing an older,
                // shorter buffer would let the stated length and the real capacity drift apart.
                builder = new Utf8.Builder(proposedSize);

                // The cast to UInt32 matches the native length parameter. proposedSize is never
                // negative here because it is only ever set to zero or to a positive return
                // status.
                returnStatus = Native.DAQmxGetCICustomScaleName(handle, channelAsBytes, builder.Bytes, (UInt32)proposedSize);

                // When the driver returns either of these two status codes, the loop forgets the
                // size it learned and starts over with a fresh size query. This covers a value
                // whose length changed between the size query and the fetch, so the next pass asks
                // for the new length.
                if (returnStatus == -200234 || returnStatus == 200026)
                {
                    proposedSize = 0;
                }
                else if (returnStatus > 0 && proposedSize == 0)
                {
                    // Worked example: the query pass returns 14, so proposedSize becomes 14 and
                    // the next pass fetches with a 14-byte buffer.
                    proposedSize = returnStatus;
                }
                else
                {
                    // The loop ends on success, on any negative status other than the one above,
                    // or on a positive status from a fetch pass. Errors are not thrown inside the
                    // loop, so that the buffer from the last pass is still read into data first.
                    break;
                }
            } while (true);


            // data is always assigned, even when the status is an error, because an out parameter
            // must be set before the method returns. If ThrowOnError then throws, the caller never
            // sees this value.
            data = builder.ToString();

            // The status from the last pass is checked here, after the loop, so that a failure in
            // either the size query or the fetch reaches DaqException and is logged the same way.
            DaqException.ThrowOnError(returnStatus, logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_CustomScaleName property.  
        /// This property specifies the name of a custom scale to apply 
        /// to the channel.
        /// </summary>
        public void SetCICustomScaleName(string channel, string data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            // Both the channel name and the new value are converted before the call. The driver
            // receives the bytes, not the managed strings.
            var dataAsBytes = Utf8.ConvertString(data);

            DaqException.ThrowOnError(Native.DAQmxSetCICustomScaleName(handle, channelAsBytes, dataAsBytes),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_CustomScaleName property to its default value.
        /// </summary>
        public void ResetCICustomScaleName(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCICustomScaleName(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_MeasType property.  This property indicates 
        /// the measurement the counter task measures.
        /// </summary>
        public void GetCIMeasType(string channel, out CIMeasurementType data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            // CIMeasurementType can only be read. This class offers no setter or reset for it.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIMeasType(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Freq_Units property.  This property indicates the 
        /// units in which to return the channel's measurement.
        /// </summary>
        public void GetCIFreqUnits(string channel, out FrequencyUnits3 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIFreqUnits(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Freq_Units property.  This property indicates the 
        /// units in which to return the channel's measurement.
        /// </summary>
        public void SetCIFreqUnits(string channel, FrequencyUnits3 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIFreqUnits(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Freq_Units property to its default value.
        /// </summary>
        public void ResetCIFreqUnits(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIFreqUnits(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Freq_Term property.  This property specifies the 
        /// input terminal of the signal to measure.
        /// </summary>
        public void GetCIFreqTerm(string channel, out String data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            // Same two-step size query as in GetCICustomScaleName. Zero asks the driver how long
            // the terminal name is.
            int proposedSize = 0;
            Utf8.Builder builder;
            int returnStatus;

            do
            {
                // A new builder sized to proposedSize is made on each pass, so the length passed
                // on the next line always matches the real buffer.
                builder = new Utf8.Builder(proposedSize);

                returnStatus = Native.DAQmxGetCIFreqTerm(handle, channelAsBytes, builder.Bytes, (UInt32)proposedSize);

                // Either of these status codes sends the loop back to a fresh size query, so a
                // terminal name that changed length between the two calls is measured again.
                if (returnStatus == -200234 || returnStatus == 200026)
                {
                    proposedSize = 0;
                }
                else if (returnStatus > 0 && proposedSize == 0)
                {
                    proposedSize = returnStatus;
                }
                else
                {
                    // The loop leaves on success or on any final status. The error check is made
                    // after data is assigned.
                    break;
                }
            } while (true);


            // data is assigned before the status check because an out parameter must be set on
            // every path that returns.
            data = builder.ToString();

            // This throws and logs if the last status was an error.
            DaqException.ThrowOnError(returnStatus, logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Freq_Term property.  This property specifies the 
        /// input terminal of the signal to measure.
        /// </summary>
        public void SetCIFreqTerm(string channel, string data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            // The terminal name is passed to the driver as converted bytes.
            var dataAsBytes = Utf8.ConvertString(data);

            DaqException.ThrowOnError(Native.DAQmxSetCIFreqTerm(handle, channelAsBytes, dataAsBytes),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Freq_Term property to its default value.
        /// </summary>
        public void ResetCIFreqTerm(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIFreqTerm(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Freq_TermCfg property.  This property specifies the 
        /// terminal configuration for the signal.
        /// </summary>
        public void GetCIFreqTermCfg(string channel, out InputTermCfg2 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIFreqTermCfg(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Freq_TermCfg property.  This property specifies the 
        /// terminal configuration for the signal.
        /// </summary>
        public void SetCIFreqTermCfg(string channel, InputTermCfg2 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIFreqTermCfg(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Freq_TermCfg property to its default value.
        /// </summary>
        public void ResetCIFreqTermCfg(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIFreqTermCfg(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Freq_LogicLvlBehavior property.  
        /// This property sets the voltage thresholds NI-DAQmx uses when determining
        /// the logic levels of the signal (high or low).
        /// </summary>
        public void GetCIFreqLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIFreqLogicLvlBehavior(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Freq_LogicLvlBehavior property.  
        /// This property sets the voltage thresholds NI-DAQmx uses when determining
        /// the logic levels of the signal (high or low).
        /// </summary>
        public void SetCIFreqLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIFreqLogicLvlBehavior(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Freq_LogicLvlBehavior property to its default value.
        /// </summary>
        public void ResetCIFreqLogicLvlBehavior(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIFreqLogicLvlBehavior(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Freq_ThreshVoltage property.  This property specifies the 
        /// voltage level at which to recognize the signal.
        /// </summary>
        public void GetCIFreqThreshVoltage(string channel, out double data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIFreqThreshVoltage(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Freq_ThreshVoltage property.  This property specifies the 
        /// voltage level at which to recognize the signal.
        /// </summary>
        public void SetCIFreqThreshVoltage(string channel, double data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIFreqThreshVoltage(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Freq_ThreshVoltage property to its default value.
        /// </summary>
        public void ResetCIFreqThreshVoltage(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIFreqThreshVoltage(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Freq_Hyst property.  This property specifies the 
        /// amount above and below DAQmx_CI_Freq_ThreshVoltage that the input must transition in order to trigger
        /// on the input.
        /// </summary>
        public void GetCIFreqHyst(string channel, out double data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIFreqHyst(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Freq_Hyst property.  This property specifies the 
        /// amount above and below DAQmx_CI_Freq_ThreshVoltage that the input must transition in order to trigger
        /// on the input.
        /// </summary>
        public void SetCIFreqHyst(string channel, double data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIFreqHyst(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Freq_Hyst property to its default value.
        /// </summary>
        public void ResetCIFreqHyst(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIFreqHyst(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Freq_DigFltr_Enable property.  
        /// This property specifies whether to apply a digital filter to the signal.
        /// </summary>
        public void GetCIFreqDigFltrEnable(string channel, out Int32 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIFreqDigFltrEnable(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Freq_DigFltr_Enable property.  
        /// This property specifies whether to apply a digital filter to the signal.
        /// </summary>
        public void SetCIFreqDigFltrEnable(string channel, Int32 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIFreqDigFltrEnable(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Freq_DigFltr_Enable property to its default value.
        /// </summary>
        public void ResetCIFreqDigFltrEnable(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIFreqDigFltrEnable(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Freq_DigFltr_MinPulseWidth property.  
        /// This property specifies in seconds the minimum pulse width that the filter recognizes as valid.
        /// </summary>
        public void GetCIFreqDigFltrMinPulseWidth(string channel, out double data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIFreqDigFltrMinPulseWidth(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Freq_DigFltr_MinPulseWidth property.  
        /// This property specifies in seconds the minimum pulse width that the filter recognizes as valid.
        /// </summary>
        public void SetCIFreqDigFltrMinPulseWidth(string channel, double data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIFreqDigFltrMinPulseWidth(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Freq_DigFltr_MinPulseWidth property to its default value.
        /// </summary>
        public void ResetCIFreqDigFltrMinPulseWidth(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIFreqDigFltrMinPulseWidth(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Freq_DigFltr_TimebaseSrc property.  
        /// This property specifies the input terminal of the signal to use as the 
        /// timebase of the filter.
        /// </summary>
        public void GetCIFreqDigFltrTimebaseSrc(string channel, out String data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            // Same size-query-then-fetch loop as the other string getters, here for the filter
            // timebase source.
            int proposedSize = 0;
            Utf8.Builder builder;
            int returnStatus;

            do
            {
                // The buffer is rebuilt at the current proposedSize on every pass.
                builder = new Utf8.Builder(proposedSize);

                returnStatus = Native.DAQmxGetCIFreqDigFltrTimebaseSrc(handle, channelAsBytes, builder.Bytes, (UInt32)proposedSize);

                // These two status codes restart the query from size zero.
                if (returnStatus == -200234 || returnStatus == 200026)
                {
                    proposedSize = 0;
                }
                else if (returnStatus > 0 && proposedSize == 0)
                {
                    proposedSize = returnStatus;
                }
                else
                {
                    // The loop leaves on any other status. The final status is checked after data
                    // is set.
                    break;
                }
            } while (true);


            // The out parameter is filled before the possible throw below.
            data = builder.ToString();

            // A failure from either call surfaces here and is logged through logger.
            DaqException.ThrowOnError(returnStatus, logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Freq_DigFltr_TimebaseSrc property.  
        /// This property specifies the input terminal of the signal to use as the 
        /// timebase of the filter.
        /// </summary>
        public void SetCIFreqDigFltrTimebaseSrc(string channel, string data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            // The source name is converted before the call, just like the channel name.
            var dataAsBytes = Utf8.ConvertString(data);

            DaqException.ThrowOnError(Native.DAQmxSetCIFreqDigFltrTimebaseSrc(handle, channelAsBytes, dataAsBytes),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Freq_DigFltr_TimebaseSrc property to its default value.
        /// </summary>
        public void ResetCIFreqDigFltrTimebaseSrc(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIFreqDigFltrTimebaseSrc(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Freq_DigFltr_TimebaseRate property.  
        /// This property specifies in Hz the rate of the signal from the terminal you select with 
        /// DAQmx_CI_Freq_DigFltr_TimebaseSrc.
        /// </summary>
        public void GetCIFreqDigFltrTimebaseRate(string channel, out double data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIFreqDigFltrTimebaseRate(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Freq_DigFltr_TimebaseRate property.  
        /// This property specifies in Hz the rate of the signal from the terminal you select with 
        /// DAQmx_CI_Freq_DigFltr_TimebaseSrc.
        /// </summary>
        public void SetCIFreqDigFltrTimebaseRate(string channel, double data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIFreqDigFltrTimebaseRate(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Freq_DigFltr_TimebaseRate property to its default value.
        /// </summary>
        public void ResetCIFreqDigFltrTimebaseRate(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIFreqDigFltrTimebaseRate(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Freq_DigSync_Enable property.  
        /// This property specifies whether to synchronize recognition of transitions in the signal 
        /// with the internal timebase of the device.
        /// </summary>
        public void GetCIFreqDigSyncEnable(string channel, out Int32 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIFreqDigSyncEnable(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Freq_DigSync_Enable property.  
        /// This property specifies whether to synchronize recognition of transitions in the signal 
        /// with the internal timebase of the device.
        /// </summary>
        public void SetCIFreqDigSyncEnable(string channel, Int32 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIFreqDigSyncEnable(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Freq_DigSync_Enable property to its default value.
        /// </summary>
        public void ResetCIFreqDigSyncEnable(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIFreqDigSyncEnable(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Freq_StartingEdge property.  This property specifies
        /// whether a counter task that is measuring frequency begins counting or measuring on the
        /// rising edge or falling edge of the signal.
        /// </summary>
        public void GetCIFreqStartingEdge(string channel, out Edge1 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIFreqStartingEdge(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Freq_StartingEdge property.  This property specifies
        /// whether a counter task that is measuring frequency begins counting or measuring on the
        /// rising edge or falling edge of the signal.
        /// </summary>
        public void SetCIFreqStartingEdge(string channel, Edge1 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIFreqStartingEdge(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Freq_StartingEdge property to its default value.
        /// </summary>
        public void ResetCIFreqStartingEdge(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIFreqStartingEdge(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Freq_MeasMeth property.  This property specifies the 
        /// method used to calculate the frequency of the signal.
        /// </summary>
        public void GetCIFreqMeasMeth(string channel, out CounterFrequencyMethod data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIFreqMeasMeth(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Freq_MeasMeth property.  This property specifies the 
        /// method used to calculate the frequency of the signal.
        /// </summary>
        public void SetCIFreqMeasMeth(string channel, CounterFrequencyMethod data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIFreqMeasMeth(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Freq_MeasMeth property to its default value.
        /// </summary>
        public void ResetCIFreqMeasMeth(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIFreqMeasMeth(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Freq_EnableAveraging property.  
        /// This property specifies whether to average the counter's 
        /// measurement over the measurement period.
        /// </summary>
        public void GetCIFreqEnableAveraging(string channel, out Int32 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIFreqEnableAveraging(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Freq_EnableAveraging property.  
        /// This property specifies whether to average the counter's 
        /// measurement over the measurement period.
        /// </summary>
        public void SetCIFreqEnableAveraging(string channel, Int32 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIFreqEnableAveraging(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Freq_EnableAveraging property to its default value.
        /// </summary>
        public void ResetCIFreqEnableAveraging(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIFreqEnableAveraging(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Freq_MeasTime property.  
        /// This property specifies in seconds the measurement time when you set the 
        /// DAQmx_CI_Freq_MeasMeth property to DAQmx_Val_HighFreq2Ctr or 
        /// DAQmx_Val_LargeRng2Ctr.
        /// </summary>
        public void GetCIFreqMeasTime(string channel, out double data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIFreqMeasTime(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Freq_MeasTime property.  
        /// This property specifies in seconds the measurement time when you set the 
        /// DAQmx_CI_Freq_MeasMeth property to DAQmx_Val_HighFreq2Ctr or 
        /// DAQmx_Val_LargeRng2Ctr.
        /// </summary>
        public void SetCIFreqMeasTime(string channel, double data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIFreqMeasTime(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Freq_MeasTime property to its default value.
        /// </summary>
        public void ResetCIFreqMeasTime(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIFreqMeasTime(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Freq_Div property.  This property specifies
        /// the divisor for the frequency signal when you set the 
        /// DAQmx_CI_Freq_MeasMeth property to DAQmx_Val_HighFreq2Ctr or 
        /// DAQmx_Val_LargeRng2Ctr.
        /// </summary>
        public void GetCIFreqDiv(string channel, out UInt32 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            // The divisor is read into a UInt32, so the driver's value can never come back
            // negative.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIFreqDiv(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Freq_Div property.  This property specifies
        /// the divisor for the frequency signal when you set the 
        /// DAQmx_CI_Freq_MeasMeth property to DAQmx_Val_HighFreq2Ctr or 
        /// DAQmx_Val_LargeRng2Ctr.
        /// </summary>
        public void SetCIFreqDiv(string channel, UInt32 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIFreqDiv(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Freq_Div property to its default value.
        /// </summary>
        public void ResetCIFreqDiv(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIFreqDiv(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Period_Units property.  This property indicates 
        /// the units in which to return the channel's measurement.
        /// </summary>
        public void GetCIPeriodUnits(string channel, out TimeUnits3 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodUnits(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Period_Units property.  This property indicates 
        /// the units in which to return the channel's measurement.
        /// </summary>
        public void SetCIPeriodUnits(string channel, TimeUnits3 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodUnits(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Period_Units property to its default value.
        /// </summary>
        public void ResetCIPeriodUnits(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodUnits(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Period_Term property.  This property specifies the 
        /// input terminal of the signal to measure.
        /// </summary>
        public void GetCIPeriodTerm(string channel, out String data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            // Same two-step size query as the other string getters, here for the period input
            // terminal.
            int proposedSize = 0;
            Utf8.Builder builder;
            int returnStatus;

            do
            {
                // The builder length always equals the length passed on the next line.
                builder = new Utf8.Builder(proposedSize);

                returnStatus = Native.DAQmxGetCIPeriodTerm(handle, channelAsBytes, builder.Bytes, (UInt32)proposedSize);

                // These two status codes reset the size and repeat the query.
                if (returnStatus == -200234 || returnStatus == 200026)
                {
                    proposedSize = 0;
                }
                else if (returnStatus > 0 && proposedSize == 0)
                {
                    proposedSize = returnStatus;
                }
                else
                {
                    // The loop ends on any other outcome, and the status is checked after the
                    // loop.
                    break;
                }
            } while (true);


            // data is set on every path before the status is checked.
            data = builder.ToString();

            // This throws and logs on a failing final status.
            DaqException.ThrowOnError(returnStatus, logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Period_Term property.  This property specifies the 
        /// input terminal of the signal to measure.
        /// </summary>
        public void SetCIPeriodTerm(string channel, string data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            // The terminal name reaches the driver as converted bytes.
            var dataAsBytes = Utf8.ConvertString(data);

            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodTerm(handle, channelAsBytes, dataAsBytes),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Period_Term property to its default value.
        /// </summary>
        public void ResetCIPeriodTerm(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodTerm(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Period_TermCfg property.  This property specifies the 
        /// terminal configuration for the signal.
        /// </summary>
        public void GetCIPeriodTermCfg(string channel, out InputTermCfg2 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodTermCfg(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Period_TermCfg property.  This property specifies the 
        /// terminal configuration for the signal.
        /// </summary>
        public void SetCIPeriodTermCfg(string channel, InputTermCfg2 data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodTermCfg(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Period_TermCfg property to its default value.
        /// </summary>
        public void ResetCIPeriodTermCfg(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodTermCfg(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Period_LogicLvlBehavior property.  
        /// This property sets the voltage thresholds NI-DAQmx uses when determining
        /// the logic levels of the signal (high or low).
        /// </summary>
        public void GetCIPeriodLogicLvlBehavior(string channel, out LogicLvlBehavior data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodLogicLvlBehavior(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Period_LogicLvlBehavior property.  
        /// This property sets the voltage thresholds NI-DAQmx uses when determining
        /// the logic levels of the signal (high or low).
        /// </summary>
        public void SetCIPeriodLogicLvlBehavior(string channel, LogicLvlBehavior data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodLogicLvlBehavior(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Period_LogicLvlBehavior property to its default value.
        /// </summary>
        public void ResetCIPeriodLogicLvlBehavior(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodLogicLvlBehavior(handle, channelAsBytes),
                logger);
        }

        /// <summary>
        /// This function gets the value of the DAQmx_CI_Period_ThreshVoltage property.  This property specifies the 
        /// voltage level at which to recognize the signal.
        /// </summary>
        public void GetCIPeriodThreshVoltage(string channel, out double data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);
            // This is the last getter in this part. It follows the same pattern: zero placeholder,
            // a native read by ref, then an error check with logging.
            data = 0;

            DaqException.ThrowOnError(Native.DAQmxGetCIPeriodThreshVoltage(handle, channelAsBytes, ref data),
                logger);
        }

        /// <summary>
        /// This function sets the value of the DAQmx_CI_Period_ThreshVoltage property.  This property specifies the 
        /// voltage level at which to recognize the signal.
        /// </summary>
        public void SetCIPeriodThreshVoltage(string channel, double data)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxSetCIPeriodThreshVoltage(handle, channelAsBytes, data),
                logger);
        }

        /// <summary>
        /// This function resets the DAQmx_CI_Period_ThreshVoltage property to its default value.
        /// </summary>
        public void ResetCIPeriodThreshVoltage(string channel)
        {
            var channelAsBytes = Utf8.ConvertString(channel);

            DaqException.ThrowOnError(Native.DAQmxResetCIPeriodThreshVoltage(handle, channelAsBytes),
                logger);
        }

    }
}
