/*
 * Runs a multi-sample power read on a thread-pool thread. The constructor stores the reader and
 * count and queues SampleBasedReadWorkItem. The work item keeps the reader's returned array in
 * m_data and reports completion, or the caught exception, to AsyncOpDone. End waits and calls
 * ThrowAsyncException before returning the array.
 */
namespace NationalInstruments.DAQmx.Internal
{
    using NationalInstruments.DAQmx;
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal class AnalogSingleChannelMultiSampleReadPowerAsyncResult : DaqAsyncResult
    {
        private AIPowerMeasurement[] m_data;
        private AnalogSingleChannelReaderImpl m_reader;
        private int m_numberOfSamples;

        internal AnalogSingleChannelMultiSampleReadPowerAsyncResult([MarshalAs(UnmanagedType.I1)] bool synchronizeCallbacks, Task task, AnalogSingleChannelReaderImpl reader, int numberOfSamples, AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
        {
            this.m_reader = reader;
            this.m_numberOfSamples = numberOfSamples;
            // Queued with no state, so the work item's state argument is null and unused.
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.SampleBasedReadWorkItem));
        }

        internal AIPowerMeasurement[] End()
        {
            base.Wait();
            base.ThrowAsyncException();
            return this.m_data;
        }

        internal void SampleBasedReadWorkItem(object state)
        {
            try
            {
                this.m_data = this.m_reader.ReadMultiSamplePower(this.m_numberOfSamples);
                base.AsyncOpDone();
            }
            catch (Exception exception)
            {
                // Catching every exception keeps it from going unhandled on a thread-pool thread,
                // which would end the process. AsyncOpDone receives it instead.
                base.AsyncOpDone(exception);
            }
        }
    }
}
