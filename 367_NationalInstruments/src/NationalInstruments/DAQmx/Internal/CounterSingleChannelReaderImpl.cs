using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Restricted;
using NationalInstruments.DAQmx.Internal;
using Nul=NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Reader bound to the task of the stream it was created from; every read goes through that
    /// task and its stream timeout.
    /// </summary>
    internal class CounterSingleChannelReaderImpl : MarshalByRefObject, ICounterSingleChannelReader
    {
        public static int Id = 14;

        private Task m_owner;
        private bool m_synchronizeCallbacks;

        public CounterSingleChannelReaderImpl(DaqStream stream)
        {
            if (stream == null)
            {
                throw ExceptionBuilder.ArgumentNull("stream");
            }

            // Only the owning task is kept, not the stream, so timeouts are read from the task's
            // current stream on each call.
            m_owner = stream.m_owner;
            // Callbacks of asynchronous reads are synchronized unless a caller turns this off.
            m_synchronizeCallbacks = true;
        }

        #region ReadSync

        public virtual double ReadSingleSampleDouble()
        {
            double returnValue;
            // Blocks up to the stream timeout for one scalar sample.
            m_owner.m_pTask.ReadCounterScalarF64(m_owner.Stream.TimeoutAsDouble, out returnValue);
            return returnValue;
        }

        public virtual int ReadSingleSampleInt32()
        {
            // The unsigned count is cast to int; in an unchecked context counts above int.MaxValue
            // come out negative, for example 4294967295 becomes -1.
            return (int)ReadSingleSampleUInt32();
        }

        public virtual CIDataFrequency ReadSingleSamplePulseFrequency()
        {
            CIDataFrequency dataPoint;

            Nul.CtrFreq data = new Nul.CtrFreq();
            m_owner.m_pTask.ReadCtrFreqScalar(m_owner.Stream.TimeoutAsDouble, out data);

            dataPoint = new CIDataFrequency(data.Freq, data.DutyCycle);
            return dataPoint;
        }

        public virtual CIDataTime ReadSingleSamplePulseTime()
        {
            CIDataTime dataPoint;

            Nul.CtrTime data = new Nul.CtrTime();
            m_owner.m_pTask.ReadCtrTimeScalar(m_owner.Stream.TimeoutAsDouble, out data);

            dataPoint = new CIDataTime(data.LowTime, data.HighTime);
            return dataPoint;
        }

        public virtual CIDataTicks ReadSingleSamplePulseTicks()
        {
            CIDataTicks dataPoint;

            Nul.CtrTick data = new Nul.CtrTick();
            m_owner.m_pTask.ReadCtrTicksScalar(m_owner.Stream.TimeoutAsDouble, out data);

            dataPoint = new CIDataTicks(data.LowTick, data.HighTick);
            return dataPoint;
        }

        [CLSCompliant(false)]
        public virtual uint ReadSingleSampleUInt32()
        {
            uint returnValue;
            m_owner.m_pTask.ReadCounterScalarU32(m_owner.Stream.TimeoutAsDouble, out returnValue);
            return returnValue;
        }

        #endregion ReadSync

        #region ReadMultiSyncGrow

        public virtual double[] ReadMultiSampleDouble(int numberOfSamples, ref double[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead)
        {
            return ReadMultiSampleDoubleSyncInternal(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        public virtual double[] ReadMultiSampleDouble(int numberOfSamples)
        {
            return ReadMultiSampleDoubleSyncInternal(numberOfSamples);
        }

        public virtual int[] ReadMultiSampleInt32(int numberOfSamples, ref int[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead)
        {
            return ReadMultiSampleInt32SyncInternal(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        public virtual int[] ReadMultiSampleInt32(int numberOfSamples)
        {
            return ReadMultiSampleInt32SyncInternal(numberOfSamples);
        }

        public virtual CIDataFrequency[] ReadMultiSamplePulseFrequency(int numberOfSamples, ref CIDataFrequency[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead)
        {
            return ReadMultiSamplePulseFrequencySyncInternal(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        public virtual CIDataFrequency[] ReadMultiSamplePulseFrequency(int numberOfSamples)
        {
            return ReadMultiSamplePulseFrequencySyncInternal(numberOfSamples);
        }

        public virtual CIDataTime[] ReadMultiSamplePulseTime(int numberOfSamples, ref CIDataTime[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead)
        {
            return ReadMultiSamplePulseTimeSyncInternal(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        public virtual CIDataTime[] ReadMultiSamplePulseTime(int numberOfSamples)
        {
            return ReadMultiSamplePulseTimeSyncInternal(numberOfSamples);
        }

        public virtual CIDataTicks[] ReadMultiSamplePulseTicks(int numberOfSamples, ref CIDataTicks[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead)
        {
            return ReadMultiSamplePulseTicksSyncInternal(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        public virtual CIDataTicks[] ReadMultiSamplePulseTicks(int numberOfSamples)
        {
            return ReadMultiSamplePulseTicksSyncInternal(numberOfSamples);
        }

        [CLSCompliant(false)]
        public virtual uint[] ReadMultiSampleUInt32(int numberOfSamples, ref uint[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead)
        {
            return ReadMultiSampleUInt32SyncInternal(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        [CLSCompliant(false)]
        public virtual uint[] ReadMultiSampleUInt32(int numberOfSamples)
        {
            return ReadMultiSampleUInt32SyncInternal(numberOfSamples);
        }

        #endregion ReadMultiSyncGrow

        #region ReadSingleSampleAsync

        /// <summary>
        /// The async result object takes the current SynchronizeCallbacks value, so changing the
        /// property later affects only reads started afterwards.
        /// </summary>
        public virtual IAsyncResult BeginReadSingleSampleDouble(AsyncCallback callback, object state)
        {
            return new CounterSingleChannelSingleSampleDoubleReadAsyncResult(SynchronizeCallbacks, m_owner, this, callback, state);
        }

        public virtual double EndReadSingleSampleDouble(IAsyncResult asyncResult)
        {
            // Each End method accepts only the result type its matching Begin created; any other
            // IAsyncResult, or null, throws.
            CounterSingleChannelSingleSampleDoubleReadAsyncResult result = asyncResult as CounterSingleChannelSingleSampleDoubleReadAsyncResult;
            if (result == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End();
        }

        public virtual IAsyncResult BeginReadSingleSampleInt32(AsyncCallback callback, object state)
        {
            return new CounterSingleChannelSingleSampleInt32ReadAsyncResult(SynchronizeCallbacks, m_owner, this, callback, state);
        }

        public virtual int EndReadSingleSampleInt32(IAsyncResult asyncResult)
        {
            CounterSingleChannelSingleSampleInt32ReadAsyncResult result = asyncResult as CounterSingleChannelSingleSampleInt32ReadAsyncResult;
            if (result == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End();
        }

        public virtual IAsyncResult BeginReadSingleSampleUInt32(AsyncCallback callback, object state)
        {
            return new CounterSingleChannelSingleSampleUInt32ReadAsyncResult(SynchronizeCallbacks, m_owner, this, callback, state);
        }

        [CLSCompliant(false)]
        public virtual uint EndReadSingleSampleUInt32(IAsyncResult asyncResult)
        {
            CounterSingleChannelSingleSampleUInt32ReadAsyncResult result = asyncResult as CounterSingleChannelSingleSampleUInt32ReadAsyncResult;
            if (result == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End();
        }

        public virtual IAsyncResult BeginReadSingleSamplePulseFrequency(AsyncCallback callback, object state)
        {
            return new CounterSingleChannelSingleSampleFrequencyReadAsyncResult(SynchronizeCallbacks, m_owner, this, callback, state);
        }

        public virtual CIDataFrequency EndReadSingleSamplePulseFrequency(IAsyncResult asyncResult)
        {
            CounterSingleChannelSingleSampleFrequencyReadAsyncResult result = asyncResult as CounterSingleChannelSingleSampleFrequencyReadAsyncResult;
            if (result == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End();
        }

        public virtual IAsyncResult BeginReadSingleSamplePulseTime(AsyncCallback callback, object state)
        {
            return new CounterSingleChannelSingleSampleTimeReadAsyncResult(SynchronizeCallbacks, m_owner, this, callback, state);
        }

        public virtual CIDataTime EndReadSingleSamplePulseTime(IAsyncResult asyncResult)
        {
            CounterSingleChannelSingleSampleTimeReadAsyncResult result = asyncResult as CounterSingleChannelSingleSampleTimeReadAsyncResult;
            if (result == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End();
        }

        public virtual IAsyncResult BeginReadSingleSamplePulseTicks(AsyncCallback callback, object state)
        {
            return new CounterSingleChannelSingleSampleTicksReadAsyncResult(SynchronizeCallbacks, m_owner, this, callback, state);
        }

        public virtual CIDataTicks EndReadSingleSamplePulseTicks(IAsyncResult asyncResult)
        {
            CounterSingleChannelSingleSampleTicksReadAsyncResult result = asyncResult as CounterSingleChannelSingleSampleTicksReadAsyncResult;
            if (result == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End();
        }

        #endregion ReadSingleSampleAsync

        #region ReadMultiSampleAsyncMemoryOptimized

        /// <summary>
        /// The overload with a caller array pairs only with the End overload that reports the
        /// sample count; mixing the two kinds fails the type check in End.
        /// </summary>
        public virtual IAsyncResult BeginReadMultiSampleDouble(int numberOfSamples, AsyncCallback callback, object state, double[] data, ReallocationPolicy policy)
        {
            return new CounterSingleChannelMemoryOptimizedMultiSampleDoubleReadAsyncResult(SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state, data, policy);
        }

        public virtual IAsyncResult BeginReadMultiSampleDouble(int numberOfSamples, AsyncCallback callback, object state)
        {
            return new CounterSingleChannelMultiSampleDoubleReadAsyncResult(SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state);
        }

        /// <summary>
        /// Pairs with the Begin overload that takes a caller array and policy.
        /// </summary>
        public virtual double[] EndReadMultiSampleDouble(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead)
        {
            CounterSingleChannelMemoryOptimizedMultiSampleDoubleReadAsyncResult result = asyncResult as CounterSingleChannelMemoryOptimizedMultiSampleDoubleReadAsyncResult;
            if (result == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End(ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Pairs with the Begin overload that allocates its own array.
        /// </summary>
        public virtual double[] EndReadMultiSampleDouble(IAsyncResult asyncResult)
        {
            CounterSingleChannelMultiSampleDoubleReadAsyncResult result = asyncResult as CounterSingleChannelMultiSampleDoubleReadAsyncResult;
            if (result == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End();
        }

        public virtual IAsyncResult BeginReadMultiSampleInt32(int numberOfSamples, AsyncCallback callback, object state, int[] data, ReallocationPolicy policy)
        {
            return new CounterSingleChannelMemoryOptimizedMultiSampleInt32ReadAsyncResult(SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state, data, policy);
        }

        public virtual IAsyncResult BeginReadMultiSampleInt32(int numberOfSamples, AsyncCallback callback, object state)
        {
            return new CounterSingleChannelMultiSampleInt32ReadAsyncResult(SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state);
        }

        public virtual int[] EndReadMultiSampleInt32(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead)
        {
            CounterSingleChannelMemoryOptimizedMultiSampleInt32ReadAsyncResult result = asyncResult as CounterSingleChannelMemoryOptimizedMultiSampleInt32ReadAsyncResult;
            if (result == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End(ref actualNumberOfSamplesRead);
        }

        public virtual int[] EndReadMultiSampleInt32(IAsyncResult asyncResult)
        {
            CounterSingleChannelMultiSampleInt32ReadAsyncResult result = asyncResult as CounterSingleChannelMultiSampleInt32ReadAsyncResult;
            if (result == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End();
        }

        public virtual IAsyncResult BeginReadMultiSampleUInt32(int numberOfSamples, AsyncCallback callback, object state, uint[] data, ReallocationPolicy policy)
        {
            return new CounterSingleChannelMemoryOptimizedMultiSampleUInt32ReadAsyncResult(SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state, data, policy);
        }

        public virtual IAsyncResult BeginReadMultiSampleUInt32(int numberOfSamples, AsyncCallback callback, object state) 
        {
            return new CounterSingleChannelMultiSampleUInt32ReadAsyncResult(SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state);
        }

        [CLSCompliant(false)]
        public virtual uint[] EndReadMultiSampleUInt32(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead)
        {
            CounterSingleChannelMemoryOptimizedMultiSampleUInt32ReadAsyncResult result = asyncResult as CounterSingleChannelMemoryOptimizedMultiSampleUInt32ReadAsyncResult;
            if (result == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End(ref actualNumberOfSamplesRead);
        }

        [CLSCompliant(false)]
        public virtual uint[] EndReadMultiSampleUInt32(IAsyncResult asyncResult)
        {
            CounterSingleChannelMultiSampleUInt32ReadAsyncResult result = asyncResult as CounterSingleChannelMultiSampleUInt32ReadAsyncResult;
            if (result == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End();
        }

        public virtual IAsyncResult BeginReadMultiSamplePulseFrequency(int numberOfSamples, AsyncCallback callback, object state, CIDataFrequency[] data, ReallocationPolicy policy)
        {
            return new CounterSingleChannelMemoryOptimizedMultiSampleFrequencyReadAsyncResult(SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state, data, policy);
        }

        public virtual IAsyncResult BeginReadMultiSamplePulseFrequency(int numberOfSamples, AsyncCallback callback, object state)
        {
            return new CounterSingleChannelMultiSampleFrequencyReadAsyncResult(SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state);
        }

        public virtual CIDataFrequency[] EndReadMultiSamplePulseFrequency(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead)
        {
            CounterSingleChannelMemoryOptimizedMultiSampleFrequencyReadAsyncResult result = asyncResult as CounterSingleChannelMemoryOptimizedMultiSampleFrequencyReadAsyncResult;
            if (result == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End(ref actualNumberOfSamplesRead);
        }

        public virtual CIDataFrequency[] EndReadMultiSamplePulseFrequency(IAsyncResult asyncResult)
        {
            CounterSingleChannelMultiSampleFrequencyReadAsyncResult result = asyncResult as CounterSingleChannelMultiSampleFrequencyReadAsyncResult;
            if (result == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End();
        }

        public virtual IAsyncResult BeginReadMultiSamplePulseTime(int numberOfSamples, AsyncCallback callback, object state, CIDataTime[] data, ReallocationPolicy policy)
        {
            return new CounterSingleChannelMemoryOptimizedMultiSampleTimeReadAsyncResult(SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state, data, policy);
        }

        public virtual IAsyncResult BeginReadMultiSamplePulseTime(int numberOfSamples, AsyncCallback callback, object state) 
        {
            return new CounterSingleChannelMultiSampleTimeReadAsyncResult(SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state);
        }

        public virtual CIDataTime[] EndReadMultiSamplePulseTime(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead)
        {
            CounterSingleChannelMemoryOptimizedMultiSampleTimeReadAsyncResult result = asyncResult as CounterSingleChannelMemoryOptimizedMultiSampleTimeReadAsyncResult;
            if (result == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End(ref actualNumberOfSamplesRead);
        }

        public virtual CIDataTime[] EndReadMultiSamplePulseTime(IAsyncResult asyncResult)
        {
            CounterSingleChannelMultiSampleTimeReadAsyncResult result = asyncResult as CounterSingleChannelMultiSampleTimeReadAsyncResult;
            if (result == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End();
        }

        public virtual IAsyncResult BeginReadMultiSamplePulseTicks(int numberOfSamples, AsyncCallback callback, object state, CIDataTicks[] data, ReallocationPolicy policy)
        {
            return new CounterSingleChannelMemoryOptimizedMultiSampleTicksReadAsyncResult(SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state, data, policy);
        }

        public virtual IAsyncResult BeginReadMultiSamplePulseTicks(int numberOfSamples, AsyncCallback callback, object state)
        {
            return new CounterSingleChannelMultiSampleTicksReadAsyncResult(SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state);
        }

        public virtual CIDataTicks[] EndReadMultiSamplePulseTicks(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead)
        {
            CounterSingleChannelMemoryOptimizedMultiSampleTicksReadAsyncResult result = asyncResult as CounterSingleChannelMemoryOptimizedMultiSampleTicksReadAsyncResult;
            if (result == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End(ref actualNumberOfSamplesRead);
        }

        public virtual CIDataTicks[] EndReadMultiSamplePulseTicks(IAsyncResult asyncResult)
        {
            CounterSingleChannelMultiSampleTicksReadAsyncResult result = asyncResult as CounterSingleChannelMultiSampleTicksReadAsyncResult;
            if (result == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return result.End();
        }

        #endregion ReadMultiSampleAsyncMemoryOptimized

        /// <summary>
        /// Marshalled as a one-byte bool for callers across interop boundaries.
        /// </summary>
        public virtual bool SynchronizeCallbacks
        {
            // U1 keeps the bool one byte wide when marshalled.
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return m_synchronizeCallbacks;
            }
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                m_synchronizeCallbacks = value;
            }
        }

        /// <summary>
        /// Returns only the runtime type name, so derived readers report their own name.
        /// </summary>
        public override string ToString()
        {
            return this.GetType().Name;
        }

        #region Helper Methods

        /// <summary>
        /// These overloads pick the native call from the array element type; group-by-channel order
        /// is always passed by callers here, which is the only layout on a single channel.
        /// </summary>
        private void ReadCounter1D(int numSampsPerChan, double timeout, Nul.FillMode fillMode, uint[] readArray, ref int sampsPerChanRead)
        {
            m_owner.m_pTask.ReadCounterU32Ex(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }

        private void ReadCounter1D(int numSampsPerChan, double timeout, Nul.FillMode fillMode, int[] readArray, ref int sampsPerChanRead)
        {
            m_owner.m_pTask.ReadCounter1DI32(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }

        private void ReadCounter1D(int numSampsPerChan, double timeout, Nul.FillMode fillMode, double[] readArray, ref int sampsPerChanRead)
        {
            m_owner.m_pTask.ReadCounterF64Ex(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }

        private CIDataTicks[] ReadPulse1D(int numSampsPerChan, double timeout, CIDataTicks[] readArray, ref int sampsPerChanRead)
        {
            // Create Marshalable data
            Nul.CtrTick[] marshalableReadArray = new Nul.CtrTick[numSampsPerChan];
            // The native call fills a temporary array of interop structs sized to the request;
            // results are then converted element by element into the public types.
            m_owner.m_pTask.ReadCtrTicks(numSampsPerChan, timeout, Nul.FillMode.GroupByChannel, marshalableReadArray, out sampsPerChanRead);

            // Null means the caller wants a fresh array, sized to the samples actually read, for
            // example 7 of a 10-sample request gives a 7-element array.
            if (readArray == null)
            {
                readArray = new CIDataTicks[sampsPerChanRead];
            }

            // Only the samples read are copied. A caller-supplied array keeps its old values past
            // sampsPerChanRead and is returned at full length, so the caller must rely on
            // sampsPerChanRead.
            for (int index = 0; index < sampsPerChanRead; index++)
            {
                CIDataTicks dataPoint = new CIDataTicks(marshalableReadArray[index].LowTick, marshalableReadArray[index].HighTick);
                readArray[index] = dataPoint;
            }
            return readArray;
        }

        private CIDataTime[] ReadPulse1D(int numSampsPerChan, double timeout, CIDataTime[] readArray, ref int sampsPerChanRead)
        {
            // Create Marshalable data
            Nul.CtrTime[] marshalableReadArray = new Nul.CtrTime[numSampsPerChan];
            m_owner.m_pTask.ReadCtrTime(numSampsPerChan, timeout, Nul.FillMode.GroupByChannel, marshalableReadArray, out sampsPerChanRead);

            if (readArray == null)
            {
                readArray = new CIDataTime[sampsPerChanRead];
            }

            for (int index = 0; index < sampsPerChanRead; index++)
            {
                CIDataTime dataPoint = new CIDataTime(marshalableReadArray[index].LowTime, marshalableReadArray[index].HighTime);
                readArray[index] = dataPoint;
            }
            return readArray;
        }

        private CIDataFrequency[] ReadPulse1D(int numSampsPerChan, double timeout, CIDataFrequency[] readArray, ref int sampsPerChanRead)
        {
            // Create Marshalable data
            Nul.CtrFreq[] marshalableReadArray = new Nul.CtrFreq[numSampsPerChan];
            // Same conversion as the other pulse overloads, with frequency and duty cycle per
            // sample.
            m_owner.m_pTask.ReadCtrFreq(numSampsPerChan, timeout, Nul.FillMode.GroupByChannel, marshalableReadArray, out sampsPerChanRead);
            if (readArray == null)
            {
                readArray = new CIDataFrequency[sampsPerChanRead];
            }

            for (int index = 0; index < sampsPerChanRead; index++)
            {
                CIDataFrequency dataPoint = new CIDataFrequency(marshalableReadArray[index].Freq, marshalableReadArray[index].DutyCycle);
                readArray[index] = dataPoint;
            }
            return readArray;
        }

        #endregion Helper methods

        /// <param name="numberOfSamples">if you pass in a value larger than it will read, it will be adjusted</param>
        /// <param name="data">this can be different than the passed in numberOfSamples -- but if you pass in a value larger than it will read, it will be adjusted</param>
        /// <param name="policy">instructs the reader on how to behave if the data array is not the correct size.  The reader can truncate or reallocate the data in the passed in array or the user can specify whether the read is allowed to adjust or not</param>
        /// <param name="actualNumberOfSamplesRead">the user is responsible for determining if they have read all the data  -- numberOfSamples will likely equal actualNumberOfSamplesRead if they were not equal before the call.</param>
        /// <returns>the array of data read</returns>
        private double[] ReadMultiSampleDoubleSyncInternal(int numberOfSamples, ref double[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead)
        {
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            // The length check runs before capping, so with DoNotReallocate a request longer than
            // the caller's array fails even if capping would have shrunk it to fit.
            if (numberOfSamples > data.Length && policy == ReallocationPolicy.DoNotReallocate)
            {
                throw ExceptionBuilder.InvalidArrayLength();
            }
            
            // Caps the request by the task and the element size, so the count may drop below what
            // the caller asked for. Every later size decision uses the capped value.
            numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(double));
            int length = data.Length;
            // A request that fits the array leaves the array untouched; the read fills only the
            // first numberOfSamples slots and later elements keep their old contents.
            if (numberOfSamples > length)
            {
                if (policy == ReallocationPolicy.DoNotReallocate)
                {
                    numberOfSamples = length;
                }
                else if (policy == ReallocationPolicy.ToGrow)
                {
                    // With ToGrow, clearing the reference makes the allocation below build a new
                    // array of exactly the capped size. The caller's ref argument then points to
                    // that new array, not the original.
                    data = null;
                }
            }

            // Validation runs after the sizing step, so an invalid policy or a multi-channel task
            // is still caught before any allocation or device read.
            ReaderUtilities.ValidateSingleChannel(m_owner);
            ReaderUtilities.ValidateReallocationPolicy(policy);
            // Data is null here only when ToGrow dropped an array that was too small; the null
            // argument itself was rejected at entry.
            if (data == null)
            {
                data = new double[numberOfSamples];
            }

            int sampsPerChanRead = 0;
            ReadCounter1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, Nul.FillMode.GroupByChannel, data, ref sampsPerChanRead);

            // Set before truncation, so the caller sees the device's count even if truncation
            // throws.
            actualNumberOfSamplesRead = sampsPerChanRead;
            // On a short read, the buffer is truncated to the samples actually read and that
            // result is returned. When the full count arrives, the buffer itself is returned, so
            // the result may be the same object the caller passed in.
            if (sampsPerChanRead < numberOfSamples)
            {
                return ReaderUtilities.TruncateSingleChannelData<double>(data, sampsPerChanRead);
            }
            return data;
        }

        /// <param name="numberOfSamples">if you pass in a value larger than it will read, it will be adjusted</param>
        /// <param name="data">this can be different than the passed in numberOfSamples -- but if you pass in a value larger than it will read, it will be adjusted</param>
        /// <param name="policy">instructs the reader on how to behave if the data array is not the correct size.  The reader can truncate or reallocate the data in the passed in array or the user can specify whether the read is allowed to adjust or not</param>
        /// <param name="actualNumberOfSamplesRead">the user is responsible for determining if they have read all the data  -- numberOfSamples will likely equal actualNumberOfSamplesRead if they were not equal before the call.</param>
        /// <returns>the array of data read</returns>
        private int[] ReadMultiSampleInt32SyncInternal(int numberOfSamples, ref int[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead)
        {
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            if (numberOfSamples > data.Length && policy == ReallocationPolicy.DoNotReallocate)
            {
                throw ExceptionBuilder.InvalidArrayLength();
            }

            numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(int));
            int length = data.Length;
            if (numberOfSamples > length)
            {
                if (policy == ReallocationPolicy.DoNotReallocate)
                {
                    numberOfSamples = length;
                }
                else if (policy == ReallocationPolicy.ToGrow)
                {
                    data = null;
                }
            }
            
            ReaderUtilities.ValidateSingleChannel(m_owner);
            ReaderUtilities.ValidateReallocationPolicy(policy);
            if (data == null)
            {
                data = new int[numberOfSamples];
            }

            int sampsPerChanRead = 0;
            ReadCounter1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, Nul.FillMode.GroupByChannel, data, ref sampsPerChanRead);

            // The caller's count comes straight from the device read and may be less than the
            // requested numberOfSamples.
            actualNumberOfSamplesRead = sampsPerChanRead;
            if (sampsPerChanRead < numberOfSamples)
            {
                return ReaderUtilities.TruncateSingleChannelData<int>(data, sampsPerChanRead);
            }
            return data;
        }

        /// <param name="numberOfSamples">if you pass in a value larger than it will read, it will be adjusted</param>
        /// <param name="data">this can be different than the passed in numberOfSamples -- but if you pass in a value larger than it will read, it will be adjusted</param>
        /// <param name="policy">instructs the reader on how to behave if the data array is not the correct size.  The reader can truncate or reallocate the data in the passed in array or the user can specify whether the read is allowed to adjust or not</param>
        /// <param name="actualNumberOfSamplesRead">the user is responsible for determining if they have read all the data  -- numberOfSamples will likely equal actualNumberOfSamplesRead if they were not equal before the call.</param>
        /// <returns>the array of data read</returns>
        private uint[] ReadMultiSampleUInt32SyncInternal(int numberOfSamples, ref uint[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead)
        {
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            if (numberOfSamples > data.Length && policy == ReallocationPolicy.DoNotReallocate)
            {
                throw ExceptionBuilder.InvalidArrayLength();
            }

            numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(uint));
            int length = data.Length;
            if (numberOfSamples > length)
            {
                if (policy == ReallocationPolicy.DoNotReallocate)
                {
                    numberOfSamples = length;
                }
                else if (policy == ReallocationPolicy.ToGrow)
                {
                    data = null;
                }
            }

            ReaderUtilities.ValidateSingleChannel(m_owner);
            ReaderUtilities.ValidateReallocationPolicy(policy);
            if (data == null)
            {
                data = new uint[numberOfSamples];
            }

            int sampsPerChanRead = 0;
            ReadCounter1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, Nul.FillMode.GroupByChannel, data, ref sampsPerChanRead);

            actualNumberOfSamplesRead = sampsPerChanRead;
            // With a full read the caller's array comes back as is; only a short read produces a
            // truncated result.
            if (sampsPerChanRead < numberOfSamples)
            {
                return ReaderUtilities.TruncateSingleChannelData<uint>(data, sampsPerChanRead);
            }
            return data;
        }

        /// <param name="numberOfSamples">if you pass in a value larger than it will read, it will be adjusted</param>
        /// <returns>the array of data read</returns>
        private double[] ReadMultiSampleDoubleSyncInternal(int numberOfSamples)
        {
            numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(double));

            ReaderUtilities.ValidateSingleChannel(m_owner);
            // The array is sized to the capped count, then truncated if the device returns fewer
            // samples.
            double[] data = new double[numberOfSamples];
            int sampsPerChanRead = 0;
            ReadCounter1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, Nul.FillMode.GroupByChannel, data, ref sampsPerChanRead);
            if (sampsPerChanRead < numberOfSamples)
            {
                return ReaderUtilities.TruncateSingleChannelData<double>(data, sampsPerChanRead);
            }
            return data;
        }

        /// <param name="numberOfSamples">if you pass in a value larger than it will read, it will be adjusted</param>
        /// <returns>the array of data read</returns>
        private int[] ReadMultiSampleInt32SyncInternal(int numberOfSamples)
        {
            numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(int));

            ReaderUtilities.ValidateSingleChannel(m_owner);
            int[] data = new int[numberOfSamples];
            int sampsPerChanRead = 0;
            ReadCounter1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, Nul.FillMode.GroupByChannel, data, ref sampsPerChanRead);
            if (sampsPerChanRead < numberOfSamples)
            {
                return ReaderUtilities.TruncateSingleChannelData<int>(data, sampsPerChanRead);
            }
            return data;
        }

        /// <param name="numberOfSamples">if you pass in a value larger than it will read, it will be adjusted</param>
        /// <returns>the array of data read</returns>
        private uint[] ReadMultiSampleUInt32SyncInternal(int numberOfSamples)
        {
            numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(uint));

            ReaderUtilities.ValidateSingleChannel(m_owner);
            uint[] data = new uint[numberOfSamples];
            int sampsPerChanRead = 0;
            ReadCounter1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, Nul.FillMode.GroupByChannel, data, ref sampsPerChanRead);
            if (sampsPerChanRead < numberOfSamples)
            {
                return ReaderUtilities.TruncateSingleChannelData<uint>(data, sampsPerChanRead);
            }
            return data;
        }

        /// <param name="numberOfSamples">if you pass in a value larger than it will read, it will be adjusted</param>
        /// <param name="data">this can be different than the passed in numberOfSamples -- but if you pass in a value larger than it will read, it will be adjusted</param>
        /// <param name="policy">instructs the reader on how to behave if the data array is not the correct size.  The reader can truncate or reallocate the data in the passed in array or the user can specify whether the read is allowed to adjust or not</param>
        /// <param name="actualNumberOfSamplesRead">the user is responsible for determining if they have read all the data  -- numberOfSamples will likely equal actualNumberOfSamplesRead if they were not equal before the call.</param>
        /// <returns>the array of data read</returns>
        private unsafe CIDataFrequency[] ReadMultiSamplePulseFrequencySyncInternal(int numberOfSamples, ref CIDataFrequency[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead)
        {
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            if (numberOfSamples > data.Length && policy == ReallocationPolicy.DoNotReallocate)
            {
                throw ExceptionBuilder.InvalidArrayLength();
            }

            // The size passed for capping is the managed struct size of the public type, not of
            // the interop struct the device fills.
            numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(CIDataFrequency));
            int length = data.Length;
            if (numberOfSamples > length)
            {
                if (policy == ReallocationPolicy.DoNotReallocate)
                {
                    numberOfSamples = length;
                }
                else if (policy == ReallocationPolicy.ToGrow)
                {
                    data = null;
                }
            }

            ReaderUtilities.ValidateSingleChannel(m_owner);
            ReaderUtilities.ValidateReallocationPolicy(policy);

            int sampsPerChanRead = 0;
            // Unlike the count readers, the result is not truncated here; its length depends on
            // whether the helper allocated it.
            CIDataFrequency[] returnArray = ReadPulse1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, data, ref sampsPerChanRead);
            data = returnArray;
            actualNumberOfSamplesRead = sampsPerChanRead;
            return returnArray; 
        }

        /// <param name="numberOfSamples">if you pass in a value larger than it will read, it will be adjusted</param>
        /// <param name="data">this can be different than the passed in numberOfSamples -- but if you pass in a value larger than it will read, it will be adjusted</param>
        /// <param name="policy">instructs the reader on how to behave if the data array is not the correct size.  The reader can truncate or reallocate the data in the passed in array or the user can specify whether the read is allowed to adjust or not</param>
        /// <param name="actualNumberOfSamplesRead">the user is responsible for determining if they have read all the data  -- numberOfSamples will likely equal actualNumberOfSamplesRead if they were not equal before the call.</param>
        /// <returns>the array of data read</returns>
        private unsafe CIDataTime[] ReadMultiSamplePulseTimeSyncInternal(int numberOfSamples, ref CIDataTime[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead)
        {
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            if (numberOfSamples > data.Length && policy == ReallocationPolicy.DoNotReallocate)
            {
                throw ExceptionBuilder.InvalidArrayLength();
            }

            numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(CIDataTime));
            int length = data.Length;
            if (numberOfSamples > length)
            {
                if (policy == ReallocationPolicy.DoNotReallocate)
                {
                    numberOfSamples = length;
                }
                else if (policy == ReallocationPolicy.ToGrow)
                {
                    data = null;
                }
            }

            ReaderUtilities.ValidateSingleChannel(m_owner);
            ReaderUtilities.ValidateReallocationPolicy(policy);

            int sampsPerChanRead = 0;
            CIDataTime[] returnArray = ReadPulse1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, data, ref sampsPerChanRead);
            data = returnArray;
            actualNumberOfSamplesRead = sampsPerChanRead;
            return returnArray; 
        }

        /// <param name="numberOfSamples">if you pass in a value larger than it will read, it will be adjusted</param>
        /// <param name="data">this can be different than the passed in numberOfSamples -- but if you pass in a value larger than it will read, it will be adjusted</param>
        /// <param name="policy">instructs the reader on how to behave if the data array is not the correct size.  The reader can truncate or reallocate the data in the passed in array or the user can specify whether the read is allowed to adjust or not</param>
        /// <param name="actualNumberOfSamplesRead">the user is responsible for determining if they have read all the data  -- numberOfSamples will likely equal actualNumberOfSamplesRead if they were not equal before the call.</param>
        /// <returns>the array of data read</returns>
        private unsafe CIDataTicks[] ReadMultiSamplePulseTicksSyncInternal(int numberOfSamples, ref CIDataTicks[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead)
        {
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            if (numberOfSamples > data.Length && policy == ReallocationPolicy.DoNotReallocate)
            {
                throw ExceptionBuilder.InvalidArrayLength();
            }

            numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(CIDataTicks));
            int length = data.Length;
            if (numberOfSamples > length)
            {
                if (policy == ReallocationPolicy.DoNotReallocate)
                {
                    numberOfSamples = length;
                }
                else if (policy == ReallocationPolicy.ToGrow)
                {
                    data = null;
                }
            }

            ReaderUtilities.ValidateSingleChannel(m_owner);
            ReaderUtilities.ValidateReallocationPolicy(policy);
            int sampsPerChanRead = 0;
            CIDataTicks[] returnArray = ReadPulse1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, data, ref sampsPerChanRead);
            data = returnArray;
            actualNumberOfSamplesRead = sampsPerChanRead;
            return returnArray;
        }

        /// <param name="numberOfSamples">if you pass in a value larger than it will read, it will be adjusted</param>
        /// <returns>the array of data read</returns>
        private unsafe CIDataFrequency[] ReadMultiSamplePulseFrequencySyncInternal(int numberOfSamples)
        {
            numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(CIDataFrequency));

            ReaderUtilities.ValidateSingleChannel(m_owner);
            // Null makes the helper allocate an array exactly as long as the number of samples
            // read, so no truncation step is needed.
            CIDataFrequency[] data = null;
            int sampsPerChanRead = 0;
            return ReadPulse1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, data, ref sampsPerChanRead); 
        }

        /// <param name="numberOfSamples">if you pass in a value larger than it will read, it will be adjusted</param>
        /// <returns>the array of data read</returns>
        private unsafe CIDataTime[] ReadMultiSamplePulseTimeSyncInternal(int numberOfSamples)
        {
            numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(CIDataTime));

            ReaderUtilities.ValidateSingleChannel(m_owner);
            CIDataTime[] data = null;
            int sampsPerChanRead = 0;
            return ReadPulse1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, data, ref sampsPerChanRead); 
        }

        /// <param name="numberOfSamples">if you pass in a value larger than it will read, it will be adjusted</param>
        /// <returns>the array of data read</returns>
        private unsafe CIDataTicks[] ReadMultiSamplePulseTicksSyncInternal(int numberOfSamples)
        {
            numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(CIDataTicks));

            ReaderUtilities.ValidateSingleChannel(m_owner);
            CIDataTicks[] data = null;
            int sampsPerChanRead = 0;
            return ReadPulse1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, data, ref sampsPerChanRead); 
        }
    }
}
