/*
 * Runs one double single-sample read on a thread-pool thread. The constructor queues WorkItem,
 * which stores the one-value-per-channel array or hands the caught exception to AsyncOpDone. End
 * calls Wait and ThrowAsyncException before returning the stored array, which is empty when no
 * sample was read.
 */
namespace NationalInstruments.DAQmx.Internal {
    internal class CounterMultiChannelSingleSampleDoubleReadAsyncResult : DaqAsyncResult {
        private double[] m_data;
        private CounterMultiChannelReaderImpl m_reader;

        internal CounterMultiChannelSingleSampleDoubleReadAsyncResult([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterMultiChannelReaderImpl reader, System.AsyncCallback callback, object state) : 
                base(SynchronizeCallbacks, task, callback, state) {
            this.m_reader = reader;
            // The work is queued inside the constructor, so the read can start before Begin
            // returns.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.WorkItem));
        }
        
        internal void WorkItem(object stateInfo) {
            try {
                // m_data is written on the worker thread and read by End only after Wait.
                this.m_data = this.m_reader.ReadSingleSampleDouble();
                this.AsyncOpDone();
            }
            catch (System.Exception exception) {
                this.AsyncOpDone(exception);
            }
        }
        
        internal double[] End() {
            this.Wait();
            this.ThrowAsyncException();
            return this.m_data;
        }
    }
}
