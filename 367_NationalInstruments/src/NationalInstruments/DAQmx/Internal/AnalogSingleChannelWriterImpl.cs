/*
 * Implements IAnalogSingleChannelWriter against the Task that owns a DaqStream. The blocking Write
 * methods check the data and call WriterUtilities.ValidateSingleChannel. They then pass the
 * samples, with the stream's timeout, to the task's WriteAnalogF64 or WriteAnalogScalarF64. The
 * Begin methods wrap those same Write methods in async-result objects that run them on the thread
 * pool, and EndWrite completes any of them.
 */
namespace NationalInstruments.DAQmx.Internal
{
    using NationalInstruments.DAQmx;
    using NationalInstruments.DAQmx.Api.Internal;
    using NationalInstruments.Restricted;
    using System;
    using System.Runtime.InteropServices;

    internal class AnalogSingleChannelWriterImpl : MarshalByRefObject, IAnalogSingleChannelWriter
    {
        /// <summary>
        /// Its value matches the argument AnalogSingleChannelWriter passes to DaqStream.GetService.
        /// </summary>
        public static int Id = 4;
        /// <summary>
        /// Taken from the stream at construction. Every write goes through its m_pTask and reads
        /// the timeout from its Stream at call time.
        /// </summary>
        private Task m_owner;
        private bool m_synchronizeCallbacks;

        public AnalogSingleChannelWriterImpl(DaqStream stream)
        {
            if (stream == null)
            {
                throw ExceptionBuilder.ArgumentNull("stream");
            }
            this.m_owner = stream.m_owner;
            // Callbacks are synchronized until a caller sets the property to false.
            this.m_synchronizeCallbacks = true;
        }

        public virtual IAsyncResult BeginWriteMultiSample([MarshalAs(UnmanagedType.I1)] bool autoStart, double[] data, AsyncCallback callback, object state)
        {
            // SynchronizeCallbacks is read when the result is created and passed by value, so
            // changing it later does not affect an operation already begun. Passing this makes the
            // queued work item call back into WriteMultiSample.
            return new AnalogSingleChannelMultiSampleWriteAsyncResult(this.SynchronizeCallbacks, this.m_owner, this, autoStart, data, callback, state);
        }

        public virtual IAsyncResult BeginWriteSingleSample([MarshalAs(UnmanagedType.I1)] bool autoStart, double data, AsyncCallback callback, object state)
        {
            return new AnalogSingleChannelSingleSampleWriteAsyncResult(this.SynchronizeCallbacks, this.m_owner, this, autoStart, data, callback, state);
        }

        public virtual IAsyncResult BeginWriteWaveformGeneric<TData>([MarshalAs(UnmanagedType.I1)] bool autoStart, AnalogWaveform<TData> data, AsyncCallback callback, object state)
        {
            return new AnalogSingleChannelWaveformGenericWriteAsyncResult<TData>(this.SynchronizeCallbacks, this.m_owner, this, autoStart, data, callback, state);
        }

        public virtual void EndWrite(IAsyncResult asyncResult)
        {
            // The as-cast routes null, and any IAsyncResult not derived from DaqAsyncWriteResult,
            // to InvalidIAsyncResult. Results of all three Begin methods pass, and the int that
            // End returns is discarded.
            DaqAsyncWriteResult result = asyncResult as DaqAsyncWriteResult;
            if (result == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            result.End();
        }

        public virtual void WriteMultiSample([MarshalAs(UnmanagedType.I1)] bool autoStart, double[] data)
        {
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            // Runs on every call, including the calls made from the async work items.
            WriterUtilities.ValidateSingleChannel(this.m_owner);
            int arg = 0;
            // The sample count is the array length, so a 1000-element array writes 1000 samples.
            // autoStart becomes 1 or 0, and the written-count out value lands in arg and is
            // ignored.
            this.m_owner.m_pTask.WriteAnalogF64(data.GetLength(0), autoStart ? 1 : 0, this.m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, out arg);
        }

        public virtual void WriteSingleSample([MarshalAs(UnmanagedType.I1)] bool autoStart, double data)
        {
            // No null check is needed, because the sample is a double.
            WriterUtilities.ValidateSingleChannel(this.m_owner);
            this.m_owner.m_pTask.WriteAnalogScalarF64(autoStart ? 1 : 0, this.m_owner.Stream.TimeoutAsDouble, data);
        }

        public virtual void WriteWaveformGeneric<TData>([MarshalAs(UnmanagedType.I1)] bool autoStart, AnalogWaveform<TData> data)
        {
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            WriterUtilities.ValidateSingleChannel(this.m_owner);
            // The waveform is turned into a scaled double array for WriteAnalogF64 whatever TData
            // is. Its SampleCount, not the array length, is sent as the count.
            double[] scaledDataFast = data.GetScaledData();
            int arg = 0;
            this.m_owner.m_pTask.WriteAnalogF64(data.SampleCount, autoStart ? 1 : 0, this.m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, scaledDataFast, out arg);
        }

        public override string ToString()
        {
            return base.GetType().Name;
        }

        public virtual bool SynchronizeCallbacks
        {
            // MarshalAs I1 declares the bool as a one-byte value for interop; the setter's
            // parameter carries the same marking.
            [return: MarshalAs(UnmanagedType.I1)]
            get
            {
                return this.m_synchronizeCallbacks;
            }
            [param: MarshalAs(UnmanagedType.I1)]
            set
            {
                this.m_synchronizeCallbacks = value;
            }
        }
    }
}
