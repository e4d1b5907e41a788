/*
 * Writes one double on a thread-pool thread. The constructor copies autoStart and the value and
 * queues WorkItem. WorkItem calls the writer's blocking WriteSingleSample, then reports
 * completion, or the caught exception, through AsyncOpDone. End waits and calls
 * ThrowAsyncException before returning m_writeResult.
 */
namespace NationalInstruments.DAQmx.Internal
{
    using NationalInstruments.DAQmx;
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal class AnalogSingleChannelSingleSampleWriteAsyncResult : DaqAsyncWriteResult
    {
        private bool m_autoStart;
        /// <summary>
        /// A double is copied at construction, so later changes to the caller's variable do not
        /// affect the write.
        /// </summary>
        private double m_data;
        private int m_writeResult;
        private AnalogSingleChannelWriterImpl m_writer;

        internal AnalogSingleChannelSingleSampleWriteAsyncResult([MarshalAs(UnmanagedType.I1)] bool synchronizeCallbacks, Task task, AnalogSingleChannelWriterImpl writer, [MarshalAs(UnmanagedType.I1)] bool autoStart, double data, AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
        {
            this.m_autoStart = autoStart;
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
                this.m_writer.WriteSingleSample(this.m_autoStart, this.m_data);
                base.AsyncOpDone();
            }
            catch (Exception exception)
            {
                // Passing the exception to AsyncOpDone keeps it from going unhandled on the
                // thread-pool thread.
                base.AsyncOpDone(exception);
            }
        }
    }
}
