/*
 * Provides blocking reads and Begin/End asynchronous reads of one analog channel. Results come
 * back as doubles, AIPowerMeasurement values or AnalogWaveform<double> objects. The class forwards
 * every read to an IAnalogSingleChannelReader that the constructor gets from the DaqStream once.
 * It keeps no other state, so each IAsyncResult from a Begin method must go to the End method of
 * the same family: multi-sample, power, single-sample or waveform. The memory-optimized overloads
 * pass a caller-owned buffer and a ReallocationPolicy down. The overloads without a policy supply
 * ReallocationPolicy.ToGrow, except the sample-count waveform ones, which pass no policy.
 */
namespace NationalInstruments.DAQmx
{
    using NationalInstruments;
    using NationalInstruments.DAQmx.Internal;
    using NationalInstruments.Restricted;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Because it derives from MarshalByRefObject, callers in another application domain get a
    /// proxy, and their calls run against this instance.
    /// </summary>
    public class AnalogSingleChannelReader : MarshalByRefObject, ISynchronizeCallbacks, ISupportSynchronizationContext
    {
        /// <summary>
        /// Only the constructor sets this field. Every read, every Begin/End pair and the
        /// SynchronizeCallbacks property go through it.
        /// </summary>
        private IAnalogSingleChannelReader m_pImpl;

        public AnalogSingleChannelReader(DaqStream stream)
        {
            // The explicit cast throws InvalidCastException if the object GetService returns for
            // the argument 3 does not implement IAnalogSingleChannelReader. A null result is
            // stored as it is and fails at the first call. A null stream throws
            // NullReferenceException at GetService.
            this.m_pImpl = (IAnalogSingleChannelReader) stream.GetService(3);
        }

        /// <summary>
        /// The caller's array and policy pass through unchanged. EndMemoryOptimizedReadMultiSample
        /// returns an array rather than filling data in place, so use the array it returns.
        /// </summary>
        public virtual IAsyncResult BeginMemoryOptimizedReadMultiSample(int numberOfSamples, AsyncCallback callback, object state, double[] data, ReallocationPolicy policy)
        {
            return this.m_pImpl.BeginReadMultiSample(numberOfSamples, callback, state, data, policy);
        }

        public virtual IAsyncResult BeginMemoryOptimizedReadMultiSample(int numberOfSamples, AsyncCallback callback, object state, double[] data)
        {
            // Same as the overload above, with ReallocationPolicy.ToGrow as the policy.
            return this.m_pImpl.BeginReadMultiSample(numberOfSamples, callback, state, data, ReallocationPolicy.ToGrow);
        }

        /// <summary>
        /// Power counterpart of the memory-optimized multi-sample read. Collect it with
        /// EndMemoryOptimizedReadMultiSamplePower, which returns the buffer and the count of
        /// samples read.
        /// </summary>
        public virtual IAsyncResult BeginMemoryOptimizedReadMultiSamplePower(int numberOfSamples, AsyncCallback callback, object state, AIPowerMeasurement[] data, ReallocationPolicy policy)
        {
            return this.m_pImpl.BeginReadMultiSamplePower(numberOfSamples, callback, state, data, policy);
        }

        public virtual IAsyncResult BeginMemoryOptimizedReadMultiSamplePower(int numberOfSamples, AsyncCallback callback, object state, AIPowerMeasurement[] data)
        {
            return this.m_pImpl.BeginReadMultiSamplePower(numberOfSamples, callback, state, data, ReallocationPolicy.ToGrow);
        }

        /// <summary>
        /// The duration is forwarded unchecked, so any check of a negative TimeSpan happens below
        /// this class.
        /// </summary>
        public virtual IAsyncResult BeginMemoryOptimizedReadWaveform(TimeSpan duration, AsyncCallback callback, object state, AnalogWaveform<double> data, ReallocationPolicy policy)
        {
            return this.m_pImpl.BeginReadWaveformGeneric(duration, callback, state, data, policy);
        }

        public virtual IAsyncResult BeginMemoryOptimizedReadWaveform(TimeSpan duration, AsyncCallback callback, object state, AnalogWaveform<double> data)
        {
            return this.m_pImpl.BeginReadWaveformGeneric(duration, callback, state, data, ReallocationPolicy.ToGrow);
        }

        public virtual IAsyncResult BeginMemoryOptimizedReadWaveform(int numberOfSamples, AsyncCallback callback, object state, AnalogWaveform<double> data, ReallocationPolicy policy)
        {
            return this.m_pImpl.BeginReadWaveformGeneric(numberOfSamples, callback, state, data, policy);
        }

