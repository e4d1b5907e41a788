/*
 * Runs a single-channel waveform write on a thread-pool thread and hands its outcome back through
 * End. The constructor stores the writer, the waveform and the auto-start flag, then queues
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
    
    internal class AnalogSingleChannelWaveformDoubleWriteAsyncResult : DaqAsyncWriteResult
    {
        private bool m_autoStart;
        private AnalogWaveform m_data;
        private int m_writeResult;
        private AnalogSingleChannelWriterImpl m_writer;

        internal AnalogSingleChannelWaveformDoubleWriteAsyncResult(bool synchronizeCallbacks, Task task, AnalogSingleChannelWriterImpl writer, bool autoStart, AnalogWaveform data, AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
        {
            this.m_autoStart = autoStart;
            this.m_data = data;
            this.m_writer = writer;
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
                // The flag and the waveform go to the writer unchanged. Anything the writer throws
                // reaches the catch below instead of escaping on the thread-pool thread.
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
