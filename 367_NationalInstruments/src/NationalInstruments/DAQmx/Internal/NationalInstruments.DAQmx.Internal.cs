/*
 * Reads a waveform for each channel on a thread-pool thread and returns the array through End. The
 * constructor stores the reader and the per-channel sample count, then queues WorkItem. WorkItem
 * stores the result in m_data and reports completion, or the caught exception, through
 * AsyncOpDone. End calls Wait and ThrowAsyncException before returning m_data.
 */
namespace NationalInstruments.DAQmx.Internal
{
    using System;
    using NationalInstruments;
    using NationalInstruments.Restricted;
    using System.Runtime.CompilerServices;
    using System.Threading;
    
    internal class AnalogMultiChannelWaveformDoubleReadAsyncResult : DaqAsyncResult
    {
        private AnalogWaveform[] m_data;
        private AnalogMultiChannelReaderImpl m_reader;
        private int m_samplesPerChannel;

        internal AnalogMultiChannelWaveformDoubleReadAsyncResult(bool synchronizeCallbacks, Task task, AnalogMultiChannelReaderImpl reader, int samplesPerChannel, AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
        {
            this.m_reader = reader;
            this.m_samplesPerChannel = samplesPerChannel;
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.WorkItem));
        }

        internal AnalogWaveform[] End()
        {
            this.Wait();
            base.ThrowAsyncException();
            return this.m_data;
        }

        internal void WorkItem(object state)
        {
            try
            {
                // m_data is set before AsyncOpDone runs, so the array is already in place when
                // completion is reported. If the read throws, m_data keeps its null default.
                this.m_data = this.m_reader.ReadWaveformDouble(this.m_samplesPerChannel);
                base.AsyncOpDone();
            }
            catch (Exception exception)
            {
                base.AsyncOpDone(exception);
            }
        }
    }

}
