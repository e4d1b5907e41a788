namespace NationalInstruments.DAQmx.Api.Internal
{
    using System;

    /// <summary>
    /// DAQmx's task class.
    /// </summary>
    internal sealed partial class DaqTask : IDisposable, IDaqTask
    {
        #region Methods

        #region data accessors

        /// <summary>
        /// Gets Switch Scan Repeat Mode for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSwitchScanRepeatMode(out SwitchScanRepeatMode data)
        {
            // The value is set to its default first because a ref argument must be definitely
            // assigned before the call. The out parameter is therefore always assigned, even when
            // the driver then reports an error.
            data = default(SwitchScanRepeatMode);
            DaqException.ThrowOnError(Native.DAQmxGetSwitchScanRepeatMode(handle, ref data), logger);
        }

        /// <summary>
        /// Sets Switch Scan Repeat Mode for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetSwitchScanRepeatMode(SwitchScanRepeatMode data)
        {
            // Each setter passes the value straight to the driver. Range or combination checks are
            // left to the driver, and its status code is turned into an exception by ThrowOnError.
            DaqException.ThrowOnError(Native.DAQmxSetSwitchScanRepeatMode(handle, data), logger);
        }

        /// <summary>
        /// Resets Switch Scan Repeat Mode to the default value.
        /// </summary>
        public void ResetSwitchScanRepeatMode()
        {    
            // A reset returns the property to the driver's default for this task handle.
            DaqException.ThrowOnError(Native.DAQmxResetSwitchScanRepeatMode(handle), logger);
        }

        /// <summary>
        /// Gets Switch Scan Waiting for Advance Signal for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSwitchScanWaitingForAdv(out int data)
        {
            // The value is initialised before the ref call, as in the other scalar getters. This
            // property has a getter only; there is no setter or reset for it.
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetSwitchScanWaitingForAdv(handle, ref data), logger);
        }

        /// <summary>
        /// Gets Task Name for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetTaskName(out string data)
        {
            // The loop starts by passing a zero-length buffer, so the first call only asks the
            // driver how many bytes the task name needs.
            var allocSize = 0;
            Utf8.Builder dataBuilder;
            int retVal;
            do
            {
                dataBuilder = new Utf8.Builder(allocSize);
                retVal = Native.DAQmxGetTaskName(handle, dataBuilder.Bytes, (uint)allocSize);
                // If the driver returns -200234 or 200026, the size is set back to zero and the
                // whole size-then-read sequence starts again. The loop has no retry limit, so it
                // keeps going for as long as the driver returns one of these codes.
                if (retVal == -200234 || retVal == 200026)
                {
                    allocSize = 0;
                }
                else if (0 < retVal && allocSize == 0)
                {
                    allocSize = retVal;
                }
                else
                {
                    // Any other result ends the loop: zero, a negative error, or a positive result
                    // for a non-empty buffer. That value then goes to ThrowOnError.
                    break;
                }
            }
            while (true);
            
            // The text is read out of the builder before the status is checked. If ThrowOnError
            // throws, the caller never sees this value.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Gets Task Channels for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetTaskChannels(out string data)
        {
            // This uses the same two-pass query as GetTaskName. The first pass with size zero gets
            // the byte count of the channel list, and the second pass fills a buffer of that size.
            var allocSize = 0;
            Utf8.Builder dataBuilder;
            int retVal;
            do
            {
                dataBuilder = new Utf8.Builder(allocSize);
                retVal = Native.DAQmxGetTaskChannels(handle, dataBuilder.Bytes, (uint)allocSize);
                // These two codes restart the two-pass query from a zero size.
                if (retVal == -200234 || retVal == 200026)
                {
                    allocSize = 0;
                }
                else if (0 < retVal && allocSize == 0)
                {
                    // The needed size is taken only from the zero-size probe.
                    allocSize = retVal;
                }
                else
                {
                    break;
                }
            }
            while (true);
            
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Gets Task Number of Channels for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetTaskNumChans(out uint data)
        {
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetTaskNumChans(handle, ref data), logger);
        }

        /// <summary>
        /// Gets Devices Used by Task for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetTaskDevices(out string data)
        {
            // This uses the same two-pass query as GetTaskName, reading the device list string.
            var allocSize = 0;
            Utf8.Builder dataBuilder;
            int retVal;
            do
            {
                dataBuilder = new Utf8.Builder(allocSize);
                retVal = Native.DAQmxGetTaskDevices(handle, dataBuilder.Bytes, (uint)allocSize);
                // These two codes restart the query from a zero size, with no retry limit.
                if (retVal == -200234 || retVal == 200026)
                {
                    allocSize = 0;
                }
                else if (0 < retVal && allocSize == 0)
                {
                    allocSize = retVal;
                }
                else
                {
                    break;
                }
            }
            while (true);
            
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Gets Number of Devices Used by Task for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetTaskNumDevices(out uint data)
        {
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetTaskNumDevices(handle, ref data), logger);
        }

        /// <summary>
        /// Gets Task Complete for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetTaskComplete(out int data)
        {
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetTaskComplete(handle, ref data), logger);
        }

        /// <summary>
        /// Gets Acquisition Type for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSampQuantSampMode(out AcquisitionType data)
        {
            data = default(AcquisitionType);
            DaqException.ThrowOnError(Native.DAQmxGetSampQuantSampMode(handle, ref data), logger);
        }

        /// <summary>
        /// Sets Acquisition Type for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetSampQuantSampMode(AcquisitionType data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampQuantSampMode(handle, data), logger);
        }

        /// <summary>
        /// Resets Acquisition Type to the default value.
        /// </summary>
        public void ResetSampQuantSampMode()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetSampQuantSampMode(handle), logger);
        }

        /// <summary>
        /// Gets Number of Samples per Channel for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSampQuantSampPerChan(out ulong data)
        {
            data = default(ulong);
            DaqException.ThrowOnError(Native.DAQmxGetSampQuantSampPerChan(handle, ref data), logger);
        }

        /// <summary>
        /// Sets Number of Samples per Channel for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetSampQuantSampPerChan(ulong data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampQuantSampPerChan(handle, data), logger);
        }

        /// <summary>
        /// Resets Number of Samples per Channel to the default value.
        /// </summary>
        public void ResetSampQuantSampPerChan()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetSampQuantSampPerChan(handle), logger);
        }

        /// <summary>
        /// Gets Timing Type for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSampTimingType(out SampleTimingType data)
        {
            data = default(SampleTimingType);
            DaqException.ThrowOnError(Native.DAQmxGetSampTimingType(handle, ref data), logger);
        }

        /// <summary>
        /// Sets Timing Type for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetSampTimingType(SampleTimingType data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampTimingType(handle, data), logger);
        }

        /// <summary>
        /// Resets Timing Type to the default value.
        /// </summary>
        public void ResetSampTimingType()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetSampTimingType(handle), logger);
        }

        /// <summary>
        /// Gets Clock Rate for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSampClkRate(out double data)
        {
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkRate(handle, ref data), logger);
        }

        /// <summary>
        /// Sets Clock Rate for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetSampClkRate(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkRate(handle, data), logger);
        }

        /// <summary>
        /// Resets Clock Rate to the default value.
        /// </summary>
        public void ResetSampClkRate()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetSampClkRate(handle), logger);
        }

        /// <summary>
        /// Gets Maximum Clock Rate for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSampClkMaxRate(out double data)
        {
            data = default(double);
            // This is a read-only property, so it has a getter but no set or reset.
            DaqException.ThrowOnError(Native.DAQmxGetSampClkMaxRate(handle, ref data), logger);
        }

        /// <summary>
        /// Gets Clock Source for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSampClkSrc(out string data)
        {
            // This uses the same two-pass query as GetTaskName, reading the sample clock source.
            var allocSize = 0;
            Utf8.Builder dataBuilder;
            int retVal;
            do
            {
                dataBuilder = new Utf8.Builder(allocSize);
                retVal = Native.DAQmxGetSampClkSrc(handle, dataBuilder.Bytes, (uint)allocSize);
                // These two codes restart the query from a zero size, with no retry limit.
                if (retVal == -200234 || retVal == 200026)
                {
                    allocSize = 0;
                }
                else if (0 < retVal && allocSize == 0)
                {
                    allocSize = retVal;
                }
                else
                {
                    break;
                }
            }
            while (true);
            
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Sets Clock Source for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetSampClkSrc(string data)
        {
            // The native call takes bytes rather than a .NET string, so the source name is
            // converted with Utf8.ConvertString first.
            byte[] dataAsBytes = Utf8.ConvertString(data);

            DaqException.ThrowOnError(Native.DAQmxSetSampClkSrc(handle, dataAsBytes), logger);
        }

        /// <summary>
        /// Resets Clock Source to the default value.
        /// </summary>
        public void ResetSampClkSrc()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetSampClkSrc(handle), logger);
        }

        /// <summary>
        /// Gets Clock Edge for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSampClkActiveEdge(out Edge1 data)
        {
            data = default(Edge1);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkActiveEdge(handle, ref data), logger);
        }

        /// <summary>
        /// Sets Clock Edge for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetSampClkActiveEdge(Edge1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkActiveEdge(handle, data), logger);
        }

        /// <summary>
        /// Resets Clock Edge to the default value.
        /// </summary>
        public void ResetSampClkActiveEdge()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetSampClkActiveEdge(handle), logger);
        }

        /// <summary>
        /// Gets Overrun Behavior for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSampClkOverrunBehavior(out OverflowBehavior data)
        {
            data = default(OverflowBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkOverrunBehavior(handle, ref data), logger);
        }

        /// <summary>
        /// Sets Overrun Behavior for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetSampClkOverrunBehavior(OverflowBehavior data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkOverrunBehavior(handle, data), logger);
        }

        /// <summary>
        /// Resets Overrun Behavior to the default value.
        /// </summary>
        public void ResetSampClkOverrunBehavior()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetSampClkOverrunBehavior(handle), logger);
        }

        /// <summary>
        /// Gets Underflow Behavior for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSampClkUnderflowBehavior(out UnderflowBehavior data)
        {
            data = default(UnderflowBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkUnderflowBehavior(handle, ref data), logger);
        }

        /// <summary>
        /// Sets Underflow Behavior for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetSampClkUnderflowBehavior(UnderflowBehavior data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkUnderflowBehavior(handle, data), logger);
        }

        /// <summary>
        /// Resets Underflow Behavior to the default value.
        /// </summary>
        public void ResetSampClkUnderflowBehavior()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetSampClkUnderflowBehavior(handle), logger);
        }

        /// <summary>
        /// Gets Timebase Divisor for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSampClkTimebaseDiv(out uint data)
        {
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkTimebaseDiv(handle, ref data), logger);
        }

        /// <summary>
        /// Sets Timebase Divisor for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetSampClkTimebaseDiv(uint data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkTimebaseDiv(handle, data), logger);
        }

        /// <summary>
        /// Resets Timebase Divisor to the default value.
        /// </summary>
        public void ResetSampClkTimebaseDiv()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetSampClkTimebaseDiv(handle), logger);
        }

        /// <summary>
        /// Gets Sample Clock Output Terminal for Property
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSampClkTerm(out string data)
        {
            // This uses the same two-pass query as GetTaskName, reading the sample clock output
            // terminal.
            var allocSize = 0;
            Utf8.Builder dataBuilder;
            int retVal;
            do
            {
                dataBuilder = new Utf8.Builder(allocSize);
                retVal = Native.DAQmxGetSampClkTerm(handle, dataBuilder.Bytes, (uint)allocSize);
                // These two codes restart the query from a zero size.
                if (retVal == -200234 || retVal == 200026)
                {
                    allocSize = 0;
                }
                else if (0 < retVal && allocSize == 0)
                {
                    allocSize = retVal;
                }
                else
                {
                    break;
                }
            }
            while (true);
            
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Gets Timebase Rate for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSampClkTimebaseRate(out double data)
        {
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkTimebaseRate(handle, ref data), logger);
        }

        /// <summary>
        /// Sets Timebase Rate for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetSampClkTimebaseRate(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkTimebaseRate(handle, data), logger);
        }

        /// <summary>
        /// Resets Timebase Rate to the default value.
        /// </summary>
        public void ResetSampClkTimebaseRate()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetSampClkTimebaseRate(handle), logger);
        }

        /// <summary>
        /// Gets Timebase Source for Data.
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSampClkTimebaseSrc(out string data)
        {
            // This uses the same two-pass query as GetTaskName, reading the timebase source.
            var allocSize = 0;
            Utf8.Builder dataBuilder;
            int retVal;
            do
            {
                dataBuilder = new Utf8.Builder(allocSize);
                retVal = Native.DAQmxGetSampClkTimebaseSrc(handle, dataBuilder.Bytes, (uint)allocSize);
                // These two codes restart the query from a zero size.
                if (retVal == -200234 || retVal == 200026)
                {
                    allocSize = 0;
                }
                else if (0 < retVal && allocSize == 0)
                {
                    allocSize = retVal;
                }
                else
                {
                    break;
                }
            }
            while (true);
            
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Sets Timebase Source for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetSampClkTimebaseSrc(string data)
        {
            // The timebase source name is passed to the driver as UTF-8 bytes.
            byte[] dataAsBytes = Utf8.ConvertString(data);

            DaqException.ThrowOnError(Native.DAQmxSetSampClkTimebaseSrc(handle, dataAsBytes), logger);
        }

        /// <summary>
        /// Resets Timebase Source to the default value.
        /// </summary>
        public void ResetSampClkTimebaseSrc()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetSampClkTimebaseSrc(handle), logger);
        }

        /// <summary>
        /// Gets Timebase Polarity for Data.
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSampClkTimebaseActiveEdge(out Edge1 data)
        {
            data = default(Edge1);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkTimebaseActiveEdge(handle, ref data), logger);
        }

        /// <summary>
        /// Sets Timebase Polarity for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetSampClkTimebaseActiveEdge(Edge1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkTimebaseActiveEdge(handle, data), logger);
        }

        /// <summary>
        /// Resets Timebase Polarity to the default value.
        /// </summary>
        public void ResetSampClkTimebaseActiveEdge()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetSampClkTimebaseActiveEdge(handle), logger);
        }

        /// <summary>
        /// Gets Timebase Master Timebase Divisor for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSampClkTimebaseMasterTimebaseDiv(out uint data)
        {
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkTimebaseMasterTimebaseDiv(handle, ref data), logger);
        }

        /// <summary>
        /// Sets Timebase Master Timebase Divisor for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetSampClkTimebaseMasterTimebaseDiv(uint data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkTimebaseMasterTimebaseDiv(handle, data), logger);
        }

        /// <summary>
        /// Resets Timebase Master Timebase Divisor to the default value.
        /// </summary>
        public void ResetSampClkTimebaseMasterTimebaseDiv()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetSampClkTimebaseMasterTimebaseDiv(handle), logger);
        }

        /// <summary>
        /// Gets Timebase Signal for Data.
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSampClkTimebaseTerm(out string data)
        {
            // This uses the same two-pass query as GetTaskName, reading the timebase terminal.
            var allocSize = 0;
            Utf8.Builder dataBuilder;
            int retVal;
            do
            {
                dataBuilder = new Utf8.Builder(allocSize);
                retVal = Native.DAQmxGetSampClkTimebaseTerm(handle, dataBuilder.Bytes, (uint)allocSize);
                // These two codes restart the query from a zero size.
                if (retVal == -200234 || retVal == 200026)
                {
                    allocSize = 0;
                }
                else if (0 < retVal && allocSize == 0)
                {
                    allocSize = retVal;
                }
                else
                {
                    break;
                }
            }
            while (true);
            
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Gets Glitch Filter for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSampClkDigFltrEnable(out int data)
        {
            // The filter switch is exchanged as an int rather than a bool, matching the native
            // signature, so callers pass the driver's numeric true or false.
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkDigFltrEnable(handle, ref data), logger);
        }

        /// <summary>
        /// Sets Glitch Filter for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetSampClkDigFltrEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkDigFltrEnable(handle, data), logger);
        }

        /// <summary>
        /// Resets Glitch Filter to the default value.
        /// </summary>
        public void ResetSampClkDigFltrEnable()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetSampClkDigFltrEnable(handle), logger);
        }

        /// <summary>
        /// Gets Glitch Filter Minimim Pulse Width for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSampClkDigFltrMinPulseWidth(out double data)
        {
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkDigFltrMinPulseWidth(handle, ref data), logger);
        }

        /// <summary>
        /// Sets Glitch Filter Minimim Pulse Width for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetSampClkDigFltrMinPulseWidth(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkDigFltrMinPulseWidth(handle, data), logger);
        }

        /// <summary>
        /// Resets Glitch Filter Minimim Pulse Width to the default value.
        /// </summary>
        public void ResetSampClkDigFltrMinPulseWidth()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetSampClkDigFltrMinPulseWidth(handle), logger);
        }

        /// <summary>
        /// Gets Glitch Filter Timebase for Data.
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSampClkDigFltrTimebaseSrc(out string data)
        {
            // This uses the same two-pass query as GetTaskName, reading the glitch filter timebase
            // source.
            var allocSize = 0;
            Utf8.Builder dataBuilder;
            int retVal;
            do
            {
                dataBuilder = new Utf8.Builder(allocSize);
                retVal = Native.DAQmxGetSampClkDigFltrTimebaseSrc(handle, dataBuilder.Bytes, (uint)allocSize);
                // These two codes restart the query from a zero size.
                if (retVal == -200234 || retVal == 200026)
                {
                    allocSize = 0;
                }
                else if (0 < retVal && allocSize == 0)
                {
                    allocSize = retVal;
                }
                else
                {
                    break;
                }
            }
            while (true);
            
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Sets Glitch Filter Timebase for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetSampClkDigFltrTimebaseSrc(string data)
        {
            // The filter timebase name is passed to the driver as UTF-8 bytes.
            byte[] dataAsBytes = Utf8.ConvertString(data);

            DaqException.ThrowOnError(Native.DAQmxSetSampClkDigFltrTimebaseSrc(handle, dataAsBytes), logger);
        }

        /// <summary>
        /// Resets Glitch Filter Timebase to the default value.
        /// </summary>
        public void ResetSampClkDigFltrTimebaseSrc()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetSampClkDigFltrTimebaseSrc(handle), logger);
        }

        /// <summary>
        /// Gets Glitch Filter Timebase Rate for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSampClkDigFltrTimebaseRate(out double data)
        {
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkDigFltrTimebaseRate(handle, ref data), logger);
        }

        /// <summary>
        /// Sets Glitch Filter Timebase Rate for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetSampClkDigFltrTimebaseRate(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkDigFltrTimebaseRate(handle, data), logger);
        }

        /// <summary>
        /// Resets Glitch Filter Timebase Rate to the default value.
        /// </summary>
        public void ResetSampClkDigFltrTimebaseRate()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetSampClkDigFltrTimebaseRate(handle), logger);
        }

        /// <summary>
        /// Gets Synchronize Glitch Filter for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSampClkDigSyncEnable(out int data)
        {
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkDigSyncEnable(handle, ref data), logger);
        }

        /// <summary>
        /// Sets Synchronize Glitch Filter for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetSampClkDigSyncEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkDigSyncEnable(handle, data), logger);
        }

        /// <summary>
        /// Resets Synchronize Glitch Filter to the default value.
        /// </summary>
        public void ResetSampClkDigSyncEnable()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetSampClkDigSyncEnable(handle), logger);
        }

        /// <summary>
        /// Gets Use Initial WfmDt when Writing for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetSampClkWriteWfmUseInitialWfmDT(out int data)
        {
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkWriteWfmUseInitialWfmDT(handle, ref data), logger);
        }

        /// <summary>
        /// Sets Use Initial WfmDt when Writing for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetSampClkWriteWfmUseInitialWfmDT(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkWriteWfmUseInitialWfmDT(handle, data), logger);
        }

        /// <summary>
        /// Resets Use Initial WfmDt when Writing to the default value.
        /// </summary>
        public void ResetSampClkWriteWfmUseInitialWfmDT()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetSampClkWriteWfmUseInitialWfmDT(handle), logger);
        }

        /// <summary>
        /// Gets Delay After Transfer for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetHshkDelayAfterXfer(out double data)
        {
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetHshkDelayAfterXfer(handle, ref data), logger);
        }

        /// <summary>
        /// Sets Delay After Transfer for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetHshkDelayAfterXfer(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetHshkDelayAfterXfer(handle, data), logger);
        }

        /// <summary>
        /// Resets Delay After Transfer to the default value.
        /// </summary>
        public void ResetHshkDelayAfterXfer()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetHshkDelayAfterXfer(handle), logger);
        }

        /// <summary>
        /// Gets Start Condition for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetHshkStartCond(out HandshakeStartCondition data)
        {
            data = default(HandshakeStartCondition);
            DaqException.ThrowOnError(Native.DAQmxGetHshkStartCond(handle, ref data), logger);
        }

        /// <summary>
        /// Sets Start Condition for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetHshkStartCond(HandshakeStartCondition data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetHshkStartCond(handle, data), logger);
        }

        /// <summary>
        /// Resets Start Condition to the default value.
        /// </summary>
        public void ResetHshkStartCond()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetHshkStartCond(handle), logger);
        }

        /// <summary>
        /// Gets When to sample Input Data for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetHshkSampleInputDataWhen(out SampleInputDataWhen data)
        {
            data = default(SampleInputDataWhen);
            DaqException.ThrowOnError(Native.DAQmxGetHshkSampleInputDataWhen(handle, ref data), logger);
        }

        /// <summary>
        /// Sets When to sample Input Data for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetHshkSampleInputDataWhen(SampleInputDataWhen data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetHshkSampleInputDataWhen(handle, data), logger);
        }

        /// <summary>
        /// Resets When to sample Input Data to the default value.
        /// </summary>
        public void ResetHshkSampleInputDataWhen()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetHshkSampleInputDataWhen(handle), logger);
        }

        /// <summary>
        /// Gets Rising Edge of Lines for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetChangeDetectDIRisingEdgePhysicalChans(out string data)
        {
            // This uses the same two-pass query as GetTaskName, reading the rising-edge line list.
            var allocSize = 0;
            Utf8.Builder dataBuilder;
            int retVal;
            do
            {
                dataBuilder = new Utf8.Builder(allocSize);
                retVal = Native.DAQmxGetChangeDetectDIRisingEdgePhysicalChans(handle, dataBuilder.Bytes, (uint)allocSize);
                // These two codes restart the query from a zero size.
                if (retVal == -200234 || retVal == 200026)
                {
                    allocSize = 0;
                }
                else if (0 < retVal && allocSize == 0)
                {
                    allocSize = retVal;
                }
                else
                {
                    break;
                }
            }
            while (true);
            
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Sets Rising Edge of Lines for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetChangeDetectDIRisingEdgePhysicalChans(string data)
        {
            // The line list is passed to the driver as UTF-8 bytes.
            byte[] dataAsBytes = Utf8.ConvertString(data);

            DaqException.ThrowOnError(Native.DAQmxSetChangeDetectDIRisingEdgePhysicalChans(handle, dataAsBytes), logger);
        }

        /// <summary>
        /// Resets Rising Edge of Lines to the default value.
        /// </summary>
        public void ResetChangeDetectDIRisingEdgePhysicalChans()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetChangeDetectDIRisingEdgePhysicalChans(handle), logger);
        }

        /// <summary>
        /// Gets Falling Edge of Lines for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetChangeDetectDIFallingEdgePhysicalChans(out string data)
        {
            // This uses the same two-pass query as GetTaskName, reading the falling-edge line
            // list.
            var allocSize = 0;
            Utf8.Builder dataBuilder;
            int retVal;
            do
            {
                dataBuilder = new Utf8.Builder(allocSize);
                retVal = Native.DAQmxGetChangeDetectDIFallingEdgePhysicalChans(handle, dataBuilder.Bytes, (uint)allocSize);
                // These two codes restart the query from a zero size.
                if (retVal == -200234 || retVal == 200026)
                {
                    allocSize = 0;
                }
                else if (0 < retVal && allocSize == 0)
                {
                    allocSize = retVal;
                }
                else
                {
                    break;
                }
            }
            while (true);
            
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Sets Falling Edge of Lines for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetChangeDetectDIFallingEdgePhysicalChans(string data)
        {
            // The line list is passed to the driver as UTF-8 bytes.
            byte[] dataAsBytes = Utf8.ConvertString(data);

            DaqException.ThrowOnError(Native.DAQmxSetChangeDetectDIFallingEdgePhysicalChans(handle, dataAsBytes), logger);
        }

        /// <summary>
        /// Resets Falling Edge of Lines to the default value.
        /// </summary>
        public void ResetChangeDetectDIFallingEdgePhysicalChans()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetChangeDetectDIFallingEdgePhysicalChans(handle), logger);
        }

        /// <summary>
        /// Gets Tristate for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetChangeDetectDITristate(out int data)
        {
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetChangeDetectDITristate(handle, ref data), logger);
        }

        /// <summary>
        /// Sets Tristate for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetChangeDetectDITristate(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetChangeDetectDITristate(handle, data), logger);
        }

        /// <summary>
        /// Resets Tristate to the default value.
        /// </summary>
        public void ResetChangeDetectDITristate()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetChangeDetectDITristate(handle), logger);
        }

        /// <summary>
        /// Gets Simultaneous or Asynchronous Updates of DACs for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetOnDemandSimultaneousAOEnable(out int data)
        {
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetOnDemandSimultaneousAOEnable(handle, ref data), logger);
        }

        /// <summary>
        /// Sets Simultaneous or Asynchronous Updates of DACs for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetOnDemandSimultaneousAOEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetOnDemandSimultaneousAOEnable(handle, data), logger);
        }

        /// <summary>
        /// Resets Simultaneous or Asynchronous Updates of DACs to the default value.
        /// </summary>
        public void ResetOnDemandSimultaneousAOEnable()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetOnDemandSimultaneousAOEnable(handle), logger);
        }

        /// <summary>
        /// Gets Behavior when Writing Smples and Buffer is Empty for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetImplicitUnderflowBehavior(out UnderflowBehavior data)
        {
            data = default(UnderflowBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetImplicitUnderflowBehavior(handle, ref data), logger);
        }

        /// <summary>
        /// Sets Behavior when Writing Smples and Buffer is Empty for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetImplicitUnderflowBehavior(UnderflowBehavior data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetImplicitUnderflowBehavior(handle, data), logger);
        }

        /// <summary>
        /// Resets Behavior when Writing Smples and Buffer is Empty to the default value.
        /// </summary>
        public void ResetImplicitUnderflowBehavior()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetImplicitUnderflowBehavior(handle), logger);
        }

        /// <summary>
        /// Gets AI.ConvRate for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetAIConvRate(out double data)
        {
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvRate(handle, ref data), logger);
        }

        /// <summary>
        /// Sets AI.ConvRate for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetAIConvRate(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAIConvRate(handle, data), logger);
        }

        /// <summary>
        /// Resets AI.ConvRate to the default value.
        /// </summary>
        public void ResetAIConvRate()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetAIConvRate(handle), logger);
        }

        /// <summary>
        /// Gets AI.ConvRate for Data
        /// </summary>	
        /// <param name="deviceNames">The names of one or more devices in a task to return values for.</param>		
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetAIConvRateEx(string deviceNames, out double data)
        {
            // The Ex variants scope the property to the named devices. The names are converted to
            // UTF-8 before the value is initialised and the call is made.
            byte[] deviceNamesAsBytes = Utf8.ConvertString(deviceNames);

            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvRateEx(handle, deviceNamesAsBytes, ref data), logger);
        }

        /// <summary>
        /// Sets AI.ConvRate for Data.
        /// </summary>
        /// <param name="deviceNames">The names of one or more devices in a task to set values for.</param>		
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetAIConvRateEx(string deviceNames, double data)
        {
            byte[] deviceNamesAsBytes = Utf8.ConvertString(deviceNames);

            DaqException.ThrowOnError(Native.DAQmxSetAIConvRateEx(handle, deviceNamesAsBytes, data), logger);
        }

        /// <summary>
        /// Resets AI.ConvRate to the default value.
        /// </summary>
        /// <param name="deviceNames">The names of one or more devices in a task to reset values for.</param>		
        public void ResetAIConvRateEx(string deviceNames)
        {
            byte[] deviceNamesAsBytes = Utf8.ConvertString(deviceNames);

            DaqException.ThrowOnError(Native.DAQmxResetAIConvRateEx(handle, deviceNamesAsBytes), logger);
        }

        /// <summary>
        /// Gets AI.ConvMaxRate for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetAIConvMaxRate(out double data)
        {
            data = default(double);
            // This is a read-only property. The Ex form reads it for specific devices only.
            DaqException.ThrowOnError(Native.DAQmxGetAIConvMaxRate(handle, ref data), logger);
        }

        /// <summary>
        /// Gets AI.ConvMaxRate for Data
        /// </summary>	
        /// <param name="deviceNames">The names of one or more devices in a task to return values for.</param>		
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetAIConvMaxRateEx(string deviceNames, out double data)
        {
            byte[] deviceNamesAsBytes = Utf8.ConvertString(deviceNames);

            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvMaxRateEx(handle, deviceNamesAsBytes, ref data), logger);
        }

        /// <summary>
        /// Gets AI.ConvSrc for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetAIConvSrc(out string data)
        {
            // This uses the same two-pass query as GetTaskName, reading the conversion clock
            // source.
            var allocSize = 0;
            Utf8.Builder dataBuilder;
            int retVal;
            do
            {
                dataBuilder = new Utf8.Builder(allocSize);
                retVal = Native.DAQmxGetAIConvSrc(handle, dataBuilder.Bytes, (uint)allocSize);
                // These two codes restart the query from a zero size.
                if (retVal == -200234 || retVal == 200026)
                {
                    allocSize = 0;
                }
                else if (0 < retVal && allocSize == 0)
                {
                    allocSize = retVal;
                }
                else
                {
                    break;
                }
            }
            while (true);
            
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Sets AI.ConvSrc for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetAIConvSrc(string data)
        {
            byte[] dataAsBytes = Utf8.ConvertString(data);

            DaqException.ThrowOnError(Native.DAQmxSetAIConvSrc(handle, dataAsBytes), logger);
        }

        /// <summary>
        /// Resets AI.ConvSrc to the default value.
        /// </summary>
        public void ResetAIConvSrc()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetAIConvSrc(handle), logger);
        }

        /// <summary>
        /// Gets AI.ConvSrc for Data
        /// </summary>	
        /// <param name="deviceNames">The names of one or more devices in a task to return values for.</param>		
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetAIConvSrcEx(string deviceNames, out string data)
        {
            // The device names are converted once, outside the loop, and the same bytes are reused
            // on every pass of the size-then-read query.
            byte[] deviceNamesAsBytes = Utf8.ConvertString(deviceNames);
            var allocSize = 0;
            Utf8.Builder dataBuilder;
            int retVal;
            do
            {
                dataBuilder = new Utf8.Builder(allocSize);
                retVal = Native.DAQmxGetAIConvSrcEx(handle, deviceNamesAsBytes, dataBuilder.Bytes, (uint)allocSize);
                // These two codes restart the query from a zero size, with no retry limit.
                if (retVal == -200234 || retVal == 200026)
                {
                    allocSize = 0;
                }
                else if (0 < retVal && allocSize == 0)
                {
                    // The needed size is taken only from the zero-size probe. For example, a probe
                    // returning 12 leads to a second call with a 12-byte buffer.
                    allocSize = retVal;
                }
                else
                {
                    break;
                }
            }
            while (true);
            
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(retVal, logger);
        }

        /// <summary>
        /// Sets AI.ConvSrc for Data.
        /// </summary>
        /// <param name="deviceNames">The names of one or more devices in a task to set values for.</param>		
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetAIConvSrcEx(string deviceNames, string data)
        {
            byte[] deviceNamesAsBytes = Utf8.ConvertString(deviceNames);
            // Both the device names and the source name are converted to UTF-8 before the single
            // native call.
            byte[] dataAsBytes = Utf8.ConvertString(data);

            DaqException.ThrowOnError(Native.DAQmxSetAIConvSrcEx(handle, deviceNamesAsBytes, dataAsBytes), logger);
        }

        /// <summary>
        /// Resets AI.ConvSrc to the default value.
        /// </summary>
        /// <param name="deviceNames">The names of one or more devices in a task to reset values for.</param>		
        public void ResetAIConvSrcEx(string deviceNames)
        {
            byte[] deviceNamesAsBytes = Utf8.ConvertString(deviceNames);

            DaqException.ThrowOnError(Native.DAQmxResetAIConvSrcEx(handle, deviceNamesAsBytes), logger);
        }

        /// <summary>
        /// Gets AI.ConvActiveEdge for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetAIConvActiveEdge(out Edge1 data)
        {
            data = default(Edge1);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvActiveEdge(handle, ref data), logger);
        }

        /// <summary>
        /// Sets AI.ConvActiveEdge for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetAIConvActiveEdge(Edge1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAIConvActiveEdge(handle, data), logger);
        }

        /// <summary>
        /// Resets AI.ConvActiveEdge to the default value.
        /// </summary>
        public void ResetAIConvActiveEdge()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetAIConvActiveEdge(handle), logger);
        }

        /// <summary>
        /// Gets AI.ConvActiveEdge for Data
        /// </summary>	
        /// <param name="deviceNames">The names of one or more devices in a task to return values for.</param>		
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetAIConvActiveEdgeEx(string deviceNames, out Edge1 data)
        {
            byte[] deviceNamesAsBytes = Utf8.ConvertString(deviceNames);

            data = default(Edge1);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvActiveEdgeEx(handle, deviceNamesAsBytes, ref data), logger);
        }

        /// <summary>
        /// Sets AI.ConvActiveEdge for Data.
        /// </summary>
        /// <param name="deviceNames">The names of one or more devices in a task to set values for.</param>		
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetAIConvActiveEdgeEx(string deviceNames, Edge1 data)
        {
            byte[] deviceNamesAsBytes = Utf8.ConvertString(deviceNames);

            DaqException.ThrowOnError(Native.DAQmxSetAIConvActiveEdgeEx(handle, deviceNamesAsBytes, data), logger);
        }

        /// <summary>
        /// Resets AI.ConvActiveEdge to the default value.
        /// </summary>
        /// <param name="deviceNames">The names of one or more devices in a task to reset values for.</param>		
        public void ResetAIConvActiveEdgeEx(string deviceNames)
        {
            byte[] deviceNamesAsBytes = Utf8.ConvertString(deviceNames);

            DaqException.ThrowOnError(Native.DAQmxResetAIConvActiveEdgeEx(handle, deviceNamesAsBytes), logger);
        }

        /// <summary>
        /// Gets AI.ConvTbDiv for Data.
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetAIConvTimebaseDiv(out uint data)
        {
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvTimebaseDiv(handle, ref data), logger);
        }

        /// <summary>
        /// Sets AI.ConvTbDiv for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetAIConvTimebaseDiv(uint data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAIConvTimebaseDiv(handle, data), logger);
        }

        /// <summary>
        /// Resets AI.ConvTbDiv to the default value.
        /// </summary>
        public void ResetAIConvTimebaseDiv()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetAIConvTimebaseDiv(handle), logger);
        }

        /// <summary>
        /// Gets AI.ConvTbDiv for Data.
        /// </summary>	
        /// <param name="deviceNames">The names of one or more devices in a task to return values for.</param>		
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetAIConvTimebaseDivEx(string deviceNames, out uint data)
        {
            byte[] deviceNamesAsBytes = Utf8.ConvertString(deviceNames);

            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvTimebaseDivEx(handle, deviceNamesAsBytes, ref data), logger);
        }

        /// <summary>
        /// Sets AI.ConvTbDiv for Data.
        /// </summary>
        /// <param name="deviceNames">The names of one or more devices in a task to set values for.</param>		
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetAIConvTimebaseDivEx(string deviceNames, uint data)
        {
            byte[] deviceNamesAsBytes = Utf8.ConvertString(deviceNames);

            DaqException.ThrowOnError(Native.DAQmxSetAIConvTimebaseDivEx(handle, deviceNamesAsBytes, data), logger);
        }

        /// <summary>
        /// Resets AI.ConvTbDiv to the default value.
        /// </summary>
        /// <param name="deviceNames">The names of one or more devices in a task to reset values for.</param>		
        public void ResetAIConvTimebaseDivEx(string deviceNames)
        {
            byte[] deviceNamesAsBytes = Utf8.ConvertString(deviceNames);

            DaqException.ThrowOnError(Native.DAQmxResetAIConvTimebaseDivEx(handle, deviceNamesAsBytes), logger);
        }

        /// <summary>
        /// Gets AI.ConvTbSrc for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetAIConvTimebaseSrc(out MIOAIConvertTbSrc data)
        {
            data = default(MIOAIConvertTbSrc);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvTimebaseSrc(handle, ref data), logger);
        }

        /// <summary>
        /// Sets AI.ConvTbSrc for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetAIConvTimebaseSrc(MIOAIConvertTbSrc data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAIConvTimebaseSrc(handle, data), logger);
        }

        /// <summary>
        /// Resets AI.ConvTbSrc to the default value.
        /// </summary>
        public void ResetAIConvTimebaseSrc()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetAIConvTimebaseSrc(handle), logger);
        }

        /// <summary>
        /// Gets AI.ConvTbSrc for Data
        /// </summary>	
        /// <param name="deviceNames">The names of one or more devices in a task to return values for.</param>		
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetAIConvTimebaseSrcEx(string deviceNames, out MIOAIConvertTbSrc data)
        {
            byte[] deviceNamesAsBytes = Utf8.ConvertString(deviceNames);

            data = default(MIOAIConvertTbSrc);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvTimebaseSrcEx(handle, deviceNamesAsBytes, ref data), logger);
        }

        /// <summary>
        /// Sets AI.ConvTbSrc for Data.
        /// </summary>
        /// <param name="deviceNames">The names of one or more devices in a task to set values for.</param>		
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetAIConvTimebaseSrcEx(string deviceNames, MIOAIConvertTbSrc data)
        {
            byte[] deviceNamesAsBytes = Utf8.ConvertString(deviceNames);

            DaqException.ThrowOnError(Native.DAQmxSetAIConvTimebaseSrcEx(handle, deviceNamesAsBytes, data), logger);
        }

        /// <summary>
        /// Resets AI.ConvTbSrc to the default value.
        /// </summary>
        /// <param name="deviceNames">The names of one or more devices in a task to reset values for.</param>		
        public void ResetAIConvTimebaseSrcEx(string deviceNames)
        {
            byte[] deviceNamesAsBytes = Utf8.ConvertString(deviceNames);

            DaqException.ThrowOnError(Native.DAQmxResetAIConvTimebaseSrcEx(handle, deviceNamesAsBytes), logger);
        }

        /// <summary>
        /// Gets AI.ConvDlyUnits for Data
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetDelayFromSampClkDelayUnits(out DigitalWidthUnits2 data)
        {
            data = default(DigitalWidthUnits2);
            DaqException.ThrowOnError(Native.DAQmxGetDelayFromSampClkDelayUnits(handle, ref data), logger);
        }

        /// <summary>
        /// Sets AI.ConvDlyUnits for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetDelayFromSampClkDelayUnits(DigitalWidthUnits2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDelayFromSampClkDelayUnits(handle, data), logger);
        }

        /// <summary>
        /// Resets AI.ConvDlyUnits to the default value.
        /// </summary>
        public void ResetDelayFromSampClkDelayUnits()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetDelayFromSampClkDelayUnits(handle), logger);
        }

        /// <summary>
        /// Gets AI.ConvDlyUnits for Data
        /// </summary>	
        /// <param name="deviceNames">The names of one or more devices in a task to return values for.</param>		
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetDelayFromSampClkDelayUnitsEx(string deviceNames, out DigitalWidthUnits2 data)
        {
            byte[] deviceNamesAsBytes = Utf8.ConvertString(deviceNames);

            data = default(DigitalWidthUnits2);
            DaqException.ThrowOnError(Native.DAQmxGetDelayFromSampClkDelayUnitsEx(handle, deviceNamesAsBytes, ref data), logger);
        }

        /// <summary>
        /// Sets AI.ConvDlyUnits for Data.
        /// </summary>
        /// <param name="deviceNames">The names of one or more devices in a task to set values for.</param>		
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetDelayFromSampClkDelayUnitsEx(string deviceNames, DigitalWidthUnits2 data)
        {
            byte[] deviceNamesAsBytes = Utf8.ConvertString(deviceNames);

            DaqException.ThrowOnError(Native.DAQmxSetDelayFromSampClkDelayUnitsEx(handle, deviceNamesAsBytes, data), logger);
        }

        /// <summary>
        /// Resets AI.ConvDlyUnits to the default value.
        /// </summary>
        /// <param name="deviceNames">The names of one or more devices in a task to reset values for.</param>		
        public void ResetDelayFromSampClkDelayUnitsEx(string deviceNames)
        {
            byte[] deviceNamesAsBytes = Utf8.ConvertString(deviceNames);

            DaqException.ThrowOnError(Native.DAQmxResetDelayFromSampClkDelayUnitsEx(handle, deviceNamesAsBytes), logger);
        }

        /// <summary>
        /// Gets AI.ConvDly for Data.
        /// </summary>	
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetDelayFromSampClkDelay(out double data)
        {
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetDelayFromSampClkDelay(handle, ref data), logger);
        }

        /// <summary>
        /// Sets AI.ConvDly for Data.
        /// </summary>
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetDelayFromSampClkDelay(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDelayFromSampClkDelay(handle, data), logger);
        }

        /// <summary>
        /// Resets AI.ConvDly to the default value.
        /// </summary>
        public void ResetDelayFromSampClkDelay()
        {    
            DaqException.ThrowOnError(Native.DAQmxResetDelayFromSampClkDelay(handle), logger);
        }

        /// <summary>
        /// Gets AI.ConvDly for Data.
        /// </summary>	
        /// <param name="deviceNames">The names of one or more devices in a task to return values for.</param>		
        /// <param name="data">A buffer in which to return the current value of the property.</param>		
        public void GetDelayFromSampClkDelayEx(string deviceNames, out double data)
        {
            byte[] deviceNamesAsBytes = Utf8.ConvertString(deviceNames);

            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetDelayFromSampClkDelayEx(handle, deviceNamesAsBytes, ref data), logger);
        }

        /// <summary>
        /// Sets AI.ConvDly for Data.
        /// </summary>
        /// <param name="deviceNames">The names of one or more devices in a task to set values for.</param>		
        /// <param name="data">The value that you want to set this property to.</param>		
        public void SetDelayFromSampClkDelayEx(string deviceNames, double data)
        {
            byte[] deviceNamesAsBytes = Utf8.ConvertString(deviceNames);

            DaqException.ThrowOnError(Native.DAQmxSetDelayFromSampClkDelayEx(handle, deviceNamesAsBytes, data), logger);
        }

        #endregion
        #endregion
    }
}
