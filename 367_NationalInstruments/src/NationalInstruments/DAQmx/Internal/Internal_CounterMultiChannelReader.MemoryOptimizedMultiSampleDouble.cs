/*
 * Runs one asynchronous double multi-sample read into a caller-supplied buffer. The constructor
 * stores the request and policy and queues WorkItem on the thread pool with the buffer as state.
 * WorkItem runs the ref-buffer ReadMultiSampleDouble and reports success or the caught exception
 * through AsyncOpDone. End calls Wait and ThrowAsyncException, then hands back the buffer and the
 * per-channel count.
 */
namespace NationalInstruments.DAQmx.Internal {
    internal class CounterMultiChannelMemoryOptimizedMultiSampleDoubleReadAsyncResult : DaqAsyncResult {
        private double[,] m_data;
        private int m_samplesPerChannel;
        private CounterMultiChannelReaderImpl m_reader;
        private ReallocationPolicy m_policy;
        private int m_actualNumberOfSamplesPerChannelRead;

        internal CounterMultiChannelMemoryOptimizedMultiSampleDoubleReadAsyncResult([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterMultiChannelReaderImpl reader, int samplesPerChannel, System.AsyncCallback callback, object state, double[,] data, ReallocationPolicy policy) : 
                base(SynchronizeCallbacks, task, callback, state) {
            this.m_samplesPerChannel = samplesPerChannel;
            this.m_reader = reader;
            this.m_policy = policy;
            // The buffer travels as the work item's state instead of being stored here, so m_data
            // is set only on the worker thread.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.WorkItem), data);
        }
        
        internal void WorkItem(object stateInfo) {
            try {
                // A null buffer stays null after the cast, so the read throws ArgumentNull, and
                // that exception is routed to AsyncOpDone.
                this.m_data = stateInfo as double[,];
                // Both ref arguments are fields, so a replacement array and the read count land
                // directly in this object for End to return.
                m_reader.ReadMultiSampleDouble(this.m_samplesPerChannel, ref this.m_data, this.m_policy, ref this.m_actualNumberOfSamplesPerChannelRead);
                this.AsyncOpDone();
            }
            catch (System.Exception exception) {
                this.AsyncOpDone(exception);
            }
        }
        
        /// <summary>
        /// The count and array are copied out only after Wait and ThrowAsyncException have
        /// returned.
        /// </summary>
        internal double[,] End(ref int actualNumberOfSamplesPerChannelRead) {
            this.Wait();
            this.ThrowAsyncException();
            actualNumberOfSamplesPerChannelRead = this.m_actualNumberOfSamplesPerChannelRead;
            return this.m_data;
        }
    }
}
