/*
 * Exposes the task's trigger properties as get, set and reset methods on the partial DaqTask
 * class. Each method passes the task's handle field to one Native entry point and hands the
 * returned status, with the logger field, to DaqException.ThrowOnError. Scalar getters zero their
 * out value before a by-ref native call. String and array getters run a loop that first asks for
 * the needed length with an empty buffer, then allocates a buffer of that size and calls again.
 * DateTime properties convert to and from CVITime through DaqTypeConversion. The methods impose no
 * call order among themselves; each one relies only on handle and logger.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal sealed partial class DaqTask : IDisposable, IDaqTask
    {
        #region Triggering
        #region Analog Edge Rising Slope/Falling Slope Start Trigger

        /// <summary>
        /// Reads the analog edge start trigger's digital filter enable setting as a raw Int32, the
        /// same type the matching setter accepts, so a value that is read can be written back
        /// unchanged.
        /// </summary>
        public void GetAnlgEdgeStartTrigDigFltrEnable(out int data)
        {
            // The out value must be definitely assigned before it is passed by ref to the native
            // call, so it starts at zero and the native routine is left to overwrite it.
            data = 0;
            // The native return is a status code, not the value itself. ThrowOnError receives it
            // together with the logger, so the caller gets data back only when no exception is
            // raised.
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeStartTrigDigFltrEnable(handle, ref data), logger);
        }

        /// <summary>
        /// The Int32 goes straight to the native setter with no range check in this method, so a
        /// value that is not accepted can only surface through the status passed to ThrowOnError.
        /// </summary>
        public void SetAnlgEdgeStartTrigDigFltrEnable(Int32 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigDigFltrEnable(handle, data), logger);
        }

        /// <summary>
        /// Reset methods take no value. They pass only the task handle to the native reset entry
        /// point and, like the setters, report problems only through ThrowOnError.
        /// </summary>
        public void ResetAnlgEdgeStartTrigDigFltrEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigDigFltrEnable(handle), logger);
        }

        /// <summary>
        /// Uses the same zero-then-ref pattern as the enable getter, but the value is a Double, so
        /// the literal 0 is widened to 0.0 before the call.
        /// </summary>
        public void GetAnlgEdgeStartTrigDigFltrMinPulseWidth(out Double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeStartTrigDigFltrMinPulseWidth(handle, ref data), logger);
        }

        /// <summary>
        /// Setter counterpart to the minimum pulse width getter, with the Double passed by value.
        /// </summary>
        public void SetAnlgEdgeStartTrigDigFltrMinPulseWidth(Double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigDigFltrMinPulseWidth(handle, data), logger);
        }

        public void ResetAnlgEdgeStartTrigDigFltrMinPulseWidth()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigDigFltrMinPulseWidth(handle), logger);
        }

        /// <summary>
        /// Reads a variable-length string with two native calls. The first call uses a zero-size
        /// buffer to learn how many bytes are needed, and the second uses a buffer of that size to
        /// receive the text. For example, if the first call returns 12, a 12-byte Utf8.Builder is
        /// allocated and the second call fills it. A return of 0 on that pass then drops through to
        /// the conversion and the error check.
        /// </summary>
        public void GetAnlgEdgeStartTrigDigFltrTimebaseSrc(out string data)
        {
            // Starting at zero turns the first native call into a size query. bufferSize only ever
            // holds zero or a positive native return, so Convert.ToUInt32 below never receives a
            // negative number.
            var bufferSize = 0;
            while (true)
            {
                // A new builder is made on every pass, so its byte array always matches the length
                // reported to the native call.
                var buffer = new Utf8.Builder(bufferSize);
                // The single int return carries either a required size or a status code. The
                // branches below therefore inspect specific values and the sign before anything is
                // treated as an error.
                var sizeOrError = Native.DAQmxGetAnlgEdgeStartTrigDigFltrTimebaseSrc(handle, buffer.Bytes, Convert.ToUInt32(bufferSize));

                // These two specific codes are not passed to ThrowOnError. Either one sends the
                // loop back to a fresh zero-size query, so the size is learned again before the
                // next read.
                if (sizeOrError == -200234 || sizeOrError == 200026)
                {
                    // Resetting to zero, rather than reusing the old size, means the next pass
                    // asks for the length again instead of retrying with a buffer of the previous
                    // length.
                    bufferSize = 0;
                    continue;
                }
                else if (sizeOrError > 0 && bufferSize == 0)
                {
                    // Only a positive return on the zero-size pass is taken as the needed length.
                    // A positive return on a sized pass skips this branch and reaches ThrowOnError
                    // unchanged.
                    bufferSize = sizeOrError;
                    continue;
                }

                // The text is taken from the buffer before the status check, so the out parameter
                // is assigned on the one path that leaves the loop. When the zero-size pass falls
                // through to here, the text is read from a zero-length builder.
                data = buffer.ToString();
                // Zero and every status not caught above go to ThrowOnError, so a negative code
                // from either the size query or the sized read is raised here.
                DaqException.ThrowOnError(sizeOrError, logger);
                // This is reached only after ThrowOnError returns, and it is the loop's single
                // exit.
                break;
            }
        }

        /// <summary>
        /// The managed string is turned into a UTF-8 byte array before the call. Unlike the getter,
        /// no length argument is sent with it.
        /// </summary>
        public void SetAnlgEdgeStartTrigDigFltrTimebaseSrc(string data)
        {
            byte[] data_bytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigDigFltrTimebaseSrc(handle, data_bytes), logger);
        }

        public void ResetAnlgEdgeStartTrigDigFltrTimebaseSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigDigFltrTimebaseSrc(handle), logger);
        }

        /// <summary>
        /// The timebase rate read follows the scalar pattern: zero-initialise, pass by ref, then
        /// check the status.
        /// </summary>
        public void GetAnlgEdgeStartTrigDigFltrTimebaseRate(out Double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeStartTrigDigFltrTimebaseRate(handle, ref data), logger);
        }

        public void SetAnlgEdgeStartTrigDigFltrTimebaseRate(Double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigDigFltrTimebaseRate(handle, data), logger);
        }

        public void ResetAnlgEdgeStartTrigDigFltrTimebaseRate()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigDigFltrTimebaseRate(handle), logger);
        }

        /// <summary>
        /// Digital synchronisation enable is read as an int like the filter enable. The getter uses
        /// int and the setter uses Int32, which are the same type in C#.
        /// </summary>
        public void GetAnlgEdgeStartTrigDigSyncEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeStartTrigDigSyncEnable(handle, ref data), logger);
        }

        public void SetAnlgEdgeStartTrigDigSyncEnable(Int32 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigDigSyncEnable(handle, data), logger);
        }

        public void ResetAnlgEdgeStartTrigDigSyncEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigDigSyncEnable(handle), logger);
        }

        #endregion
        #region Analog Multi Edge Channel Start Trigger

        /// <summary>
        /// Reads the multi-edge start trigger source list with the same two-pass size-then-read
        /// loop as GetAnlgEdgeStartTrigDigFltrTimebaseSrc, including the restart on the two special
        /// return codes.
        /// </summary>
        public void GetAnlgMultiEdgeStartTrigSrcs(out string data)
        {
            var bufferSize = 0;
            while (true)
            {
                var buffer = new Utf8.Builder(bufferSize);
                var sizeOrError = Native.DAQmxGetAnlgMultiEdgeStartTrigSrcs(handle, buffer.Bytes, Convert.ToUInt32(bufferSize));

                // Restarting from zero here, instead of throwing, lets the loop continue when
                // either code is returned. Any other negative value goes to ThrowOnError.
                if (sizeOrError == -200234 || sizeOrError == 200026)
                {
                    bufferSize = 0;
                    continue;
                }
                else if (sizeOrError > 0 && bufferSize == 0)
                {
                    bufferSize = sizeOrError;
                    continue;
                }

                data = buffer.ToString();
                DaqException.ThrowOnError(sizeOrError, logger);
                break;
            }
        }

        /// <summary>
        /// Sets the source list as one UTF-8 string. The slopes, levels, hysteresis values and
        /// couplings are set separately through the array methods that follow.
        /// </summary>
        public void SetAnlgMultiEdgeStartTrigSrcs(string data)
        {
            byte[] data_bytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeStartTrigSrcs(handle, data_bytes), logger);
        }

        public void ResetAnlgMultiEdgeStartTrigSrcs()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeStartTrigSrcs(handle), logger);
        }

        /// <summary>
        /// Reads an array of Slope1 values with the same size-then-fill approach as the string
        /// getters, but here the out array itself is the buffer handed to the native call. For
        /// example, a first call with length 0 that returns 4 causes a four-element array to be
        /// allocated and passed with length 4. A return of 0 on that pass then ends the loop.
        /// </summary>
        public void GetAnlgMultiEdgeStartTrigSlopes(out Slope1[] data)
        {
            // Begins at zero so the first native call only reports the element count. arraySize
            // stays zero or a positive native return, which keeps Convert.ToUInt32 from
            // overflowing.
            var arraySize = 0;
            while (true)
            {
                // data is reassigned on each pass, so the caller receives the array from the last
                // call, and its length matches the count passed to the native routine.
                data = new Slope1[arraySize];
                var sizeOrError = Native.DAQmxGetAnlgMultiEdgeStartTrigSlopes(handle, data, Convert.ToUInt32(arraySize));

                // Unlike the string getters, only this one code triggers a restart here. The other
                // code that the string loops handle goes to ThrowOnError in the array getters.
                if (sizeOrError == -200234)
                {
                    // Trace.Assert checks that this code arrives on the zero-length query. If it
                    // is returned after a sized call, the assertion fails with the given message
                    // and the loop still restarts.
                    System.Diagnostics.Trace.Assert(arraySize == 0, "This entry point is not properly following the C APIs contract");
                    // Sets the length back to zero so the next pass is again a count query.
                    arraySize = 0;
                    continue;
                }
                else if (sizeOrError > 0 && arraySize == 0)
                {
                    // The positive count from the query pass becomes the array length for the next
                    // pass. Positive values from a sized pass are not reinterpreted as a new
                    // count.
                    arraySize = sizeOrError;
                    continue;
                }

                // Every result not handled above, including 0 after a successful fill, goes
                // through ThrowOnError before the loop ends.
                DaqException.ThrowOnError(sizeOrError, logger);
                break;
            }
        }

        /// <summary>
        /// The array's Length is sent as the element count, so the native call sees exactly the
        /// values supplied. A null array fails on data.Length before any native call is made.
        /// </summary>
        public void SetAnlgMultiEdgeStartTrigSlopes(Slope1[] data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeStartTrigSlopes(handle, data, Convert.ToUInt32(data.Length)), logger);
        }

        public void ResetAnlgMultiEdgeStartTrigSlopes()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeStartTrigSlopes(handle), logger);
        }

        /// <summary>
        /// Reads the trigger levels as Doubles with the same loop as
        /// GetAnlgMultiEdgeStartTrigSlopes; only the element type differs.
        /// </summary>
        public void GetAnlgMultiEdgeStartTrigLvls(out Double[] data)
        {
            var arraySize = 0;
            while (true)
            {
                // A fresh Double array sized to the current count is created on each pass, and it
                // is empty on the first pass.
                data = new Double[arraySize];
                var sizeOrError = Native.DAQmxGetAnlgMultiEdgeStartTrigLvls(handle, data, Convert.ToUInt32(arraySize));

                if (sizeOrError == -200234)
                {
                    System.Diagnostics.Trace.Assert(arraySize == 0, "This entry point is not properly following the C APIs contract");
                    arraySize = 0;
                    continue;
                }
                else if (sizeOrError > 0 && arraySize == 0)
                {
                    // The count learned on the query pass sets the size of the next array.
                    arraySize = sizeOrError;
                    continue;
                }

                DaqException.ThrowOnError(sizeOrError, logger);
                break;
            }
        }

        /// <summary>
        /// Levels are written as a whole array together with its length.
        /// </summary>
        public void SetAnlgMultiEdgeStartTrigLvls(Double[] data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeStartTrigLvls(handle, data, Convert.ToUInt32(data.Length)), logger);
        }

        public void ResetAnlgMultiEdgeStartTrigLvls()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeStartTrigLvls(handle), logger);
        }

        /// <summary>
        /// Hysteresis values come back through the same count-query-then-fill loop as the levels.
        /// </summary>
        public void GetAnlgMultiEdgeStartTrigHysts(out Double[] data)
        {
            var arraySize = 0;
            while (true)
            {
                data = new Double[arraySize];
                // The array and the count sent with it are both derived from arraySize, so they
                // cannot disagree.
                var sizeOrError = Native.DAQmxGetAnlgMultiEdgeStartTrigHysts(handle, data, Convert.ToUInt32(arraySize));

                if (sizeOrError == -200234)
                {
                    // This is the same assertion as in the slopes getter, and it fails only when
                    // this code follows a sized call.
                    System.Diagnostics.Trace.Assert(arraySize == 0, "This entry point is not properly following the C APIs contract");
                    arraySize = 0;
                    continue;
                }
                else if (sizeOrError > 0 && arraySize == 0)
                {
                    arraySize = sizeOrError;
                    continue;
                }

                DaqException.ThrowOnError(sizeOrError, logger);
                break;
            }
        }

        /// <summary>
        /// Writes all hysteresis values at once, passing data.Length as the count.
        /// </summary>
        public void SetAnlgMultiEdgeStartTrigHysts(Double[] data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeStartTrigHysts(handle, data, Convert.ToUInt32(data.Length)), logger);
        }

        public void ResetAnlgMultiEdgeStartTrigHysts()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeStartTrigHysts(handle), logger);
        }

        /// <summary>
        /// Couplings use the Coupling2 enum as the element type; otherwise the loop is identical to
        /// the other multi-edge array getters.
        /// </summary>
        public void GetAnlgMultiEdgeStartTrigCouplings(out Coupling2[] data)
        {
            var arraySize = 0;
            while (true)
            {
                // new Coupling2[n] yields n elements holding the enum value 0 until the native
                // call fills them.
                data = new Coupling2[arraySize];
                var sizeOrError = Native.DAQmxGetAnlgMultiEdgeStartTrigCouplings(handle, data, Convert.ToUInt32(arraySize));

                if (sizeOrError == -200234)
                {
                    System.Diagnostics.Trace.Assert(arraySize == 0, "This entry point is not properly following the C APIs contract");
                    arraySize = 0;
                    continue;
                }
                else if (sizeOrError > 0 && arraySize == 0)
                {
                    arraySize = sizeOrError;
                    continue;
                }

                DaqException.ThrowOnError(sizeOrError, logger);
                break;
            }
        }

        /// <summary>
        /// The coupling array setter takes its element count from data.Length.
        /// </summary>
        public void SetAnlgMultiEdgeStartTrigCouplings(Coupling2[] data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeStartTrigCouplings(handle, data, Convert.ToUInt32(data.Length)), logger);
        }

        public void ResetAnlgMultiEdgeStartTrigCouplings()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeStartTrigCouplings(handle), logger);
        }

        #endregion
        #region Analog Window Start Trigger

        /// <summary>
        /// The window start trigger source is a string read through the two-pass size query loop
        /// shared with the other string getters.
        /// </summary>
        public void GetAnlgWinStartTrigSrc(out string data)
        {
            var bufferSize = 0;
            while (true)
            {
                var buffer = new Utf8.Builder(bufferSize);
                var sizeOrError = Native.DAQmxGetAnlgWinStartTrigSrc(handle, buffer.Bytes, Convert.ToUInt32(bufferSize));

                // The same two retry codes as in the other string getters send this loop back to a
                // zero-size query.
                if (sizeOrError == -200234 || sizeOrError == 200026)
                {
                    bufferSize = 0;
                    continue;
                }
                else if (sizeOrError > 0 && bufferSize == 0)
                {
                    bufferSize = sizeOrError;
                    continue;
                }

                data = buffer.ToString();
                DaqException.ThrowOnError(sizeOrError, logger);
                break;
            }
        }

        /// <summary>
        /// Converts the source name to UTF-8 bytes before the native call. The byte array is local
        /// and used only for this call.
        /// </summary>
        public void SetAnlgWinStartTrigSrc(string data)
        {
            byte[] data_bytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigSrc(handle, data_bytes), logger);
        }

        public void ResetAnlgWinStartTrigSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigSrc(handle), logger);
        }

        /// <summary>
        /// Reads the window condition as a WindowTriggerCondition1 enum.
        /// </summary>
        public void GetAnlgWinStartTrigWhen(out WindowTriggerCondition1 data)
        {
            // The literal 0 converts implicitly to any enum type, which is what allows the enum
            // out value to be zeroed before it is passed by ref.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigWhen(handle, ref data), logger);
        }

        /// <summary>
        /// The enum is passed as it is, with no check here that it is a defined member of
        /// WindowTriggerCondition1.
        /// </summary>
        public void SetAnlgWinStartTrigWhen(WindowTriggerCondition1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigWhen(handle, data), logger);
        }

        public void ResetAnlgWinStartTrigWhen()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigWhen(handle), logger);
        }

        /// <summary>
        /// Top and bottom of the window are separate Double properties, and nothing in these
        /// methods compares one with the other.
        /// </summary>
        public void GetAnlgWinStartTrigTop(out Double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigTop(handle, ref data), logger);
        }

        public void SetAnlgWinStartTrigTop(Double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigTop(handle, data), logger);
        }

        public void ResetAnlgWinStartTrigTop()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigTop(handle), logger);
        }

        /// <summary>
        /// The bottom of the window is read with the same zero-then-ref pattern as the top.
        /// </summary>
        public void GetAnlgWinStartTrigBtm(out Double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigBtm(handle, ref data), logger);
        }

        public void SetAnlgWinStartTrigBtm(Double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigBtm(handle, data), logger);
        }

        public void ResetAnlgWinStartTrigBtm()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigBtm(handle), logger);
        }

        /// <summary>
        /// Window coupling uses the Coupling2 enum, the same type as the elements of the multi-edge
        /// coupling array.
        /// </summary>
        public void GetAnlgWinStartTrigCoupling(out Coupling2 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigCoupling(handle, ref data), logger);
        }

        public void SetAnlgWinStartTrigCoupling(Coupling2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigCoupling(handle, data), logger);
        }

        public void ResetAnlgWinStartTrigCoupling()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigCoupling(handle), logger);
        }

        /// <summary>
        /// The window trigger's digital filter enable mirrors the analog edge version and is read
        /// as an int.
        /// </summary>
        public void GetAnlgWinStartTrigDigFltrEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigDigFltrEnable(handle, ref data), logger);
        }

        public void SetAnlgWinStartTrigDigFltrEnable(Int32 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigDigFltrEnable(handle, data), logger);
        }

        public void ResetAnlgWinStartTrigDigFltrEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigDigFltrEnable(handle), logger);
        }

        /// <summary>
        /// Minimum pulse width for the window trigger's digital filter, held as a Double.
        /// </summary>
        public void GetAnlgWinStartTrigDigFltrMinPulseWidth(out Double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigDigFltrMinPulseWidth(handle, ref data), logger);
        }

        public void SetAnlgWinStartTrigDigFltrMinPulseWidth(Double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigDigFltrMinPulseWidth(handle, data), logger);
        }

        public void ResetAnlgWinStartTrigDigFltrMinPulseWidth()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigDigFltrMinPulseWidth(handle), logger);
        }

        /// <summary>
        /// Timebase source string for the window trigger's digital filter, fetched with the same
        /// size-query-then-read loop.
        /// </summary>
        public void GetAnlgWinStartTrigDigFltrTimebaseSrc(out string data)
        {
            var bufferSize = 0;
            while (true)
            {
                var buffer = new Utf8.Builder(bufferSize);
                var sizeOrError = Native.DAQmxGetAnlgWinStartTrigDigFltrTimebaseSrc(handle, buffer.Bytes, Convert.ToUInt32(bufferSize));

                // Either of these codes discards the current size and asks again from zero.
                if (sizeOrError == -200234 || sizeOrError == 200026)
                {
                    bufferSize = 0;
                    continue;
                }
                else if (sizeOrError > 0 && bufferSize == 0)
                {
                    bufferSize = sizeOrError;
                    continue;
                }

                // Assigned before ThrowOnError so the out parameter is set on the only path that
                // leaves the loop.
                data = buffer.ToString();
                DaqException.ThrowOnError(sizeOrError, logger);
                break;
            }
        }

        /// <summary>
        /// UTF-8 conversion followed by the native set, as in the other string setters.
        /// </summary>
        public void SetAnlgWinStartTrigDigFltrTimebaseSrc(string data)
        {
            byte[] data_bytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigDigFltrTimebaseSrc(handle, data_bytes), logger);
        }

        public void ResetAnlgWinStartTrigDigFltrTimebaseSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigDigFltrTimebaseSrc(handle), logger);
        }

        /// <summary>
        /// Timebase rate for the window filter, a Double zeroed before the ref call.
        /// </summary>
        public void GetAnlgWinStartTrigDigFltrTimebaseRate(out Double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigDigFltrTimebaseRate(handle, ref data), logger);
        }

        public void SetAnlgWinStartTrigDigFltrTimebaseRate(Double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigDigFltrTimebaseRate(handle, data), logger);
        }

        public void ResetAnlgWinStartTrigDigFltrTimebaseRate()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigDigFltrTimebaseRate(handle), logger);
        }

        /// <summary>
        /// Digital sync enable for the window trigger, read as an int.
        /// </summary>
        public void GetAnlgWinStartTrigDigSyncEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigDigSyncEnable(handle, ref data), logger);
        }

        public void SetAnlgWinStartTrigDigSyncEnable(Int32 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigDigSyncEnable(handle, data), logger);
        }

        public void ResetAnlgWinStartTrigDigSyncEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigDigSyncEnable(handle), logger);
        }

        #endregion
        #region Start Trigger

        /// <summary>
        /// Reads the trigger time as a DateTime by fetching a CVITime from the native call and
        /// converting it with DaqTypeConversion.
        /// </summary>
        public void GetStartTrigTrigWhen(out DateTime data)
        {
            // Declared without a value because the native parameter is out, so the call itself
            // must assign it.
            CVITime cvi_data;
            // The status is held in err instead of being checked at once, so the conversion on the
            // next line runs first.
            var err = Native.DAQmxGetStartTrigTrigWhen(handle, out cvi_data);
            // The conversion runs even when err reports a failure and uses whatever the native
            // call placed in cvi_data. The out parameter is therefore assigned before any
            // exception is raised.
            data = DaqTypeConversion.CVITimeToDateTime(cvi_data);
            // The saved status is checked and raised only after the conversion.
            DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Converts in the opposite direction: the DateTime first becomes a CVITime, which is then
        /// passed by value to the native setter.
        /// </summary>
        public void SetStartTrigTrigWhen(DateTime data)
        {
            // The conversion runs before the native call, so the native setter only ever receives
            // an already converted CVITime.
            CVITime cvi_data = DaqTypeConversion.DateTimeToCVITime(data);
            DaqException.ThrowOnError(Native.DAQmxSetStartTrigTrigWhen(handle, cvi_data), logger);
        }

        public void ResetStartTrigTrigWhen()
        {
            DaqException.ThrowOnError(Native.DAQmxResetStartTrigTrigWhen(handle), logger);
        }

        /// <summary>
        /// Timescale of the start trigger time, read as a Timescale2 enum.
        /// </summary>
        public void GetStartTrigTimescale(out Timescale2 data)
        {
            // Zero is assigned to the enum out value so that it is definitely assigned before
            // being passed by ref.
            data = 0;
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

        /// <summary>
        /// Timestamp enable, an int like the other enable properties.
        /// </summary>
        public void GetStartTrigTimestampEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigTimestampEnable(handle, ref data), logger);
        }

        public void SetStartTrigTimestampEnable(Int32 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetStartTrigTimestampEnable(handle, data), logger);
        }

        public void ResetStartTrigTimestampEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetStartTrigTimestampEnable(handle), logger);
        }

        /// <summary>
        /// Timescale used for the timestamp, a Timescale2 value separate from the trigger time's
        /// timescale.
        /// </summary>
        public void GetStartTrigTimestampTimescale(out Timescale2 data)
        {
            data = 0;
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
        /// Reads the start trigger timestamp with the same fetch, convert, then check order as
        /// GetStartTrigTrigWhen.
        /// </summary>
        public void GetStartTrigTimestampVal(out DateTime data)
        {
            CVITime cvi_data;
            // The status is saved in err so that the conversion comes before the error check.
            var err = Native.DAQmxGetStartTrigTimestampVal(handle, out cvi_data);
            // Converted before ThrowOnError, so data is assigned even when err holds a failure.
            data = DaqTypeConversion.CVITimeToDateTime(cvi_data);
            DaqException.ThrowOnError(err, logger);
        }

        /// <summary>
        /// Start trigger delay as a Double. Its unit is a separate property, read and written by
        /// the DelayUnits methods below.
        /// </summary>
        public void GetStartTrigDelay(out Double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigDelay(handle, ref data), logger);
        }

        public void SetStartTrigDelay(Double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetStartTrigDelay(handle, data), logger);
        }

        public void ResetStartTrigDelay()
        {
            DaqException.ThrowOnError(Native.DAQmxResetStartTrigDelay(handle), logger);
        }

        /// <summary>
        /// Delay units as a DigitalWidthUnits1 enum, zeroed for the ref call.
        /// </summary>
        public void GetStartTrigDelayUnits(out DigitalWidthUnits1 data)
        {
            data = 0;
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

        /// <summary>
        /// Retriggerable flag, read as an int.
        /// </summary>
        public void GetStartTrigRetriggerable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigRetriggerable(handle, ref data), logger);
        }

        /// <summary>
        /// Written as an Int32 with no conversion.
        /// </summary>
        public void SetStartTrigRetriggerable(Int32 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetStartTrigRetriggerable(handle, data), logger);
        }

        public void ResetStartTrigRetriggerable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetStartTrigRetriggerable(handle), logger);
        }

        /// <summary>
        /// Trigger window as a Double, zeroed before the ref call.
        /// </summary>
        public void GetStartTrigTrigWin(out Double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigTrigWin(handle, ref data), logger);
        }

        public void SetStartTrigTrigWin(Double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetStartTrigTrigWin(handle, data), logger);
        }

        public void ResetStartTrigTrigWin()
        {
            DaqException.ThrowOnError(Native.DAQmxResetStartTrigTrigWin(handle), logger);
        }

        /// <summary>
        /// Retrigger window, using the same Double pattern.
        /// </summary>
        public void GetStartTrigRetriggerWin(out Double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigRetriggerWin(handle, ref data), logger);
        }

        public void SetStartTrigRetriggerWin(Double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetStartTrigRetriggerWin(handle, data), logger);
        }

        public void ResetStartTrigRetriggerWin()
        {
            DaqException.ThrowOnError(Native.DAQmxResetStartTrigRetriggerWin(handle), logger);
        }

        /// <summary>
        /// Maximum number of triggers to detect, an unsigned 32-bit count. Zero is a valid starting
        /// value for the ref parameter.
        /// </summary>
        public void GetStartTrigMaxNumTrigsToDetect(out UInt32 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigMaxNumTrigsToDetect(handle, ref data), logger);
        }

        /// <summary>
        /// Because the parameter is a UInt32, a negative count cannot be passed.
        /// </summary>
        public void SetStartTrigMaxNumTrigsToDetect(UInt32 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetStartTrigMaxNumTrigsToDetect(handle, data), logger);
        }

        public void ResetStartTrigMaxNumTrigsToDetect()
        {
            DaqException.ThrowOnError(Native.DAQmxResetStartTrigMaxNumTrigsToDetect(handle), logger);
        }

        #endregion
        #region Reference Trigger Settings

        /// <summary>
        /// Reference trigger type as a TriggerType8 enum.
        /// </summary>
        public void GetRefTrigType(out TriggerType8 data)
        {
            data = 0;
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

        /// <summary>
        /// Pretrigger sample count as a UInt32.
        /// </summary>
        public void GetRefTrigPretrigSamples(out UInt32 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetRefTrigPretrigSamples(handle, ref data), logger);
        }

        /// <summary>
        /// The count is written without any check against other task settings in this method.
        /// </summary>
        public void SetRefTrigPretrigSamples(UInt32 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRefTrigPretrigSamples(handle, data), logger);
        }

        public void ResetRefTrigPretrigSamples()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRefTrigPretrigSamples(handle), logger);
        }

        /// <summary>
        /// Reads the reference trigger terminal through the same two-pass size query loop as the
        /// other string getters.
        /// </summary>
        public void GetRefTrigTerm(out string data)
        {
            var bufferSize = 0;
            while (true)
            {
                var buffer = new Utf8.Builder(bufferSize);
                // The first pass sends a zero-length buffer together with a size of 0.
                var sizeOrError = Native.DAQmxGetRefTrigTerm(handle, buffer.Bytes, Convert.ToUInt32(bufferSize));

                if (sizeOrError == -200234 || sizeOrError == 200026)
                {
                    bufferSize = 0;
                    continue;
                }
                else if (sizeOrError > 0 && bufferSize == 0)
                {
                    // A positive return on the zero-size pass becomes the buffer length.
                    bufferSize = sizeOrError;
                    continue;
                }

                // The text is taken before the status check, as in the other string loops.
                data = buffer.ToString();
                DaqException.ThrowOnError(sizeOrError, logger);
                break;
            }
        }
        #endregion
        #region Digital Edge Reference Trigger

        /// <summary>
        /// Digital edge reference trigger source, a string read with the size-query-then-read loop.
        /// </summary>
        public void GetDigEdgeRefTrigSrc(out string data)
        {
            var bufferSize = 0;
            while (true)
            {
                var buffer = new Utf8.Builder(bufferSize);
                var sizeOrError = Native.DAQmxGetDigEdgeRefTrigSrc(handle, buffer.Bytes, Convert.ToUInt32(bufferSize));

                // Either of these two codes restarts the size query.
                if (sizeOrError == -200234 || sizeOrError == 200026)
                {
                    bufferSize = 0;
                    continue;
                }
                else if (sizeOrError > 0 && bufferSize == 0)
                {
                    bufferSize = sizeOrError;
                    continue;
                }

                data = buffer.ToString();
                DaqException.ThrowOnError(sizeOrError, logger);
                break;
            }
        }

        /// <summary>
        /// Encodes the source as UTF-8 bytes and hands them to the native setter.
        /// </summary>
        public void SetDigEdgeRefTrigSrc(string data)
        {
            byte[] data_bytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeRefTrigSrc(handle, data_bytes), logger);
        }

        public void ResetDigEdgeRefTrigSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeRefTrigSrc(handle), logger);
        }

        /// <summary>
        /// Reference trigger edge as an Edge1 enum, which the literal 0 initialises for the ref
        /// call.
        /// </summary>
        public void GetDigEdgeRefTrigEdge(out Edge1 data)
        {
            data = 0;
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

        /// <summary>
        /// Digital filter enable for the reference edge trigger, read as an int.
        /// </summary>
        public void GetDigEdgeRefTrigDigFltrEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDigEdgeRefTrigDigFltrEnable(handle, ref data), logger);
        }

        public void SetDigEdgeRefTrigDigFltrEnable(Int32 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeRefTrigDigFltrEnable(handle, data), logger);
        }

        public void ResetDigEdgeRefTrigDigFltrEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeRefTrigDigFltrEnable(handle), logger);
        }

        /// <summary>
        /// Minimum pulse width for the reference edge filter, as a Double.
        /// </summary>
        public void GetDigEdgeRefTrigDigFltrMinPulseWidth(out Double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDigEdgeRefTrigDigFltrMinPulseWidth(handle, ref data), logger);
        }

        public void SetDigEdgeRefTrigDigFltrMinPulseWidth(Double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeRefTrigDigFltrMinPulseWidth(handle, data), logger);
        }

        public void ResetDigEdgeRefTrigDigFltrMinPulseWidth()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeRefTrigDigFltrMinPulseWidth(handle), logger);
        }

        /// <summary>
        /// Filter timebase source for the reference edge trigger, read through the same string
        /// loop.
        /// </summary>
        public void GetDigEdgeRefTrigDigFltrTimebaseSrc(out string data)
        {
            var bufferSize = 0;
            while (true)
            {
                var buffer = new Utf8.Builder(bufferSize);
                var sizeOrError = Native.DAQmxGetDigEdgeRefTrigDigFltrTimebaseSrc(handle, buffer.Bytes, Convert.ToUInt32(bufferSize));

                // A fresh zero-size query follows either of these codes.
                if (sizeOrError == -200234 || sizeOrError == 200026)
                {
                    bufferSize = 0;
                    continue;
                }
                else if (sizeOrError > 0 && bufferSize == 0)
                {
                    bufferSize = sizeOrError;
                    continue;
                }

                data = buffer.ToString();
                DaqException.ThrowOnError(sizeOrError, logger);
                break;
            }
        }

        /// <summary>
        /// Encodes to UTF-8, then sets.
        /// </summary>
        public void SetDigEdgeRefTrigDigFltrTimebaseSrc(string data)
        {
            byte[] data_bytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeRefTrigDigFltrTimebaseSrc(handle, data_bytes), logger);
        }

        public void ResetDigEdgeRefTrigDigFltrTimebaseSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeRefTrigDigFltrTimebaseSrc(handle), logger);
        }

        /// <summary>
        /// Filter timebase rate for the reference edge trigger, as a Double.
        /// </summary>
        public void GetDigEdgeRefTrigDigFltrTimebaseRate(out Double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDigEdgeRefTrigDigFltrTimebaseRate(handle, ref data), logger);
        }

        public void SetDigEdgeRefTrigDigFltrTimebaseRate(Double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeRefTrigDigFltrTimebaseRate(handle, data), logger);
        }

        public void ResetDigEdgeRefTrigDigFltrTimebaseRate()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeRefTrigDigFltrTimebaseRate(handle), logger);
        }

        /// <summary>
        /// Sync enable for the reference edge trigger, read as an int.
        /// </summary>
        public void GetDigEdgeRefTrigDigSyncEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDigEdgeRefTrigDigSyncEnable(handle, ref data), logger);
        }

        public void SetDigEdgeRefTrigDigSyncEnable(Int32 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeRefTrigDigSyncEnable(handle, data), logger);
        }

        public void ResetDigEdgeRefTrigDigSyncEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeRefTrigDigSyncEnable(handle), logger);
        }

        #endregion
        #region Digital Pattern Reference Trigger

        /// <summary>
        /// Digital pattern reference trigger source, read by a size query followed by a sized read.
        /// </summary>
        public void GetDigPatternRefTrigSrc(out string data)
        {
            var bufferSize = 0;
            while (true)
            {
                var buffer = new Utf8.Builder(bufferSize);
                var sizeOrError = Native.DAQmxGetDigPatternRefTrigSrc(handle, buffer.Bytes, Convert.ToUInt32(bufferSize));

                if (sizeOrError == -200234 || sizeOrError == 200026)
                {
                    bufferSize = 0;
                    continue;
                }
                else if (sizeOrError > 0 && bufferSize == 0)
                {
                    bufferSize = sizeOrError;
                    continue;
                }

                data = buffer.ToString();
                DaqException.ThrowOnError(sizeOrError, logger);
                break;
            }
        }

        /// <summary>
        /// The source string is encoded to UTF-8 before the call.
        /// </summary>
        public void SetDigPatternRefTrigSrc(string data)
        {
            byte[] data_bytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetDigPatternRefTrigSrc(handle, data_bytes), logger);
        }

        public void ResetDigPatternRefTrigSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigPatternRefTrigSrc(handle), logger);
        }

        /// <summary>
        /// The pattern is also a string, fetched with the same two-pass loop. Its text is returned
        /// as the native call wrote it, with no parsing in this method.
        /// </summary>
        public void GetDigPatternRefTrigPattern(out string data)
        {
            var bufferSize = 0;
            while (true)
            {
                var buffer = new Utf8.Builder(bufferSize);
                // The first pass sends size 0 to learn the length of the pattern text.
                var sizeOrError = Native.DAQmxGetDigPatternRefTrigPattern(handle, buffer.Bytes, Convert.ToUInt32(bufferSize));

                if (sizeOrError == -200234 || sizeOrError == 200026)
                {
                    bufferSize = 0;
                    continue;
                }
                else if (sizeOrError > 0 && bufferSize == 0)
                {
                    bufferSize = sizeOrError;
                    continue;
                }

                // Assigned before the status check.
                data = buffer.ToString();
                DaqException.ThrowOnError(sizeOrError, logger);
                break;
            }
        }

        /// <summary>
        /// The pattern text is encoded as UTF-8 and passed on without validation in this method.
        /// </summary>
        public void SetDigPatternRefTrigPattern(string data)
        {
            byte[] data_bytes = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetDigPatternRefTrigPattern(handle, data_bytes), logger);
        }

        public void ResetDigPatternRefTrigPattern()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigPatternRefTrigPattern(handle), logger);
        }

        /// <summary>
        /// Pattern condition as a DigitalPatternCondition1 enum.
        /// </summary>
        public void GetDigPatternRefTrigWhen(out DigitalPatternCondition1 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDigPatternRefTrigWhen(handle, ref data), logger);
        }

        /// <summary>
        /// The enum is passed straight to the native setter.
        /// </summary>
        public void SetDigPatternRefTrigWhen(DigitalPatternCondition1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigPatternRefTrigWhen(handle, data), logger);
        }

        public void ResetDigPatternRefTrigWhen()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigPatternRefTrigWhen(handle), logger);
        }
        #endregion
        #region Analog Edge Reference Trigger

        /// <summary>
        /// Analog edge reference trigger source, the last string property here, read with the same
        /// two-pass loop.
        /// </summary>
        public void GetAnlgEdgeRefTrigSrc(out string data)
        {
            var bufferSize = 0;
            while (true)
            {
                var buffer = new Utf8.Builder(bufferSize);
                // The native call reports a size when bufferSize is 0 and fills the buffer
                // otherwise.
                var sizeOrError = Native.DAQmxGetAnlgEdgeRefTrigSrc(handle, buffer.Bytes, Convert.ToUInt32(bufferSize));

                if (sizeOrError == -200234 || sizeOrError == 200026)
                {
                    bufferSize = 0;
                    continue;
                }
                else if (sizeOrError > 0 && bufferSize == 0)
                {
                    bufferSize = sizeOrError;
                    continue;
                }

                // The buffer's text becomes the out value before ThrowOnError checks the final
                // status.
                data = buffer.ToString();
                DaqException.ThrowOnError(sizeOrError, logger);
                break;
            }
        }
        #endregion
        #endregion
    }
}
