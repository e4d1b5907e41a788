/*
 * Wraps native DAQmx internal calls for one task: waveform reads and writes, channel, trigger and
 * timing attribute defaults, ranges and desired values, cached-sample retrieval, and a set of
 * task-level get, set and reset properties. Every method passes the task's handle field to the
 * matching Native function and hands the returned status, together with the logger field, to
 * DaqException.ThrowOnError as its last step. String arguments are turned into byte arrays with
 * Utf8.ConvertString before the call. Outputs of unknown length come from a two-pass loop: a call
 * with a zero-size buffer yields a size, a buffer of that size is allocated, and the call is made
 * again. Waveform reads carry timing through two parallel long arrays that are copied back into
 * the caller's Waveform array.
 */
using System;
using NationalInstruments.Internal;

#pragma warning disable 1591

namespace NationalInstruments.DAQmx.Api.Internal
{
    internal partial class DaqTask : IDaqTask, IDisposable
    {
        /// <summary>
        /// Reads analog samples into the caller's readArray, with the samples per channel read
        /// returned through sampsPerChanRead. Each entry of timing gets its t0 and dt filled from
        /// the native output. Passing null for timing sends null timing arrays with a count of
        /// zero, so no timing is copied back.
        /// </summary>
        public virtual void InternalReadAnalogWaveformEx(int numSampsPerChan, double timeout, FillMode fillMode, Waveform[] timing, DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback, IntPtr setWfmAttrCallbackData, double[] readArray, out int sampsPerChanRead)
        {
            int i;
            // The timing count is taken once here and reused for both parallel arrays, the native
            // count argument and the copy-back loop, so all four stay the same length; a null
            // timing array gives zero.
            Int32 timingArraySize = (timing != null) ? (Int32)timing.Length : 0;
            long[] timingT;
            // Two parallel long arrays carry t0 and dt across the native boundary, because the
            // native call fills plain arrays rather than the Waveform objects. They stay null when
            // timing is null, matching the zero count passed with them.
            if (timing != null)
                timingT = new long[timingArraySize]; else timingT = null;
            long[] timingDt;
            if (timing != null)
                timingDt = new long[timingArraySize]; else timingDt = null;
            // The capacity passed to native is the full length of readArray, or zero when it is
            // null; how many samples fit per channel is left to the native side.
            Int32 readArraySize = (readArray != null) ? (Int32)readArray.Length : 0;
            // The out parameter must be definitely assigned before it is passed by ref, so it
            // starts at zero; it keeps that value only if the native call leaves it untouched.
            sampsPerChanRead = 0;
            int _retVal;
            // The trailing reserved argument is always sent as IntPtr.Zero.
            IntPtr reserved = IntPtr.Zero;


            // The callback pointer and its data pointer are passed through unchanged for the
            // native side to use while it fills the waveform attributes.
            _retVal = Native.DAQmxInternalReadAnalogWaveformEx(handle, numSampsPerChan, timeout, fillMode, timingT, timingDt, (UInt32)timingArraySize, setWfmAttrCallback, setWfmAttrCallbackData, readArray, (UInt32)readArraySize, ref sampsPerChanRead, reserved);
            // Timing is copied back before the status is checked, so the caller's Waveform entries
            // are overwritten even when the call then throws. With timing of length 2, timingT[0]
            // and timingDt[0] land in timing[0], and index 1 lands in timing[1].
            for (i = 0; i < timingArraySize; ++i)
            {
                timing[i].t0 = timingT[i];
                timing[i].dt = timingDt[i];

            }
            // The status check runs last, after every out value and timing entry has been written.
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalReadAnalogWaveformEx() */
        /// <summary>
        /// Reads analog data per channel into caller-owned native buffers. readArrayPtrs holds one
        /// pointer per buffer, and arraySizeInSampsPerChan gives each buffer's capacity in samples
        /// per channel. Timing is handled the same way as in InternalReadAnalogWaveformEx, and no
        /// fill mode is passed.
        /// </summary>
        public virtual void InternalReadAnalogWaveformPerChan(int numSampsPerChan, double timeout, Waveform[] timing, DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback, IntPtr setWfmAttrCallbackData, IntPtr[] readArrayPtrs, uint arraySizeInSampsPerChan, out int sampsPerChanRead)
        {
            int i;
            Int32 timingArraySize = (timing != null) ? (Int32)timing.Length : 0;
            long[] timingT;
            if (timing != null)
                timingT = new long[timingArraySize]; else timingT = null;
            long[] timingDt;
            if (timing != null)
                timingDt = new long[timingArraySize]; else timingDt = null;
            // Here the count sent to native is the number of buffer pointers, not a sample count;
            // the per-buffer capacity travels separately in arraySizeInSampsPerChan.
            Int32 readArrayPtrsSize = (readArrayPtrs != null) ? (Int32)readArrayPtrs.Length : 0;
            sampsPerChanRead = 0;
            int _retVal;
            IntPtr reserved = IntPtr.Zero;


            // The managed code does not check that the pointers refer to buffers of the stated
            // capacity; that agreement rests with the caller.
            _retVal = Native.DAQmxInternalReadAnalogWaveformPerChan(handle, numSampsPerChan, timeout, timingT, timingDt, (UInt32)timingArraySize, setWfmAttrCallback, setWfmAttrCallbackData, readArrayPtrs, (UInt32)readArrayPtrsSize, arraySizeInSampsPerChan, ref sampsPerChanRead, reserved);
            // As in the other waveform reads, t0 and dt are copied into each Waveform element
            // before the status is checked.
            for (i = 0; i < timingArraySize; ++i)
            {
                timing[i].t0 = timingT[i];
                timing[i].dt = timingDt[i];

            }
            // A failing status is reported only after the timing copy-back above.
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalReadAnalogWaveformPerChan() */
        /// <summary>
        /// Reads digital samples as raw bytes into readArray. It also returns numBytesPerSamp and
        /// fills bytesPerChanArray, whose length is sent as its capacity. Timing is marshalled
        /// through the parallel t0/dt arrays exactly as in the analog reads.
        /// </summary>
        public virtual void InternalReadDigitalWaveform(int numSampsPerChan, double timeout, FillMode fillMode, Waveform[] timing, DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback, IntPtr setWfmAttrCallbackData, byte[] readArray, out int sampsPerChanRead, out int numBytesPerSamp, uint[] bytesPerChanArray)
        {
            int i;
            Int32 timingArraySize = (timing != null) ? (Int32)timing.Length : 0;
            long[] timingT;
            if (timing != null)
                timingT = new long[timingArraySize]; else timingT = null;
            long[] timingDt;
            if (timing != null)
                timingDt = new long[timingArraySize]; else timingDt = null;
            // The byte capacity is the full length of readArray, or zero when it is null.
            Int32 readArraySize = (readArray != null) ? (Int32)readArray.Length : 0;
            sampsPerChanRead = 0;
            // numBytesPerSamp starts at zero for the same ref-passing reason as sampsPerChanRead.
            numBytesPerSamp = 0;
            // A null bytesPerChanArray sends a capacity of zero, so the native call receives no
            // room for per-channel byte counts.
            Int32 bytesPerChanArraySize = (bytesPerChanArray != null) ? (Int32)bytesPerChanArray.Length : 0;
            int _retVal;
            IntPtr reserved = IntPtr.Zero;


            // Three out values come back by ref: samples per channel read, bytes per sample, and
            // the contents of bytesPerChanArray.
            _retVal = Native.DAQmxInternalReadDigitalWaveform(handle, numSampsPerChan, timeout, fillMode, timingT, timingDt, (UInt32)timingArraySize, setWfmAttrCallback, setWfmAttrCallbackData, readArray, (UInt32)readArraySize, ref sampsPerChanRead, ref numBytesPerSamp, bytesPerChanArray, (UInt32)bytesPerChanArraySize, reserved);
            // Timing is copied back before the status check, the same order as in the analog
            // variants.
            for (i = 0; i < timingArraySize; ++i)
            {
                timing[i].t0 = timingT[i];
                timing[i].dt = timingDt[i];

            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalReadDigitalWaveform() */
        /// <summary>
        /// Writes analog data per channel from caller-owned native buffers given as one pointer per
        /// buffer, returning through sampsPerChanWritten how many samples per channel were taken.
        /// autoStart is an int that is passed through unchanged.
        /// </summary>
        public virtual void InternalWriteAnalogWaveformPerChan(int numSampsPerChan, int autoStart, double timeout, IntPtr[] writeArrayPtrs, out int sampsPerChanWritten)
        {
            // Only the number of pointers is sent; the number of samples per channel comes from
            // numSampsPerChan.
            Int32 writeArrayPtrsSize = (writeArrayPtrs != null) ? (Int32)writeArrayPtrs.Length : 0;
            sampsPerChanWritten = 0;
            int _retVal;
            IntPtr reserved = IntPtr.Zero;


            // There is no timing array and nothing is copied back; the only output is the written
            // count.
            _retVal = Native.DAQmxInternalWriteAnalogWaveformPerChan(handle, numSampsPerChan, autoStart, timeout, writeArrayPtrs, (UInt32)writeArrayPtrsSize, ref sampsPerChanWritten, reserved);
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalWriteAnalogWaveformPerChan() */
        /// <summary>
        /// Writes raw digital bytes, laid out according to dataLayout, with bytesPerChanArray
        /// describing the bytes per channel.
        /// </summary>
        public virtual void InternalWriteDigitalWaveform(int numSampsPerChan, int autoStart, double timeout, FillMode dataLayout, byte[] writeArray, uint[] bytesPerChanArray, out int sampsPerChanWritten)
        {
            // Only bytesPerChanArray's length is sent as a count; writeArray goes to native
            // without a length argument.
            Int32 bytesPerChanArraySize = (bytesPerChanArray != null) ? (Int32)bytesPerChanArray.Length : 0;
            sampsPerChanWritten = 0;
            int _retVal;
            IntPtr reserved = IntPtr.Zero;


            // sampsPerChanWritten, zeroed above, receives the count from native by ref before the
            // status check.
            _retVal = Native.DAQmxInternalWriteDigitalWaveform(handle, numSampsPerChan, autoStart, timeout, dataLayout, writeArray, bytesPerChanArray, (UInt32)bytesPerChanArraySize, ref sampsPerChanWritten, reserved);
            DaqException.ThrowOnError(_retVal, logger);
        }
        /// <summary>
        /// Sends the channel name list, converted to bytes, to the native disable call for this
        /// task.
        /// </summary>
        public virtual void InternalDisableChannel(string channelNames)
        {
            // Strings are converted with Utf8.ConvertString before every native call in this class
            // that takes a channel name.
            byte[] channelNames_ansi = Utf8.ConvertString(channelNames);
            int _retVal = Native.DAQmxInternalDisableChannel(handle, channelNames_ansi);


            DaqException.ThrowOnError(_retVal, logger);


        }
        /// <summary>
        /// Reads the default value of an integer channel attribute for the given channels into
        /// defaultValue.
        /// </summary>
        public virtual void InternalGetChanAttributeDefaultI32(string activeChannels, int attributeID, out int defaultValue)
        {
            byte[] activeChannels_ansi = Utf8.ConvertString(activeChannels);
            // The out value is zeroed so that it can be passed by ref.
            defaultValue = 0;
            int _retVal = Native.DAQmxInternalGetChanAttributeDefaultI32(handle, activeChannels_ansi, attributeID, ref defaultValue);


            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetChanAttributeDefaultI32() */
        /// <summary>
        /// Same pattern as the I32 form, for an unsigned 32-bit attribute default.
        /// </summary>
        public virtual void InternalGetChanAttributeDefaultU32(string activeChannels, int attributeID, out uint defaultValue)
        {
            byte[] activeChannels_ansi = Utf8.ConvertString(activeChannels);
            defaultValue = 0;
            int _retVal = Native.DAQmxInternalGetChanAttributeDefaultU32(handle, activeChannels_ansi, attributeID, ref defaultValue);


            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetChanAttributeDefaultU32() */
        /// <summary>
        /// Same pattern, for an unsigned 64-bit attribute default.
        /// </summary>
        public virtual void InternalGetChanAttributeDefaultU64(string activeChannels, int attributeID, out ulong defaultValue)
        {
            byte[] activeChannels_ansi = Utf8.ConvertString(activeChannels);
            defaultValue = 0;
            int _retVal = Native.DAQmxInternalGetChanAttributeDefaultU64(handle, activeChannels_ansi, attributeID, ref defaultValue);


            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetChanAttributeDefaultU64() */
        /// <summary>
        /// Same pattern, for a double-precision attribute default.
        /// </summary>
        public virtual void InternalGetChanAttributeDefaultF64(string activeChannels, int attributeID, out double defaultValue)
        {
            byte[] activeChannels_ansi = Utf8.ConvertString(activeChannels);
            defaultValue = 0;
            int _retVal = Native.DAQmxInternalGetChanAttributeDefaultF64(handle, activeChannels_ansi, attributeID, ref defaultValue);


            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetChanAttributeDefaultF64() */
        /// <summary>
        /// Reads a string attribute default with the two-pass size loop. The first call uses a
        /// zero-size buffer, and a positive return is taken as the buffer size for a second call.
        /// For example, if the first call returns 12, a 12-byte builder is made, the second call
        /// fills it, and the loop ends because the size is no longer zero.
        /// </summary>
        public virtual void InternalGetChanAttributeDefaultString(string activeChannels, int attributeID, out string defaultValue)
        {
            int _retVal;
            byte[] activeChannels_ansi = Utf8.ConvertString(activeChannels);
            int defaultValueSize;


            // The loop has no exit test of its own; it leaves only through the break below, which
            // is also the only place defaultValue is assigned.
            for (defaultValueSize = 0; ;)
            {
                // A fresh builder of the current size is made on every pass, so a retry never
                // reuses a buffer from an earlier call.
                Utf8.Builder defaultValue_builder = new Utf8.Builder(defaultValueSize);

                // The size sent to native is always the size the builder was made with.
                _retVal = Native.DAQmxInternalGetChanAttributeDefaultString(handle, activeChannels_ansi, attributeID, defaultValue_builder.Bytes, (UInt32)defaultValueSize);


                // For these two specific status values the loop drops back to a zero-size call and
                // asks for the size again, instead of keeping the old size. The loop keeps going
                // for as long as native keeps returning them.
                if (_retVal == -200234 || _retVal == 200026)
                {
                    defaultValueSize = 0;
                    continue;
                }
                // The loop stops on a zero or negative status, or after any pass that used a
                // non-zero buffer. If the very first call returns 0 or an error, the string comes
                // from the empty builder and no second call is made.
                if (_retVal <= 0 || defaultValueSize != 0)
                {
                    defaultValue = defaultValue_builder.ToString();
                    break;
                }
                // Only a positive status on a zero-size pass reaches this line, and it becomes the
                // buffer size for the next pass.
                defaultValueSize = _retVal;
            }
            // The final status, which may be positive after a sized pass, is handed to
            // ThrowOnError once the loop has ended.
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetChanAttributeDefaultString() */
        /// <summary>
        /// Reads the default of an integer trigger attribute; unlike the channel forms there is no
        /// channel list, only the task handle and attribute ID.
        /// </summary>
        public virtual void InternalGetTrigAttributeDefaultI32(int attributeID, out int defaultValue)
        {
            defaultValue = 0;
            int _retVal = Native.DAQmxInternalGetTrigAttributeDefaultI32(handle, attributeID, ref defaultValue);
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetTrigAttributeDefaultI32() */
        /// <summary>
        /// Unsigned 32-bit form of the trigger attribute default read.
        /// </summary>
        public virtual void InternalGetTrigAttributeDefaultU32(int attributeID, out uint defaultValue)
        {
            defaultValue = 0;
            int _retVal = Native.DAQmxInternalGetTrigAttributeDefaultU32(handle, attributeID, ref defaultValue);
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetTrigAttributeDefaultU32() */
        /// <summary>
        /// Unsigned 64-bit form of the trigger attribute default read.
        /// </summary>
        public virtual void InternalGetTrigAttributeDefaultU64(int attributeID, out ulong defaultValue)
        {
            defaultValue = 0;
            int _retVal = Native.DAQmxInternalGetTrigAttributeDefaultU64(handle, attributeID, ref defaultValue);
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetTrigAttributeDefaultU64() */
        /// <summary>
        /// Double form of the trigger attribute default read.
        /// </summary>
        public virtual void InternalGetTrigAttributeDefaultF64(int attributeID, out double defaultValue)
        {
            defaultValue = 0;
            int _retVal = Native.DAQmxInternalGetTrigAttributeDefaultF64(handle, attributeID, ref defaultValue);
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetTrigAttributeDefaultF64() */
        /// <summary>
        /// Reads a string trigger attribute default using the same two-pass loop as the channel
        /// string form, without a channel list.
        /// </summary>
        public virtual void InternalGetTrigAttributeDefaultString(int attributeID, out string defaultValue)
        {
            int _retVal;
            int defaultValueSize;


            for (defaultValueSize = 0; ;)
            {
                Utf8.Builder defaultValue_builder = new Utf8.Builder(defaultValueSize);

                _retVal = Native.DAQmxInternalGetTrigAttributeDefaultString(handle, attributeID, defaultValue_builder.Bytes, (UInt32)defaultValueSize);


                // The same two status values restart the loop from a zero-size query.
                if (_retVal == -200234 || _retVal == 200026)
                {
                    defaultValueSize = 0;
                    continue;
                }
                // A zero or negative status, or the end of a sized pass, builds the output string
                // and leaves the loop.
                if (_retVal <= 0 || defaultValueSize != 0)
                {
                    defaultValue = defaultValue_builder.ToString();
                    break;
                }
                defaultValueSize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetTrigAttributeDefaultString() */
        /// <summary>
        /// Reads the default of an integer timing attribute, keyed only by attribute ID.
        /// </summary>
        public virtual void InternalGetTimingAttributeDefaultI32(int attributeID, out int defaultValue)
        {
            defaultValue = 0;
            int _retVal = Native.DAQmxInternalGetTimingAttributeDefaultI32(handle, attributeID, ref defaultValue);
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetTimingAttributeDefaultI32() */
        /// <summary>
        /// Unsigned 32-bit form of the timing attribute default read.
        /// </summary>
        public virtual void InternalGetTimingAttributeDefaultU32(int attributeID, out uint defaultValue)
        {
            defaultValue = 0;
            int _retVal = Native.DAQmxInternalGetTimingAttributeDefaultU32(handle, attributeID, ref defaultValue);
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetTimingAttributeDefaultU32() */
        /// <summary>
        /// Unsigned 64-bit form of the timing attribute default read.
        /// </summary>
        public virtual void InternalGetTimingAttributeDefaultU64(int attributeID, out ulong defaultValue)
        {
            defaultValue = 0;
            int _retVal = Native.DAQmxInternalGetTimingAttributeDefaultU64(handle, attributeID, ref defaultValue);
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetTimingAttributeDefaultU64() */
        /// <summary>
        /// Double form of the timing attribute default read.
        /// </summary>
        public virtual void InternalGetTimingAttributeDefaultF64(int attributeID, out double defaultValue)
        {
            defaultValue = 0;
            int _retVal = Native.DAQmxInternalGetTimingAttributeDefaultF64(handle, attributeID, ref defaultValue);
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetTimingAttributeDefaultF64() */
        /// <summary>
        /// Reads a string timing attribute default using the two-pass size loop.
        /// </summary>
        public virtual void InternalGetTimingAttributeDefaultString(int attributeID, out string defaultValue)
        {
            int _retVal;
            int defaultValueSize;


            for (defaultValueSize = 0; ;)
            {
                Utf8.Builder defaultValue_builder = new Utf8.Builder(defaultValueSize);

                _retVal = Native.DAQmxInternalGetTimingAttributeDefaultString(handle, attributeID, defaultValue_builder.Bytes, (UInt32)defaultValueSize);


                // The same restart codes as the other string loops send this one back to a
                // zero-size query.
                if (_retVal == -200234 || _retVal == 200026)
                {
                    defaultValueSize = 0;
                    continue;
                }
                if (_retVal <= 0 || defaultValueSize != 0)
                {
                    defaultValue = defaultValue_builder.ToString();
                    break;
                }
                defaultValueSize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetTimingAttributeDefaultString() */
        /// <summary>
        /// Returns the range of an integer channel attribute as a string, not as numbers, so it
        /// uses the same two-pass size loop as the string defaults.
        /// </summary>
        public virtual void InternalGetChanAttributeRangeI32(string activeChannels, int attributeID, out string range)
        {
            int _retVal;
            byte[] activeChannels_ansi = Utf8.ConvertString(activeChannels);
            int rangeSize;


            for (rangeSize = 0; ;)
            {
                Utf8.Builder range_builder = new Utf8.Builder(rangeSize);

                _retVal = Native.DAQmxInternalGetChanAttributeRangeI32(handle, activeChannels_ansi, attributeID, range_builder.Bytes, (UInt32)rangeSize);


                // These two statuses reset rangeSize to zero and the next pass asks for the size
                // again.
                if (_retVal == -200234 || _retVal == 200026)
                {
                    rangeSize = 0;
                    continue;
                }
                // A pass with a non-zero rangeSize always ends the loop, so at most one sized call
                // follows each size query.
                if (_retVal <= 0 || rangeSize != 0)
                {
                    range = range_builder.ToString();
                    break;
                }
                // A positive status from the zero-size pass becomes the buffer length for the
                // sized call.
                rangeSize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetChanAttributeRangeI32() */
        /// <summary>
        /// Unsigned 32-bit channel attribute range, also returned as a string through the same
        /// loop.
        /// </summary>
        public virtual void InternalGetChanAttributeRangeU32(string activeChannels, int attributeID, out string range)
        {
            int _retVal;
            byte[] activeChannels_ansi = Utf8.ConvertString(activeChannels);
            int rangeSize;


            for (rangeSize = 0; ;)
            {
                Utf8.Builder range_builder = new Utf8.Builder(rangeSize);

                _retVal = Native.DAQmxInternalGetChanAttributeRangeU32(handle, activeChannels_ansi, attributeID, range_builder.Bytes, (UInt32)rangeSize);


                if (_retVal == -200234 || _retVal == 200026)
                {
                    rangeSize = 0;
                    continue;
                }
                if (_retVal <= 0 || rangeSize != 0)
                {
                    range = range_builder.ToString();
                    break;
                }
                rangeSize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetChanAttributeRangeU32() */
        /// <summary>
        /// Unsigned 64-bit channel attribute range, returned as a string through the same loop.
        /// </summary>
        public virtual void InternalGetChanAttributeRangeU64(string activeChannels, int attributeID, out string range)
        {
            int _retVal;
            byte[] activeChannels_ansi = Utf8.ConvertString(activeChannels);
            int rangeSize;


            for (rangeSize = 0; ;)
            {
                Utf8.Builder range_builder = new Utf8.Builder(rangeSize);

                _retVal = Native.DAQmxInternalGetChanAttributeRangeU64(handle, activeChannels_ansi, attributeID, range_builder.Bytes, (UInt32)rangeSize);


                if (_retVal == -200234 || _retVal == 200026)
                {
                    rangeSize = 0;
                    continue;
                }
                if (_retVal <= 0 || rangeSize != 0)
                {
                    range = range_builder.ToString();
                    break;
                }
                rangeSize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetChanAttributeRangeU64() */
        /// <summary>
        /// Double channel attribute range, returned as a string through the same loop.
        /// </summary>
        public virtual void InternalGetChanAttributeRangeF64(string activeChannels, int attributeID, out string range)
        {
            int _retVal;
            byte[] activeChannels_ansi = Utf8.ConvertString(activeChannels);
            int rangeSize;


            for (rangeSize = 0; ;)
            {
                Utf8.Builder range_builder = new Utf8.Builder(rangeSize);

                _retVal = Native.DAQmxInternalGetChanAttributeRangeF64(handle, activeChannels_ansi, attributeID, range_builder.Bytes, (UInt32)rangeSize);


                if (_retVal == -200234 || _retVal == 200026)
                {
                    rangeSize = 0;
                    continue;
                }
                if (_retVal <= 0 || rangeSize != 0)
                {
                    range = range_builder.ToString();
                    break;
                }
                rangeSize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetChanAttributeRangeF64() */
        /// <summary>
        /// String channel attribute range, read with the same size loop as the numeric forms.
        /// </summary>
        public virtual void InternalGetChanAttributeRangeString(string activeChannels, int attributeID, out string range)
        {
            int _retVal;
            byte[] activeChannels_ansi = Utf8.ConvertString(activeChannels);
            int rangeSize;


            for (rangeSize = 0; ;)
            {
                Utf8.Builder range_builder = new Utf8.Builder(rangeSize);

                _retVal = Native.DAQmxInternalGetChanAttributeRangeString(handle, activeChannels_ansi, attributeID, range_builder.Bytes, (UInt32)rangeSize);


                if (_retVal == -200234 || _retVal == 200026)
                {
                    rangeSize = 0;
                    continue;
                }
                if (_retVal <= 0 || rangeSize != 0)
                {
                    range = range_builder.ToString();
                    break;
                }
                rangeSize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetChanAttributeRangeString() */
        /// <summary>
        /// Integer trigger attribute range as a string; the same loop as the channel forms, without
        /// a channel list.
        /// </summary>
        public virtual void InternalGetTrigAttributeRangeI32(int attributeID, out string range)
        {
            int _retVal;
            int rangeSize;


            for (rangeSize = 0; ;)
            {
                Utf8.Builder range_builder = new Utf8.Builder(rangeSize);

                _retVal = Native.DAQmxInternalGetTrigAttributeRangeI32(handle, attributeID, range_builder.Bytes, (UInt32)rangeSize);


                if (_retVal == -200234 || _retVal == 200026)
                {
                    rangeSize = 0;
                    continue;
                }
                if (_retVal <= 0 || rangeSize != 0)
                {
                    range = range_builder.ToString();
                    break;
                }
                rangeSize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetTrigAttributeRangeI32() */
        /// <summary>
        /// Unsigned 32-bit trigger attribute range as a string.
        /// </summary>
        public virtual void InternalGetTrigAttributeRangeU32(int attributeID, out string range)
        {
            int _retVal;
            int rangeSize;


            for (rangeSize = 0; ;)
            {
                Utf8.Builder range_builder = new Utf8.Builder(rangeSize);

                _retVal = Native.DAQmxInternalGetTrigAttributeRangeU32(handle, attributeID, range_builder.Bytes, (UInt32)rangeSize);


                if (_retVal == -200234 || _retVal == 200026)
                {
                    rangeSize = 0;
                    continue;
                }
                if (_retVal <= 0 || rangeSize != 0)
                {
                    range = range_builder.ToString();
                    break;
                }
                rangeSize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetTrigAttributeRangeU32() */
        /// <summary>
        /// Unsigned 64-bit trigger attribute range as a string.
        /// </summary>
        public virtual void InternalGetTrigAttributeRangeU64(int attributeID, out string range)
        {
            int _retVal;
            int rangeSize;


            for (rangeSize = 0; ;)
            {
                Utf8.Builder range_builder = new Utf8.Builder(rangeSize);

                _retVal = Native.DAQmxInternalGetTrigAttributeRangeU64(handle, attributeID, range_builder.Bytes, (UInt32)rangeSize);


                if (_retVal == -200234 || _retVal == 200026)
                {
                    rangeSize = 0;
                    continue;
                }
                if (_retVal <= 0 || rangeSize != 0)
                {
                    range = range_builder.ToString();
                    break;
                }
                rangeSize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetTrigAttributeRangeU64() */
        /// <summary>
        /// Double trigger attribute range as a string.
        /// </summary>
        public virtual void InternalGetTrigAttributeRangeF64(int attributeID, out string range)
        {
            int _retVal;
            int rangeSize;


            for (rangeSize = 0; ;)
            {
                Utf8.Builder range_builder = new Utf8.Builder(rangeSize);

                _retVal = Native.DAQmxInternalGetTrigAttributeRangeF64(handle, attributeID, range_builder.Bytes, (UInt32)rangeSize);


                if (_retVal == -200234 || _retVal == 200026)
                {
                    rangeSize = 0;
                    continue;
                }
                if (_retVal <= 0 || rangeSize != 0)
                {
                    range = range_builder.ToString();
                    break;
                }
                rangeSize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetTrigAttributeRangeF64() */
        /// <summary>
        /// String trigger attribute range through the two-pass loop.
        /// </summary>
        public virtual void InternalGetTrigAttributeRangeString(int attributeID, out string range)
        {
            int _retVal;
            int rangeSize;


            for (rangeSize = 0; ;)
            {
                Utf8.Builder range_builder = new Utf8.Builder(rangeSize);

                _retVal = Native.DAQmxInternalGetTrigAttributeRangeString(handle, attributeID, range_builder.Bytes, (UInt32)rangeSize);


                if (_retVal == -200234 || _retVal == 200026)
                {
                    rangeSize = 0;
                    continue;
                }
                if (_retVal <= 0 || rangeSize != 0)
                {
                    range = range_builder.ToString();
                    break;
                }
                rangeSize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetTrigAttributeRangeString() */
        /// <summary>
        /// Integer timing attribute range as a string, keyed only by attribute ID.
        /// </summary>
        public virtual void InternalGetTimingAttributeRangeI32(int attributeID, out string range)
        {
            int _retVal;
            int rangeSize;


            for (rangeSize = 0; ;)
            {
                Utf8.Builder range_builder = new Utf8.Builder(rangeSize);

                _retVal = Native.DAQmxInternalGetTimingAttributeRangeI32(handle, attributeID, range_builder.Bytes, (UInt32)rangeSize);


                if (_retVal == -200234 || _retVal == 200026)
                {
                    rangeSize = 0;
                    continue;
                }
                if (_retVal <= 0 || rangeSize != 0)
                {
                    range = range_builder.ToString();
                    break;
                }
                rangeSize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetTimingAttributeRangeI32() */
        /// <summary>
        /// Unsigned 32-bit timing attribute range as a string.
        /// </summary>
        public virtual void InternalGetTimingAttributeRangeU32(int attributeID, out string range)
        {
            int _retVal;
            int rangeSize;


            for (rangeSize = 0; ;)
            {
                Utf8.Builder range_builder = new Utf8.Builder(rangeSize);

                _retVal = Native.DAQmxInternalGetTimingAttributeRangeU32(handle, attributeID, range_builder.Bytes, (UInt32)rangeSize);


                if (_retVal == -200234 || _retVal == 200026)
                {
                    rangeSize = 0;
                    continue;
                }
                if (_retVal <= 0 || rangeSize != 0)
                {
                    range = range_builder.ToString();
                    break;
                }
                rangeSize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetTimingAttributeRangeU32() */
        /// <summary>
        /// Unsigned 64-bit timing attribute range as a string.
        /// </summary>
        public virtual void InternalGetTimingAttributeRangeU64(int attributeID, out string range)
        {
            int _retVal;
            int rangeSize;


            for (rangeSize = 0; ;)
            {
                Utf8.Builder range_builder = new Utf8.Builder(rangeSize);

                _retVal = Native.DAQmxInternalGetTimingAttributeRangeU64(handle, attributeID, range_builder.Bytes, (UInt32)rangeSize);


                if (_retVal == -200234 || _retVal == 200026)
                {
                    rangeSize = 0;
                    continue;
                }
                if (_retVal <= 0 || rangeSize != 0)
                {
                    range = range_builder.ToString();
                    break;
                }
                rangeSize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetTimingAttributeRangeU64() */
        /// <summary>
        /// Double timing attribute range as a string.
        /// </summary>
        public virtual void InternalGetTimingAttributeRangeF64(int attributeID, out string range)
        {
            int _retVal;
            int rangeSize;


            for (rangeSize = 0; ;)
            {
                Utf8.Builder range_builder = new Utf8.Builder(rangeSize);

                _retVal = Native.DAQmxInternalGetTimingAttributeRangeF64(handle, attributeID, range_builder.Bytes, (UInt32)rangeSize);


                if (_retVal == -200234 || _retVal == 200026)
                {
                    rangeSize = 0;
                    continue;
                }
                if (_retVal <= 0 || rangeSize != 0)
                {
                    range = range_builder.ToString();
                    break;
                }
                rangeSize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetTimingAttributeRangeF64() */
        /// <summary>
        /// String timing attribute range through the two-pass loop.
        /// </summary>
        public virtual void InternalGetTimingAttributeRangeString(int attributeID, out string range)
        {
            int _retVal;
            int rangeSize;


            for (rangeSize = 0; ;)
            {
                Utf8.Builder range_builder = new Utf8.Builder(rangeSize);

                _retVal = Native.DAQmxInternalGetTimingAttributeRangeString(handle, attributeID, range_builder.Bytes, (UInt32)rangeSize);


                if (_retVal == -200234 || _retVal == 200026)
                {
                    rangeSize = 0;
                    continue;
                }
                if (_retVal <= 0 || rangeSize != 0)
                {
                    range = range_builder.ToString();
                    break;
                }
                rangeSize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetTimingAttributeRangeString() */
        /// <summary>
        /// Reads the desired value of an integer channel attribute for the given channels; a single
        /// call, with the out value zeroed first for by-ref passing.
        /// </summary>
        public virtual void InternalGetChanAttributeDesiredI32(string activeChannels, int attributeID, out int desiredValue)
        {
            byte[] activeChannels_ansi = Utf8.ConvertString(activeChannels);
            desiredValue = 0;
            int _retVal = Native.DAQmxInternalGetChanAttributeDesiredI32(handle, activeChannels_ansi, attributeID, ref desiredValue);
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetChanAttributeDesiredI32() */
        /// <summary>
        /// Unsigned 32-bit form of the channel desired-value read.
        /// </summary>
        public virtual void InternalGetChanAttributeDesiredU32(string activeChannels, int attributeID, out uint desiredValue)
        {
            byte[] activeChannels_ansi = Utf8.ConvertString(activeChannels);
            desiredValue = 0;
            int _retVal = Native.DAQmxInternalGetChanAttributeDesiredU32(handle, activeChannels_ansi, attributeID, ref desiredValue);
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetChanAttributeDesiredU32() */
        /// <summary>
        /// Double form of the channel desired-value read; the channel desired-value reads here
        /// cover I32, U32 and F64 only.
        /// </summary>
        public virtual void InternalGetChanAttributeDesiredF64(string activeChannels, int attributeID, out double desiredValue)
        {
            byte[] activeChannels_ansi = Utf8.ConvertString(activeChannels);
            desiredValue = 0;
            int _retVal = Native.DAQmxInternalGetChanAttributeDesiredF64(handle, activeChannels_ansi, attributeID, ref desiredValue);
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetChanAttributeDesiredF64() */
        /// <summary>
        /// Unsigned 32-bit timing desired-value read, keyed only by attribute ID.
        /// </summary>
        public virtual void InternalGetTimingAttributeDesiredU32(int attributeID, out uint desiredValue)
        {
            desiredValue = 0;
            int _retVal = Native.DAQmxInternalGetTimingAttributeDesiredU32(handle, attributeID, ref desiredValue);
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetTimingAttributeDesiredU32() */
        /// <summary>
        /// Double timing desired-value read.
        /// </summary>
        public virtual void InternalGetTimingAttributeDesiredF64(int attributeID, out double desiredValue)
        {
            desiredValue = 0;
            int _retVal = Native.DAQmxInternalGetTimingAttributeDesiredF64(handle, attributeID, ref desiredValue);
            DaqException.ThrowOnError(_retVal, logger);
        }
        /// <summary>
        /// Makes a single native commit call for this task's handle and reports its status; it
        /// takes and returns nothing else.
        /// </summary>
        public virtual void InternalCommitDebugSession()
        {
            int _retVal = Native.DAQmxInternalCommitDebugSession(handle);
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalCommitDebugSession() */
        /// <summary>
        /// Returns the data format and sequence number of the cached samples for a channel type.
        /// Both out values are zeroed before being passed by ref; the zero data format is a cast of
        /// 0 to ScaledDataFormat.
        /// </summary>
        public virtual void InternalGetCachedSamplesDataFormat(ChannelType channelType, out ScaledDataFormat dataFormat, out ulong sequenceNumber)
        {
            dataFormat = 0;
            sequenceNumber = 0;
            int _retVal = Native.DAQmxInternalGetCachedSamplesDataFormat(handle, channelType, ref dataFormat, ref sequenceNumber);
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetCachedSamplesDataFormat() */
        /// <summary>
        /// Fetches cached samples as doubles with a two-pass loop. A zero-length array is sent
        /// first, a positive return is taken as the element count for a second call, and the array
        /// is filled. For example, if the first call returns 500, a double[500] is made and filled
        /// on the second pass.
        /// </summary>
        public virtual void InternalGetCachedSamplesF64(ChannelType channelType, ScaledDataFormat dataFormat, FillMode interleaved, out double[] readArray, out int numSamplesTransferred, out UInt64 sequenceNumber)
        {
            int _retVal;
            int readArraySize;


            // Unlike the string loops, this loop restarts only on -200234; 200026 falls through to
            // the exit test like any other positive value.
            for (readArraySize = 0; ;)
            {
                // The array is newly allocated on each pass, so readArray after the loop is always
                // the one from the final call.
                readArray = new double[readArraySize];
                // Both counters are reset on every pass so that a retry does not keep values left
                // by an earlier call.
                numSamplesTransferred = 0;
                sequenceNumber = 0;

                _retVal = Native.DAQmxInternalGetCachedSamplesF64(handle, channelType, dataFormat, interleaved, readArray, (UInt32)readArraySize, ref numSamplesTransferred, ref sequenceNumber);


                // This status sends the loop back to a zero-length query for a fresh size.
                if (_retVal == -200234)
                {
                    readArraySize = 0;
                    continue;
                }
                // A zero or negative status on the first pass ends the loop with an empty array
                // and no second call.
                if (_retVal <= 0 || readArraySize != 0)
                {
                    break;
                }
                // A positive status from the zero-length pass becomes the array length for the
                // next pass.
                readArraySize = _retVal;
            }
            // The status of the last call is checked only after readArray and both counters have
            // been set.
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetCachedSamplesF64() */
        /// <summary>
        /// Unsigned 32-bit form of the cached-samples fetch; the loop and restart rule are the same
        /// as in the F64 form.
        /// </summary>
        public virtual void InternalGetCachedSamplesU32(ChannelType channelType, ScaledDataFormat dataFormat, FillMode interleaved, out uint[] readArray, out int numSamplesTransferred, out UInt64 sequenceNumber)
        {
            int _retVal;
            int readArraySize;


            for (readArraySize = 0; ;)
            {
                readArray = new uint[readArraySize];
                numSamplesTransferred = 0;
                sequenceNumber = 0;

                _retVal = Native.DAQmxInternalGetCachedSamplesU32(handle, channelType, dataFormat, interleaved, readArray, (UInt32)readArraySize, ref numSamplesTransferred, ref sequenceNumber);


                if (_retVal == -200234)
                {
                    readArraySize = 0;
                    continue;
                }
                if (_retVal <= 0 || readArraySize != 0)
                {
                    break;
                }
                readArraySize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetCachedSamplesU32() */
        /// <summary>
        /// Signed 32-bit form of the cached-samples fetch, with the same two-pass loop.
        /// </summary>
        public virtual void InternalGetCachedSamplesI32(ChannelType channelType, ScaledDataFormat dataFormat, FillMode interleaved, out int[] readArray, out int numSamplesTransferred, out UInt64 sequenceNumber)
        {
            int _retVal;
            int readArraySize;


            for (readArraySize = 0; ;)
            {
                readArray = new int[readArraySize];
                numSamplesTransferred = 0;
                sequenceNumber = 0;

                _retVal = Native.DAQmxInternalGetCachedSamplesI32(handle, channelType, dataFormat, interleaved, readArray, (UInt32)readArraySize, ref numSamplesTransferred, ref sequenceNumber);


                if (_retVal == -200234)
                {
                    readArraySize = 0;
                    continue;
                }
                if (_retVal <= 0 || readArraySize != 0)
                {
                    break;
                }
                readArraySize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetCachedSamplesI32() */
        /// <summary>
        /// Unsigned 16-bit form of the cached-samples fetch, with the same two-pass loop.
        /// </summary>
        public virtual void InternalGetCachedSamplesU16(ChannelType channelType, ScaledDataFormat dataFormat, FillMode interleaved, out ushort[] readArray, out int numSamplesTransferred, out UInt64 sequenceNumber)
        {
            int _retVal;
            int readArraySize;


            for (readArraySize = 0; ;)
            {
                readArray = new ushort[readArraySize];
                numSamplesTransferred = 0;
                sequenceNumber = 0;

                _retVal = Native.DAQmxInternalGetCachedSamplesU16(handle, channelType, dataFormat, interleaved, readArray, (UInt32)readArraySize, ref numSamplesTransferred, ref sequenceNumber);


                if (_retVal == -200234)
                {
                    readArraySize = 0;
                    continue;
                }
                if (_retVal <= 0 || readArraySize != 0)
                {
                    break;
                }
                readArraySize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetCachedSamplesU16() */
        /// <summary>
        /// Signed 16-bit form of the cached-samples fetch, with the same two-pass loop.
        /// </summary>
        public virtual void InternalGetCachedSamplesI16(ChannelType channelType, ScaledDataFormat dataFormat, FillMode interleaved, out short[] readArray, out int numSamplesTransferred, out UInt64 sequenceNumber)
        {
            int _retVal;
            int readArraySize;


            for (readArraySize = 0; ;)
            {
                readArray = new short[readArraySize];
                numSamplesTransferred = 0;
                sequenceNumber = 0;

                _retVal = Native.DAQmxInternalGetCachedSamplesI16(handle, channelType, dataFormat, interleaved, readArray, (UInt32)readArraySize, ref numSamplesTransferred, ref sequenceNumber);


                if (_retVal == -200234)
                {
                    readArraySize = 0;
                    continue;
                }
                if (_retVal <= 0 || readArraySize != 0)
                {
                    break;
                }
                readArraySize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetCachedSamplesI16() */
        /// <summary>
        /// Byte form of the cached-samples fetch, with the same two-pass loop.
        /// </summary>
        public virtual void InternalGetCachedSamplesU8(ChannelType channelType, ScaledDataFormat dataFormat, FillMode interleaved, out byte[] readArray, out int numSamplesTransferred, out UInt64 sequenceNumber)
        {
            int _retVal;
            int readArraySize;


            for (readArraySize = 0; ;)
            {
                readArray = new byte[readArraySize];
                numSamplesTransferred = 0;
                sequenceNumber = 0;

                _retVal = Native.DAQmxInternalGetCachedSamplesU8(handle, channelType, dataFormat, interleaved, readArray, (UInt32)readArraySize, ref numSamplesTransferred, ref sequenceNumber);


                if (_retVal == -200234)
                {
                    readArraySize = 0;
                    continue;
                }
                if (_retVal <= 0 || readArraySize != 0)
                {
                    break;
                }
                readArraySize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetCachedSamplesU8() */
        /// <summary>
        /// Cached digital line samples, returned as a byte array through the same two-pass loop as
        /// the U8 form, but by a separate native call.
        /// </summary>
        public virtual void InternalGetCachedSamplesDigitalLines(ChannelType channelType, ScaledDataFormat dataFormat, FillMode interleaved, out byte[] readArray, out int numSamplesTransferred, out UInt64 sequenceNumber)
        {
            int _retVal;
            int readArraySize;


            for (readArraySize = 0; ;)
            {
                readArray = new byte[readArraySize];
                numSamplesTransferred = 0;
                sequenceNumber = 0;

                _retVal = Native.DAQmxInternalGetCachedSamplesDigitalLines(handle, channelType, dataFormat, interleaved, readArray, (UInt32)readArraySize, ref numSamplesTransferred, ref sequenceNumber);


                if (_retVal == -200234)
                {
                    readArraySize = 0;
                    continue;
                }
                if (_retVal <= 0 || readArraySize != 0)
                {
                    break;
                }
                readArraySize = _retVal;
            }
            DaqException.ThrowOnError(_retVal, logger);


        } /* InternalGetCachedSamplesDigitalLines() */

        /// <summary>
        /// Reads an integer value for the named channel through the Native get call; data starts at
        /// zero for by-ref passing.
        /// </summary>
        public virtual void GetMSeriesLegacyCompatibility(string channel, out int data)
        {
            byte[] channel_ansi = Utf8.ConvertString(channel);
            data = 0;
            int _retVal = Native.DAQmxGetMSeriesLegacyCompatibility(handle, channel_ansi, ref data);
            DaqException.ThrowOnError(_retVal, logger);


        } /* GetMSeriesLegacyCompatibility() */
        /// <summary>
        /// Writes the given integer for the named channel; nothing comes back apart from the
        /// status.
        /// </summary>
        public virtual void SetMSeriesLegacyCompatibility(string channel, int data)
        {
            byte[] channel_ansi = Utf8.ConvertString(channel);
            int _retVal = Native.DAQmxSetMSeriesLegacyCompatibility(handle, channel_ansi, data);
            DaqException.ThrowOnError(_retVal, logger);


        } /* SetMSeriesLegacyCompatibility() */
        /// <summary>
        /// Resets the named channel's value through the Native reset call.
        /// </summary>
        public virtual void ResetMSeriesLegacyCompatibility(string channel)
        {
            byte[] channel_ansi = Utf8.ConvertString(channel);
            int _retVal = Native.DAQmxResetMSeriesLegacyCompatibility(handle, channel_ansi);
            DaqException.ThrowOnError(_retVal, logger);


        } /* ResetMSeriesLegacyCompatibility() */

        /// <summary>
        /// Reads an unsigned task-level value with no channel argument.
        /// </summary>
        public virtual void GetDefaultNumberOfSamplesToRead(out uint data)
        {
            data = 0;
            int _retVal = Native.DAQmxGetDefaultNumberOfSamplesToRead(handle, ref data);
            DaqException.ThrowOnError(_retVal, logger);


        } /* GetDefaultNumberOfSamplesToRead() */

        /// <summary>
        /// Reads an unsigned task-level width value; data starts at zero.
        /// </summary>
        public virtual void GetRawDataWidthInBits(out uint data)
        {
            data = 0;
            int _retVal = Native.DAQmxGetRawDataWidthInBits(handle, ref data);
            DaqException.ThrowOnError(_retVal, logger);


        } /* GetRawDataWidthInBits() */

        /// <summary>
        /// Reads the task's attribute state into an AttributeState enum value.
        /// </summary>
        public virtual void GetAttributeState(out AttributeState data)
        {
            // The initial enum value only meets the definite-assignment rule for ref passing;
            // native overwrites it when it writes the value.
            data = AttributeState.Initializing;
            int _retVal = Native.DAQmxGetAttributeState(handle, ref data);
            DaqException.ThrowOnError(_retVal, logger);


        } /* GetAttributeState() */

        /// <summary>
        /// Reads the internal task state; NotVerified is only the value assigned before the by-ref
        /// call.
        /// </summary>
        public virtual void GetInternalTaskState(out InternalTaskState data)
        {
            data = InternalTaskState.NotVerified;
            int _retVal = Native.DAQmxGetInternalTaskState(handle, ref data);
            DaqException.ThrowOnError(_retVal, logger);


        } /* GetInternalTaskState() */

        /// <summary>
        /// Reads the runtime state; NotReserved is only the value assigned before the by-ref call.
        /// </summary>
        public virtual void GetRuntimeState(out RuntimeState data)
        {
            data = RuntimeState.NotReserved;
            int _retVal = Native.DAQmxGetRuntimeState(handle, ref data);
            DaqException.ThrowOnError(_retVal, logger);


        } /* GetRuntimeState() */

        /// <summary>
        /// Get, set and reset of the debug session enable flag follow here; the flag is carried as
        /// an int, not a bool.
        /// </summary>
        public virtual void GetDebugSessionEnable(out int data)
        {
            data = 0;
            int _retVal = Native.DAQmxGetDebugSessionEnable(handle, ref data);
            DaqException.ThrowOnError(_retVal, logger);


        } /* GetDebugSessionEnable() */
        /// <summary>
        /// Sends the int unchanged to native; no managed check limits its range.
        /// </summary>
        public virtual void SetDebugSessionEnable(int data)
        {
            int _retVal = Native.DAQmxSetDebugSessionEnable(handle, data);
            DaqException.ThrowOnError(_retVal, logger);


        } /* SetDebugSessionEnable() */
        /// <summary>
        /// Reset takes no value, only the task handle.
        /// </summary>
        public virtual void ResetDebugSessionEnable()
        {
            int _retVal = Native.DAQmxResetDebugSessionEnable(handle);
            DaqException.ThrowOnError(_retVal, logger);


        } /* ResetDebugSessionEnable() */

        /// <summary>
        /// Reads the debug session privilege level; None is only the value assigned before the
        /// by-ref call.
        /// </summary>
        public virtual void GetDebugSessionPrivilegeLevel(out DebugPrivilegeLevel data)
        {
            data = DebugPrivilegeLevel.None;
            int _retVal = Native.DAQmxGetDebugSessionPrivilegeLevel(handle, ref data);
            DaqException.ThrowOnError(_retVal, logger);


        } /* GetDebugSessionPrivilegeLevel() */
        /// <summary>
        /// Sets the privilege level by passing the enum value straight to native.
        /// </summary>
        public virtual void SetDebugSessionPrivilegeLevel(DebugPrivilegeLevel data)
        {
            int _retVal = Native.DAQmxSetDebugSessionPrivilegeLevel(handle, data);
            DaqException.ThrowOnError(_retVal, logger);


        } /* SetDebugSessionPrivilegeLevel() */
        /// <summary>
        /// Resets the privilege level through its own native call.
        /// </summary>
        public virtual void ResetDebugSessionPrivilegeLevel()
        {
            int _retVal = Native.DAQmxResetDebugSessionPrivilegeLevel(handle);
            DaqException.ThrowOnError(_retVal, logger);


        } /* ResetDebugSessionPrivilegeLevel() */

        /// <summary>
        /// Reads the debug session target process ID as an int, zeroed before the call.
        /// </summary>
        public virtual void GetDebugSessionTargetProcessId(out int data)
        {
            data = 0;
            int _retVal = Native.DAQmxGetDebugSessionTargetProcessId(handle, ref data);
            DaqException.ThrowOnError(_retVal, logger);


        } /* GetDebugSessionTargetProcessId() */
        /// <summary>
        /// Sets the target process ID; no managed check is made on the value.
        /// </summary>
        public virtual void SetDebugSessionTargetProcessId(int data)
        {
            int _retVal = Native.DAQmxSetDebugSessionTargetProcessId(handle, data);
            DaqException.ThrowOnError(_retVal, logger);


        } /* SetDebugSessionTargetProcessId() */
        /// <summary>
        /// Resets the target process ID through its own native call, the last of the get/set/reset
        /// groups.
        /// </summary>
        public virtual void ResetDebugSessionTargetProcessId()
        {
            int _retVal = Native.DAQmxResetDebugSessionTargetProcessId(handle);
            DaqException.ThrowOnError(_retVal, logger);


        } /* ResetDebugSessionTargetProcessId() */

    }
}
