/*
 * Runs one asynchronous Int32 multi-sample read into a caller-supplied buffer. The constructor
 * queues WorkItem with the buffer as state. WorkItem runs the ref-buffer ReadMultiSampleInt32 and
 * signals completion or the caught exception through AsyncOpDone. End calls Wait and
 * ThrowAsyncException before returning the array and the per-channel count.
 */
namespace NationalInstruments.DAQmx.Internal {
    internal class CounterMultiChannelMemoryOptimizedMultiSampleInt32ReadAsyncResult : DaqAsyncResult {
        private int[,] m_data;
        private int m_samplesPerChannel;
        private CounterMultiChannelReaderImpl m_reader;
        private ReallocationPolicy m_policy;
        private int m_actualNumberOfSamplesPerChannelRead;

        internal CounterMultiChannelMemoryOptimizedMultiSampleInt32ReadAsyncResult([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool SynchronizeCallbacks, Task task, CounterMultiChannelReaderImpl reader, int samplesPerChannel, System.AsyncCallback callback, object state, int[,] data, ReallocationPolicy policy) : 
                base(SynchronizeCallbacks, task, callback, state) {
            this.m_samplesPerChannel = samplesPerChannel;
            this.m_reader = reader;
            this.m_policy = policy;
            // The buffer is handed over as thread-pool state; m_data is assigned only once the
            // worker runs.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.WorkItem), data);
        }
        
        internal void WorkItem(object stateInfo) {
            try {
                // If the buffer is null, the cast yields null and the read throws ArgumentNull,
                // which is caught below and passed to AsyncOpDone.
                this.m_data = stateInfo as int[,];
                // Passing the fields by ref lets a grown or reshaped array and the count be stored
                // straight into this object.
                m_reader.ReadMultiSampleInt32(this.m_samplesPerChannel, ref this.m_data, this.m_policy, ref this.m_actualNumberOfSamplesPerChannelRead);
                this.AsyncOpDone();
            }
            catch (System.Exception exception) {
                this.AsyncOpDone(exception);
            }
        }
        
        /// <summary>
        /// Returns m_data as the ref argument left it after the read, not the read's own return
        /// value.
        /// </summary>
        internal int[,] End(ref int actualNumberOfSamplesPerChannelRead) {
            this.Wait();
            this.ThrowAsyncException();
            actualNumberOfSamplesPerChannelRead = this.m_actualNumberOfSamplesPerChannelRead;
            return this.m_data;
        }
    }
}
