/*
 * Runs one allocating UInt32 multi-sample read on a thread-pool thread. The constructor saves the
 * request and queues WorkItem. WorkItem stores the result or passes the caught exception to
 * AsyncOpDone. End calls Wait and ThrowAsyncException and then returns the stored array.
 */
namespace NationalInstruments.DAQmx.Internal {
    internal class CounterMultiChannelMultiSampleUInt32ReadAsyncResult : DaqAsyncResult {
        private uint[,] m_data;
        private int m_samplesPerChannel;
        private CounterMultiChannelReaderImpl m_reader;

        internal CounterMultiChannelMultiSampleUInt32ReadAsyncResult([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterMultiChannelReaderImpl reader, int samplesPerChannel, System.AsyncCallback callback, object state) : 
                base(SynchronizeCallbacks, task, callback, state) {
            this.m_samplesPerChannel = samplesPerChannel;
            this.m_reader = reader;
            // Queued without state; the request and reader are kept in fields.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.WorkItem));
        }
        
        internal void WorkItem(object stateInfo) {
            try {
                // Any exception from the read is caught below and recorded through AsyncOpDone
                // rather than leaving the pool thread.
                this.m_data = this.m_reader.ReadMultiSampleUInt32(this.m_samplesPerChannel);
                this.AsyncOpDone();
            }
            catch (System.Exception exception) {
                this.AsyncOpDone(exception);
            }
        }
        
        internal uint[,] End() {
            this.Wait();
            this.ThrowAsyncException();
            return this.m_data;
        }
    }
}
