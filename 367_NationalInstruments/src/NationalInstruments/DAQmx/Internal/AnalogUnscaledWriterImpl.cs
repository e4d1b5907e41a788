/*
 * Writes unscaled integer samples to the Task that owns a DaqStream, taking Int16, UInt16, Int32
 * or UInt32 two-dimensional arrays. Each public Write overload forwards to a private Write_.
 * Write_ rejects a null array and checks the channel count against the task when the array holds
 * samples. It then passes the array to the matching WriteBinary2D helper along with the stream
 * timeout. The BeginWrite overloads run the same Write on the thread pool inside a per-type async
 * result, and EndWrite waits on any of them.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

using NationalInstruments.Restricted;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Internal
{
    internal class AnalogUnscaledWriterImpl: MarshalByRefObject, IAnalogUnscaledWriter
    {
        /// <summary>
        /// Keeps only the stream's owning Task, and rejects a null stream here rather than when
        /// m_owner is first used. Callback synchronization starts enabled.
        /// </summary>
        public AnalogUnscaledWriterImpl(DaqStream stream)
        {
            if(stream == null)
            {
                throw ExceptionBuilder.ArgumentNull("stream");
            }

            m_owner = stream.m_owner;
            m_synchronizeCallbacks = true;
        }

        /// <summary>
        /// Identifies this implementation, as AnalogUnscaledReaderImpl.Id does for the reader,
        /// which AnalogUnscaledReader passes to DaqStream.GetService.
        /// </summary>
        public static int Id = 6;

        /// <summary>
        /// Overload resolution by element type picks the matching Write_, so all four array types
        /// share the same null check and channel validation.
        /// </summary>
        [CLSCompliant(false)] public virtual void Write([MarshalAs(UnmanagedType.U1)] bool autoStart, UInt32[,] data)        {Write_(autoStart, data);}
        public virtual void Write([MarshalAs(UnmanagedType.U1)] bool autoStart, Int32[,] data)                              {Write_(autoStart, data);}
        public virtual void Write([MarshalAs(UnmanagedType.U1)] bool autoStart, UInt16[,] data)                             {Write_(autoStart, data);}
        public virtual void Write([MarshalAs(UnmanagedType.U1)] bool autoStart, Int16[,] data)                              {Write_(autoStart, data);}

        /// <summary>
        /// Each BeginWrite passes the current SynchronizeCallbacks value by value, so changing the
        /// property later does not affect an operation that has already started.
        /// </summary>
        [CLSCompliant(false)]
        public virtual IAsyncResult BeginWrite([MarshalAs(UnmanagedType.U1)] bool autoStart,  UInt32[,] data, AsyncCallback callback, Object state)
        {
            return new AnalogUnscaledUInt32WriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }
        public virtual IAsyncResult BeginWrite([MarshalAs(UnmanagedType.U1)] bool autoStart,  Int32[,] data, AsyncCallback callback, Object state)
        {
            return new AnalogUnscaledInt32WriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }
        public virtual IAsyncResult BeginWrite([MarshalAs(UnmanagedType.U1)] bool autoStart, UInt16[,] data, AsyncCallback callback, Object state)
        {
            return new AnalogUnscaledUInt16WriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }
        public virtual IAsyncResult BeginWrite([MarshalAs(UnmanagedType.U1)] bool autoStart,  Int16[,] data, AsyncCallback callback, Object state)
        {
            return new AnalogUnscaledInt16WriteAsyncResult(SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
        }

        /// <summary>
        /// Accepts any DaqAsyncWriteResult, so a result from any of the four BeginWrite overloads
        /// works here. Anything else, including null, throws an invalid IAsyncResult error. This
        /// call blocks until the write finishes and lets its exception surface.
        /// </summary>
        public virtual void EndWrite(IAsyncResult asyncResult)
        {
            DaqAsyncWriteResult asyncResultBinaryUInt32 = asyncResult as DaqAsyncWriteResult;
            if(null == asyncResultBinaryUInt32)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            asyncResultBinaryUInt32.End();
        }

        /// <summary>
        /// Read by each BeginWrite when it creates an async result, and set to true by the
        /// constructor.
        /// </summary>
        public virtual bool SynchronizeCallbacks
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return m_synchronizeCallbacks; }
           
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_synchronizeCallbacks = value;
            }
        }

        /// <summary>
        /// Returns the name of this object, if available, for debugging purposes.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> containing the name of this object.
        /// </returns>
        public override string ToString()
        {
            return GetType().Name;
        }

        private void WriteBinary2D(int numSampsPerChan, [MarshalAs(UnmanagedType.U1)] bool autoStart, double timeout, FillMode fillMode, UInt32[,] writeArray, ref int sampsPerChanWritten)
        {
            // autoStart is given to the driver as 1 or 0, and the driver reports the samples
            // written per channel through the out parameter.
            m_owner.m_pTask.WriteBinary2DU32(numSampsPerChan, (autoStart == false) ? 0 : 1, timeout, fillMode, writeArray, out sampsPerChanWritten);
        }

        private void WriteBinary2D(int numSampsPerChan, [MarshalAs(UnmanagedType.U1)] bool autoStart, double timeout, FillMode fillMode, Int32[,] writeArray, ref int sampsPerChanWritten)
        {
            m_owner.m_pTask.WriteBinary2DI32(numSampsPerChan, (autoStart == false) ? 0 : 1, timeout, fillMode, writeArray, out sampsPerChanWritten);
        }

        private void WriteBinary2D(int numSampsPerChan, [MarshalAs(UnmanagedType.U1)] bool autoStart, double timeout, FillMode fillMode, UInt16[,] writeArray, ref int sampsPerChanWritten)
        {
            m_owner.m_pTask.WriteBinary2DU16(numSampsPerChan, (autoStart == false) ? 0 : 1, timeout, fillMode, writeArray, out sampsPerChanWritten);
        }

        private void WriteBinary2D(int numSampsPerChan, [MarshalAs(UnmanagedType.U1)] bool autoStart, double timeout, FillMode fillMode, Int16[,] writeArray, ref int sampsPerChanWritten)
        {
            m_owner.m_pTask.WriteBinary2DI16(numSampsPerChan, (autoStart == false) ? 0 : 1, timeout, fillMode, writeArray, out sampsPerChanWritten);
        }

		/// <summary>
		/// Null data is rejected before its dimensions are read. The first dimension is the channel
		/// count and the second is the samples per channel, matching FillMode.GroupByChannel. For
		/// example, a [2, 500] array writes 500 samples to each of two channels. A [3, 0] array
		/// skips the channel check and still reaches the driver with zero samples.
		/// </summary>
		private void Write_([MarshalAs(UnmanagedType.U1)] bool autoStart, Int16[,] data)
        {
            if(null == data)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }

            // If the user writes zero samples, don't bother validating the number of channels they are writing.
            if (data.GetLength(1) != 0)
			    WriterUtilities.ValidateNumberOfChannelsInData(m_owner, (uint) data.GetLength(0));
         
            int sampsPerChanWritten = 0;
            WriteBinary2D(data.GetLength(1), autoStart, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, ref sampsPerChanWritten);
        }

		/// <summary>
		/// Same steps as the Int16 overload, for UInt16 data.
		/// </summary>
		private void Write_([MarshalAs(UnmanagedType.U1)] bool autoStart, UInt16[,] data)
        {
            if(null == data)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }

            // If the user writes zero samples, don't bother validating the number of channels they are writing.
            if (data.GetLength(1) != 0)
			    WriterUtilities.ValidateNumberOfChannelsInData(m_owner, (uint) data.GetLength(0));
         
            int sampsPerChanWritten = 0;
            WriteBinary2D(data.GetLength(1), autoStart, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, ref sampsPerChanWritten);
        }

		/// <summary>
		/// Same steps as the Int16 overload, for Int32 data.
		/// </summary>
		private void Write_([MarshalAs(UnmanagedType.U1)] bool autoStart, Int32[,] data)
        {
            if(null == data)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }

            // If the user writes zero samples, don't bother validating the number of channels they are writing.
            if (data.GetLength(1) != 0)
			    WriterUtilities.ValidateNumberOfChannelsInData(m_owner, (uint) data.GetLength(0));
         
            int sampsPerChanWritten = 0;
            WriteBinary2D(data.GetLength(1), autoStart, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, ref sampsPerChanWritten);
        }

		/// <summary>
		/// Same steps as the Int16 overload, for UInt32 data.
		/// </summary>
		private void Write_([MarshalAs(UnmanagedType.U1)] bool autoStart, UInt32[,] data)
        {
            if(null == data)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }

            // If the user writes zero samples, don't bother validating the number of channels they are writing.
            if (data.GetLength(1) != 0)
			    WriterUtilities.ValidateNumberOfChannelsInData(m_owner, (uint) data.GetLength(0));
         
            int sampsPerChanWritten = 0;
            WriteBinary2D(data.GetLength(1), autoStart, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, ref sampsPerChanWritten);
        }

        /// <summary>
        /// Task taken from the stream at construction. Every write, and every async result this
        /// class creates, goes through it.
        /// </summary>
        private Task m_owner;
        private bool m_synchronizeCallbacks;
    }
}
