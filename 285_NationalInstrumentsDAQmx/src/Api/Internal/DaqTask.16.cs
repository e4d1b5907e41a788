/*
 * Reads, writes and resets task properties through thin wrappers around native functions that act
 * on the task's handle. These cover pause-trigger filtering, arm-start triggers, trigger sync,
 * watchdog expiration and write status. Each method passes handle to a Native method and gives the
 * returned status, with logger, to DaqException.ThrowOnError, so every method relies on those two
 * fields held elsewhere in the partial class. Scalar getters pre-fill a ref value; string getters
 * run a size-query loop through Utf8.Builder; string setters and per-line accessors encode text
 * with Utf8.ConvertString; time properties convert between CVITime and DateTime through
 * DaqTypeConversion. No method keeps state of its own between calls, and no method validates a
 * value before the native call.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal sealed partial class DaqTask : IDisposable, IDaqTask
    {
        #region Public API
        /// <summary>
        /// The flag comes back as an Int32, not a bool, so callers compare against zero themselves.
        /// </summary>
        public void GetDigLvlPauseTrigDigFltrEnable(out System.Int32 data)
        {
            // A ref argument must be definitely assigned before the call, so data starts at 0 and
            // the native call then fills it; the same pre-fill appears in every scalar and enum
            // getter below.
            data = default(System.Int32);
            DaqException.ThrowOnError(Native.DAQmxGetDigLvlPauseTrigDigFltrEnable(handle, ref data), logger);
        }
        /// <summary>
        /// The value goes to the native setter unchanged; no range or sign check happens here, and
        /// only the returned status decides whether ThrowOnError is reached with an error.
        /// </summary>
        public void SetDigLvlPauseTrigDigFltrEnable(System.Int32 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigLvlPauseTrigDigFltrEnable(handle, data), logger);
        }
        /// <summary>
        /// Reset needs nothing but the handle, so it can be called whether or not the property was
        /// set earlier in this task.
        /// </summary>
        public void ResetDigLvlPauseTrigDigFltrEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigLvlPauseTrigDigFltrEnable(handle), logger);
        }
        /// <summary>
        /// Same pre-fill pattern as the Int32 getter, with a Double starting at 0.0.
        /// </summary>
        public void GetDigLvlPauseTrigDigFltrMinPulseWidth(out System.Double data)
        {
            data = default(System.Double);
            DaqException.ThrowOnError(Native.DAQmxGetDigLvlPauseTrigDigFltrMinPulseWidth(handle, ref data), logger);
        }
        public void SetDigLvlPauseTrigDigFltrMinPulseWidth(System.Double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigLvlPauseTrigDigFltrMinPulseWidth(handle, data), logger);
        }
        public void ResetDigLvlPauseTrigDigFltrMinPulseWidth()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigLvlPauseTrigDigFltrMinPulseWidth(handle), logger);
        }
        /// <summary>
        /// Reads a string of unknown length by asking the native call repeatedly until one pass
        /// settles; every string getter in this file repeats this loop with only the native
        /// function changed.
        /// </summary>
        public void GetDigLvlPauseTrigDigFltrTimebaseSrc(out System.String data)
        {
            // size starts at zero, so the first native call gets a zero capacity and its positive
            // result is taken as the size to allocate.
            int size = 0;
            Utf8.Builder buffer;
            int returnValue;

            while(true)
            {
                // A fresh builder is made on each pass, sized by the current size, so a buffer
                // from an earlier pass is never reused after size changes.
                buffer = new Utf8.Builder(size);
                returnValue = Native.DAQmxGetDigLvlPauseTrigDigFltrTimebaseSrc(handle, buffer.Bytes, (uint) size);
                // Either of these two status codes resets size to zero and restarts from the query
                // pass, so the next attempt sizes the buffer afresh instead of keeping the old
                // size.
                if(returnValue == -200234 || returnValue == 200026)
                {
                    size = 0;
                    continue;
                }
                // A positive result counts as a size only on a query pass. Example: pass one with
                // size 0 returns 12, so size becomes 12; pass two builds a 12-sized builder, and
                // whatever that call returns, even another positive number, ends the loop.
                if(returnValue > 0 && size == 0)
                {
                    size = returnValue;
                    continue;
                }
                // The loop ends on anything not matched above: zero, a negative status other than
                // the first code, or a positive status on a sized pass.
                break;
            }
            // The text comes from the builder used by the last call and is taken before the status
            // check, so data holds that builder's contents on every path that reaches
            // ThrowOnError.
            data = buffer.ToString();
            // The status given here is the final pass's result, not the query pass's, so a size
            // returned earlier never reaches ThrowOnError.
            DaqException.ThrowOnError(returnValue, logger);
        }
        /// <summary>
        /// The managed string is encoded to a byte array by Utf8.ConvertString, because the native
        /// setter takes bytes; the same encoding is used by every string setter and per-line
        /// accessor here.
        /// </summary>
        public void SetDigLvlPauseTrigDigFltrTimebaseSrc(System.String data)
        {
            byte[] possibilities = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetDigLvlPauseTrigDigFltrTimebaseSrc(handle, possibilities), logger);
        }
        public void ResetDigLvlPauseTrigDigFltrTimebaseSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigLvlPauseTrigDigFltrTimebaseSrc(handle), logger);
        }
        /// <summary>
        /// Pre-filled Double read; starts at 0.0 for the by-ref call.
        /// </summary>
        public void GetDigLvlPauseTrigDigFltrTimebaseRate(out System.Double data)
        {
            data = default(System.Double);
            DaqException.ThrowOnError(Native.DAQmxGetDigLvlPauseTrigDigFltrTimebaseRate(handle, ref data), logger);
        }
        public void SetDigLvlPauseTrigDigFltrTimebaseRate(System.Double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigLvlPauseTrigDigFltrTimebaseRate(handle, data), logger);
        }
        public void ResetDigLvlPauseTrigDigFltrTimebaseRate()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigLvlPauseTrigDigFltrTimebaseRate(handle), logger);
        }
        /// <summary>
        /// Int32 flag read, same shape as the filter-enable getter.
        /// </summary>
        public void GetDigLvlPauseTrigDigSyncEnable(out System.Int32 data)
        {
            data = default(System.Int32);
            DaqException.ThrowOnError(Native.DAQmxGetDigLvlPauseTrigDigSyncEnable(handle, ref data), logger);
        }
        public void SetDigLvlPauseTrigDigSyncEnable(System.Int32 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigLvlPauseTrigDigSyncEnable(handle, data), logger);
        }
        public void ResetDigLvlPauseTrigDigSyncEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigLvlPauseTrigDigSyncEnable(handle), logger);
        }
        /// <summary>
        /// The pattern pause trigger's source is read with the same sizing loop as
        /// GetDigLvlPauseTrigDigFltrTimebaseSrc: query with zero size, allocate the returned size,
        /// read once more.
        /// </summary>
        public void GetDigPatternPauseTrigSrc(out System.String data)
        {
            int size = 0;
            Utf8.Builder buffer;
            int returnValue;

            while(true)
            {
                buffer = new Utf8.Builder(size);
                returnValue = Native.DAQmxGetDigPatternPauseTrigSrc(handle, buffer.Bytes, (uint) size);
                // Same pair of codes as in the first string getter; each sends the loop back to a
                // zero-size query.
                if(returnValue == -200234 || returnValue == 200026)
                {
                    size = 0;
                    continue;
                }
                if(returnValue > 0 && size == 0)
                {
                    size = returnValue;
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            DaqException.ThrowOnError(returnValue, logger);
        }
        /// <summary>
        /// Encodes the source text before the native call; the bytes array lives only for this
        /// call.
        /// </summary>
        public void SetDigPatternPauseTrigSrc(System.String data)
        {
            byte[] possibilities = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetDigPatternPauseTrigSrc(handle, possibilities), logger);
        }
        public void ResetDigPatternPauseTrigSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigPatternPauseTrigSrc(handle), logger);
        }
        /// <summary>
        /// The pattern itself is returned as text, so it goes through the sizing loop rather than a
        /// fixed buffer.
        /// </summary>
        public void GetDigPatternPauseTrigPattern(out System.String data)
        {
            int size = 0;
            Utf8.Builder buffer;
            int returnValue;

            while(true)
            {
                buffer = new Utf8.Builder(size);
                returnValue = Native.DAQmxGetDigPatternPauseTrigPattern(handle, buffer.Bytes, (uint) size);
                // Either listed code resets the loop to a query pass, exactly as for the source
                // getter above.
                if(returnValue == -200234 || returnValue == 200026)
                {
                    size = 0;
                    continue;
                }
                if(returnValue > 0 && size == 0)
                {
                    size = returnValue;
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            DaqException.ThrowOnError(returnValue, logger);
        }
        /// <summary>
        /// The pattern is passed as encoded bytes; no check on its length or characters happens
        /// before the native call.
        /// </summary>
        public void SetDigPatternPauseTrigPattern(System.String data)
        {
            byte[] possibilities = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetDigPatternPauseTrigPattern(handle, possibilities), logger);
        }
        public void ResetDigPatternPauseTrigPattern()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigPatternPauseTrigPattern(handle), logger);
        }
        /// <summary>
        /// default(DigitalPatternCondition1) is the enum's zero value, used only so the by-ref
        /// argument is assigned.
        /// </summary>
        public void GetDigPatternPauseTrigWhen(out DigitalPatternCondition1 data)
        {
            data = default(DigitalPatternCondition1);
            DaqException.ThrowOnError(Native.DAQmxGetDigPatternPauseTrigWhen(handle, ref data), logger);
        }
        public void SetDigPatternPauseTrigWhen(DigitalPatternCondition1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigPatternPauseTrigWhen(handle, data), logger);
        }
        public void ResetDigPatternPauseTrigWhen()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigPatternPauseTrigWhen(handle), logger);
        }
        /// <summary>
        /// Trigger type read as the TriggerType4 enum, which the watchdog trigger type below also
        /// uses.
        /// </summary>
        public void GetArmStartTrigType(out TriggerType4 data)
        {
            data = default(TriggerType4);
            DaqException.ThrowOnError(Native.DAQmxGetArmStartTrigType(handle, ref data), logger);
        }
        public void SetArmStartTrigType(TriggerType4 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetArmStartTrigType(handle, data), logger);
        }
        public void ResetArmStartTrigType()
        {
            DaqException.ThrowOnError(Native.DAQmxResetArmStartTrigType(handle), logger);
        }
        /// <summary>
        /// The arm-start terminal is read through the same sizing loop; only the native function
        /// differs.
        /// </summary>
        public void GetArmStartTerm(out System.String data)
        {
            int size = 0;
            Utf8.Builder buffer;
            int returnValue;

            while(true)
            {
                buffer = new Utf8.Builder(size);
                returnValue = Native.DAQmxGetArmStartTerm(handle, buffer.Bytes, (uint) size);
                // Either code restarts with size zero, as in the first string getter.
                if(returnValue == -200234 || returnValue == 200026)
                {
                    size = 0;
                    continue;
                }
                if(returnValue > 0 && size == 0)
                {
                    size = returnValue;
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            DaqException.ThrowOnError(returnValue, logger);
        }
        /// <summary>
        /// Source of the digital-edge arm-start trigger, read as text with the sizing loop.
        /// </summary>
        public void GetDigEdgeArmStartTrigSrc(out System.String data)
        {
            int size = 0;
            Utf8.Builder buffer;
            int returnValue;

            while(true)
            {
                buffer = new Utf8.Builder(size);
                returnValue = Native.DAQmxGetDigEdgeArmStartTrigSrc(handle, buffer.Bytes, (uint) size);
                // Same retry rule: either code sends the loop back to a zero-size query.
                if(returnValue == -200234 || returnValue == 200026)
                {
                    size = 0;
                    continue;
                }
                if(returnValue > 0 && size == 0)
                {
                    size = returnValue;
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            DaqException.ThrowOnError(returnValue, logger);
        }
        /// <summary>
        /// Encodes the source name with Utf8.ConvertString before passing it with the handle.
        /// </summary>
        public void SetDigEdgeArmStartTrigSrc(System.String data)
        {
            byte[] possibilities = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeArmStartTrigSrc(handle, possibilities), logger);
        }
        public void ResetDigEdgeArmStartTrigSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeArmStartTrigSrc(handle), logger);
        }
        /// <summary>
        /// Edge read as the Edge1 enum, starting from its zero value for the by-ref call.
        /// </summary>
        public void GetDigEdgeArmStartTrigEdge(out Edge1 data)
        {
            data = default(Edge1);
            DaqException.ThrowOnError(Native.DAQmxGetDigEdgeArmStartTrigEdge(handle, ref data), logger);
        }
        /// <summary>
        /// The enum value is passed as is; only the native status decides whether ThrowOnError is
        /// reached with an error.
        /// </summary>
        public void SetDigEdgeArmStartTrigEdge(Edge1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeArmStartTrigEdge(handle, data), logger);
        }
        public void ResetDigEdgeArmStartTrigEdge()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeArmStartTrigEdge(handle), logger);
        }
        /// <summary>
        /// Filter-enable flag for the edge arm-start trigger, read as an Int32.
        /// </summary>
        public void GetDigEdgeArmStartTrigDigFltrEnable(out System.Int32 data)
        {
            data = default(System.Int32);
            DaqException.ThrowOnError(Native.DAQmxGetDigEdgeArmStartTrigDigFltrEnable(handle, ref data), logger);
        }
        public void SetDigEdgeArmStartTrigDigFltrEnable(System.Int32 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeArmStartTrigDigFltrEnable(handle, data), logger);
        }
        public void ResetDigEdgeArmStartTrigDigFltrEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeArmStartTrigDigFltrEnable(handle), logger);
        }
        /// <summary>
        /// Minimum pulse width read as a Double, pre-filled with 0.0.
        /// </summary>
        public void GetDigEdgeArmStartTrigDigFltrMinPulseWidth(out System.Double data)
        {
            data = default(System.Double);
            DaqException.ThrowOnError(Native.DAQmxGetDigEdgeArmStartTrigDigFltrMinPulseWidth(handle, ref data), logger);
        }
        public void SetDigEdgeArmStartTrigDigFltrMinPulseWidth(System.Double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeArmStartTrigDigFltrMinPulseWidth(handle, data), logger);
        }
        public void ResetDigEdgeArmStartTrigDigFltrMinPulseWidth()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeArmStartTrigDigFltrMinPulseWidth(handle), logger);
        }
        /// <summary>
        /// Filter timebase source read through the sizing loop, like its pause-trigger counterpart.
        /// </summary>
        public void GetDigEdgeArmStartTrigDigFltrTimebaseSrc(out System.String data)
        {
            int size = 0;
            Utf8.Builder buffer;
            int returnValue;

            while(true)
            {
                buffer = new Utf8.Builder(size);
                returnValue = Native.DAQmxGetDigEdgeArmStartTrigDigFltrTimebaseSrc(handle, buffer.Bytes, (uint) size);
                // Either code resets size to zero and retries from the query pass.
                if(returnValue == -200234 || returnValue == 200026)
                {
                    size = 0;
                    continue;
                }
                if(returnValue > 0 && size == 0)
                {
                    size = returnValue;
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            DaqException.ThrowOnError(returnValue, logger);
        }
        /// <summary>
        /// Text is encoded to bytes before the native setter sees it.
        /// </summary>
        public void SetDigEdgeArmStartTrigDigFltrTimebaseSrc(System.String data)
        {
            byte[] possibilities = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeArmStartTrigDigFltrTimebaseSrc(handle, possibilities), logger);
        }
        public void ResetDigEdgeArmStartTrigDigFltrTimebaseSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeArmStartTrigDigFltrTimebaseSrc(handle), logger);
        }
        /// <summary>
        /// Timebase rate read as a Double, pre-filled for the ref argument.
        /// </summary>
        public void GetDigEdgeArmStartTrigDigFltrTimebaseRate(out System.Double data)
        {
            data = default(System.Double);
            DaqException.ThrowOnError(Native.DAQmxGetDigEdgeArmStartTrigDigFltrTimebaseRate(handle, ref data), logger);
        }
        public void SetDigEdgeArmStartTrigDigFltrTimebaseRate(System.Double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeArmStartTrigDigFltrTimebaseRate(handle, data), logger);
        }
        public void ResetDigEdgeArmStartTrigDigFltrTimebaseRate()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeArmStartTrigDigFltrTimebaseRate(handle), logger);
        }
        /// <summary>
        /// Sync-enable flag read as an Int32.
        /// </summary>
        public void GetDigEdgeArmStartTrigDigSyncEnable(out System.Int32 data)
        {
            data = default(System.Int32);
            DaqException.ThrowOnError(Native.DAQmxGetDigEdgeArmStartTrigDigSyncEnable(handle, ref data), logger);
        }
        public void SetDigEdgeArmStartTrigDigSyncEnable(System.Int32 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeArmStartTrigDigSyncEnable(handle, data), logger);
        }
        public void ResetDigEdgeArmStartTrigDigSyncEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeArmStartTrigDigSyncEnable(handle), logger);
        }
        /// <summary>
        /// The native call fills a CVITime through an out argument, so no pre-fill is needed;
        /// DaqTypeConversion then turns it into a DateTime.
        /// </summary>
        public void GetArmStartTrigTrigWhen(out System.DateTime data)
        {
            CVITime trigWhen;
            int returnValue = Native.DAQmxGetArmStartTrigTrigWhen(handle, out trigWhen);
            // Conversion runs before the status check, so it always works on whatever the native
            // call left in trigWhen, and data is assigned before ThrowOnError runs.
            data = DaqTypeConversion.CVITimeToDateTime(trigWhen);
            DaqException.ThrowOnError(returnValue, logger);
        }
        public void SetArmStartTrigTrigWhen(System.DateTime data)
        {
            // The DateTime is converted to CVITime first, so the native setter only ever receives
            // the CVITime form.
            CVITime convertedData = DaqTypeConversion.DateTimeToCVITime(data);
            DaqException.ThrowOnError(Native.DAQmxSetArmStartTrigTrigWhen(handle, convertedData), logger);
        }
        public void ResetArmStartTrigTrigWhen()
        {
            DaqException.ThrowOnError(Native.DAQmxResetArmStartTrigTrigWhen(handle), logger);
        }
        /// <summary>
        /// Timescale read as the Timescale2 enum, the same type used by the timestamp timescale
        /// below.
        /// </summary>
        public void GetArmStartTrigTimescale(out Timescale2 data)
        {
            data = default(Timescale2);
            DaqException.ThrowOnError(Native.DAQmxGetArmStartTrigTimescale(handle, ref data), logger);
        }
        public void SetArmStartTrigTimescale(Timescale2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetArmStartTrigTimescale(handle, data), logger);
        }
        public void ResetArmStartTrigTimescale()
        {
            DaqException.ThrowOnError(Native.DAQmxResetArmStartTrigTimescale(handle), logger);
        }
        /// <summary>
        /// Timestamp-enable flag read as an Int32, pre-filled with 0.
        /// </summary>
        public void GetArmStartTrigTimestampEnable(out System.Int32 data)
        {
            data = default(System.Int32);
            DaqException.ThrowOnError(Native.DAQmxGetArmStartTrigTimestampEnable(handle, ref data), logger);
        }
        public void SetArmStartTrigTimestampEnable(System.Int32 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetArmStartTrigTimestampEnable(handle, data), logger);
        }
        public void ResetArmStartTrigTimestampEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetArmStartTrigTimestampEnable(handle), logger);
        }
        /// <summary>
        /// Timestamp timescale shares the Timescale2 enum with the trigger timescale above.
        /// </summary>
        public void GetArmStartTrigTimestampTimescale(out Timescale2 data)
        {
            data = default(Timescale2);
            DaqException.ThrowOnError(Native.DAQmxGetArmStartTrigTimestampTimescale(handle, ref data), logger);
        }
        public void SetArmStartTrigTimestampTimescale(Timescale2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetArmStartTrigTimestampTimescale(handle, data), logger);
        }
        public void ResetArmStartTrigTimestampTimescale()
        {
            DaqException.ThrowOnError(Native.DAQmxResetArmStartTrigTimestampTimescale(handle), logger);
        }
        /// <summary>
        /// Same out-then-convert order as GetArmStartTrigTrigWhen: the CVITime is converted to
        /// DateTime, and only then is the status checked.
        /// </summary>
        public void GetArmStartTrigTimestampVal(out System.DateTime data)
        {
            CVITime trigTimestampVal;
            int returnValue = Native.DAQmxGetArmStartTrigTimestampVal(handle, out trigTimestampVal);
            data = DaqTypeConversion.CVITimeToDateTime(trigTimestampVal);
            DaqException.ThrowOnError(returnValue, logger);
        }
        /// <summary>
        /// Sync type read as the SyncType enum from its zero value.
        /// </summary>
        public void GetTriggerSyncType(out SyncType data)
        {
            data = default(SyncType);
            DaqException.ThrowOnError(Native.DAQmxGetTriggerSyncType(handle, ref data), logger);
        }
        public void SetTriggerSyncType(SyncType data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetTriggerSyncType(handle, data), logger);
        }
        public void ResetTriggerSyncType()
        {
            DaqException.ThrowOnError(Native.DAQmxResetTriggerSyncType(handle), logger);
        }
        /// <summary>
        /// Watchdog timeout read as a Double, pre-filled with 0.0.
        /// </summary>
        public void GetWatchdogTimeout(out System.Double data)
        {
            data = default(System.Double);
            DaqException.ThrowOnError(Native.DAQmxGetWatchdogTimeout(handle, ref data), logger);
        }
        /// <summary>
        /// The timeout is passed unchanged; no sign or range check happens in managed code.
        /// </summary>
        public void SetWatchdogTimeout(System.Double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetWatchdogTimeout(handle, data), logger);
        }
        public void ResetWatchdogTimeout()
        {
            DaqException.ThrowOnError(Native.DAQmxResetWatchdogTimeout(handle), logger);
        }
        /// <summary>
        /// Expiration trigger type uses the same TriggerType4 enum as the arm-start trigger type.
        /// </summary>
        public void GetWatchdogExpirTrigType(out TriggerType4 data)
        {
            data = default(TriggerType4);
            DaqException.ThrowOnError(Native.DAQmxGetWatchdogExpirTrigType(handle, ref data), logger);
        }
        public void SetWatchdogExpirTrigType(TriggerType4 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetWatchdogExpirTrigType(handle, data), logger);
        }
        public void ResetWatchdogExpirTrigType()
        {
            DaqException.ThrowOnError(Native.DAQmxResetWatchdogExpirTrigType(handle), logger);
        }
        /// <summary>
        /// Flag read as an Int32; callers compare it with zero.
        /// </summary>
        public void GetWatchdogExpirTrigTrigOnNetworkConnLoss(out System.Int32 data)
        {
            data = default(System.Int32);
            DaqException.ThrowOnError(Native.DAQmxGetWatchdogExpirTrigTrigOnNetworkConnLoss(handle, ref data), logger);
        }
        public void SetWatchdogExpirTrigTrigOnNetworkConnLoss(System.Int32 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetWatchdogExpirTrigTrigOnNetworkConnLoss(handle, data), logger);
        }
        public void ResetWatchdogExpirTrigTrigOnNetworkConnLoss()
        {
            DaqException.ThrowOnError(Native.DAQmxResetWatchdogExpirTrigTrigOnNetworkConnLoss(handle), logger);
        }
        /// <summary>
        /// Expiration trigger source read with the zero-size query, sized read and reset on the two
        /// listed codes.
        /// </summary>
        public void GetDigEdgeWatchdogExpirTrigSrc(out System.String data)
        {
            int size = 0;
            Utf8.Builder buffer;
            int returnValue;

            while(true)
            {
                buffer = new Utf8.Builder(size);
                returnValue = Native.DAQmxGetDigEdgeWatchdogExpirTrigSrc(handle, buffer.Bytes, (uint) size);
                // Either code sends the loop back to size zero, as in every string getter here.
                if(returnValue == -200234 || returnValue == 200026)
                {
                    size = 0;
                    continue;
                }
                if(returnValue > 0 && size == 0)
                {
                    size = returnValue;
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            DaqException.ThrowOnError(returnValue, logger);
        }
        /// <summary>
        /// Encodes the source name to bytes for the native setter.
        /// </summary>
        public void SetDigEdgeWatchdogExpirTrigSrc(System.String data)
        {
            byte[] possibilities = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeWatchdogExpirTrigSrc(handle, possibilities), logger);
        }
        public void ResetDigEdgeWatchdogExpirTrigSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeWatchdogExpirTrigSrc(handle), logger);
        }
        /// <summary>
        /// Edge read as the Edge1 enum, like the arm-start edge.
        /// </summary>
        public void GetDigEdgeWatchdogExpirTrigEdge(out Edge1 data)
        {
            data = default(Edge1);
            DaqException.ThrowOnError(Native.DAQmxGetDigEdgeWatchdogExpirTrigEdge(handle, ref data), logger);
        }
        public void SetDigEdgeWatchdogExpirTrigEdge(Edge1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeWatchdogExpirTrigEdge(handle, data), logger);
        }
        public void ResetDigEdgeWatchdogExpirTrigEdge()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeWatchdogExpirTrigEdge(handle), logger);
        }
        /// <summary>
        /// The value is qualified by the lines string: it is encoded once and passed between the
        /// handle and the by-ref result, and data is pre-filled because it goes by ref.
        /// </summary>
        public void GetWatchdogDOExpirState(System.String lines, out DigitalLineState data)
        {
            byte[] possibilities = Utf8.ConvertString(lines);
            data = default(DigitalLineState);
            DaqException.ThrowOnError(Native.DAQmxGetWatchdogDOExpirState(handle, possibilities, ref data), logger);
        }
        /// <summary>
        /// Both the lines text and the new state are passed on; the lines are encoded first, as for
        /// the getter.
        /// </summary>
        public void SetWatchdogDOExpirState(System.String lines, DigitalLineState data)
        {
            byte[] possibilities = Utf8.ConvertString(lines);
            DaqException.ThrowOnError(Native.DAQmxSetWatchdogDOExpirState(handle, possibilities, data), logger);
        }
        /// <summary>
        /// Reset still needs the lines string, so it clears the property only for the lines named.
        /// </summary>
        public void ResetWatchdogDOExpirState(System.String lines)
        {
            byte[] possibilities = Utf8.ConvertString(lines);
            DaqException.ThrowOnError(Native.DAQmxResetWatchdogDOExpirState(handle, possibilities), logger);
        }
        /// <summary>
        /// Per-line read whose result type is WatchdogAOExpirState; lines are encoded first and
        /// data starts at the enum's zero value.
        /// </summary>
        public void GetWatchdogAOOutputType(System.String lines, out WatchdogAOExpirState data)
        {
            byte[] possibilities = Utf8.ConvertString(lines);
            data = default(WatchdogAOExpirState);
            DaqException.ThrowOnError(Native.DAQmxGetWatchdogAOOutputType(handle, possibilities, ref data), logger);
        }
        /// <summary>
        /// Per-line setter with a WatchdogAOExpirState value, passed after the encoded lines.
        /// </summary>
        public void SetWatchdogAOOutputType(System.String lines, WatchdogAOExpirState data)
        {
            byte[] possibilities = Utf8.ConvertString(lines);
            DaqException.ThrowOnError(Native.DAQmxSetWatchdogAOOutputType(handle, possibilities, data), logger);
        }
        public void ResetWatchdogAOOutputType(System.String lines)
        {
            byte[] possibilities = Utf8.ConvertString(lines);
            DaqException.ThrowOnError(Native.DAQmxResetWatchdogAOOutputType(handle, possibilities), logger);
        }
        /// <summary>
        /// Per-line Double read; the encoded lines pick which value comes back, and data starts at
        /// 0.0.
        /// </summary>
        public void GetWatchdogAOExpirState(System.String lines, out System.Double data)
        {
            byte[] possibilities = Utf8.ConvertString(lines);
            data = default(System.Double);
            DaqException.ThrowOnError(Native.DAQmxGetWatchdogAOExpirState(handle, possibilities, ref data), logger);
        }
        /// <summary>
        /// Per-line Double write; no range check before the native call.
        /// </summary>
        public void SetWatchdogAOExpirState(System.String lines, System.Double data)
        {
            byte[] possibilities = Utf8.ConvertString(lines);
            DaqException.ThrowOnError(Native.DAQmxSetWatchdogAOExpirState(handle, possibilities, data), logger);
        }
        public void ResetWatchdogAOExpirState(System.String lines)
        {
            byte[] possibilities = Utf8.ConvertString(lines);
            DaqException.ThrowOnError(Native.DAQmxResetWatchdogAOExpirState(handle, possibilities), logger);
        }
        /// <summary>
        /// Per-line read as WatchdogCOExpirState, following the same encode, pre-fill, call order
        /// as the other per-line getters.
        /// </summary>
        public void GetWatchdogCOExpirState(System.String lines, out WatchdogCOExpirState data)
        {
            byte[] possibilities = Utf8.ConvertString(lines);
            data = default(WatchdogCOExpirState);
            DaqException.ThrowOnError(Native.DAQmxGetWatchdogCOExpirState(handle, possibilities, ref data), logger);
        }
        /// <summary>
        /// The encoded lines and the enum value are passed together in one native call.
        /// </summary>
        public void SetWatchdogCOExpirState(System.String lines, WatchdogCOExpirState data)
        {
            byte[] possibilities = Utf8.ConvertString(lines);
            DaqException.ThrowOnError(Native.DAQmxSetWatchdogCOExpirState(handle, possibilities, data), logger);
        }
        /// <summary>
        /// Clears the per-line value for the encoded lines only.
        /// </summary>
        public void ResetWatchdogCOExpirState(System.String lines)
        {
            byte[] possibilities = Utf8.ConvertString(lines);
            DaqException.ThrowOnError(Native.DAQmxResetWatchdogCOExpirState(handle, possibilities), logger);
        }
        /// <summary>
        /// Expiration flag read as an Int32.
        /// </summary>
        public void GetWatchdogHasExpired(out System.Int32 data)
        {
            data = default(System.Int32);
            DaqException.ThrowOnError(Native.DAQmxGetWatchdogHasExpired(handle, ref data), logger);
        }
        /// <summary>
        /// Read as the WriteRelativeTo enum from its zero value.
        /// </summary>
        public void GetWriteRelativeTo(out WriteRelativeTo data)
        {
            data = default(WriteRelativeTo);
            DaqException.ThrowOnError(Native.DAQmxGetWriteRelativeTo(handle, ref data), logger);
        }
        public void SetWriteRelativeTo(WriteRelativeTo data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetWriteRelativeTo(handle, data), logger);
        }
        public void ResetWriteRelativeTo()
        {
            DaqException.ThrowOnError(Native.DAQmxResetWriteRelativeTo(handle), logger);
        }
        /// <summary>
        /// Offset read as a signed Int32, so negative values can be stored and returned.
        /// </summary>
        public void GetWriteOffset(out System.Int32 data)
        {
            data = default(System.Int32);
            DaqException.ThrowOnError(Native.DAQmxGetWriteOffset(handle, ref data), logger);
        }
        /// <summary>
        /// The signed offset is passed as is; no sign check here.
        /// </summary>
        public void SetWriteOffset(System.Int32 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetWriteOffset(handle, data), logger);
        }
        public void ResetWriteOffset()
        {
            DaqException.ThrowOnError(Native.DAQmxResetWriteOffset(handle), logger);
        }
        /// <summary>
        /// Regeneration mode read as the RegenerationMode1 enum.
        /// </summary>
        public void GetWriteRegenMode(out RegenerationMode1 data)
        {
            data = default(RegenerationMode1);
            DaqException.ThrowOnError(Native.DAQmxGetWriteRegenMode(handle, ref data), logger);
        }
        public void SetWriteRegenMode(RegenerationMode1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetWriteRegenMode(handle, data), logger);
        }
        public void ResetWriteRegenMode()
        {
            DaqException.ThrowOnError(Native.DAQmxResetWriteRegenMode(handle), logger);
        }
        /// <summary>
        /// Position read as UInt64, pre-filled with 0.
        /// </summary>
        public void GetWriteCurrWritePos(out System.UInt64 data)
        {
            data = default(System.UInt64);
            DaqException.ThrowOnError(Native.DAQmxGetWriteCurrWritePos(handle, ref data), logger);
        }
        /// <summary>
        /// Returns an Int32 flag, while GetWriteOvercurrentChans below returns text through the
        /// sizing loop; the two are separate native calls.
        /// </summary>
        public void GetWriteOvercurrentChansExist(out System.Int32 data)
        {
            data = default(System.Int32);
            DaqException.ThrowOnError(Native.DAQmxGetWriteOvercurrentChansExist(handle, ref data), logger);
        }
        /// <summary>
        /// Channel list read with the same zero-size query and sized read as the other string
        /// getters.
        /// </summary>
        public void GetWriteOvercurrentChans(out System.String data)
        {
            int size = 0;
            Utf8.Builder buffer;
            int returnValue;

            while(true)
            {
                buffer = new Utf8.Builder(size);
                returnValue = Native.DAQmxGetWriteOvercurrentChans(handle, buffer.Bytes, (uint) size);
                // Either listed code restarts the query with size zero.
                if(returnValue == -200234 || returnValue == 200026)
                {
                    size = 0;
                    continue;
                }
                if(returnValue > 0 && size == 0)
                {
                    size = returnValue;
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            DaqException.ThrowOnError(returnValue, logger);
        }
        /// <summary>
        /// Int32 flag read, paired with the text getter that follows.
        /// </summary>
        public void GetWriteOvertemperatureChansExist(out System.Int32 data)
        {
            data = default(System.Int32);
            DaqException.ThrowOnError(Native.DAQmxGetWriteOvertemperatureChansExist(handle, ref data), logger);
        }
        /// <summary>
        /// Channel list text read through the sizing loop.
        /// </summary>
        public void GetWriteOvertemperatureChans(out System.String data)
        {
            int size = 0;
            Utf8.Builder buffer;
            int returnValue;

            while(true)
            {
                buffer = new Utf8.Builder(size);
                returnValue = Native.DAQmxGetWriteOvertemperatureChans(handle, buffer.Bytes, (uint) size);
                // Either code resets size and retries.
                if(returnValue == -200234 || returnValue == 200026)
                {
                    size = 0;
                    continue;
                }
                if(returnValue > 0 && size == 0)
                {
                    size = returnValue;
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            DaqException.ThrowOnError(returnValue, logger);
        }
        /// <summary>
        /// Int32 flag read, pre-filled with 0.
        /// </summary>
        public void GetWriteExternalOvervoltageChansExist(out System.Int32 data)
        {
            data = default(System.Int32);
            DaqException.ThrowOnError(Native.DAQmxGetWriteExternalOvervoltageChansExist(handle, ref data), logger);
        }
        /// <summary>
        /// Channel list read through the sizing loop.
        /// </summary>
        public void GetWriteExternalOvervoltageChans(out System.String data)
        {
            int size = 0;
            Utf8.Builder buffer;
            int returnValue;

            while(true)
            {
                buffer = new Utf8.Builder(size);
                returnValue = Native.DAQmxGetWriteExternalOvervoltageChans(handle, buffer.Bytes, (uint) size);
                if(returnValue == -200234 || returnValue == 200026)
                {
                    size = 0;
                    continue;
                }
                if(returnValue > 0 && size == 0)
                {
                    size = returnValue;
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            DaqException.ThrowOnError(returnValue, logger);
        }
        /// <summary>
        /// Int32 flag read, pre-filled with 0.
        /// </summary>
        public void GetWriteOverloadedChansExist(out System.Int32 data)
        {
            data = default(System.Int32);
            DaqException.ThrowOnError(Native.DAQmxGetWriteOverloadedChansExist(handle, ref data), logger);
        }
        /// <summary>
        /// Channel list read through the sizing loop; the last builder's text becomes data.
        /// </summary>
        public void GetWriteOverloadedChans(out System.String data)
        {
            int size = 0;
            Utf8.Builder buffer;
            int returnValue;

            while(true)
            {
                buffer = new Utf8.Builder(size);
                returnValue = Native.DAQmxGetWriteOverloadedChans(handle, buffer.Bytes, (uint) size);
                if(returnValue == -200234 || returnValue == 200026)
                {
                    size = 0;
                    continue;
                }
                if(returnValue > 0 && size == 0)
                {
                    size = returnValue;
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            DaqException.ThrowOnError(returnValue, logger);
        }
        /// <summary>
        /// Int32 flag read, pre-filled with 0.
        /// </summary>
        public void GetWriteOpenCurrentLoopChansExist(out System.Int32 data)
        {
            data = default(System.Int32);
            DaqException.ThrowOnError(Native.DAQmxGetWriteOpenCurrentLoopChansExist(handle, ref data), logger);
        }
        /// <summary>
        /// Channel list read with the same loop; a zero result on the query pass ends the loop with
        /// the zero-sized builder's text.
        /// </summary>
        public void GetWriteOpenCurrentLoopChans(out System.String data)
        {
            int size = 0;
            Utf8.Builder buffer;
            int returnValue;

            while(true)
            {
                buffer = new Utf8.Builder(size);
                returnValue = Native.DAQmxGetWriteOpenCurrentLoopChans(handle, buffer.Bytes, (uint) size);
                if(returnValue == -200234 || returnValue == 200026)
                {
                    size = 0;
                    continue;
                }
                if(returnValue > 0 && size == 0)
                {
                    size = returnValue;
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            DaqException.ThrowOnError(returnValue, logger);
        }
        /// <summary>
        /// Int32 flag read, pre-filled with 0.
        /// </summary>
        public void GetWritePowerSupplyFaultChansExist(out System.Int32 data)
        {
            data = default(System.Int32);
            DaqException.ThrowOnError(Native.DAQmxGetWritePowerSupplyFaultChansExist(handle, ref data), logger);
        }
        /// <summary>
        /// Channel list read through the sizing loop.
        /// </summary>
        public void GetWritePowerSupplyFaultChans(out System.String data)
        {
            int size = 0;
            Utf8.Builder buffer;
            int returnValue;

            while(true)
            {
                buffer = new Utf8.Builder(size);
                returnValue = Native.DAQmxGetWritePowerSupplyFaultChans(handle, buffer.Bytes, (uint) size);
                if(returnValue == -200234 || returnValue == 200026)
                {
                    size = 0;
                    continue;
                }
                if(returnValue > 0 && size == 0)
                {
                    size = returnValue;
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            DaqException.ThrowOnError(returnValue, logger);
        }
        /// <summary>
        /// Int32 flag read, pre-filled with 0.
        /// </summary>
        public void GetWriteSyncUnlockedChansExist(out System.Int32 data)
        {
            data = default(System.Int32);
            DaqException.ThrowOnError(Native.DAQmxGetWriteSyncUnlockedChansExist(handle, ref data), logger);
        }
        /// <summary>
        /// Channel list read through the sizing loop; the status checked is that of the final pass.
        /// </summary>
        public void GetWriteSyncUnlockedChans(out System.String data)
        {
            int size = 0;
            Utf8.Builder buffer;
            int returnValue;

            while(true)
            {
                buffer = new Utf8.Builder(size);
                returnValue = Native.DAQmxGetWriteSyncUnlockedChans(handle, buffer.Bytes, (uint) size);
                if(returnValue == -200234 || returnValue == 200026)
                {
                    size = 0;
                    continue;
                }
                if(returnValue > 0 && size == 0)
                {
                    size = returnValue;
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            DaqException.ThrowOnError(returnValue, logger);
        }
        /// <summary>
        /// Available space read as UInt32, pre-filled with 0.
        /// </summary>
        public void GetWriteSpaceAvail(out System.UInt32 data)
        {
            data = default(System.UInt32);
            DaqException.ThrowOnError(Native.DAQmxGetWriteSpaceAvail(handle, ref data), logger);
        }
        /// <summary>
        /// Running sample count read as UInt64, so it is not limited to the UInt32 range used by
        /// the space getter.
        /// </summary>
        public void GetWriteTotalSampPerChanGenerated(out System.UInt64 data)
        {
            data = default(System.UInt64);
            DaqException.ThrowOnError(Native.DAQmxGetWriteTotalSampPerChanGenerated(handle, ref data), logger);
        }
        /// <summary>
        /// Int32 flag read, pre-filled with 0.
        /// </summary>
        public void GetWriteAccessoryInsertionOrRemovalDetected(out System.Int32 data)
        {
            data = default(System.Int32);
            DaqException.ThrowOnError(Native.DAQmxGetWriteAccessoryInsertionOrRemovalDetected(handle, ref data), logger);
        }
        /// <summary>
        /// Device list read as text through the sizing loop.
        /// </summary>
        public void GetWriteDevsWithInsertedOrRemovedAccessories(out System.String data)
        {
            int size = 0;
            Utf8.Builder buffer;
            int returnValue;

            while(true)
            {
                buffer = new Utf8.Builder(size);
                returnValue = Native.DAQmxGetWriteDevsWithInsertedOrRemovedAccessories(handle, buffer.Bytes, (uint) size);
                // Either code restarts the query with size zero.
                if(returnValue == -200234 || returnValue == 200026)
                {
                    size = 0;
                    continue;
                }
                if(returnValue > 0 && size == 0)
                {
                    size = returnValue;
                    continue;
                }
                break;
            }
            data = buffer.ToString();
            DaqException.ThrowOnError(returnValue, logger);
        }
        /// <summary>
        /// Width read as UInt32, pre-filled with 0.
        /// </summary>
        public void GetWriteRawDataWidth(out System.UInt32 data)
        {
            data = default(System.UInt32);
            DaqException.ThrowOnError(Native.DAQmxGetWriteRawDataWidth(handle, ref data), logger);
        }
        /// <summary>
        /// Channel count read as UInt32, pre-filled with 0.
        /// </summary>
        public void GetWriteNumChans(out System.UInt32 data)
        {
            data = default(System.UInt32);
            DaqException.ThrowOnError(Native.DAQmxGetWriteNumChans(handle, ref data), logger);
        }
        /// <summary>
        /// Wait mode read as the WaitMode2 enum from its zero value.
        /// </summary>
        public void GetWriteWaitMode(out WaitMode2 data)
        {
            data = default(WaitMode2);
            DaqException.ThrowOnError(Native.DAQmxGetWriteWaitMode(handle, ref data), logger);
        }
        /// <summary>
        /// The enum value goes straight to the native setter; only the returned status is checked.
        /// </summary>
        public void SetWriteWaitMode(WaitMode2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetWriteWaitMode(handle, data), logger);
        }
        #endregion
    }
}
