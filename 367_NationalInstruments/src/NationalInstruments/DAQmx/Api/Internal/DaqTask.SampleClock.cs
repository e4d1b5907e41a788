/*
 * Exposes task, sample-clock, handshake, change-detection and AI-convert settings as Get, Set and
 * Reset wrappers over native calls keyed by the task's handle field. Each scalar getter sets its
 * out value to the type default, passes it by reference to the native getter, and hands the
 * returned status code with the logger to DaqException.ThrowOnError. Setters and resets follow the
 * same path, passing the value or nothing. String getters size their buffer with a
 * query-then-fetch loop, and string or device-name inputs become byte arrays through
 * Utf8.ConvertString before the call. Only the shared handle and logger are used, and the methods
 * need no call order among themselves.
 */
using System;
using System.Windows.Forms;


namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    /// Manages a collection of data acquisition channels
    /// </summary>
    internal partial class DaqTask : IDaqTask, IDisposable
    {
        /// <summary>
        /// Reads the missed-sample reporting value as a raw int. If ThrowOnError throws, the
        /// exception reaches the caller and the out value is not observed.
        /// </summary>
        public virtual void GetRealTimeReportMissedSamp (out int data)
        {
            // An out parameter must be definitely assigned before it can be passed by ref, so the
            // default of 0 is stored first. It is also what the native call overwrites.
            data = default(int);
            // The native status code, not the value, decides success. What counts as an error and
            // what gets logged is left entirely to DaqException.ThrowOnError.
            DaqException.ThrowOnError(Native.DAQmxGetRealTimeReportMissedSamp (handle,ref data),this.logger);
        }

        /// <summary>
        /// No range or meaning check is made on the managed side. Any int is forwarded, and only
        /// the native status returned through ThrowOnError can reject it.
        /// </summary>
        public virtual void SetRealTimeReportMissedSamp (int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRealTimeReportMissedSamp(handle,data),this.logger);
        }

        /// <summary>
        /// Only the handle is passed, so there is nothing to convert or validate before the call.
        /// </summary>
        public virtual void ResetRealTimeReportMissedSamp ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRealTimeReportMissedSamp(handle),this.logger);
        }

        /// <summary>
        /// The default of an enum such as WaitMode4 is its zero value, which need not be a named
        /// member. It is only a placeholder until the native getter fills it.
        /// </summary>
        public virtual void GetRealTimeWriteRecoveryMode (out WaitMode4 data)
        {
            data = default(WaitMode4);
            DaqException.ThrowOnError(Native.DAQmxGetRealTimeWriteRecoveryMode (handle,ref data),this.logger);
        }

        /// <summary>
        /// The enum is passed as is, so an out-of-range cast value is not caught here and reaches
        /// the native setter unchanged.
        /// </summary>
        public virtual void SetRealTimeWriteRecoveryMode (WaitMode4 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRealTimeWriteRecoveryMode(handle,data),this.logger);
        }

        public virtual void ResetRealTimeWriteRecoveryMode ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRealTimeWriteRecoveryMode(handle),this.logger);
        }

        /// <summary>
        /// Same get pattern as the other enum reads, typed as BreakMode.
        /// </summary>
        public virtual void GetSwitchScanBreakMode (out BreakMode data)
        {
            data = default(BreakMode);
            DaqException.ThrowOnError(Native.DAQmxGetSwitchScanBreakMode (handle,ref data),this.logger);
        }

        /// <summary>
        /// Forwards the BreakMode value. The native status is the only validation.
        /// </summary>
        public virtual void SetSwitchScanBreakMode (BreakMode data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSwitchScanBreakMode(handle,data),this.logger);
        }

        public virtual void ResetSwitchScanBreakMode ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSwitchScanBreakMode(handle),this.logger);
        }

        /// <summary>
        /// Reads the scan repeat mode into a SwitchScanRepeatMode initialised to its zero value.
        /// </summary>
        public virtual void GetSwitchScanRepeatMode (out SwitchScanRepeatMode data)
        {
            data = default(SwitchScanRepeatMode);
            DaqException.ThrowOnError(Native.DAQmxGetSwitchScanRepeatMode (handle,ref data),this.logger);
        }

        /// <summary>
        /// The setter pairs with GetSwitchScanRepeatMode above. ResetSwitchScanRepeatMode takes no
        /// value.
        /// </summary>
        public virtual void SetSwitchScanRepeatMode (SwitchScanRepeatMode data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSwitchScanRepeatMode(handle,data),this.logger);
        }

        public virtual void ResetSwitchScanRepeatMode ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSwitchScanRepeatMode(handle),this.logger);
        }

        /// <summary>
        /// This property has only a getter in this part. The int is returned unchanged from the
        /// native call.
        /// </summary>
        public virtual void GetSwitchScanWaitingForAdv (out int data)
        {
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetSwitchScanWaitingForAdv (handle,ref data),this.logger);
        }

        /// <summary>
        /// Builds the task name string in two passes. The first call uses size 0 so the native side
        /// reports how large a buffer is needed, and the second call fetches into a buffer of that
        /// size. Example: the first call returns 12, so maxBuffSize becomes 12 and the loop runs
        /// again with a 12-byte builder. If that call returns 0, the 0 &gt; 0 test fails and the
        /// loop breaks.
        /// </summary>
        public virtual void GetTaskName (out string data)
        {
            int errVal;
            // Starting at 0 makes the first pass a size query. maxBuffSize only ever holds 0 or a
            // positive errVal, so the uint cast below never sees a negative number.
            int maxBuffSize = 0;
            Utf8.Builder buffer;
            do
            {
                // A new builder is made on every pass, so after a size change the next call always
                // gets a buffer of exactly maxBuffSize.
                buffer = new Utf8.Builder(maxBuffSize);
                errVal = Native.DAQmxGetTaskName(handle, buffer.Bytes, (uint)maxBuffSize);
                // These two status values are matched literally. When either comes back, the size
                // is discarded and the loop returns to the size-0 query.
                bool retryExceededMaxBuffSize = (errVal == -200234 || errVal == 200026);
                if (retryExceededMaxBuffSize)
                {
                    // Resetting to 0 sends the next pass back to the size query instead of reusing
                    // the old size. The loop is left only through the break below.
                    maxBuffSize = 0;
                }
                else if (errVal > 0 && maxBuffSize == 0)
                {
                    maxBuffSize = errVal;
                }
                else
                {
                    // Reached on a zero or negative status (other than the two listed values), or
                    // on any status from a sized pass. The last errVal is kept for the error
                    // check.
                    break;
                }
            }
            while (true);

            // The string is taken before the status check. If ThrowOnError then throws, the caller
            // gets the exception and not this string.
            data = buffer.ToString();
            // The final errVal, which may be 0, a negative code or a leftover positive value, is
            // judged here together with the logger.
            DaqException.ThrowOnError(errVal,this.logger);
        }

        /// <summary>
        /// Returns the channel list text with the same size-query and fetch loop as GetTaskName,
        /// calling the channels getter instead.
        /// </summary>
        public virtual void GetTaskChannels (out string data)
        {
            int errVal;
            int maxBuffSize = 0;
            Utf8.Builder buffer;
            do
            {
                buffer = new Utf8.Builder(maxBuffSize);
                errVal = Native.DAQmxGetTaskChannels(handle, buffer.Bytes, (uint)maxBuffSize);
                bool retryExceededMaxBuffSize = (errVal == -200234 || errVal == 200026);
                if (retryExceededMaxBuffSize)
                {
                    maxBuffSize = 0;
                }
                else if (errVal > 0 && maxBuffSize == 0)
                {
                    maxBuffSize = errVal;
                }
                else
                {
                    break;
                }
            }
            while (true);

            data = buffer.ToString();
            DaqException.ThrowOnError(errVal,this.logger);
        }

        /// <summary>
        /// Channel count as a uint. The default is 0 until the native call writes the result.
        /// </summary>
        public virtual void GetTaskNumChans (out uint data)
        {
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetTaskNumChans (handle,ref data),this.logger);
        }

        /// <summary>
        /// Device list string, fetched with the same two-pass sizing loop used for the task name.
        /// </summary>
        public virtual void GetTaskDevices (out string data)
        {
            int errVal;
            int maxBuffSize = 0;
            Utf8.Builder buffer;
            do
            {
                buffer = new Utf8.Builder(maxBuffSize);
                errVal = Native.DAQmxGetTaskDevices(handle, buffer.Bytes, (uint)maxBuffSize);
                bool retryExceededMaxBuffSize = (errVal == -200234 || errVal == 200026);
                if (retryExceededMaxBuffSize)
                {
                    maxBuffSize = 0;
                }
                else if (errVal > 0 && maxBuffSize == 0)
                {
                    maxBuffSize = errVal;
                }
                else
                {
                    break;
                }
            }
            while (true);

            data = buffer.ToString();
            DaqException.ThrowOnError(errVal,this.logger);
        }

        /// <summary>
        /// Device count, read the same way as GetTaskNumChans.
        /// </summary>
        public virtual void GetTaskNumDevices (out uint data)
        {
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetTaskNumDevices (handle,ref data),this.logger);
        }

        /// <summary>
        /// Read-only int. There is no setter or reset for it in this part.
        /// </summary>
        public virtual void GetTaskComplete (out int data)
        {
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetTaskComplete (handle,ref data),this.logger);
        }

        /// <summary>
        /// Sample mode as an AcquisitionType, default 0 before the native read.
        /// </summary>
        public virtual void GetSampQuantSampMode (out AcquisitionType data)
        {
            data = default(AcquisitionType);
            DaqException.ThrowOnError(Native.DAQmxGetSampQuantSampMode (handle,ref data),this.logger);
        }

        /// <summary>
        /// Forwards the AcquisitionType unchanged. Whether it fits the task's other timing settings
        /// is decided natively.
        /// </summary>
        public virtual void SetSampQuantSampMode (AcquisitionType data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampQuantSampMode(handle,data),this.logger);
        }

        public virtual void ResetSampQuantSampMode ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampQuantSampMode(handle),this.logger);
        }

        /// <summary>
        /// A ulong is used for the per-channel sample count, so the default and the ref argument
        /// are 64-bit.
        /// </summary>
        public virtual void GetSampQuantSampPerChan (out ulong data)
        {
            data = default(ulong);
            DaqException.ThrowOnError(Native.DAQmxGetSampQuantSampPerChan (handle,ref data),this.logger);
        }

        /// <summary>
        /// Any ulong, including 0, is forwarded without a managed check.
        /// </summary>
        public virtual void SetSampQuantSampPerChan (ulong data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampQuantSampPerChan(handle,data),this.logger);
        }

        public virtual void ResetSampQuantSampPerChan ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampQuantSampPerChan(handle),this.logger);
        }

        /// <summary>
        /// Reads the timing type into a SampleTimingType initialised to its zero value.
        /// </summary>
        public virtual void GetSampTimingType (out SampleTimingType data)
        {
            data = default(SampleTimingType);
            DaqException.ThrowOnError(Native.DAQmxGetSampTimingType (handle,ref data),this.logger);
        }

        /// <summary>
        /// Setter for the timing type. Rejection comes only from the native status.
        /// </summary>
        public virtual void SetSampTimingType (SampleTimingType data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampTimingType(handle,data),this.logger);
        }

        public virtual void ResetSampTimingType ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampTimingType(handle),this.logger);
        }

        /// <summary>
        /// Reads the clock rate as a double, starting from 0.0.
        /// </summary>
        public virtual void GetSampClkRate (out double data)
        {
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkRate (handle,ref data),this.logger);
        }

        /// <summary>
        /// The double goes straight through. Negative, zero, NaN or infinite values are not
        /// filtered here.
        /// </summary>
        public virtual void SetSampClkRate (double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkRate(handle,data),this.logger);
        }

        public virtual void ResetSampClkRate ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkRate(handle),this.logger);
        }

        /// <summary>
        /// Read-only maximum rate. There is no Set or Reset counterpart in this part.
        /// </summary>
        public virtual void GetSampClkMaxRate (out double data)
        {
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkMaxRate (handle,ref data),this.logger);
        }

        /// <summary>
        /// Clock source string, read with the two-pass buffer sizing loop.
        /// </summary>
        public virtual void GetSampClkSrc (out string data)
        {
            int errVal;
            int maxBuffSize = 0;
            Utf8.Builder buffer;
            do
            {
                buffer = new Utf8.Builder(maxBuffSize);
                errVal = Native.DAQmxGetSampClkSrc(handle, buffer.Bytes, (uint)maxBuffSize);
                bool retryExceededMaxBuffSize = (errVal == -200234 || errVal == 200026);
                if (retryExceededMaxBuffSize)
                {
                    maxBuffSize = 0;
                }
                else if (errVal > 0 && maxBuffSize == 0)
                {
                    maxBuffSize = errVal;
                }
                else
                {
                    break;
                }
            }
            while (true);

            data = buffer.ToString();
            DaqException.ThrowOnError(errVal,this.logger);
        }

        /// <summary>
        /// String setter. The managed string becomes a byte array first and only that array goes to
        /// the native call.
        /// </summary>
        public virtual void SetSampClkSrc (string data)
        {
            // Any handling of a null or empty string is left to Utf8.ConvertString and the native
            // setter.
            byte[] _data = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetSampClkSrc(handle, _data),this.logger);
        }

        /// <summary>
        /// Reset for the clock source takes only the handle.
        /// </summary>
        public virtual void ResetSampClkSrc ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkSrc(handle),this.logger);
        }

        /// <summary>
        /// Active edge as Edge1. The same Edge1 type is reused by the timebase and AI-convert edge
        /// methods below.
        /// </summary>
        public virtual void GetSampClkActiveEdge (out Edge1 data)
        {
            data = default(Edge1);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkActiveEdge (handle,ref data),this.logger);
        }

        public virtual void SetSampClkActiveEdge (Edge1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkActiveEdge(handle,data),this.logger);
        }

        public virtual void ResetSampClkActiveEdge ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkActiveEdge(handle),this.logger);
        }

        /// <summary>
        /// Reads the overrun behavior into an OverflowBehavior, despite the differing names.
        /// </summary>
        public virtual void GetSampClkOverrunBehavior (out OverflowBehavior data)
        {
            data = default(OverflowBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkOverrunBehavior (handle,ref data),this.logger);
        }

        public virtual void SetSampClkOverrunBehavior (OverflowBehavior data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkOverrunBehavior(handle,data),this.logger);
        }

        public virtual void ResetSampClkOverrunBehavior ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkOverrunBehavior(handle),this.logger);
        }

        /// <summary>
        /// Reads the UnderflowBehavior for the sample clock. The same enum type is used by the
        /// implicit-timing methods further down.
        /// </summary>
        public virtual void GetSampClkUnderflowBehavior (out UnderflowBehavior data)
        {
            data = default(UnderflowBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkUnderflowBehavior (handle,ref data),this.logger);
        }

        public virtual void SetSampClkUnderflowBehavior (UnderflowBehavior data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkUnderflowBehavior(handle,data),this.logger);
        }

        public virtual void ResetSampClkUnderflowBehavior ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkUnderflowBehavior(handle),this.logger);
        }

        /// <summary>
        /// Timebase divisor as a uint, default 0 until read.
        /// </summary>
        public virtual void GetSampClkTimebaseDiv (out uint data)
        {
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkTimebaseDiv (handle,ref data),this.logger);
        }

        /// <summary>
        /// The divisor is forwarded as is. A value of 0 is not rejected here.
        /// </summary>
        public virtual void SetSampClkTimebaseDiv (uint data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkTimebaseDiv(handle,data),this.logger);
        }

        public virtual void ResetSampClkTimebaseDiv ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkTimebaseDiv(handle),this.logger);
        }

        /// <summary>
        /// Clock terminal string, fetched with the two-pass loop. It has no setter or reset in this
        /// part.
        /// </summary>
        public virtual void GetSampClkTerm (out string data)
        {
            int errVal;
            int maxBuffSize = 0;
            Utf8.Builder buffer;
            do
            {
                buffer = new Utf8.Builder(maxBuffSize);
                errVal = Native.DAQmxGetSampClkTerm(handle, buffer.Bytes, (uint)maxBuffSize);
                bool retryExceededMaxBuffSize = (errVal == -200234 || errVal == 200026);
                if (retryExceededMaxBuffSize)
                {
                    maxBuffSize = 0;
                }
                else if (errVal > 0 && maxBuffSize == 0)
                {
                    maxBuffSize = errVal;
                }
                else
                {
                    break;
                }
            }
            while (true);

            data = buffer.ToString();
            DaqException.ThrowOnError(errVal,this.logger);
        }

        /// <summary>
        /// Timebase rate as a double, read via ref after defaulting to 0.0.
        /// </summary>
        public virtual void GetSampClkTimebaseRate (out double data)
        {
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkTimebaseRate (handle,ref data),this.logger);
        }

        /// <summary>
        /// The rate is forwarded unchecked.
        /// </summary>
        public virtual void SetSampClkTimebaseRate (double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkTimebaseRate(handle,data),this.logger);
        }

        public virtual void ResetSampClkTimebaseRate ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkTimebaseRate(handle),this.logger);
        }

        /// <summary>
        /// Timebase source string, read with the same sizing loop as the other string getters.
        /// </summary>
        public virtual void GetSampClkTimebaseSrc (out string data)
        {
            int errVal;
            int maxBuffSize = 0;
            Utf8.Builder buffer;
            do
            {
                buffer = new Utf8.Builder(maxBuffSize);
                errVal = Native.DAQmxGetSampClkTimebaseSrc(handle, buffer.Bytes, (uint)maxBuffSize);
                bool retryExceededMaxBuffSize = (errVal == -200234 || errVal == 200026);
                if (retryExceededMaxBuffSize)
                {
                    maxBuffSize = 0;
                }
                else if (errVal > 0 && maxBuffSize == 0)
                {
                    maxBuffSize = errVal;
                }
                else
                {
                    break;
                }
            }
            while (true);

            data = buffer.ToString();
            DaqException.ThrowOnError(errVal,this.logger);
        }

        /// <summary>
        /// The timebase source is converted to bytes before the native setter, like SetSampClkSrc.
        /// </summary>
        public virtual void SetSampClkTimebaseSrc (string data)
        {
            byte[] _data = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetSampClkTimebaseSrc(handle, _data),this.logger);
        }

        public virtual void ResetSampClkTimebaseSrc ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkTimebaseSrc(handle),this.logger);
        }

        /// <summary>
        /// Timebase edge, read as Edge1.
        /// </summary>
        public virtual void GetSampClkTimebaseActiveEdge (out Edge1 data)
        {
            data = default(Edge1);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkTimebaseActiveEdge (handle,ref data),this.logger);
        }

        public virtual void SetSampClkTimebaseActiveEdge (Edge1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkTimebaseActiveEdge(handle,data),this.logger);
        }

        public virtual void ResetSampClkTimebaseActiveEdge ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkTimebaseActiveEdge(handle),this.logger);
        }

        /// <summary>
        /// Master timebase divisor, a uint defaulted to 0 before the native read.
        /// </summary>
        public virtual void GetSampClkTimebaseMasterTimebaseDiv (out uint data)
        {
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkTimebaseMasterTimebaseDiv (handle,ref data),this.logger);
        }

        public virtual void SetSampClkTimebaseMasterTimebaseDiv (uint data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkTimebaseMasterTimebaseDiv(handle,data),this.logger);
        }

        public virtual void ResetSampClkTimebaseMasterTimebaseDiv ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkTimebaseMasterTimebaseDiv(handle),this.logger);
        }

        /// <summary>
        /// Timebase terminal string via the two-pass loop. It is read-only here.
        /// </summary>
        public virtual void GetSampClkTimebaseTerm (out string data)
        {
            int errVal;
            int maxBuffSize = 0;
            Utf8.Builder buffer;
            do
            {
                buffer = new Utf8.Builder(maxBuffSize);
                errVal = Native.DAQmxGetSampClkTimebaseTerm(handle, buffer.Bytes, (uint)maxBuffSize);
                bool retryExceededMaxBuffSize = (errVal == -200234 || errVal == 200026);
                if (retryExceededMaxBuffSize)
                {
                    maxBuffSize = 0;
                }
                else if (errVal > 0 && maxBuffSize == 0)
                {
                    maxBuffSize = errVal;
                }
                else
                {
                    break;
                }
            }
            while (true);

            data = buffer.ToString();
            DaqException.ThrowOnError(errVal,this.logger);
        }

        /// <summary>
        /// The filter enable value is read as a plain int, not a bool, so the caller must interpret
        /// the number.
        /// </summary>
        public virtual void GetSampClkDigFltrEnable (out int data)
        {
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkDigFltrEnable (handle,ref data),this.logger);
        }

        /// <summary>
        /// Any int is passed. No mapping from true or false happens in this method.
        /// </summary>
        public virtual void SetSampClkDigFltrEnable (int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkDigFltrEnable(handle,data),this.logger);
        }

        public virtual void ResetSampClkDigFltrEnable ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkDigFltrEnable(handle),this.logger);
        }

        /// <summary>
        /// Minimum pulse width as a double.
        /// </summary>
        public virtual void GetSampClkDigFltrMinPulseWidth (out double data)
        {
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkDigFltrMinPulseWidth (handle,ref data),this.logger);
        }

        public virtual void SetSampClkDigFltrMinPulseWidth (double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkDigFltrMinPulseWidth(handle,data),this.logger);
        }

        public virtual void ResetSampClkDigFltrMinPulseWidth ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkDigFltrMinPulseWidth(handle),this.logger);
        }

        /// <summary>
        /// Filter timebase source string, read with the size-query loop.
        /// </summary>
        public virtual void GetSampClkDigFltrTimebaseSrc (out string data)
        {
            int errVal;
            int maxBuffSize = 0;
            Utf8.Builder buffer;
            do
            {
                buffer = new Utf8.Builder(maxBuffSize);
                errVal = Native.DAQmxGetSampClkDigFltrTimebaseSrc(handle, buffer.Bytes, (uint)maxBuffSize);
                bool retryExceededMaxBuffSize = (errVal == -200234 || errVal == 200026);
                if (retryExceededMaxBuffSize)
                {
                    maxBuffSize = 0;
                }
                else if (errVal > 0 && maxBuffSize == 0)
                {
                    maxBuffSize = errVal;
                }
                else
                {
                    break;
                }
            }
            while (true);

            data = buffer.ToString();
            DaqException.ThrowOnError(errVal,this.logger);
        }

        /// <summary>
        /// Converts the source name to bytes, then forwards it with the handle.
        /// </summary>
        public virtual void SetSampClkDigFltrTimebaseSrc (string data)
        {
            byte[] _data = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetSampClkDigFltrTimebaseSrc(handle, _data),this.logger);
        }

        public virtual void ResetSampClkDigFltrTimebaseSrc ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkDigFltrTimebaseSrc(handle),this.logger);
        }

        /// <summary>
        /// Filter timebase rate as a double.
        /// </summary>
        public virtual void GetSampClkDigFltrTimebaseRate (out double data)
        {
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkDigFltrTimebaseRate (handle,ref data),this.logger);
        }

        public virtual void SetSampClkDigFltrTimebaseRate (double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkDigFltrTimebaseRate(handle,data),this.logger);
        }

        public virtual void ResetSampClkDigFltrTimebaseRate ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkDigFltrTimebaseRate(handle),this.logger);
        }

        /// <summary>
        /// The sync enable value is also an int, forwarded and returned unchanged.
        /// </summary>
        public virtual void GetSampClkDigSyncEnable (out int data)
        {
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkDigSyncEnable (handle,ref data),this.logger);
        }

        public virtual void SetSampClkDigSyncEnable (int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkDigSyncEnable(handle,data),this.logger);
        }

        public virtual void ResetSampClkDigSyncEnable ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkDigSyncEnable(handle),this.logger);
        }

        /// <summary>
        /// Int setting read through the same default-then-ref pattern.
        /// </summary>
        public virtual void GetSampClkWriteWfmUseInitialWfmDT (out int data)
        {
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetSampClkWriteWfmUseInitialWfmDT (handle,ref data),this.logger);
        }

        public virtual void SetSampClkWriteWfmUseInitialWfmDT (int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetSampClkWriteWfmUseInitialWfmDT(handle,data),this.logger);
        }

        public virtual void ResetSampClkWriteWfmUseInitialWfmDT ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetSampClkWriteWfmUseInitialWfmDT(handle),this.logger);
        }

        /// <summary>
        /// Handshake delay as a double, starting from 0.0.
        /// </summary>
        public virtual void GetHshkDelayAfterXfer (out double data)
        {
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetHshkDelayAfterXfer (handle,ref data),this.logger);
        }

        public virtual void SetHshkDelayAfterXfer (double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetHshkDelayAfterXfer(handle,data),this.logger);
        }

        public virtual void ResetHshkDelayAfterXfer ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetHshkDelayAfterXfer(handle),this.logger);
        }

        /// <summary>
        /// Start condition as a HandshakeStartCondition enum.
        /// </summary>
        public virtual void GetHshkStartCond (out HandshakeStartCondition data)
        {
            data = default(HandshakeStartCondition);
            DaqException.ThrowOnError(Native.DAQmxGetHshkStartCond (handle,ref data),this.logger);
        }

        public virtual void SetHshkStartCond (HandshakeStartCondition data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetHshkStartCond(handle,data),this.logger);
        }

        public virtual void ResetHshkStartCond ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetHshkStartCond(handle),this.logger);
        }

        /// <summary>
        /// Reads a SampleInputDataWhen enum value.
        /// </summary>
        public virtual void GetHshkSampleInputDataWhen (out SampleInputDataWhen data)
        {
            data = default(SampleInputDataWhen);
            DaqException.ThrowOnError(Native.DAQmxGetHshkSampleInputDataWhen (handle,ref data),this.logger);
        }

        public virtual void SetHshkSampleInputDataWhen (SampleInputDataWhen data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetHshkSampleInputDataWhen(handle,data),this.logger);
        }

        public virtual void ResetHshkSampleInputDataWhen ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetHshkSampleInputDataWhen(handle),this.logger);
        }

        /// <summary>
        /// Rising-edge channel list string, fetched with the two-pass buffer loop.
        /// </summary>
        public virtual void GetChangeDetectDIRisingEdgePhysicalChans (out string data)
        {
            int errVal;
            int maxBuffSize = 0;
            Utf8.Builder buffer;
            do
            {
                buffer = new Utf8.Builder(maxBuffSize);
                errVal = Native.DAQmxGetChangeDetectDIRisingEdgePhysicalChans(handle, buffer.Bytes, (uint)maxBuffSize);
                bool retryExceededMaxBuffSize = (errVal == -200234 || errVal == 200026);
                if (retryExceededMaxBuffSize)
                {
                    maxBuffSize = 0;
                }
                else if (errVal > 0 && maxBuffSize == 0)
                {
                    maxBuffSize = errVal;
                }
                else
                {
                    break;
                }
            }
            while (true);

            data = buffer.ToString();
            DaqException.ThrowOnError(errVal,this.logger);
        }

        /// <summary>
        /// The channel list string is converted once and passed as bytes. The native side parses
        /// its contents.
        /// </summary>
        public virtual void SetChangeDetectDIRisingEdgePhysicalChans (string data)
        {
            byte[] _data = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetChangeDetectDIRisingEdgePhysicalChans(handle, _data),this.logger);
        }

        public virtual void ResetChangeDetectDIRisingEdgePhysicalChans ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetChangeDetectDIRisingEdgePhysicalChans(handle),this.logger);
        }

        /// <summary>
        /// Falling-edge counterpart of the rising-edge getter. It uses the same sizing loop.
        /// </summary>
        public virtual void GetChangeDetectDIFallingEdgePhysicalChans (out string data)
        {
            int errVal;
            int maxBuffSize = 0;
            Utf8.Builder buffer;
            do
            {
                buffer = new Utf8.Builder(maxBuffSize);
                errVal = Native.DAQmxGetChangeDetectDIFallingEdgePhysicalChans(handle, buffer.Bytes, (uint)maxBuffSize);
                bool retryExceededMaxBuffSize = (errVal == -200234 || errVal == 200026);
                if (retryExceededMaxBuffSize)
                {
                    maxBuffSize = 0;
                }
                else if (errVal > 0 && maxBuffSize == 0)
                {
                    maxBuffSize = errVal;
                }
                else
                {
                    break;
                }
            }
            while (true);

            data = buffer.ToString();
            DaqException.ThrowOnError(errVal,this.logger);
        }

        /// <summary>
        /// Falling-edge channel setter, converted like its rising-edge twin.
        /// </summary>
        public virtual void SetChangeDetectDIFallingEdgePhysicalChans (string data)
        {
            byte[] _data = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetChangeDetectDIFallingEdgePhysicalChans(handle, _data),this.logger);
        }

        public virtual void ResetChangeDetectDIFallingEdgePhysicalChans ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetChangeDetectDIFallingEdgePhysicalChans(handle),this.logger);
        }

        /// <summary>
        /// Tristate setting as a raw int.
        /// </summary>
        public virtual void GetChangeDetectDITristate (out int data)
        {
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetChangeDetectDITristate (handle,ref data),this.logger);
        }

        public virtual void SetChangeDetectDITristate (int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetChangeDetectDITristate(handle,data),this.logger);
        }

        public virtual void ResetChangeDetectDITristate ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetChangeDetectDITristate(handle),this.logger);
        }

        /// <summary>
        /// Simultaneous AO enable read as an int.
        /// </summary>
        public virtual void GetOnDemandSimultaneousAOEnable (out int data)
        {
            data = default(int);
            DaqException.ThrowOnError(Native.DAQmxGetOnDemandSimultaneousAOEnable (handle,ref data),this.logger);
        }

        public virtual void SetOnDemandSimultaneousAOEnable (int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetOnDemandSimultaneousAOEnable(handle,data),this.logger);
        }

        public virtual void ResetOnDemandSimultaneousAOEnable ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetOnDemandSimultaneousAOEnable(handle),this.logger);
        }

        /// <summary>
        /// Uses the same UnderflowBehavior type as the sample-clock underflow methods, but calls a
        /// separate native property.
        /// </summary>
        public virtual void GetImplicitUnderflowBehavior (out UnderflowBehavior data)
        {
            data = default(UnderflowBehavior);
            DaqException.ThrowOnError(Native.DAQmxGetImplicitUnderflowBehavior (handle,ref data),this.logger);
        }

        public virtual void SetImplicitUnderflowBehavior (UnderflowBehavior data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetImplicitUnderflowBehavior(handle,data),this.logger);
        }

        public virtual void ResetImplicitUnderflowBehavior ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetImplicitUnderflowBehavior(handle),this.logger);
        }

        /// <summary>
        /// AI convert rate for the task as a whole. The Ex variant below takes device names.
        /// </summary>
        public virtual void GetAIConvRate (out double data)
        {
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvRate (handle,ref data),this.logger);
        }

        public virtual void SetAIConvRate (double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAIConvRate(handle,data),this.logger);
        }

        public virtual void ResetAIConvRate ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAIConvRate(handle),this.logger);
        }

        /// <summary>
        /// Device-scoped read. The device names are converted to bytes and passed alongside the
        /// handle.
        /// </summary>
        public virtual void GetAIConvRateEx (string deviceNames, out double data)
        {
            // The conversion happens before the out value is set. If ConvertString throws, the
            // native call is never made.
            byte[] _deviceNames = Utf8.ConvertString(deviceNames);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvRateEx (handle,_deviceNames,ref data),this.logger);
        }

        /// <summary>
        /// Device-scoped setter. Both the device names and the rate go to the native call together.
        /// </summary>
        public virtual void SetAIConvRateEx (string deviceNames, double data)
        {
            byte[] _deviceNames = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxSetAIConvRateEx(handle,_deviceNames,data),this.logger);
        }

        /// <summary>
        /// Device-scoped reset takes the converted names but no value.
        /// </summary>
        public virtual void ResetAIConvRateEx (string deviceNames)
        {
            byte[] _deviceNames = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxResetAIConvRateEx(handle,_deviceNames),this.logger);
        }

        /// <summary>
        /// Task-wide maximum convert rate. It is read-only.
        /// </summary>
        public virtual void GetAIConvMaxRate (out double data)
        {
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvMaxRate (handle,ref data),this.logger);
        }

        /// <summary>
        /// Device-scoped maximum rate, using the same conversion-then-default order as
        /// GetAIConvRateEx.
        /// </summary>
        public virtual void GetAIConvMaxRateEx (string deviceNames, out double data)
        {
            byte[] _deviceNames = Utf8.ConvertString(deviceNames);
            data = default(double);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvMaxRateEx (handle,_deviceNames,ref data),this.logger);
        }

        /// <summary>
        /// Convert source string via the two-pass loop.
        /// </summary>
        public virtual void GetAIConvSrc (out string data)
        {
            int errVal;
            int maxBuffSize = 0;
            Utf8.Builder buffer;
            do
            {
                buffer = new Utf8.Builder(maxBuffSize);
                errVal = Native.DAQmxGetAIConvSrc(handle, buffer.Bytes, (uint)maxBuffSize);
                bool retryExceededMaxBuffSize = (errVal == -200234 || errVal == 200026);
                if (retryExceededMaxBuffSize)
                {
                    maxBuffSize = 0;
                }
                else if (errVal > 0 && maxBuffSize == 0)
                {
                    maxBuffSize = errVal;
                }
                else
                {
                    break;
                }
            }
            while (true);

            data = buffer.ToString();
            DaqException.ThrowOnError(errVal,this.logger);
        }

        /// <summary>
        /// Converts and forwards the convert source string.
        /// </summary>
        public virtual void SetAIConvSrc (string data)
        {
            byte[] _data = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAIConvSrc(handle, _data),this.logger);
        }

        public virtual void ResetAIConvSrc ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAIConvSrc(handle),this.logger);
        }

        /// <summary>
        /// Device-scoped string read. It is the same sizing loop as the others, with the device
        /// names passed on every call.
        /// </summary>
        public virtual void GetAIConvSrcEx (string deviceNames, out string data)
        {
            int errVal;
            int maxBuffSize = 0;
            Utf8.Builder buffer;
            // The names are converted once, outside the loop, so both the size-query pass and the
            // fetch pass reuse the same byte array.
            byte[] _deviceNames = Utf8.ConvertString(deviceNames);
            do
            {
                buffer = new Utf8.Builder(maxBuffSize);
                // The device names argument sits between the handle and the output buffer.
                errVal = Native.DAQmxGetAIConvSrcEx(handle, _deviceNames, buffer.Bytes, (uint)maxBuffSize);
                bool retryExceededMaxBuffSize = (errVal == -200234 || errVal == 200026);
                if (retryExceededMaxBuffSize)
                {
                    maxBuffSize = 0;
                }
                else if (errVal > 0 && maxBuffSize == 0)
                {
                    maxBuffSize = errVal;
                }
                else
                {
                    break;
                }
            }
            while (true);

            data = buffer.ToString();
            DaqException.ThrowOnError(errVal,this.logger);
        }

        /// <summary>
        /// Two separate conversions are made, one for the names and one for the value. Both arrays
        /// are passed in one call.
        /// </summary>
        public virtual void SetAIConvSrcEx (string deviceNames, string data)
        {
            byte[] _deviceNames = Utf8.ConvertString(deviceNames);
            byte[] _data = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAIConvSrcEx(handle,_deviceNames,_data),this.logger);
        }

        /// <summary>
        /// Device-scoped reset of the convert source.
        /// </summary>
        public virtual void ResetAIConvSrcEx (string deviceNames)
        {
            byte[] _deviceNames = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxResetAIConvSrcEx(handle,_deviceNames),this.logger);
        }

        /// <summary>
        /// Task-wide convert edge as Edge1.
        /// </summary>
        public virtual void GetAIConvActiveEdge (out Edge1 data)
        {
            data = default(Edge1);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvActiveEdge (handle,ref data),this.logger);
        }

        public virtual void SetAIConvActiveEdge (Edge1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAIConvActiveEdge(handle,data),this.logger);
        }

        public virtual void ResetAIConvActiveEdge ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAIConvActiveEdge(handle),this.logger);
        }

        /// <summary>
        /// Device-scoped edge read. The names are converted before the default is set.
        /// </summary>
        public virtual void GetAIConvActiveEdgeEx (string deviceNames, out Edge1 data)
        {
            byte[] _deviceNames = Utf8.ConvertString(deviceNames);
            data = default(Edge1);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvActiveEdgeEx (handle,_deviceNames,ref data),this.logger);
        }

        public virtual void SetAIConvActiveEdgeEx (string deviceNames, Edge1 data)
        {
            byte[] _deviceNames = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxSetAIConvActiveEdgeEx(handle,_deviceNames,data),this.logger);
        }

        public virtual void ResetAIConvActiveEdgeEx (string deviceNames)
        {
            byte[] _deviceNames = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxResetAIConvActiveEdgeEx(handle,_deviceNames),this.logger);
        }

        /// <summary>
        /// Task-wide convert divisor as a uint.
        /// </summary>
        public virtual void GetAIConvTimebaseDiv (out uint data)
        {
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvTimebaseDiv (handle,ref data),this.logger);
        }

        public virtual void SetAIConvTimebaseDiv (uint data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAIConvTimebaseDiv(handle,data),this.logger);
        }

        public virtual void ResetAIConvTimebaseDiv ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAIConvTimebaseDiv(handle),this.logger);
        }

        /// <summary>
        /// Device-scoped divisor read, following the same Ex ordering.
        /// </summary>
        public virtual void GetAIConvTimebaseDivEx (string deviceNames, out uint data)
        {
            byte[] _deviceNames = Utf8.ConvertString(deviceNames);
            data = default(uint);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvTimebaseDivEx (handle,_deviceNames,ref data),this.logger);
        }

        public virtual void SetAIConvTimebaseDivEx (string deviceNames, uint data)
        {
            byte[] _deviceNames = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxSetAIConvTimebaseDivEx(handle,_deviceNames,data),this.logger);
        }

        public virtual void ResetAIConvTimebaseDivEx (string deviceNames)
        {
            byte[] _deviceNames = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxResetAIConvTimebaseDivEx(handle,_deviceNames),this.logger);
        }

        /// <summary>
        /// Convert timebase source is an enum, MIOAIConvertTbSrc, not a string, so no buffer loop
        /// is needed.
        /// </summary>
        public virtual void GetAIConvTimebaseSrc (out MIOAIConvertTbSrc data)
        {
            data = default(MIOAIConvertTbSrc);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvTimebaseSrc (handle,ref data),this.logger);
        }

        public virtual void SetAIConvTimebaseSrc (MIOAIConvertTbSrc data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAIConvTimebaseSrc(handle,data),this.logger);
        }

        public virtual void ResetAIConvTimebaseSrc ()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAIConvTimebaseSrc(handle),this.logger);
        }

        /// <summary>
        /// Device-scoped read of the same enum, defaulting to its zero value.
        /// </summary>
        public virtual void GetAIConvTimebaseSrcEx (string deviceNames, out MIOAIConvertTbSrc data)
        {
            byte[] _deviceNames = Utf8.ConvertString(deviceNames);
            data = default(MIOAIConvertTbSrc);
            DaqException.ThrowOnError(Native.DAQmxGetAIConvTimebaseSrcEx (handle,_deviceNames,ref data),this.logger);
        }

        /// <summary>
        /// Forwards both the converted names and the enum value.
        /// </summary>
        public virtual void SetAIConvTimebaseSrcEx (string deviceNames, MIOAIConvertTbSrc data)
        {
            byte[] _deviceNames = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxSetAIConvTimebaseSrcEx(handle,_deviceNames,data),this.logger);
        }

        /// <summary>
        /// Device-scoped reset. Like every method here, it turns a native failure into whatever
        /// ThrowOnError does with the code and logger.
        /// </summary>
        public virtual void ResetAIConvTimebaseSrcEx (string deviceNames)
        {
            byte[] _deviceNames = Utf8.ConvertString(deviceNames);
            DaqException.ThrowOnError(Native.DAQmxResetAIConvTimebaseSrcEx(handle,_deviceNames),this.logger);
        }
    }
}
