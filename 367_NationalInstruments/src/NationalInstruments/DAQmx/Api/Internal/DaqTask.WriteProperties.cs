/*
 * Wraps the native DAQmx task functions for arm-start triggers, trigger synchronisation, watchdog
 * expiration, write settings and status, saving a task to a string, creating one from a string,
 * and reading analog waveforms. Each wrapper passes the task's handle field to one Native call,
 * converts arguments or results on the way (UTF-8 byte arrays, CVI absolute time, per-waveform
 * timing arrays), and then passes the returned status to DaqException.ThrowOnError with the logger
 * field. String getters share one retry loop: they query the needed size with a zero-length
 * buffer, allocate that many bytes, and call again. Output values are written before the status
 * check, so an out argument is already set when ThrowOnError throws.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal partial class DaqTask : IDaqTask, IDisposable
    {
        /// <summary>
        /// Gets the arm-start terminal as a string in two passes: with actualSize at 0 the native
        /// call gets an empty buffer and returns the needed size, and the second pass fills a
        /// buffer of that size. For example, a first return of 14 allocates a 14-byte builder and
        /// repeats the call with size 14, and that call's status ends the loop.
        /// </summary>
        public virtual void GetArmStartTerm(out string data)
        {
            int errVal;
            // Zero makes the first pass a size query rather than a real read.
            int actualSize = 0;
            Utf8.Builder strData;
            do
            {
                // A new builder is made on every pass, so a retry never reuses a buffer sized for
                // an earlier answer.
                strData = new Utf8.Builder(actualSize);
                // The cast to uint cannot see a negative value, because actualSize is only ever 0
                // or a positive status taken from an earlier pass.
                errVal = Native.DAQmxGetArmStartTerm(handle, strData.Bytes, (uint) actualSize);
                // On either of these two status codes the size is reset to 0 and the loop starts
                // again with a fresh size query instead of reporting the status.
                if ((errVal == -200234) || (errVal == 200026))
                {
                    actualSize = 0;
                    continue;
                }

                // A positive status is read as a size only after a zero-size query; a positive
                // status after a sized call drops through to the break and goes to ThrowOnError.
                if ((errVal > 0) && (actualSize == 0))
                {
                    actualSize = errVal;
                    continue;
                }

                // Reached on a zero or negative status, or on any status from a sized call that is
                // not one of the two retry codes.
                break;
            } while (true);

            // Assigned before the status check, so the caller's variable holds whatever the last
            // buffer contained even when ThrowOnError throws.
            data = strData.ToString();
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads the digital-edge arm-start trigger source with the same size-query, allocate and
        /// re-read loop as GetArmStartTerm, including the reset to a new size query on the two
        /// retry codes.
        /// </summary>
        public virtual void GetDigEdgeArmStartTrigSrc(out string data)
        {
            int errVal;
            int actualSize = 0;
            Utf8.Builder strData;
            do
            {
                strData = new Utf8.Builder(actualSize);
                errVal = Native.DAQmxGetDigEdgeArmStartTrigSrc(handle, strData.Bytes, (uint) actualSize);
                if ((errVal == -200234) || (errVal == 200026))
                {
                    actualSize = 0;
                    continue;
                }

                if ((errVal > 0) && (actualSize == 0))
                {
                    actualSize = errVal;
                    continue;
                }

                break;
            } while (true);

            data = strData.ToString();
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// The string is converted to a UTF-8 byte array before the native call. The native status
        /// is the only check made here.
        /// </summary>
        public virtual void SetDigEdgeArmStartTrigSrc(string data)
        {
            byte[] strData = Utf8.ConvertString(data);
            var errVal = Native.DAQmxSetDigEdgeArmStartTrigSrc(handle, strData);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Returns the trigger source to its default through the native reset call. The handle is
        /// the only argument.
        /// </summary>
        public virtual void ResetDigEdgeArmStartTrigSrc()
        {
            var errVal = Native.DAQmxResetDigEdgeArmStartTrigSrc(handle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// The out value is set to default first because a ref argument must be definitely
        /// assigned; the native call then overwrites it in place.
        /// </summary>
        public virtual void GetDigEdgeArmStartTrigEdge(out Edge1 data)
        {
            data = default(Edge1);
            var errVal = Native.DAQmxGetDigEdgeArmStartTrigEdge(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// The Edge1 value is passed straight to the native setter with no range check here, so an
        /// invalid value surfaces only as a native error status.
        /// </summary>
        public virtual void SetDigEdgeArmStartTrigEdge(Edge1 data)
        {
            var errVal = Native.DAQmxSetDigEdgeArmStartTrigEdge(handle, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public virtual void ResetDigEdgeArmStartTrigEdge()
        {
            var errVal = Native.DAQmxResetDigEdgeArmStartTrigEdge(handle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// The filter-enable flag is carried as an int rather than a bool, and the native value is
        /// returned unchanged, so callers decide how to read nonzero.
        /// </summary>
        public virtual void GetDigEdgeArmStartTrigDigFltrEnable(out int data)
        {
            data = default(int);
            var errVal = Native.DAQmxGetDigEdgeArmStartTrigDigFltrEnable(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// The int is forwarded as is; any mapping from bool to int belongs to the caller.
        /// </summary>
        public virtual void SetDigEdgeArmStartTrigDigFltrEnable(int data)
        {
            var errVal = Native.DAQmxSetDigEdgeArmStartTrigDigFltrEnable(handle, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public virtual void ResetDigEdgeArmStartTrigDigFltrEnable()
        {
            var errVal = Native.DAQmxResetDigEdgeArmStartTrigDigFltrEnable(handle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads a double through a ref argument that starts at default(double), so a failed call
        /// that never writes leaves 0.0 before ThrowOnError runs.
        /// </summary>
        public virtual void GetDigEdgeArmStartTrigDigFltrMinPulseWidth(out double data)
        {
            data = default(double);
            var errVal = Native.DAQmxGetDigEdgeArmStartTrigDigFltrMinPulseWidth(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// The double is passed straight through; any limit on the width is enforced only by the
        /// native layer's status.
        /// </summary>
        public virtual void SetDigEdgeArmStartTrigDigFltrMinPulseWidth(double data)
        {
            var errVal = Native.DAQmxSetDigEdgeArmStartTrigDigFltrMinPulseWidth(handle, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public virtual void ResetDigEdgeArmStartTrigDigFltrMinPulseWidth()
        {
            var errVal = Native.DAQmxResetDigEdgeArmStartTrigDigFltrMinPulseWidth(handle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads the filter timebase source with the same sizing loop as GetArmStartTerm: a
        /// zero-size query, then a sized read, and a fresh query on either retry code.
        /// </summary>
        public virtual void GetDigEdgeArmStartTrigDigFltrTimebaseSrc(out string data)
        {
            int errVal;
            int actualSize = 0;
            Utf8.Builder strData;
            do
            {
                strData = new Utf8.Builder(actualSize);
                errVal = Native.DAQmxGetDigEdgeArmStartTrigDigFltrTimebaseSrc(handle, strData.Bytes, (uint) actualSize);
                if ((errVal == -200234) || (errVal == 200026))
                {
                    actualSize = 0;
                    continue;
                }

                if ((errVal > 0) && (actualSize == 0))
                {
                    actualSize = errVal;
                    continue;
                }

                break;
            } while (true);

            data = strData.ToString();
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Converts the source name to UTF-8 before handing it to the native setter.
        /// </summary>
        public virtual void SetDigEdgeArmStartTrigDigFltrTimebaseSrc(string data)
        {
            byte[] strData = Utf8.ConvertString(data);
            var errVal = Native.DAQmxSetDigEdgeArmStartTrigDigFltrTimebaseSrc(handle, strData);
            DaqException.ThrowOnError(errVal, logger);
        }

        public virtual void ResetDigEdgeArmStartTrigDigFltrTimebaseSrc()
        {
            var errVal = Native.DAQmxResetDigEdgeArmStartTrigDigFltrTimebaseSrc(handle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Gets the filter timebase rate through a ref argument that starts at default(double).
        /// </summary>
        public virtual void GetDigEdgeArmStartTrigDigFltrTimebaseRate(out double data)
        {
            data = default(double);
            var errVal = Native.DAQmxGetDigEdgeArmStartTrigDigFltrTimebaseRate(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Sets the timebase rate. The native status is the only validation.
        /// </summary>
        public virtual void SetDigEdgeArmStartTrigDigFltrTimebaseRate(double data)
        {
            var errVal = Native.DAQmxSetDigEdgeArmStartTrigDigFltrTimebaseRate(handle, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public virtual void ResetDigEdgeArmStartTrigDigFltrTimebaseRate()
        {
            var errVal = Native.DAQmxResetDigEdgeArmStartTrigDigFltrTimebaseRate(handle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// The sync-enable flag is an int, read through a ref argument that starts at zero.
        /// </summary>
        public virtual void GetDigEdgeArmStartTrigDigSyncEnable(out int data)
        {
            data = default(int);
            var errVal = Native.DAQmxGetDigEdgeArmStartTrigDigSyncEnable(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Passes the sync-enable int through unchanged.
        /// </summary>
        public virtual void SetDigEdgeArmStartTrigDigSyncEnable(int data)
        {
            var errVal = Native.DAQmxSetDigEdgeArmStartTrigDigSyncEnable(handle, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public virtual void ResetDigEdgeArmStartTrigDigSyncEnable()
        {
            var errVal = Native.DAQmxResetDigEdgeArmStartTrigDigSyncEnable(handle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads the trigger time as a CVIAbsoluteTime and converts it to PrecisionDateTime before
        /// the status check. The conversion therefore also runs on the default value when the
        /// native call fails.
        /// </summary>
        public virtual void GetArmStartTrigTrigWhen(out PrecisionDateTime data)
        {
            CVIAbsoluteTime convertedData = default(CVIAbsoluteTime);
            var errVal = Native.DAQmxGetArmStartTrigTrigWhen(handle, out convertedData);
            data = DaqTypeConversion.CVIAbsoluteTimeToPrecisionDateTime(convertedData);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Same native call as the PrecisionDateTime overload. Only the conversion differs,
        /// producing a System.DateTime instead.
        /// </summary>
        public virtual void GetArmStartTrigTrigWhen(out System.DateTime data)
        {
            CVIAbsoluteTime convertedData = default(CVIAbsoluteTime);
            var errVal = Native.DAQmxGetArmStartTrigTrigWhen(handle, out convertedData);
            data = DaqTypeConversion.CVIAbsoluteTimeToDateTime(convertedData);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Converts the PrecisionDateTime to CVIAbsoluteTime first, so any failure in the
        /// conversion happens before the native setter is reached.
        /// </summary>
        public virtual void SetArmStartTrigTrigWhen(PrecisionDateTime data)
        {
            CVIAbsoluteTime convertedData = DaqTypeConversion.PrecisionDateTimeToCVIAbsoluteTime(data);
            var errVal = Native.DAQmxSetArmStartTrigTrigWhen(handle, convertedData);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// System.DateTime overload of the setter. Both overloads end in the same native setter
        /// after their own conversion.
        /// </summary>
        public virtual void SetArmStartTrigTrigWhen(System.DateTime data)
        {
            CVIAbsoluteTime convertedData = DaqTypeConversion.DateTimeToCVIAbsoluteTime(data);
            var errVal = Native.DAQmxSetArmStartTrigTrigWhen(handle, convertedData);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Clears the trigger time through the native reset; no time conversion is involved.
        /// </summary>
        public virtual void ResetArmStartTrigTrigWhen()
        {
            var errVal = Native.DAQmxResetArmStartTrigTrigWhen(handle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads the timescale enum through a ref argument that starts at default(Timescale2).
        /// </summary>
        public virtual void GetArmStartTrigTimescale(out Timescale2 data)
        {
            data = default(Timescale2);
            var errVal = Native.DAQmxGetArmStartTrigTimescale(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Passes the Timescale2 value through with no check here.
        /// </summary>
        public virtual void SetArmStartTrigTimescale(Timescale2 data)
        {
            var errVal = Native.DAQmxSetArmStartTrigTimescale(handle, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public virtual void ResetArmStartTrigTimescale()
        {
            var errVal = Native.DAQmxResetArmStartTrigTimescale(handle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Timestamp enable is an int flag read through ref from a zero start.
        /// </summary>
        public virtual void GetArmStartTrigTimestampEnable(out int data)
        {
            data = default(int);
            var errVal = Native.DAQmxGetArmStartTrigTimestampEnable(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Forwards the timestamp enable int unchanged.
        /// </summary>
        public virtual void SetArmStartTrigTimestampEnable(int data)
        {
            var errVal = Native.DAQmxSetArmStartTrigTimestampEnable(handle, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public virtual void ResetArmStartTrigTimestampEnable()
        {
            var errVal = Native.DAQmxResetArmStartTrigTimestampEnable(handle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads the timestamp timescale the same way as the trigger timescale, through the same
        /// Timescale2 type.
        /// </summary>
        public virtual void GetArmStartTrigTimestampTimescale(out Timescale2 data)
        {
            data = default(Timescale2);
            var errVal = Native.DAQmxGetArmStartTrigTimestampTimescale(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Sets the timestamp timescale with no check beyond the native status.
        /// </summary>
        public virtual void SetArmStartTrigTimestampTimescale(Timescale2 data)
        {
            var errVal = Native.DAQmxSetArmStartTrigTimestampTimescale(handle, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public virtual void ResetArmStartTrigTimestampTimescale()
        {
            var errVal = Native.DAQmxResetArmStartTrigTimestampTimescale(handle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads the recorded timestamp as a CVIAbsoluteTime and converts it to PrecisionDateTime
        /// before the status check.
        /// </summary>
        public virtual void GetArmStartTrigTimestampVal(out PrecisionDateTime data)
        {
            CVIAbsoluteTime convertedData = default(CVIAbsoluteTime);
            var errVal = Native.DAQmxGetArmStartTrigTimestampVal(handle, out convertedData);
            data = DaqTypeConversion.CVIAbsoluteTimeToPrecisionDateTime(convertedData);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// DateTime overload of the timestamp read. It makes the same native call with a different
        /// conversion.
        /// </summary>
        public virtual void GetArmStartTrigTimestampVal(out System.DateTime data)
        {
            CVIAbsoluteTime convertedData = default(CVIAbsoluteTime);
            var errVal = Native.DAQmxGetArmStartTrigTimestampVal(handle, out convertedData);
            data = DaqTypeConversion.CVIAbsoluteTimeToDateTime(convertedData);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads the trigger sync type enum through a ref argument that starts at default.
        /// </summary>
        public virtual void GetTriggerSyncType(out SyncType data)
        {
            data = default(SyncType);
            var errVal = Native.DAQmxGetTriggerSyncType(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Forwards the SyncType value unchanged.
        /// </summary>
        public virtual void SetTriggerSyncType(SyncType data)
        {
            var errVal = Native.DAQmxSetTriggerSyncType(handle, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public virtual void ResetTriggerSyncType()
        {
            var errVal = Native.DAQmxResetTriggerSyncType(handle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads the watchdog timeout as a double through ref.
        /// </summary>
        public virtual void GetWatchdogTimeout(out double data)
        {
            data = default(double);
            var errVal = Native.DAQmxGetWatchdogTimeout(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Forwards the timeout double unchanged; its units and range are checked only by the
        /// native status.
        /// </summary>
        public virtual void SetWatchdogTimeout(double data)
        {
            var errVal = Native.DAQmxSetWatchdogTimeout(handle, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public virtual void ResetWatchdogTimeout()
        {
            var errVal = Native.DAQmxResetWatchdogTimeout(handle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads the watchdog expiration trigger type as a TriggerType4 enum.
        /// </summary>
        public virtual void GetWatchdogExpirTrigType(out TriggerType4 data)
        {
            data = default(TriggerType4);
            var errVal = Native.DAQmxGetWatchdogExpirTrigType(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Passes the TriggerType4 value through with no check here.
        /// </summary>
        public virtual void SetWatchdogExpirTrigType(TriggerType4 data)
        {
            var errVal = Native.DAQmxSetWatchdogExpirTrigType(handle, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public virtual void ResetWatchdogExpirTrigType()
        {
            var errVal = Native.DAQmxResetWatchdogExpirTrigType(handle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads as an int the flag for triggering on network connection loss.
        /// </summary>
        public virtual void GetWatchdogExpirTrigTrigOnNetworkConnLoss(out int data)
        {
            data = default(int);
            var errVal = Native.DAQmxGetWatchdogExpirTrigTrigOnNetworkConnLoss(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Forwards the network-loss flag unchanged.
        /// </summary>
        public virtual void SetWatchdogExpirTrigTrigOnNetworkConnLoss(int data)
        {
            var errVal = Native.DAQmxSetWatchdogExpirTrigTrigOnNetworkConnLoss(handle, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public virtual void ResetWatchdogExpirTrigTrigOnNetworkConnLoss()
        {
            var errVal = Native.DAQmxResetWatchdogExpirTrigTrigOnNetworkConnLoss(handle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads the digital-edge watchdog trigger source with the same two-pass sizing loop as
        /// GetArmStartTerm.
        /// </summary>
        public virtual void GetDigEdgeWatchdogExpirTrigSrc(out string data)
        {
            int errVal;
            int actualSize = 0;
            Utf8.Builder strData;
            do
            {
                strData = new Utf8.Builder(actualSize);
                errVal = Native.DAQmxGetDigEdgeWatchdogExpirTrigSrc(handle, strData.Bytes, (uint) actualSize);
                if ((errVal == -200234) || (errVal == 200026))
                {
                    actualSize = 0;
                    continue;
                }

                if ((errVal > 0) && (actualSize == 0))
                {
                    actualSize = errVal;
                    continue;
                }

                break;
            } while (true);

            data = strData.ToString();
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Converts the watchdog trigger source to UTF-8 before the native setter.
        /// </summary>
        public virtual void SetDigEdgeWatchdogExpirTrigSrc(string data)
        {
            byte[] strData = Utf8.ConvertString(data);
            var errVal = Native.DAQmxSetDigEdgeWatchdogExpirTrigSrc(handle, strData);
            DaqException.ThrowOnError(errVal, logger);
        }

        public virtual void ResetDigEdgeWatchdogExpirTrigSrc()
        {
            var errVal = Native.DAQmxResetDigEdgeWatchdogExpirTrigSrc(handle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads the watchdog trigger edge as an Edge1, the same enum used for the arm-start edge.
        /// </summary>
        public virtual void GetDigEdgeWatchdogExpirTrigEdge(out Edge1 data)
        {
            data = default(Edge1);
            var errVal = Native.DAQmxGetDigEdgeWatchdogExpirTrigEdge(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Forwards the Edge1 edge unchanged.
        /// </summary>
        public virtual void SetDigEdgeWatchdogExpirTrigEdge(Edge1 data)
        {
            var errVal = Native.DAQmxSetDigEdgeWatchdogExpirTrigEdge(handle, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public virtual void ResetDigEdgeWatchdogExpirTrigEdge()
        {
            var errVal = Native.DAQmxResetDigEdgeWatchdogExpirTrigEdge(handle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Per-line property: the lines string is converted to UTF-8 on every call and names the
        /// lines whose state is read, while the state comes back through ref.
        /// </summary>
        public virtual void GetWatchdogDOExpirState(string lines, out DigitalLineState data)
        {
            byte[] strLines = Utf8.ConvertString(lines);
            data = default(DigitalLineState);
            var errVal = Native.DAQmxGetWatchdogDOExpirState(handle, strLines, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Sets the digital expiration state for the named lines. Both the lines and the state are
        /// sent in one native call.
        /// </summary>
        public virtual void SetWatchdogDOExpirState(string lines, DigitalLineState data)
        {
            byte[] strLines = Utf8.ConvertString(lines);
            var errVal = Native.DAQmxSetWatchdogDOExpirState(handle, strLines, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Resets the state only for the named lines, which are UTF-8 converted just like in the
        /// getter.
        /// </summary>
        public virtual void ResetWatchdogDOExpirState(string lines)
        {
            byte[] strLines = Utf8.ConvertString(lines);
            var errVal = Native.DAQmxResetWatchdogDOExpirState(handle, strLines);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads the analog output type on expiration for the named lines, which are converted to
        /// UTF-8 before the call.
        /// </summary>
        public virtual void GetWatchdogAOOutputType(string lines, out WatchdogAOExpirState data)
        {
            byte[] strLines = Utf8.ConvertString(lines);
            data = default(WatchdogAOExpirState);
            var errVal = Native.DAQmxGetWatchdogAOOutputType(handle, strLines, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Sets the analog output type for the named lines.
        /// </summary>
        public virtual void SetWatchdogAOOutputType(string lines, WatchdogAOExpirState data)
        {
            byte[] strLines = Utf8.ConvertString(lines);
            var errVal = Native.DAQmxSetWatchdogAOOutputType(handle, strLines, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public virtual void ResetWatchdogAOOutputType(string lines)
        {
            byte[] strLines = Utf8.ConvertString(lines);
            var errVal = Native.DAQmxResetWatchdogAOOutputType(handle, strLines);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads the analog expiration level for the named lines as a double.
        /// </summary>
        public virtual void GetWatchdogAOExpirState(string lines, out double data)
        {
            byte[] strLines = Utf8.ConvertString(lines);
            data = default(double);
            var errVal = Native.DAQmxGetWatchdogAOExpirState(handle, strLines, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Sets the analog expiration level for the named lines. The double is passed through
        /// unchanged.
        /// </summary>
        public virtual void SetWatchdogAOExpirState(string lines, double data)
        {
            byte[] strLines = Utf8.ConvertString(lines);
            var errVal = Native.DAQmxSetWatchdogAOExpirState(handle, strLines, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Resets the analog expiration level for the named lines.
        /// </summary>
        public virtual void ResetWatchdogAOExpirState(string lines)
        {
            byte[] strLines = Utf8.ConvertString(lines);
            var errVal = Native.DAQmxResetWatchdogAOExpirState(handle, strLines);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads the counter output expiration state for the named lines.
        /// </summary>
        public virtual void GetWatchdogCOExpirState(string lines, out WatchdogCOExpirState data)
        {
            byte[] strLines = Utf8.ConvertString(lines);
            data = default(WatchdogCOExpirState);
            var errVal = Native.DAQmxGetWatchdogCOExpirState(handle, strLines, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Sets the counter output expiration state for the named lines.
        /// </summary>
        public virtual void SetWatchdogCOExpirState(string lines, WatchdogCOExpirState data)
        {
            byte[] strLines = Utf8.ConvertString(lines);
            var errVal = Native.DAQmxSetWatchdogCOExpirState(handle, strLines, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Resets the counter output expiration state for the named lines.
        /// </summary>
        public virtual void ResetWatchdogCOExpirState(string lines)
        {
            byte[] strLines = Utf8.ConvertString(lines);
            var errVal = Native.DAQmxResetWatchdogCOExpirState(handle, strLines);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Read-only status flag returned as an int through ref from a zero start.
        /// </summary>
        public virtual void GetWatchdogHasExpired(out int data)
        {
            data = default(int);
            var errVal = Native.DAQmxGetWatchdogHasExpired(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads the write position reference enum through ref.
        /// </summary>
        public virtual void GetWriteRelativeTo(out WriteRelativeTo data)
        {
            data = default(WriteRelativeTo);
            var errVal = Native.DAQmxGetWriteRelativeTo(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Forwards the WriteRelativeTo value unchanged.
        /// </summary>
        public virtual void SetWriteRelativeTo(WriteRelativeTo data)
        {
            var errVal = Native.DAQmxSetWriteRelativeTo(handle, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public virtual void ResetWriteRelativeTo()
        {
            var errVal = Native.DAQmxResetWriteRelativeTo(handle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// The write offset is a signed int read through ref, so the native layer may report a
        /// value below zero.
        /// </summary>
        public virtual void GetWriteOffset(out int data)
        {
            data = default(int);
            var errVal = Native.DAQmxGetWriteOffset(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Forwards the signed offset unchanged.
        /// </summary>
        public virtual void SetWriteOffset(int data)
        {
            var errVal = Native.DAQmxSetWriteOffset(handle, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public virtual void ResetWriteOffset()
        {
            var errVal = Native.DAQmxResetWriteOffset(handle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads the regeneration mode enum through ref.
        /// </summary>
        public virtual void GetWriteRegenMode(out RegenerationMode1 data)
        {
            data = default(RegenerationMode1);
            var errVal = Native.DAQmxGetWriteRegenMode(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Forwards the RegenerationMode1 value unchanged.
        /// </summary>
        public virtual void SetWriteRegenMode(RegenerationMode1 data)
        {
            var errVal = Native.DAQmxSetWriteRegenMode(handle, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public virtual void ResetWriteRegenMode()
        {
            var errVal = Native.DAQmxResetWriteRegenMode(handle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// The current write position is a ulong, read through ref.
        /// </summary>
        public virtual void GetWriteCurrWritePos(out ulong data)
        {
            data = default(ulong);
            var errVal = Native.DAQmxGetWriteCurrWritePos(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// An int flag reports whether any channel is in this condition; the matching list comes
        /// from GetWriteOvercurrentChans.
        /// </summary>
        public virtual void GetWriteOvercurrentChansExist(out int data)
        {
            data = default(int);
            var errVal = Native.DAQmxGetWriteOvercurrentChansExist(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Unlike GetArmStartTerm, the loop starts with a size from the task's channel-list length
        /// instead of 0. The first pass is then a real read, and a size query happens only if that
        /// length is 0 or a retry code forces one.
        /// </summary>
        public virtual void GetWriteOvercurrentChans(out string data)
        {
            int errVal;
            // A null buffer of length 0 makes this native call return the length of the channel
            // list, or a negative error status.
            int actualSize = Native.DAQmxGetTaskChannels(handle, null, 0);
            // Only a negative result is reported here. A zero result leaves actualSize at 0, so
            // the loop falls back to the size-query pass.
            if (actualSize < 0)
            {
                DaqException.ThrowOnError(actualSize, logger);
            }

            Utf8.Builder strData;
            do
            {
                // On the first pass this builder already has the channel-list length, so one
                // native call usually completes the read.
                strData = new Utf8.Builder(actualSize);
                errVal = Native.DAQmxGetWriteOvercurrentChans(handle, strData.Bytes, (uint) actualSize);
                // A retry code drops the channel-list estimate and makes the next pass a plain
                // size query.
                if ((errVal == -200234) || (errVal == 200026))
                {
                    actualSize = 0;
                    continue;
                }

                // This can only happen after the estimate was 0 or after a retry reset. A positive
                // status from the first sized read ends the loop.
                if ((errVal > 0) && (actualSize == 0))
                {
                    actualSize = errVal;
                    continue;
                }

                break;
            } while (true);

            // As in the other string getters, the result is assigned before ThrowOnError.
            data = strData.ToString();
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// An int flag reports whether any channel is over temperature.
        /// </summary>
        public virtual void GetWriteOvertemperatureChansExist(out int data)
        {
            data = default(int);
            var errVal = Native.DAQmxGetWriteOvertemperatureChansExist(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Seeds its buffer from the channel-list length before the sizing loop, the same way as
        /// GetWriteOvercurrentChans.
        /// </summary>
        public virtual void GetWriteOvertemperatureChans(out string data)
        {
            int errVal;
            int actualSize = Native.DAQmxGetTaskChannels(handle, null, 0);
            if (actualSize < 0)
            {
                DaqException.ThrowOnError(actualSize, logger);
            }

            Utf8.Builder strData;
            do
            {
                strData = new Utf8.Builder(actualSize);
                errVal = Native.DAQmxGetWriteOvertemperatureChans(handle, strData.Bytes, (uint) actualSize);
                if ((errVal == -200234) || (errVal == 200026))
                {
                    actualSize = 0;
                    continue;
                }

                if ((errVal > 0) && (actualSize == 0))
                {
                    actualSize = errVal;
                    continue;
                }

                break;
            } while (true);

            data = strData.ToString();
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// An int flag reports whether any channel has external overvoltage.
        /// </summary>
        public virtual void GetWriteExternalOvervoltageChansExist(out int data)
        {
            data = default(int);
            var errVal = Native.DAQmxGetWriteExternalOvervoltageChansExist(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Uses the channel-list length as the starting size, then the shared sizing loop.
        /// </summary>
        public virtual void GetWriteExternalOvervoltageChans(out string data)
        {
            int errVal;
            int actualSize = Native.DAQmxGetTaskChannels(handle, null, 0);
            if (actualSize < 0)
            {
                DaqException.ThrowOnError(actualSize, logger);
            }

            Utf8.Builder strData;
            do
            {
                strData = new Utf8.Builder(actualSize);
                errVal = Native.DAQmxGetWriteExternalOvervoltageChans(handle, strData.Bytes, (uint) actualSize);
                if ((errVal == -200234) || (errVal == 200026))
                {
                    actualSize = 0;
                    continue;
                }

                if ((errVal > 0) && (actualSize == 0))
                {
                    actualSize = errVal;
                    continue;
                }

                break;
            } while (true);

            data = strData.ToString();
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// An int flag reports whether any channel is overloaded.
        /// </summary>
        public virtual void GetWriteOverloadedChansExist(out int data)
        {
            data = default(int);
            var errVal = Native.DAQmxGetWriteOverloadedChansExist(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Uses the channel-list length as its first buffer size. A negative length is reported
        /// before the loop runs.
        /// </summary>
        public virtual void GetWriteOverloadedChans(out string data)
        {
            int errVal;
            int actualSize = Native.DAQmxGetTaskChannels(handle, null, 0);
            if (actualSize < 0)
            {
                DaqException.ThrowOnError(actualSize, logger);
            }

            Utf8.Builder strData;
            do
            {
                strData = new Utf8.Builder(actualSize);
                errVal = Native.DAQmxGetWriteOverloadedChans(handle, strData.Bytes, (uint) actualSize);
                if ((errVal == -200234) || (errVal == 200026))
                {
                    actualSize = 0;
                    continue;
                }

                if ((errVal > 0) && (actualSize == 0))
                {
                    actualSize = errVal;
                    continue;
                }

                break;
            } while (true);

            data = strData.ToString();
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// An int flag reports whether any channel has an open current loop.
        /// </summary>
        public virtual void GetWriteOpenCurrentLoopChansExist(out int data)
        {
            data = default(int);
            var errVal = Native.DAQmxGetWriteOpenCurrentLoopChansExist(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Seeds its buffer from the channel-list length, as the other fault-list getters do.
        /// </summary>
        public virtual void GetWriteOpenCurrentLoopChans(out string data)
        {
            int errVal;
            int actualSize = Native.DAQmxGetTaskChannels(handle, null, 0);
            if (actualSize < 0)
            {
                DaqException.ThrowOnError(actualSize, logger);
            }

            Utf8.Builder strData;
            do
            {
                strData = new Utf8.Builder(actualSize);
                errVal = Native.DAQmxGetWriteOpenCurrentLoopChans(handle, strData.Bytes, (uint) actualSize);
                if ((errVal == -200234) || (errVal == 200026))
                {
                    actualSize = 0;
                    continue;
                }

                if ((errVal > 0) && (actualSize == 0))
                {
                    actualSize = errVal;
                    continue;
                }

                break;
            } while (true);

            data = strData.ToString();
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// An int flag reports whether any channel has a power supply fault.
        /// </summary>
        public virtual void GetWritePowerSupplyFaultChansExist(out int data)
        {
            data = default(int);
            var errVal = Native.DAQmxGetWritePowerSupplyFaultChansExist(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Seeds its buffer from the channel-list length, then the sizing loop.
        /// </summary>
        public virtual void GetWritePowerSupplyFaultChans(out string data)
        {
            int errVal;
            int actualSize = Native.DAQmxGetTaskChannels(handle, null, 0);
            if (actualSize < 0)
            {
                DaqException.ThrowOnError(actualSize, logger);
            }

            Utf8.Builder strData;
            do
            {
                strData = new Utf8.Builder(actualSize);
                errVal = Native.DAQmxGetWritePowerSupplyFaultChans(handle, strData.Bytes, (uint) actualSize);
                if ((errVal == -200234) || (errVal == 200026))
                {
                    actualSize = 0;
                    continue;
                }

                if ((errVal > 0) && (actualSize == 0))
                {
                    actualSize = errVal;
                    continue;
                }

                break;
            } while (true);

            data = strData.ToString();
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// An int flag reports whether any channel is sync-unlocked.
        /// </summary>
        public virtual void GetWriteSyncUnlockedChansExist(out int data)
        {
            data = default(int);
            var errVal = Native.DAQmxGetWriteSyncUnlockedChansExist(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Last of the fault-list getters that start from the task's channel-list length.
        /// </summary>
        public virtual void GetWriteSyncUnlockedChans(out string data)
        {
            int errVal;
            int actualSize = Native.DAQmxGetTaskChannels(handle, null, 0);
            if (actualSize < 0)
            {
                DaqException.ThrowOnError(actualSize, logger);
            }

            Utf8.Builder strData;
            do
            {
                strData = new Utf8.Builder(actualSize);
                errVal = Native.DAQmxGetWriteSyncUnlockedChans(handle, strData.Bytes, (uint) actualSize);
                if ((errVal == -200234) || (errVal == 200026))
                {
                    actualSize = 0;
                    continue;
                }

                if ((errVal > 0) && (actualSize == 0))
                {
                    actualSize = errVal;
                    continue;
                }

                break;
            } while (true);

            data = strData.ToString();
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// The free buffer space is an unsigned int read through ref.
        /// </summary>
        public virtual void GetWriteSpaceAvail(out uint data)
        {
            data = default(uint);
            var errVal = Native.DAQmxGetWriteSpaceAvail(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// The total samples generated per channel come back as a ulong, so large counts are not
        /// narrowed here.
        /// </summary>
        public virtual void GetWriteTotalSampPerChanGenerated(out ulong data)
        {
            data = default(ulong);
            var errVal = Native.DAQmxGetWriteTotalSampPerChanGenerated(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// An int flag reports whether an accessory was inserted or removed.
        /// </summary>
        public virtual void GetWriteAccessoryInsertionOrRemovalDetected(out int data)
        {
            data = default(int);
            var errVal = Native.DAQmxGetWriteAccessoryInsertionOrRemovalDetected(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Starts at size 0 rather than the channel-list length, so its first pass is a size query
        /// as in GetArmStartTerm.
        /// </summary>
        public virtual void GetWriteDevsWithInsertedOrRemovedAccessories(out string data)
        {
            int errVal;
            int actualSize = 0;
            Utf8.Builder strData;
            do
            {
                strData = new Utf8.Builder(actualSize);
                errVal = Native.DAQmxGetWriteDevsWithInsertedOrRemovedAccessories(handle, strData.Bytes, (uint) actualSize);
                if ((errVal == -200234) || (errVal == 200026))
                {
                    actualSize = 0;
                    continue;
                }

                if ((errVal > 0) && (actualSize == 0))
                {
                    actualSize = errVal;
                    continue;
                }

                break;
            } while (true);

            data = strData.ToString();
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads the raw data width as an unsigned int through ref.
        /// </summary>
        public virtual void GetWriteRawDataWidth(out uint data)
        {
            data = default(uint);
            var errVal = Native.DAQmxGetWriteRawDataWidth(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads the number of write channels as an unsigned int through ref.
        /// </summary>
        public virtual void GetWriteNumChans(out uint data)
        {
            data = default(uint);
            var errVal = Native.DAQmxGetWriteNumChans(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads the write wait mode enum through ref.
        /// </summary>
        public virtual void GetWriteWaitMode(out WaitMode2 data)
        {
            data = default(WaitMode2);
            var errVal = Native.DAQmxGetWriteWaitMode(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Forwards the WaitMode2 value unchanged.
        /// </summary>
        public virtual void SetWriteWaitMode(WaitMode2 data)
        {
            var errVal = Native.DAQmxSetWriteWaitMode(handle, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public virtual void ResetWriteWaitMode()
        {
            var errVal = Native.DAQmxResetWriteWaitMode(handle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads the sleep time used by the wait mode as a double.
        /// </summary>
        public virtual void GetWriteSleepTime(out double data)
        {
            data = default(double);
            var errVal = Native.DAQmxGetWriteSleepTime(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Forwards the sleep time unchanged.
        /// </summary>
        public virtual void SetWriteSleepTime(double data)
        {
            var errVal = Native.DAQmxSetWriteSleepTime(handle, data);
            DaqException.ThrowOnError(errVal, logger);
        }

        public virtual void ResetWriteSleepTime()
        {
            var errVal = Native.DAQmxResetWriteSleepTime(handle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads the bytes per channel for digital line writes as an unsigned int.
        /// </summary>
        public virtual void GetWriteDigitalLinesBytesPerChan(out uint data)
        {
            data = default(uint);
            var errVal = Native.DAQmxGetWriteDigitalLinesBytesPerChan(handle, ref data);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// A static method because no task exists yet, so the logger comes in as a parameter rather
        /// than from an instance field. The new task's handle goes back through the out argument.
        /// </summary>
        public static void InternalCreateTaskFromString(string newTaskName, TaskStringFormat fileFormat, string taskString, out TaskHandle taskHandle, ILogger logger)
        {
            byte[] strNewTaskName = Utf8.ConvertString(newTaskName);
            byte[] strTaskString = Utf8.ConvertString(taskString);
            // A fresh TaskHandle is needed because the native call takes it by ref and fills it
            // in. The out parameter must also be assigned before the method can return.
            taskHandle = new TaskHandle();
            var errVal = Native.DAQmxInternalCreateTaskFromString(strNewTaskName, fileFormat, strTaskString, ref taskHandle);
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Saves the task to a string with the same two-pass sizing loop as GetArmStartTerm, using
        /// bufferSize as the size variable and passing the same format and name on every pass.
        /// </summary>
        public virtual void InternalSaveTaskToString(string saveAs, TaskStringFormat fileFormat, out string taskString)
        {
            int errVal;
            int bufferSize;
            Utf8.Builder strData;

            // The save-as name is converted once, before the loop, and the same bytes are reused
            // on every pass.
            byte[] strSaveAs = Utf8.ConvertString(saveAs);
            bufferSize = 0;
            do
            {
                strData = new Utf8.Builder(bufferSize);
                errVal = Native.DAQmxInternalSaveTaskToString(this.handle, strSaveAs, fileFormat, strData.Bytes, (uint) bufferSize);
                // Either retry code makes the next pass a fresh size query with an empty buffer.
                if ((errVal == -200234) || (errVal == 200026))
                {
                    bufferSize = 0;
                    continue;
                }

                if ((errVal > 0) && (bufferSize == 0))
                {
                    bufferSize = errVal;
                    continue;
                }

                break;
            } while (true);

            // The saved text is assigned before the status check, so the out value is set even
            // when ThrowOnError throws.
            taskString = strData.ToString();
            DaqException.ThrowOnError(errVal, logger);
        }

        /// <summary>
        /// Reads analog samples into the caller's readArray and writes each waveform's start time
        /// and interval into the timing array. The native layer gets plain long arrays, and the
        /// values are copied into the Waveform elements afterward.
        /// </summary>
        public virtual void InternalReadAnalogWaveform(int numSampsPerChan, double timeout, FillMode fillMode, Waveform[] timing, double[] readArray, out int sampsPerChanRead)
        {
            int index;
            // A null timing array counts as length 0, so no timing arrays are made and the native
            // call gets null with count 0.
            int timingLen = (timing != null) ? timing.Length : 0;
            // The start times and intervals go in two separate long arrays with one slot per
            // waveform, because the native call fills flat arrays rather than Waveform objects.
            long[] readTimeStamps = (timing != null) ? new long[timingLen] : null;
            long[] deltaTimes = (timing != null) ? new long[timingLen] : null;
            // A null readArray also counts as length 0, and that length is passed as the sample
            // buffer size.
            int augmentedReadArrayLen = (readArray != null) ? readArray.Length : 0;

            // Zeroed first because it is passed by ref and the method's out contract needs it
            // assigned on every path.
            sampsPerChanRead = 0;
            // The native function's reserved argument is always given a zero pointer.
            System.IntPtr reserved = System.IntPtr.Zero;

            var errVal = Native.DAQmxInternalReadAnalogWaveform(this.handle, numSampsPerChan, timeout, fillMode, readTimeStamps, deltaTimes, (uint) timingLen, readArray, (uint) augmentedReadArrayLen, ref sampsPerChanRead, reserved);
            index = 0;
            // The guard keeps the do-while from indexing an empty timing array, since the body
            // would otherwise run once with index 0.
            if (0 < timingLen)
            {
                do
                {
                    // The copy-back runs before the status check, so the timing entries are
                    // updated even when the read then throws.
                    timing[index].t0 = readTimeStamps[index];
                    timing[index].dt = deltaTimes[index];

                    index += 1;
                } while (index < timingLen);
            }

            // The status is checked only after both out results and the timing copies are written.
            DaqException.ThrowOnError(errVal, logger);
        }
    }
}
