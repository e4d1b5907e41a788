/*
 * Writes an AnalogWaveform<TData> on a thread-pool thread. The constructor stores autoStart, the
 * waveform and the writer and queues WorkItem. WorkItem calls the writer's blocking
 * WriteWaveformGeneric and reports completion, or the caught exception, through AsyncOpDone. End
 * overrides the DaqAsyncWriteResult method: it waits and calls ThrowAsyncException before
 * returning m_writeResult.
 */
namespace NationalInstruments.DAQmx.Internal
{
    using NationalInstruments.DAQmx;
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal class AnalogSingleChannelWaveformGenericWriteAsyncResult<TData> : DaqAsyncWriteResult
    {
        private bool m_autoStart;
        private AnalogSingleChannelWriterImpl m_writer;
        private AnalogWaveform<TData> m_data;
        private int m_writeResult;
       

        internal AnalogSingleChannelWaveformGenericWriteAsyncResult([MarshalAs(UnmanagedType.I1)] bool synchronizeCallbacks, Task task, AnalogSingleChannelWriterImpl writer, [MarshalAs(UnmanagedType.I1)] bool autoStart, AnalogWaveform<TData> data, AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
        {
            this.m_autoStart = autoStart;
            // The waveform reference is kept, not copied. Changes made to it before WorkItem runs
            // affect what is written.
            this.m_data = data;
            this.m_writer = writer;
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.WorkItem));
        }

        internal override int End()
        {
            base.Wait();
            base.ThrowAsyncException();
            return this.m_writeResult;
        }

        internal void WorkItem(object state)
        {
            try
            {
                this.m_writer.WriteWaveformGeneric(this.m_autoStart, this.m_data);
                base.AsyncOpDone();
            }
            catch (Exception exception)
            {
                // The catch keeps the exception from going unhandled on the thread-pool thread and
                // passes it to AsyncOpDone.
                base.AsyncOpDone(exception);
            }
        }
    }
}
