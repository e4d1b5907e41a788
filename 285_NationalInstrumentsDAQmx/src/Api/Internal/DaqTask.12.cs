using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
	internal sealed partial class DaqTask : IDisposable, IDaqTask
	{
        /// <summary>Sets the DAQmx Logging TDMS Operation property.</summary>
        public void SetLoggingTDMSOperation(LoggingOperation data)
        {
            // The enum value is passed straight through. This wrapper does no range check of its
            // own, so only the driver's status can reject a value.
            DaqException.ThrowOnError(Native.DAQmxSetLoggingTDMSOperation(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Logging TDMS Operation property to its default value.
        /// </summary>
        public void ResetLoggingTDMSOperation()
        {
            // Reset goes through the same status path as the setter, so a failure here also
            // becomes an exception through ThrowOnError with the logger.
            DaqException.ThrowOnError(Native.DAQmxResetLoggingTDMSOperation(handle),logger);
        }

        /// <summary>
        /// Gets the DAQmx Logging Pause property.
        /// Specifies whether logging is paused.
        /// </summary>
        public void GetLoggingPause(out int data)
        {
            // An out parameter must be assigned before it can be passed by ref, so it is zeroed
            // first. The native call then overwrites it. The flag travels as a 32-bit integer, not
            // a bool.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetLoggingPause(handle, ref data),logger);
        }

        /// <summary>
        /// Sets the DAQmx Logging Pause property.
        /// Specifies whether logging is paused.
        /// </summary>
        public void SetLoggingPause(int data)
        {
            // The flag is sent as a raw int. No normalisation to 0 or 1 is done here.
            DaqException.ThrowOnError(Native.DAQmxSetLoggingPause(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Logging Pause property to its default value.
        /// </summary>
        public void ResetLoggingPause()
        {
            DaqException.ThrowOnError(Native.DAQmxResetLoggingPause(handle),logger);
        }

        /// <summary>Gets the DAQmx Logging Samples Per File property.</summary>
        public void GetLoggingSampsPerFile(out ulong data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetLoggingSampsPerFile(handle, ref data),logger);
        }

        /// <summary>Sets the DAQmx Logging Samples Per File property.</summary>
        public void SetLoggingSampsPerFile(ulong data)
        {
            // ulong rules out negative counts at compile time. Zero and very large values are not
            // checked here and reach the driver as given.
            DaqException.ThrowOnError(Native.DAQmxSetLoggingSampsPerFile(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Logging Samples Per File property to its default value.
        /// </summary>
        public void ResetLoggingSampsPerFile()
        {
            DaqException.ThrowOnError(Native.DAQmxResetLoggingSampsPerFile(handle),logger);
        }

        /// <summary>Gets the DAQmx Logging File Write Size property.</summary>
        public void GetLoggingFileWriteSize(out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetLoggingFileWriteSize(handle, ref data),logger);
        }

        /// <summary>Sets the DAQmx Logging File Write Size property.</summary>
        public void SetLoggingFileWriteSize(uint data)
        {
            // The size is passed unchanged as a uint. Zero is not rejected by this wrapper.
            DaqException.ThrowOnError(Native.DAQmxSetLoggingFileWriteSize(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Logging File Write Size property to its default value.
        /// </summary>
        public void ResetLoggingFileWriteSize()
        {
            DaqException.ThrowOnError(Native.DAQmxResetLoggingFileWriteSize(handle),logger);
        }

        /// <summary>Gets the DAQmx Logging File Preallocation Size property.</summary>
        public void GetLoggingFilePreallocationSize(out ulong data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetLoggingFilePreallocationSize(handle, ref data),logger);
        }

        /// <summary>Sets the DAQmx Logging File Preallocation Size property.</summary>
        public void SetLoggingFilePreallocationSize(ulong data)
        {
            // The value is passed unchanged as a ulong. Any limit comes only from the driver's
            // status.
            DaqException.ThrowOnError(Native.DAQmxSetLoggingFilePreallocationSize(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Logging File Preallocation Size property to its default value.
        /// </summary>
        public void ResetLoggingFilePreallocationSize()
        {
            DaqException.ThrowOnError(Native.DAQmxResetLoggingFilePreallocationSize(handle),logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Current Read Pos property.
        /// </summary>
        public void GetReadCurrReadPos(out ulong data)
        {
            data = 0;
            // Read-only property, so there is no setter or reset. The unsigned 64-bit position
            // cannot be negative.
            DaqException.ThrowOnError(Native.DAQmxGetReadCurrReadPos(handle, ref data),logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Avail Samp Per Chan property.
        /// </summary>
        public void GetReadAvailSampPerChan(out uint data)
        {
            data = 0;
            // The per-channel count is a uint. The value is whatever the driver reports at the
            // time of the call.
            DaqException.ThrowOnError(Native.DAQmxGetReadAvailSampPerChan(handle, ref data),logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Total Samp Per Chan Acquired property.
        /// </summary>
        public void GetReadTotalSampPerChanAcquired(out ulong data)
        {
            data = 0;
            // The running total is a ulong, wider than the per-channel available count read by
            // GetReadAvailSampPerChan.
            DaqException.ThrowOnError(Native.DAQmxGetReadTotalSampPerChanAcquired(handle, ref data),logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Common Mode Range Error Chans Exist property.
        /// Indicates if input channels are outside the Common Mode Range. When this is the case,
        /// access DAQmx Read Common Mode Range Error Chans to get the list of channels
        /// that are affected.
        /// </summary>
        public void GetReadCommonModeRangeErrorChansExist(out int data)
        {
            data = 0;
            // This flag and the matching list getter are separate native calls, so the list read
            // afterwards may be taken at a different moment than the flag.
            DaqException.ThrowOnError(Native.DAQmxGetReadCommonModeRangeErrorChansExist(handle, ref data),logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Common Mode Range Error Chans property.
        /// </summary>
        public void GetReadCommonModeRangeErrorChans(out string data)
        {
            // The size starts at zero, so the first native call only asks how many bytes the
            // string needs. On that probe a positive return is the required size, not a warning or
            // an error.
            int size = 0;
            Utf8.Builder b;
            int _retVal;
            while (true)
            {
                // A new builder is made on every pass, so a retry never reads into a buffer sized
                // for an earlier answer. On the probe pass the builder is zero-length and receives
                // no text.
                b = new Utf8.Builder(size);
#pragma warning disable 618, 612
                // Codes 618 and 612 are the compiler's obsolete-member warnings, and they are
                // silenced only around this call. The size is cast to uint for the native length
                // argument. It is never negative here, because it only ever holds zero or a
                // positive return value.
                _retVal = (int) Native.DAQmxGetReadCommonModeRangeErrorChans(handle, b.Bytes, (uint) (size));
#pragma warning restore 618, 612
                // Either of these two status codes sends the loop back to the size probe instead
                // of ending it. The string is then measured again rather than read with the old
                // count.
                if (_retVal == -200234 ||
                    _retVal == 200026)
                {
                    size = 0; // Reset buffer size and retry
                }
                else
                {
                    // A positive status counts as a size only when it answers the zero-size probe.
                    // Example: the probe returns 40, the next pass allocates a 40-byte builder,
                    // and that call's 0 ends the loop. A positive status from the sized call ends
                    // the loop and is handed on to ThrowOnError. A zero or negative status from
                    // the probe also ends the loop at once, without a second native call.
                    if (0 < _retVal &&
                        0 == size) // Initial size == 0. Reset buffer and rerun to retrieve string data
                    {
                        size = _retVal;
                    }
                    else break;
                }
            }
            // The buffer is converted before the status is checked, so data is assigned on every
            // way out of the loop, error exits included. ThrowOnError then decides whether the
            // call fails.
            data = b.ToString();
            DaqException.ThrowOnError(_retVal,logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Excit Fault Chans Exist property.
        /// Indicates if there are channels on the task that detected faulty excitation.
        /// Use DAQmx Read Excit Fault Chans to get a list of the channels with faults.
        /// </summary>
        public void GetReadExcitFaultChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadExcitFaultChansExist(handle, ref data),logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Excit Fault Chans property.
        /// </summary>
        public void GetReadExcitFaultChans(out string data)
        {
            // Probe-then-read loop. The zero-size call yields the byte count, the sized call fills
            // the buffer, and the two listed codes start the count over.
            int size = 0;
            Utf8.Builder b;
            int _retVal;
            while (true)
            {
                b = new Utf8.Builder(size);
#pragma warning disable 618, 612
                _retVal = (int) Native.DAQmxGetReadExcitFaultChans(handle, b.Bytes, (uint) (size));
#pragma warning restore 618, 612
                if (_retVal == -200234 ||
                    _retVal == 200026)
                {
                    size = 0; // Reset buffer size and retry
                }
                else
                {
                    if (0 < _retVal &&
                        0 == size) // Initial size == 0. Reset buffer and rerun to retrieve string data
                    {
                        size = _retVal;
                    }
                    else break;
                }
            }
            data = b.ToString();
            DaqException.ThrowOnError(_retVal,logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Overcurrent Chans Exist property.
        /// Indicates if there are channels on the task that had overcurrent conditions.
        /// Use DAQmx Read Overcurrent Chans to get a list of the channels with
        /// overcurrent faults.
        /// </summary>
        public void GetReadOvercurrentChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadOvercurrentChansExist(handle, ref data),logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Overcurrent Chans property.
        /// </summary>
        public void GetReadOvercurrentChans(out string data)
        {
            // Same two-call loop. A positive status counts as a length only while size is still
            // zero.
            int size = 0;
            Utf8.Builder b;
            int _retVal;
            while (true)
            {
                b = new Utf8.Builder(size);
#pragma warning disable 618, 612
                _retVal = (int) Native.DAQmxGetReadOvercurrentChans(handle, b.Bytes, (uint) (size));
#pragma warning restore 618, 612
                if (_retVal == -200234 ||
                    _retVal == 200026)
                {
                    size = 0; // Reset buffer size and retry
                }
                else
                {
                    if (0 < _retVal &&
                        0 == size) // Initial size == 0. Reset buffer and rerun to retrieve string data
                    {
                        size = _retVal;
                    }
                    else break;
                }
            }
            data = b.ToString();
            DaqException.ThrowOnError(_retVal,logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Overtemperature Chans Exist property.
        /// Indicates if there are channels on the task that are in an overtemperature
        /// state. Use DAQmx Read Overtemperature Chans to get a list of the
        /// channels in an overtemperature state.
        /// </summary>
        public void GetReadOvertemperatureChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadOvertemperatureChansExist(handle, ref data),logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Overtemperature Chans property.
        /// </summary>
        public void GetReadOvertemperatureChans(out string data)
        {
            // Same two-call loop. The loop leaves only through the break, and the break needs a
            // non-positive status or a positive one from a sized call.
            int size = 0;
            Utf8.Builder b;
            int _retVal;
            while (true)
            {
                b = new Utf8.Builder(size);
#pragma warning disable 618, 612
                _retVal = (int) Native.DAQmxGetReadOvertemperatureChans(handle, b.Bytes, (uint) (size));
#pragma warning restore 618, 612
                if (_retVal == -200234 ||
                    _retVal == 200026)
                {
                    size = 0; // Reset buffer size and retry
                }
                else
                {
                    if (0 < _retVal &&
                        0 == size) // Initial size == 0. Reset buffer and rerun to retrieve string data
                    {
                        size = _retVal;
                    }
                    else break;
                }
            }
            data = b.ToString();
            DaqException.ThrowOnError(_retVal,logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Open Chans Exist property.
        /// Indicates if the device detected an open channel. Use DAQmx Read Open
        /// Chans to get a list of the open channels.
        /// </summary>
        public void GetReadOpenChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadOpenChansExist(handle, ref data),logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Open Chans property.
        /// </summary>
        public void GetReadOpenChans(out string data)
        {
            // Same two-call loop. The final status, warning or error, is passed to ThrowOnError
            // only after data is set.
            int size = 0;
            Utf8.Builder b;
            int _retVal;
            while (true)
            {
                b = new Utf8.Builder(size);
#pragma warning disable 618, 612
                _retVal = (int) Native.DAQmxGetReadOpenChans(handle, b.Bytes, (uint) (size));
#pragma warning restore 618, 612
                if (_retVal == -200234 ||
                    _retVal == 200026)
                {
                    size = 0; // Reset buffer size and retry
                }
                else
                {
                    if (0 < _retVal &&
                        0 == size) // Initial size == 0. Reset buffer and rerun to retrieve string data
                    {
                        size = _retVal;
                    }
                    else break;
                }
            }
            data = b.ToString();
            DaqException.ThrowOnError(_retVal,logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Open Chans Details property.
        /// </summary>
        public void GetReadOpenChansDetails(out string data)
        {
            // Same two-call loop, reading the detail text rather than the plain channel list.
            int size = 0;
            Utf8.Builder b;
            int _retVal;
            while (true)
            {
                b = new Utf8.Builder(size);
#pragma warning disable 618, 612
                _retVal = (int) Native.DAQmxGetReadOpenChansDetails(handle, b.Bytes, (uint) (size));
#pragma warning restore 618, 612
                if (_retVal == -200234 ||
                    _retVal == 200026)
                {
                    size = 0; // Reset buffer size and retry
                }
                else
                {
                    if (0 < _retVal &&
                        0 == size) // Initial size == 0. Reset buffer and rerun to retrieve string data
                    {
                        size = _retVal;
                    }
                    else break;
                }
            }
            data = b.ToString();
            DaqException.ThrowOnError(_retVal,logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Open Current Loop Chans Exist property.
        /// Indicates if there are channels on the task that reported open current
        /// loop results. Use DAQmx Read Open Chans Exist to check if there are
        /// any open channels, not just open current loop channels.
        /// </summary>
        public void GetReadOpenCurrentLoopChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadOpenCurrentLoopChansExist(handle, ref data),logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Open Current Loop Chans property.
        /// </summary>
        public void GetReadOpenCurrentLoopChans(out string data)
        {
            // Same two-call loop. Each pass builds a new buffer, so a restart after one of the two
            // listed codes begins again from zero bytes.
            int size = 0;
            Utf8.Builder b;
            int _retVal;
            while (true)
            {
                b = new Utf8.Builder(size);
#pragma warning disable 618, 612
                _retVal = (int) Native.DAQmxGetReadOpenCurrentLoopChans(handle, b.Bytes, (uint) (size));
#pragma warning restore 618, 612
                if (_retVal == -200234 ||
                    _retVal == 200026)
                {
                    size = 0; // Reset buffer size and retry
                }
                else
                {
                    if (0 < _retVal &&
                        0 == size) // Initial size == 0. Reset buffer and rerun to retrieve string data
                    {
                        size = _retVal;
                    }
                    else break;
                }
            }
            data = b.ToString();
            DaqException.ThrowOnError(_retVal,logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Open Thrmcpl Chans Exist property.
        /// Indicates if there are channels on the task that are in an open thermocouple
        /// state. Use DAQmx Read Open Chans Exist to check if there are any open
        /// channels, not just open thermocouple channels.
        /// </summary>
        public void GetReadOpenThrmcplChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadOpenThrmcplChansExist(handle, ref data),logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Open Thrmcpl Chans property.
        /// </summary>
        public void GetReadOpenThrmcplChans(out string data)
        {
            // Same two-call loop as the other fault-channel getters.
            int size = 0;
            Utf8.Builder b;
            int _retVal;
            while (true)
            {
                b = new Utf8.Builder(size);
#pragma warning disable 618, 612
                _retVal = (int) Native.DAQmxGetReadOpenThrmcplChans(handle, b.Bytes, (uint) (size));
#pragma warning restore 618, 612
                if (_retVal == -200234 ||
                    _retVal == 200026)
                {
                    size = 0; // Reset buffer size and retry
                }
                else
                {
                    if (0 < _retVal &&
                        0 == size) // Initial size == 0. Reset buffer and rerun to retrieve string data
                    {
                        size = _retVal;
                    }
                    else break;
                }
            }
            data = b.ToString();
            DaqException.ThrowOnError(_retVal,logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Overloaded Chans Exist property.
        /// Indicates if there are channels on the task that are outside the maximum
        /// or minimum input limits.
        /// </summary>
        public void GetReadOverloadedChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadOverloadedChansExist(handle, ref data),logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Overloaded Chans property.
        /// </summary>
        public void GetReadOverloadedChans(out string data)
        {
            // Same two-call loop. Example: the probe returns 25, the buffer becomes 25 bytes, and
            // a 0 from the second call ends the loop.
            int size = 0;
            Utf8.Builder b;
            int _retVal;
            while (true)
            {
                b = new Utf8.Builder(size);
#pragma warning disable 618, 612
                _retVal = (int) Native.DAQmxGetReadOverloadedChans(handle, b.Bytes, (uint) (size));
#pragma warning restore 618, 612
                if (_retVal == -200234 ||
                    _retVal == 200026)
                {
                    size = 0; // Reset buffer size and retry
                }
                else
                {
                    if (0 < _retVal &&
                        0 == size) // Initial size == 0. Reset buffer and rerun to retrieve string data
                    {
                        size = _retVal;
                    }
                    else break;
                }
            }
            data = b.ToString();
            DaqException.ThrowOnError(_retVal,logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Input Limits Fault Chans Exist property.
        /// Use DAQmx Read Input Limits Fault Chans to get the list of
        /// channels in the task that are affected.
        /// </summary>
        public void GetReadInputLimitsFaultChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadInputLimitsFaultChansExist(handle, ref data),logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Input Limits Fault Chans property.
        /// </summary>
        public void GetReadInputLimitsFaultChans(out string data)
        {
            // Same two-call loop. The required length is taken from the driver, never guessed.
            int size = 0;
            Utf8.Builder b;
            int _retVal;
            while (true)
            {
                b = new Utf8.Builder(size);
#pragma warning disable 618, 612
                _retVal = (int) Native.DAQmxGetReadInputLimitsFaultChans(handle, b.Bytes, (uint) (size));
#pragma warning restore 618, 612
                if (_retVal == -200234 ||
                    _retVal == 200026)
                {
                    size = 0; // Reset buffer size and retry
                }
                else
                {
                    if (0 < _retVal &&
                        0 == size) // Initial size == 0. Reset buffer and rerun to retrieve string data
                    {
                        size = _retVal;
                    }
                    else break;
                }
            }
            data = b.ToString();
            DaqException.ThrowOnError(_retVal,logger);
        }

        /// <summary>
        /// Gets the DAQmx Read PLL Unlocked Chans Exist property.
        /// Indicates if there are channels on the task that sent PLL unlocked error
        /// codes. Use DAQmx Read PLL Unlocked Chans to get a list of the channels
        /// in an unlocked state.
        /// </summary>
        public void GetReadPLLUnlockedChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadPLLUnlockedChansExist(handle, ref data),logger);
        }

        /// <summary>
        /// Gets the DAQmx Read PLL Unlocked Chans property.
        /// </summary>
        public void GetReadPLLUnlockedChans(out string data)
        {
            // Same two-call loop as the other unlocked-channel getter.
            int size = 0;
            Utf8.Builder b;
            int _retVal;
            while (true)
            {
                b = new Utf8.Builder(size);
#pragma warning disable 618, 612
                _retVal = (int) Native.DAQmxGetReadPLLUnlockedChans(handle, b.Bytes, (uint) (size));
#pragma warning restore 618, 612
                if (_retVal == -200234 ||
                    _retVal == 200026)
                {
                    size = 0; // Reset buffer size and retry
                }
                else
                {
                    if (0 < _retVal &&
                        0 == size) // Initial size == 0. Reset buffer and rerun to retrieve string data
                    {
                        size = _retVal;
                    }
                    else break;
                }
            }
            data = b.ToString();
            DaqException.ThrowOnError(_retVal,logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Power Supply Fault Chans Exist property.
        /// Indicates if there are channels on the task that are in a power supply
        /// fault state. Use DAQmx Read Power Supply Fault Chans to get a list
        /// of the channels that are in a power supply fault state.
        /// </summary>
        public void GetReadPowerSupplyFaultChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadPowerSupplyFaultChansExist(handle, ref data),logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Power Supply Fault Chans property.
        /// </summary>
        public void GetReadPowerSupplyFaultChans(out string data)
        {
            // Same two-call loop. The cast to uint is safe because size is never negative.
            int size = 0;
            Utf8.Builder b;
            int _retVal;
            while (true)
            {
                b = new Utf8.Builder(size);
#pragma warning disable 618, 612
                _retVal = (int) Native.DAQmxGetReadPowerSupplyFaultChans(handle, b.Bytes, (uint) (size));
#pragma warning restore 618, 612
                if (_retVal == -200234 ||
                    _retVal == 200026)
                {
                    size = 0; // Reset buffer size and retry
                }
                else
                {
                    if (0 < _retVal &&
                        0 == size) // Initial size == 0. Reset buffer and rerun to retrieve string data
                    {
                        size = _retVal;
                    }
                    else break;
                }
            }
            data = b.ToString();
            DaqException.ThrowOnError(_retVal,logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Sync Unlocked Chans Exist property.
        /// Indicates if there are channels on the task that are in a synchronization
        /// unlocked state. Use DAQmx Read Sync Unlocked Chans to get a list of
        /// the channels that are in a synchronization unlocked state.
        /// </summary>
        public void GetReadSyncUnlockedChansExist(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadSyncUnlockedChansExist(handle, ref data),logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Sync Unlocked Chans property.
        /// </summary>
        public void GetReadSyncUnlockedChans(out string data)
        {
            // Same two-call loop. The positive-size branch runs at most once between restarts,
            // because size is then non-zero.
            int size = 0;
            Utf8.Builder b;
            int _retVal;
            while (true)
            {
                b = new Utf8.Builder(size);
#pragma warning disable 618, 612
                _retVal = (int) Native.DAQmxGetReadSyncUnlockedChans(handle, b.Bytes, (uint) (size));
#pragma warning restore 618, 612
                if (_retVal == -200234 ||
                    _retVal == 200026)
                {
                    size = 0; // Reset buffer size and retry
                }
                else
                {
                    if (0 < _retVal &&
                        0 == size) // Initial size == 0. Reset buffer and rerun to retrieve string data
                    {
                        size = _retVal;
                    }
                    else break;
                }
            }
            data = b.ToString();
            DaqException.ThrowOnError(_retVal,logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Accessory Insertion Or Removal Detected property.
        /// Use DAQmx Read Devs With Inserted Or Removed
        /// Accessories to determine which accessories were inserted or removed.
        /// </summary>
        public void GetReadAccessoryInsertionOrRemovalDetected(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadAccessoryInsertionOrRemovalDetected(handle, ref data),logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Devs With Inserted Or Removed Accessories property.
        /// </summary>
        public void GetReadDevsWithInsertedOrRemovedAccessories(out string data)
        {
            // Same two-call loop. The native call is split over two lines, but the
            // buffer-and-length pairing is unchanged.
            int size = 0;
            Utf8.Builder b;
            int _retVal;
            while (true)
            {
                b = new Utf8.Builder(size);
#pragma warning disable 618, 612
                _retVal = (int) Native.DAQmxGetReadDevsWithInsertedOrRemovedAccessories(handle, b.Bytes,
                    (uint) (size));
#pragma warning restore 618, 612
                if (_retVal == -200234 ||
                    _retVal == 200026)
                {
                    size = 0; // Reset buffer size and retry
                }
                else
                {
                    if (0 < _retVal &&
                        0 == size) // Initial size == 0. Reset buffer and rerun to retrieve string data
                    {
                        size = _retVal;
                    }
                    else break;
                }
            }
            data = b.ToString();
            DaqException.ThrowOnError(_retVal,logger);
        }

        /// <summary>
        /// Gets the DAQmx Read Change Detect Has Overflowed property.</summary>
        public void GetReadChangeDetectHasOverflowed(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadChangeDetectHasOverflowed(handle, ref data),logger);
        }

        /// <summary>Gets the DAQmx Read Raw Data Width property.</summary>
        public void GetReadRawDataWidth(out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadRawDataWidth(handle, ref data),logger);
        }

        /// <summary>Gets the DAQmx Read Num Chans property.</summary>
        public void GetReadNumChans(out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadNumChans(handle, ref data),logger);
        }

        /// <summary>Gets the DAQmx Read Digital Lines Bytes Per Chan property.</summary>
        public void GetReadDigitalLinesBytesPerChan(out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadDigitalLinesBytesPerChan(handle, ref data),logger);
        }

        /// <summary>Gets the DAQmx Read Wait Mode property.</summary>
        public void GetReadWaitMode(out WaitMode data)
        {
            // The literal 0 converts implicitly to any enum type, which lets the same
            // zero-then-ref pattern serve the enum getters.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadWaitMode(handle, ref data),logger);
        }

        /// <summary>
        /// Sets the DAQmx Read Wait Mode property.  Specifies whether the CPU 
        /// sleeps or performs active polling while waiting to read samples.
        /// </summary>
        public void SetReadWaitMode(WaitMode data)
        {
            // The wait mode is passed through unchanged. Pairing it with SetReadSleepTime is left
            // to the caller.
            DaqException.ThrowOnError(Native.DAQmxSetReadWaitMode(handle, data),logger);
        }

        /// <summary>Resets the DAQmx Read Wait Mode property to its default value.</summary>
        public void ResetReadWaitMode()
        {
            DaqException.ThrowOnError(Native.DAQmxResetReadWaitMode(handle),logger);
        }

        /// <summary>Gets the DAQmx Read Sleep Time property.</summary>
        public void GetReadSleepTime(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetReadSleepTime(handle, ref data),logger);
        }

        /// <summary>
        /// Sets the DAQmx Read Sleep Time property.  Specifies the amount of 
        /// time in seconds that the CPU sleeps before checking to see if 
        /// samples are available.
        /// </summary>
        public void SetReadSleepTime(double data)
        {
            // The double goes straight to the driver. Negative, zero, NaN or infinite values are
            // not filtered here.
            DaqException.ThrowOnError(Native.DAQmxSetReadSleepTime(handle, data),logger);
        }

        /// <summary>Resets the DAQmx Read Sleep Time property to its default value.</summary>
        public void ResetReadSleepTime()
        {
            DaqException.ThrowOnError(Native.DAQmxResetReadSleepTime(handle),logger);
        }

        /// <summary>
        /// Gets the DAQmx Real-Time Convert Late Errors To Warnings property.
        /// </summary>
        public void GetRealTimeConvLateErrorsToWarnings(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetRealTimeConvLateErrorsToWarnings(handle, ref data),logger);
        }

        /// <summary>
        /// Sets the DAQmx Real-Time Convert Late Errors To Warnings property.
        /// </summary>
        public void SetRealTimeConvLateErrorsToWarnings(int data)
        {
            // The flag is sent as a raw int, as with the other boolean-style setters.
            DaqException.ThrowOnError(Native.DAQmxSetRealTimeConvLateErrorsToWarnings(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Real-Time Convert Late Errors To Warnings property to its default value.
        /// </summary>
        public void ResetRealTimeConvLateErrorsToWarnings()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRealTimeConvLateErrorsToWarnings(handle),logger);
        }

        /// <summary>Gets the DAQmx Real-Time Num Of Warmup Iters property.</summary>
        public void GetRealTimeNumOfWarmupIters(out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetRealTimeNumOfWarmupIters(handle, ref data),logger);
        }

        /// <summary>
        /// Sets the DAQmx Real-Time Num Of Warmup Iters property.
        /// </summary>
        public void SetRealTimeNumOfWarmupIters(uint data)
        {
            // The count is a uint, so it cannot be negative. Zero passes through unchecked.
            DaqException.ThrowOnError(Native.DAQmxSetRealTimeNumOfWarmupIters(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Real-Time Num Of Warmup Iters property to its default value.
        /// </summary>
        public void ResetRealTimeNumOfWarmupIters()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRealTimeNumOfWarmupIters(handle),logger);
        }

        /// <summary>Gets the DAQmx Real-Time Wait For Next Samp Clk Wait Mode property.</summary>
        public void GetRealTimeWaitForNextSampClkWaitMode(out WaitMode3 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetRealTimeWaitForNextSampClkWaitMode(handle, ref data),logger);
        }

        /// <summary>
        /// Sets the DAQmx Real-Time Wait For Next Samp Clk Wait Mode property.
        /// </summary>
        public void SetRealTimeWaitForNextSampClkWaitMode(WaitMode3 data)
        {
            // The enum is passed through. This wrapper does not compare it with WaitMode, which
            // uses a separate enum type.
            DaqException.ThrowOnError(Native.DAQmxSetRealTimeWaitForNextSampClkWaitMode(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Real-Time Wait For Next Samp Clk Wait Mode property to its default value.
        /// </summary>
        public void ResetRealTimeWaitForNextSampClkWaitMode()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRealTimeWaitForNextSampClkWaitMode(handle),logger);
        }

        /// <summary>Gets the DAQmx Real-Time Report Missed Samp property.</summary>
        public void GetRealTimeReportMissedSamp(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetRealTimeReportMissedSamp(handle, ref data),logger);
        }

        /// <summary>
        /// Sets the DAQmx Real-Time Report Missed Samp property.
        /// </summary>
        public void SetRealTimeReportMissedSamp(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRealTimeReportMissedSamp(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Real-Time Report Missed Samp property to its default value.
        /// </summary>
        public void ResetRealTimeReportMissedSamp()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRealTimeReportMissedSamp(handle),logger);
        }

        /// <summary>Gets the DAQmx Real-Time Write Recovery Mode property.</summary>
        public void GetRealTimeWriteRecoveryMode(out WaitMode4 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetRealTimeWriteRecoveryMode(handle, ref data),logger);
        }

        /// <summary>Sets the DAQmx Real-Time Write Recovery Mode property.</summary>
        public void SetRealTimeWriteRecoveryMode(WaitMode4 data)
        {
            // The enum is passed through, and only the driver's status can reject it.
            DaqException.ThrowOnError(Native.DAQmxSetRealTimeWriteRecoveryMode(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Real-Time Write Recovery Mode property to its default value.
        /// </summary>
        public void ResetRealTimeWriteRecoveryMode()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRealTimeWriteRecoveryMode(handle),logger);
        }

        /// <summary>
        /// Gets the DAQmx Switch Scan Break Mode property.
        /// </summary>
        public void GetSwitchScanBreakMode(out BreakMode data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchScanBreakMode(handle, ref data),logger);
        }

        /// <summary>
        /// Sets the DAQmx Switch Scan Break Mode property.
        /// </summary>
        public void SetSwitchScanBreakMode(BreakMode data)
        {
            // The enum is passed through. This wrapper never validates a value before the call.
            DaqException.ThrowOnError(Native.DAQmxSetSwitchScanBreakMode(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Switch Scan Break Mode property to its default value.
        /// </summary>
        public void ResetSwitchScanBreakMode()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSwitchScanBreakMode(handle),logger);
        }

        /// <summary>Gets the DAQmx Switch Scan Repeat Mode property.</summary>
        public void GetSwitchScanRepeatMode(out SwitchScanRepeatMode data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSwitchScanRepeatMode(handle, ref data),logger);
        }

        /// <summary>Sets the DAQmx Switch Scan Repeat Mode property.</summary>
        public void SetSwitchScanRepeatMode(SwitchScanRepeatMode data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSwitchScanRepeatMode(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Switch Scan Repeat Mode property to its default value.
        /// </summary>
        public void ResetSwitchScanRepeatMode()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSwitchScanRepeatMode(handle),logger);
        }

        /// <summary>Gets the DAQmx Switch Scan Waiting For Adv property.</summary>
        public void GetSwitchScanWaitingForAdv(out int data)
        {
            data = 0;
            // Read-only flag. It has no setter or reset in this class.
            DaqException.ThrowOnError(Native.DAQmxGetSwitchScanWaitingForAdv(handle, ref data),logger);
        }

        /// <summary>Gets the DAQmx Task Name property.</summary>
        public void GetTaskName(out string data)
        {
            // Same probe-then-read loop as the other string getters. A zero-size call returns the
            // byte count, a second call fills a builder of that size, and the two listed codes
            // restart the probe.
            int size = 0;
            Utf8.Builder b;
            int _retVal;
            while (true)
            {
                b = new Utf8.Builder(size);
#pragma warning disable 618, 612
                // The builder's byte array and its size travel together. If size changes, a new
                // builder must be made before this call, which the loop does at its top.
                _retVal = (int) Native.DAQmxGetTaskName(handle, b.Bytes, (uint) (size));
#pragma warning restore 618, 612
                if (_retVal == -200234 ||
                    _retVal == 200026)
                {
                    size = 0; // Reset buffer size and retry
                }
                else
                {
                    if (0 < _retVal &&
                        0 == size) // Initial size == 0. Reset buffer and rerun to retrieve string data
                    {
                        size = _retVal;
                    }
                    else break;
                }
            }
            data = b.ToString();
            DaqException.ThrowOnError(_retVal,logger);
        }

        /// <summary>Gets the DAQmx Task Channels property.</summary>
        public void GetTaskChannels(out string data)
        {
            // Probe-then-read loop. The channel list can be long, so no fixed buffer is assumed.
            // Its length always comes from the zero-size call.
            int size = 0;
            Utf8.Builder b;
            int _retVal;
            while (true)
            {
                b = new Utf8.Builder(size);
#pragma warning disable 618, 612
                _retVal = (int) Native.DAQmxGetTaskChannels(handle, b.Bytes, (uint) (size));
#pragma warning restore 618, 612
                if (_retVal == -200234 ||
                    _retVal == 200026)
                {
                    size = 0; // Reset buffer size and retry
                }
                else
                {
                    if (0 < _retVal &&
                        0 == size) // Initial size == 0. Reset buffer and rerun to retrieve string data
                    {
                        size = _retVal;
                    }
                    else break;
                }
            }
            data = b.ToString();
            DaqException.ThrowOnError(_retVal,logger);
        }

        /// <summary>Gets the DAQmx Task Num Chans property.</summary>
        public void GetTaskNumChans(out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetTaskNumChans(handle, ref data),logger);
        }

        /// <summary>Gets the DAQmx Task Devices property.</summary>
        public void GetTaskDevices(out string data)
        {
            // Probe-then-read loop, as in GetTaskChannels. If the probe returns a negative status,
            // the loop breaks with a zero-length builder and ThrowOnError gets that status.
            int size = 0;
            Utf8.Builder b;
            int _retVal;
            while (true)
            {
                b = new Utf8.Builder(size);
#pragma warning disable 618, 612
                _retVal = (int) Native.DAQmxGetTaskDevices(handle, b.Bytes, (uint) (size));
#pragma warning restore 618, 612
                if (_retVal == -200234 ||
                    _retVal == 200026)
                {
                    size = 0; // Reset buffer size and retry
                }
                else
                {
                    if (0 < _retVal &&
                        0 == size) // Initial size == 0. Reset buffer and rerun to retrieve string data
                    {
                        size = _retVal;
                    }
                    else break;
                }
            }
            data = b.ToString();
            DaqException.ThrowOnError(_retVal,logger);
        }

        /// <summary>Gets the DAQmx Task Num Devices property.</summary>
        public void GetTaskNumDevices(out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetTaskNumDevices(handle, ref data),logger);
        }

        /// <summary>Gets the DAQmx Task Complete property.</summary>
        public void GetTaskComplete(out int data)
        {
            data = 0;
            // Read-only flag returned as an int. Polling it makes a native call every time, with
            // no cached value.
            DaqException.ThrowOnError(Native.DAQmxGetTaskComplete(handle, ref data),logger);
        }

        /// <summary>Gets the DAQmx Sample Mode property.  Specifies whether the task acquires or generates samples continuously or if it acquires or generates a finite number of samples.</summary>
        public void GetSampQuantSampMode(out AcquisitionType data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSampQuantSampMode(handle, ref data),logger);
        }

        /// <summary>
        /// Sets the DAQmx Sample Mode property.  Specifies whether the task 
        /// acquires or generates samples continuously or if it acquires or 
        /// generates a finite number of samples.
        /// </summary>
        public void SetSampQuantSampMode(AcquisitionType data)
        {
            // Sample mode and samples per channel are set by separate calls here, so each setter
            // reaches the driver on its own.
            DaqException.ThrowOnError(Native.DAQmxSetSampQuantSampMode(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Sample Mode property to its default value.
        /// </summary>
        public void ResetSampQuantSampMode()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampQuantSampMode(handle),logger);
        }

        /// <summary>
        /// Gets the DAQmx Samples Per Channel property.
        /// </summary>
        public void GetSampQuantSampPerChan(out ulong data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSampQuantSampPerChan(handle, ref data),logger);
        }

        /// <summary>
        /// Sets the DAQmx Samples Per Channel property.
        /// </summary>
        public void SetSampQuantSampPerChan(ulong data)
        {
            // The count is a ulong. Zero and very large values are not checked here, so only the
            // driver can refuse them.
            DaqException.ThrowOnError(Native.DAQmxSetSampQuantSampPerChan(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Samples Per Channel property to its default value.
        /// </summary>
        public void ResetSampQuantSampPerChan()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampQuantSampPerChan(handle),logger);
        }

        /// <summary>Gets the DAQmx Timing Type property.</summary>
        public void GetSampTimingType(out SampleTimingType data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSampTimingType(handle, ref data),logger);
        }

        /// <summary>Sets the DAQmx Timing Type property.  Specifies the type of timing to use to sample or generate data.</summary>
        public void SetSampTimingType(SampleTimingType data)
        {
            // The timing type is passed through. This wrapper does not reconcile it with any clock
            // setting.
            DaqException.ThrowOnError(Native.DAQmxSetSampTimingType(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Timing Type property to its default value.
        /// </summary>
        public void ResetSampTimingType()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampTimingType(handle),logger);
        }

        /// <summary>
        /// Gets the DAQmx Sample Clock Rate property. Specifies the sampling 
        /// rate in samples per second per channel.  If you use an external source 
        /// for the Sample Clock, set this input to the maximum expected rate of that 
        /// clock.
        /// </summary>
        public void GetSampClkRate(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSampClkRate(handle, ref data),logger);
        }

        /// <summary>
        /// Sets the DAQmx Sample Clock Rate property. Specifies the sampling 
        /// rate in samples per second per channel.  If you use an external source 
        /// for the Sample Clock, set this input to the maximum expected rate of that 
        /// clock.
        /// </summary>
        public void SetSampClkRate(double data)
        {
            // The rate goes to the driver as given. Negative, zero, NaN or infinite values are not
            // filtered here.
            DaqException.ThrowOnError(Native.DAQmxSetSampClkRate(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Sample Clock Rate property to its default value.
        /// </summary>
        public void ResetSampClkRate()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkRate(handle),logger);
        }

        /// <summary>
        /// Gets the DAQmx Sample Clock Max Rate property. Returns the maximum 
        /// sample clock rate supported by the device given the current 
        /// configuration of the task.
        /// </summary>
        public void GetSampClkMaxRate(out double data)
        {
            data = 0;
            // Read-only. The value comes from the driver on each call, so it can change as the
            // task configuration changes.
            DaqException.ThrowOnError(Native.DAQmxGetSampClkMaxRate(handle, ref data),logger);
        }

        /// <summary>
        /// Gets the DAQmx Sample Clock Source property. Specifies the source 
        /// terminal of the Sample Clock. Leave this property unspecified to use 
        /// the default onboard clock of the device.
        /// </summary>
        public void GetSampClkSrc(out string data)
        {
            // Probe-then-read loop. The text read here is the stored source setting, not the
            // resolved terminal, which GetSampClkTerm reads through its own native call.
            int size = 0;
            Utf8.Builder b;
            int _retVal;
            while (true)
            {
                b = new Utf8.Builder(size);
#pragma warning disable 618, 612
                _retVal = (int) Native.DAQmxGetSampClkSrc(handle, b.Bytes, (uint) (size));
#pragma warning restore 618, 612
                if (_retVal == -200234 ||
                    _retVal == 200026)
                {
                    size = 0; // Reset buffer size and retry
                }
                else
                {
                    if (0 < _retVal &&
                        0 == size) // Initial size == 0. Reset buffer and rerun to retrieve string data
                    {
                        size = _retVal;
                    }
                    else break;
                }
            }
            data = b.ToString();
            DaqException.ThrowOnError(_retVal,logger);
        }

        /// <summary>
        /// Sets the DAQmx Sample Clock Source property. Specifies the source 
        /// terminal of the Sample Clock. Leave this property unspecified to use 
        /// the default onboard clock of the device.
        /// </summary>
        public void SetSampClkSrc(string data)
        {
            byte[] converted_data;
            // The native setter takes a byte buffer, so the terminal name is encoded by
            // Utf8.ConvertString first. Whatever that conversion does with its input happens
            // before the driver sees anything.
            converted_data = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetSampClkSrc(handle, converted_data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Sample Clock Source property to its default value.
        /// </summary>
        public void ResetSampClkSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkSrc(handle),logger);
        }

        /// <summary>Gets the DAQmx Sample Clock Active Edge property.</summary>
        public void GetSampClkActiveEdge(out Edge1 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSampClkActiveEdge(handle, ref data),logger);
        }

        /// <summary>Sets the DAQmx Sample Clock Active Edge property.  Specifies on which edge of the clock to acquire or generate samples.</summary>
        public void SetSampClkActiveEdge(Edge1 data)
        {
            // The enum is passed through. The timebase edge is set separately by
            // SetSampClkTimebaseActiveEdge.
            DaqException.ThrowOnError(Native.DAQmxSetSampClkActiveEdge(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Sample Clock Active Edge property to its default value.
        /// </summary>
        public void ResetSampClkActiveEdge()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkActiveEdge(handle),logger);
        }

        /// <summary>Gets the DAQmx Sample Clock Overrun Behavior property.</summary>
        public void GetSampClkOverrunBehavior(out OverflowBehavior data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSampClkOverrunBehavior(handle, ref data),logger);
        }

        /// <summary>
        /// Sets the DAQmx Sample Clock Overrun Behavior property.
        /// </summary>
        public void SetSampClkOverrunBehavior(OverflowBehavior data)
        {
            // The enum is passed through unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetSampClkOverrunBehavior(handle, data),logger);
        }

        /// <summary>Resets the DAQmx Sample Clock Overrun Behavior property to its default value.</summary>
        public void ResetSampClkOverrunBehavior()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkOverrunBehavior(handle),logger);
        }

        /// <summary>Gets the DAQmx Sample Clock Underflow Behavior property.</summary>
        public void GetSampClkUnderflowBehavior(out UnderflowBehavior data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSampClkUnderflowBehavior(handle, ref data),logger);
        }

        /// <summary>
        /// Sets the DAQmx Sample Clock Underflow Behavior property.
        /// </summary>
        public void SetSampClkUnderflowBehavior(UnderflowBehavior data)
        {
            // The enum is passed through unchanged, just as the overrun setter passes its enum.
            DaqException.ThrowOnError(Native.DAQmxSetSampClkUnderflowBehavior(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Sample Clock Underflow Behavior property to its default value.
        /// </summary>
        public void ResetSampClkUnderflowBehavior()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkUnderflowBehavior(handle),logger);
        }

        /// <summary>
        /// Gets the DAQmx Sample Clock Timebase Div property.
        /// </summary>
        public void GetSampClkTimebaseDiv(out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSampClkTimebaseDiv(handle, ref data),logger);
        }

        /// <summary>
        /// Sets the DAQmx Sample Clock Timebase Div property.
        /// </summary>
        public void SetSampClkTimebaseDiv(uint data)
        {
            // The divisor is a uint and cannot be negative. Zero is not rejected here.
            DaqException.ThrowOnError(Native.DAQmxSetSampClkTimebaseDiv(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Sample Clock Timebase Div property to its default value.
        /// </summary>
        public void ResetSampClkTimebaseDiv()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkTimebaseDiv(handle),logger);
        }

        /// <summary>Gets the DAQmx Sample Clock Terminal property.</summary>
        public void GetSampClkTerm(out string data)
        {
            // Probe-then-read loop. A probe that returns zero means no second native call is made,
            // and data comes from the zero-length builder.
            int size = 0;
            Utf8.Builder b;
            int _retVal;
            while (true)
            {
                b = new Utf8.Builder(size);
#pragma warning disable 618, 612
                _retVal = (int) Native.DAQmxGetSampClkTerm(handle, b.Bytes, (uint) (size));
#pragma warning restore 618, 612
                if (_retVal == -200234 ||
                    _retVal == 200026)
                {
                    size = 0; // Reset buffer size and retry
                }
                else
                {
                    if (0 < _retVal &&
                        0 == size) // Initial size == 0. Reset buffer and rerun to retrieve string data
                    {
                        size = _retVal;
                    }
                    else break;
                }
            }
            data = b.ToString();
            DaqException.ThrowOnError(_retVal,logger);
        }

        /// <summary>
        /// Gets the DAQmx Timebase Rate property. Specifies the frequency of the Sample Clock Timebase. 
        /// If you use an external source, specify the rate of that signal.
        /// </summary>
        public void GetSampClkTimebaseRate(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSampClkTimebaseRate(handle, ref data),logger);
        }

        /// <summary>
        /// Sets the DAQmx Timebase Rate property. Specifies the frequency of the Sample Clock Timebase. 
        /// If you use an external source, specify the rate of that signal.
        /// </summary>
        public void SetSampClkTimebaseRate(double data)
        {
            // The rate goes to the driver as given. It is not compared with the sample clock rate
            // here.
            DaqException.ThrowOnError(Native.DAQmxSetSampClkTimebaseRate(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Timebase Rate property to its default value.
        /// </summary>
        public void ResetSampClkTimebaseRate()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkTimebaseRate(handle),logger);
        }

        /// <summary>
        /// Gets the DAQmx Sample Clock Timebase Source property. Specifies the source terminal 
        /// of the Sample Clock Timebase. Leave this property unspecified to use the default onboard 
        /// clock of the device.
        /// </summary>
        public void GetSampClkTimebaseSrc(out string data)
        {
            // Probe-then-read loop, the same shape as GetSampClkSrc but for the timebase source
            // property.
            int size = 0;
            Utf8.Builder b;
            int _retVal;
            while (true)
            {
                b = new Utf8.Builder(size);
#pragma warning disable 618, 612
                _retVal = (int) Native.DAQmxGetSampClkTimebaseSrc(handle, b.Bytes, (uint) (size));
#pragma warning restore 618, 612
                if (_retVal == -200234 ||
                    _retVal == 200026)
                {
                    size = 0; // Reset buffer size and retry
                }
                else
                {
                    if (0 < _retVal &&
                        0 == size) // Initial size == 0. Reset buffer and rerun to retrieve string data
                    {
                        size = _retVal;
                    }
                    else break;
                }
            }
            data = b.ToString();
            DaqException.ThrowOnError(_retVal,logger);
        }

        /// <summary>
        /// Sets the DAQmx Sample Clock Timebase Source property. Specifies the source terminal 
        /// of the Sample Clock Timebase. Leave this property unspecified to use the default onboard 
        /// clock of the device.
        /// </summary>
        public void SetSampClkTimebaseSrc(string data)
        {
            byte[] converted_data;
            // The source name is encoded to bytes before the call, as in SetSampClkSrc. A
            // conversion failure would occur before any native setter runs.
            converted_data = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetSampClkTimebaseSrc(handle, converted_data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Sample Clock Timebase Source property to its default value.
        /// </summary>
        public void ResetSampClkTimebaseSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkTimebaseSrc(handle),logger);
        }

        /// <summary>Gets the DAQmx Sample Clock Timebase Active Edge property.</summary>
        public void GetSampClkTimebaseActiveEdge(out Edge1 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSampClkTimebaseActiveEdge(handle, ref data),logger);
        }

        /// <summary>Sets the DAQmx Sample Clock Timebase Active Edge property.  Specifies on which edge of the timebase to recognize a pulse.</summary>
        public void SetSampClkTimebaseActiveEdge(Edge1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkTimebaseActiveEdge(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Sample Clock Timebase Active Edge property to its default value.
        /// </summary>
        public void ResetSampClkTimebaseActiveEdge()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkTimebaseActiveEdge(handle),logger);
        }

        /// <summary>
        /// Gets the DAQmx Sample Clock Timebase Master Timebase Div property.
        /// </summary>
        public void GetSampClkTimebaseMasterTimebaseDiv(out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSampClkTimebaseMasterTimebaseDiv(handle, ref data),logger);
        }

        /// <summary>
        /// Sets the DAQmx Sample Clock Timebase Master Timebase Div property.
        /// </summary>
        public void SetSampClkTimebaseMasterTimebaseDiv(uint data)
        {
            // The divisor is a uint. Zero passes through without a check.
            DaqException.ThrowOnError(Native.DAQmxSetSampClkTimebaseMasterTimebaseDiv(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Sample Clock Timebase Master Timebase Div property to its default value.
        /// </summary>
        public void ResetSampClkTimebaseMasterTimebaseDiv()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkTimebaseMasterTimebaseDiv(handle),logger);
        }

        /// <summary>Gets the DAQmx Sample Clock Timebase Terminal property.</summary>
        public void GetSampClkTimebaseTerm(out string data)
        {
            // Probe-then-read loop. Its sizing rules are the same as in the other terminal
            // getters.
            int size = 0;
            Utf8.Builder b;
            int _retVal;
            while (true)
            {
                b = new Utf8.Builder(size);
#pragma warning disable 618, 612
                _retVal = (int) Native.DAQmxGetSampClkTimebaseTerm(handle, b.Bytes, (uint) (size));
#pragma warning restore 618, 612
                if (_retVal == -200234 ||
                    _retVal == 200026)
                {
                    size = 0; // Reset buffer size and retry
                }
                else
                {
                    if (0 < _retVal &&
                        0 == size) // Initial size == 0. Reset buffer and rerun to retrieve string data
                    {
                        size = _retVal;
                    }
                    else break;
                }
            }
            data = b.ToString();
            DaqException.ThrowOnError(_retVal,logger);
        }

        /// <summary>
        /// Gets the DAQmx Sample Clock Digital Filter Enable property.  
        /// Specifies whether to enable the digital filter on the Sample 
        /// Clock.
        /// </summary>
        public void GetSampClkDigFltrEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSampClkDigFltrEnable(handle, ref data),logger);
        }

        /// <summary>
        /// Sets the DAQmx Sample Clock Digital Filter Enable property.  
        /// Specifies whether to enable the digital filter on the Sample 
        /// Clock.
        /// </summary>
        public void SetSampClkDigFltrEnable(int data)
        {
            // The flag is sent as a raw int. Turning the filter on does not set a pulse width
            // here, so that needs its own call.
            DaqException.ThrowOnError(Native.DAQmxSetSampClkDigFltrEnable(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Sample Clock Digital Filter Enable property to its default value.
        /// </summary>
        public void ResetSampClkDigFltrEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkDigFltrEnable(handle),logger);
        }

        /// <summary>
        /// Gets the DAQmx Sample Clock Digital Filter Min Pulse Width property. 
        /// Specifies in seconds the width of the pulses the digital filter uses 
        /// to recognize valid edges.
        /// </summary>
        public void GetSampClkDigFltrMinPulseWidth(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetSampClkDigFltrMinPulseWidth(handle, ref data),logger);
        }

        /// <summary>
        /// Sets the DAQmx Sample Clock Digital Filter Min Pulse Width property. 
        /// Specifies in seconds the width of the pulses the digital filter uses 
        /// to recognize valid edges.
        /// </summary>
        public void SetSampClkDigFltrMinPulseWidth(double data)
        {
            // The width goes to the driver as given. Negative or non-finite values are not
            // filtered here.
            DaqException.ThrowOnError(Native.DAQmxSetSampClkDigFltrMinPulseWidth(handle, data),logger);
        }

        /// <summary>
        /// Resets the DAQmx Sample Clock Digital Filter Min Pulse Width property to its default value.
        /// </summary>
        public void ResetSampClkDigFltrMinPulseWidth()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkDigFltrMinPulseWidth(handle),logger);
        }
	}
}
