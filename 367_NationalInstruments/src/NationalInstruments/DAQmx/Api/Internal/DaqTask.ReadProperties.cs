using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    /// Represents a DAQmx Task and provides methods for accessing its properties.
    /// </summary>
    internal partial class DaqTask : IDaqTask, IDisposable
    {
        #region Public Methods
        
        
        /// <summary>
        /// Specifies the active level of the event output terminal specified by DAQmx_Exported_Data_ActiveEvent.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetExportedDataActiveEventLvlActiveLvl(Polarity2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetExportedDataActiveEventLvlActiveLvl(this.handle, data), this.logger);
        }

        /// <summary>
        /// Resets the active level of the event output terminal specified by DAQmx_Exported_Data_ActiveEvent to its default value.
        /// </summary>
        public virtual void ResetExportedDataActiveEventLvlActiveLvl()
        {
            // A reset takes only the task handle. It carries no value, and its status goes through
            // the same ThrowOnError check as the setter.
            DaqException.ThrowOnError(Native.DAQmxResetExportedDataActiveEventLvlActiveLvl(this.handle), this.logger);
        }


        /// <summary>
        /// Gets the terminal to which to route Ready for Start Event.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetExportedRdyForStartEventOutputTerm(out string data)
        {
            // The string getters learn the buffer size from the native call itself. The loop
            // always starts with a zero-length buffer, and the positive result of that call
            // becomes the size for the next pass.
            int result;
            int length = 0;
            Utf8.Builder builder;
            
            for (;;)
            {
                // A new builder is made on every pass. It is sized from length, which is 0 on the
                // first pass and after a restart.
                builder = new Utf8.Builder(length);
                result = Native.DAQmxGetExportedRdyForStartEventOutputTerm(this.handle, builder.Bytes, (uint)length);
                // When the native call returns either of these two codes, length drops back to 0
                // and the size query is repeated from scratch. The loop leaves only when the
                // result is neither code and is not a size reported for a zero-length buffer.
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // data is assigned before the error check. This way the out parameter already holds
            // the builder's text whenever ThrowOnError returns without throwing.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }

        /// <summary>
        /// Specifies the terminal to which to route Ready for Start Event.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetExportedRdyForStartEventOutputTerm(string data)
        {
            // The string is converted to a UTF-8 byte array before the native call, to match the
            // byte buffers that the getters decode through Utf8.Builder.
            byte[] bytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetExportedRdyForStartEventOutputTerm(this.handle, bytes), this.logger);
        }

        /// <summary>
        /// Resets the terminal to which to route Ready for Start Event to its default value.
        /// </summary>
        public virtual void ResetExportedRdyForStartEventOutputTerm()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedRdyForStartEventOutputTerm(this.handle), this.logger);
        }


        /// <summary>
        /// Gets the active level of the exported Ready for Start Event.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetExportedRdyForStartEventLvlActiveLvl(out Polarity2 data)
        {
            // The native getter fills data by ref, and C# needs the variable assigned before it is
            // passed by ref. The 0 here is only a starting value that the native call writes over.
            data = (Polarity2)0;
            DaqException.ThrowOnError(Native.DAQmxGetExportedRdyForStartEventLvlActiveLvl(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Specifies the active level of the exported Ready for Start Event.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetExportedRdyForStartEventLvlActiveLvl(Polarity2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetExportedRdyForStartEventLvlActiveLvl(this.handle, data), this.logger);
        }

        /// <summary>
        /// Resets the active level of the exported Ready for Start Event to its default value.
        /// </summary>
        public virtual void ResetExportedRdyForStartEventLvlActiveLvl()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedRdyForStartEventLvlActiveLvl(this.handle), this.logger);
        }


        /// <summary>
        /// Returns whether a channel in the task has overflowed.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadChangeDetectHasOverflowed(out int data)
        {
            // The flag comes back as an int, not a bool, as the native signature gives it. It
            // starts at 0 so it can be passed by ref.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadChangeDetectHasOverflowed(this.handle, ref data), this.logger);
        }


        /// <summary>
        /// Returns the number of bytes per raw sample read from the task.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadRawDataWidth(out uint data)
        {
            // The width is in bytes per raw sample. For example, with 4 channels and a width of 2,
            // one raw sample across all channels takes 8 bytes.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadRawDataWidth(this.handle, ref data), this.logger);
        }


        /// <summary>
        /// Returns the number of channels to read.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadNumChans(out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadNumChans(this.handle, ref data), this.logger);
        }


        /// <summary>
        /// Returns the number of bytes one channel occupies in a read of digital lines.
        /// 
        /// Use this property to help determine the size of the array that you might pass to the DAQmxReadDigitalLines function.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadDigitalLinesBytesPerChan(out uint data)
        {
            // This is a byte count per channel for a digital line read. Callers multiply it by the
            // channel and sample counts to size their read array.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadDigitalLinesBytesPerChan(this.handle, ref data), this.logger);
        }


        /// <summary>
        /// Returns the wait mode the task employs while waiting for samples to become available.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadWaitMode(out WaitMode data)
        {
            // The enum is set to 0 only so it can be passed by ref. The native call supplies the
            // real mode.
            data = (WaitMode)0;
            DaqException.ThrowOnError(Native.DAQmxGetReadWaitMode(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Specifies the wait mode the task employs while waiting for samples to become available.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetReadWaitMode(WaitMode data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetReadWaitMode(this.handle, data), this.logger);
        }

        /// <summary>
        /// Resets the wait mode the task employs while waiting for samples to become available to its default value.
        /// </summary>
        public virtual void ResetReadWaitMode()
        {
            DaqException.ThrowOnError(Native.DAQmxResetReadWaitMode(this.handle), this.logger);
        }



        /// <summary>
        /// Gets how long DAQmx sleeps between attempts to check if the read function has received all the requested samples.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadSleepTime(out double data)
        {
            // The sleep time is a double, passed to and from the native layer unchanged.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadSleepTime(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Specifies how long DAQmx sleeps between attempts to check if the read function has received all the requested samples.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetReadSleepTime(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetReadSleepTime(this.handle, data), this.logger);
        }

        /// <summary>
        /// Resets how long DAQmx sleeps between attempts to check if the read function has received all the requested samples to its default value.
        /// </summary>
        public virtual void ResetReadSleepTime()
        {
            DaqException.ThrowOnError(Native.DAQmxResetReadSleepTime(this.handle), this.logger);
        }


        /// <summary>
        /// Gets whether DAQmx converts late errors to warnings.
        /// This property applies only to real-time tasks.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetRealTimeConvLateErrorsToWarnings(out int data)
        {
            // This int is used as a flag, like the other int values in this class that the native
            // layer returns.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetRealTimeConvLateErrorsToWarnings(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Specifies whether DAQmx converts late errors to warnings.
        /// This property applies only to real-time tasks.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetRealTimeConvLateErrorsToWarnings(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRealTimeConvLateErrorsToWarnings(this.handle, data), this.logger);
        }

        /// <summary>
        /// Resets whether DAQmx converts late errors to warnings to its default value.
        /// </summary>
        public virtual void ResetRealTimeConvLateErrorsToWarnings()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRealTimeConvLateErrorsToWarnings(this.handle), this.logger);
        }


        /// <summary>
        /// Gets the number of warmup iterations the task runs before it starts returning data.
        /// This property applies only to real-time tasks.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetRealTimeNumOfWarmupIters(out uint data)
        {
            // The warmup count is an unsigned int, so a negative count cannot be passed from here.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetRealTimeNumOfWarmupIters(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Specifies the number of warmup iterations the task runs before it starts returning data.
        /// This property applies only to real-time tasks.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetRealTimeNumOfWarmupIters(uint data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRealTimeNumOfWarmupIters(this.handle, data), this.logger);
        }

        /// <summary>
        /// Resets the number of warmup iterations the task runs before it starts returning data to its default value.
        /// </summary>
        public virtual void ResetRealTimeNumOfWarmupIters()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRealTimeNumOfWarmupIters(this.handle), this.logger);
        }


        /// <summary>
        /// Returns the wait mode that DAQmx uses while waiting for the next sample clock pulse.
        /// This property applies to only real-time targets.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetRealTimeWaitForNextSampClkWaitMode(out WaitMode3 data)
        {
            // WaitMode3 is a different enum from the WaitMode used by the read wait-mode calls.
            // The two types are not interchangeable.
            data = (WaitMode3)0;
            DaqException.ThrowOnError(Native.DAQmxGetRealTimeWaitForNextSampClkWaitMode(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Specifies the wait mode that DAQmx uses while waiting for the next sample clock pulse.
        /// This property applies to only real-time targets.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetRealTimeWaitForNextSampClkWaitMode(WaitMode3 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRealTimeWaitForNextSampClkWaitMode(this.handle, data), this.logger);
        }

        /// <summary>
        /// Resets the wait mode that DAQmx uses while waiting for the next sample clock pulse to its default value.
        /// </summary>
        public virtual void ResetRealTimeWaitForNextSampClkWaitMode()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRealTimeWaitForNextSampClkWaitMode(this.handle), this.logger);
        }


        /// <summary>
        /// Returns the terminal to which the device routes Sync Pulse Event.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetExportedSyncPulseEventOutputTerm(out string data)
        {
            // This uses the same size-then-fill loop as the Ready for Start terminal getter. The
            // first pass uses an empty buffer to learn the size.
            int result;
            int length = 0;
            Utf8.Builder builder;
            
            for (;;)
            {
                builder = new Utf8.Builder(length);
                result = Native.DAQmxGetExportedSyncPulseEventOutputTerm(this.handle, builder.Bytes, (uint)length);
                // Either of these two codes restarts the size query with an empty buffer.
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // data is set before the error check so the out parameter holds the builder's text
            // whenever the check returns.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }

        /// <summary>
        /// Specifies the terminal to which the device routes Sync Pulse Event.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetExportedSyncPulseEventOutputTerm(string data)
        {
            // The terminal name goes to the native call as UTF-8 bytes.
            byte[] bytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetExportedSyncPulseEventOutputTerm(this.handle, bytes), this.logger);
        }

        /// <summary>
        /// Resets the terminal to which the device routes Sync Pulse Event to its default value.
        /// </summary>
        public virtual void ResetExportedSyncPulseEventOutputTerm()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedSyncPulseEventOutputTerm(this.handle), this.logger);
        }


        /// <summary>
        /// Returns the terminal to which the device routes Watchdog Expired Event when the watchdog timer expires.
        /// </summary>
        /// <param name="data"></param>
         public virtual void GetExportedWatchdogExpiredEventOutputTerm(out string data)
        {
            // This is the same size-then-fill loop. It starts from a zero-length query.
            int result;
            int length = 0;
            Utf8.Builder builder;
            
            for (;;)
            {
                builder = new Utf8.Builder(length);
                result = Native.DAQmxGetExportedWatchdogExpiredEventOutputTerm(this.handle, builder.Bytes, (uint)length);
                // Either of these two codes drops any size already learned and queries it again.
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // The out string is assigned before ThrowOnError looks at the final result.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }

        /// <summary>
        /// Specifies the terminal to which the device routes Watchdog Expired Event when the watchdog timer expires.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetExportedWatchdogExpiredEventOutputTerm(string data)
        {
            byte[] bytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetExportedWatchdogExpiredEventOutputTerm(this.handle, bytes), this.logger);
        }

        /// <summary>
        /// Resets the terminal to which the device routes Watchdog Expired Event to its default value.
        /// </summary>
        public virtual void ResetExportedWatchdogExpiredEventOutputTerm()
        {
            DaqException.ThrowOnError(Native.DAQmxResetExportedWatchdogExpiredEventOutputTerm(this.handle), this.logger);
        }


        /// <summary>
        /// Returns the point in the buffer at which to start a read operation.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadRelativeTo(out ReadRelativeTo data)
        {
            // The enum starts at 0 only so it can be passed by ref.
            data = (ReadRelativeTo)0;
            DaqException.ThrowOnError(Native.DAQmxGetReadRelativeTo(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Specifies the point in the buffer at which to start a read operation.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetReadRelativeTo(ReadRelativeTo data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetReadRelativeTo(this.handle, data), this.logger);
        }

        /// <summary>
        /// Resets the point in the buffer at which to start a read operation to its default value.
        /// </summary>
        public virtual void ResetReadRelativeTo()
        {
            DaqException.ThrowOnError(Native.DAQmxResetReadRelativeTo(this.handle), this.logger);
        }


        /// <summary>
        /// Returns the offset in samples per channel from the position you specify with DAQmx_Read_RelativeTo at which a read operation begins.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadOffset(out int data)
        {
            // The offset is signed, so negative offsets from the ReadRelativeTo position can be
            // passed through. It is counted in samples per channel.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadOffset(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Specifies an offset in samples per channel from the position you specify with DAQmx_Read_RelativeTo at which a read operation begins.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetReadOffset(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetReadOffset(this.handle, data), this.logger);
        }

        /// <summary>
        /// Resets the offset in samples per channel at which a read operation begins to its default value.
        /// </summary>
        public virtual void ResetReadOffset()
        {
            DaqException.ThrowOnError(Native.DAQmxResetReadOffset(this.handle), this.logger);
        }


        /// <summary>
        /// Returns the names of the virtual channels to read, as a comma-delimited list.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadChannelsToRead(out string data)
        {
            // The channel list is read with the size-then-fill loop, starting from an empty
            // buffer.
            int result;
            int length = 0;
            Utf8.Builder builder;
            
            for (;;)
            {
                builder = new Utf8.Builder(length);
                result = Native.DAQmxGetReadChannelsToRead(this.handle, builder.Bytes, (uint)length);
                // Either of these two codes restarts the sizing pass.
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // The comma-delimited list is taken from the builder before the error check.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }

        /// <summary>
        /// Specifies the names of the virtual channels to read, as a comma-delimited list.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetReadChannelsToRead(string data)
        {
            // The comma-delimited channel list is passed to the native call as UTF-8 bytes.
            byte[] bytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetReadChannelsToRead(this.handle, bytes), this.logger);
        }

        /// <summary>
        /// Resets the names of the virtual channels to read to its default value.
        /// </summary>
        public virtual void ResetReadChannelsToRead()
        {
            DaqException.ThrowOnError(Native.DAQmxResetReadChannelsToRead(this.handle), this.logger);
        }


        /// <summary>
        /// Returns whether to read all samples currently available in the buffer or read the number of samples specified.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadReadAllAvailSamp(out int data)
        {
            // The flag is an int, as the native layer returns it.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadReadAllAvailSamp(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Specifies whether to read all samples currently available in the buffer or read the number of samples specified.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetReadReadAllAvailSamp(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetReadReadAllAvailSamp(this.handle, data), this.logger);
        }

        /// <summary>
        /// Resets whether to read all samples currently available in the buffer or read the number of samples specified to its default value.
        /// </summary>
        public virtual void ResetReadReadAllAvailSamp()
        {
            DaqException.ThrowOnError(Native.DAQmxResetReadReadAllAvailSamp(this.handle), this.logger);
        }


        /// <summary>
        /// Gets whether a read function automatically starts the task if you did not start the task explicitly.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadAutoStart(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadAutoStart(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Sets whether a read function automatically starts the task if you did not start the task explicitly.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetReadAutoStart(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetReadAutoStart(this.handle, data), this.logger);
        }

        /// <summary>
        /// Resets whether a read function automatically starts the task to its default value.
        /// </summary>
        public virtual void ResetReadAutoStart()
        {
            DaqException.ThrowOnError(Native.DAQmxResetReadAutoStart(this.handle), this.logger);
        }


        /// <summary>
        /// Gets whether to overwrite samples in the buffer that you have not yet read.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadOverWrite(out OverwriteMode1 data)
        {
            // The overwrite mode enum starts at 0 only for the by-ref call.
            data = (OverwriteMode1)0;
            DaqException.ThrowOnError(Native.DAQmxGetReadOverWrite(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Specifies whether to overwrite samples in the buffer that you have not yet read.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetReadOverWrite(OverwriteMode1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetReadOverWrite(this.handle, data), this.logger);
        }

        /// <summary>
        /// Resets whether to overwrite samples in the buffer that you have not yet read to its default value.
        /// </summary>
        public virtual void ResetReadOverWrite()
        {
            DaqException.ThrowOnError(Native.DAQmxResetReadOverWrite(this.handle), this.logger);
        }


        /// <summary>
        /// Gets the path of the TDMS file to which you want to log or stream data.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetLoggingFilePath(out string data)
        {
            // The file path is read with the size-then-fill loop, starting from an empty buffer.
            int result;
            int length = 0;
            Utf8.Builder builder;
            
            for (;;)
            {
                builder = new Utf8.Builder(length);
                result = Native.DAQmxGetLoggingFilePath(this.handle, builder.Bytes, (uint)length);
                // Either of these two codes discards the learned size and queries it again.
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // The path is taken from the builder before ThrowOnError looks at the result.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }

        /// <summary>
        /// Sets the path of the TDMS file to which you want to log or stream data.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetLoggingFilePath(string data)
        {
            // The path goes to the native layer as UTF-8 bytes, so paths with non-ASCII characters
            // travel as UTF-8.
            byte[] bytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetLoggingFilePath(this.handle, bytes), this.logger);
        }

        /// <summary>
        /// Resets the path of the TDMS file to which you want to log or stream data to its default value.
        /// </summary>
        public virtual void ResetLoggingFilePath()
        {
            DaqException.ThrowOnError(Native.DAQmxResetLoggingFilePath(this.handle), this.logger);
        }


        /// <summary>
        /// Gets the logging or streaming behavior of the task.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetLoggingMode(out LoggingMode data)
        {
            // The enum starts at 0 only for the by-ref call.
            data = (LoggingMode)0;
            DaqException.ThrowOnError(Native.DAQmxGetLoggingMode(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Sets the logging or streaming behavior of the task.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetLoggingMode(LoggingMode data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetLoggingMode(this.handle, data), this.logger);
        }

        /// <summary>
        /// Resets the logging or streaming behavior of the task to its default value.
        /// </summary>
        public virtual void ResetLoggingMode()
        {
            DaqException.ThrowOnError(Native.DAQmxResetLoggingMode(this.handle), this.logger);
        }


        /// <summary>
        /// Gets the name of the group in the TDMS file in which the task data is stored.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetLoggingTDMSGroupName(out string data)
        {
            // The group name is read with the same size-then-fill loop.
            int result;
            int length = 0;
            Utf8.Builder builder;
            
            for (;;)
            {
                builder = new Utf8.Builder(length);
                result = Native.DAQmxGetLoggingTDMSGroupName(this.handle, builder.Bytes, (uint)length);
                // Either of these two codes restarts the size query.
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // The out string is set before the error check.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }

        /// <summary>
        /// Sets the name of the group in the TDMS file in which the task data is stored.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetLoggingTDMSGroupName(string data)
        {
            // The group name is passed as UTF-8 bytes.
            byte[] bytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetLoggingTDMSGroupName(this.handle, bytes), this.logger);
        }

        /// <summary>
        /// Resets the name of the group in the TDMS file in which the task data is stored to its default value.
        /// </summary>
        public virtual void ResetLoggingTDMSGroupName()
        {
            DaqException.ThrowOnError(Native.DAQmxResetLoggingTDMSGroupName(this.handle), this.logger);
        }


        /// <summary>
        /// Gets whether to create a TDMS file or append data to an existing TDMS file when logging or streaming task data.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetLoggingTDMSOperation(out LoggingOperation data)
        {
            data = (LoggingOperation)0;
            DaqException.ThrowOnError(Native.DAQmxGetLoggingTDMSOperation(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Sets whether to create a TDMS file or append data to an existing TDMS file when logging or streaming task data.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetLoggingTDMSOperation(LoggingOperation data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetLoggingTDMSOperation(this.handle, data), this.logger);
        }

        /// <summary>
        /// Resets whether to create a TDMS file or append data to an existing TDMS file when logging or streaming task data to its default value.
        /// </summary>
        public virtual void ResetLoggingTDMSOperation()
        {
            DaqException.ThrowOnError(Native.DAQmxResetLoggingTDMSOperation(this.handle), this.logger);
        }


        /// <summary>
        /// Gets whether data logging or streaming is paused.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetLoggingPause(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetLoggingPause(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Sets whether to pause data logging or streaming.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetLoggingPause(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetLoggingPause(this.handle, data), this.logger);
        }

        /// <summary>
        /// Resets whether to pause data logging or streaming to its default value.
        /// </summary>
        public virtual void ResetLoggingPause()
        {
            DaqException.ThrowOnError(Native.DAQmxResetLoggingPause(this.handle), this.logger);
        }


        /// <summary>
        /// Gets the number of samples to log per file.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetLoggingSampsPerFile(out ulong data)
        {
            // The samples-per-file count is a ulong, so it can go beyond the uint range used for
            // the per-channel counts here.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetLoggingSampsPerFile(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Sets the number of samples to log per file.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetLoggingSampsPerFile(ulong data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetLoggingSampsPerFile(this.handle, data), this.logger);
        }

        /// <summary>
        /// Resets the number of samples to log per file to its default value.
        /// </summary>
        public virtual void ResetLoggingSampsPerFile()
        {
            DaqException.ThrowOnError(Native.DAQmxResetLoggingSampsPerFile(this.handle), this.logger);
        }


        /// <summary>
        /// Gets the size of the blocks of data written to the log file.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetLoggingFileWriteSize(out uint data)
        {
            // The block size is a uint, passed through unchanged.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetLoggingFileWriteSize(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Sets the size of the blocks of data written to the log file.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetLoggingFileWriteSize(uint data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetLoggingFileWriteSize(this.handle, data), this.logger);
        }

        /// <summary>
        /// Resets the size of the blocks of data written to the log file to its default value.
        /// </summary>
        public virtual void ResetLoggingFileWriteSize()
        {
            DaqException.ThrowOnError(Native.DAQmxResetLoggingFileWriteSize(this.handle), this.logger);
        }


        /// <summary>
        /// Gets the amount of space to preallocate for the DAQmx_Logging_FilePath file.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetLoggingFilePreallocationSize(out ulong data)
        {
            // The preallocation size is a ulong, like the samples-per-file setting.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetLoggingFilePreallocationSize(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Sets the amount of space to preallocate for the DAQmx_Logging_FilePath file.
        /// </summary>
        /// <param name="data"></param>
        public virtual void SetLoggingFilePreallocationSize(ulong data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetLoggingFilePreallocationSize(this.handle, data), this.logger);
        }

        /// <summary>
        /// Resets the amount of space to preallocate for the DAQmx_Logging_FilePath file to its default value.
        /// </summary>
        public virtual void ResetLoggingFilePreallocationSize()
        {
            DaqException.ThrowOnError(Native.DAQmxResetLoggingFilePreallocationSize(this.handle), this.logger);
        }


        /// <summary>
        /// Gets the current position in the acquired samples buffer where the next sample can be read.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadCurrReadPos(out ulong data)
        {
            // The read position is a ulong, so it keeps counting past the uint range over long
            // acquisitions.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadCurrReadPos(this.handle, ref data), this.logger);
        }


        /// <summary>
        /// Gets the number of samples per channel currently available to be read.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadAvailSampPerChan(out uint data)
        {
            // This count is a uint per channel, while the total-acquired count next to it is a
            // ulong.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadAvailSampPerChan(this.handle, ref data), this.logger);
        }


        /// <summary>
        /// Gets the total number of samples per channel the device acquired since the start of the task.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadTotalSampPerChanAcquired(out ulong data)
        {
            // The total per channel is a ulong, so a long-running task can report totals above the
            // uint range.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadTotalSampPerChanAcquired(this.handle, ref data), this.logger);
        }


        /// <summary>
        /// Returns whether the channels in a task have an input signal with a common-mode voltage outside the module common-mode range.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadCommonModeRangeErrorChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadCommonModeRangeErrorChansExist(this.handle, ref data), this.logger);
        }


        /// <summary>
        /// Lists the channels in a task that have an input signal with a common-mode voltage outside the module common-mode range.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadCommonModeRangeErrorChans(out string data)
        {
            // The fault-channel getters first ask for the size of the task's full channel list. A
            // list of faulty channels is taken to fit in that size, so the first fault query can
            // usually fill the buffer in one pass.
            int result = Native.DAQmxGetTaskChannels(this.handle, null, 0);
            // A negative channel-list result is passed to ThrowOnError before any fault query is
            // made.
            if (result < 0)
            {
                DaqException.ThrowOnError(result, this.logger);
            }

            // The first pass here uses the channel-list size, not 0. For example, if the channel
            // list needs 40 bytes, the first fault call gets a 40-byte builder.
            int length = result;
            Utf8.Builder builder;
            
            for (;;)
            {
                builder = new Utf8.Builder(length);
                result = Native.DAQmxGetReadCommonModeRangeErrorChans(this.handle, builder.Bytes, (uint)length);
                // Either of these two codes drops the size taken from the channel list and falls
                // back to a query with an empty buffer.
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // The list is taken from the builder before the final status is checked.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }


        /// <summary>
        /// Returns whether the channels in a task have an excitation fault.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadExcitFaultChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadExcitFaultChansExist(this.handle, ref data), this.logger);
        }


        /// <summary>
        /// Lists the channels in a task that have an excitation fault.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadExcitFaultChans(out string data)
        {
            // The excitation-fault list is sized from the task's full channel list first.
            int result = Native.DAQmxGetTaskChannels(this.handle, null, 0);
            if (result < 0)
            {
                DaqException.ThrowOnError(result, this.logger);
            }

            // The first fault query uses the channel-list size as its buffer length.
            int length = result;
            Utf8.Builder builder;
            
            for (;;)
            {
                builder = new Utf8.Builder(length);
                result = Native.DAQmxGetReadExcitFaultChans(this.handle, builder.Bytes, (uint)length);
                // Either of these two codes restarts sizing from an empty buffer.
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // The out string is set before the error check.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }


        /// <summary>
        /// Returns whether the channels in a task have an overcurrent condition.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadOvercurrentChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadOvercurrentChansExist(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Returns the list of channels in a task that have an overcurrent condition.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadOvercurrentChans(out string data)
        {
            // The overcurrent list is sized from the full channel list first, since it names a
            // subset of the task's channels.
            int result = Native.DAQmxGetTaskChannels(this.handle, null, 0);
            if (result < 0)
            {
                DaqException.ThrowOnError(result, this.logger);
            }

            // The first pass uses the channel-list size as its buffer.
            int length = result;
            Utf8.Builder builder;
            
            for (;;)
            {
                builder = new Utf8.Builder(length);
                result = Native.DAQmxGetReadOvercurrentChans(this.handle, builder.Bytes, (uint)length);
                // Either of these two codes sends the loop back to an empty-buffer size query.
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // The builder text is assigned before the final check.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }


        /// <summary>
        /// Returns whether the channels in a task have an overtemperature condition.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadOvertemperatureChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadOvertemperatureChansExist(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Returns the names of the channels in a task that have an overtemperature condition.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadOvertemperatureChans(out string data)
        {
            // The overtemperature list starts from the channel-list size, like the other fault
            // lists.
            int result = Native.DAQmxGetTaskChannels(this.handle, null, 0);
            if (result < 0)
            {
                DaqException.ThrowOnError(result, this.logger);
            }

            // The first fault query uses this size as its buffer length.
            int length = result;
            Utf8.Builder builder;
            
            for (;;)
            {
                builder = new Utf8.Builder(length);
                result = Native.DAQmxGetReadOvertemperatureChans(this.handle, builder.Bytes, (uint)length);
                // Either of these two codes restarts sizing with an empty buffer.
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // The out string is set before ThrowOnError.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }


        /// <summary>
        /// Returns whether the channels in a task have an open connection.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadOpenChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadOpenChansExist(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Returns the names of the channels in a task that have an open connection.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadOpenChans(out string data)
        {
            // The open-connection list is sized first from the full channel list.
            int result = Native.DAQmxGetTaskChannels(this.handle, null, 0);
            if (result < 0)
            {
                DaqException.ThrowOnError(result, this.logger);
            }

            // The first pass uses the channel-list size.
            int length = result;
            Utf8.Builder builder;
            
            for (;;)
            {
                builder = new Utf8.Builder(length);
                result = Native.DAQmxGetReadOpenChans(this.handle, builder.Bytes, (uint)length);
                // Either of these two codes restarts the size query from 0.
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // The list is assigned before the final check.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }


        /// <summary>
        /// Returns details about the channels in a task that have an open connection.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadOpenChansDetails(out string data)
        {
            // Unlike the fault-channel lists, the details text is not sized from the channel list.
            // It starts from an empty-buffer query.
            int result;
            int length = 0;
            Utf8.Builder builder;
            
            for (;;)
            {
                builder = new Utf8.Builder(length);
                result = Native.DAQmxGetReadOpenChansDetails(this.handle, builder.Bytes, (uint)length);
                // Either of these two codes sends the loop back to the empty-buffer query.
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // The details string is taken before ThrowOnError.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }


        /// <summary>
        /// Returns whether the channels in a task have an open current loop.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadOpenCurrentLoopChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadOpenCurrentLoopChansExist(this.handle, ref data), this.logger);
        }


        /// <summary>
        /// Returns the names of the channels in a task that have an open current loop.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadOpenCurrentLoopChans(out string data)
        {
            // The open current loop list is sized from the full channel list first.
            int result = Native.DAQmxGetTaskChannels(this.handle, null, 0);
            if (result < 0)
            {
                DaqException.ThrowOnError(result, this.logger);
            }

            // The first fault query uses the channel-list size.
            int length = result;
            Utf8.Builder builder;
            
            for (;;)
            {
                builder = new Utf8.Builder(length);
                result = Native.DAQmxGetReadOpenCurrentLoopChans(this.handle, builder.Bytes, (uint)length);
                // Either of these two codes restarts sizing with an empty buffer.
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // The out string is set before the error check.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }


        /// <summary>
        /// Returns whether the channels in a task have an open thermocouple connection.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadOpenThrmcplChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadOpenThrmcplChansExist(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Returns the names of the channels in a task that have an open thermocouple connection.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadOpenThrmcplChans(out string data)
        {
            // The open thermocouple list is sized from the full channel list first.
            int result = Native.DAQmxGetTaskChannels(this.handle, null, 0);
            if (result < 0)
            {
                DaqException.ThrowOnError(result, this.logger);
            }

            // The first pass uses the channel-list size.
            int length = result;
            Utf8.Builder builder;
            
            for (;;)
            {
                builder = new Utf8.Builder(length);
                result = Native.DAQmxGetReadOpenThrmcplChans(this.handle, builder.Bytes, (uint)length);
                // Either of these two codes restarts the size query.
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // The out string is set before ThrowOnError.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }


        /// <summary>
        /// Returns whether the channels in a task are overloaded.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadOverloadedChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadOverloadedChansExist(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Returns the names of the channels in a task that are overloaded.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadOverloadedChans(out string data)
        {
            // The overloaded-channel list is sized from the full channel list first.
            int result = Native.DAQmxGetTaskChannels(this.handle, null, 0);
            if (result < 0)
            {
                DaqException.ThrowOnError(result, this.logger);
            }

            // The first pass uses the channel-list size.
            int length = result;
            Utf8.Builder builder;
            
            for (;;)
            {
                builder = new Utf8.Builder(length);
                // Either of these two codes sends the loop back to an empty-buffer query.
                result = Native.DAQmxGetReadOverloadedChans(this.handle, builder.Bytes, (uint)length);
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // The list is assigned before the final check.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }


        /// <summary>
        /// Returns whether the channels in a task have an input limits fault.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadInputLimitsFaultChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadInputLimitsFaultChansExist(this.handle, ref data), this.logger);
        }


        /// <summary>
        /// Returns the names of the channels in a task that have an input limits fault.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadInputLimitsFaultChans(out string data)
        {
            // The input-limits fault list is sized from the full channel list first.
            int result = Native.DAQmxGetTaskChannels(this.handle, null, 0);
            if (result < 0)
            {
                DaqException.ThrowOnError(result, this.logger);
            }

            // The first pass uses the channel-list size.
            int length = result;
            Utf8.Builder builder;
            
            for (;;)
            {
                builder = new Utf8.Builder(length);
                result = Native.DAQmxGetReadInputLimitsFaultChans(this.handle, builder.Bytes, (uint)length);
                // Either of these two codes restarts sizing with an empty buffer.
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // The out string is set before the error check.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }


        /// <summary>
        /// Returns whether the channels in a task have a PLL that is unlocked.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadPLLUnlockedChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadPLLUnlockedChansExist(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Returns the names of the channels in a task that have a PLL that is unlocked.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadPLLUnlockedChans(out string data)
        {
            // The PLL-unlocked list is sized from the full channel list first.
            int result = Native.DAQmxGetTaskChannels(this.handle, null, 0);
            if (result < 0)
            {
                DaqException.ThrowOnError(result, this.logger);
            }

            // The first pass uses the channel-list size.
            int length = result;
            Utf8.Builder builder;
            
            for (;;)
            {
                builder = new Utf8.Builder(length);
                // Either of these two codes restarts the size query.
                result = Native.DAQmxGetReadPLLUnlockedChans(this.handle, builder.Bytes, (uint)length);
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // The list is assigned before ThrowOnError.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }


        /// <summary>
        /// Returns whether the channels in a task have a power supply fault.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadPowerSupplyFaultChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadPowerSupplyFaultChansExist(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Returns the names of the channels in a task that have a power supply fault.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadPowerSupplyFaultChans(out string data)
        {
            // The power-supply fault list is sized from the full channel list first.
            int result = Native.DAQmxGetTaskChannels(this.handle, null, 0);
            if (result < 0)
            {
                DaqException.ThrowOnError(result, this.logger);
            }

            // The first pass uses the channel-list size.
            int length = result;
            Utf8.Builder builder;
            
            for (;;)
            {
                builder = new Utf8.Builder(length);
                // Either of these two codes restarts sizing from 0.
                result = Native.DAQmxGetReadPowerSupplyFaultChans(this.handle, builder.Bytes, (uint)length);
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // The out string is set before the error check.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }


        /// <summary>
        /// Returns whether the channels in a task are not synchronized.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadSyncUnlockedChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadSyncUnlockedChansExist(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Returns the names of the channels in a task that are not synchronized.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadSyncUnlockedChans(out string data)
        {
            // The sync-unlocked list is sized from the full channel list first.
            int result = Native.DAQmxGetTaskChannels(this.handle, null, 0);
            if (result < 0)
            {
                DaqException.ThrowOnError(result, this.logger);
            }

            // The first pass uses the channel-list size.
            int length = result;
            Utf8.Builder builder;
            
            for (;;)
            {
                builder = new Utf8.Builder(length);
                // Either of these two codes restarts the size query.
                result = Native.DAQmxGetReadSyncUnlockedChans(this.handle, builder.Bytes, (uint)length);
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // The list is assigned before the final check.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }


        /// <summary>
        /// Gets whether any device in the task detected the insertion or removal of an accessory.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadAccessoryInsertionOrRemovalDetected(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadAccessoryInsertionOrRemovalDetected(this.handle, ref data), this.logger);
        }


        /// <summary>
        /// Gets the names of the devices that detected the insertion or removal of an accessory.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReadDevsWithInsertedOrRemovedAccessories(out string data)
        {
            // This list names devices, not channels, so it is not sized from the channel list. It
            // starts from an empty-buffer query.
            int result;
            int length = 0;
            Utf8.Builder builder;
            
            for (;;)
            {
                builder = new Utf8.Builder(length);
                result = Native.DAQmxGetReadDevsWithInsertedOrRemovedAccessories(this.handle, builder.Bytes, (uint)length);
                // Either of these two codes restarts sizing with an empty buffer.
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // The device names are taken before ThrowOnError.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }


        /// <summary>
        /// Returns whether the channels in a task have a remote sense error.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetRemoteSenseErrorChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetRemoteSenseErrorChansExist(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Returns the names of the channels in a task that have a remote sense error.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetRemoteSenseErrorChans(out string data)
        {
            // The remote-sense error list is sized from the full channel list first.
            int result = Native.DAQmxGetTaskChannels(this.handle, null, 0);
            if (result < 0)
            {
                DaqException.ThrowOnError(result, this.logger);
            }

            // The first pass uses the channel-list size.
            int length = result;
            Utf8.Builder builder;
            
            for (;;)
            {
                builder = new Utf8.Builder(length);
                // Either of these two codes restarts the size query.
                result = Native.DAQmxGetRemoteSenseErrorChans(this.handle, builder.Bytes, (uint)length);
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // The out string is set before the error check.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }


        /// <summary>
        /// Returns whether the channels in a task have an auxiliary power error.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetAuxPowerErrorChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAuxPowerErrorChansExist(this.handle, ref data), this.logger);
        }


        /// <summary>
        /// Returns the names of the channels in a task that have an auxiliary power error.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetAuxPowerErrorChans(out string data)
        {
            // The auxiliary power error list is sized from the full channel list first.
            int result = Native.DAQmxGetTaskChannels(this.handle, null, 0);
            if (result < 0)
            {
                DaqException.ThrowOnError(result, this.logger);
            }

            // The first pass uses the channel-list size.
            int length = result;
            Utf8.Builder builder;
            
            for (;;)
            {
                builder = new Utf8.Builder(length);
                // Either of these two codes restarts sizing from 0.
                result = Native.DAQmxGetAuxPowerErrorChans(this.handle, builder.Bytes, (uint)length);
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // The list is assigned before ThrowOnError.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }


        /// <summary>
        /// Returns whether the channels in a task have a reverse voltage error.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReverseVoltageErrorChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReverseVoltageErrorChansExist(this.handle, ref data), this.logger);
        }

        /// <summary>
        /// Returns the names of the channels in a task that have a reverse voltage error.
        /// </summary>
        /// <param name="data"></param>
        public virtual void GetReverseVoltageErrorChans(out string data)
        {
            // The reverse voltage error list is sized from the full channel list first.
            int result = Native.DAQmxGetTaskChannels(this.handle, null, 0);
            if (result < 0)
            {
                DaqException.ThrowOnError(result, this.logger);
            }

            // The first pass uses the channel-list size.
            int length = result;
            Utf8.Builder builder;
            
            for (;;)
            {
                builder = new Utf8.Builder(length);
                // Either of these two codes restarts the size query with an empty buffer.
                result = Native.DAQmxGetReverseVoltageErrorChans(this.handle, builder.Bytes, (uint)length);
                if (result == -200234 || result == 200026)
                {
                    length = 0;
                    continue;
                }
                else if (result > 0 && length == 0)
                {
                    length = result;
                    continue;
                }
                
                break;
            }

            // The out string is set before the final error check.
            data = builder.ToString();
            DaqException.ThrowOnError(result, this.logger);
        }
        #endregion
    }
}
