/*
 * Runs one single-sample Int16 port write, one short per channel, on the thread pool for
 * BeginWriteSingleSamplePort. The constructor copies its arguments into fields and then queues
 * WorkItem. WorkItem makes the blocking write and reports to AsyncOpDone, passing the caught
 * exception on failure. End calls Wait and then ThrowAsyncException.
 */
using NationalInstruments.DAQmx.Api.Internal;
using System;
using System.Runtime.InteropServices;
using NationalInstruments;
namespace NationalInstruments.DAQmx.Internal
{
    internal class DigitalMultiChannelSingleSamplePortInt16WriteAsyncResult : DaqAsyncWriteResult
    {
        private bool m_autoStart;
        private short[] m_data;
        private int m_writeResult = 0;
        private DigitalMultiChannelWriterImpl m_writer;
        internal DigitalMultiChannelSingleSamplePortInt16WriteAsyncResult([MarshalAs(UnmanagedType.U1)] bool synchronizeCallbacks, Task task, DigitalMultiChannelWriterImpl writer, [MarshalAs(UnmanagedType.U1)] bool autoStart, short[] data, System.AsyncCallback callback, object state) : 
                base(synchronizeCallbacks, task, callback, state)
        {
            this.m_autoStart = autoStart;
            this.m_data = data;
            this.m_writer = writer;
            // Queuing comes last because WorkItem reads the fields on a pool thread that can start
            // before this constructor returns.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.WorkItem));
        }
        
        internal void WorkItem(object workItemState)
        {
            try
            {
                this.m_writer.WriteSingleSamplePort(this.m_autoStart, this.m_data);
                AsyncOpDone();
            }
            catch (System.Exception exception)
            {
                AsyncOpDone(exception);
            }
        }
        
        internal override int End()
        {
            Wait();
            ThrowAsyncException();
            return m_writeResult;
        }
    }
}
