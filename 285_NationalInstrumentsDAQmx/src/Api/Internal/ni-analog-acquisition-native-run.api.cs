/*
 * Gets, sets and resets a task's trigger properties by passing the task's handle to a matching
 * native function and handing the returned status code, together with the logger, to
 * DaqException.ThrowOnError. Scalar and enum values go by ref through a variable set in C# first.
 * Strings use a loop that first asks the native side for a buffer size and then fills a
 * Utf8.Builder of that size, and arrays use the same sizing loop with a typed array. DateTime
 * values are converted to and from CVITime by DaqTypeConversion on each side of the native call.
 * Every method relies on the handle and logger fields of this partial class.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal sealed partial class DaqTask : IDisposable, IDaqTask
    {
        /// <summary>
        /// Reads a string property in two steps, a size query and then a fill. The first native
        /// call gets an empty builder and a length of 0, and a positive return is taken as the size
        /// to allocate for the second call. Example: the query returns 12, requiredSize becomes 12,
        /// a builder made from 12 is passed with length 12, and any return other than the two
        /// special codes then ends the loop.
        /// </summary>
        public void GetAnlgWinStartTrigDigFltrTimebaseSrc(out string data)
        {
            // Zero means no size is known yet and selects the query pass; the loop sets it back to
            // zero whenever the native side returns one of the two codes checked below.
            int requiredSize = 0;
            Utf8.Builder dataBuilder;
            int result;
            while (true)
            {
                // A fresh builder is created on each pass from the current requiredSize, and the
                // same value is passed as the length, so the buffer and its stated length always
                // come from one number.
                dataBuilder = new Utf8.Builder(requiredSize);
                // The uint cast cannot wrap, because requiredSize is only ever 0 or a positive int
                // returned by an earlier pass.
                result = Native.DAQmxGetAnlgWinStartTrigDigFltrTimebaseSrc(handle, dataBuilder.Bytes, (uint)requiredSize);
                // Either of these two codes sends the loop back to the query pass with
                // requiredSize 0. A positive result counts as a size answer only while
                // requiredSize is still 0, and every other result breaks out.
                if (result == -200234 || result == 200026)
                    requiredSize = 0;
                else if (requiredSize == 0 && result > 0)
                    requiredSize = result;
                else
                    break;
            }
            // The builder from the last pass is converted even when result is an error code, and
            // ThrowOnError only inspects the status afterwards.
            data = dataBuilder.ToString();
            // Only the final pass's status reaches this check. A positive size answer from the
            // query pass is overwritten by the fill pass before the loop ends.
            DaqException.ThrowOnError(result, logger);
        }

        /// <summary>
        /// Encodes the managed string with Utf8.ConvertString first, because the native setter
        /// receives a byte array rather than a string.
        /// </summary>
        public void SetAnlgWinStartTrigDigFltrTimebaseSrc(string data)
        {
            byte[] dataBytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigDigFltrTimebaseSrc(handle, dataBytes), logger);
        }

        /// <summary>
        /// Reset calls take only the handle and return only a status, so the only managed-side work
        /// is passing that status to ThrowOnError.
        /// </summary>
        public void ResetAnlgWinStartTrigDigFltrTimebaseSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigDigFltrTimebaseSrc(handle), logger);
        }

        public void GetAnlgWinStartTrigDigFltrTimebaseRate(out double data)
        {
            // An out parameter must be definitely assigned before it can be passed by ref, so it
            // starts at 0.0. That value stays in data if the native call does not write to it.
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigDigFltrTimebaseRate(handle, ref data), logger);
        }

        public void SetAnlgWinStartTrigDigFltrTimebaseRate(double data)
        {
            // The double goes to native code unchanged. There is no range check on the managed
            // side, so an unacceptable value shows up only as a status for ThrowOnError.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigDigFltrTimebaseRate(handle, data), logger);
        }

        public void ResetAnlgWinStartTrigDigFltrTimebaseRate()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigDigFltrTimebaseRate(handle), logger);
        }

        /// <summary>
        /// The flag is exchanged as an int, matching the int the Native declaration takes by ref,
        /// and starts at 0 to satisfy definite assignment.
        /// </summary>
        public void GetAnlgWinStartTrigDigSyncEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigDigSyncEnable(handle, ref data), logger);
        }

        public void SetAnlgWinStartTrigDigSyncEnable(int data)
        {
            // Any int value is forwarded as given. This wrapper does not narrow it to particular
            // values.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigDigSyncEnable(handle, data), logger);
        }

        public void ResetAnlgWinStartTrigDigSyncEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigDigSyncEnable(handle), logger);
        }

        /// <summary>
        /// Native code fills a CVITime struct through out. CVITimeToDateTime then turns it into a
        /// DateTime before the status is checked, so the conversion runs even when result reports
        /// an error.
        /// </summary>
        public void GetStartTrigTrigWhen(out DateTime data)
        {
            CVITime tempData;
            int result = Native.DAQmxGetStartTrigTrigWhen(handle, out tempData);
            data = DaqTypeConversion.CVITimeToDateTime(tempData);
            DaqException.ThrowOnError(result, logger);
        }

        public void SetStartTrigTrigWhen(DateTime data)
        {
            // The conversion runs in the opposite direction before the call, so the native setter
            // receives a CVITime.
            CVITime tempData = DaqTypeConversion.DateTimeToCVITime(data);
            DaqException.ThrowOnError(Native.DAQmxSetStartTrigTrigWhen(handle, tempData), logger);
        }

        public void ResetStartTrigTrigWhen()
        {
            DaqException.ThrowOnError(Native.DAQmxResetStartTrigTrigWhen(handle), logger);
        }

        public void GetStartTrigTimescale(out Timescale2 data)
        {
            // default(Timescale2) only satisfies definite assignment before the by-ref native
            // call, and it stays in data if nothing is written.
            data = default(Timescale2);
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigTimescale(handle, ref data), logger);
        }

        public void SetStartTrigTimescale(Timescale2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetStartTrigTimescale(handle, data), logger);
        }

        public void ResetStartTrigTimescale()
        {
            DaqException.ThrowOnError(Native.DAQmxResetStartTrigTimescale(handle), logger);
        }

        public void GetStartTrigTimestampEnable(out int data)
        {
            // As with the other int flags, 0 is a placeholder that the native getter is expected
            // to overwrite through the ref.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigTimestampEnable(handle, ref data), logger);
        }

        public void SetStartTrigTimestampEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetStartTrigTimestampEnable(handle, data), logger);
        }

        public void ResetStartTrigTimestampEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetStartTrigTimestampEnable(handle), logger);
        }

        public void GetStartTrigTimestampTimescale(out Timescale2 data)
        {
            // Uses the same Timescale2 type and pattern as GetStartTrigTimescale but a separate
            // native function, so the two values are read independently.
            data = default(Timescale2);
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigTimestampTimescale(handle, ref data), logger);
        }

        public void SetStartTrigTimestampTimescale(Timescale2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetStartTrigTimestampTimescale(handle, data), logger);
        }

        public void ResetStartTrigTimestampTimescale()
        {
            DaqException.ThrowOnError(Native.DAQmxResetStartTrigTimestampTimescale(handle), logger);
        }

        /// <summary>
        /// Follows the same out-CVITime path as GetStartTrigTrigWhen: native fill, conversion to
        /// DateTime, then the status check.
        /// </summary>
        public void GetStartTrigTimestampVal(out DateTime data)
        {
            CVITime tempData;
            int result = Native.DAQmxGetStartTrigTimestampVal(handle, out tempData);
            data = DaqTypeConversion.CVITimeToDateTime(tempData);
            DaqException.ThrowOnError(result, logger);
        }

        public void GetStartTrigDelay(out double data)
        {
            // Starts at 0.0 for the by-ref call. The unit that applies to this number is not read
            // here, so the caller gets only the raw double.
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigDelay(handle, ref data), logger);
        }

        public void SetStartTrigDelay(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetStartTrigDelay(handle, data), logger);
        }

        public void ResetStartTrigDelay()
        {
            DaqException.ThrowOnError(Native.DAQmxResetStartTrigDelay(handle), logger);
        }

        public void GetStartTrigDelayUnits(out DigitalWidthUnits1 data)
        {
            // default(DigitalWidthUnits1) is a placeholder for the ref argument, and the native
            // getter supplies the real value.
            data = default(DigitalWidthUnits1);
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigDelayUnits(handle, ref data), logger);
        }

        public void SetStartTrigDelayUnits(DigitalWidthUnits1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetStartTrigDelayUnits(handle, data), logger);
        }

        public void ResetStartTrigDelayUnits()
        {
            DaqException.ThrowOnError(Native.DAQmxResetStartTrigDelayUnits(handle), logger);
        }

        public void GetStartTrigRetriggerable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigRetriggerable(handle, ref data), logger);
        }

        public void SetStartTrigRetriggerable(int data)
        {
            // The int is forwarded as given, with no managed-side interpretation.
            DaqException.ThrowOnError(Native.DAQmxSetStartTrigRetriggerable(handle, data), logger);
        }

        public void ResetStartTrigRetriggerable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetStartTrigRetriggerable(handle), logger);
        }

        public void GetStartTrigTrigWin(out double data)
        {
            // Uses the same by-ref double pattern. The value returned is whatever the native
            // getter writes.
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigTrigWin(handle, ref data), logger);
        }

        public void SetStartTrigTrigWin(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetStartTrigTrigWin(handle, data), logger);
        }

        public void ResetStartTrigTrigWin()
        {
            DaqException.ThrowOnError(Native.DAQmxResetStartTrigTrigWin(handle), logger);
        }

        public void GetStartTrigRetriggerWin(out double data)
        {
            // Reads a double separate from the one GetStartTrigTrigWin reads, through its own
            // native function.
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigRetriggerWin(handle, ref data), logger);
        }

        public void SetStartTrigRetriggerWin(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetStartTrigRetriggerWin(handle, data), logger);
        }

        public void ResetStartTrigRetriggerWin()
        {
            DaqException.ThrowOnError(Native.DAQmxResetStartTrigRetriggerWin(handle), logger);
        }

        public void GetStartTrigMaxNumTrigsToDetect(out uint data)
        {
            // The count is a uint, so the placeholder 0 and any returned value cannot be negative
            // on the managed side.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigMaxNumTrigsToDetect(handle, ref data), logger);
        }

        public void SetStartTrigMaxNumTrigsToDetect(uint data)
        {
            // Because the parameter is uint, callers cannot pass a negative count; an out-of-range
            // positive value is left for the native side to reject through its status.
            DaqException.ThrowOnError(Native.DAQmxSetStartTrigMaxNumTrigsToDetect(handle, data), logger);
        }

        public void ResetStartTrigMaxNumTrigsToDetect()
        {
            DaqException.ThrowOnError(Native.DAQmxResetStartTrigMaxNumTrigsToDetect(handle), logger);
        }

        public void GetRefTrigType(out TriggerType8 data)
        {
            // default(TriggerType8) fills the ref argument until the native getter overwrites it.
            data = default(TriggerType8);
            DaqException.ThrowOnError(Native.DAQmxGetRefTrigType(handle, ref data), logger);
        }

        public void SetRefTrigType(TriggerType8 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRefTrigType(handle, data), logger);
        }

        public void ResetRefTrigType()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRefTrigType(handle), logger);
        }

        public void GetRefTrigPretrigSamples(out uint data)
        {
            // The count is read by ref into a uint that starts at 0.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetRefTrigPretrigSamples(handle, ref data), logger);
        }

        public void SetRefTrigPretrigSamples(uint data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRefTrigPretrigSamples(handle, data), logger);
        }

        public void ResetRefTrigPretrigSamples()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRefTrigPretrigSamples(handle), logger);
        }

        /// <summary>
        /// If the first query returns a negative code other than the two special ones, the loop
        /// breaks with the empty builder. data becomes whatever that builder converts to, and
        /// ThrowOnError then sees the error.
        /// </summary>
        public void GetRefTrigTerm(out string data)
        {
            int requiredSize = 0;
            Utf8.Builder dataBuilder;
            int result;
            while (true)
            {
                dataBuilder = new Utf8.Builder(requiredSize);
                result = Native.DAQmxGetRefTrigTerm(handle, dataBuilder.Bytes, (uint)requiredSize);
                if (result == -200234 || result == 200026)
                    requiredSize = 0;
                else if (requiredSize == 0 && result > 0)
                    requiredSize = result;
                else
                    break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(result, logger);
        }

        /// <summary>
        /// When the query returns 0, requiredSize stays 0 and the else branch breaks on the first
        /// pass, so no second native call is made and data comes from the empty builder.
        /// </summary>
        public void GetDigEdgeRefTrigSrc(out string data)
        {
            int requiredSize = 0;
            Utf8.Builder dataBuilder;
            int result;
            while (true)
            {
                dataBuilder = new Utf8.Builder(requiredSize);
                result = Native.DAQmxGetDigEdgeRefTrigSrc(handle, dataBuilder.Bytes, (uint)requiredSize);
                if (result == -200234 || result == 200026)
                    requiredSize = 0;
                else if (requiredSize == 0 && result > 0)
                    requiredSize = result;
                else
                    break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(result, logger);
        }

        public void SetDigEdgeRefTrigSrc(string data)
        {
            // The bytes from Utf8.ConvertString are the only data passed. The native setter gets
            // no separate length argument.
            byte[] dataBytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeRefTrigSrc(handle, dataBytes), logger);
        }

        public void ResetDigEdgeRefTrigSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeRefTrigSrc(handle), logger);
        }

        public void GetDigEdgeRefTrigEdge(out Edge1 data)
        {
            // default(Edge1) is a placeholder for the ref argument.
            data = default(Edge1);
            DaqException.ThrowOnError(Native.DAQmxGetDigEdgeRefTrigEdge(handle, ref data), logger);
        }

        public void SetDigEdgeRefTrigEdge(Edge1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeRefTrigEdge(handle, data), logger);
        }

        public void ResetDigEdgeRefTrigEdge()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeRefTrigEdge(handle), logger);
        }

        public void GetDigEdgeRefTrigDigFltrEnable(out int data)
        {
            // The int flag starts at 0 for the by-ref call, like the other enable getters in this
            // file.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDigEdgeRefTrigDigFltrEnable(handle, ref data), logger);
        }

        public void SetDigEdgeRefTrigDigFltrEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeRefTrigDigFltrEnable(handle, data), logger);
        }

        public void ResetDigEdgeRefTrigDigFltrEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeRefTrigDigFltrEnable(handle), logger);
        }

        public void GetDigEdgeRefTrigDigFltrMinPulseWidth(out double data)
        {
            // Reads a double through its own native getter, by the same ref pattern.
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetDigEdgeRefTrigDigFltrMinPulseWidth(handle, ref data), logger);
        }

        public void SetDigEdgeRefTrigDigFltrMinPulseWidth(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeRefTrigDigFltrMinPulseWidth(handle, data), logger);
        }

        public void ResetDigEdgeRefTrigDigFltrMinPulseWidth()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeRefTrigDigFltrMinPulseWidth(handle), logger);
        }

        /// <summary>
        /// No size is cached between calls, so each read makes at least one native call and, when
        /// the query returns a positive size, two.
        /// </summary>
        public void GetDigEdgeRefTrigDigFltrTimebaseSrc(out string data)
        {
            int requiredSize = 0;
            Utf8.Builder dataBuilder;
            int result;
            while (true)
            {
                // Each pass replaces the previous builder, so a restart triggered by a special
                // code allocates again from the size-0 query.
                dataBuilder = new Utf8.Builder(requiredSize);
                result = Native.DAQmxGetDigEdgeRefTrigDigFltrTimebaseSrc(handle, dataBuilder.Bytes, (uint)requiredSize);
                if (result == -200234 || result == 200026)
                    requiredSize = 0;
                else if (requiredSize == 0 && result > 0)
                    requiredSize = result;
                else
                    break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(result, logger);
        }

        public void SetDigEdgeRefTrigDigFltrTimebaseSrc(string data)
        {
            byte[] dataBytes = Utf8.ConvertString(data);
            // The string is encoded once, before the native call, and the bytes are not kept after
            // it.
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeRefTrigDigFltrTimebaseSrc(handle, dataBytes), logger);
        }

        public void ResetDigEdgeRefTrigDigFltrTimebaseSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeRefTrigDigFltrTimebaseSrc(handle), logger);
        }

        public void GetDigEdgeRefTrigDigFltrTimebaseRate(out double data)
        {
            // Starts at 0.0 for the by-ref call.
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetDigEdgeRefTrigDigFltrTimebaseRate(handle, ref data), logger);
        }

        public void SetDigEdgeRefTrigDigFltrTimebaseRate(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeRefTrigDigFltrTimebaseRate(handle, data), logger);
        }

        public void ResetDigEdgeRefTrigDigFltrTimebaseRate()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeRefTrigDigFltrTimebaseRate(handle), logger);
        }

        public void GetDigEdgeRefTrigDigSyncEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDigEdgeRefTrigDigSyncEnable(handle, ref data), logger);
        }

        public void SetDigEdgeRefTrigDigSyncEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeRefTrigDigSyncEnable(handle, data), logger);
        }

        public void ResetDigEdgeRefTrigDigSyncEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeRefTrigDigSyncEnable(handle), logger);
        }

        /// <summary>
        /// If the second pass returns a positive value, the loop still breaks because requiredSize
        /// is no longer 0. That positive status then goes to ThrowOnError as it stands.
        /// </summary>
        public void GetDigPatternRefTrigSrc(out string data)
        {
            int requiredSize = 0;
            Utf8.Builder dataBuilder;
            int result;
            while (true)
            {
                dataBuilder = new Utf8.Builder(requiredSize);
                result = Native.DAQmxGetDigPatternRefTrigSrc(handle, dataBuilder.Bytes, (uint)requiredSize);
                if (result == -200234 || result == 200026)
                    requiredSize = 0;
                else if (requiredSize == 0 && result > 0)
                    requiredSize = result;
                else
                    break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(result, logger);
        }

        public void SetDigPatternRefTrigSrc(string data)
        {
            byte[] dataBytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetDigPatternRefTrigSrc(handle, dataBytes), logger);
        }

        public void ResetDigPatternRefTrigSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigPatternRefTrigSrc(handle), logger);
        }

        /// <summary>
        /// Pattern text uses the same sizing loop. Example: the query returns 9, a builder made
        /// from 9 is filled, a non-special return breaks, and data receives the builder's text.
        /// </summary>
        public void GetDigPatternRefTrigPattern(out string data)
        {
            int requiredSize = 0;
            Utf8.Builder dataBuilder;
            int result;
            while (true)
            {
                dataBuilder = new Utf8.Builder(requiredSize);
                result = Native.DAQmxGetDigPatternRefTrigPattern(handle, dataBuilder.Bytes, (uint)requiredSize);
                if (result == -200234 || result == 200026)
                    requiredSize = 0;
                else if (requiredSize == 0 && result > 0)
                    requiredSize = result;
                else
                    break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(result, logger);
        }

        public void SetDigPatternRefTrigPattern(string data)
        {
            // The pattern string is encoded with Utf8.ConvertString exactly like the source
            // strings, so its content is not checked here.
            byte[] dataBytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetDigPatternRefTrigPattern(handle, dataBytes), logger);
        }

        public void ResetDigPatternRefTrigPattern()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigPatternRefTrigPattern(handle), logger);
        }

        public void GetDigPatternRefTrigWhen(out DigitalPatternCondition1 data)
        {
            // default(DigitalPatternCondition1) fills the ref argument until the native side
            // writes the actual value.
            data = default(DigitalPatternCondition1);
            DaqException.ThrowOnError(Native.DAQmxGetDigPatternRefTrigWhen(handle, ref data), logger);
        }

        public void SetDigPatternRefTrigWhen(DigitalPatternCondition1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigPatternRefTrigWhen(handle, data), logger);
        }

        public void ResetDigPatternRefTrigWhen()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigPatternRefTrigWhen(handle), logger);
        }

        /// <summary>
        /// The builder, size and result are declared outside the loop, so the final pass's builder
        /// and status stay in scope for the conversion and the error check after it.
        /// </summary>
        public void GetAnlgEdgeRefTrigSrc(out string data)
        {
            int requiredSize = 0;
            Utf8.Builder dataBuilder;
            int result;
            while (true)
            {
                dataBuilder = new Utf8.Builder(requiredSize);
                result = Native.DAQmxGetAnlgEdgeRefTrigSrc(handle, dataBuilder.Bytes, (uint)requiredSize);
                if (result == -200234 || result == 200026)
                    requiredSize = 0;
                else if (requiredSize == 0 && result > 0)
                    requiredSize = result;
                else
                    break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(result, logger);
        }

        public void SetAnlgEdgeRefTrigSrc(string data)
        {
            byte[] dataBytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigSrc(handle, dataBytes), logger);
        }

        public void ResetAnlgEdgeRefTrigSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigSrc(handle), logger);
        }

        public void GetAnlgEdgeRefTrigSlope(out Slope1 data)
        {
            // default(Slope1) is a placeholder for the ref argument. The Slope1[] getter below
            // uses the same element type for arrays.
            data = default(Slope1);
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigSlope(handle, ref data), logger);
        }

        public void SetAnlgEdgeRefTrigSlope(Slope1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigSlope(handle, data), logger);
        }

        public void ResetAnlgEdgeRefTrigSlope()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigSlope(handle), logger);
        }

        public void GetAnlgEdgeRefTrigLvl(out double data)
        {
            // Starts at 0.0 for the by-ref call.
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigLvl(handle, ref data), logger);
        }

        public void SetAnlgEdgeRefTrigLvl(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigLvl(handle, data), logger);
        }

        public void ResetAnlgEdgeRefTrigLvl()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigLvl(handle), logger);
        }

        public void GetAnlgEdgeRefTrigHyst(out double data)
        {
            // Reads a double through its own native getter, by the same ref pattern as the other
            // double properties.
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigHyst(handle, ref data), logger);
        }

        public void SetAnlgEdgeRefTrigHyst(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigHyst(handle, data), logger);
        }

        public void ResetAnlgEdgeRefTrigHyst()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigHyst(handle), logger);
        }

        public void GetAnlgEdgeRefTrigCoupling(out Coupling2 data)
        {
            // default(Coupling2) is a placeholder. The same type appears as the element type of
            // the Couplings array getter below.
            data = default(Coupling2);
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigCoupling(handle, ref data), logger);
        }

        public void SetAnlgEdgeRefTrigCoupling(Coupling2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigCoupling(handle, data), logger);
        }

        public void ResetAnlgEdgeRefTrigCoupling()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigCoupling(handle), logger);
        }

        public void GetAnlgEdgeRefTrigDigFltrEnable(out int data)
        {
            data = 0;
            // The int flag starts at 0 for the by-ref call.
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigDigFltrEnable(handle, ref data), logger);
        }

        public void SetAnlgEdgeRefTrigDigFltrEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigDigFltrEnable(handle, data), logger);
        }

        public void ResetAnlgEdgeRefTrigDigFltrEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigDigFltrEnable(handle), logger);
        }

        public void GetAnlgEdgeRefTrigDigFltrMinPulseWidth(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigDigFltrMinPulseWidth(handle, ref data), logger);
        }

        public void SetAnlgEdgeRefTrigDigFltrMinPulseWidth(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigDigFltrMinPulseWidth(handle, data), logger);
        }

        public void ResetAnlgEdgeRefTrigDigFltrMinPulseWidth()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigDigFltrMinPulseWidth(handle), logger);
        }

        /// <summary>
        /// The loop leaves only through the else branch, so result after it is never one of the two
        /// special codes.
        /// </summary>
        public void GetAnlgEdgeRefTrigDigFltrTimebaseSrc(out string data)
        {
            int requiredSize = 0;
            Utf8.Builder dataBuilder;
            int result;
            while (true)
            {
                dataBuilder = new Utf8.Builder(requiredSize);
                // The builder's Bytes are handed to native code, which writes the text there;
                // ToString after the loop reads it back.
                result = Native.DAQmxGetAnlgEdgeRefTrigDigFltrTimebaseSrc(handle, dataBuilder.Bytes, (uint)requiredSize);
                if (result == -200234 || result == 200026)
                    requiredSize = 0;
                else if (requiredSize == 0 && result > 0)
                    requiredSize = result;
                else
                    break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(result, logger);
        }

        public void SetAnlgEdgeRefTrigDigFltrTimebaseSrc(string data)
        {
            byte[] dataBytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigDigFltrTimebaseSrc(handle, dataBytes), logger);
        }

        public void ResetAnlgEdgeRefTrigDigFltrTimebaseSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigDigFltrTimebaseSrc(handle), logger);
        }

        public void GetAnlgEdgeRefTrigDigFltrTimebaseRate(out double data)
        {
            data = 0.0;
            // Starts at 0.0 for the by-ref call.
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigDigFltrTimebaseRate(handle, ref data), logger);
        }

        public void SetAnlgEdgeRefTrigDigFltrTimebaseRate(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigDigFltrTimebaseRate(handle, data), logger);
        }

        public void ResetAnlgEdgeRefTrigDigFltrTimebaseRate()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigDigFltrTimebaseRate(handle), logger);
        }

        public void GetAnlgEdgeRefTrigDigSyncEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigDigSyncEnable(handle, ref data), logger);
        }

        public void SetAnlgEdgeRefTrigDigSyncEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigDigSyncEnable(handle, data), logger);
        }

        public void ResetAnlgEdgeRefTrigDigSyncEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigDigSyncEnable(handle), logger);
        }

        /// <summary>
        /// The returned text arrives as a single string, whereas the related Slopes, Lvls, Hysts
        /// and Couplings properties below are read as arrays.
        /// </summary>
        public void GetAnlgMultiEdgeRefTrigSrcs(out string data)
        {
            int requiredSize = 0;
            Utf8.Builder dataBuilder;
            int result;
            while (true)
            {
                dataBuilder = new Utf8.Builder(requiredSize);
                result = Native.DAQmxGetAnlgMultiEdgeRefTrigSrcs(handle, dataBuilder.Bytes, (uint)requiredSize);
                if (result == -200234 || result == 200026)
                    requiredSize = 0;
                else if (requiredSize == 0 && result > 0)
                    requiredSize = result;
                else
                    break;
            }
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(result, logger);
        }

        public void SetAnlgMultiEdgeRefTrigSrcs(string data)
        {
            byte[] dataBytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeRefTrigSrcs(handle, dataBytes), logger);
        }

        public void ResetAnlgMultiEdgeRefTrigSrcs()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeRefTrigSrcs(handle), logger);
        }

        /// <summary>
        /// Arrays use the same sizing loop as strings, with arraySize as the length of the array
        /// handed over. Here only -200234 restarts the query, so 200026 ends the loop like any
        /// other status.
        /// </summary>
        public void GetAnlgMultiEdgeRefTrigSlopes(out Slope1[] data)
        {
            int arraySize = 0;
            int result;
            while (true)
            {
                // A new array is made on each pass, keeping data.Length equal to the count
                // argument. If the loop ends after a failed query, data is an empty array rather
                // than null.
                data = new Slope1[arraySize];
                result = Native.DAQmxGetAnlgMultiEdgeRefTrigSlopes(handle, data, (uint)arraySize);
                if (result == -200234)
                    arraySize = 0;
                else if (arraySize == 0 && result > 0)
                    arraySize = result;
                else
                    break;
            }
            DaqException.ThrowOnError(result, logger);
        }

        public void SetAnlgMultiEdgeRefTrigSlopes(Slope1[] data)
        {
            // data.Length supplies the count, so a null array throws NullReferenceException before
            // the native call, and an empty array sends a count of 0.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeRefTrigSlopes(handle, data, (uint)data.Length), logger);
        }

        public void ResetAnlgMultiEdgeRefTrigSlopes()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeRefTrigSlopes(handle), logger);
        }

        /// <summary>
        /// Example: the query returns 3, a three-element double array is allocated and filled, and
        /// the next non-restart return ends the loop with data holding those three values.
        /// </summary>
        public void GetAnlgMultiEdgeRefTrigLvls(out double[] data)
        {
            int arraySize = 0;
            int result;
            while (true)
            {
                data = new double[arraySize];
                result = Native.DAQmxGetAnlgMultiEdgeRefTrigLvls(handle, data, (uint)arraySize);
                if (result == -200234)
                    arraySize = 0;
                else if (arraySize == 0 && result > 0)
                    arraySize = result;
                else
                    break;
            }
            DaqException.ThrowOnError(result, logger);
        }

        public void SetAnlgMultiEdgeRefTrigLvls(double[] data)
        {
            // The count always equals data.Length, so a caller who wants to send fewer values must
            // pass a shorter array.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeRefTrigLvls(handle, data, (uint)data.Length), logger);
        }

        public void ResetAnlgMultiEdgeRefTrigLvls()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeRefTrigLvls(handle), logger);
        }

        /// <summary>
        /// The array is assigned at the top of every pass, so the out parameter is definitely
        /// assigned without a separate initialization line.
        /// </summary>
        public void GetAnlgMultiEdgeRefTrigHysts(out double[] data)
        {
            int arraySize = 0;
            int result;
            while (true)
            {
                data = new double[arraySize];
                result = Native.DAQmxGetAnlgMultiEdgeRefTrigHysts(handle, data, (uint)arraySize);
                // A restart code resets arraySize to 0, so the next pass allocates an empty array
                // and queries the size again.
                if (result == -200234)
                    arraySize = 0;
                else if (arraySize == 0 && result > 0)
                    arraySize = result;
                else
                    break;
            }
            DaqException.ThrowOnError(result, logger);
        }

        public void SetAnlgMultiEdgeRefTrigHysts(double[] data)
        {
            // As with the other array setters, a null argument fails on data.Length before any
            // native call.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeRefTrigHysts(handle, data, (uint)data.Length), logger);
        }

        public void ResetAnlgMultiEdgeRefTrigHysts()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeRefTrigHysts(handle), logger);
        }

        /// <summary>
        /// After the loop, data is the array from the final pass, so its length is the size the
        /// native side reported, or 0 when the first call ended the loop.
        /// </summary>
        public void GetAnlgMultiEdgeRefTrigCouplings(out Coupling2[] data)
        {
            int arraySize = 0;
            int result;
            while (true)
            {
                data = new Coupling2[arraySize];
                result = Native.DAQmxGetAnlgMultiEdgeRefTrigCouplings(handle, data, (uint)arraySize);
                if (result == -200234)
                    arraySize = 0;
                else if (arraySize == 0 && result > 0)
                    arraySize = result;
                else
                    break;
            }
            DaqException.ThrowOnError(result, logger);
        }

        public void SetAnlgMultiEdgeRefTrigCouplings(Coupling2[] data)
        {
            // Mirrors the getter: the array's Length is sent as the count on every call.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeRefTrigCouplings(handle, data, (uint)data.Length), logger);
        }

        public void ResetAnlgMultiEdgeRefTrigCouplings()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeRefTrigCouplings(handle), logger);
        }

        public void GetAnlgWinRefTrigSrc(out string data)
        {
            int requiredSize = 0;
            Utf8.Builder dataBuilder;
            int result;
            while (true)
            {
                dataBuilder = new Utf8.Builder(requiredSize);
                // The fill pass passes the size learned from the query pass as both the builder's
                // size and the length argument.
                result = Native.DAQmxGetAnlgWinRefTrigSrc(handle, dataBuilder.Bytes, (uint)requiredSize);
                if (result == -200234 || result == 200026)
                    requiredSize = 0;
                else if (requiredSize == 0 && result > 0)
                    requiredSize = result;
                else
                    break;
            }
            // The text is converted before the error check, the same order used by every string
            // getter here.
            data = dataBuilder.ToString();
            DaqException.ThrowOnError(result, logger);
        }

        public void SetAnlgWinRefTrigSrc(string data)
        {
            byte[] dataBytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigSrc(handle, dataBytes), logger);
        }

        public void ResetAnlgWinRefTrigSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigSrc(handle), logger);
        }

        public void GetAnlgWinRefTrigWhen(out WindowTriggerCondition1 data)
        {
            // default(WindowTriggerCondition1) fills the ref argument until the native getter
            // writes the value.
            data = default(WindowTriggerCondition1);
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigWhen(handle, ref data), logger);
        }

        public void SetAnlgWinRefTrigWhen(WindowTriggerCondition1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigWhen(handle, data), logger);
        }

        public void ResetAnlgWinRefTrigWhen()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigWhen(handle), logger);
        }

        public void GetAnlgWinRefTrigTop(out double data)
        {
            // Starts at 0.0 for the by-ref call.
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigTop(handle, ref data), logger);
        }

        public void SetAnlgWinRefTrigTop(double data)
        {
            // The double is forwarded without managed-side validation, and any rejection arrives
            // as a status for ThrowOnError.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigTop(handle, data), logger);
        }

        public void ResetAnlgWinRefTrigTop()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigTop(handle), logger);
        }
    }
}