        public virtual IAsyncResult BeginMemoryOptimizedReadWaveform(int numberOfSamples, AsyncCallback callback, object state, AnalogWaveform<double> data)
        {
            // Unlike the duration overload without a policy, this one supplies no
            // ReallocationPolicy. It calls the four-argument BeginReadWaveformGeneric and leaves
            // the choice to the implementation. MemoryOptimizedReadWaveform(int,
            // AnalogWaveform<double>) does the same.
            return this.m_pImpl.BeginReadWaveformGeneric(numberOfSamples, callback, state, data);
        }

        public virtual IAsyncResult BeginReadMultiSample(int numberOfSamples, AsyncCallback callback, object state)
        {
            // Takes no caller buffer. Collect the new array with EndReadMultiSample.
            return this.m_pImpl.BeginReadMultiSample(numberOfSamples, callback, state);
        }

        public virtual IAsyncResult BeginReadMultiSamplePower(int numberOfSamples, AsyncCallback callback, object state)
        {
            return this.m_pImpl.BeginReadMultiSamplePower(numberOfSamples, callback, state);
        }

        public virtual IAsyncResult BeginReadSingleSample(AsyncCallback callback, object state)
        {
            // The returned IAsyncResult is the only handle to the pending read. Pass it to
            // EndReadSingleSample.
            return this.m_pImpl.BeginReadSingleSample(callback, state);
        }

        public virtual IAsyncResult BeginReadSingleSamplePower(AsyncCallback callback, object state)
        {
            return this.m_pImpl.BeginReadSingleSamplePower(callback, state);
        }

        public virtual IAsyncResult BeginReadWaveform(TimeSpan duration, AsyncCallback callback, object state)
        {
            // Both BeginReadWaveform overloads map to BeginReadWaveformGeneric and finish through
            // EndReadWaveform.
            return this.m_pImpl.BeginReadWaveformGeneric(duration, callback, state);
        }

        public virtual IAsyncResult BeginReadWaveform(int numberOfSamples, AsyncCallback callback, object state)
        {
            return this.m_pImpl.BeginReadWaveformGeneric(numberOfSamples, callback, state);
        }

        public virtual AIPowerMeasurement[] EndMemoryOptimizedReadMultiSamplePower(IAsyncResult asyncResult, out int actualNumberOfSamplesRead)
        {
            // The out parameter is set to 0 first because C# requires it to be definitely assigned
            // before it can be passed by ref. The implementation then writes the count read into
            // it.
            actualNumberOfSamplesRead = 0;
            return this.m_pImpl.EndReadMultiSamplePower(asyncResult, ref actualNumberOfSamplesRead);
        }

