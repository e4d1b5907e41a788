/*
 * Reads analog samples from a DAQmx task's input channels in four shapes: one value per channel, a
 * channel-by-sample 2D array, per-channel analog waveforms, and voltage/current power pairs. Each
 * synchronous read goes through the owning Task's native handle (m_pTask). It asks for the read
 * channel count, sizes or checks a buffer, caps the requested sample count, then calls the driver
 * with the stream's timeout and group-by-channel layout. Overloads that take a caller buffer and a
 * ReallocationPolicy either fill that buffer, clamp the read to it, or grow a new one, while
 * overloads without a buffer allocate fresh arrays. Begin/End pairs hand the work to async result
 * objects built from this reader, the task and the SynchronizeCallbacks flag, and each End accepts
 * only the result type its matching Begin produced.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;

using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Derives from MarshalByRefObject, so callers in another application domain hold a proxy and
    /// their calls run on this instance rather than on a copy.
    /// </summary>
    internal class AnalogMultiChannelReaderImpl : MarshalByRefObject, IAnalogMultiChannelReader
    {
        /// <summary>
        /// Keeps only the stream's owning task, not the stream itself, so timeouts and waveform
        /// modes are read from m_owner.Stream at each call. Callbacks start out synchronized.
        /// </summary>
        public AnalogMultiChannelReaderImpl(DaqStream stream)
        {
            if (stream == null) throw ExceptionBuilder.ArgumentNull("stream");

            m_owner = stream.m_owner;
            m_synchronizeCallbacks = true;
        }

        /// <summary>
        /// Reads one sample from every channel in the task's read list. The buffer length is the
        /// driver's read channel count, so a task with 4 channels yields a 4-element array in
        /// channel order.
        /// </summary>
        public virtual double[] ReadSingleSample()
        {
            // Return empty buffer if no samples are read
            uint arrayLength;
            int samplesRead;
            double[] data;

            m_owner.m_pTask.GetReadNumChans(out arrayLength);
            data = new double[arrayLength];

            m_owner.m_pTask.ReadAnalogF64(
                1,
                m_owner.Stream.TimeoutAsDouble,
                FillMode.GroupByChannel,
                data,
                out samplesRead);

            // A zero count yields a zero-length array, so callers never mistake the buffer's
            // default zeros for readings.
            if (samplesRead < 1) return new double[0];

            return data;
        }

        /// <summary>
        /// The buffer is passed by ref because ToGrow may replace it with a larger array. The count
        /// actually read per channel comes back through actualNumberOfSamplesPerChannelRead.
        /// </summary>
        public virtual double[,] ReadMultiSample(int samplesPerChannel, ref double[,] data, ReallocationPolicy policy, ref int actualNumberOfSamplesPerChannelRead)
        {
            return ReadMultiSampleCore(samplesPerChannel, ref data, policy, ref actualNumberOfSamplesPerChannelRead);
        }
        public virtual double[,] ReadMultiSample(int samplesPerChannel)
        {
            return ReadMultiSampleCore(samplesPerChannel);
        }

        /// <summary>
        /// Converts the duration to a per-channel sample count with the task's sample clock rate,
        /// truncating toward zero: 1.5 s at 1000 Hz gives 1500 samples, and 2.5 ms at 1000 Hz gives
        /// 2. A negative duration is rejected before the rate is queried.
        /// </summary>
        public virtual AnalogWaveform<double>[] ReadWaveformGeneric(TimeSpan duration, AnalogWaveform<double>[] data, ReallocationPolicy policy)
        {
            if (duration < TimeSpan.Zero) throw ExceptionBuilder.InvalidNegativeTimeSpan("duration");

            double sampleRate;
            m_owner.m_pTask.GetSampClkRate(out sampleRate);

            var samples = (int)(duration.TotalSeconds * sampleRate);

            return ReadWaveformGenericCore(samples, data, policy);
        }

        /// <summary>
        /// Uses the same duration-to-samples conversion, but the waveforms returned are newly
        /// allocated.
        /// </summary>
        public virtual AnalogWaveform<double>[] ReadWaveformGeneric(TimeSpan duration)
        {
            if (duration < TimeSpan.Zero) throw ExceptionBuilder.InvalidNegativeTimeSpan("duration");

            double sampleRate;
            m_owner.m_pTask.GetSampClkRate(out sampleRate);

            var samples = (int)(duration.TotalSeconds * sampleRate);

            return ReadWaveformGenericCore(samples);
        }

        public virtual AnalogWaveform<double>[] ReadWaveformGeneric(int samplesPerChannel, AnalogWaveform<double>[] data, ReallocationPolicy policy)
        {
            return ReadWaveformGenericCore(samplesPerChannel, data, policy);
        }

        /// <summary>
        /// Without an explicit policy, the caller's waveforms are allowed to grow (ToGrow).
        /// </summary>
        public virtual AnalogWaveform<double>[] ReadWaveformGeneric(int samplesPerChannel, AnalogWaveform<double>[] data)
        {
            return ReadWaveformGenericCore(samplesPerChannel, data, ReallocationPolicy.ToGrow);
        }

        public virtual AnalogWaveform<double>[] ReadWaveformGeneric(int samplesPerChannel)
        {
            return ReadWaveformGenericCore(samplesPerChannel);
        }

        /// <summary>
        /// SynchronizeCallbacks is read now and passed by value, so changing it later does not
        /// affect this operation.
        /// </summary>
        public virtual IAsyncResult BeginReadSingleSample(AsyncCallback callback, object state)
        {
            // Start an asychronous read operation.
            return new AnalogMultiChannelSingleSampleReadAsyncResult(SynchronizeCallbacks, m_owner, this, callback, state);
        }

        public virtual double[] EndReadSingleSample(IAsyncResult asyncResult)
        {
            // Accepts only results created by BeginReadSingleSample. Any other IAsyncResult,
            // including null, fails the as-cast and raises InvalidIAsyncResult.
            AnalogMultiChannelSingleSampleReadAsyncResult ar = asyncResult as AnalogMultiChannelSingleSampleReadAsyncResult;
            if (ar == null) throw ExceptionBuilder.InvalidIAsyncResult();

            return ar.End();
        }

        /// <summary>
        /// Passes the caller's buffer and policy to the memory-optimized result type. Only the
        /// EndReadMultiSample overload with the ref count argument accepts that type.
        /// </summary>
        public virtual IAsyncResult BeginReadMultiSample(int samplesPerChannel, AsyncCallback callback, object state, double[,] data, ReallocationPolicy policy)
        {
            // Start an asychronous read operation.
            return new AnalogMultiChannelMemoryOptimizedMultiSampleReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state, data, policy);
        }

        /// <summary>
        /// Creates the result type without a buffer. Pair it with the single-argument
        /// EndReadMultiSample, since the other overload rejects it.
        /// </summary>
        public virtual IAsyncResult BeginReadMultiSample(int samplesPerChannel, AsyncCallback callback, object state)
        {
            // Start an asychronous read operation.
            return new AnalogMultiChannelMultiSampleReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state);
        }

        public virtual double[,] EndReadMultiSample(IAsyncResult asyncResult, ref int actualNumberOfSamplesPerChannelRead)
        {
            AnalogMultiChannelMemoryOptimizedMultiSampleReadAsyncResult ar = asyncResult as AnalogMultiChannelMemoryOptimizedMultiSampleReadAsyncResult;
            if (ar == null) throw ExceptionBuilder.InvalidIAsyncResult();

            // Returns the data and also reports the per-channel count read through the ref
            // argument.
            return ar.End(ref actualNumberOfSamplesPerChannelRead);
        }

        public virtual double[,] EndReadMultiSample(IAsyncResult asyncResult)
        {
            AnalogMultiChannelMultiSampleReadAsyncResult ar = asyncResult as AnalogMultiChannelMultiSampleReadAsyncResult;
            if (ar == null) throw ExceptionBuilder.InvalidIAsyncResult();

            return ar.End();
        }

        /// <summary>
        /// Every waveform Begin overload builds the same result type, so EndReadWaveformGeneric
        /// accepts any of them. The duration is handed over unconverted.
        /// </summary>
        public virtual IAsyncResult BeginReadWaveformGeneric(TimeSpan duration, AsyncCallback callback, object state, AnalogWaveform<double>[] data, ReallocationPolicy policy)
        {
            return new AnalogMultiChannelWaveformGenericReadAsyncResult(SynchronizeCallbacks, m_owner, this, duration, callback, state, data, policy);
        }

        public virtual IAsyncResult BeginReadWaveformGeneric(TimeSpan duration, AsyncCallback callback, object state)
        {
            return new AnalogMultiChannelWaveformGenericReadAsyncResult(SynchronizeCallbacks, m_owner, this, duration, callback, state);
        }

        public virtual IAsyncResult BeginReadWaveformGeneric(int samplesPerChannel, AsyncCallback callback, object state, AnalogWaveform<double>[] data, ReallocationPolicy policy)
        {
            return new AnalogMultiChannelWaveformGenericReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state, data, policy);
        }

        public virtual IAsyncResult BeginReadWaveformGeneric(int samplesPerChannel, AsyncCallback callback, object state, AnalogWaveform<double>[] data)
        {
            // Defaults the policy to ToGrow, matching the synchronous overload.
            return new AnalogMultiChannelWaveformGenericReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state, data, ReallocationPolicy.ToGrow);
        }

        public virtual IAsyncResult BeginReadWaveformGeneric(int samplesPerChannel, AsyncCallback callback, object state)
        {
            return new AnalogMultiChannelWaveformGenericReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state);
        }

        public virtual AnalogWaveform<double>[] EndReadWaveformGeneric(IAsyncResult asyncResult)
        {
            AnalogMultiChannelWaveformGenericReadAsyncResult ar = asyncResult as AnalogMultiChannelWaveformGenericReadAsyncResult;
            if (ar == null) throw ExceptionBuilder.InvalidIAsyncResult();

            return ar.End();
        }

        /// <summary>
        /// Power counterpart of ReadSingleSample. The driver fills its own interop measurement
        /// structs, one per channel, and each is then copied into the public AIPowerMeasurement by
        /// voltage and current.
        /// </summary>
        public virtual AIPowerMeasurement[] ReadSingleSamplePower()
        {
            // Return empty buffer if no samples are read
            AIPowerMeasurement[] returnValue;
            Api.Internal.AIPowerMeasurement[] data;
            uint arrayLength;
            int samplesRead;

            m_owner.m_pTask.GetReadNumChans(out arrayLength);
            data = new Api.Internal.AIPowerMeasurement[arrayLength];

            m_owner.m_pTask.ReadPowerF64(
                1,
                m_owner.Stream.TimeoutAsDouble,
                FillMode.GroupByChannel,
                data,
                out samplesRead);

            if (samplesRead < 1) return new AIPowerMeasurement[0];

            returnValue = new AIPowerMeasurement[arrayLength];
            for (uint locA = 0; locA < arrayLength; ++locA)
            {
                returnValue[locA] = new AIPowerMeasurement(data[locA].Voltage, data[locA].Current);
            }
            return returnValue;
        }

        /// <summary>
        /// Same ref-buffer contract as ReadMultiSample, applied to voltage/current pairs.
        /// </summary>
        public virtual AIPowerMeasurement[,] ReadMultiSamplePower(int samplesPerChannel, ref AIPowerMeasurement[,] data, ReallocationPolicy policy, ref int actualNumberOfSamplesPerChannelRead)
        {
            return ReadMultiSamplePowerCore(samplesPerChannel, ref data, policy, ref actualNumberOfSamplesPerChannelRead);
        }

        public virtual AIPowerMeasurement[,] ReadMultiSamplePower(int samplesPerChannel)
        {
            return ReadMultiSamplePowerCore(samplesPerChannel);
        }

        public virtual IAsyncResult BeginReadSingleSamplePower(AsyncCallback callback, object state)
        {
            // Start an asychronous read operation.
            return new AnalogMultiChannelSingleSamplePowerReadAsyncResult(SynchronizeCallbacks, m_owner, this, callback, state);
        }

        public virtual AIPowerMeasurement[] EndReadSingleSamplePower(IAsyncResult asyncResult)
        {
            AnalogMultiChannelSingleSamplePowerReadAsyncResult ar = asyncResult as AnalogMultiChannelSingleSamplePowerReadAsyncResult;
            if (ar == null) throw ExceptionBuilder.InvalidIAsyncResult();

            return ar.End();
        }

        public virtual IAsyncResult BeginReadMultiSamplePower(int samplesPerChannel, AsyncCallback callback, object state, AIPowerMeasurement[,] data, ReallocationPolicy policy)
        {
            // Start an asychronous read operation.
            return new AnalogMultiChannelMemoryOptimizedMultiSamplePowerReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state, data, policy);
        }

        public virtual IAsyncResult BeginReadMultiSamplePower(int samplesPerChannel, AsyncCallback callback, object state)
        {
            // Start an asychronous read operation.
            return new AnalogMultiChannelMultiSamplePowerReadAsyncResult(SynchronizeCallbacks, m_owner, this, samplesPerChannel, callback, state);
        }

        public virtual AIPowerMeasurement[,] EndReadMultiSamplePower(IAsyncResult asyncResult, ref int actualNumberOfSamplesPerChannelRead)
        {
            AnalogMultiChannelMemoryOptimizedMultiSamplePowerReadAsyncResult ar = asyncResult as AnalogMultiChannelMemoryOptimizedMultiSamplePowerReadAsyncResult;
            if (ar == null) throw ExceptionBuilder.InvalidIAsyncResult();

            return ar.End(ref actualNumberOfSamplesPerChannelRead);
        }

        public virtual AIPowerMeasurement[,] EndReadMultiSamplePower(IAsyncResult asyncResult)
        {
            AnalogMultiChannelMultiSamplePowerReadAsyncResult ar = asyncResult as AnalogMultiChannelMultiSamplePowerReadAsyncResult;
            if (ar == null) throw ExceptionBuilder.InvalidIAsyncResult();

            return ar.End();
        }

        /// <summary>
        /// Every Begin method reads this flag and hands it to the result object. When it is true,
        /// the result captures an AsyncOperation for the context current at Begin time. The U1
        /// attributes marshal the bool as a single byte.
        /// </summary>
        public virtual bool SynchronizeCallbacks
        {
            [return: MarshalAs(UnmanagedType.U1)] get { return m_synchronizeCallbacks; }
            [param: MarshalAs(UnmanagedType.U1)] set { m_synchronizeCallbacks = value; }
        }

        #region Object Overrides

        /// <summary>
        /// Returns the runtime type name, so a subclass reports its own name.
        /// </summary>
        public override string ToString()
        {
            return GetType().Name;
        }


        #endregion //Object Overrides

        #region Private Methods

        /// <summary>
        /// Buffered 2D read. The steps run in a fixed order: reject a null buffer, validate the
        /// policy, reject an oversize DoNotReallocate request before capping, cap the count, clamp
        /// or grow, check the row count against the channels, read, and finally shrink the result
        /// if fewer samples arrived.
        /// </summary>
        private double[,] ReadMultiSampleCore(int samplesPerChannel, ref double[,] data, ReallocationPolicy policy, ref int actualNumberOfSamplesPerChannelRead)
        {
            // Could be null because can't ref input other than null
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNullWithTaskName("data", m_owner.Name);
            }

            ReaderUtilities.ValidateReallocationPolicy(policy);

            // With DoNotReallocate, asking for more samples than the buffer's second dimension is
            // an error up front, before any capping.
            if (policy == ReallocationPolicy.DoNotReallocate && samplesPerChannel > data.GetLength(1))
            {
                throw ExceptionBuilder.InvalidArrayLength();
            }

            // Capping can lower the request, so the later comparison with the buffer width uses
            // the capped count. The double readers pass 8 here and the power readers pass 16.
            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, 8);

            // Tracks whether data still refers to the caller's array. It decides below between the
            // in-place helper and truncating a grown array.
            bool callerAllocatedBuffer = true;
            if (samplesPerChannel > data.GetLength(1))
            {
                if (policy == ReallocationPolicy.DoNotReallocate)
                {
                    // Keeps a DoNotReallocate read within the caller's columns if the capped count
                    // is larger than them.
                    samplesPerChannel = data.GetLength(1);
                }
                else if (policy == ReallocationPolicy.ToGrow)
                {
                    // ToGrow allocates a new array with the same row count and the larger width.
                    // Because data is ref, the caller receives this new array and their own array
                    // is left untouched.
                    data = new double[data.GetLength(0), samplesPerChannel];
                    callerAllocatedBuffer = false;
                }
            }

            int samplesRead;
            uint arrayLength;

            m_owner.m_pTask.GetReadNumChans(out arrayLength);
            // The row count must match either the driver's read channel count or the task's AI
            // channel count. For example, a 3-row buffer for a 2-channel task is rejected.
            if (data.GetLength(0) != arrayLength && data.GetLength(0) != m_owner.AIChannels.Count)
            {
                throw ExceptionBuilder.InvalidArrayLength();
            }

            // Group-by-channel fill writes each channel's samples as one run, which is why rows
            // are channels and columns are samples.
            m_owner.m_pTask.ReadAnalog2DF64(
                samplesPerChannel,
                m_owner.Stream.TimeoutAsDouble,
                FillMode.GroupByChannel,
                data,
                out samplesRead);

            // Set the output actual number of samples per channel parameter to the
            // number of samples read in the driver call.
            actualNumberOfSamplesPerChannelRead = samplesRead;

            // Adjust the return value size if it's larger than the number of samples
            // actually read in the driver
            if (actualNumberOfSamplesPerChannelRead < data.GetLength(1))
            {
                // Example: a 2 x 100 caller buffer that receives 40 samples per channel goes to
                // the in-place helper through ref, while a grown buffer is replaced by the
                // truncation helper's result.
                return callerAllocatedBuffer
                    ? ReaderUtilities.InPlaceUnsquashNoninterleavedMultiChannelData(ref data, samplesRead)
                    : ReaderUtilities.TruncateNoninterleavedMultiChannelData(data, samplesRead);
            }

            return data;
        }


        /// <summary>
        /// Unbuffered 2D read. It allocates exactly channels by capped samples, so no policy or row
        /// check is needed.
        /// </summary>
        private double[,] ReadMultiSampleCore(int samplesPerChannel)
        {
            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, 8);

            uint numChannels;
            m_owner.m_pTask.GetReadNumChans(out numChannels);
            // A request of zero yields a 0 x 0 array rather than one row of width zero per
            // channel.
            double[,] data = new double[samplesPerChannel == 0 ? 0 : numChannels, samplesPerChannel];
            int samplesRead;

            m_owner.m_pTask.ReadAnalog2DF64(
                samplesPerChannel,
                m_owner.Stream.TimeoutAsDouble,
                FillMode.GroupByChannel,
                data,
                out samplesRead);

            // Adjust the return value size if it's larger than the number of samples
            // actually read in the driver
            if (samplesRead < samplesPerChannel)
            {
                // A short read returns the narrower array built by the truncation helper, while a
                // full read returns the allocation itself.
                return ReaderUtilities.TruncateNoninterleavedMultiChannelData(data, samplesRead);
            }

            return data;
        }

        /// <summary>
        /// Buffered waveform read through each waveform's IAnalogWaveformService2. Each waveform is
        /// invalidated and asked for a writable buffer, and the buffers are pinned and handed to
        /// the driver as raw pointers. Afterwards each waveform is trimmed to the count read, given
        /// timing if enabled, and notified once through OnChanged.
        /// </summary>
        private AnalogWaveform<double>[] ReadWaveformGenericCore(int samplesPerChannel, AnalogWaveform<double>[] data, ReallocationPolicy policy)
        {
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNullWithTaskName("data", m_owner.Name);
            }

            // Check to see if they passed us an array with a null element.
            // If so, we will throw an ArgumentNullException, which is what we would have
            // done if they'd passed the entire array as null
            for (int locA = 0; locA < data.Length; ++locA)
            {
                if (data[locA] == null)
                {
                    throw ExceptionBuilder.ArgumentNullWithTaskName("data", m_owner.Name);
                }
            }

            ReaderUtilities.ValidateReallocationPolicy(policy);
            // DoNotReallocate fails before capping if the request exceeds the smallest capacity
            // among the waveforms, since one short waveform limits them all.
            if (policy == ReallocationPolicy.DoNotReallocate && samplesPerChannel > GetMinSamplesPerChannel(data))
            {
                throw ExceptionBuilder.InvalidWaveformCapacity();
            }

            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, 8);

            // After capping, a DoNotReallocate read takes no more than the smallest capacity.
            if (samplesPerChannel > GetMinSamplesPerChannel(data) && ReallocationPolicy.DoNotReallocate == policy)
            {
                samplesPerChannel = GetMinSamplesPerChannel(data);
            }

            uint arrayLength;
            m_owner.m_pTask.GetReadNumChans(out arrayLength);
            // One waveform per channel is required: the array length must equal the read channel
            // count or the AI channel count.
            if (data.Length != arrayLength && data.Length != m_owner.AIChannels.Count)
            {
                throw ExceptionBuilder.InvalidWaveformCountForRead();
            }

            uint waveformCount = (uint)data.Length;

            // Get the waveform services for each waveform
            var locWaveServices = new IAnalogWaveformService2<double>[waveformCount];
            for (uint locA = 0; locA < waveformCount; ++locA)
            {
                locWaveServices[locA] = (IAnalogWaveformService2<double>)
                    ((IServiceProvider)data[locA]).GetService(typeof(IAnalogWaveformService2<double>));
                locWaveServices[locA].InvalidateData();
            }

            // Process the waveforoms
            var locDestinationBuffers = new double[waveformCount][];
            bool callerAllocatedBuffer = true;

            for (uint locA = 0; locA < waveformCount; ++locA)
            {
                var invalidSegment = locWaveServices[locA].RequestBuffer(samplesPerChannel);
                if (invalidSegment.Offset == 0)
                {
                    // The caller's buffer hasn't been invalidated, so we can
                    // DAQmx directly to them
                    locDestinationBuffers[locA] = invalidSegment.Array;
                }
                else
                {
                    // The caller's buffer has been invalidated, so the invalid segment
                    // is at the end of the array.  We allocate the full size here,
                    // and will later copy the re-invalidated invalid segment from the
                    // end and then call allocator with DoNotReallocate
                    locDestinationBuffers[locA] = new double[samplesPerChannel];
                    // A single temporary buffer clears this flag for all waveforms, which forces
                    // the trim-and-copy pass below for every one of them.
                    callerAllocatedBuffer = false;
                }
            }

            WaveformAttributeModes waveformAttributeMode = m_owner.Stream.WaveformAttributeMode;
            var timingComponent = WaveformChangeType.Data;
            Waveform[] waveformInfos = null;
            // Driver-reported t0/dt values are requested only in Timing mode. Otherwise
            // waveformInfos stays null and OnChanged reports a data-only change.
            if ((waveformAttributeMode & WaveformAttributeModes.Timing) != 0)
            {
                waveformInfos = new Waveform[waveformCount];
                timingComponent = WaveformChangeType.Data | WaveformChangeType.Timing;
            }

            DAQmxSetWfmAttrCallbackPtr waveformAttributeCallback = null;
            IntPtr waveformAttributeData = IntPtr.Zero;
            // In ExtendedProperties mode, the driver receives a callback delegate and a context
            // pointer built over the waveforms, used for setting waveform attributes. Otherwise
            // they stay null and IntPtr.Zero.
            if ((waveformAttributeMode & WaveformAttributeModes.ExtendedProperties) != 0)
            {
                var waveformAttributeCallbackManager = new WaveformAttributeCallback<AnalogWaveform<double>>(data);
                waveformAttributeCallback = waveformAttributeCallbackManager.Delegate;
                waveformAttributeData = waveformAttributeCallbackManager.CallbackData;
            }

            // Each destination array is pinned so the garbage collector cannot move it while the
            // driver writes through the raw pointers.
            var arrayHandles = new GCHandle[waveformCount];
            var destinationBuffersHandles = new IntPtr[waveformCount];
            int locSamplesRead;
            try
            {
                for (uint locA = 0; locA < waveformCount; ++locA)
                {
                    GCHandle locHandle
                        = GCHandle.Alloc(locDestinationBuffers[locA], GCHandleType.Pinned);
                    arrayHandles[locA] = locHandle;

                    IntPtr locIntPtr = arrayHandles[locA].AddrOfPinnedObject();
                    destinationBuffersHandles[locA] = locIntPtr;
                }

                // The capacity passed is samplesPerChannel, the length every destination segment
                // was requested with.
                m_owner.m_pTask.InternalReadAnalogWaveformPerChan(
                    samplesPerChannel,
                    m_owner.Stream.TimeoutAsDouble,
                    waveformInfos,
                    waveformAttributeCallback,
                    waveformAttributeData,
                    destinationBuffersHandles,
                    (uint)samplesPerChannel,
                    out locSamplesRead);
            }
            finally
            {
                // Frees only the handles that were allocated. If pinning or the read throws
                // partway, the arrays already pinned are still released, and unassigned entries
                // are default handles with IsAllocated false.
                for (uint locA = 0; locA < waveformCount; ++locA)
                {
                    if (arrayHandles[locA].IsAllocated)
                    {
                        arrayHandles[locA].Free();
                    }
                }
            }

            // If we didn't read all of the samples, or were writing to an
            // extended buffer, make sure our output waveforms are trimmed
            // to the actual number of samples they have
            if (locSamplesRead < samplesPerChannel || !callerAllocatedBuffer)
            {
                for (uint locA = 0; locA < waveformCount; ++locA)
                {
                    // Ask each one to invalidate (at the end)
                    var locBuffer = locWaveServices[locA].RequestBuffer(locSamplesRead);

                    // Check if we actually need to copy
                    if (!ReferenceEquals(locDestinationBuffers[locA], locBuffer.Array))
                    {
                        // Copies only when the driver wrote into a temporary array. When the
                        // segment's array is the one already filled, the data is already in place.
                        Array.Copy(locDestinationBuffers[locA], 0, locBuffer.Array, locBuffer.Offset, locSamplesRead);
                    }
                }
            }

            //If the user enabled timing attributes
            if ((waveformAttributeMode & WaveformAttributeModes.Timing) != 0)
            {
                for (uint locA = 0; locA < waveformCount; ++locA)
                {
                    WaveformTiming waveformTiming = null;
                    // Timing is applied only when a timing object can be built from t0 and dt.
                    // Otherwise the waveform keeps its current timing.
                    if (ReaderUtilities.TryCreateWaveformTiming(waveformInfos[locA].t0, waveformInfos[locA].dt, ref waveformTiming))
                    {
                        // Uses the no-event setter so that the single OnChanged below reports data
                        // and timing together.
                        locWaveServices[locA].SetTimingNoChangedEvent(waveformTiming);
                    }
                }
            }
            //Invoke the OnChanged to push new data to waveforms
            for (uint locA = 0; locA < waveformCount; ++locA)
            {
                // Each waveform gets one change notification covering samples 0 up to
                // locSamplesRead, flagged as a timing change too when Timing mode was on.
                locWaveServices[locA].OnChanged(new WaveformChangedEventArgs<double>(data[locA], 0, locSamplesRead, timingComponent));
            }

            return data;
        }

        /// <summary>
        /// Unbuffered waveform read. It creates one zero-capacity waveform per read channel and
        /// reads into separate new arrays. It then loads the count read into each waveform and sets
        /// timing directly.
        /// </summary>
        private AnalogWaveform<double>[] ReadWaveformGenericCore(int samplesPerChannel)
        {
            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, 8);

            uint waveformCount;
            m_owner.m_pTask.GetReadNumChans(out waveformCount);

            var data = new AnalogWaveform<double>[waveformCount];
            for (uint locA = 0; locA < waveformCount; locA++)
            {
                // Starts with capacity zero; LoadData supplies the contents after the read.
                data[locA] = new AnalogWaveform<double>(0);
            }

            var destinationBuffers = new double[waveformCount][];
            for (uint locA = 0; locA < waveformCount; ++locA)
            {
                destinationBuffers[locA] = new double[samplesPerChannel];
            }

            WaveformAttributeModes waveformAttributeMode = m_owner.Stream.WaveformAttributeMode;
            Waveform[] waveformInfos = null;
            if ((waveformAttributeMode & WaveformAttributeModes.Timing) != 0)
            {
                waveformInfos = new Waveform[waveformCount];
            }

            DAQmxSetWfmAttrCallbackPtr waveformAttributeCallback = null;
            IntPtr waveformAttributeData = IntPtr.Zero;
            if ((waveformAttributeMode & WaveformAttributeModes.ExtendedProperties) != 0)
            {
                var waveformAttributeCallbackManager = new WaveformAttributeCallback<AnalogWaveform<double>>(data);
                waveformAttributeCallback = waveformAttributeCallbackManager.Delegate;
                waveformAttributeData = waveformAttributeCallbackManager.CallbackData;
            }

            var arrayHandles = new GCHandle[waveformCount];
            var destinationBuffersHandles = new IntPtr[waveformCount];
            int locSamplesRead;
            try
            {
                for (uint locA = 0; locA < waveformCount; locA++)
                {
                    GCHandle locHandle
                        = GCHandle.Alloc(destinationBuffers[locA], GCHandleType.Pinned);
                    arrayHandles[locA] = locHandle;

                    IntPtr locIntPtr = arrayHandles[locA].AddrOfPinnedObject();
                    destinationBuffersHandles[locA] = locIntPtr;
                }

                m_owner.m_pTask.InternalReadAnalogWaveformPerChan(
                    samplesPerChannel,
                    m_owner.Stream.TimeoutAsDouble,
                    waveformInfos,
                    waveformAttributeCallback,
                    waveformAttributeData,
                    destinationBuffersHandles,
                    (uint)samplesPerChannel, out locSamplesRead);
            }
            finally
            {
                for (uint locA = 0; locA < waveformCount; locA++)
                {
                    if (arrayHandles[locA].IsAllocated)
                    {
                        arrayHandles[locA].Free();
                    }
                }
            }

            //Load data into waveforms and trim each to the number of samples actually read
            for (uint locA = 0; locA < waveformCount; locA++)
            {
                var srv = (IAnalogWaveformService2<double>)((IServiceProvider)data[locA]).GetService(typeof(IAnalogWaveformService2<double>));
                // Loads only the first locSamplesRead values, so a short read produces shorter
                // waveforms without a separate trim step.
                srv.LoadData(destinationBuffers[locA], 0, locSamplesRead);
            }

            //If the user enabled Timing waveform attribute... read the info returned in each waveform info and construct the timing
            if ((waveformAttributeMode & WaveformAttributeModes.Timing) != 0)
            {
                for (uint locA = 0; locA < waveformCount; locA++)
                {
                    WaveformTiming waveformTiming = null;
                    if (ReaderUtilities.TryCreateWaveformTiming(waveformInfos[locA].t0, waveformInfos[locA].dt, ref waveformTiming))
                    {
                        // These waveforms were just created here, so Timing is set directly rather
                        // than through the service's no-event setter used in the buffered path.
                        data[locA].Timing = waveformTiming;
                    }
                }
            }

            return data;
        }

        // This method checks if at least one of the waveform has capacity zero.
        // If so it returns zero. Otherwise it returns minumum of capacities from all waveforms.
        private int GetMinSamplesPerChannel(AnalogWaveform<double>[] data)
        {
            int locA;
            int locMinSamplesCh = int.MaxValue;

            // Loop through the waveforms and find the minimum of multisample len of
            // all waveforms. If a waveform has a zero capacity then
            // minimum samples per channel is zero
            for (locA = 0; locA < data.Length; ++locA)
            {
                AnalogWaveform<double> waveform = data[locA];
                if (waveform != null)
                {
                    locMinSamplesCh = Math.Min(locMinSamplesCh, waveform.Capacity);
                }
                else
                {
                    throw ExceptionBuilder.InvalidWaveformCapacity();
                }
            }

            return locMinSamplesCh;
        }

        /// <summary>
        /// Power read into a caller's 2D array. Unlike the double path, the driver always fills a
        /// flat interop array, which is then unpacked into data. Under ToGrow with too small a
        /// buffer, data is set to null and rebuilt after the read at exactly the count read.
        /// </summary>
        private AIPowerMeasurement[,] ReadMultiSamplePowerCore(int samplesPerChannel, ref AIPowerMeasurement[,] data, ReallocationPolicy policy, ref int actualNumberOfSamplesPerChannelRead)
        {
            // Could be null because can't ref input other than null
            if (data == null)
            {
                throw ExceptionBuilder.ArgumentNullWithTaskName("data", m_owner.Name);
            }

            ReaderUtilities.ValidateReallocationPolicy(policy);

            if (policy == ReallocationPolicy.DoNotReallocate)
            {
                var locData = data;
                // With DoNotReallocate a request larger than the buffer's columns is rejected
                // before capping.
                if (locData == null || samplesPerChannel > locData.GetLength(1))
                {
                    throw ExceptionBuilder.InvalidArrayLength();
                }
            }

            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, 16);

            var locDataForChannels = data;
            if (locDataForChannels != null && samplesPerChannel > locDataForChannels.GetLength(1))
            {
                if (policy == ReallocationPolicy.DoNotReallocate)
                {
                    samplesPerChannel = data.GetLength(1);
                }
                else if (policy == ReallocationPolicy.ToGrow)
                {
                    // Dropping the caller's array means the allocation after the read sizes the
                    // new array by samplesRead rather than by the request.
                    data = null;
                }
            }

            uint arrayLength;
            int locA;
            int locB;
            int locC;
            int samplesRead;
            Api.Internal.AIPowerMeasurement[] apiData;

            m_owner.m_pTask.GetReadNumChans(out arrayLength);

            var locDataForChannel = data;
            // Same row rule as the double path: the row count must equal the read channel count or
            // the AI channel count.
            if (locDataForChannel != null && (locDataForChannel.GetLength(0) != arrayLength && data.GetLength(0) != m_owner.AIChannels.Count))
            {
                throw ExceptionBuilder.InvalidArrayLength();
            }

            // Uses the caller's row count when a buffer is kept, and the driver's channel count
            // otherwise. This sizes the flat array as rows times samples, for example 2 x 50 = 100
            // entries.
            var localNumberOfChannels = (uint)(locDataForChannel?.GetLength(0) ?? (int)arrayLength);

            apiData = new Api.Internal.AIPowerMeasurement[localNumberOfChannels * samplesPerChannel];
            m_owner.m_pTask.ReadPowerF64(
                samplesPerChannel,
                m_owner.Stream.TimeoutAsDouble,
                FillMode.GroupByChannel,
                apiData,
                out samplesRead);

            // Set the output actual number of samples per channel parameter to the
            // number of samples read in the driver call.
            actualNumberOfSamplesPerChannelRead = samplesRead;

            if (data == null)
            {
                // Zero samples read gives a 0 x 0 array.
                data = new AIPowerMeasurement[samplesRead == 0 ? 0 : localNumberOfChannels, samplesRead];
            }

            // Unpackage the returned array
            for (locA = 0; locA < data.GetLength(0); locA++)
            {
                for (locB = 0; locB < actualNumberOfSamplesPerChannelRead; locB++)
                {
                    // The flat index uses samplesRead as each channel's stride. With 3 samples
                    // read, channel 1 sample 0 is entry 3.
                    locC = actualNumberOfSamplesPerChannelRead * locA + locB;
                    var measurement = new AIPowerMeasurement(apiData[locC].Voltage, apiData[locC].Current);
                    data[locA, locB] = measurement;
                }
            }

            // A kept caller buffer is returned at full size, and columns past the count read keep
            // their previous contents.
            return data;
        }

        /// <summary>
        /// Unbuffered power read. The result is sized from samplesRead, so a short read returns a
        /// narrower array without a separate truncation step.
        /// </summary>
        private AIPowerMeasurement[,] ReadMultiSamplePowerCore(int samplesPerChannel)
        {
            samplesPerChannel = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, samplesPerChannel, 16);

            int locA;
            int locB;
            uint numChannels;
            m_owner.m_pTask.GetReadNumChans(out numChannels);
            var apiData = new Api.Internal.AIPowerMeasurement[numChannels * samplesPerChannel];
            int samplesRead;

            m_owner.m_pTask.ReadPowerF64(
                samplesPerChannel,
                m_owner.Stream.TimeoutAsDouble,
                FillMode.GroupByChannel,
                apiData,
                out samplesRead);

            // Typically this is the same number is returned, but WindowsCE has some issues
            int locActualNumberOfSamplesPerChannelRead = samplesRead;

            var data = new AIPowerMeasurement[samplesRead == 0 ? 0 : numChannels, samplesRead];

            // Unpackage the returned array
            for (locA = 0; locA < data.GetLength(0); locA++)
            {
                for (locB = 0; locB < locActualNumberOfSamplesPerChannelRead; locB++)
                {
                    var measurement = new AIPowerMeasurement(apiData[locB + locActualNumberOfSamplesPerChannelRead * locA].Voltage, apiData[locB + locActualNumberOfSamplesPerChannelRead * locA].Current);
                    data[locA, locB] = measurement;
                }
            }

            return data;
        }

        /// <summary>
        /// Task owning the stream. Every read goes through its m_pTask handle and its Stream
        /// timeout.
        /// </summary>
        private Task m_owner;
        private bool m_synchronizeCallbacks;
        #endregion //Private Methods

        public static int Id=1;
    }
}
