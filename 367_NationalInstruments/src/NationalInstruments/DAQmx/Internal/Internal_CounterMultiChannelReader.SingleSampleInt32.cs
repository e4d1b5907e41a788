/*
 * Runs one Int32 single-sample read on a thread-pool thread. The constructor queues WorkItem,
 * which stores the per-channel array or passes the caught exception to AsyncOpDone. End calls Wait
 * and ThrowAsyncException before returning the stored array.
 */
namespace NationalInstruments.DAQmx.Internal {
    internal class CounterMultiChannelSingleSampleInt32ReadAsyncResult : DaqAsyncResult {
        private int[] m_data;
        private CounterMultiChannelReaderImpl m_reader;

        internal CounterMultiChannelSingleSampleInt32ReadAsyncResult([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterMultiChannelReaderImpl reader, System.AsyncCallback callback, object state) : 
                base(SynchronizeCallbacks, task, callback, state) {
            this.m_reader = reader;
            // Queued from the constructor with no state; the reader field is all the worker needs.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.WorkItem));
        }
        
        internal void WorkItem(object stateInfo) {
            try {
                // Exceptions from the read are caught below and recorded for End through
                // AsyncOpDone.
                this.m_data = this.m_reader.ReadSingleSampleInt32();
                this.AsyncOpDone();
            }
            catch (System.Exception exception) {
                this.AsyncOpDone(exception);
            }
        }
        
        internal int[] End() {
            this.Wait();
            this.ThrowAsyncException();
            return this.m_data;
        }
    }
}
