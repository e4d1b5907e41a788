/*
 * Runs one allocating double multi-sample read on a thread-pool thread. The constructor saves the
 * request and queues WorkItem. WorkItem stores the returned array or passes the caught exception
 * to AsyncOpDone. End calls Wait and ThrowAsyncException and then returns the stored array.
 */
namespace NationalInstruments.DAQmx.Internal {
    internal class CounterMultiChannelMultiSampleDoubleReadAsyncResult : DaqAsyncResult {
        private double[,] m_data;
        private int m_samplesPerChannel;
        private CounterMultiChannelReaderImpl m_reader;

        internal CounterMultiChannelMultiSampleDoubleReadAsyncResult([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterMultiChannelReaderImpl reader, int samplesPerChannel, System.AsyncCallback callback, object state) : 
                base(SynchronizeCallbacks, task, callback, state) {
            this.m_samplesPerChannel = samplesPerChannel;
            this.m_reader = reader;
            // Queued with no state, since the reader and request count are already fields.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.WorkItem));
        }
        
        internal void WorkItem(object stateInfo) {
            try {
                // Exceptions from the read are caught so that they go to AsyncOpDone for End
                // instead of escaping the pool thread.
                this.m_data = this.m_reader.ReadMultiSampleDouble(this.m_samplesPerChannel);
                this.AsyncOpDone();
            }
            catch (System.Exception exception) {
                this.AsyncOpDone(exception);
            }
        }
        
        internal double[,] End() {
            this.Wait();
            this.ThrowAsyncException();
            return this.m_data;
        }
    }
}
