/*
 * Reads one power measurement on a thread-pool thread. The constructor queues
 * SampleBasedReadWorkItem, which stores the result of ReadSingleSamplePower in m_data and signals
 * AsyncOpDone, or passes the caught exception to it. End waits and calls ThrowAsyncException
 * before returning the stored measurement.
 */
namespace NationalInstruments.DAQmx.Internal
{
    using NationalInstruments.DAQmx;
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal class AnalogSingleChannelSingleSampleReadPowerAsyncResult : DaqAsyncResult
    {
        /// <summary>
        /// Holds its default value until the work item assigns the reader's result.
        /// </summary>
        private AIPowerMeasurement m_data;
        private AnalogSingleChannelReaderImpl m_reader;

        internal AnalogSingleChannelSingleSampleReadPowerAsyncResult([MarshalAs(UnmanagedType.I1)] bool synchronizeCallbacks, Task task, AnalogSingleChannelReaderImpl reader, AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
        {
            this.m_reader = reader;
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.SampleBasedReadWorkItem));
        }

        internal AIPowerMeasurement End()
        {
            base.Wait();
            base.ThrowAsyncException();
            return this.m_data;
        }

        internal void SampleBasedReadWorkItem(object state)
        {
            try
            {
                AIPowerMeasurement measurement = this.m_reader.ReadSingleSamplePower();
                this.m_data = measurement;
                base.AsyncOpDone();
            }
            catch (Exception exception)
            {
                base.AsyncOpDone(exception);
            }
        }
    }
}
