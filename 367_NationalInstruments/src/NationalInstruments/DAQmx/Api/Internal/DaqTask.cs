/*
 * Wraps one native DAQmx task handle and exposes its reads, writes, task control, event
 * registration and channel creation as instance methods. Nearly every method follows one pattern:
 * it converts managed inputs (strings to UTF-8 bytes, arrays together with their total element
 * count), calls the matching Native entry with the shared handle, and passes the returned status
 * to DaqException.ThrowOnError along with the logger. The waveform reads and the timestamp waits
 * are the exceptions: they hold the status back until their outputs are copied or converted, then
 * raise it. The two string queries find the buffer size with a zero-size query loop before reading
 * the value. The handle is set by a constructor, used by every instance method, and replaced with
 * NullHandle when the task is disposed.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
	internal partial class DaqTask : IDaqTask, System.IDisposable
	{
		#region Private Members

		/// <summary>
		/// Logger handed to every ThrowOnError call so that failures can be reported through it.
		/// DisposeTask sets it to null after it releases a valid handle.
		/// </summary>
		private ILogger logger;
		/// <summary>
		/// Native task handle shared by all instance methods. It starts as NullHandle, each
		/// constructor replaces it, and DisposeTask puts NullHandle back after releasing it.
		/// </summary>
		private TaskHandle handle = NullHandle;

		#endregion //Private Members

		/// <summary>
		/// Wraps a handle the caller already has, such as one returned by the static LoadTask or
		/// CreateTask, and makes no native call of its own.
		/// </summary>
		public DaqTask(TaskHandle handle, ILogger logger)
		{
			this.logger = logger;
			this.handle = handle;
		}
		/// <summary>
		/// Creates a new native task: the name becomes UTF-8 bytes, a fresh TaskHandle is passed by
		/// ref for DAQmxCreateTask to fill, and the status then goes to ThrowOnError. If that
		/// throws, the constructor does not complete and no instance reaches the caller.
		/// </summary>
		public DaqTask(string taskName, ILogger logger)
		{
			this.logger = logger;
            byte[] dataUtf8 = Utf8.ConvertString(taskName);
            handle = new TaskHandle();
            DaqException.ThrowOnError(Native.DAQmxCreateTask(dataUtf8, ref handle), logger);
		}
		/// <summary>
		/// Same path as the named constructor, with string.Empty as the task name. The two differ
		/// only in the bytes handed to DAQmxCreateTask.
		/// </summary>
		public DaqTask(ILogger logger)
		{
			this.logger = logger;
            byte[] dataUtf8 = Utf8.ConvertString(string.Empty);
            handle = new TaskHandle();
            DaqException.ThrowOnError(Native.DAQmxCreateTask(dataUtf8, ref handle), logger);
		}

        #region IDisposable

        /// <summary>
        /// Explicit interface implementation, so disposal is reachable only through an IDisposable
        /// reference, for example in a using statement. All the work is done in DisposeTask.
        /// </summary>
        void IDisposable.Dispose()
        {
            DisposeTask();
        }

        private void DisposeTask()
        {
            // Only a handle that is non-null and does not report IsInvalid is released. A DaqTask
            // built on an invalid handle therefore keeps that handle and its logger after Dispose.
            if (handle != null && !handle.IsInvalid)
            {
                IDisposable asDisp = handle;
                if (asDisp != null)
                {
                    asDisp.Dispose();
                }
                // The logger is cleared only after the handle has been disposed. Any method called
                // afterwards passes NullHandle to the native layer and a null logger to
                // ThrowOnError.
                logger = null;

                // Once the handle is replaced, the disposed handle is no longer reachable from
                // this task, so a repeated Dispose cannot release it a second time.
                handle = NullHandle;
            }
        }

        #endregion //IDisposable

        #region Public Methods

        #region Read...

        /// <summary>
        /// Reads scaled samples into a 2D array. readArray.Length counts every element across both
        /// dimensions, so a [2,500] array reports 1000 to the native call. A null readArray throws
        /// NullReferenceException when Length is read, before any native call is made.
        /// </summary>
        public virtual void ReadAnalog2DF64(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            double[,] readArray,
            out int sampsPerChanRead
            )
        {
            // The out value is set to zero so it is definitely assigned before being passed by
            // ref. The native call then overwrites it with the per-channel count it reports.
            sampsPerChanRead = (int)(default(int));
            // The reserved pointer is always IntPtr.Zero throughout this class.
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadAnalogF64(handle,numSampsPerChan,timeout,fillMode,readArray,(uint)readArray.Length,ref sampsPerChanRead,reserved), logger);
        }
        /// <summary>
        /// Reads like ReadAnalog2DF64, and also collects one t0 and one dt value for each Waveform
        /// entry. Two long arrays the size of timing are handed to the native call and then copied
        /// into timing element by element.
        /// </summary>
        public virtual void InternalReadAnalogWaveform2DF64(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            Waveform[] timing,
            double[,] readArray,
            out int sampsPerChanRead
            )
        {
            // A null timing array gives a size of zero and null t0 and dt arrays. The native call
            // then receives no timing buffers, and the copy loop below does nothing.
            int arraySizeInSamples = (int)((timing != null)?timing.Length:0);
long[] t0 = (timing != null)?new long[arraySizeInSamples]:null;
long[] dt = (timing != null)?new long[arraySizeInSamples]:null;
            sampsPerChanRead = (int)(default(int));
            int callResult;
            IntPtr reserved = IntPtr.Zero;
            // The status is stored rather than checked at once, so that the timing values can be
            // copied first.
            callResult = Native.DAQmxInternalReadAnalogWaveform(handle,numSampsPerChan,timeout,fillMode,t0,dt,(uint)arraySizeInSamples,readArray,(uint)readArray.Length,ref sampsPerChanRead,reserved);
            // The copy runs before ThrowOnError, so timing receives whatever the native call left
            // in t0 and dt even when the status is an error. With three entries, t0[0..2] and
            // dt[0..2] go to timing[0..2].
            for (int i = 0; i < arraySizeInSamples; i++)
            {
                timing[i].t0 = t0[i];
                timing[i].dt = dt[i];
            }
            // The status is raised only after timing is updated. A failure therefore still leaves
            // sampsPerChanRead as the native call wrote it.
            DaqException.ThrowOnError(callResult, logger);
        }
        /// <summary>
        /// Same as the plain waveform read, except that setWfmAttrCallback and
        /// setWfmAttrCallbackData are forwarded unchanged. The timing size still comes from timing,
        /// and the values are still copied back before the status is checked.
        /// </summary>
        public virtual void InternalReadAnalogWaveformEx2DF64(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            Waveform[] timing,
            DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback,
            IntPtr setWfmAttrCallbackData,
            double[,] readArray,
            out int sampsPerChanRead
            )
        {
            int arraySizeInSamples = (int)((timing != null)?timing.Length:0);
long[] t0 = (timing != null)?new long[arraySizeInSamples]:null;
long[] dt = (timing != null)?new long[arraySizeInSamples]:null;
            sampsPerChanRead = (int)(default(int));
            int callResult;
            IntPtr reserved = IntPtr.Zero;
            // The argument order differs from the plain waveform read: the callback and its data
            // sit between the timing size and readArray.
            callResult = Native.DAQmxInternalReadAnalogWaveformEx(handle,numSampsPerChan,timeout,fillMode,t0,dt,(uint)arraySizeInSamples,setWfmAttrCallback,setWfmAttrCallbackData,readArray,(uint)readArray.Length,ref sampsPerChanRead,reserved);
            for (int i = 0; i < arraySizeInSamples; i++)
            {
                timing[i].t0 = t0[i];
                timing[i].dt = dt[i];
            }
            DaqException.ThrowOnError(callResult, logger);
        }
        /// <summary>
        /// Reads raw signed 16-bit values into a 2D array. An [8,100] array passes 800 as its
        /// element count.
        /// </summary>
        public virtual void ReadBinary2DI16(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            short[,] readArray,
            out int sampsPerChanRead
            )
        {
            sampsPerChanRead = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadBinaryI16(handle,numSampsPerChan,timeout,fillMode,readArray,(uint)readArray.Length,ref sampsPerChanRead,reserved), logger);
        }
        /// <summary>
        /// Unsigned 16-bit counterpart of ReadBinary2DI16, with the same sizing and
        /// zero-initialised out value.
        /// </summary>
        public virtual void ReadBinary2DU16(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            ushort[,] readArray,
            out int sampsPerChanRead
            )
        {
            sampsPerChanRead = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadBinaryU16(handle,numSampsPerChan,timeout,fillMode,readArray,(uint)readArray.Length,ref sampsPerChanRead,reserved), logger);
        }
        /// <summary>
        /// Signed 32-bit raw read. The element count again spans both dimensions, so [4,250] passes
        /// 1000.
        /// </summary>
        public virtual void ReadBinary2DI32(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            int[,] readArray,
            out int sampsPerChanRead
            )
        {
            sampsPerChanRead = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadBinaryI32(handle,numSampsPerChan,timeout,fillMode,readArray,(uint)readArray.Length,ref sampsPerChanRead,reserved), logger);
        }
        /// <summary>
        /// Unsigned 32-bit raw read, otherwise identical to ReadBinary2DI32.
        /// </summary>
        public virtual void ReadBinary2DU32(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            uint[,] readArray,
            out int sampsPerChanRead
            )
        {
            sampsPerChanRead = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadBinaryU32(handle,numSampsPerChan,timeout,fillMode,readArray,(uint)readArray.Length,ref sampsPerChanRead,reserved), logger);
        }
        /// <summary>
        /// Reads a digital port into a one-dimensional signed-byte buffer through
        /// DAQmxReadDigitalU8. For a 1D array, Length is simply the number of elements.
        /// </summary>
        public virtual void ReadDigital1DI8(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            sbyte[] readArray,
            out int sampsPerChanRead
            )
        {
            sampsPerChanRead = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadDigitalU8(handle,numSampsPerChan,timeout,fillMode,readArray,(uint)readArray.Length,ref sampsPerChanRead,reserved), logger);
        }
        /// <summary>
        /// Reads a 16-bit digital port into a 1D short array through DAQmxReadDigitalU16.
        /// </summary>
        public virtual void ReadDigital1DI16(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            short[] readArray,
            out int sampsPerChanRead
            )
        {
            sampsPerChanRead = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadDigitalU16(handle,numSampsPerChan,timeout,fillMode,readArray,(uint)readArray.Length,ref sampsPerChanRead,reserved), logger);
        }
        /// <summary>
        /// Reads a 32-bit digital port into a 1D int array through DAQmxReadDigitalU32.
        /// </summary>
        public virtual void ReadDigital1DI32(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            int[] readArray,
            out int sampsPerChanRead
            )
        {
            sampsPerChanRead = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadDigitalU32(handle,numSampsPerChan,timeout,fillMode,readArray,(uint)readArray.Length,ref sampsPerChanRead,reserved), logger);
        }
        /// <summary>
        /// 2D signed-byte variant. It shares DAQmxReadDigitalU8 with the 1D and unsigned byte reads
        /// and differs only in the array type passed.
        /// </summary>
        public virtual void ReadDigital2DI8(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            sbyte[,] readArray,
            out int sampsPerChanRead
            )
        {
            sampsPerChanRead = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadDigitalU8(handle,numSampsPerChan,timeout,fillMode,readArray,(uint)readArray.Length,ref sampsPerChanRead,reserved), logger);
        }
        /// <summary>
        /// 2D 16-bit variant, sharing DAQmxReadDigitalU16 with ReadDigital1DI16 and
        /// ReadDigital2DU16.
        /// </summary>
        public virtual void ReadDigital2DI16(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            short[,] readArray,
            out int sampsPerChanRead
            )
        {
            sampsPerChanRead = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadDigitalU16(handle,numSampsPerChan,timeout,fillMode,readArray,(uint)readArray.Length,ref sampsPerChanRead,reserved), logger);
        }
        /// <summary>
        /// 2D int variant, sharing DAQmxReadDigitalU32 with the other 32-bit digital reads.
        /// </summary>
        public virtual void ReadDigital2DI32(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            int[,] readArray,
            out int sampsPerChanRead
            )
        {
            sampsPerChanRead = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadDigitalU32(handle,numSampsPerChan,timeout,fillMode,readArray,(uint)readArray.Length,ref sampsPerChanRead,reserved), logger);
        }
        /// <summary>
        /// Unsigned byte 2D digital read. A [3,64] array passes 192 elements.
        /// </summary>
        public virtual void ReadDigital2DU8(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            byte[,] readArray,
            out int sampsPerChanRead
            )
        {
            sampsPerChanRead = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadDigitalU8(handle,numSampsPerChan,timeout,fillMode,readArray,(uint)readArray.Length,ref sampsPerChanRead,reserved), logger);
        }
        /// <summary>
        /// Unsigned 16-bit 2D digital read, using the same native entry as the signed 16-bit reads.
        /// </summary>
        public virtual void ReadDigital2DU16(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            ushort[,] readArray,
            out int sampsPerChanRead
            )
        {
            sampsPerChanRead = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadDigitalU16(handle,numSampsPerChan,timeout,fillMode,readArray,(uint)readArray.Length,ref sampsPerChanRead,reserved), logger);
        }
        /// <summary>
        /// Unsigned 32-bit 2D digital read through DAQmxReadDigitalU32.
        /// </summary>
        public virtual void ReadDigital2DU32(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            uint[,] readArray,
            out int sampsPerChanRead
            )
        {
            sampsPerChanRead = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadDigitalU32(handle,numSampsPerChan,timeout,fillMode,readArray,(uint)readArray.Length,ref sampsPerChanRead,reserved), logger);
        }
        /// <summary>
        /// Reads per-line boolean states. Besides the sample count it returns numBytesPerSamp from
        /// the native call, and both out values start at zero before being passed by ref.
        /// </summary>
        public virtual void ReadDigitalLines1DBool(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            bool[] readArray,
            out int sampsPerChanRead,
            out int numBytesPerSamp
            )
        {
            sampsPerChanRead = (int)(default(int));
            numBytesPerSamp = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadDigitalLines(handle,numSampsPerChan,timeout,fillMode,readArray,(uint)readArray.Length,ref sampsPerChanRead,ref numBytesPerSamp,reserved), logger);
        }
        /// <summary>
        /// Two-dimensional form of the line read. Only the array rank differs, and the element
        /// count covers every dimension.
        /// </summary>
        public virtual void ReadDigitalLines2DBool(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            bool[,] readArray,
            out int sampsPerChanRead,
            out int numBytesPerSamp
            )
        {
            sampsPerChanRead = (int)(default(int));
            numBytesPerSamp = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadDigitalLines(handle,numSampsPerChan,timeout,fillMode,readArray,(uint)readArray.Length,ref sampsPerChanRead,ref numBytesPerSamp,reserved), logger);
        }
        /// <summary>
        /// Three-dimensional form of the line read. A [10,4,8] array passes 320 as its element
        /// count.
        /// </summary>
        public virtual void ReadDigitalLines3DBool(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            bool[,,] readArray,
            out int sampsPerChanRead,
            out int numBytesPerSamp
            )
        {
            sampsPerChanRead = (int)(default(int));
            numBytesPerSamp = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadDigitalLines(handle,numSampsPerChan,timeout,fillMode,readArray,(uint)readArray.Length,ref sampsPerChanRead,ref numBytesPerSamp,reserved), logger);
        }
        /// <summary>
        /// Digital waveform read that combines the timing collection of the analog waveform reads
        /// with the numBytesPerSamp output of the line reads and an extra bytesPerChanArray. The
        /// callback and its data are forwarded unchanged.
        /// </summary>
        public virtual void InternalReadDigitalWaveform2DDigitalState(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            Waveform[] timing,
            DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback,
            IntPtr setWfmAttrCallbackData,
            DigitalState[,] readArray,
            out int sampsPerChanRead,
            out int numBytesPerSamp,
            uint[] bytesPerChanArray
            )
        {
            int arraySizeInSamples = (int)((timing != null)?timing.Length:0);
long[] t0 = (timing != null)?new long[arraySizeInSamples]:null;
long[] dt = (timing != null)?new long[arraySizeInSamples]:null;
            sampsPerChanRead = (int)(default(int));
            numBytesPerSamp = (int)(default(int));
            // A null bytesPerChanArray is passed as null with a size of zero, the same way a null
            // timing array is handled.
            int bytesPerChanArraySizeInSamps = (int)((bytesPerChanArray != null)?bytesPerChanArray.Length:0);
int callResult;
            IntPtr reserved = IntPtr.Zero;
            // The status is held until timing has been copied, exactly as in the analog waveform
            // reads.
            callResult = Native.DAQmxInternalReadDigitalWaveform(handle,numSampsPerChan,timeout,fillMode,t0,dt,(uint)arraySizeInSamples,setWfmAttrCallback,setWfmAttrCallbackData,readArray,(uint)readArray.Length,ref sampsPerChanRead,ref numBytesPerSamp,bytesPerChanArray,(uint)bytesPerChanArraySizeInSamps,reserved);
            for (int i = 0; i < arraySizeInSamples; i++)
            {
                timing[i].t0 = t0[i];
                timing[i].dt = dt[i];
            }
            // A failure is reported only after timing, sampsPerChanRead, numBytesPerSamp and any
            // values the native call put in bytesPerChanArray are already visible to the caller.
            DaqException.ThrowOnError(callResult, logger);
        }
        /// <summary>
        /// Three-dimensional DigitalState version. Its body matches the 2D method and calls the
        /// same DAQmxInternalReadDigitalWaveform, so any change to the argument list must be made
        /// in both.
        /// </summary>
        public virtual void InternalReadDigitalWaveform3DDigitalState(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            Waveform[] timing,
            DAQmxSetWfmAttrCallbackPtr setWfmAttrCallback,
            IntPtr setWfmAttrCallbackData,
            DigitalState[,,] readArray,
            out int sampsPerChanRead,
            out int numBytesPerSamp,
            uint[] bytesPerChanArray
            )
        {
            int arraySizeInSamples = (int)((timing != null)?timing.Length:0);
long[] t0 = (timing != null)?new long[arraySizeInSamples]:null;
long[] dt = (timing != null)?new long[arraySizeInSamples]:null;
            sampsPerChanRead = (int)(default(int));
            numBytesPerSamp = (int)(default(int));
            int bytesPerChanArraySizeInSamps = (int)((bytesPerChanArray != null)?bytesPerChanArray.Length:0);
int callResult;
            IntPtr reserved = IntPtr.Zero;
            callResult = Native.DAQmxInternalReadDigitalWaveform(handle,numSampsPerChan,timeout,fillMode,t0,dt,(uint)arraySizeInSamples,setWfmAttrCallback,setWfmAttrCallbackData,readArray,(uint)readArray.Length,ref sampsPerChanRead,ref numBytesPerSamp,bytesPerChanArray,(uint)bytesPerChanArraySizeInSamps,reserved);
            for (int i = 0; i < arraySizeInSamples; i++)
            {
                timing[i].t0 = t0[i];
                timing[i].dt = dt[i];
            }
            DaqException.ThrowOnError(callResult, logger);
        }
        /// <summary>
        /// Counter read into a 1D int array through DAQmxReadCounterU32Ex, the same entry the 2D
        /// int and uint counter reads use.
        /// </summary>
        public virtual void ReadCounter1DI32(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            int[] readArray,
            out int sampsPerChanRead
            )
        {
            sampsPerChanRead = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadCounterU32Ex(handle,numSampsPerChan,timeout,fillMode,readArray,(uint)readArray.Length,ref sampsPerChanRead,reserved), logger);
        }
        /// <summary>
        /// Floating-point counter read through DAQmxReadCounterF64Ex, passing the full element
        /// count of the 2D array.
        /// </summary>
        public virtual void ReadCounter2DF64(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            double[,] readArray,
            out int sampsPerChanRead
            )
        {
            sampsPerChanRead = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadCounterF64Ex(handle,numSampsPerChan,timeout,fillMode,readArray,(uint)readArray.Length,ref sampsPerChanRead,reserved), logger);
        }
        /// <summary>
        /// 2D int counter read. It makes the same native call as ReadCounter2DU32 and differs only
        /// in the element type of readArray.
        /// </summary>
        public virtual void ReadCounter2DI32(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            int[,] readArray,
            out int sampsPerChanRead
            )
        {
            sampsPerChanRead = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadCounterU32Ex(handle,numSampsPerChan,timeout,fillMode,readArray,(uint)readArray.Length,ref sampsPerChanRead,reserved), logger);
        }
        /// <summary>
        /// 2D uint counter read through DAQmxReadCounterU32Ex, with sizing as in the other 2D
        /// reads.
        /// </summary>
        public virtual void ReadCounter2DU32(
            int numSampsPerChan,
            double timeout,
            FillMode fillMode,
            uint[,] readArray,
            out int sampsPerChanRead
            )
        {
            sampsPerChanRead = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxReadCounterU32Ex(handle,numSampsPerChan,timeout,fillMode,readArray,(uint)readArray.Length,ref sampsPerChanRead,reserved), logger);
        }
        #endregion //Read...

        #region Write...

        /// <summary>
        /// Writes scaled samples. Unlike the reads, no element count goes with writeArray, so the
        /// native call has only numSampsPerChan and dataLayout to decide how much of the array to
        /// use. autoStart is forwarded as an int.
        /// </summary>
        public virtual void WriteAnalog2DF64(
            int numSampsPerChan,
            int autoStart,
            double timeout,
            FillMode dataLayout,
            double[,] writeArray,
            out int sampsPerChanWritten
            )
        {
            // The written count starts at zero and is replaced by the count the native call
            // reports. It is assigned before the status is checked.
            sampsPerChanWritten = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteAnalogF64(handle,numSampsPerChan,autoStart,timeout,dataLayout,writeArray,ref sampsPerChanWritten,reserved), logger);
        }
        /// <summary>
        /// Raw signed 16-bit write, following the same pattern as WriteAnalog2DF64.
        /// </summary>
        public virtual void WriteBinary2DI16(
            int numSampsPerChan,
            int autoStart,
            double timeout,
            FillMode dataLayout,
            short[,] writeArray,
            out int sampsPerChanWritten
            )
        {
            sampsPerChanWritten = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteBinaryI16(handle,numSampsPerChan,autoStart,timeout,dataLayout,writeArray,ref sampsPerChanWritten,reserved), logger);
        }
        /// <summary>
        /// Raw unsigned 16-bit write. No size is passed, so numSampsPerChan alone must match the
        /// array contents.
        /// </summary>
        public virtual void WriteBinary2DU16(
            int numSampsPerChan,
            int autoStart,
            double timeout,
            FillMode dataLayout,
            ushort[,] writeArray,
            out int sampsPerChanWritten
            )
        {
            sampsPerChanWritten = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteBinaryU16(handle,numSampsPerChan,autoStart,timeout,dataLayout,writeArray,ref sampsPerChanWritten,reserved), logger);
        }
        /// <summary>
        /// Raw signed 32-bit write through DAQmxWriteBinaryI32.
        /// </summary>
        public virtual void WriteBinary2DI32(
            int numSampsPerChan,
            int autoStart,
            double timeout,
            FillMode dataLayout,
            int[,] writeArray,
            out int sampsPerChanWritten
            )
        {
            sampsPerChanWritten = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteBinaryI32(handle,numSampsPerChan,autoStart,timeout,dataLayout,writeArray,ref sampsPerChanWritten,reserved), logger);
        }
        /// <summary>
        /// Raw unsigned 32-bit write through DAQmxWriteBinaryU32.
        /// </summary>
        public virtual void WriteBinary2DU32(
            int numSampsPerChan,
            int autoStart,
            double timeout,
            FillMode dataLayout,
            uint[,] writeArray,
            out int sampsPerChanWritten
            )
        {
            sampsPerChanWritten = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteBinaryU32(handle,numSampsPerChan,autoStart,timeout,dataLayout,writeArray,ref sampsPerChanWritten,reserved), logger);
        }
        /// <summary>
        /// 1D signed-byte digital write through DAQmxWriteDigitalU8, the entry that every
        /// byte-sized digital write here uses.
        /// </summary>
        public virtual void WriteDigital1DI8(
            int numSampsPerChan,
            int autoStart,
            double timeout,
            FillMode dataLayout,
            sbyte[] writeArray,
            out int sampsPerChanWritten
            )
        {
            sampsPerChanWritten = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteDigitalU8(handle,numSampsPerChan,autoStart,timeout,dataLayout,writeArray,ref sampsPerChanWritten,reserved), logger);
        }
        /// <summary>
        /// 1D short digital write through DAQmxWriteDigitalU16.
        /// </summary>
        public virtual void WriteDigital1DI16(
            int numSampsPerChan,
            int autoStart,
            double timeout,
            FillMode dataLayout,
            short[] writeArray,
            out int sampsPerChanWritten
            )
        {
            sampsPerChanWritten = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteDigitalU16(handle,numSampsPerChan,autoStart,timeout,dataLayout,writeArray,ref sampsPerChanWritten,reserved), logger);
        }
        /// <summary>
        /// 1D int digital write through DAQmxWriteDigitalU32.
        /// </summary>
        public virtual void WriteDigital1DI32(
            int numSampsPerChan,
            int autoStart,
            double timeout,
            FillMode dataLayout,
            int[] writeArray,
            out int sampsPerChanWritten
            )
        {
            sampsPerChanWritten = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteDigitalU32(handle,numSampsPerChan,autoStart,timeout,dataLayout,writeArray,ref sampsPerChanWritten,reserved), logger);
        }
        /// <summary>
        /// 2D signed-byte digital write, sharing its native call with WriteDigital1DI8 and
        /// WriteDigital2DU8.
        /// </summary>
        public virtual void WriteDigital2DI8(
            int numSampsPerChan,
            int autoStart,
            double timeout,
            FillMode dataLayout,
            sbyte[,] writeArray,
            out int sampsPerChanWritten
            )
        {
            sampsPerChanWritten = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteDigitalU8(handle,numSampsPerChan,autoStart,timeout,dataLayout,writeArray,ref sampsPerChanWritten,reserved), logger);
        }
        /// <summary>
        /// 2D short digital write through DAQmxWriteDigitalU16.
        /// </summary>
        public virtual void WriteDigital2DI16(
            int numSampsPerChan,
            int autoStart,
            double timeout,
            FillMode dataLayout,
            short[,] writeArray,
            out int sampsPerChanWritten
            )
        {
            sampsPerChanWritten = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteDigitalU16(handle,numSampsPerChan,autoStart,timeout,dataLayout,writeArray,ref sampsPerChanWritten,reserved), logger);
        }
        /// <summary>
        /// 2D int digital write through DAQmxWriteDigitalU32.
        /// </summary>
        public virtual void WriteDigital2DI32(
            int numSampsPerChan,
            int autoStart,
            double timeout,
            FillMode dataLayout,
            int[,] writeArray,
            out int sampsPerChanWritten
            )
        {
            sampsPerChanWritten = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteDigitalU32(handle,numSampsPerChan,autoStart,timeout,dataLayout,writeArray,ref sampsPerChanWritten,reserved), logger);
        }
        /// <summary>
        /// 2D unsigned byte digital write through DAQmxWriteDigitalU8.
        /// </summary>
        public virtual void WriteDigital2DU8(
            int numSampsPerChan,
            int autoStart,
            double timeout,
            FillMode dataLayout,
            byte[,] writeArray,
            out int sampsPerChanWritten
            )
        {
            sampsPerChanWritten = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteDigitalU8(handle,numSampsPerChan,autoStart,timeout,dataLayout,writeArray,ref sampsPerChanWritten,reserved), logger);
        }
        /// <summary>
        /// 2D unsigned 16-bit digital write, using the same native entry as the signed 16-bit
        /// writes.
        /// </summary>
        public virtual void WriteDigital2DU16(
            int numSampsPerChan,
            int autoStart,
            double timeout,
            FillMode dataLayout,
            ushort[,] writeArray,
            out int sampsPerChanWritten
            )
        {
            sampsPerChanWritten = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteDigitalU16(handle,numSampsPerChan,autoStart,timeout,dataLayout,writeArray,ref sampsPerChanWritten,reserved), logger);
        }
        /// <summary>
        /// 2D unsigned 32-bit digital write through DAQmxWriteDigitalU32.
        /// </summary>
        public virtual void WriteDigital2DU32(
            int numSampsPerChan,
            int autoStart,
            double timeout,
            FillMode dataLayout,
            uint[,] writeArray,
            out int sampsPerChanWritten
            )
        {
            sampsPerChanWritten = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteDigitalU32(handle,numSampsPerChan,autoStart,timeout,dataLayout,writeArray,ref sampsPerChanWritten,reserved), logger);
        }
        /// <summary>
        /// Boolean line write. Unlike the line reads, it returns no numBytesPerSamp.
        /// </summary>
        public virtual void WriteDigitalLines1DBool(
            int numSampsPerChan,
            int autoStart,
            double timeout,
            FillMode dataLayout,
            bool[] writeArray,
            out int sampsPerChanWritten
            )
        {
            sampsPerChanWritten = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteDigitalLines(handle,numSampsPerChan,autoStart,timeout,dataLayout,writeArray,ref sampsPerChanWritten,reserved), logger);
        }
        /// <summary>
        /// Two-dimensional line write, going to the same DAQmxWriteDigitalLines entry.
        /// </summary>
        public virtual void WriteDigitalLines2DBool(
            int numSampsPerChan,
            int autoStart,
            double timeout,
            FillMode dataLayout,
            bool[,] writeArray,
            out int sampsPerChanWritten
            )
        {
            sampsPerChanWritten = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteDigitalLines(handle,numSampsPerChan,autoStart,timeout,dataLayout,writeArray,ref sampsPerChanWritten,reserved), logger);
        }
        /// <summary>
        /// Three-dimensional line write, again through DAQmxWriteDigitalLines with no size
        /// argument.
        /// </summary>
        public virtual void WriteDigitalLines3DBool(
            int numSampsPerChan,
            int autoStart,
            double timeout,
            FillMode dataLayout,
            bool[,,] writeArray,
            out int sampsPerChanWritten
            )
        {
            sampsPerChanWritten = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxWriteDigitalLines(handle,numSampsPerChan,autoStart,timeout,dataLayout,writeArray,ref sampsPerChanWritten,reserved), logger);
        }
        /// <summary>
        /// Digital waveform write. bytesPerChanArray goes with its length, which is zero when the
        /// array is null, while writeArray again goes without a size.
        /// </summary>
        public virtual void InternalWriteDigitalWaveform2DDigitalState(
            int numSampsPerChan,
            int autoStart,
            double timeout,
            FillMode dataLayout,
            DigitalState[,] writeArray,
            uint[] bytesPerChanArray,
            out int sampsPerChanWritten
            )
        {
            int bytesPerChanArraySizeInSamps = (int)((bytesPerChanArray != null)?bytesPerChanArray.Length:0);
            sampsPerChanWritten = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxInternalWriteDigitalWaveform(handle,numSampsPerChan,autoStart,timeout,dataLayout,writeArray,bytesPerChanArray,(uint)bytesPerChanArraySizeInSamps,ref sampsPerChanWritten,reserved), logger);
        }
        /// <summary>
        /// 3D counterpart, calling the same DAQmxInternalWriteDigitalWaveform with identical sizing
        /// of bytesPerChanArray.
        /// </summary>
        public virtual void InternalWriteDigitalWaveform3DDigitalState(
            int numSampsPerChan,
            int autoStart,
            double timeout,
            FillMode dataLayout,
            DigitalState[,,] writeArray,
            uint[] bytesPerChanArray,
            out int sampsPerChanWritten
            )
        {
            int bytesPerChanArraySizeInSamps = (int)((bytesPerChanArray != null)?bytesPerChanArray.Length:0);
            sampsPerChanWritten = (int)(default(int));
            IntPtr reserved = IntPtr.Zero;
            DaqException.ThrowOnError(Native.DAQmxInternalWriteDigitalWaveform(handle,numSampsPerChan,autoStart,timeout,dataLayout,writeArray,bytesPerChanArray,(uint)bytesPerChanArraySizeInSamps,ref sampsPerChanWritten,reserved), logger);
        }
        #endregion //Write...
        #region Task Methods

        /// <summary>
        /// Static loader that returns the raw handle through taskHandle instead of wrapping it; the
        /// handle can then be passed to the TaskHandle constructor. Because out writes go straight
        /// to the caller's variable, taskHandle already holds the new TaskHandle object if
        /// ThrowOnError throws.
        /// </summary>
        public static void LoadTask(string taskName, out TaskHandle taskHandle, ILogger logger)
        {
            byte[] dataUtf8 = Utf8.ConvertString(taskName);
            taskHandle = new TaskHandle();
            DaqException.ThrowOnError(Native.DAQmxLoadTask(dataUtf8, ref taskHandle), logger);
        }

        /// <summary>
        /// Static form of the named constructor: the same UTF-8 conversion and native call, but the
        /// handle is returned to the caller instead of being stored in a DaqTask.
        /// </summary>
        public static void CreateTask(string taskName, out TaskHandle taskHandle, ILogger logger)
        {
            byte[] dataUtf8 = Utf8.ConvertString(taskName);
            taskHandle = new TaskHandle();
            DaqException.ThrowOnError(Native.DAQmxCreateTask(dataUtf8, ref taskHandle), logger);
        }

        /// <summary>
        /// The channel names are passed as one string converted to UTF-8. This method neither
        /// splits nor checks the list.
        /// </summary>
        public virtual void AddGlobalChansToTask(String channelNames)
        {
            byte[] dataUtf8 = Utf8.ConvertString(channelNames);
            DaqException.ThrowOnError(Native.DAQmxAddGlobalChansToTask(handle, dataUtf8), logger);
        }

        /// <summary>
        /// Forwards only the handle. Any failure comes back through ThrowOnError.
        /// </summary>
        public virtual void StartTask()
        {
            DaqException.ThrowOnError(Native.DAQmxStartTask(handle), logger);
        }

        /// <summary>
        /// Forwards only the handle, in the same way as StartTask.
        /// </summary>
        public virtual void StopTask()
        {
            DaqException.ThrowOnError(Native.DAQmxStopTask(handle), logger);
        }
        /// <summary>
        /// timeToWait is forwarded unchanged, and the native call decides what its value means.
        /// </summary>
        public virtual void WaitUntilTaskDone(double timeToWait)
        {
            DaqException.ThrowOnError(Native.DAQmxWaitUntilTaskDone(handle,timeToWait), logger);
        }
        /// <summary>
        /// Waits in the native call, then converts the returned CVIAbsoluteTime to
        /// PrecisionDateTime before checking the status, so timestamp is assigned even when an
        /// error is then thrown.
        /// </summary>
        public virtual void WaitForValidTimestamp(timestampEvent timestampEvent, double timeout, out PrecisionDateTime timestamp)
        {
            CVIAbsoluteTime timestampCAT = new CVIAbsoluteTime();
            int callResult = Native.DAQmxWaitForValidTimestamp(handle, timestampEvent, timeout, out timestampCAT);
            
            PrecisionDateTime timestampLocal = DaqTypeConversion.CVIAbsoluteTimeToPrecisionDateTime(timestampCAT);
            timestamp = timestampLocal;
            DaqException.ThrowOnError(callResult, logger);
        }
        /// <summary>
        /// DateTime overload that shares the native call. Only the conversion helper differs, and
        /// here too the conversion runs before the status is checked.
        /// </summary>
        public virtual void WaitForValidTimestamp(timestampEvent timestampEvent, double timeout, out DateTime timestamp)
        {
            CVIAbsoluteTime timestampCAT = new CVIAbsoluteTime();
            int callResult = Native.DAQmxWaitForValidTimestamp(handle, timestampEvent, timeout, out timestampCAT);
            
            DateTime timestampLocal = DaqTypeConversion.CVIAbsoluteTimeToDateTime(timestampCAT); 
            timestamp = timestampLocal;
            DaqException.ThrowOnError(callResult, logger);
        }

        /// <summary>
        /// Task completion comes back as an int flag written by the native call. It is zero before
        /// the call.
        /// </summary>
        public virtual void IsTaskDone(out int isTaskDone)
        {
            isTaskDone = (int)(default(int));
            DaqException.ThrowOnError(Native.DAQmxIsTaskDone(handle,ref isTaskDone), logger);
        }
        /// <summary>
        /// Single pass-through for every TaskMode action. The enum value is forwarded unchanged.
        /// </summary>
        public virtual void TaskControl(TaskMode action)
        {
            DaqException.ThrowOnError(Native.DAQmxTaskControl(handle,action), logger);
        }
        /// <summary>
        /// Fetches a string of unknown length with a size-query loop. The first call uses a
        /// zero-size buffer, and a positive status then becomes the buffer size for a retry. Two
        /// specific status codes reset the size to zero and start the query again.
        /// </summary>
        public virtual void GetNthTaskChannel(uint index, out string buffer)
        {
            int errVal;
            int bufferSize = 0;
    
            for (;;)
            {
                // A fresh builder is made on each pass, sized to the current bufferSize, so the
                // byte buffer handed over always matches the length given to the native call.
                Utf8.Builder valueUtf8 = new Utf8.Builder(bufferSize);
                errVal = Native.DAQmxGetNthTaskChannel(handle, index,valueUtf8.Bytes, (uint)bufferSize);
                // Either of these codes discards the current size and repeats the zero-size query,
                // so the next pass asks for the length again.
                if (errVal == -200234 || errVal == 200026)
                {
                    bufferSize = 0;
                    continue;
                }
                // A positive status counts as a size only on a zero-size pass. For example, a
                // first call returning 14 leads to a second call with a 14-byte buffer, and a
                // positive status on a sized pass ends the loop.
                if (errVal > 0 && bufferSize == 0)
                {
                    bufferSize = errVal;
                    continue;
                }
                // The loop's only exit. The builder's contents become the out string before the
                // status is examined, so buffer is assigned on every path that reaches
                // ThrowOnError.
                buffer = valueUtf8.ToString();
                break;
            }
            // The final status goes to ThrowOnError, including a positive one from a sized pass.
            DaqException.ThrowOnError(errVal, logger);
        }
        /// <summary>
        /// Same sizing loop as GetNthTaskChannel, applied to the nth device of the task. A change
        /// to one loop should be mirrored in the other.
        /// </summary>
        public virtual void GetNthTaskDevice(uint index, out string buffer)
        {
            int errVal;
            int bufferSize = 0;
    
            for (;;)
            {
                Utf8.Builder valueUtf8 = new Utf8.Builder(bufferSize);
                errVal = Native.DAQmxGetNthTaskDevice(handle, index,valueUtf8.Bytes, (uint)bufferSize);
                if (errVal == -200234 || errVal == 200026)
                {
                    bufferSize = 0;
                    continue;
                }
                if (errVal > 0 && bufferSize == 0)
                {
                    bufferSize = errVal;
                    continue;
                }
                buffer = valueUtf8.ToString();
                break;
            }
            DaqException.ThrowOnError(errVal, logger);
        }
        #endregion //Task Methods

        #region Checks

        /// <summary>
        /// Forwards event registration to the native layer. callbackFunction and callbackData are
        /// passed unchanged, and this class keeps no reference to either.
        /// </summary>
        public virtual void RegisterEveryNSamplesEvent(
            EveryNSamplesEventType everyNsamplesEventType,
            uint nSamples,
            uint options,
            DAQmxEveryNSamplesEventCallbackPtr callbackFunction,
            IntPtr callbackData
            )
        {
            DaqException.ThrowOnError(Native.DAQmxRegisterEveryNSamplesEvent(handle,everyNsamplesEventType,nSamples,options,callbackFunction,callbackData), logger);
        }
        /// <summary>
        /// Registers the done event, passing the options, callback and data through unchanged.
        /// </summary>
        public virtual void RegisterDoneEvent(
            uint options,
            DAQmxDoneEventCallbackPtr callbackFunction,
            IntPtr callbackData
            )
        {
            DaqException.ThrowOnError(Native.DAQmxRegisterDoneEvent(handle,options,callbackFunction,callbackData), logger);
        }
        /// <summary>
        /// Registers a signal event. signalID selects the signal and is forwarded together with the
        /// options, callback and data.
        /// </summary>
        public virtual void RegisterSignalEvent(
            Signal2 signalID,
            uint options,
            DAQmxSignalEventCallbackPtr callbackFunction,
            IntPtr callbackData
            )
        {
            DaqException.ThrowOnError(Native.DAQmxRegisterSignalEvent(handle,signalID,options,callbackFunction,callbackData), logger);
        }
        #endregion
        #region Channel Collection Methods

        /// <summary>
        /// Adds a voltage input channel to this task's handle. The three strings are converted
        /// separately and placed by position in the native argument list.
        /// </summary>
        public virtual void CreateAIVoltageChan(
            string physicalChannel,
            string nameToAssignToChannel,
            InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            VoltageUnits2 units,
            string customScaleName
            )
        {
            // The names map by position: dataUtf81 carries physicalChannel, dataUtf8 carries
            // nameToAssignToChannel, and dataUtf82 carries customScaleName, in the order the
            // native call takes them.
            byte[] dataUtf8;
            byte[] dataUtf81 = Utf8.ConvertString(physicalChannel);
            dataUtf8 = Utf8.ConvertString(nameToAssignToChannel);
            byte[] dataUtf82 = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateAIVoltageChan(handle,dataUtf81,dataUtf8,terminalConfig,minVal,maxVal,units,dataUtf82), logger);
        }
        /// <summary>
        /// Current input channel. It uses the same string mapping as CreateAIVoltageChan, with
        /// shuntResistorLoc and extShuntResistorVal inserted before the scale name.
        /// </summary>
        public virtual void CreateAICurrentChan(
            string physicalChannel,
            string nameToAssignToChannel,
            InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            CurrentUnits2 units,
            CurrentShuntResistorLocation1 shuntResistorLoc,
            double extShuntResistorVal,
            string customScaleName)
        {
            byte[] dataUtf8;
            byte[] dataUtf81 = Utf8.ConvertString(physicalChannel);
            dataUtf8 = Utf8.ConvertString(nameToAssignToChannel);
            byte[] dataUtf82 = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateAICurrentChan(handle,dataUtf81,dataUtf8,terminalConfig,minVal,maxVal,units,shuntResistorLoc,extShuntResistorVal,dataUtf82), logger);
        }
        /// <summary>
        /// RMS voltage channel. The argument list and string mapping are the same as in
        /// CreateAIVoltageChan; only the native entry differs.
        /// </summary>
        public virtual void CreateAIVoltageRMSChan(
            string physicalChannel,
            string nameToAssignToChannel,
            InputTermCfg terminalConfig,
            double minVal,
            double maxVal,
            VoltageUnits2 units,
            string customScaleName
            )
        {
            byte[] dataUtf8;
            byte[] dataUtf81 = Utf8.ConvertString(physicalChannel);
            dataUtf8 = Utf8.ConvertString(nameToAssignToChannel);
            byte[] dataUtf82 = Utf8.ConvertString(customScaleName);
            DaqException.ThrowOnError(Native.DAQmxCreateAIVoltageRMSChan(handle,dataUtf81,dataUtf8,terminalConfig,minVal,maxVal,units,dataUtf82), logger);
        }
        #endregion //Channel Collection Methods
        #endregion // Public Methods
    }
}
