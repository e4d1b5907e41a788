/*
 * Runs a multi-sample write on a thread-pool thread. The constructor captures autoStart, the array
 * and the writer and queues WorkItem. WorkItem calls the writer's blocking WriteMultiSample and
 * reports success, or the caught exception, through AsyncOpDone. End waits and calls
 * ThrowAsyncException before returning m_writeResult.
 */
namespace NationalInstruments.DAQmx.Internal
{
    using NationalInstruments.DAQmx;
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal class AnalogSingleChannelMultiSampleWriteAsyncResult : DaqAsyncWriteResult
    {
        private bool m_autoStart;
        private double[] m_data;
        private int m_writeResult;
        private AnalogSingleChannelWriterImpl m_writer;

        internal AnalogSingleChannelMultiSampleWriteAsyncResult([MarshalAs(UnmanagedType.I1)] bool synchronizeCallbacks, Task task, AnalogSingleChannelWriterImpl writer, [MarshalAs(UnmanagedType.I1)] bool autoStart, double[] data, AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
        {
            this.m_autoStart = autoStart;
            // Only the array reference is kept. Changes the caller makes to the elements before
            // WorkItem runs are part of what gets written.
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
                this.m_writer.WriteMultiSample(this.m_autoStart, this.m_data);
                base.AsyncOpDone();
            }
            catch (Exception exception)
            {
                // The exception is caught on the thread-pool thread and given to AsyncOpDone
                // rather than going unhandled there.
                base.AsyncOpDone(exception);
            }
        }
    }
}
