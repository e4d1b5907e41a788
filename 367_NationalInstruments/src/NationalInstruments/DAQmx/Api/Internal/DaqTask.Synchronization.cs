using System;
using int32 = System.Int32;
using uint32 = System.UInt32;


namespace NationalInstruments.DAQmx.Api.Internal
{
    #pragma warning disable 1591
    #region Partial Class: DaqTask
    
    internal partial class DaqTask : IDaqTask
        
        {
            #region Function Body Generator
            #region Global Delay Properties

            #region DelayFromSampClkDelayUnits

            #region DelayFromSampClkDelayUnits
            
            ///<summary>
            ///<para>Gets the units in which to express the delay. Refer to device documentation for allowable values; to determine if a device supports this property, refer to .</para>
            ///</summary>
            public virtual void GetDelayFromSampClkDelayUnits(out DigitalWidthUnits2 data)
            {
                // The out value is set to zero first so that it holds a defined value before the
                // ref call. The driver result then decides whether that value stands.
                data = (DigitalWidthUnits2)0;
                // A negative driver code becomes an exception. On success the enum holds what the
                // driver wrote.
                DaqException.ThrowOnError(Native.DAQmxGetDelayFromSampClkDelayUnits(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets the units in which to express the delay. Refer to device documentation for allowable values; to determine if a device supports this property, refer to .</para>
            ///</summary>
            public virtual void SetDelayFromSampClkDelayUnits(DigitalWidthUnits2 data)
            {
                DaqException.ThrowOnError(Native.DAQmxSetDelayFromSampClkDelayUnits(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets the units in which to express the delay. Refer to device documentation for allowable values; to determine if a device supports this property, refer to .</para>
            ///</summary>
            public virtual void ResetDelayFromSampClkDelayUnits()
            {
                DaqException.ThrowOnError(Native.DAQmxResetDelayFromSampClkDelayUnits(handle), logger);
            }

            #endregion
            #region DelayFromSampClkDelayUnitsEx

            ///<summary>
            ///<para>Gets the units in which to express the delay. Supports the following devices: </para>
            ///</summary>
            public virtual void GetDelayFromSampClkDelayUnitsEx(string deviceNames, out DigitalWidthUnits2 data)
            {
                // The device names are converted to UTF-8 bytes for the native call, which selects
                // the devices the property applies to.
                var convertedDeviceNames = Utf8.ConvertString(deviceNames);

                // The value starts at zero before the ref call, as in the task-wide getter.
                data = (DigitalWidthUnits2)0;
                DaqException.ThrowOnError(Native.DAQmxGetDelayFromSampClkDelayUnitsEx(handle, convertedDeviceNames, ref data), logger);
            }

            ///<summary>
            ///<para>Gets the units in which to express the delay. Supports the following devices: </para>
            ///</summary>
            public virtual void SetDelayFromSampClkDelayUnitsEx(string deviceNames, DigitalWidthUnits2 data)
            {
                // The device list is converted before the value is sent, so both arguments are
                // ready before the driver call.
                var convertedDeviceNames = Utf8.ConvertString(deviceNames);

                DaqException.ThrowOnError(Native.DAQmxSetDelayFromSampClkDelayUnitsEx(handle, convertedDeviceNames, data), logger);
            }

            ///<summary>
            ///<para>Gets the units in which to express the delay. Supports the following devices: </para>
            ///</summary>
            public virtual void ResetDelayFromSampClkDelayUnitsEx(string deviceNames)
            {
                // Reset with a device list affects only the named devices rather than the whole
                // task.
                var convertedDeviceNames = Utf8.ConvertString(deviceNames);

                DaqException.ThrowOnError(Native.DAQmxResetDelayFromSampClkDelayUnitsEx(handle, convertedDeviceNames), logger);
            }
            #endregion

            #endregion
            #region DelayFromSampClkDelay

            #region DelayFromSampClkDelay
            
            ///<summary>
            ///<para>Gets the amount of time to wait after receiving the sample clock edge    before transferring the sample to be acquired to the on-board memory of the device.    (Refer to device documentation for allowable ranges;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void GetDelayFromSampClkDelay(out double data)
            {
                // Starts at zero so the ref argument is defined before the native call.
                data = 0.0;
                DaqException.ThrowOnError(Native.DAQmxGetDelayFromSampClkDelay(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets the amount of time to wait after receiving the sample clock edge    before transferring the sample to be acquired to the on-board memory of the device.    (Refer to device documentation for allowable ranges;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void SetDelayFromSampClkDelay(double data)
            {
                DaqException.ThrowOnError(Native.DAQmxSetDelayFromSampClkDelay(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets the amount of time to wait after receiving the sample clock edge    before transferring the sample to be acquired to the on-board memory of the device.    (Refer to device documentation for allowable ranges;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void ResetDelayFromSampClkDelay()
            {
                DaqException.ThrowOnError(Native.DAQmxResetDelayFromSampClkDelay(handle), logger);
            }

            #endregion
            #region DelayFromSampClkDelayEx

            ///<summary>
            ///<para>Gets the amount of time to wait after receiving the sample clock edge    before transferring the sample to be acquired to the on-board memory of the device.    (Refer to device documentation for allowable ranges)     Supports the following devices: </para>
            ///</summary>
            public virtual void GetDelayFromSampClkDelayEx(string deviceNames, out double data)
            {
                // The device list is converted to UTF-8 before the call.
                var convertedDeviceNames = Utf8.ConvertString(deviceNames);

                data = 0.0;
                DaqException.ThrowOnError(Native.DAQmxGetDelayFromSampClkDelayEx(handle, convertedDeviceNames, ref data), logger);
            }

            ///<summary>
            ///<para>Gets the amount of time to wait after receiving the sample clock edge    before transferring the sample to be acquired to the on-board memory of the device.    (Refer to device documentation for allowable ranges)     Supports the following devices: </para>
            ///</summary>
            public virtual void SetDelayFromSampClkDelayEx(string deviceNames, double data)
            {
                var convertedDeviceNames = Utf8.ConvertString(deviceNames);

                DaqException.ThrowOnError(Native.DAQmxSetDelayFromSampClkDelayEx(handle, convertedDeviceNames, data), logger);
            }

            ///<summary>
            ///<para>Gets the amount of time to wait after receiving the sample clock edge    before transferring the sample to be acquired to the on-board memory of the device.    (Refer to device documentation for allowable ranges)     Supports the following devices: </para>
            ///</summary>
            public virtual void ResetDelayFromSampClkDelayEx(string deviceNames)
            {
                var convertedDeviceNames = Utf8.ConvertString(deviceNames);

                DaqException.ThrowOnError(Native.DAQmxResetDelayFromSampClkDelayEx(handle, convertedDeviceNames), logger);
            }
            #endregion

            #endregion
            #endregion

            #region AIConvDigFltr Properties

            #region AIConvDigFltrEnable

            #region AIConvDigFltrEnable
            
            ///<summary>
            ///<para>Gets whether to the device removes glitches shorter than the value returned    by AIConvDigFltrMinPulseWidth from the A/D conversion pulses.    Set the value to None when counting the A/D conversion pulses externally.    (Refer to device documentation for allowable values;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void GetAIConvDigFltrEnable(out int data)
            {
                // The flag travels as an int rather than a bool, matching the native signature.
                data = 0;
                DaqException.ThrowOnError(Native.DAQmxGetAIConvDigFltrEnable(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets whether to the device removes glitches shorter than the value returned    by AIConvDigFltrMinPulseWidth from the A/D conversion pulses.    Set the value to None when counting the A/D conversion pulses externally.    (Refer to device documentation for allowable values;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void SetAIConvDigFltrEnable(int data)
            {
                // The int flag is passed to the driver as is, with no range check here.
                DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrEnable(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets whether to the device removes glitches shorter than the value returned    by AIConvDigFltrMinPulseWidth from the A/D conversion pulses.    Set the value to None when counting the A/D conversion pulses externally.    (Refer to device documentation for allowable values;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void ResetAIConvDigFltrEnable()
            {
                DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrEnable(handle), logger);
            }

            #endregion
            #region AIConvDigFltrEnableEx

            ///<summary>
            ///<para>Gets whether to the device removes glitches shorter than the value returned    by AIConvDigFltrMinPulseWidth from the A/D conversion pulses.    Set the value to None when counting the A/D conversion pulses externally.    (Refer to device documentation for allowable values;     ) Supports the following devices: </para>
            ///</summary>
            public virtual void GetAIConvDigFltrEnableEx(string deviceNames, out int data)
            {
                // The device list is converted to UTF-8 before the call.
                var convertedDeviceNames = Utf8.ConvertString(deviceNames);

                // Starts at zero before the ref call.
                data = 0;
                DaqException.ThrowOnError(Native.DAQmxGetAIConvDigFltrEnableEx(handle, convertedDeviceNames, ref data), logger);
            }

            ///<summary>
            ///<para>Gets whether to the device removes glitches shorter than the value returned    by AIConvDigFltrMinPulseWidth from the A/D conversion pulses.    Set the value to None when counting the A/D conversion pulses externally.    (Refer to device documentation for allowable values;     to determine if a device supports this property, refer to .) Supports the following devices: </para>
            ///</summary>
            public virtual void SetAIConvDigFltrEnableEx(string deviceNames, int data)
            {
                var convertedDeviceNames = Utf8.ConvertString(deviceNames);

                DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrEnableEx(handle, convertedDeviceNames, data), logger);
            }

            ///<summary>
            ///<para>Gets whether to the device removes glitches shorter than the value returned    by AIConvDigFltrMinPulseWidth from the A/D conversion pulses.    Set the value to None when counting the A/D conversion pulses externally.    (Refer to device documentation for allowable values;     to determine if a device supports this property, refer to .) Supports the following devices: </para>
            ///</summary>
            public virtual void ResetAIConvDigFltrEnableEx(string deviceNames)
            {
                var convertedDeviceNames = Utf8.ConvertString(deviceNames);

                DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrEnableEx(handle, convertedDeviceNames), logger);
            }
            #endregion

            #endregion
            #region AIConvDigFltrMinPulseWidth

            #region AIConvDigFltrMinPulseWidth
            
            ///<summary>
            ///<para>Gets in seconds the minimum pulse width the filter recognizes as a valid A/D conversion pulse.    (Refer to device documentation for allowable ranges;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void GetAIConvDigFltrMinPulseWidth(out double data)
            {
                // Starts at zero before the ref call.
                data = 0.0;
                DaqException.ThrowOnError(Native.DAQmxGetAIConvDigFltrMinPulseWidth(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets in seconds the minimum pulse width the filter recognizes as a valid A/D conversion pulse.    (Refer to device documentation for allowable ranges;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void SetAIConvDigFltrMinPulseWidth(double data)
            {
                DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrMinPulseWidth(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets in seconds the minimum pulse width the filter recognizes as a valid A/D conversion pulse.    (Refer to device documentation for allowable ranges;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void ResetAIConvDigFltrMinPulseWidth()
            {
                DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrMinPulseWidth(handle), logger);
            }

            #endregion
            #region AIConvDigFltrMinPulseWidthEx

            ///<summary>
            ///<para>Gets in seconds the minimum pulse width the filter recognizes as a valid A/D conversion pulse.    (Refer to device documentation for allowable ranges)     Supports the following devices: </para>
            ///</summary>
            public virtual void GetAIConvDigFltrMinPulseWidthEx(string deviceNames, out double data)
            {
                // The device list is converted to UTF-8 before the call.
                var convertedDeviceNames = Utf8.ConvertString(deviceNames);

                data = 0.0;
                DaqException.ThrowOnError(Native.DAQmxGetAIConvDigFltrMinPulseWidthEx(handle, convertedDeviceNames, ref data), logger);
            }

            ///<summary>
            ///<para>Gets in seconds the minimum pulse width the filter recognizes as a valid A/D conversion pulse.    (Refer to device documentation for allowable ranges)     Supports the following devices: </para>
            ///</summary>
            public virtual void SetAIConvDigFltrMinPulseWidthEx(string deviceNames, double data)
            {
                var convertedDeviceNames = Utf8.ConvertString(deviceNames);

                DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrMinPulseWidthEx(handle, convertedDeviceNames, data), logger);
            }

            ///<summary>
            ///<para>Gets in seconds the minimum pulse width the filter recognizes as a valid A/D conversion pulse.    (Refer to device documentation for allowable ranges)     Supports the following devices: </para>
            ///</summary>
            public virtual void ResetAIConvDigFltrMinPulseWidthEx(string deviceNames)
            {
                var convertedDeviceNames = Utf8.ConvertString(deviceNames);

                DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrMinPulseWidthEx(handle, convertedDeviceNames), logger);
            }
            #endregion

            #endregion
            #region AIConvDigFltrTimebaseSrc

            #region AIConvDigFltrTimebaseSrc
            
            ///<summary>
            ///<para>Gets the terminal of the signal to use as the timebase of the A/D conversion pulse filter.    (Refer to device documentation for allowable values;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void GetAIConvDigFltrTimebaseSrc(out string data)
            {
                int32 result;
                int unsafeBufferSize = 0;
                Utf8.Builder unsafeString;
                do
                {
                    unsafeString = new Utf8.Builder(unsafeBufferSize);
                    // The first pass uses a zero-size buffer, so the native call only reports the
                    // length it needs and writes no text.
                    result = Native.DAQmxGetAIConvDigFltrTimebaseSrc(handle, unsafeString.Bytes, (uint32)unsafeBufferSize);
                    // These two codes restart the size query from zero instead of ending the loop,
                    // so the next pass asks again for the required length.
                    if (result == -200234 || result == 200026)
                    {
                        unsafeBufferSize = 0;
                        continue;
                    }
                    // The loop ends on an error or a zero result, or after any pass made with a
                    // nonzero buffer. At most one sizing pass and one filling pass run between
                    // restarts.
                    if (result <= 0 || unsafeBufferSize != 0)
                    {
                        break;
                    }
                    // A positive result on the sizing pass is the length to allocate next. For
                    // example, a result of 12 gives a 12-byte builder for the second call.
                    unsafeBufferSize = result;
                }
                while(true);
                // The text is read from the builder before the error check, so the last buffer is
                // converted even when the call failed.
                data = unsafeString.ToString();
                // Any negative code left from the last pass, including one from the filling pass,
                // becomes an exception here.
                DaqException.ThrowOnError(result, logger);
            }
            
            ///<summary>
            ///<para>Gets the terminal of the signal to use as the timebase of the A/D conversion pulse filter.    (Refer to device documentation for allowable values;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void SetAIConvDigFltrTimebaseSrc(string data)
            {
                // The terminal name is converted to UTF-8 bytes before it is passed to the driver.
                var unsafeData = Utf8.ConvertString(data);
                DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrTimebaseSrc(handle, unsafeData), logger);
            }
            
            ///<summary>
            ///<para>Gets the terminal of the signal to use as the timebase of the A/D conversion pulse filter.    (Refer to device documentation for allowable values;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void ResetAIConvDigFltrTimebaseSrc()
            {
                DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrTimebaseSrc(handle), logger);
            }

            #endregion
            #region AIConvDigFltrTimebaseSrcEx

            ///<summary>
            ///<para>Gets the terminal of the signal to use as the timebase of the A/D conversion pulse filter.    (Refer to device documentation for allowable values;     to determine if a device supports this property, refer to .) Supports the following devices: </para>
            ///</summary>
            public virtual void GetAIConvDigFltrTimebaseSrcEx(string deviceNames, out string data)
            {
                // The device-name list is converted once, outside the loop, and reused on every
                // sizing and filling pass.
                var convertedDeviceNames = Utf8.ConvertString(deviceNames);

                int32 result;
                int unsafeBufferSize = 0;
                Utf8.Builder unsafeString;
                do
                {
                    // A new builder is allocated on each pass, so a restart after the two special
                    // codes drops the earlier buffer.
                    unsafeString = new Utf8.Builder(unsafeBufferSize);
                    result = Native.DAQmxGetAIConvDigFltrTimebaseSrcEx(handle, convertedDeviceNames, unsafeString.Bytes, (uint32)unsafeBufferSize);
                    // These are the same restart codes as in the task-wide getter. Both the sizing
                    // pass and the filling pass can send the loop back to a zero-size query.
                    if (result == -200234 || result == 200026)
                    {
                        unsafeBufferSize = 0;
                        continue;
                    }
                    // Same exit rule as the task-wide form: an error, a zero result, or any call
                    // made with a nonzero buffer ends the loop.
                    if (result <= 0 || unsafeBufferSize != 0)
                    {
                        break;
                    }
                    unsafeBufferSize = result;
                }
                while(true);
                // The string is built before the result is checked, so the conversion also runs
                // when the driver returned an error.
                data = unsafeString.ToString();
                DaqException.ThrowOnError(result, logger);
            }

            ///<summary>
            ///<para>Gets the terminal of the signal to use as the timebase of the A/D conversion pulse filter.    (Refer to device documentation for allowable values;     to determine if a device supports this property, refer to .) Supports the following devices: </para>
            ///</summary>
            public virtual void SetAIConvDigFltrTimebaseSrcEx(string deviceNames, string data)
            {
                // Both the device list and the terminal name are converted to UTF-8 before the
                // single native call.
                var convertedDeviceNames = Utf8.ConvertString(deviceNames);
                byte[] unsafeData;
                unsafeData = Utf8.ConvertString(data);
                DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrTimebaseSrcEx(handle, convertedDeviceNames, unsafeData), logger);
            }

            ///<summary>
            ///<para>Gets the terminal of the signal to use as the timebase of the A/D conversion pulse filter.    (Refer to device documentation for allowable values;     to determine if a device supports this property, refer to .) Supports the following devices: </para>
            ///</summary>
            public virtual void ResetAIConvDigFltrTimebaseSrcEx(string deviceNames)
            {
                var convertedDeviceNames = Utf8.ConvertString(deviceNames);

                DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrTimebaseSrcEx(handle, convertedDeviceNames), logger);
            }
            #endregion

            #endregion
            #region AIConvDigFltrTimebaseRate

            #region AIConvDigFltrTimebaseRate
            
            ///<summary>
            ///<para>Gets the rate of the A/D conversion pulse filter timebase.    Specify this value in Hz.    (Refer to device documentation for allowable ranges;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void GetAIConvDigFltrTimebaseRate(out double data)
            {
                // Starts at zero before the ref call.
                data = 0.0;
                DaqException.ThrowOnError(Native.DAQmxGetAIConvDigFltrTimebaseRate(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets the rate of the A/D conversion pulse filter timebase.    Specify this value in Hz.    (Refer to device documentation for allowable ranges;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void SetAIConvDigFltrTimebaseRate(double data)
            {
                DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrTimebaseRate(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets the rate of the A/D conversion pulse filter timebase.    Specify this value in Hz.    (Refer to device documentation for allowable ranges;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void ResetAIConvDigFltrTimebaseRate()
            {
                DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrTimebaseRate(handle), logger);
            }

            #endregion
            #region AIConvDigFltrTimebaseRateEx

            ///<summary>
            ///<para>Gets the rate of the A/D conversion pulse filter timebase.    Specify this value in Hz.    (Refer to device documentation for allowable ranges)     Supports the following devices: </para>
            ///</summary>
            public virtual void GetAIConvDigFltrTimebaseRateEx(string deviceNames, out double data)
            {
                // The device list is converted to UTF-8 before the call.
                var convertedDeviceNames = Utf8.ConvertString(deviceNames);

                data = 0.0;
                DaqException.ThrowOnError(Native.DAQmxGetAIConvDigFltrTimebaseRateEx(handle, convertedDeviceNames, ref data), logger);
            }

            ///<summary>
            ///<para>Gets the rate of the A/D conversion pulse filter timebase.    Specify this value in Hz.    (Refer to device documentation for allowable ranges)     Supports the following devices: </para>
            ///</summary>
            public virtual void SetAIConvDigFltrTimebaseRateEx(string deviceNames, double data)
            {
                var convertedDeviceNames = Utf8.ConvertString(deviceNames);

                DaqException.ThrowOnError(Native.DAQmxSetAIConvDigFltrTimebaseRateEx(handle, convertedDeviceNames, data), logger);
            }

            ///<summary>
            ///<para>Gets the rate of the A/D conversion pulse filter timebase.    Specify this value in Hz.    (Refer to device documentation for allowable ranges)     Supports the following devices: </para>
            ///</summary>
            public virtual void ResetAIConvDigFltrTimebaseRateEx(string deviceNames)
            {
                var convertedDeviceNames = Utf8.ConvertString(deviceNames);

                DaqException.ThrowOnError(Native.DAQmxResetAIConvDigFltrTimebaseRateEx(handle, convertedDeviceNames), logger);
            }
            #endregion

            #endregion
            #endregion

            #region AIConvDigSync Properties

            #region AIConvDigSyncEnable

            #region AIConvDigSyncEnable
            
            ///<summary>
            ///<para>Gets whether to synchronize the detection of A/D conversion pulses to the sample clock.</para>
            ///</summary>
            public virtual void GetAIConvDigSyncEnable(out int data)
            {
                // The flag is exchanged as an int, matching the native signature.
                data = 0;
                DaqException.ThrowOnError(Native.DAQmxGetAIConvDigSyncEnable(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets whether to synchronize the detection of A/D conversion pulses to the sample clock.</para>
            ///</summary>
            public virtual void SetAIConvDigSyncEnable(int data)
            {
                DaqException.ThrowOnError(Native.DAQmxSetAIConvDigSyncEnable(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets whether to synchronize the detection of A/D conversion pulses to the sample clock.</para>
            ///</summary>
            public virtual void ResetAIConvDigSyncEnable()
            {
                DaqException.ThrowOnError(Native.DAQmxResetAIConvDigSyncEnable(handle), logger);
            }

            #endregion
            #region AIConvDigSyncEnableEx

            ///<summary>
            ///<para>Gets whether to synchronize the detection of A/D conversion pulses    to the sample clock.     Supports the following devices: </para>
            ///</summary>
            public virtual void GetAIConvDigSyncEnableEx(string deviceNames, out int data)
            {
                // The device list is converted to UTF-8 before the call.
                var convertedDeviceNames = Utf8.ConvertString(deviceNames);

                data = 0;
                DaqException.ThrowOnError(Native.DAQmxGetAIConvDigSyncEnableEx(handle, convertedDeviceNames, ref data), logger);
            }

            ///<summary>
            ///<para>Gets whether to synchronize the detection of A/D conversion pulses    to the sample clock.     Supports the following devices: </para>
            ///</summary>
            public virtual void SetAIConvDigSyncEnableEx(string deviceNames, int data)
            {
                var convertedDeviceNames = Utf8.ConvertString(deviceNames);

                DaqException.ThrowOnError(Native.DAQmxSetAIConvDigSyncEnableEx(handle, convertedDeviceNames, data), logger);
            }

            ///<summary>
            ///<para>Gets whether to synchronize the detection of A/D conversion pulses    to the sample clock.     Supports the following devices: </para>
            ///</summary>
            public virtual void ResetAIConvDigSyncEnableEx(string deviceNames)
            {
                var convertedDeviceNames = Utf8.ConvertString(deviceNames);

                DaqException.ThrowOnError(Native.DAQmxResetAIConvDigSyncEnableEx(handle, convertedDeviceNames), logger);
            }
            #endregion

            #endregion
            #endregion

            #region Timing Properties

            #region MasterTimebaseRate

            #region MasterTimebaseRate
            
            ///<summary>
            ///<para>Gets the rate of the Master Timebase.    The Master Timebase is the input to the onboard clock    generation hardware.    (Refer to device documentation for allowable values and ranges;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void GetMasterTimebaseRate(out double data)
            {
                // Starts at zero before the ref call.
                data = 0.0;
                DaqException.ThrowOnError(Native.DAQmxGetMasterTimebaseRate(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets the rate of the Master Timebase.    The Master Timebase is the input to the onboard clock    generation hardware.    (Refer to device documentation for allowable values and ranges;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void SetMasterTimebaseRate(double data)
            {
                DaqException.ThrowOnError(Native.DAQmxSetMasterTimebaseRate(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets the rate of the Master Timebase.    The Master Timebase is the input to the onboard clock    generation hardware.    (Refer to device documentation for allowable values and ranges;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void ResetMasterTimebaseRate()
            {
                DaqException.ThrowOnError(Native.DAQmxResetMasterTimebaseRate(handle), logger);
            }

            #endregion
            #endregion

            #region MasterTimebaseSrc

            #region MasterTimebaseSrc
            
            ///<summary>
            ///<para>Gets the terminal of the signal to use as the Master Timebase.    (Refer to device documentation for allowable values;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void GetMasterTimebaseSrc(out string data)
            {
                int32 result;
                int unsafeBufferSize = 0;
                Utf8.Builder unsafeString;
                do
                {
                    // Each pass allocates a builder of the current size. Zero means the native
                    // call only reports the length it needs.
                    unsafeString = new Utf8.Builder(unsafeBufferSize);
                    result = Native.DAQmxGetMasterTimebaseSrc(handle, unsafeString.Bytes, (uint32)unsafeBufferSize);
                    // These two codes reset the size to zero and repeat the length query rather
                    // than being returned to the caller.
                    if (result == -200234 || result == 200026)
                    {
                        unsafeBufferSize = 0;
                        continue;
                    }
                    // A positive result with a zero buffer is a length request. Any other outcome,
                    // including the filling call, stops the loop.
                    if (result <= 0 || unsafeBufferSize != 0)
                    {
                        break;
                    }
                    unsafeBufferSize = result;
                }
                while(true);
                // The builder is converted before the error check, so the conversion also runs on
                // failure.
                data = unsafeString.ToString();
                DaqException.ThrowOnError(result, logger);
            }
            
            ///<summary>
            ///<para>Gets the terminal of the signal to use as the Master Timebase.    (Refer to device documentation for allowable values;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void SetMasterTimebaseSrc(string data)
            {
                // The terminal name is converted to UTF-8 bytes before the call.
                var unsafeData = Utf8.ConvertString(data);
                DaqException.ThrowOnError(Native.DAQmxSetMasterTimebaseSrc(handle, unsafeData), logger);
            }
            
            ///<summary>
            ///<para>Gets the terminal of the signal to use as the Master Timebase.    (Refer to device documentation for allowable values;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void ResetMasterTimebaseSrc()
            {
                DaqException.ThrowOnError(Native.DAQmxResetMasterTimebaseSrc(handle), logger);
            }

            #endregion
            #endregion

            #region RefClkRate

            #region RefClkRate
            
            ///<summary>
            ///<para>Gets the rate of the Reference Clock.    (Refer to device documentation for allowable values;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void GetRefClkRate(out double data)
            {
                // Starts at zero before the ref call.
                data = 0.0;
                DaqException.ThrowOnError(Native.DAQmxGetRefClkRate(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets the rate of the Reference Clock.    (Refer to device documentation for allowable values;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void SetRefClkRate(double data)
            {
                DaqException.ThrowOnError(Native.DAQmxSetRefClkRate(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets the rate of the Reference Clock.    (Refer to device documentation for allowable values;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void ResetRefClkRate()
            {
                DaqException.ThrowOnError(Native.DAQmxResetRefClkRate(handle), logger);
            }

            #endregion
            #endregion

            #region RefClkSrc

            #region RefClkSrc
            
            ///<summary>
            ///<para>Gets the terminal of the signal to use as the Reference Clock.    (Refer to device documentation for allowable values;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void GetRefClkSrc(out string data)
            {
                int32 result;
                int unsafeBufferSize = 0;
                Utf8.Builder unsafeString;
                do
                {
                    // Same two-pass pattern: size query first, then a fill with exactly the length
                    // the driver reported.
                    unsafeString = new Utf8.Builder(unsafeBufferSize);
                    result = Native.DAQmxGetRefClkSrc(handle, unsafeString.Bytes, (uint32)unsafeBufferSize);
                    // These codes send the loop back to a fresh zero-size query.
                    if (result == -200234 || result == 200026)
                    {
                        unsafeBufferSize = 0;
                        continue;
                    }
                    // The loop stops on an error, on zero, or after the filling pass.
                    if (result <= 0 || unsafeBufferSize != 0)
                    {
                        break;
                    }
                    unsafeBufferSize = result;
                }
                while(true);
                // Conversion happens before the error is raised.
                data = unsafeString.ToString();
                DaqException.ThrowOnError(result, logger);
            }
            
            ///<summary>
            ///<para>Gets the terminal of the signal to use as the Reference Clock.    (Refer to device documentation for allowable values;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void SetRefClkSrc(string data)
            {
                // The terminal name is converted to UTF-8 bytes before the call.
                var unsafeData = Utf8.ConvertString(data);
                DaqException.ThrowOnError(Native.DAQmxSetRefClkSrc(handle, unsafeData), logger);
            }
            
            ///<summary>
            ///<para>Gets the terminal of the signal to use as the Reference Clock.    (Refer to device documentation for allowable values;     to determine if a device supports this property, refer to .)</para>
            ///</summary>
            public virtual void ResetRefClkSrc()
            {
                DaqException.ThrowOnError(Native.DAQmxResetRefClkSrc(handle), logger);
            }

            #endregion
            #endregion

            #region SyncPulseType

            #region SyncPulseType
            
            ///<summary>
            ///<para>Gets how to detect synchronization pulse events, including the period and width of a detected synchronization pulse.</para>
            ///</summary>
            public virtual void GetSyncPulseType(out SyncPulseType data)
            {
                // Starts at zero before the ref call.
                data = (SyncPulseType)0;
                DaqException.ThrowOnError(Native.DAQmxGetSyncPulseType(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets how to detect synchronization pulse events, including the period and width of a detected synchronization pulse.</para>
            ///</summary>
            public virtual void SetSyncPulseType(SyncPulseType data)
            {
                DaqException.ThrowOnError(Native.DAQmxSetSyncPulseType(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets how to detect synchronization pulse events, including the period and width of a detected synchronization pulse.</para>
            ///</summary>
            public virtual void ResetSyncPulseType()
            {
                DaqException.ThrowOnError(Native.DAQmxResetSyncPulseType(handle), logger);
            }

            #endregion
            #endregion

            #region SyncPulseSrc

            #region SyncPulseSrc
            
            ///<summary>
            ///<para>Gets the input terminal of the signal to use as the synchronization pulse.</para>
            ///</summary>
            public virtual void GetSyncPulseSrc(out string data)
            {
                int32 result;
                int unsafeBufferSize = 0;
                Utf8.Builder unsafeString;
                do
                {
                    // Same two-pass pattern: size query first, then a fill with the reported
                    // length.
                    unsafeString = new Utf8.Builder(unsafeBufferSize);
                    result = Native.DAQmxGetSyncPulseSrc(handle, unsafeString.Bytes, (uint32)unsafeBufferSize);
                    // These codes restart sizing from zero instead of ending the loop.
                    if (result == -200234 || result == 200026)
                    {
                        unsafeBufferSize = 0;
                        continue;
                    }
                    // The loop stops on an error, on zero, or after the filling pass.
                    if (result <= 0 || unsafeBufferSize != 0)
                    {
                        break;
                    }
                    unsafeBufferSize = result;
                }
                while(true);
                // Conversion happens before the error is raised.
                data = unsafeString.ToString();
                DaqException.ThrowOnError(result, logger);
            }
            
            ///<summary>
            ///<para>Gets the input terminal of the signal to use as the synchronization pulse.</para>
            ///</summary>
            public virtual void SetSyncPulseSrc(string data)
            {
                // The terminal name is converted to UTF-8 bytes before the call.
                var unsafeData = Utf8.ConvertString(data);
                DaqException.ThrowOnError(Native.DAQmxSetSyncPulseSrc(handle, unsafeData), logger);
            }
            
            ///<summary>
            ///<para>Gets the input terminal of the signal to use as the synchronization pulse.</para>
            ///</summary>
            public virtual void ResetSyncPulseSrc()
            {
                DaqException.ThrowOnError(Native.DAQmxResetSyncPulseSrc(handle), logger);
            }

            #endregion
            #endregion

            #region SyncPulseTimeWhen

            #region SyncPulseTimeWhen
            
            ///<summary>
            ///<para>Gets the time when the pulse occured.    This time is reported in the units specified by SyncPulseTimeTimescale.</para>
            ///</summary>
            
            public virtual void GetSyncPulseTimeWhen(out PrecisionDateTime data)
            {
                // The native struct is created here so that it holds a defined value before the
                // out call.
                var native = new CVIAbsoluteTime();
                var result = Native.DAQmxGetSyncPulseTimeWhen(handle, out native);
                // The timestamp is converted before the result is checked, so the conversion runs
                // whether or not the native call succeeded.
                data = DaqTypeConversion.CVIAbsoluteTimeToPrecisionDateTime(native);
                // The error is raised only after the out parameter has been assigned.
                DaqException.ThrowOnError(result, logger);
            }
            
            ///<summary>
            ///<para>Gets the time when the pulse occured.    This time is reported in the units specified by SyncPulseTimeTimescale.</para>
            ///</summary>
            
            public virtual void GetSyncPulseTimeWhen(out System.DateTime data)
            {
                // This overload differs from the one above only in the managed target type. The
                // native query is the same.
                var native = new CVIAbsoluteTime();
                var result = Native.DAQmxGetSyncPulseTimeWhen(handle, out native);
                // The conversion to DateTime runs before the error check, as in the
                // PrecisionDateTime overload.
                data = DaqTypeConversion.CVIAbsoluteTimeToDateTime(native);
                DaqException.ThrowOnError(result, logger);
            }
            
            ///<summary>
            ///<para>Gets the time when the pulse occured.    This time is reported in the units specified by SyncPulseTimeTimescale.</para>
            ///</summary>
            
            public virtual void SetSyncPulseTimeWhen(PrecisionDateTime data)
            {
                // The managed time is converted to the native absolute-time struct before the
                // call, so a conversion failure happens before the driver is reached.
                var native = DaqTypeConversion.PrecisionDateTimeToCVIAbsoluteTime(data);
                DaqException.ThrowOnError(Native.DAQmxSetSyncPulseTimeWhen(handle, native), logger);
            }
            
            ///<summary>
            ///<para>Gets the time when the pulse occured.    This time is reported in the units specified by SyncPulseTimeTimescale.</para>
            ///</summary>
            
            public virtual void SetSyncPulseTimeWhen(System.DateTime data)
            {
                // This uses the DateTime conversion path. Otherwise it is identical to the
                // PrecisionDateTime setter.
                var native = DaqTypeConversion.DateTimeToCVIAbsoluteTime(data);
                DaqException.ThrowOnError(Native.DAQmxSetSyncPulseTimeWhen(handle, native), logger);
            }
            
            ///<summary>
            ///<para>Gets the time when the pulse occured.    This time is reported in the units specified by SyncPulseTimeTimescale.</para>
            ///</summary>
            
            public virtual void ResetSyncPulseTimeWhen()
            {
                DaqException.ThrowOnError(Native.DAQmxResetSyncPulseTimeWhen(handle), logger);
            }

            #endregion
            #endregion

            #region SyncPulseTimeTimescale

            #region SyncPulseTimeTimescale
            
            ///<summary>
            ///<para>Gets the timescale to use when reporting the synchronization pulse time.</para>
            ///</summary>
            public virtual void GetSyncPulseTimeTimescale(out Timescale2 data)
            {
                // Starts at zero before the ref call.
                data = (Timescale2)0;
                DaqException.ThrowOnError(Native.DAQmxGetSyncPulseTimeTimescale(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets the timescale to use when reporting the synchronization pulse time.</para>
            ///</summary>
            public virtual void SetSyncPulseTimeTimescale(Timescale2 data)
            {
                DaqException.ThrowOnError(Native.DAQmxSetSyncPulseTimeTimescale(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets the timescale to use when reporting the synchronization pulse time.</para>
            ///</summary>
            public virtual void ResetSyncPulseTimeTimescale()
            {
                DaqException.ThrowOnError(Native.DAQmxResetSyncPulseTimeTimescale(handle), logger);
            }

            #endregion
            #endregion

            #region SyncPulseSyncTime

            #region SyncPulseSyncTime
            
            ///<summary>
            ///<para>Gets a measure of accuracy of the time when a sync pulse occured.</para>
            ///</summary>
            public virtual void GetSyncPulseSyncTime(out double data)
            {
                // Read-only: no setter or reset is exposed for this value here.
                data = 0.0;
                DaqException.ThrowOnError(Native.DAQmxGetSyncPulseSyncTime(handle, ref data), logger);
            }

            #endregion
            #endregion

            #region SyncPulseMinDelayToStart

            #region SyncPulseMinDelayToStart
            
            ///<summary>
            ///<para>Gets the minimum delay in seconds between the detection of a synchronization pulse and the start of the Task.</para>
            ///</summary>
            public virtual void GetSyncPulseMinDelayToStart(out double data)
            {
                // Starts at zero before the ref call.
                data = 0.0;
                DaqException.ThrowOnError(Native.DAQmxGetSyncPulseMinDelayToStart(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets the minimum delay in seconds between the detection of a synchronization pulse and the start of the Task.</para>
            ///</summary>
            public virtual void SetSyncPulseMinDelayToStart(double data)
            {
                DaqException.ThrowOnError(Native.DAQmxSetSyncPulseMinDelayToStart(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets the minimum delay in seconds between the detection of a synchronization pulse and the start of the Task.</para>
            ///</summary>
            public virtual void ResetSyncPulseMinDelayToStart()
            {
                DaqException.ThrowOnError(Native.DAQmxResetSyncPulseMinDelayToStart(handle), logger);
            }

            #endregion
            #endregion

            #region SyncPulseResetTime

            #region SyncPulseResetTime
            
            ///<summary>
            ///<para>Gets the new periodicity of the synchronization pulse in seconds once you detect the initial pulse.</para>
            ///</summary>
            public virtual void GetSyncPulseResetTime(out double data)
            {
                // Read-only: only a getter is exposed here.
                data = 0.0;
                DaqException.ThrowOnError(Native.DAQmxGetSyncPulseResetTime(handle, ref data), logger);
            }

            #endregion
            #endregion

            #region SyncPulseResetDelay

            #region SyncPulseResetDelay
            
            ///<summary>
            ///<para>Gets the interval between pulses in seconds to ignore before rearming the   triggering functionality.</para>
            ///</summary>
            public virtual void GetSyncPulseResetDelay(out double data)
            {
                // Starts at zero before the ref call.
                data = 0.0;
                DaqException.ThrowOnError(Native.DAQmxGetSyncPulseResetDelay(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets the interval between pulses in seconds to ignore before rearming the   triggering functionality.</para>
            ///</summary>
            public virtual void SetSyncPulseResetDelay(double data)
            {
                DaqException.ThrowOnError(Native.DAQmxSetSyncPulseResetDelay(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets the interval between pulses in seconds to ignore before rearming the   triggering functionality.</para>
            ///</summary>
            public virtual void ResetSyncPulseResetDelay()
            {
                DaqException.ThrowOnError(Native.DAQmxResetSyncPulseResetDelay(handle), logger);
            }

            #endregion
            #endregion
            #endregion

            #region Timing - Clock Properties

            #region SyncPulseTerm

            #region SyncPulseTerm
            
            ///<summary>
            ///<para>Gets the terminal name of the Sync Pulse terminal.</para>
            ///</summary>
            public virtual void GetSyncPulseTerm(out string data)
            {
                int32 result;
                int unsafeBufferSize = 0;
                Utf8.Builder unsafeString;
                do
                {
                    // This property has only a getter here, and it uses the same query-then-fill
                    // loop as the other string properties.
                    unsafeString = new Utf8.Builder(unsafeBufferSize);
                    result = Native.DAQmxGetSyncPulseTerm(handle, unsafeString.Bytes, (uint32)unsafeBufferSize);
                    // These codes restart sizing from zero.
                    if (result == -200234 || result == 200026)
                    {
                        unsafeBufferSize = 0;
                        continue;
                    }
                    // The loop stops on an error, on zero, or after the filling pass.
                    if (result <= 0 || unsafeBufferSize != 0)
                    {
                        break;
                    }
                    unsafeBufferSize = result;
                }
                while(true);
                // Conversion happens before the error is raised.
                data = unsafeString.ToString();
                DaqException.ThrowOnError(result, logger);
            }
            #endregion

            #endregion

            #region SyncClkInterval

            #region SyncClkInterval
            
            ///<summary>
            ///<para>Gets in ticks the interval before the next pulse of the exported sync clock.</para>
            ///</summary>
            public virtual void GetSyncClkInterval(out uint data)
            {
                // The interval is unsigned, so negative values cannot be passed through this API.
                data = 0;
                DaqException.ThrowOnError(Native.DAQmxGetSyncClkInterval(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets in ticks the interval before the next pulse of the exported sync clock.</para>
            ///</summary>
            public virtual void SetSyncClkInterval(uint data)
            {
                // The unsigned value is passed to the driver unchanged.
                DaqException.ThrowOnError(Native.DAQmxSetSyncClkInterval(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets in ticks the interval before the next pulse of the exported sync clock.</para>
            ///</summary>
            public virtual void ResetSyncClkInterval()
            {
                DaqException.ThrowOnError(Native.DAQmxResetSyncClkInterval(handle), logger);
            }

            #endregion
            #endregion

            #region SampTimingEngine

            #region SampTimingEngine
            
            ///<summary>
            ///<para>Gets the timing engine which times the acquisition or generation.</para>
            ///</summary>
            public virtual void GetSampTimingEngine(out uint data)
            {
                // The engine is identified by an unsigned number passed straight through.
                data = 0;
                DaqException.ThrowOnError(Native.DAQmxGetSampTimingEngine(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets the timing engine which times the acquisition or generation.</para>
            ///</summary>
            public virtual void SetSampTimingEngine(uint data)
            {
                DaqException.ThrowOnError(Native.DAQmxSetSampTimingEngine(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets the timing engine which times the acquisition or generation.</para>
            ///</summary>
            public virtual void ResetSampTimingEngine()
            {
                DaqException.ThrowOnError(Native.DAQmxResetSampTimingEngine(handle), logger);
            }

            #endregion
            #endregion

            #region FirstSampTimestampEnable

            #region FirstSampTimestampEnable
            
            ///<summary>
            ///<para>Gets the whether to record the timestamps for the first sample.</para>
            ///</summary>
            public virtual void GetFirstSampTimestampEnable(out int data)
            {
                // The flag is exchanged as an int, matching the native signature.
                data = 0;
                DaqException.ThrowOnError(Native.DAQmxGetFirstSampTimestampEnable(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets the whether to record the timestamps for the first sample.</para>
            ///</summary>
            public virtual void SetFirstSampTimestampEnable(int data)
            {
                DaqException.ThrowOnError(Native.DAQmxSetFirstSampTimestampEnable(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets the whether to record the timestamps for the first sample.</para>
            ///</summary>
            public virtual void ResetFirstSampTimestampEnable()
            {
                DaqException.ThrowOnError(Native.DAQmxResetFirstSampTimestampEnable(handle), logger);
            }

            #endregion
            #endregion

            #region FirstSampTimestampTimescale

            #region FirstSampTimestampTimescale
            
            ///<summary>
            ///<para>Gets the timescale to use when reporting the timestamps for the first sample.</para>
            ///</summary>
            public virtual void GetFirstSampTimestampTimescale(out Timescale2 data)
            {
                // Starts at zero before the ref call.
                data = (Timescale2)0;
                DaqException.ThrowOnError(Native.DAQmxGetFirstSampTimestampTimescale(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets the timescale to use when reporting the timestamps for the first sample.</para>
            ///</summary>
            public virtual void SetFirstSampTimestampTimescale(Timescale2 data)
            {
                DaqException.ThrowOnError(Native.DAQmxSetFirstSampTimestampTimescale(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets the timescale to use when reporting the timestamps for the first sample.</para>
            ///</summary>
            public virtual void ResetFirstSampTimestampTimescale()
            {
                DaqException.ThrowOnError(Native.DAQmxResetFirstSampTimestampTimescale(handle), logger);
            }

            #endregion
            #endregion

            #region FirstSampTimestampVal

            #region FirstSampTimestampVal
            
            ///<summary>
            ///<para>Gets the value of the timestamp for the first sample.</para>
            ///</summary>
            
            public virtual void GetFirstSampTimestampVal(out PrecisionDateTime data)
            {
                // The struct is initialized before the out call.
                var native = new CVIAbsoluteTime();
                var result = Native.DAQmxGetFirstSampTimestampVal(handle, out native);
                // Conversion precedes the error check, so it also runs on failure.
                data = DaqTypeConversion.CVIAbsoluteTimeToPrecisionDateTime(native);
                DaqException.ThrowOnError(result, logger);
            }
            
            ///<summary>
            ///<para>Gets the value of the timestamp for the first sample.</para>
            ///</summary>
            
            public virtual void GetFirstSampTimestampVal(out System.DateTime data)
            {
                var native = new CVIAbsoluteTime();
                // The native query is the same as the PrecisionDateTime overload. Only the
                // conversion differs.
                var result = Native.DAQmxGetFirstSampTimestampVal(handle, out native);
                // Conversion precedes the error check.
                data = DaqTypeConversion.CVIAbsoluteTimeToDateTime(native);
                DaqException.ThrowOnError(result, logger);
            }
            #endregion

            #endregion

            #region FirstSampClkWhen

            #region FirstSampClkWhen
            
            ///<summary>
            ///<para>Gets the time of the first sample clock.</para>
            ///</summary>
            
            public virtual void GetFirstSampClkWhen(out PrecisionDateTime data)
            {
                // The struct is initialized before the out call.
                var native = new CVIAbsoluteTime();
                var result = Native.DAQmxGetFirstSampClkWhen(handle, out native);
                // Conversion precedes the error check.
                data = DaqTypeConversion.CVIAbsoluteTimeToPrecisionDateTime(native);
                DaqException.ThrowOnError(result, logger);
            }
            
            ///<summary>
            ///<para>Gets the time of the first sample clock.</para>
            ///</summary>
            
            public virtual void GetFirstSampClkWhen(out System.DateTime data)
            {
                var native = new CVIAbsoluteTime();
                // The native query is the same as the PrecisionDateTime overload.
                var result = Native.DAQmxGetFirstSampClkWhen(handle, out native);
                // Conversion precedes the error check.
                data = DaqTypeConversion.CVIAbsoluteTimeToDateTime(native);
                DaqException.ThrowOnError(result, logger);
            }
            
            ///<summary>
            ///<para>Gets the time of the first sample clock.</para>
            ///</summary>
            
            public virtual void SetFirstSampClkWhen(PrecisionDateTime data)
            {
                // The time is converted to the native struct before the driver call.
                var native = DaqTypeConversion.PrecisionDateTimeToCVIAbsoluteTime(data);
                DaqException.ThrowOnError(Native.DAQmxSetFirstSampClkWhen(handle, native), logger);
            }
            
            ///<summary>
            ///<para>Gets the time of the first sample clock.</para>
            ///</summary>
            
            public virtual void SetFirstSampClkWhen(System.DateTime data)
            {
                // This uses the DateTime conversion path. Otherwise it is identical to the
                // PrecisionDateTime setter.
                var native = DaqTypeConversion.DateTimeToCVIAbsoluteTime(data);
                DaqException.ThrowOnError(Native.DAQmxSetFirstSampClkWhen(handle, native), logger);
            }
            
            ///<summary>
            ///<para>Gets the time of the first sample clock.</para>
            ///</summary>
            
            public virtual void ResetFirstSampClkWhen()
            {
                DaqException.ThrowOnError(Native.DAQmxResetFirstSampClkWhen(handle), logger);
            }
            #endregion

            #endregion

            #region FirstSampClkTimescale

            #region FirstSampClkTimescale
            
            ///<summary>
            ///<para>Gets the timescale to use when you report the time of the first sample clock.</para>
            ///</summary>
            public virtual void GetFirstSampClkTimescale(out Timescale2 data)
            {
                // Starts at zero before the ref call.
                data = (Timescale2)0;
                DaqException.ThrowOnError(Native.DAQmxGetFirstSampClkTimescale(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets the timescale to use when you report the time of the first sample clock.</para>
            ///</summary>
            public virtual void SetFirstSampClkTimescale(Timescale2 data)
            {
                DaqException.ThrowOnError(Native.DAQmxSetFirstSampClkTimescale(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets the timescale to use when you report the time of the first sample clock.</para>
            ///</summary>
            public virtual void ResetFirstSampClkTimescale()
            {
                DaqException.ThrowOnError(Native.DAQmxResetFirstSampClkTimescale(handle), logger);
            }

            #endregion
            #endregion

            #region FirstSampClkOffset

            #region FirstSampClkOffset
            
            ///<summary>
            ///<para>Gets the precise time length between the first sample clock and the arm start trigger.</para>
            ///</summary>
            public virtual void GetFirstSampClkOffset(out double data)
            {
                // Starts at zero before the ref call.
                data = 0.0;
                DaqException.ThrowOnError(Native.DAQmxGetFirstSampClkOffset(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets the precise time length between the first sample clock and the arm start trigger.</para>
            ///</summary>
            public virtual void SetFirstSampClkOffset(double data)
            {
                DaqException.ThrowOnError(Native.DAQmxSetFirstSampClkOffset(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets the precise time length between the first sample clock and the arm start trigger.</para>
            ///</summary>
            public virtual void ResetFirstSampClkOffset()
            {
                DaqException.ThrowOnError(Native.DAQmxResetFirstSampClkOffset(handle), logger);
            }

            #endregion
            #endregion
            #endregion

            #region Trigger Properties

            #region Start Trigger

            #region StartTrigType

            #region StartTrigType
            
            ///<summary>
            ///<para>Gets the condition for starting the task.</para>
            ///</summary>
            public virtual void GetStartTrigType(out TriggerType10 data)
            {
                // Starts at zero before the ref call.
                data = (TriggerType10)0;
                DaqException.ThrowOnError(Native.DAQmxGetStartTrigType(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets the condition for starting the task.</para>
            ///</summary>
            public virtual void SetStartTrigType(TriggerType10 data)
            {
                DaqException.ThrowOnError(Native.DAQmxSetStartTrigType(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets the condition for starting the task.</para>
            ///</summary>
            public virtual void ResetStartTrigType()
            {
                DaqException.ThrowOnError(Native.DAQmxResetStartTrigType(handle), logger);
            }

            #endregion
            #endregion

            #region StartTrigTerm

            #region StartTrigTerm
            
            ///<summary>
            ///<para>Gets the terminal name of the Start Trigger terminal.</para>
            ///</summary>
            public virtual void GetStartTrigTerm(out string data)
            {
                int32 result;
                int unsafeBufferSize = 0;
                Utf8.Builder unsafeString;
                do
                {
                    // This is a read-only terminal name, read with the same two-pass buffer loop.
                    unsafeString = new Utf8.Builder(unsafeBufferSize);
                    result = Native.DAQmxGetStartTrigTerm(handle, unsafeString.Bytes, (uint32)unsafeBufferSize);
                    // These codes restart sizing from zero.
                    if (result == -200234 || result == 200026)
                    {
                        unsafeBufferSize = 0;
                        continue;
                    }
                    // The loop stops on an error, on zero, or after the filling pass.
                    if (result <= 0 || unsafeBufferSize != 0)
                    {
                        break;
                    }
                    unsafeBufferSize = result;
                }
                while(true);
                // Conversion happens before the error is raised.
                data = unsafeString.ToString();
                DaqException.ThrowOnError(result, logger);
            }
            #endregion

            #endregion
            #endregion

            #region Digital Edge Start Trigger

            #region DigEdgeStartTrigSrc

            #region DigEdgeStartTrigSrc
            
            ///<summary>
            ///<para>Gets the name of a terminal where there is a pulse you want to use as the source of the Start Trigger.</para>
            ///</summary>
            public virtual void GetDigEdgeStartTrigSrc(out string data)
            {
                int32 result;
                int unsafeBufferSize = 0;
                Utf8.Builder unsafeString;
                do
                {
                    // Same two-pass loop as the other string getters.
                    unsafeString = new Utf8.Builder(unsafeBufferSize);
                    result = Native.DAQmxGetDigEdgeStartTrigSrc(handle, unsafeString.Bytes, (uint32)unsafeBufferSize);
                    // These codes restart sizing from zero.
                    if (result == -200234 || result == 200026)
                    {
                        unsafeBufferSize = 0;
                        continue;
                    }
                    // The loop stops on an error, on zero, or after the filling pass.
                    if (result <= 0 || unsafeBufferSize != 0)
                    {
                        break;
                    }
                    unsafeBufferSize = result;
                }
                while(true);
                // Conversion happens before the error is raised.
                data = unsafeString.ToString();
                DaqException.ThrowOnError(result, logger);
            }
            
            ///<summary>
            ///<para>Gets the name of a terminal where there is a pulse you want to use as the source of the Start Trigger.</para>
            ///</summary>
            public virtual void SetDigEdgeStartTrigSrc(string data)
            {
                // The terminal name is converted to UTF-8 bytes before the call.
                var unsafeData = Utf8.ConvertString(data);
                DaqException.ThrowOnError(Native.DAQmxSetDigEdgeStartTrigSrc(handle, unsafeData), logger);
            }
            
            ///<summary>
            ///<para>Gets the name of a terminal where there is a pulse you want to use as the source of the Start Trigger.</para>
            ///</summary>
            public virtual void ResetDigEdgeStartTrigSrc()
            {
                DaqException.ThrowOnError(Native.DAQmxResetDigEdgeStartTrigSrc(handle), logger);
            }

            #endregion
            #endregion

            #region DigEdgeStartTrigEdge

            #region DigEdgeStartTrigEdge
            
            ///<summary>
            ///<para>Gets on which edge of a digital pulse the Start Trigger occurs.</para>
            ///</summary>
            public virtual void GetDigEdgeStartTrigEdge(out Edge1 data)
            {
                // Starts at zero before the ref call.
                data = (Edge1)0;
                DaqException.ThrowOnError(Native.DAQmxGetDigEdgeStartTrigEdge(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets on which edge of a digital pulse the Start Trigger occurs.</para>
            ///</summary>
            public virtual void SetDigEdgeStartTrigEdge(Edge1 data)
            {
                DaqException.ThrowOnError(Native.DAQmxSetDigEdgeStartTrigEdge(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets on which edge of a digital pulse the Start Trigger occurs.</para>
            ///</summary>
            public virtual void ResetDigEdgeStartTrigEdge()
            {
                DaqException.ThrowOnError(Native.DAQmxResetDigEdgeStartTrigEdge(handle), logger);
            }

            #endregion
            #endregion

            #region DigEdgeStartTrigDigFltrEnable

            #region DigEdgeStartTrigDigFltrEnable
            
            ///<summary>
            ///<para>Gets whether to apply a digital filter to the Start Trigger.</para>
            ///</summary>
            public virtual void GetDigEdgeStartTrigDigFltrEnable(out int data)
            {
                // The flag is exchanged as an int, matching the native signature.
                data = 0;
                DaqException.ThrowOnError(Native.DAQmxGetDigEdgeStartTrigDigFltrEnable(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets whether to apply a digital filter to the Start Trigger.</para>
            ///</summary>
            public virtual void SetDigEdgeStartTrigDigFltrEnable(int data)
            {
                DaqException.ThrowOnError(Native.DAQmxSetDigEdgeStartTrigDigFltrEnable(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets whether to apply a digital filter to the Start Trigger.</para>
            ///</summary>
            public virtual void ResetDigEdgeStartTrigDigFltrEnable()
            {
                DaqException.ThrowOnError(Native.DAQmxResetDigEdgeStartTrigDigFltrEnable(handle), logger);
            }

            #endregion
            #endregion

            #region DigEdgeStartTrigDigFltrMinPulseWidth

            #region DigEdgeStartTrigDigFltrMinPulseWidth
            
            ///<summary> 
            ///<para>Gets the minimum pulse width the filter recognizes as a valid Start Trigger. </para>
            ///</summary>
            public virtual void GetDigEdgeStartTrigDigFltrMinPulseWidth(out double data)
            {
                // Starts at zero before the ref call.
                data = 0.0;
                DaqException.ThrowOnError(Native.DAQmxGetDigEdgeStartTrigDigFltrMinPulseWidth(handle, ref data), logger);
            }
            
            ///<summary> 
            ///<para>Gets the minimum pulse width the filter recognizes as a valid Start Trigger. </para>
            ///</summary>
            public virtual void SetDigEdgeStartTrigDigFltrMinPulseWidth(double data)
            {
                DaqException.ThrowOnError(Native.DAQmxSetDigEdgeStartTrigDigFltrMinPulseWidth(handle, data), logger);
            }
            
            ///<summary> 
            ///<para>Gets the minimum pulse width the filter recognizes as a valid Start Trigger. </para>
            ///</summary>
            public virtual void ResetDigEdgeStartTrigDigFltrMinPulseWidth()
            {
                DaqException.ThrowOnError(Native.DAQmxResetDigEdgeStartTrigDigFltrMinPulseWidth(handle), logger);
            }

            #endregion
            #endregion

            #region DigEdgeStartTrigDigFltrTimebaseSrc

            #region DigEdgeStartTrigDigFltrTimebaseSrc
            
            ///<summary>
            ///<para>Gets the terminal of the signal to use as the timebase of the digital filter.</para>
            ///</summary>
            public virtual void GetDigEdgeStartTrigDigFltrTimebaseSrc(out string data)
            {
                int32 result;
                int unsafeBufferSize = 0;
                Utf8.Builder unsafeString;
                do
                {
                    // Same two-pass loop as the other string getters.
                    unsafeString = new Utf8.Builder(unsafeBufferSize);
                    result = Native.DAQmxGetDigEdgeStartTrigDigFltrTimebaseSrc(handle, unsafeString.Bytes, (uint32)unsafeBufferSize);
                    // These codes restart sizing from zero.
                    if (result == -200234 || result == 200026)
                    {
                        unsafeBufferSize = 0;
                        continue;
                    }
                    // The loop stops on an error, on zero, or after the filling pass.
                    if (result <= 0 || unsafeBufferSize != 0)
                    {
                        break;
                    }
                    unsafeBufferSize = result;
                }
                while(true);
                // Conversion happens before the error is raised.
                data = unsafeString.ToString();
                DaqException.ThrowOnError(result, logger);
            }
            
            ///<summary>
            ///<para>Gets the terminal of the signal to use as the timebase of the digital filter.</para>
            ///</summary>
            public virtual void SetDigEdgeStartTrigDigFltrTimebaseSrc(string data)
            {
                // The terminal name is converted to UTF-8 bytes before the call.
                var unsafeData = Utf8.ConvertString(data);
                DaqException.ThrowOnError(Native.DAQmxSetDigEdgeStartTrigDigFltrTimebaseSrc(handle, unsafeData), logger);
            }
            
            ///<summary>
            ///<para>Gets the terminal of the signal to use as the timebase of the digital filter.</para>
            ///</summary>
            public virtual void ResetDigEdgeStartTrigDigFltrTimebaseSrc()
            {
                DaqException.ThrowOnError(Native.DAQmxResetDigEdgeStartTrigDigFltrTimebaseSrc(handle), logger);
            }

            #endregion
            #endregion

            #region DigEdgeStartTrigDigFltrTimebaseRate

            #region DigEdgeStartTrigDigFltrTimebaseRate
            
            ///<summary>
            ///<para>Gets the rate of the digital filter timebase.</para>
            ///</summary>
            public virtual void GetDigEdgeStartTrigDigFltrTimebaseRate(out double data)
            {
                // Starts at zero before the ref call.
                data = 0.0;
                DaqException.ThrowOnError(Native.DAQmxGetDigEdgeStartTrigDigFltrTimebaseRate(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets the rate of the digital filter timebase.</para>
            ///</summary>
            public virtual void SetDigEdgeStartTrigDigFltrTimebaseRate(double data)
            {
                DaqException.ThrowOnError(Native.DAQmxSetDigEdgeStartTrigDigFltrTimebaseRate(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets the rate of the digital filter timebase.</para>
            ///</summary>
            public virtual void ResetDigEdgeStartTrigDigFltrTimebaseRate()
            {
                DaqException.ThrowOnError(Native.DAQmxResetDigEdgeStartTrigDigFltrTimebaseRate(handle), logger);
            }

            #endregion
            #endregion

            #region DigEdgeStartTrigDigSyncEnable

            #region DigEdgeStartTrigDigSyncEnable
            
            ///<summary>
            ///<para>Gets whether the device must synchronize recognition of transitions in the Start Trigger signal with the internal sample clock.</para>
            ///</summary>
            public virtual void GetDigEdgeStartTrigDigSyncEnable(out int data)
            {
                // The flag is exchanged as an int, matching the native signature.
                data = 0;
                DaqException.ThrowOnError(Native.DAQmxGetDigEdgeStartTrigDigSyncEnable(handle, ref data), logger);
            }
            
            ///<summary>
            ///<para>Gets whether the device must synchronize recognition of transitions in the Start Trigger signal with the internal sample clock.</para>
            ///</summary>
            public virtual void SetDigEdgeStartTrigDigSyncEnable(int data)
            {
                DaqException.ThrowOnError(Native.DAQmxSetDigEdgeStartTrigDigSyncEnable(handle, data), logger);
            }
            
            ///<summary>
            ///<para>Gets whether the device must synchronize recognition of transitions in the Start Trigger signal with the internal sample clock.</para>
            ///</summary>
            public virtual void ResetDigEdgeStartTrigDigSyncEnable()
            {
                DaqException.ThrowOnError(Native.DAQmxResetDigEdgeStartTrigDigSyncEnable(handle), logger);
            }

            #endregion
            #endregion
            #endregion

            #endregion
            #endregion Function Body Generator
        }

    #endregion Partial Class
    #pragma warning restore 1591
}
