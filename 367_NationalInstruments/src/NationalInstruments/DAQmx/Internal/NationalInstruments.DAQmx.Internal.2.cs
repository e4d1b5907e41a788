/*
 * Runs a multi-channel waveform write on a thread-pool thread and hands its outcome back through
 * End. The constructor stores the writer, the waveform array and the auto-start flag, then queues
 * WorkItem. WorkItem passes them to the writer and reports completion, or the caught exception,
 * through AsyncOpDone. End calls Wait and then ThrowAsyncException before it returns the stored
 * result.
 */
namespace NationalInstruments.DAQmx.Internal
{
    using System;
    using NationalInstruments;
    using NationalInstruments.Restricted;
    using System.Runtime.CompilerServices;
    using System.Threading;
    
    internal class AnalogMultiChannelWaveformDoubleWriteAsyncResult : DaqAsyncWriteResult
    {
        private bool m_autoStart;
        private AnalogWaveform[] m_data;
        private int m_writeResult;
        private AnalogMultiChannelWriterImpl m_writer;

        internal AnalogMultiChannelWaveformDoubleWriteAsyncResult(bool synchronizeCallbacks, Task task, AnalogMultiChannelWriterImpl writer, bool autoStart, AnalogWaveform[] data, AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
        {
            this.m_autoStart = autoStart;
            this.m_data = data;
            this.m_writer = writer;
            // The fields are assigned before queuing because WorkItem may start at once on another
            // thread and reads them there.
            ThreadPool.QueueUserWorkItem(new WaitCallback(this.WorkItem));
        }

        internal override int End()
        {
            this.Wait();
            base.ThrowAsyncException();
            return this.m_writeResult;
        }

        internal void WorkItem(object state)
        {
            try
            {
                this.m_writer.WriteWaveformDouble(this.m_autoStart, this.m_data);
                base.AsyncOpDone();
            }
            catch (Exception exception)
            {
                base.AsyncOpDone(exception);
            }
        }
    }

}
