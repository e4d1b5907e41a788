/*
 * Reads one channel's waveform on a thread-pool thread and returns it through End. The constructor
 * stores the reader and the sample count, then queues WorkItem. WorkItem stores the returned
 * waveform in m_data and reports completion, or the caught exception, through AsyncOpDone. End
 * calls Wait and ThrowAsyncException before handing back m_data.
 */
namespace NationalInstruments.DAQmx.Internal
{
    using System;
    using NationalInstruments;
    using NationalInstruments.Restricted;
    using System.Runtime.CompilerServices;
    using System.Threading;
    
    internal class AnalogSingleChannelWaveformDoubleReadAsyncResult : DaqAsyncResult
    {
        private AnalogWaveform m_data;
        private int m_numberOfSamples;
        private AnalogSingleChannelReaderImpl m_reader;

        internal AnalogSingleChannelWaveformDoubleReadAsyncResult(bool synchronizeCallbacks, Task task, AnalogSingleChannelReaderImpl reader, int numberOfSamples, AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
        {
            this.m_numberOfSamples = numberOfSamples;
            this.m_reader = reader;
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.WorkItem));
        }

        internal AnalogWaveform End()
        {
            this.Wait();
            base.ThrowAsyncException();
            return this.m_data;
        }

        internal void WorkItem(object state)
        {
            try
            {
                this.m_data = this.m_reader.ReadWaveformDouble(this.m_numberOfSamples);
                base.AsyncOpDone();
            }
            catch (Exception exception)
            {
                // Every exception is caught here so none escapes on the thread-pool thread, where
                // an unhandled exception ends the process. m_data then keeps its null default.
                base.AsyncOpDone(exception);
            }
        }
    }

}
