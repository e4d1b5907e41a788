/*
 * Runs a memory-optimized multi-sample power read on a thread-pool thread and holds the outcome
 * until End collects it. The constructor stores the reader, count and policy, then queues
 * SampleBasedReadWorkItem with the caller's buffer as state. The work item fills m_data and
 * m_actualNumberOfSamplesRead through ref arguments and signals AsyncOpDone. End waits, then hands
 * both back.
 */
namespace NationalInstruments.DAQmx.Internal
{
    using NationalInstruments.DAQmx;
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal class AnalogSingleChannelMemoryOptimizedMultiSampleReadPowerAsyncResult : DaqAsyncResult
    {
        private AIPowerMeasurement[] m_data;
        private AnalogSingleChannelReaderImpl m_reader;
        private int m_numberOfSamples;
        private ReallocationPolicy m_policy;
        private int m_actualNumberOfSamplesRead;

        internal AnalogSingleChannelMemoryOptimizedMultiSampleReadPowerAsyncResult([MarshalAs(UnmanagedType.I1)] bool synchronizeCallbacks, Task task, AnalogSingleChannelReaderImpl reader, int numberOfSamples, AsyncCallback callback, object state, AIPowerMeasurement[] data, ReallocationPolicy policy) : base(synchronizeCallbacks, task, callback, state)
        {
            this.m_reader = reader;
            this.m_numberOfSamples = numberOfSamples;
            this.m_policy = policy;
            // Fields are set before queuing because the work item may start at once on another
            // thread. The buffer travels as state rather than in a field.
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.SampleBasedReadWorkItem), data);
        }

        internal AIPowerMeasurement[] End(ref int actualNumberOfSamplesRead)
        {
            base.Wait();
            base.ThrowAsyncException();
            actualNumberOfSamplesRead = this.m_actualNumberOfSamplesRead;
            return this.m_data;
        }

        internal void SampleBasedReadWorkItem(object state)
        {
            try
            {
                // The as-cast gives null when state is null or not an AIPowerMeasurement array.
                // Passing m_data by ref lets ReadMultiSamplePower replace the buffer, and End
                // returns whatever array is left in the field.
                this.m_data = state as AIPowerMeasurement[];
                this.m_reader.ReadMultiSamplePower(this.m_numberOfSamples, ref this.m_data, this.m_policy, ref this.m_actualNumberOfSamplesRead);
                base.AsyncOpDone();
            }
            catch (Exception exception)
            {
                base.AsyncOpDone(exception);
            }
        }
    }
}
