/*
 * Reads, writes and resets the start-trigger and reference-trigger properties of a DAQmx task by
 * forwarding each call to the matching Native function along with the task's handle. Every method
 * passes the native status code to DaqException.ThrowOnError together with the task's logger, so
 * any failure handling happens in one place. Scalar and enum values go straight through a ref or
 * by-value parameter. String getters first ask the native side how large a buffer they need and
 * then fetch into a buffer of that size, and array getters do the same. Time values are converted
 * between CVIAbsoluteTime and either PrecisionDateTime or DateTime through DaqTypeConversion.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    using System;
    using NationalInstruments.DAQmx.Api;

    internal partial class DaqTask: IDaqTask, IDisposable
    {
        /// <summary>
        /// Reads a string property in two native calls. The first call passes a zero-length buffer,
        /// and a positive return is taken as the buffer size the data needs. The second call passes
        /// a buffer of that size to be filled. The loop can also begin again from a zero-size
        /// query, so on return data holds whatever the last pass produced.
        /// </summary>
        public virtual void GetDigPatternStartTrigSrc(out string data)
        {
            int __returnValue;
            // Starts at zero, so the first native call only asks for the size. The code only ever
            // sets this to zero or to a positive return value, so the unchecked uint casts below
            // can never wrap to a huge count.
            int __arraySize = 0;
            Utf8.Builder __dataTemp;

            // Query the required size first, then fetch the string.
            // Start over if the size changed in between.
            for (;;)
            {
                // A new builder is made on each pass, so the native call always gets a buffer
                // whose length matches the count passed beside it. On the first pass both are
                // zero.
                __dataTemp = new Utf8.Builder(__arraySize);
                // The buffer length is passed as a uint next to the bytes, so the native side can
                // be told the real capacity of the buffer.
                __returnValue = Native.DAQmxGetDigPatternStartTrigSrc(handle, __dataTemp.Bytes, unchecked((uint)__arraySize));

                // These two status codes are handled apart from every other value: rather than
                // ending the loop, they send it back to a zero-size query, even on the sized pass.
                if (__returnValue != -200234 && __returnValue != 200026)
                {
                    // Ends the loop when the status is zero or negative, or when this was already
                    // the sized pass. For example, if the first pass returns 25, the size becomes
                    // 25; if the second pass then returns 0, the loop ends with a filled 25-byte
                    // builder. If the first pass returns a negative status, the loop ends at once
                    // with an empty builder.
                    if (__returnValue <= 0 || __arraySize != 0)
                    {
                        break;
                    }

                    // A positive return from the size query becomes the buffer length for the next
                    // pass.
                    __arraySize = __returnValue;
                }
                else
                {
                    // Going back to zero makes the next pass a fresh size query, so a stale length
                    // is never reused.
                    __arraySize = 0;
                }
            }

            // data is assigned before the status is checked, so the out parameter is set even when
            // ThrowOnError then throws. On a failed first pass it is built from an empty builder.
            data = __dataTemp.ToString();
            // The status checked here comes from whichever pass ended the loop. On the sized pass
            // a positive return also ends the loop, and that value is what gets checked here.
            DaqException.ThrowOnError(__returnValue, logger);
        }

        /// <summary>
        /// Writes the string property. The managed string is turned into a byte array before the
        /// native call.
        /// </summary>
        public virtual void SetDigPatternStartTrigSrc(string data)
        {
            // Utf8.ConvertString supplies the encoded bytes. No length is passed with them, so the
            // native side finds the end of the string within the array itself.
            byte[] _data = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetDigPatternStartTrigSrc(handle, _data), logger);
        }

        /// <summary>
        /// Reset sends only the handle, and its only result is the status that is checked.
        /// </summary>
        public virtual void ResetDigPatternStartTrigSrc() { DaqException.ThrowOnError(Native.DAQmxResetDigPatternStartTrigSrc(handle), logger); }

        /// <summary>
        /// Uses the same size-then-fetch loop as GetDigPatternStartTrigSrc, this time for the
        /// pattern string.
        /// </summary>
        public virtual void GetDigPatternStartTrigPattern(out string data)
        {
            int __returnValue;
            int __arraySize = 0;
            Utf8.Builder __dataTemp;

            // Query the required size first, then fetch the string.
            // Start over if the size changed in between.
            for (;;)
            {
                // The buffer is sized by the previous pass; on the first pass it is zero-length.
                __dataTemp = new Utf8.Builder(__arraySize);
                __returnValue = Native.DAQmxGetDigPatternStartTrigPattern(handle, __dataTemp.Bytes, unchecked((uint)__arraySize));

                // The same two codes restart the loop from a zero-size query.
                if (__returnValue != -200234 && __returnValue != 200026)
                {
                    // Zero or negative, or any status on the sized pass, ends the loop.
                    if (__returnValue <= 0 || __arraySize != 0)
                    {
                        break;
                    }

                    __arraySize = __returnValue;
                }
                else
                {
                    __arraySize = 0;
                }
            }

            // The out string is set before the status check runs.
            data = __dataTemp.ToString();
            DaqException.ThrowOnError(__returnValue, logger);
        }

        /// <summary>
        /// The pattern is passed to the native call as UTF-8 bytes, the same way the source string
        /// is in SetDigPatternStartTrigSrc.
        /// </summary>
        public virtual void SetDigPatternStartTrigPattern(string data)
        {
            byte[] _data = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetDigPatternStartTrigPattern(handle, _data), logger);
        }

        public virtual void ResetDigPatternStartTrigPattern() { DaqException.ThrowOnError(Native.DAQmxResetDigPatternStartTrigPattern(handle), logger); }

        /// <summary>
        /// Reads an enum property through a ref parameter.
        /// </summary>
        public virtual void GetDigPatternStartTrigWhen(out DigitalPatternCondition1 data)
        {
            // A ref argument must be definitely assigned before the call, and an enum accepts the
            // literal 0. The caller sees 0 if the native call does not write the value.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDigPatternStartTrigWhen(handle, ref data), logger);
        }

        /// <summary>
        /// The enum value goes to the native call as it is, with no range check in this layer.
        /// </summary>
        public virtual void SetDigPatternStartTrigWhen(DigitalPatternCondition1 data) { DaqException.ThrowOnError(Native.DAQmxSetDigPatternStartTrigWhen(handle, data), logger); }

        public virtual void ResetDigPatternStartTrigWhen() { DaqException.ThrowOnError(Native.DAQmxResetDigPatternStartTrigWhen(handle), logger); }

        /// <summary>
        /// Reads the analog edge trigger's source string with the two-pass size query and fetch.
        /// </summary>
        public virtual void GetAnlgEdgeStartTrigSrc(out string data)
        {
            int __returnValue;
            int __arraySize = 0;
            Utf8.Builder __dataTemp;

            // Query the required size first, then fetch the string.
            // Start over if the size changed in between.
            for (;;)
            {
                // The builder length follows __arraySize: zero when asking for the size, and the
                // returned size when fetching.
                __dataTemp = new Utf8.Builder(__arraySize);
                __returnValue = Native.DAQmxGetAnlgEdgeStartTrigSrc(handle, __dataTemp.Bytes, unchecked((uint)__arraySize));

                // Either of these two codes resets the size to zero and repeats the query.
                if (__returnValue != -200234 && __returnValue != 200026)
                {
                    // For example, a first-pass return of 12 leads to a 12-byte fetch. A zero or
                    // negative return on the first pass ends the loop with an empty result.
                    if (__returnValue <= 0 || __arraySize != 0)
                    {
                        break;
                    }

                    __arraySize = __returnValue;
                }
                else
                {
                    __arraySize = 0;
                }
            }

            // The out string is set from the builder before any exception can be thrown.
            data = __dataTemp.ToString();
            DaqException.ThrowOnError(__returnValue, logger);
        }

        /// <summary>
        /// The string is converted to a byte array before it is handed to the native setter.
        /// </summary>
        public virtual void SetAnlgEdgeStartTrigSrc(string data)
        {
            byte[] _data = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigSrc(handle, _data), logger);
        }

        public virtual void ResetAnlgEdgeStartTrigSrc() { DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigSrc(handle), logger); }

        /// <summary>
        /// The slope enum starts at 0 so it can be passed by ref. The caller sees 0 if the native
        /// call does not write it.
        /// </summary>
        public virtual void GetAnlgEdgeStartTrigSlope(out Slope1 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeStartTrigSlope(handle, ref data), logger);
        }

        public virtual void SetAnlgEdgeStartTrigSlope(Slope1 data) { DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigSlope(handle, data), logger); }

        public virtual void ResetAnlgEdgeStartTrigSlope() { DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigSlope(handle), logger); }

        /// <summary>
        /// Reads the trigger level as a double through a ref parameter that starts at 0.
        /// </summary>
        public virtual void GetAnlgEdgeStartTrigLvl(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeStartTrigLvl(handle, ref data), logger);
        }

        /// <summary>
        /// The level passes through unchanged, with no range check here.
        /// </summary>
        public virtual void SetAnlgEdgeStartTrigLvl(double data) { DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigLvl(handle, data), logger); }

        public virtual void ResetAnlgEdgeStartTrigLvl() { DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigLvl(handle), logger); }

        /// <summary>
        /// Reads the hysteresis as a double in the same ref-initialised way.
        /// </summary>
        public virtual void GetAnlgEdgeStartTrigHyst(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeStartTrigHyst(handle, ref data), logger);
        }

        public virtual void SetAnlgEdgeStartTrigHyst(double data) { DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigHyst(handle, data), logger); }

        public virtual void ResetAnlgEdgeStartTrigHyst() { DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigHyst(handle), logger); }

        /// <summary>
        /// Reads the coupling enum. It is the same Coupling2 type used by the window-trigger and
        /// multi-edge coupling methods.
        /// </summary>
        public virtual void GetAnlgEdgeStartTrigCoupling(out Coupling2 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeStartTrigCoupling(handle, ref data), logger);
        }

        public virtual void SetAnlgEdgeStartTrigCoupling(Coupling2 data) { DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigCoupling(handle, data), logger); }

        public virtual void ResetAnlgEdgeStartTrigCoupling() { DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigCoupling(handle), logger); }

        /// <summary>
        /// The enable flag is carried as an int in both directions. This layer does not turn it
        /// into a bool, so any nonzero value reaches the native call as given.
        /// </summary>
        public virtual void GetAnlgEdgeStartTrigDigFltrEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeStartTrigDigFltrEnable(handle, ref data), logger);
        }

        public virtual void SetAnlgEdgeStartTrigDigFltrEnable(int data) { DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigDigFltrEnable(handle, data), logger); }

        public virtual void ResetAnlgEdgeStartTrigDigFltrEnable() { DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigDigFltrEnable(handle), logger); }

        /// <summary>
        /// Reads the filter's minimum pulse width as a double through a ref parameter that starts
        /// at 0.
        /// </summary>
        public virtual void GetAnlgEdgeStartTrigDigFltrMinPulseWidth(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeStartTrigDigFltrMinPulseWidth(handle, ref data), logger);
        }

        public virtual void SetAnlgEdgeStartTrigDigFltrMinPulseWidth(double data) { DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigDigFltrMinPulseWidth(handle, data), logger); }

        public virtual void ResetAnlgEdgeStartTrigDigFltrMinPulseWidth() { DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigDigFltrMinPulseWidth(handle), logger); }

        /// <summary>
        /// Reads the filter's timebase source string with the same size-then-fetch loop as the
        /// other string getters.
        /// </summary>
        public virtual void GetAnlgEdgeStartTrigDigFltrTimebaseSrc(out string data)
        {
            int __returnValue;
            int __arraySize = 0;
            Utf8.Builder __dataTemp;

            // Query the required size first, then fetch the string.
            // Start over if the size changed in between.
            for (;;)
            {
                __dataTemp = new Utf8.Builder(__arraySize);
                // The length passed is the builder's size, so the native side is never told it has
                // more room than the buffer holds.
                __returnValue = Native.DAQmxGetAnlgEdgeStartTrigDigFltrTimebaseSrc(handle, __dataTemp.Bytes, unchecked((uint)__arraySize));

                // Here too, the two listed codes restart from a zero-size query.
                if (__returnValue != -200234 && __returnValue != 200026)
                {
                    // The loop ends on a zero or negative status, or after the sized pass.
                    if (__returnValue <= 0 || __arraySize != 0)
                    {
                        break;
                    }

                    __arraySize = __returnValue;
                }
                else
                {
                    __arraySize = 0;
                }
            }

            // The result is taken from the last builder made, before the status is checked.
            data = __dataTemp.ToString();
            DaqException.ThrowOnError(__returnValue, logger);
        }

        public virtual void SetAnlgEdgeStartTrigDigFltrTimebaseSrc(string data)
        {
            byte[] _data = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigDigFltrTimebaseSrc(handle, _data), logger);
        }

        public virtual void ResetAnlgEdgeStartTrigDigFltrTimebaseSrc() { DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigDigFltrTimebaseSrc(handle), logger); }

        /// <summary>
        /// Reads the filter timebase rate as a double.
        /// </summary>
        public virtual void GetAnlgEdgeStartTrigDigFltrTimebaseRate(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeStartTrigDigFltrTimebaseRate(handle, ref data), logger);
        }

        public virtual void SetAnlgEdgeStartTrigDigFltrTimebaseRate(double data) { DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigDigFltrTimebaseRate(handle, data), logger); }

        public virtual void ResetAnlgEdgeStartTrigDigFltrTimebaseRate() { DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigDigFltrTimebaseRate(handle), logger); }

        /// <summary>
        /// Reads the synchronisation flag as an int, with no change to bool.
        /// </summary>
        public virtual void GetAnlgEdgeStartTrigDigSyncEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeStartTrigDigSyncEnable(handle, ref data), logger);
        }

        public virtual void SetAnlgEdgeStartTrigDigSyncEnable(int data) { DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeStartTrigDigSyncEnable(handle, data), logger); }

        public virtual void ResetAnlgEdgeStartTrigDigSyncEnable() { DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeStartTrigDigSyncEnable(handle), logger); }

        /// <summary>
        /// Reads the sources of the multi-edge trigger as a single string, using the two-pass
        /// string read.
        /// </summary>
        public virtual void GetAnlgMultiEdgeStartTrigSrcs(out string data)
        {
            int __returnValue;
            int __arraySize = 0;
            Utf8.Builder __dataTemp;

            // Query the required size first, then fetch the string.
            // Start over if the size changed in between.
            for (;;)
            {
                __dataTemp = new Utf8.Builder(__arraySize);
                // The first pass passes a zero-length buffer and a count of zero.
                __returnValue = Native.DAQmxGetAnlgMultiEdgeStartTrigSrcs(handle, __dataTemp.Bytes, unchecked((uint)__arraySize));

                // These two codes send the loop back to a size query, and any other code goes on
                // to the checks below.
                if (__returnValue != -200234 && __returnValue != 200026)
                {
                    // A positive size on the first pass leads to one more pass. Anything else ends
                    // the loop.
                    if (__returnValue <= 0 || __arraySize != 0)
                    {
                        break;
                    }

                    __arraySize = __returnValue;
                }
                else
                {
                    __arraySize = 0;
                }
            }

            // The out string is set even if the status check then throws.
            data = __dataTemp.ToString();
            DaqException.ThrowOnError(__returnValue, logger);
        }

        /// <summary>
        /// Writes the list of sources as one UTF-8 byte array.
        /// </summary>
        public virtual void SetAnlgMultiEdgeStartTrigSrcs(string data)
        {
            byte[] _data = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeStartTrigSrcs(handle, _data), logger);
        }

        public virtual void ResetAnlgMultiEdgeStartTrigSrcs() { DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeStartTrigSrcs(handle), logger); }

        /// <summary>
        /// Reads an array of slopes in the same two-pass way. The first call with a zero-length
        /// array returns the element count, and the second call fills an array of that length.
        /// Unlike the string getters, only the code -200234 restarts the loop here, so 200026 falls
        /// through to the ordinary checks.
        /// </summary>
        public virtual void GetAnlgMultiEdgeStartTrigSlopes(out Slope1[] data)
        {
            // The count starts at zero, so the first pass is a count query. It only ever holds
            // zero or a positive return, so the uint cast below cannot wrap.
            int __arraySize = 0;
            int __returnValue;
            for (;;)
            {
                // A new array is made on each pass, so its length always matches the count passed
                // with it.
                Slope1[] __dataTemp = new Slope1[__arraySize];
                // data is assigned on every pass, so the out array holds the last buffer even if
                // the loop ends on an error. In that case it may be zero-length.
                data = __dataTemp;
                __returnValue = Native.DAQmxGetAnlgMultiEdgeStartTrigSlopes(handle, __dataTemp, unchecked((uint)(__arraySize)));

                // This code resets the count so the next pass queries it again.
                if (__returnValue == -200234)
                {
                    __arraySize = 0;
                }
                else
                {
                    // For example, if the first pass returns 3, the second pass gets a Slope1[3]
                    // to fill. If it returns 0, the loop ends with that array in data. A zero or
                    // negative status on the first pass leaves an empty array.
                    if (__returnValue <= 0 || __arraySize != 0)
                    {
                        break;
                    }

                    __arraySize = __returnValue;
                }
            }

            // The status from the pass that ended the loop is checked after data is already set.
            DaqException.ThrowOnError(__returnValue, logger);
        }

        /// <summary>
        /// Writes the slope array along with its element count.
        /// </summary>
        public virtual void SetAnlgMultiEdgeStartTrigSlopes(Slope1[] data)
        {
            int __arraySize;
            // A null array is sent as null with a count of zero, so passing null does not fail in
            // this method itself.
            if (data != null)
            {
                __arraySize = data.Length;
            }
            else
            {
                __arraySize = 0;
            }

            // Length is never negative, so the unchecked uint cast keeps the value as it is.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeStartTrigSlopes(handle, data, unchecked((uint)__arraySize)), logger);
        }

        public virtual void ResetAnlgMultiEdgeStartTrigSlopes() { DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeStartTrigSlopes(handle), logger); }

        /// <summary>
        /// Reads the levels array with the same count-then-fill loop as
        /// GetAnlgMultiEdgeStartTrigSlopes, restarting only on -200234.
        /// </summary>
        public virtual void GetAnlgMultiEdgeStartTrigLvls(out double[] data)
        {
            int __arraySize = 0;
            int __returnValue;
            for (;;)
            {
                // A fresh double array sized by the last count query is made on each pass.
                double[] __dataTemp = new double[__arraySize];
                data = __dataTemp;
                __returnValue = Native.DAQmxGetAnlgMultiEdgeStartTrigLvls(handle, __dataTemp, unchecked((uint)(__arraySize)));

                // Only this code makes the loop query the count again.
                if (__returnValue == -200234)
                {
                    __arraySize = 0;
                }
                else
                {
                    // The loop ends on a zero or negative status, or after the filling pass.
                    if (__returnValue <= 0 || __arraySize != 0)
                    {
                        break;
                    }

                    __arraySize = __returnValue;
                }
            }

            DaqException.ThrowOnError(__returnValue, logger);
        }

        /// <summary>
        /// Writes the levels array. A null array is sent as null with a count of zero.
        /// </summary>
        public virtual void SetAnlgMultiEdgeStartTrigLvls(double[] data)
        {
            int __arraySize;
            if (data != null)
            {
                __arraySize = data.Length;
            }
            else
            {
                __arraySize = 0;
            }

            DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeStartTrigLvls(handle, data, unchecked((uint)__arraySize)), logger);
        }

        public virtual void ResetAnlgMultiEdgeStartTrigLvls() { DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeStartTrigLvls(handle), logger); }

        /// <summary>
        /// Reads the hysteresis array with the same two-pass count and fill.
        /// </summary>
        public virtual void GetAnlgMultiEdgeStartTrigHysts(out double[] data)
        {
            int __arraySize = 0;
            int __returnValue;
            for (;;)
            {
                double[] __dataTemp = new double[__arraySize];
                // The out array is set before each native call, so it is always assigned when the
                // method returns or throws.
                data = __dataTemp;
                __returnValue = Native.DAQmxGetAnlgMultiEdgeStartTrigHysts(handle, __dataTemp, unchecked((uint)(__arraySize)));

                if (__returnValue == -200234)
                {
                    __arraySize = 0;
                }
                else
                {
                    // A first-pass return of 4, for example, leads to a second call with a
                    // four-element array.
                    if (__returnValue <= 0 || __arraySize != 0)
                    {
                        break;
                    }

                    __arraySize = __returnValue;
                }
            }

            DaqException.ThrowOnError(__returnValue, logger);
        }

        /// <summary>
        /// Writes the hysteresis array with its length, or null with a count of zero.
        /// </summary>
        public virtual void SetAnlgMultiEdgeStartTrigHysts(double[] data)
        {
            int __arraySize;
            if (data != null)
            {
                __arraySize = data.Length;
            }
            else
            {
                __arraySize = 0;
            }

            DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeStartTrigHysts(handle, data, unchecked((uint)__arraySize)), logger);
        }

        public virtual void ResetAnlgMultiEdgeStartTrigHysts() { DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeStartTrigHysts(handle), logger); }

        /// <summary>
        /// Reads the couplings array in the same way. Its element type, Coupling2, matches the
        /// single-value coupling properties.
        /// </summary>
        public virtual void GetAnlgMultiEdgeStartTrigCouplings(out Coupling2[] data)
        {
            int __arraySize = 0;
            int __returnValue;
            for (;;)
            {
                Coupling2[] __dataTemp = new Coupling2[__arraySize];
                data = __dataTemp;
                // The count passed always equals the length of the array passed with it.
                __returnValue = Native.DAQmxGetAnlgMultiEdgeStartTrigCouplings(handle, __dataTemp, unchecked((uint)(__arraySize)));

                if (__returnValue == -200234)
                {
                    __arraySize = 0;
                }
                else
                {
                    // The loop ends on a zero or negative status, or once the filling pass has
                    // run.
                    if (__returnValue <= 0 || __arraySize != 0)
                    {
                        break;
                    }

                    __arraySize = __returnValue;
                }
            }

            DaqException.ThrowOnError(__returnValue, logger);
        }

        /// <summary>
        /// Writes the couplings array. A null array goes to the native call as null with a count of
        /// zero.
        /// </summary>
        public virtual void SetAnlgMultiEdgeStartTrigCouplings(Coupling2[] data)
        {
            int __arraySize;
            if (data != null)
            {
                __arraySize = data.Length;
            }
            else
            {
                __arraySize = 0;
            }

            DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeStartTrigCouplings(handle, data, unchecked((uint)__arraySize)), logger);
        }

        public virtual void ResetAnlgMultiEdgeStartTrigCouplings() { DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeStartTrigCouplings(handle), logger); }

        /// <summary>
        /// Reads the window trigger's source string with the size-then-fetch loop.
        /// </summary>
        public virtual void GetAnlgWinStartTrigSrc(out string data)
        {
            int __returnValue;
            int __arraySize = 0;
            Utf8.Builder __dataTemp;

            // Query the required size first, then fetch the string.
            // Start over if the size changed in between.
            for (;;)
            {
                __dataTemp = new Utf8.Builder(__arraySize);
                // This pass uses a buffer whose size came from the previous query.
                __returnValue = Native.DAQmxGetAnlgWinStartTrigSrc(handle, __dataTemp.Bytes, unchecked((uint)__arraySize));

                // The two listed codes restart the loop from a size query.
                if (__returnValue != -200234 && __returnValue != 200026)
                {
                    // A positive size on the first pass leads to one fetch. Any status after the
                    // fetch ends the loop.
                    if (__returnValue <= 0 || __arraySize != 0)
                    {
                        break;
                    }

                    __arraySize = __returnValue;
                }
                else
                {
                    __arraySize = 0;
                }
            }

            // The out string is taken from the builder before the status check.
            data = __dataTemp.ToString();
            DaqException.ThrowOnError(__returnValue, logger);
        }

        /// <summary>
        /// Writes the window trigger's source as UTF-8 bytes.
        /// </summary>
        public virtual void SetAnlgWinStartTrigSrc(string data)
        {
            byte[] _data = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigSrc(handle, _data), logger);
        }

        public virtual void ResetAnlgWinStartTrigSrc() { DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigSrc(handle), logger); }

        /// <summary>
        /// Reads the window condition enum, starting from 0 so it can be passed by ref.
        /// </summary>
        public virtual void GetAnlgWinStartTrigWhen(out WindowTriggerCondition1 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigWhen(handle, ref data), logger);
        }

        public virtual void SetAnlgWinStartTrigWhen(WindowTriggerCondition1 data) { DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigWhen(handle, data), logger); }

        public virtual void ResetAnlgWinStartTrigWhen() { DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigWhen(handle), logger); }

        /// <summary>
        /// Reads the upper bound of the window as a double.
        /// </summary>
        public virtual void GetAnlgWinStartTrigTop(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigTop(handle, ref data), logger);
        }

        public virtual void SetAnlgWinStartTrigTop(double data) { DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigTop(handle, data), logger); }

        public virtual void ResetAnlgWinStartTrigTop() { DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigTop(handle), logger); }

        /// <summary>
        /// Reads the lower bound of the window as a double. This layer does not compare it with the
        /// upper bound.
        /// </summary>
        public virtual void GetAnlgWinStartTrigBtm(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigBtm(handle, ref data), logger);
        }

        public virtual void SetAnlgWinStartTrigBtm(double data) { DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigBtm(handle, data), logger); }

        public virtual void ResetAnlgWinStartTrigBtm() { DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigBtm(handle), logger); }

        /// <summary>
        /// Reads the window trigger's coupling enum through a ref parameter that starts at 0.
        /// </summary>
        public virtual void GetAnlgWinStartTrigCoupling(out Coupling2 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigCoupling(handle, ref data), logger);
        }

        public virtual void SetAnlgWinStartTrigCoupling(Coupling2 data) { DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigCoupling(handle, data), logger); }

        public virtual void ResetAnlgWinStartTrigCoupling() { DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigCoupling(handle), logger); }

        /// <summary>
        /// The filter enable flag is carried as an int in both directions.
        /// </summary>
        public virtual void GetAnlgWinStartTrigDigFltrEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigDigFltrEnable(handle, ref data), logger);
        }

        public virtual void SetAnlgWinStartTrigDigFltrEnable(int data) { DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigDigFltrEnable(handle, data), logger); }

        public virtual void ResetAnlgWinStartTrigDigFltrEnable() { DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigDigFltrEnable(handle), logger); }

        /// <summary>
        /// Reads the minimum pulse width of the window trigger's filter.
        /// </summary>
        public virtual void GetAnlgWinStartTrigDigFltrMinPulseWidth(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigDigFltrMinPulseWidth(handle, ref data), logger);
        }

        public virtual void SetAnlgWinStartTrigDigFltrMinPulseWidth(double data) { DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigDigFltrMinPulseWidth(handle, data), logger); }

        public virtual void ResetAnlgWinStartTrigDigFltrMinPulseWidth() { DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigDigFltrMinPulseWidth(handle), logger); }

        /// <summary>
        /// Reads the window trigger's filter timebase source using the two-pass string read.
        /// </summary>
        public virtual void GetAnlgWinStartTrigDigFltrTimebaseSrc(out string data)
        {
            int __returnValue;
            int __arraySize = 0;
            Utf8.Builder __dataTemp;

            // Query the required size first, then fetch the string.
            // Start over if the size changed in between.
            for (;;)
            {
                __dataTemp = new Utf8.Builder(__arraySize);
                // The first pass asks only for the size, with a zero-length buffer.
                __returnValue = Native.DAQmxGetAnlgWinStartTrigDigFltrTimebaseSrc(handle, __dataTemp.Bytes, unchecked((uint)__arraySize));

                // Either of these two codes makes the loop query the size again.
                if (__returnValue != -200234 && __returnValue != 200026)
                {
                    // The loop ends on a zero or negative status, or after the sized pass.
                    if (__returnValue <= 0 || __arraySize != 0)
                    {
                        break;
                    }

                    __arraySize = __returnValue;
                }
                else
                {
                    __arraySize = 0;
                }
            }

            // data is set from the last builder even when ThrowOnError then throws.
            data = __dataTemp.ToString();
            DaqException.ThrowOnError(__returnValue, logger);
        }

        /// <summary>
        /// Writes the filter timebase source as UTF-8 bytes.
        /// </summary>
        public virtual void SetAnlgWinStartTrigDigFltrTimebaseSrc(string data)
        {
            byte[] _data = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigDigFltrTimebaseSrc(handle, _data), logger);
        }

        public virtual void ResetAnlgWinStartTrigDigFltrTimebaseSrc() { DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigDigFltrTimebaseSrc(handle), logger); }

        /// <summary>
        /// Reads the filter timebase rate of the window trigger as a double.
        /// </summary>
        public virtual void GetAnlgWinStartTrigDigFltrTimebaseRate(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigDigFltrTimebaseRate(handle, ref data), logger);
        }

        public virtual void SetAnlgWinStartTrigDigFltrTimebaseRate(double data) { DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigDigFltrTimebaseRate(handle, data), logger); }

        public virtual void ResetAnlgWinStartTrigDigFltrTimebaseRate() { DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigDigFltrTimebaseRate(handle), logger); }

        /// <summary>
        /// Reads the window trigger's synchronisation flag as an int.
        /// </summary>
        public virtual void GetAnlgWinStartTrigDigSyncEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinStartTrigDigSyncEnable(handle, ref data), logger);
        }

        public virtual void SetAnlgWinStartTrigDigSyncEnable(int data) { DaqException.ThrowOnError(Native.DAQmxSetAnlgWinStartTrigDigSyncEnable(handle, data), logger); }

        public virtual void ResetAnlgWinStartTrigDigSyncEnable() { DaqException.ThrowOnError(Native.DAQmxResetAnlgWinStartTrigDigSyncEnable(handle), logger); }

        /// <summary>
        /// Reads the trigger time as a CVIAbsoluteTime and converts it to PrecisionDateTime. The
        /// conversion runs before the status check, so it always runs on whatever the native call
        /// left in _data.
        /// </summary>
        public virtual void GetStartTrigTrigWhen(out PrecisionDateTime data)
        {
            CVIAbsoluteTime _data = new CVIAbsoluteTime();
            // The time comes back through an out parameter, and the status is kept to be checked
            // after the conversion.
            int __returnValue = Native.DAQmxGetStartTrigTrigWhen(handle, out _data);

            PrecisionDateTime __dataTemp = DaqTypeConversion.CVIAbsoluteTimeToPrecisionDateTime(_data);

            // The out value is assigned before ThrowOnError, so the caller's variable is set even
            // when the call failed.
            data = __dataTemp;
            DaqException.ThrowOnError(__returnValue, logger);
        }

        /// <summary>
        /// This overload makes the same native call but converts the time to DateTime instead of
        /// PrecisionDateTime. Any limits on that conversion are set by DaqTypeConversion.
        /// </summary>
        public virtual void GetStartTrigTrigWhen(out DateTime data)
        {
            CVIAbsoluteTime _data = new CVIAbsoluteTime();
            int __returnValue = Native.DAQmxGetStartTrigTrigWhen(handle, out _data);

            DateTime __dataTemp = DaqTypeConversion.CVIAbsoluteTimeToDateTime(_data);

            data = __dataTemp;
            DaqException.ThrowOnError(__returnValue, logger);
        }

        /// <summary>
        /// Converts the PrecisionDateTime to CVIAbsoluteTime first, so a conversion failure happens
        /// before the native setter is reached.
        /// </summary>
        public virtual void SetStartTrigTrigWhen(PrecisionDateTime data)
        {
            CVIAbsoluteTime _data = DaqTypeConversion.PrecisionDateTimeToCVIAbsoluteTime(data);
            DaqException.ThrowOnError(Native.DAQmxSetStartTrigTrigWhen(handle, _data), logger);
        }

        /// <summary>
        /// The DateTime overload converts through DaqTypeConversion.DateTimeToCVIAbsoluteTime and
        /// then makes the same native set call.
        /// </summary>
        public virtual void SetStartTrigTrigWhen(DateTime data)
        {
            CVIAbsoluteTime _data = DaqTypeConversion.DateTimeToCVIAbsoluteTime(data);
            DaqException.ThrowOnError(Native.DAQmxSetStartTrigTrigWhen(handle, _data), logger);
        }

        public virtual void ResetStartTrigTrigWhen() { DaqException.ThrowOnError(Native.DAQmxResetStartTrigTrigWhen(handle), logger); }

        /// <summary>
        /// Reads the Timescale2 enum for the trigger time through a ref parameter that starts at 0.
        /// </summary>
        public virtual void GetStartTrigTimescale(out Timescale2 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigTimescale(handle, ref data), logger);
        }

        public virtual void SetStartTrigTimescale(Timescale2 data) { DaqException.ThrowOnError(Native.DAQmxSetStartTrigTimescale(handle, data), logger); }

        public virtual void ResetStartTrigTimescale() { DaqException.ThrowOnError(Native.DAQmxResetStartTrigTimescale(handle), logger); }

        /// <summary>
        /// The timestamp enable flag is read and written as an int.
        /// </summary>
        public virtual void GetStartTrigTimestampEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigTimestampEnable(handle, ref data), logger);
        }

        public virtual void SetStartTrigTimestampEnable(int data) { DaqException.ThrowOnError(Native.DAQmxSetStartTrigTimestampEnable(handle, data), logger); }

        public virtual void ResetStartTrigTimestampEnable() { DaqException.ThrowOnError(Native.DAQmxResetStartTrigTimestampEnable(handle), logger); }

        /// <summary>
        /// Reads the timescale used for the timestamp. It is a separate property from the one read
        /// by GetStartTrigTimescale, though both use Timescale2.
        /// </summary>
        public virtual void GetStartTrigTimestampTimescale(out Timescale2 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigTimestampTimescale(handle, ref data), logger);
        }

        public virtual void SetStartTrigTimestampTimescale(Timescale2 data) { DaqException.ThrowOnError(Native.DAQmxSetStartTrigTimestampTimescale(handle, data), logger); }

        public virtual void ResetStartTrigTimestampTimescale() { DaqException.ThrowOnError(Native.DAQmxResetStartTrigTimestampTimescale(handle), logger); }

        /// <summary>
        /// Reads the timestamp as a CVIAbsoluteTime and converts it to PrecisionDateTime before the
        /// status is checked.
        /// </summary>
        public virtual void GetStartTrigTimestampVal(out PrecisionDateTime data)
        {
            CVIAbsoluteTime _data = new CVIAbsoluteTime();
            // The status is held in a local so the conversion and the assignment both happen
            // before any exception is thrown.
            int __returnValue = Native.DAQmxGetStartTrigTimestampVal(handle, out _data);

            PrecisionDateTime __dataTemp = DaqTypeConversion.CVIAbsoluteTimeToPrecisionDateTime(_data);

            data = __dataTemp;
            DaqException.ThrowOnError(__returnValue, logger);
        }

        /// <summary>
        /// The DateTime form of the timestamp read uses the same native call with a different
        /// conversion.
        /// </summary>
        public virtual void GetStartTrigTimestampVal(out DateTime data)
        {
            CVIAbsoluteTime _data = new CVIAbsoluteTime();
            int __returnValue = Native.DAQmxGetStartTrigTimestampVal(handle, out _data);

            DateTime __dataTemp = DaqTypeConversion.CVIAbsoluteTimeToDateTime(_data);

            data = __dataTemp;
            DaqException.ThrowOnError(__returnValue, logger);
        }

        /// <summary>
        /// Reads the trigger delay as a double. Its units are a separate property, read by
        /// GetStartTrigDelayUnits.
        /// </summary>
        public virtual void GetStartTrigDelay(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigDelay(handle, ref data), logger);
        }

        public virtual void SetStartTrigDelay(double data) { DaqException.ThrowOnError(Native.DAQmxSetStartTrigDelay(handle, data), logger); }

        public virtual void ResetStartTrigDelay() { DaqException.ThrowOnError(Native.DAQmxResetStartTrigDelay(handle), logger); }

        /// <summary>
        /// Reads the delay units enum through a ref parameter that starts at 0.
        /// </summary>
        public virtual void GetStartTrigDelayUnits(out DigitalWidthUnits1 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigDelayUnits(handle, ref data), logger);
        }

        public virtual void SetStartTrigDelayUnits(DigitalWidthUnits1 data) { DaqException.ThrowOnError(Native.DAQmxSetStartTrigDelayUnits(handle, data), logger); }

        public virtual void ResetStartTrigDelayUnits() { DaqException.ThrowOnError(Native.DAQmxResetStartTrigDelayUnits(handle), logger); }

        /// <summary>
        /// The retriggerable flag is carried as an int, with no change to bool.
        /// </summary>
        public virtual void GetStartTrigRetriggerable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigRetriggerable(handle, ref data), logger);
        }

        public virtual void SetStartTrigRetriggerable(int data) { DaqException.ThrowOnError(Native.DAQmxSetStartTrigRetriggerable(handle, data), logger); }

        public virtual void ResetStartTrigRetriggerable() { DaqException.ThrowOnError(Native.DAQmxResetStartTrigRetriggerable(handle), logger); }

        /// <summary>
        /// Reads the trigger window as a double through a ref parameter that starts at 0.
        /// </summary>
        public virtual void GetStartTrigTrigWin(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigTrigWin(handle, ref data), logger);
        }

        public virtual void SetStartTrigTrigWin(double data) { DaqException.ThrowOnError(Native.DAQmxSetStartTrigTrigWin(handle, data), logger); }

        public virtual void ResetStartTrigTrigWin() { DaqException.ThrowOnError(Native.DAQmxResetStartTrigTrigWin(handle), logger); }

        /// <summary>
        /// Reads the retrigger window as a double. Only the native side checks it against the
        /// trigger window.
        /// </summary>
        public virtual void GetStartTrigRetriggerWin(out double data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigRetriggerWin(handle, ref data), logger);
        }

        public virtual void SetStartTrigRetriggerWin(double data) { DaqException.ThrowOnError(Native.DAQmxSetStartTrigRetriggerWin(handle, data), logger); }

        public virtual void ResetStartTrigRetriggerWin() { DaqException.ThrowOnError(Native.DAQmxResetStartTrigRetriggerWin(handle), logger); }

        /// <summary>
        /// Reads the maximum trigger count as a uint, so negative values cannot be expressed in
        /// this layer.
        /// </summary>
        public virtual void GetStartTrigMaxNumTrigsToDetect(out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetStartTrigMaxNumTrigsToDetect(handle, ref data), logger);
        }

        /// <summary>
        /// The uint count goes to the native setter unchanged.
        /// </summary>
        public virtual void SetStartTrigMaxNumTrigsToDetect(uint data) { DaqException.ThrowOnError(Native.DAQmxSetStartTrigMaxNumTrigsToDetect(handle, data), logger); }

        public virtual void ResetStartTrigMaxNumTrigsToDetect() { DaqException.ThrowOnError(Native.DAQmxResetStartTrigMaxNumTrigsToDetect(handle), logger); }

        /// <summary>
        /// Reads the type of the reference trigger as a TriggerType8 enum.
        /// </summary>
        public virtual void GetRefTrigType(out TriggerType8 data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetRefTrigType(handle, ref data), logger);
        }

        public virtual void SetRefTrigType(TriggerType8 data) { DaqException.ThrowOnError(Native.DAQmxSetRefTrigType(handle, data), logger); }

        public virtual void ResetRefTrigType() { DaqException.ThrowOnError(Native.DAQmxResetRefTrigType(handle), logger); }

        /// <summary>
        /// Reads the pretrigger sample count as a uint through a ref parameter that starts at 0.
        /// </summary>
        public virtual void GetRefTrigPretrigSamples(out uint data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetRefTrigPretrigSamples(handle, ref data), logger);
        }

        public virtual void SetRefTrigPretrigSamples(uint data) { DaqException.ThrowOnError(Native.DAQmxSetRefTrigPretrigSamples(handle, data), logger); }

        public virtual void ResetRefTrigPretrigSamples() { DaqException.ThrowOnError(Native.DAQmxResetRefTrigPretrigSamples(handle), logger); }

        /// <summary>
        /// Reads the terminal of the reference trigger as a string with the same size-then-fetch
        /// loop as the start-trigger string getters.
        /// </summary>
        public virtual void GetRefTrigTerm(out string data)
        {
            int __returnValue;
            int __arraySize = 0;
            Utf8.Builder __dataTemp;

            // Query the required size first, then fetch the string.
            // Start over if the size changed in between.
            for (;;)
            {
                __dataTemp = new Utf8.Builder(__arraySize);
                // The length passed always equals the builder's size, which is zero on the query
                // pass.
                __returnValue = Native.DAQmxGetRefTrigTerm(handle, __dataTemp.Bytes, unchecked((uint)__arraySize));

                // The two listed codes restart the loop from a zero-size query.
                if (__returnValue != -200234 && __returnValue != 200026)
                {
                    // For example, a first-pass return of 20 leads to a 20-byte fetch, and the
                    // status from that fetch ends the loop.
                    if (__returnValue <= 0 || __arraySize != 0)
                    {
                        break;
                    }

                    __arraySize = __returnValue;
                }
                else
                {
                    __arraySize = 0;
                }
            }

            // The terminal string is set before the final status check, so it is assigned even if
            // that check throws.
            data = __dataTemp.ToString();
            DaqException.ThrowOnError(__returnValue, logger);
        }
    }
}
