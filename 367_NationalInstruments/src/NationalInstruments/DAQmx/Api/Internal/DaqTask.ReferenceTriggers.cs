/*
 * Exposes the reference trigger settings of a DAQmx task as Get, Set and Reset methods, each of
 * which calls into one native function through the task's handle and passes the resulting code to
 * DaqException.ThrowOnError together with the logger. Scalar getters pre-set their out value and
 * hand it to the native side by ref, setters forward the value unchanged, and resets pass only the
 * handle. String and array getters run a loop: a first call with an empty buffer learns the size,
 * a second call fills a buffer of that size, and certain result codes restart the exchange. The
 * two timestamp getters read one native time struct and convert it to a .NET time type before the
 * error check. The methods share only the handle and the logger, and no call order among them is
 * enforced here.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal partial class DaqTask : IDaqTask
    {
        /// <summary>
        /// Reads the digital edge source as text through the size-then-fill exchange with the
        /// native layer.
        /// </summary>
        public virtual void GetDigEdgeRefTrigSrc(out string data)
        {
            int __resultCode;
            // Starting at 0 makes the first pass a size query: the builder has no room, and the
            // native side is told so through the zero length.
            int __urBufferSize = 0;

            // The native call is made first with a zero-sized buffer to learn the needed size,
            // then again with a buffer of that size. For example, a first result of 12 makes the
            // second call pass a 12-byte builder.
            while (true)
            {
                // A fresh builder sized from __urBufferSize is made on each pass, so only the
                // builder from the pass that leaves the loop ever feeds data; builders from
                // earlier passes are dropped.
                Utf8.Builder __urBuilder = new Utf8.Builder(__urBufferSize);
                // The size is sent as a uint, which cannot go wrong here because __urBufferSize is
                // only ever 0 or a positive result taken from an earlier call.
                __resultCode = Native.DAQmxGetDigEdgeRefTrigSrc(handle, __urBuilder.Bytes, (uint)__urBufferSize);
                // A result of -200234 or 200026 restarts the exchange from a zero-sized buffer, so
                // the size is asked for again and the next call allocates afresh.
                if ((__resultCode == -200234 || __resultCode == 200026))
                    __urBufferSize = 0;
                else if (__resultCode > 0 && __urBufferSize == 0)
                    __urBufferSize = __resultCode;
                else
                {
                    // This branch is the only way out of the loop, so the out parameter is always
                    // assigned before the error check runs. On an error the returned text is
                    // whatever the last builder holds.
                    data = __urBuilder.ToString();
                    // Traced exits: a first result of 0 means one native call and an empty
                    // builder; a first negative result other than -200234 means one call, with
                    // that code going to the error check; a positive result on the fill pass also
                    // lands here because the size is no longer 0.
                    break;
                }
            }

            // Only the result of the last native call reaches the error check; an earlier sizing
            // result is never reported.
            DaqException.ThrowOnError(__resultCode, logger);
        }

        /// <summary>
        /// Makes exactly one native call; the native setter receives the converted bytes, not the
        /// managed string, and its result alone decides what ThrowOnError is given.
        /// </summary>
        public virtual void SetDigEdgeRefTrigSrc(string data)
        {
            // The string is converted to UTF-8 bytes for the native side before the call.
            byte[] __sbyteData = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeRefTrigSrc(handle, __sbyteData), logger);
        }

        /// <summary>
        /// Returns the setting to its native default instead of writing a value.
        /// </summary>
        public virtual void ResetDigEdgeRefTrigSrc()
        {
            // Only the handle is passed, so the value that gets restored is chosen entirely on the
            // native side.
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeRefTrigSrc(handle), logger);
        }
        public virtual void GetDigEdgeRefTrigEdge(out Edge1 data)
        {
            // Must be set before passing by ref; the native call overwrites it on success, and on
            // failure the caller may see this zero value.
            data = (Edge1)0;
            // ThrowOnError runs only after the native call has returned, so data already holds
            // whatever the native side wrote by the time any exception is raised.
            DaqException.ThrowOnError(Native.DAQmxGetDigEdgeRefTrigEdge(handle, ref data), logger);
        }

        /// <summary>
        /// The enum value is forwarded as it is; a numeric value outside Edge1's named members is
        /// not rejected in managed code.
        /// </summary>
        public virtual void SetDigEdgeRefTrigEdge(Edge1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeRefTrigEdge(handle, data), logger);
        }

        public virtual void ResetDigEdgeRefTrigEdge()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeRefTrigEdge(handle), logger);
        }
        public virtual void GetDigEdgeRefTrigDigFltrEnable(out int data)
        {
            // Initialised for the ref call; stays 0 if the native side does not write it.
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDigEdgeRefTrigDigFltrEnable(handle, ref data), logger);
        }

        /// <summary>
        /// Any int is forwarded unchanged; no mapping to 0 or 1 and no range check happen before
        /// the native call.
        /// </summary>
        public virtual void SetDigEdgeRefTrigDigFltrEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeRefTrigDigFltrEnable(handle, data), logger);
        }

        public virtual void ResetDigEdgeRefTrigDigFltrEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeRefTrigDigFltrEnable(handle), logger);
        }
        /// <summary>
        /// Follows the same pre-set-then-ref pattern as the other scalar getters, here with a
        /// double.
        /// </summary>
        public virtual void GetDigEdgeRefTrigDigFltrMinPulseWidth(out double data)
        {
            // Initialised for the ref call; stays 0.0 if the native side does not write it.
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetDigEdgeRefTrigDigFltrMinPulseWidth(handle, ref data), logger);
        }

        /// <summary>
        /// No range or NaN check is made here; the double goes straight to the native setter, and
        /// only its result code is checked.
        /// </summary>
        public virtual void SetDigEdgeRefTrigDigFltrMinPulseWidth(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeRefTrigDigFltrMinPulseWidth(handle, data), logger);
        }

        public virtual void ResetDigEdgeRefTrigDigFltrMinPulseWidth()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeRefTrigDigFltrMinPulseWidth(handle), logger);
        }
        /// <summary>
        /// Reads the filter timebase source through the size-then-fill exchange used by the other
        /// string getters.
        /// </summary>
        public virtual void GetDigEdgeRefTrigDigFltrTimebaseSrc(out string data)
        {
            int __resultCode;
            // Counts bytes for the builder, beginning at 0 so that the first pass only asks for
            // the size.
            int __urBufferSize = 0;

            while (true)
            {
                Utf8.Builder __urBuilder = new Utf8.Builder(__urBufferSize);
                __resultCode = Native.DAQmxGetDigEdgeRefTrigDigFltrTimebaseSrc(handle, __urBuilder.Bytes, (uint)__urBufferSize);
                // Restart trace: a size pass returning 12 sets the size to 12; if the fill pass
                // then returns -200234, the size goes back to 0, the next pass asks for the size
                // again and gets, say, 15, and the pass after that fills a 15-byte builder.
                if ((__resultCode == -200234 || __resultCode == 200026))
                    __urBufferSize = 0;
                else if (__resultCode > 0 && __urBufferSize == 0)
                    __urBufferSize = __resultCode;
                else
                {
                    // data is assigned only here, which the compiler accepts because the only way
                    // out of the while(true) is this break.
                    data = __urBuilder.ToString();
                    break;
                }
            }

            DaqException.ThrowOnError(__resultCode, logger);
        }

        /// <summary>
        /// Convert to UTF-8, make one native call and check its result: the same three steps as
        /// every other string setter in this class.
        /// </summary>
        public virtual void SetDigEdgeRefTrigDigFltrTimebaseSrc(string data)
        {
            byte[] __sbyteData = Utf8.ConvertString(data);
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeRefTrigDigFltrTimebaseSrc(handle, __sbyteData), logger);
        }

        public virtual void ResetDigEdgeRefTrigDigFltrTimebaseSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeRefTrigDigFltrTimebaseSrc(handle), logger);
        }
        public virtual void GetDigEdgeRefTrigDigFltrTimebaseRate(out double data)
        {
            // A ref argument must be definitely assigned before the call, hence the explicit 0.0.
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetDigEdgeRefTrigDigFltrTimebaseRate(handle, ref data), logger);
        }

        public virtual void SetDigEdgeRefTrigDigFltrTimebaseRate(double data)
        {
            // The rate is forwarded as given; nothing here checks it against the timebase source
            // set through the string setter above.
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeRefTrigDigFltrTimebaseRate(handle, data), logger);
        }

        public virtual void ResetDigEdgeRefTrigDigFltrTimebaseRate()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeRefTrigDigFltrTimebaseRate(handle), logger);
        }
        /// <summary>
        /// Reads an int flag by ref after pre-setting it to 0, in the same way as the filter enable
        /// getter.
        /// </summary>
        public virtual void GetDigEdgeRefTrigDigSyncEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetDigEdgeRefTrigDigSyncEnable(handle, ref data), logger);
        }

        /// <summary>
        /// The flag is an int rather than a bool, and whatever int the caller gives reaches the
        /// native side unchanged.
        /// </summary>
        public virtual void SetDigEdgeRefTrigDigSyncEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigEdgeRefTrigDigSyncEnable(handle, data), logger);
        }

        public virtual void ResetDigEdgeRefTrigDigSyncEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigEdgeRefTrigDigSyncEnable(handle), logger);
        }
        /// <summary>
        /// Reads the pattern trigger source through the size-then-fill exchange.
        /// </summary>
        public virtual void GetDigPatternRefTrigSrc(out string data)
        {
            int __resultCode;
            int __urBufferSize = 0;

            while (true)
            {
                Utf8.Builder __urBuilder = new Utf8.Builder(__urBufferSize);
                // A read that returns text takes at least two native calls, one sizing pass and
                // one filling pass, and each restart adds further calls.
                __resultCode = Native.DAQmxGetDigPatternRefTrigSrc(handle, __urBuilder.Bytes, (uint)__urBufferSize);
                if ((__resultCode == -200234 || __resultCode == 200026))
                    __urBufferSize = 0;
                else if (__resultCode > 0 && __urBufferSize == 0)
                    __urBufferSize = __resultCode;
                else
                {
                    data = __urBuilder.ToString();
                    break;
                }
            }

            DaqException.ThrowOnError(__resultCode, logger);
        }

        public virtual void SetDigPatternRefTrigSrc(string data)
        {
            byte[] __sbyteData = Utf8.ConvertString(data);
            // The result code of the single native call goes straight into ThrowOnError; nothing
            // is retried here.
            DaqException.ThrowOnError(Native.DAQmxSetDigPatternRefTrigSrc(handle, __sbyteData), logger);
        }

        public virtual void ResetDigPatternRefTrigSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigPatternRefTrigSrc(handle), logger);
        }
        /// <summary>
        /// Reads the pattern through the size-then-fill exchange; the text comes back as stored by
        /// the native layer.
        /// </summary>
        public virtual void GetDigPatternRefTrigPattern(out string data)
        {
            int __resultCode;
            int __urBufferSize = 0;

            while (true)
            {
                Utf8.Builder __urBuilder = new Utf8.Builder(__urBufferSize);
                __resultCode = Native.DAQmxGetDigPatternRefTrigPattern(handle, __urBuilder.Bytes, (uint)__urBufferSize);
                // The two restart codes are tested before the size rule, so a restart code never
                // becomes a buffer size, even though 200026 is positive.
                if ((__resultCode == -200234 || __resultCode == 200026))
                    __urBufferSize = 0;
                else if (__resultCode > 0 && __urBufferSize == 0)
                    __urBufferSize = __resultCode;
                else
                {
                    // The string is built only from the builder of the final pass, whose size is
                    // the one the native side reported on the sizing pass.
                    data = __urBuilder.ToString();
                    break;
                }
            }

            DaqException.ThrowOnError(__resultCode, logger);
        }

        public virtual void SetDigPatternRefTrigPattern(string data)
        {
            byte[] __sbyteData = Utf8.ConvertString(data);
            // The pattern reaches the native side only as UTF-8 bytes; its format is not checked
            // in managed code.
            DaqException.ThrowOnError(Native.DAQmxSetDigPatternRefTrigPattern(handle, __sbyteData), logger);
        }

        public virtual void ResetDigPatternRefTrigPattern()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigPatternRefTrigPattern(handle), logger);
        }
        public virtual void GetDigPatternRefTrigWhen(out DigitalPatternCondition1 data)
        {
            // Initialised for the ref call; an enum cast of 0 is used because the enum may not
            // name a zero member.
            data = (DigitalPatternCondition1)0;
            DaqException.ThrowOnError(Native.DAQmxGetDigPatternRefTrigWhen(handle, ref data), logger);
        }

        /// <summary>
        /// The condition enum is forwarded without checking that it names a defined member.
        /// </summary>
        public virtual void SetDigPatternRefTrigWhen(DigitalPatternCondition1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetDigPatternRefTrigWhen(handle, data), logger);
        }

        public virtual void ResetDigPatternRefTrigWhen()
        {
            DaqException.ThrowOnError(Native.DAQmxResetDigPatternRefTrigWhen(handle), logger);
        }
        /// <summary>
        /// Reads the analog edge source through the size-then-fill exchange.
        /// </summary>
        public virtual void GetAnlgEdgeRefTrigSrc(out string data)
        {
            int __resultCode;
            int __urBufferSize = 0;

            while (true)
            {
                Utf8.Builder __urBuilder = new Utf8.Builder(__urBufferSize);
                __resultCode = Native.DAQmxGetAnlgEdgeRefTrigSrc(handle, __urBuilder.Bytes, (uint)__urBufferSize);
                if ((__resultCode == -200234 || __resultCode == 200026))
                    __urBufferSize = 0;
                else if (__resultCode > 0 && __urBufferSize == 0)
                    __urBufferSize = __resultCode;
                else
                {
                    // Only this exit assigns data, so when the loop ends on an error code the
                    // caller still receives a string built from the last builder.
                    data = __urBuilder.ToString();
                    break;
                }
            }

            // A positive code that ended the loop on the fill pass also reaches ThrowOnError; how
            // positive codes are treated is decided there.
            DaqException.ThrowOnError(__resultCode, logger);
        }

        public virtual void SetAnlgEdgeRefTrigSrc(string data)
        {
            byte[] __sbyteData = Utf8.ConvertString(data);
            // A single native call with the converted source bytes, whose result goes unaltered to
            // the error check.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigSrc(handle, __sbyteData), logger);
        }

        public virtual void ResetAnlgEdgeRefTrigSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigSrc(handle), logger);
        }
        public virtual void GetAnlgEdgeRefTrigSlope(out Slope1 data)
        {
            data = (Slope1)0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigSlope(handle, ref data), logger);
        }

        /// <summary>
        /// The slope enum is forwarded as it is; no validation happens on the managed side.
        /// </summary>
        public virtual void SetAnlgEdgeRefTrigSlope(Slope1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigSlope(handle, data), logger);
        }

        public virtual void ResetAnlgEdgeRefTrigSlope()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigSlope(handle), logger);
        }
        public virtual void GetAnlgEdgeRefTrigLvl(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigLvl(handle, ref data), logger);
        }

        /// <summary>
        /// The level is forwarded as given, and its relation to the hysteresis setting below is not
        /// checked here.
        /// </summary>
        public virtual void SetAnlgEdgeRefTrigLvl(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigLvl(handle, data), logger);
        }

        public virtual void ResetAnlgEdgeRefTrigLvl()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigLvl(handle), logger);
        }
        public virtual void GetAnlgEdgeRefTrigHyst(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigHyst(handle, ref data), logger);
        }

        /// <summary>
        /// Like the level setter, this makes one native call with the raw double and no managed
        /// range check.
        /// </summary>
        public virtual void SetAnlgEdgeRefTrigHyst(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigHyst(handle, data), logger);
        }

        public virtual void ResetAnlgEdgeRefTrigHyst()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigHyst(handle), logger);
        }
        public virtual void GetAnlgEdgeRefTrigCoupling(out Coupling2 data)
        {
            data = (Coupling2)0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigCoupling(handle, ref data), logger);
        }

        /// <summary>
        /// The Coupling2 enum is passed by value, unchanged, to the native setter.
        /// </summary>
        public virtual void SetAnlgEdgeRefTrigCoupling(Coupling2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigCoupling(handle, data), logger);
        }

        public virtual void ResetAnlgEdgeRefTrigCoupling()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigCoupling(handle), logger);
        }
        public virtual void GetAnlgEdgeRefTrigDigFltrEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigDigFltrEnable(handle, ref data), logger);
        }

        /// <summary>
        /// The int enable flag is forwarded unchanged; the native result decides success.
        /// </summary>
        public virtual void SetAnlgEdgeRefTrigDigFltrEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigDigFltrEnable(handle, data), logger);
        }

        public virtual void ResetAnlgEdgeRefTrigDigFltrEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigDigFltrEnable(handle), logger);
        }
        public virtual void GetAnlgEdgeRefTrigDigFltrMinPulseWidth(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigDigFltrMinPulseWidth(handle, ref data), logger);
        }

        public virtual void SetAnlgEdgeRefTrigDigFltrMinPulseWidth(double data)
        {
            // No check is made here that the width is positive or finite before it is sent.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigDigFltrMinPulseWidth(handle, data), logger);
        }

        public virtual void ResetAnlgEdgeRefTrigDigFltrMinPulseWidth()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigDigFltrMinPulseWidth(handle), logger);
        }
        /// <summary>
        /// Reads the filter timebase source through the size-then-fill exchange.
        /// </summary>
        public virtual void GetAnlgEdgeRefTrigDigFltrTimebaseSrc(out string data)
        {
            int __resultCode;
            int __urBufferSize = 0;

            while (true)
            {
                // Sized from the previous pass's reported byte count, or 0 on the first pass and
                // after a restart.
                Utf8.Builder __urBuilder = new Utf8.Builder(__urBufferSize);
                __resultCode = Native.DAQmxGetAnlgEdgeRefTrigDigFltrTimebaseSrc(handle, __urBuilder.Bytes, (uint)__urBufferSize);
                if ((__resultCode == -200234 || __resultCode == 200026))
                    __urBufferSize = 0;
                else if (__resultCode > 0 && __urBufferSize == 0)
                    __urBufferSize = __resultCode;
                else
                {
                    data = __urBuilder.ToString();
                    break;
                }
            }

            DaqException.ThrowOnError(__resultCode, logger);
        }

        public virtual void SetAnlgEdgeRefTrigDigFltrTimebaseSrc(string data)
        {
            byte[] __sbyteData = Utf8.ConvertString(data);
            // The timebase source string goes out as UTF-8 bytes through one native call.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigDigFltrTimebaseSrc(handle, __sbyteData), logger);
        }

        public virtual void ResetAnlgEdgeRefTrigDigFltrTimebaseSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigDigFltrTimebaseSrc(handle), logger);
        }
        public virtual void GetAnlgEdgeRefTrigDigFltrTimebaseRate(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigDigFltrTimebaseRate(handle, ref data), logger);
        }

        public virtual void SetAnlgEdgeRefTrigDigFltrTimebaseRate(double data)
        {
            // The rate double is forwarded directly; its agreement with the timebase source is not
            // checked here.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigDigFltrTimebaseRate(handle, data), logger);
        }

        public virtual void ResetAnlgEdgeRefTrigDigFltrTimebaseRate()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigDigFltrTimebaseRate(handle), logger);
        }
        public virtual void GetAnlgEdgeRefTrigDigSyncEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgEdgeRefTrigDigSyncEnable(handle, ref data), logger);
        }

        public virtual void SetAnlgEdgeRefTrigDigSyncEnable(int data)
        {
            // The int is forwarded unchanged to the native setter.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgEdgeRefTrigDigSyncEnable(handle, data), logger);
        }

        public virtual void ResetAnlgEdgeRefTrigDigSyncEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgEdgeRefTrigDigSyncEnable(handle), logger);
        }
        /// <summary>
        /// Reads the list of sources as one string through the size-then-fill exchange.
        /// </summary>
        public virtual void GetAnlgMultiEdgeRefTrigSrcs(out string data)
        {
            int __resultCode;
            int __urBufferSize = 0;

            while (true)
            {
                Utf8.Builder __urBuilder = new Utf8.Builder(__urBufferSize);
                // All sources come back in one string; it is not split into separate names in
                // managed code.
                __resultCode = Native.DAQmxGetAnlgMultiEdgeRefTrigSrcs(handle, __urBuilder.Bytes, (uint)__urBufferSize);
                if ((__resultCode == -200234 || __resultCode == 200026))
                    __urBufferSize = 0;
                else if (__resultCode > 0 && __urBufferSize == 0)
                    __urBufferSize = __resultCode;
                else
                {
                    data = __urBuilder.ToString();
                    break;
                }
            }

            DaqException.ThrowOnError(__resultCode, logger);
        }

        public virtual void SetAnlgMultiEdgeRefTrigSrcs(string data)
        {
            byte[] __sbyteData = Utf8.ConvertString(data);
            // The whole source list travels as a single string, so how several sources are joined
            // into it is up to the caller.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeRefTrigSrcs(handle, __sbyteData), logger);
        }

        public virtual void ResetAnlgMultiEdgeRefTrigSrcs()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeRefTrigSrcs(handle), logger);
        }
        /// <summary>
        /// Same size-then-fill exchange as the string getters, but element-counted, and only
        /// -200234 restarts it; 200026 is not handled here.
        /// </summary>
        public virtual void GetAnlgMultiEdgeRefTrigSlopes(out Slope1[] data)
        {
            int __resultCode;
            // Counts Slope1 elements rather than bytes, since it directly sizes a Slope1 array.
            int __urSize = 0;

            while (true)
            {
                // On the first pass this is a zero-length array, which serves as the count query.
                Slope1[] __urArray = new Slope1[__urSize];
                // The out array is assigned before each native call, so the caller always gets an
                // array, possibly empty, even when the call fails.
                data = __urArray;
                // The count is sent as a uint taken from __urSize, which is only ever 0 or a
                // positive earlier result.
                __resultCode = Native.DAQmxGetAnlgMultiEdgeRefTrigSlopes(handle, __urArray, (uint)__urSize);
                // Resetting to zero makes the next pass allocate an empty array and ask for the
                // count again.
                if (__resultCode == -200234)
                    __urSize = 0;
                else if (__resultCode > 0 && __urSize == 0)
                    __urSize = __resultCode;
                else
                {
                    // Trace: a first call returning 3 sets the count to 3; the second call fills a
                    // 3-element array and, on returning 0, ends the loop with data holding those 3
                    // entries, while a first result of 0 ends the loop at once with an empty
                    // array.
                    break;
                }
            }

            // The error is raised only after the loop, so data already holds the last array passed
            // to the native call.
            DaqException.ThrowOnError(__resultCode, logger);
        }

        /// <summary>
        /// Passes the array together with its element count; the native side relies on the count,
        /// not the array bounds.
        /// </summary>
        public virtual void SetAnlgMultiEdgeRefTrigSlopes(Slope1[] data)
        {
            // A null array is sent with a count of 0 rather than rejected here.
            int __dataLength = (data != null) ? data.Length : 0;
            // The length is read once, before the call, and sent as a uint; an empty array and a
            // null array both send a count of 0.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeRefTrigSlopes(handle, data, (uint)__dataLength), logger);
        }

        /// <summary>
        /// Clears the whole slope list at once; no per-element reset exists.
        /// </summary>
        public virtual void ResetAnlgMultiEdgeRefTrigSlopes()
        {
            // Takes only the handle; no array or count is involved in the reset.
            DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeRefTrigSlopes(handle), logger);
        }
        /// <summary>
        /// Reads the levels, one per source, as a double array through the same count-then-fill
        /// exchange.
        /// </summary>
        public virtual void GetAnlgMultiEdgeRefTrigLvls(out double[] data)
        {
            int __resultCode;
            int __urSize = 0;

            while (true)
            {
                // A new double array is made on each pass, so data ends up as the array from the
                // final pass.
                double[] __urArray = new double[__urSize];
                // Assigned before the call so the out parameter is set even if the error check
                // throws.
                data = __urArray;
                // Same pass structure as the slope getter: an empty array to learn the count, then
                // a filled array of that count.
                __resultCode = Native.DAQmxGetAnlgMultiEdgeRefTrigLvls(handle, __urArray, (uint)__urSize);
                if (__resultCode == -200234)
                    __urSize = 0;
                else if (__resultCode > 0 && __urSize == 0)
                    __urSize = __resultCode;
                else
                {
                    // A positive result on the fill pass also ends the loop, because __urSize is
                    // no longer 0, and that code goes to the error check unchanged.
                    break;
                }
            }

            DaqException.ThrowOnError(__resultCode, logger);
        }

        public virtual void SetAnlgMultiEdgeRefTrigLvls(double[] data)
        {
            // A null array is sent with a count of 0.
            int __dataLength = (data != null) ? data.Length : 0;
            // The lengths of the levels, slopes, hysteresis and coupling arrays are not compared
            // with one another, or with the source list, in managed code.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeRefTrigLvls(handle, data, (uint)__dataLength), logger);
        }

        public virtual void ResetAnlgMultiEdgeRefTrigLvls()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeRefTrigLvls(handle), logger);
        }
        /// <summary>
        /// Reads the hysteresis values as a double array through the same count-then-fill exchange.
        /// </summary>
        public virtual void GetAnlgMultiEdgeRefTrigHysts(out double[] data)
        {
            int __resultCode;
            int __urSize = 0;

            while (true)
            {
                double[] __urArray = new double[__urSize];
                data = __urArray;
                // data points at the array that this pass hands to the native call, so it always
                // refers to the most recent array.
                __resultCode = Native.DAQmxGetAnlgMultiEdgeRefTrigHysts(handle, __urArray, (uint)__urSize);
                if (__resultCode == -200234)
                    __urSize = 0;
                else if (__resultCode > 0 && __urSize == 0)
                    __urSize = __resultCode;
                else
                {
                    // Exits when the result is not -200234 and the first-pass size rule does not
                    // apply, for example a 0 after a filled pass.
                    break;
                }
            }

            DaqException.ThrowOnError(__resultCode, logger);
        }

        public virtual void SetAnlgMultiEdgeRefTrigHysts(double[] data)
        {
            // A null array is sent with a count of 0.
            int __dataLength = (data != null) ? data.Length : 0;
            // Sends the hysteresis values with their element count; a null array becomes a count
            // of 0.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeRefTrigHysts(handle, data, (uint)__dataLength), logger);
        }

        public virtual void ResetAnlgMultiEdgeRefTrigHysts()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeRefTrigHysts(handle), logger);
        }
        /// <summary>
        /// Reads the couplings through the same count-then-fill exchange; only -200234 restarts it.
        /// </summary>
        public virtual void GetAnlgMultiEdgeRefTrigCouplings(out Coupling2[] data)
        {
            int __resultCode;
            int __urSize = 0;

            while (true)
            {
                // A new Coupling2 array holds the enum's zero value in every slot until the native
                // side writes into it.
                Coupling2[] __urArray = new Coupling2[__urSize];
                data = __urArray;
                __resultCode = Native.DAQmxGetAnlgMultiEdgeRefTrigCouplings(handle, __urArray, (uint)__urSize);
                if (__resultCode == -200234)
                    __urSize = 0;
                else if (__resultCode > 0 && __urSize == 0)
                    __urSize = __resultCode;
                else
                {
                    break;
                }
            }

            DaqException.ThrowOnError(__resultCode, logger);
        }

        public virtual void SetAnlgMultiEdgeRefTrigCouplings(Coupling2[] data)
        {
            // A null array is sent with a count of 0.
            int __dataLength = (data != null) ? data.Length : 0;
            // The count passed is the array length, or 0 for null, sent as a uint.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgMultiEdgeRefTrigCouplings(handle, data, (uint)__dataLength), logger);
        }

        public virtual void ResetAnlgMultiEdgeRefTrigCouplings()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgMultiEdgeRefTrigCouplings(handle), logger);
        }
        /// <summary>
        /// Reads the window trigger source through the size-then-fill exchange.
        /// </summary>
        public virtual void GetAnlgWinRefTrigSrc(out string data)
        {
            int __resultCode;
            int __urBufferSize = 0;

            while (true)
            {
                Utf8.Builder __urBuilder = new Utf8.Builder(__urBufferSize);
                // Each pass makes one native call with the current builder and its size.
                __resultCode = Native.DAQmxGetAnlgWinRefTrigSrc(handle, __urBuilder.Bytes, (uint)__urBufferSize);
                if ((__resultCode == -200234 || __resultCode == 200026))
                    __urBufferSize = 0;
                else if (__resultCode > 0 && __urBufferSize == 0)
                    __urBufferSize = __resultCode;
                else
                {
                    data = __urBuilder.ToString();
                    break;
                }
            }

            DaqException.ThrowOnError(__resultCode, logger);
        }

        public virtual void SetAnlgWinRefTrigSrc(string data)
        {
            byte[] __sbyteData = Utf8.ConvertString(data);
            // The window source string is converted once and sent through a single native call.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigSrc(handle, __sbyteData), logger);
        }

        public virtual void ResetAnlgWinRefTrigSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigSrc(handle), logger);
        }
        public virtual void GetAnlgWinRefTrigWhen(out WindowTriggerCondition1 data)
        {
            data = (WindowTriggerCondition1)0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigWhen(handle, ref data), logger);
        }

        /// <summary>
        /// The window condition enum is forwarded without validation.
        /// </summary>
        public virtual void SetAnlgWinRefTrigWhen(WindowTriggerCondition1 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigWhen(handle, data), logger);
        }

        public virtual void ResetAnlgWinRefTrigWhen()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigWhen(handle), logger);
        }
        public virtual void GetAnlgWinRefTrigTop(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigTop(handle, ref data), logger);
        }

        /// <summary>
        /// Top and bottom are set by separate calls, and their order relative to each other is not
        /// checked here.
        /// </summary>
        public virtual void SetAnlgWinRefTrigTop(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigTop(handle, data), logger);
        }

        public virtual void ResetAnlgWinRefTrigTop()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigTop(handle), logger);
        }
        public virtual void GetAnlgWinRefTrigBtm(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigBtm(handle, ref data), logger);
        }

        /// <summary>
        /// Like the top setter, the double goes straight to the native side, and no comparison with
        /// the top value is made.
        /// </summary>
        public virtual void SetAnlgWinRefTrigBtm(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigBtm(handle, data), logger);
        }

        public virtual void ResetAnlgWinRefTrigBtm()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigBtm(handle), logger);
        }
        public virtual void GetAnlgWinRefTrigCoupling(out Coupling2 data)
        {
            data = (Coupling2)0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigCoupling(handle, ref data), logger);
        }

        /// <summary>
        /// The coupling enum is passed by value to the native setter.
        /// </summary>
        public virtual void SetAnlgWinRefTrigCoupling(Coupling2 data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigCoupling(handle, data), logger);
        }

        public virtual void ResetAnlgWinRefTrigCoupling()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigCoupling(handle), logger);
        }
        public virtual void GetAnlgWinRefTrigDigFltrEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigDigFltrEnable(handle, ref data), logger);
        }

        public virtual void SetAnlgWinRefTrigDigFltrEnable(int data)
        {
            // The int flag is forwarded unchanged.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigDigFltrEnable(handle, data), logger);
        }

        public virtual void ResetAnlgWinRefTrigDigFltrEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigDigFltrEnable(handle), logger);
        }
        public virtual void GetAnlgWinRefTrigDigFltrMinPulseWidth(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigDigFltrMinPulseWidth(handle, ref data), logger);
        }

        public virtual void SetAnlgWinRefTrigDigFltrMinPulseWidth(double data)
        {
            // One native call with the raw width; only its result code is checked.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigDigFltrMinPulseWidth(handle, data), logger);
        }

        public virtual void ResetAnlgWinRefTrigDigFltrMinPulseWidth()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigDigFltrMinPulseWidth(handle), logger);
        }
        /// <summary>
        /// Reads the filter timebase source through the size-then-fill exchange.
        /// </summary>
        public virtual void GetAnlgWinRefTrigDigFltrTimebaseSrc(out string data)
        {
            int __resultCode;
            int __urBufferSize = 0;

            while (true)
            {
                Utf8.Builder __urBuilder = new Utf8.Builder(__urBufferSize);
                // The builder's bytes and the matching uint size are passed together, so the
                // native side never sees a length larger than the builder.
                __resultCode = Native.DAQmxGetAnlgWinRefTrigDigFltrTimebaseSrc(handle, __urBuilder.Bytes, (uint)__urBufferSize);
                if ((__resultCode == -200234 || __resultCode == 200026))
                    __urBufferSize = 0;
                else if (__resultCode > 0 && __urBufferSize == 0)
                    __urBufferSize = __resultCode;
                else
                {
                    data = __urBuilder.ToString();
                    break;
                }
            }

            DaqException.ThrowOnError(__resultCode, logger);
        }

        public virtual void SetAnlgWinRefTrigDigFltrTimebaseSrc(string data)
        {
            byte[] __sbyteData = Utf8.ConvertString(data);
            // UTF-8 conversion, then one native call, then the error check.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigDigFltrTimebaseSrc(handle, __sbyteData), logger);
        }

        public virtual void ResetAnlgWinRefTrigDigFltrTimebaseSrc()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigDigFltrTimebaseSrc(handle), logger);
        }
        public virtual void GetAnlgWinRefTrigDigFltrTimebaseRate(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigDigFltrTimebaseRate(handle, ref data), logger);
        }

        public virtual void SetAnlgWinRefTrigDigFltrTimebaseRate(double data)
        {
            // The rate is forwarded as given.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigDigFltrTimebaseRate(handle, data), logger);
        }

        public virtual void ResetAnlgWinRefTrigDigFltrTimebaseRate()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigDigFltrTimebaseRate(handle), logger);
        }
        public virtual void GetAnlgWinRefTrigDigSyncEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetAnlgWinRefTrigDigSyncEnable(handle, ref data), logger);
        }

        public virtual void SetAnlgWinRefTrigDigSyncEnable(int data)
        {
            // The int is forwarded unchanged to the native setter.
            DaqException.ThrowOnError(Native.DAQmxSetAnlgWinRefTrigDigSyncEnable(handle, data), logger);
        }

        public virtual void ResetAnlgWinRefTrigDigSyncEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetAnlgWinRefTrigDigSyncEnable(handle), logger);
        }
        public virtual void GetRefTrigAutoTrigEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetRefTrigAutoTrigEnable(handle, ref data), logger);
        }

        /// <summary>
        /// Any int is forwarded; no mapping to 0 or 1 happens here.
        /// </summary>
        public virtual void SetRefTrigAutoTrigEnable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRefTrigAutoTrigEnable(handle, data), logger);
        }

        public virtual void ResetRefTrigAutoTrigEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRefTrigAutoTrigEnable(handle), logger);
        }
        /// <summary>
        /// Read-only: there is no setter or reset for this value.
        /// </summary>
        public virtual void GetRefTrigAutoTriggered(out int data)
        {
            data = 0;
            // As in the other int getters, data starts at 0 and is then written by the native side
            // by ref.
            DaqException.ThrowOnError(Native.DAQmxGetRefTrigAutoTriggered(handle, ref data), logger);
        }
        public virtual void GetRefTrigTimestampEnable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetRefTrigTimestampEnable(handle, ref data), logger);
        }

        public virtual void SetRefTrigTimestampEnable(int data)
        {
            // The int flag goes unchanged to the native setter.
            DaqException.ThrowOnError(Native.DAQmxSetRefTrigTimestampEnable(handle, data), logger);
        }

        public virtual void ResetRefTrigTimestampEnable()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRefTrigTimestampEnable(handle), logger);
        }
        public virtual void GetRefTrigTimestampTimescale(out Timescale2 data)
        {
            // Initialised with a cast of 0 for the ref call; stays so if the native side does not
            // write it.
            data = (Timescale2)0;
            DaqException.ThrowOnError(Native.DAQmxGetRefTrigTimestampTimescale(handle, ref data), logger);
        }

        public virtual void SetRefTrigTimestampTimescale(Timescale2 data)
        {
            // The timescale enum is forwarded as it is.
            DaqException.ThrowOnError(Native.DAQmxSetRefTrigTimestampTimescale(handle, data), logger);
        }

        public virtual void ResetRefTrigTimestampTimescale()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRefTrigTimestampTimescale(handle), logger);
        }
        /// <summary>
        /// The native time value is converted before the result code is checked, so on failure the
        /// conversion runs on whatever the native call left in the struct.
        /// </summary>
        public virtual void GetRefTrigTimestampVal(out PrecisionDateTime data)
        {
            int __resultCode;
            // Created so the out argument has a defined start value.
            CVIAbsoluteTime __cviTimestampData = new CVIAbsoluteTime();
            // The native getter supplies the whole struct through the out parameter, so data flows
            // only from the native side to the managed side here.
            __resultCode = Native.DAQmxGetRefTrigTimestampVal(handle, out __cviTimestampData);
            // Converts to PrecisionDateTime, which keeps more resolution than the DateTime
            // overload below.
            PrecisionDateTime __dotNetTimestampData = DaqTypeConversion.CVIAbsoluteTimeToPrecisionDateTime(__cviTimestampData);
            data = __dotNetTimestampData;
            // The error is raised after data is set, so the out parameter is assigned on every
            // path.
            DaqException.ThrowOnError(__resultCode, logger);
        }
        /// <summary>
        /// Same native read as the PrecisionDateTime overload, converted to System.DateTime
        /// instead.
        /// </summary>
        public virtual void GetRefTrigTimestampVal(out System.DateTime data)
        {
            int __resultCode;
            CVIAbsoluteTime __cviTimestampData = new CVIAbsoluteTime();
            __resultCode = Native.DAQmxGetRefTrigTimestampVal(handle, out __cviTimestampData);
            // Both overloads read the native value independently, so calling both makes two
            // separate native calls.
            System.DateTime __dotNetTimestampData = DaqTypeConversion.CVIAbsoluteTimeToDateTime(__cviTimestampData);
            data = __dotNetTimestampData;
            // Checked only after conversion and assignment, matching the overload above.
            DaqException.ThrowOnError(__resultCode, logger);
        }
        public virtual void GetRefTrigDelay(out double data)
        {
            data = 0.0;
            DaqException.ThrowOnError(Native.DAQmxGetRefTrigDelay(handle, ref data), logger);
        }

        /// <summary>
        /// The delay double is forwarded as given, with no managed range check.
        /// </summary>
        public virtual void SetRefTrigDelay(double data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRefTrigDelay(handle, data), logger);
        }

        public virtual void ResetRefTrigDelay()
        {
            DaqException.ThrowOnError(Native.DAQmxResetRefTrigDelay(handle), logger);
        }
        /// <summary>
        /// Getter and setter only; no reset method is provided for this setting.
        /// </summary>
        public virtual void GetRefTrigRetriggerable(out int data)
        {
            data = 0;
            DaqException.ThrowOnError(Native.DAQmxGetRefTrigRetriggerable(handle, ref data), logger);
        }

        /// <summary>
        /// The int flag is forwarded unchanged; the native result code is the only check made.
        /// </summary>
        public virtual void SetRefTrigRetriggerable(int data)
        {
            DaqException.ThrowOnError(Native.DAQmxSetRefTrigRetriggerable(handle, data), logger);
        }
    }
}
