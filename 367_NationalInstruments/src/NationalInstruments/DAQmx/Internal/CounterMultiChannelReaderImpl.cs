/*
 * Provides multi-channel counter reads as double, Int32 or UInt32 values, either one sample per
 * channel or many, in blocking and in Begin/End asynchronous form. The blocking single-sample
 * reads call the owning task's native reader directly. The multi-sample overloads forward to the
 * type-specific partial-class methods, which reach the native 2D reads through the private
 * ReadCounter wrappers at the bottom. Each Begin method builds a matching async-result object that
 * runs the blocking read on a thread-pool thread, and each End method accepts only that result
 * type. All reads share the task captured at construction and the SynchronizeCallbacks flag.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal partial class CounterMultiChannelReaderImpl : System.MarshalByRefObject, NationalInstruments.Restricted.ICounterMultiChannelReader
    {
        /// <summary>
        /// Task taken from the stream at construction. Every read goes through its m_pTask and its
        /// Stream timeout, so the reader keeps no reference to the stream it was built from.
        /// </summary>
        private Task m_owner;
        /// <summary>
        /// Passed by value into each async result when its Begin method runs, so changing it later
        /// does not affect reads already started.
        /// </summary>
        private bool m_synchronizeCallbacks;

        public CounterMultiChannelReaderImpl(DaqStream stream)
        {
            // A null stream is rejected here because the next statement dereferences it to obtain
            // the owning task.
            if (stream == null) {
                throw ExceptionBuilder.ArgumentNull("stream");
            }
            m_owner = stream.m_owner;
            // Callbacks start out synchronized until the SynchronizeCallbacks property is set
            // otherwise.
            m_synchronizeCallbacks = true;
        }
        
        /// <summary>
        /// Sizes the result from the task's current read channel count and asks the native layer
        /// for one sample per channel, grouped by channel. With three channels, the array holds
        /// three values, one element per channel.
        /// </summary>
        public virtual double[] ReadSingleSampleDouble()
        {
            
            double[] data;
            int sampsPerChanRead;
            
            // Create data with the correct length:
            uint actualNumChans1;
            // The channel count is queried on every call, so the next read reflects any change to
            // the task's channels. Convert.ToInt32 throws OverflowException if the unsigned count
            // exceeds Int32.MaxValue.
            m_owner.m_pTask.GetReadNumChans(out actualNumChans1);
            data = new double[System.Convert.ToInt32(actualNumChans1)];
            // The timeout is read from the task's stream at call time, so a changed stream timeout
            // applies to the next read.
            m_owner.m_pTask.ReadCounterF64Ex(1, m_owner.Stream.TimeoutAsDouble, NationalInstruments.DAQmx.Api.Internal.FillMode.GroupByChannel, data, out sampsPerChanRead);
            
            // Return an empty array if a single sample was not read:
            if (sampsPerChanRead < 1) return new double[0];
            return data;
        }
        
        /// <summary>
        /// Same flow as the double read, but through ReadCounter1DI32 into an Int32 array.
        /// </summary>
        public virtual int[] ReadSingleSampleInt32()
        {
            
            int[] data;
            int sampsPerChanRead;
            
            // Create data with the correct length:
            uint actualNumChans1;
            m_owner.m_pTask.GetReadNumChans(out actualNumChans1);
            data = new int[System.Convert.ToInt32(actualNumChans1)];
            m_owner.m_pTask.ReadCounter1DI32(1, m_owner.Stream.TimeoutAsDouble, NationalInstruments.DAQmx.Api.Internal.FillMode.GroupByChannel, data, out sampsPerChanRead);
            
            // Return an empty array if a single sample was not read:
            if (sampsPerChanRead < 1) return new int[0];
            return data;
        }
        
        /// <summary>
        /// Marked non-CLS-compliant because it returns uint[], which is not a CLS type. Otherwise
        /// it follows the double read's flow through ReadCounterU32Ex.
        /// </summary>
        [System.CLSCompliant(false)]
        public virtual uint[] ReadSingleSampleUInt32()
        {
            
            uint[] data;
            int sampsPerChanRead;
            
            // Create data with the correct length:
            uint actualNumChans1;
            m_owner.m_pTask.GetReadNumChans(out actualNumChans1);
            data = new uint[System.Convert.ToInt32(actualNumChans1)];
            m_owner.m_pTask.ReadCounterU32Ex(1, m_owner.Stream.TimeoutAsDouble, NationalInstruments.DAQmx.Api.Internal.FillMode.GroupByChannel, data, out sampsPerChanRead);
            
            // Return an empty array if a single sample was not read:
            if (sampsPerChanRead < 1) return new uint[0];
            return data;
        }
        
        /// <summary>
        /// Caller-buffer overload. Depending on policy, data may be replaced through the ref
        /// parameter, and the count actually read per channel comes back in
        /// actualNumberOfSamplesPerChannelRead.
        /// </summary>
        public virtual double[,] ReadMultiSampleDouble(int samplesPerChannel, ref double[,] data, ReallocationPolicy policy, ref int actualNumberOfSamplesPerChannelRead)
        {
             return ReadMultiSampleDoubleImpl(samplesPerChannel, ref data, policy, ref actualNumberOfSamplesPerChannelRead); 
        }
        
        /// <summary>
        /// Allocating overload. Each call creates a new array sized from the task's channel count.
        /// </summary>
        public virtual double[,] ReadMultiSampleDouble(int samplesPerChannel)
        {
             return ReadMultiSampleDoubleImpl(samplesPerChannel); 
        }
        
        /// <summary>
        /// Int32 counterparts of the double overloads above, with the same buffer, policy and count
        /// rules.
        /// </summary>
        public virtual int[,] ReadMultiSampleInt32(int samplesPerChannel, ref int[,] data, ReallocationPolicy policy, ref int actualNumberOfSamplesPerChannelRead)
        {
             return ReadMultiSampleInt32Impl(samplesPerChannel, ref data, policy, ref actualNumberOfSamplesPerChannelRead); 
        }
        
        public virtual int[,] ReadMultiSampleInt32(int samplesPerChannel)
        {
             return ReadMultiSampleInt32Impl(samplesPerChannel); 
        }
        
        /// <summary>
        /// Non-CLS-compliant because of the uint[,] buffer and return type. The rules are the same
        /// as for the double overloads.
        /// </summary>
        [System.CLSCompliant(false)]
        public virtual uint[,] ReadMultiSampleUInt32(int samplesPerChannel, ref uint[,] data, ReallocationPolicy policy, ref int actualNumberOfSamplesPerChannelRead)
        {
             return ReadMultiSampleUInt32Impl(samplesPerChannel, ref data, policy, ref actualNumberOfSamplesPerChannelRead); 
        }
        
        [System.CLSCompliant(false)]
        public virtual uint[,] ReadMultiSampleUInt32(int samplesPerChannel)
        {
             return ReadMultiSampleUInt32Impl(samplesPerChannel); 
        }
        
        /// <summary>
        /// The async result queues the read on the thread pool as soon as it is constructed, so the
        /// read may already be running before this method returns.
        /// </summary>
        public virtual System.IAsyncResult BeginReadSingleSampleDouble(System.AsyncCallback callback, object state)
        {
            return new CounterMultiChannelSingleSampleDoubleReadAsyncResult(SynchronizeCallbacks, m_owner, this, callback, state);
        }
        
        /// <summary>
        /// Only the result type created by BeginReadSingleSampleDouble passes the check; null or
        /// any other IAsyncResult throws InvalidIAsyncResult. End then calls Wait and
        /// ThrowAsyncException before returning the data the worker stored.
        /// </summary>
        public virtual double[] EndReadSingleSampleDouble(System.IAsyncResult asyncResult)
        {
            CounterMultiChannelSingleSampleDoubleReadAsyncResult result = asyncResult as CounterMultiChannelSingleSampleDoubleReadAsyncResult;
            if (result == null) {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End();
        }
        
        public virtual System.IAsyncResult BeginReadSingleSampleInt32(System.AsyncCallback callback, object state)
        {
            return new CounterMultiChannelSingleSampleInt32ReadAsyncResult(SynchronizeCallbacks, m_owner, this, callback, state);
        }
        
        public virtual int[] EndReadSingleSampleInt32(System.IAsyncResult asyncResult)
        {
            CounterMultiChannelSingleSampleInt32ReadAsyncResult result = asyncResult as CounterMultiChannelSingleSampleInt32ReadAsyncResult;
            if (result == null) {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End();
        }
        
        public virtual System.IAsyncResult BeginReadSingleSampleUInt32(System.AsyncCallback callback, object state)
        {
            return new CounterMultiChannelSingleSampleUInt32ReadAsyncResult(SynchronizeCallbacks, m_owner, this, callback, state);
        }
        
        [System.CLSCompliant(false)]
        public virtual uint[] EndReadSingleSampleUInt32(System.IAsyncResult asyncResult)
        {
            CounterMultiChannelSingleSampleUInt32ReadAsyncResult result = asyncResult as CounterMultiChannelSingleSampleUInt32ReadAsyncResult;
            if (result == null) {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End();
        }
        
        /// <summary>
        /// Memory-optimized form. The caller's array and policy travel to the worker thread, which
        /// runs the ref-buffer ReadMultiSampleDouble overload.
        /// </summary>
        public virtual System.IAsyncResult BeginReadMultiSampleDouble(int samplesPerChannel, System.AsyncCallback callback, object state, double[,] data, ReallocationPolicy policy)
        {
            return new CounterMultiChannelMemoryOptimizedMultiSampleDoubleReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state, data, policy);
        }
        
        /// <summary>
        /// Allocating form. The worker runs the samplesPerChannel-only overload, and End hands back
        /// the array that overload returns.
        /// </summary>
        public virtual System.IAsyncResult BeginReadMultiSampleDouble(int samplesPerChannel, System.AsyncCallback callback, object state)
        {
            return new CounterMultiChannelMultiSampleDoubleReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state);
        }
        
        /// <summary>
        /// Must be paired with the data-taking BeginReadMultiSampleDouble. A result from the
        /// allocating Begin overload fails the type check and throws InvalidIAsyncResult, and the
        /// same holds in reverse for the overload below.
        /// </summary>
        public virtual double[,] EndReadMultiSampleDouble(System.IAsyncResult asyncResult, ref int actualNumberOfSamplesPerChannelRead)
        {
            CounterMultiChannelMemoryOptimizedMultiSampleDoubleReadAsyncResult result = asyncResult as CounterMultiChannelMemoryOptimizedMultiSampleDoubleReadAsyncResult;
            if (result == null) {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End(ref actualNumberOfSamplesPerChannelRead);
        }
        
        /// <summary>
        /// Pairs only with the allocating BeginReadMultiSampleDouble, whose result carries no
        /// per-channel count.
        /// </summary>
        public virtual double[,] EndReadMultiSampleDouble(System.IAsyncResult asyncResult)
        {
            CounterMultiChannelMultiSampleDoubleReadAsyncResult result = asyncResult as CounterMultiChannelMultiSampleDoubleReadAsyncResult;
            if (result == null) {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End();
        }
        
        /// <summary>
        /// Int32 Begin/End pairs follow the double pattern: each End overload accepts only the
        /// result type of its matching Begin overload.
        /// </summary>
        public virtual System.IAsyncResult BeginReadMultiSampleInt32(int samplesPerChannel, System.AsyncCallback callback, object state, int[,] data, ReallocationPolicy policy)
        {
            return new CounterMultiChannelMemoryOptimizedMultiSampleInt32ReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state, data, policy);
        }
        
        public virtual System.IAsyncResult BeginReadMultiSampleInt32(int samplesPerChannel, System.AsyncCallback callback, object state)
        {
            return new CounterMultiChannelMultiSampleInt32ReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state);
        }
        
        public virtual int[,] EndReadMultiSampleInt32(System.IAsyncResult asyncResult, ref int actualNumberOfSamplesPerChannelRead)
        {
            CounterMultiChannelMemoryOptimizedMultiSampleInt32ReadAsyncResult result = asyncResult as CounterMultiChannelMemoryOptimizedMultiSampleInt32ReadAsyncResult;
            if (result == null) {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End(ref actualNumberOfSamplesPerChannelRead);
        }
        
        public virtual int[,] EndReadMultiSampleInt32(System.IAsyncResult asyncResult)
        {
            CounterMultiChannelMultiSampleInt32ReadAsyncResult result = asyncResult as CounterMultiChannelMultiSampleInt32ReadAsyncResult;
            if (result == null) {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End();
        }
        
        /// <summary>
        /// UInt32 Begin/End pairs follow the same pairing, and a mismatched result throws
        /// InvalidIAsyncResult.
        /// </summary>
        public virtual System.IAsyncResult BeginReadMultiSampleUInt32(int samplesPerChannel, System.AsyncCallback callback, object state, uint[,] data, ReallocationPolicy policy)
        {
            return new CounterMultiChannelMemoryOptimizedMultiSampleUInt32ReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state, data, policy);
        }
        
        public virtual System.IAsyncResult BeginReadMultiSampleUInt32(int samplesPerChannel, System.AsyncCallback callback, object state)
        {
            return new CounterMultiChannelMultiSampleUInt32ReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state);
        }
        
        [System.CLSCompliant(false)]
        public virtual uint[,] EndReadMultiSampleUInt32(System.IAsyncResult asyncResult, ref int actualNumberOfSamplesPerChannelRead)
        {
            CounterMultiChannelMemoryOptimizedMultiSampleUInt32ReadAsyncResult result = asyncResult as CounterMultiChannelMemoryOptimizedMultiSampleUInt32ReadAsyncResult;
            if (result == null) {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End(ref actualNumberOfSamplesPerChannelRead);
        }
        
        [System.CLSCompliant(false)]
        public virtual uint[,] EndReadMultiSampleUInt32(System.IAsyncResult asyncResult)
        {
            CounterMultiChannelMultiSampleUInt32ReadAsyncResult result = asyncResult as CounterMultiChannelMultiSampleUInt32ReadAsyncResult;
            if (result == null) {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End();
        }
        
        /// <summary>
        /// Every Begin method reads this value and hands it to the DaqAsyncResult base constructor
        /// of the result it creates.
        /// </summary>
        public virtual bool SynchronizeCallbacks
        {
            // MarshalAs U1 makes the bool cross interop boundaries as a single byte, both for the
            // getter's return value and for the setter's parameter.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return m_synchronizeCallbacks;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                m_synchronizeCallbacks = value;
            }
        }
        
        /// <summary>
        /// Uses the runtime type, so a derived reader reports its own class name.
        /// </summary>
        public override string ToString()
        {
            return this.GetType().Name;
        }
        
        /// <summary>
        /// The three wrappers adapt the native out parameter to a ref parameter, so the
        /// multi-sample methods can pass an initialized local. Each forwards the sample count,
        /// timeout, fill mode and array unchanged.
        /// </summary>
        private void ReadCounterU322D(int numSampsPerChan, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode fillMode, uint[,] readArray, ref int sampsPerChanRead)
        {
            m_owner.m_pTask.ReadCounter2DU32(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }
        
        private void ReadCounterI322D(int numSampsPerChan, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode fillMode, int[,] readArray, ref int sampsPerChanRead)
        {
            m_owner.m_pTask.ReadCounter2DI32(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }
        
        private void ReadCounterF642D(int numSampsPerChan, double timeout, NationalInstruments.DAQmx.Api.Internal.FillMode fillMode, double[,] readArray, ref int sampsPerChanRead)
        {
            m_owner.m_pTask.ReadCounter2DF64(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }
        
        public static int Id = 15;
    }
}