        public virtual double[] EndMemoryOptimizedReadMultiSample(IAsyncResult asyncResult, out int actualNumberOfSamplesRead)
        {
            // Zeroed for the same definite-assignment rule before the ref call.
            actualNumberOfSamplesRead = 0;
            return this.m_pImpl.EndReadMultiSample(asyncResult, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Behaves exactly like EndReadWaveform, since both forward the same IAsyncResult to
        /// EndReadWaveformGeneric.
        /// </summary>
        public virtual AnalogWaveform<double> EndMemoryOptimizedReadWaveform(IAsyncResult asyncResult)
        {
            return this.m_pImpl.EndReadWaveformGeneric(asyncResult);
        }

        public virtual double[] EndReadMultiSample(IAsyncResult asyncResult)
        {
            // Uses the overload without a count. EndMemoryOptimizedReadMultiSample uses the
            // overload that takes the count by ref.
            return this.m_pImpl.EndReadMultiSample(asyncResult);
        }

        public virtual AIPowerMeasurement[] EndReadMultiSamplePower(IAsyncResult asyncResult)
        {
            return this.m_pImpl.EndReadMultiSamplePower(asyncResult);
        }

        public virtual double EndReadSingleSample(IAsyncResult asyncResult)
        {
            return this.m_pImpl.EndReadSingleSample(asyncResult);
        }

        public virtual AIPowerMeasurement EndReadSingleSamplePower(IAsyncResult asyncResult)
        {
            return this.m_pImpl.EndReadSingleSamplePower(asyncResult);
        }

        public virtual AnalogWaveform<double> EndReadWaveform(IAsyncResult asyncResult)
        {
            return this.m_pImpl.EndReadWaveformGeneric(asyncResult);
        }

        public virtual double[] MemoryOptimizedReadMultiSample(int numberOfSamples, ref double[] data, ReallocationPolicy policy, out int actualNumberOfSamplesRead)
        {
            // data is passed by ref, so the implementation can leave a different array in the
            // caller's variable. actualNumberOfSamplesRead reports how many samples were read.
            actualNumberOfSamplesRead = 0;
            return this.m_pImpl.ReadMultiSample(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        public virtual double[] MemoryOptimizedReadMultiSample(int numberOfSamples, ref double[] data, out int actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            // Same as the overload above, with ReallocationPolicy.ToGrow filled in.
            return this.m_pImpl.ReadMultiSample(numberOfSamples, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesRead);
        }

        public virtual AIPowerMeasurement[] MemoryOptimizedReadMultiSamplePower(int numberOfSamples, ref AIPowerMeasurement[] data, ReallocationPolicy policy, out int actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            // Power version: the AIPowerMeasurement buffer is likewise passed by ref, and the
            // count read comes back in the out parameter.
            return this.m_pImpl.ReadMultiSamplePower(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        public virtual AIPowerMeasurement[] MemoryOptimizedReadMultiSamplePower(int numberOfSamples, ref AIPowerMeasurement[] data, out int actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return this.m_pImpl.ReadMultiSamplePower(numberOfSamples, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesRead);
        }

        public virtual AnalogWaveform<double> MemoryOptimizedReadWaveform(TimeSpan duration, AnalogWaveform<double> data, ReallocationPolicy policy)
        {
            return this.m_pImpl.ReadWaveformGeneric(duration, data, policy);
        }

        public virtual AnalogWaveform<double> MemoryOptimizedReadWaveform(TimeSpan duration, AnalogWaveform<double> data)
        {
            // The interface has no blocking duration overload without a policy, so this method
            // always sends ToGrow explicitly.
            return this.m_pImpl.ReadWaveformGeneric(duration, data, ReallocationPolicy.ToGrow);
        }

        public virtual AnalogWaveform<double> MemoryOptimizedReadWaveform(int numberOfSamples, AnalogWaveform<double> data, ReallocationPolicy policy)
        {
            return this.m_pImpl.ReadWaveformGeneric(numberOfSamples, data, policy);
        }

        public virtual AnalogWaveform<double> MemoryOptimizedReadWaveform(int numberOfSamples, AnalogWaveform<double> data)
        {
            // Calls the two-argument ReadWaveformGeneric, so this method chooses no policy.
            return this.m_pImpl.ReadWaveformGeneric(numberOfSamples, data);
        }

        public virtual double[] ReadMultiSample(int numberOfSamples)
        {
            // The plain Read methods block the calling thread until the implementation returns,
            // and they take no caller buffer.
            return this.m_pImpl.ReadMultiSample(numberOfSamples);
        }

        public virtual AIPowerMeasurement[] ReadMultiSamplePower(int numberOfSamples)
        {
            return this.m_pImpl.ReadMultiSamplePower(numberOfSamples);
        }

        public virtual double ReadSingleSample()
        {
            return this.m_pImpl.ReadSingleSample();
        }

        public virtual AIPowerMeasurement ReadSingleSamplePower()
        {
            return this.m_pImpl.ReadSingleSamplePower();
        }

        public virtual AnalogWaveform<double> ReadWaveform(TimeSpan duration)
        {
            // A negative TimeSpan is not rejected here. It goes straight to the implementation.
            return this.m_pImpl.ReadWaveformGeneric(duration);
        }

        public virtual AnalogWaveform<double> ReadWaveform(int numberOfSamples)
        {
            return this.m_pImpl.ReadWaveformGeneric(numberOfSamples);
        }

        /// <summary>
        /// The getter always returns null and the setter discards its value, so assigning this
        /// property changes nothing. SynchronizeCallbacks is the setting that has an effect.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Obsolete("Use SynchronizeCallbacks to specify that the object marshals callbacks across threads appropriately.")]
        public virtual ISynchronizeInvoke SynchronizingObject
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Reads and writes the flag on the implementation without caching it, so this wrapper and
        /// the implementation never disagree.
        /// </summary>
        public virtual bool SynchronizeCallbacks
        {
            get
            {
                return this.m_pImpl.SynchronizeCallbacks;
            }
            set
            {
                this.m_pImpl.SynchronizeCallbacks = value;
            }
        }

        public override string ToString()
        {
            // GetType returns the runtime type, so a derived reader reports its own class name.
            return base.GetType().Name;
        }
    }
}
