/*
 * Reads counter-input samples from a single-channel task and returns them as counts, doubles, or
 * frequency, time or tick pulse records. Synchronous reads all go through the owner task's m_pTask
 * and use the stream's timeout as it stands at the moment of the call. Multi-sample reads follow a
 * fixed order. First they cap the request by element size. Then they check that the task has one
 * channel. Last, they either fill a caller's buffer under a reallocation policy or allocate a new
 * array. Numeric results that come up short go through a truncation helper, while pulse results
 * are converted one native struct at a time. Begin methods wrap reads in async-result objects that
 * receive the SynchronizeCallbacks flag, and each End method accepts only the result type that its
 * matching Begin created.
 */
using System;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Holds the owning task and a callback-synchronization flag, and offers blocking and Begin/End
    /// reads for the counter reader interface; every public member is virtual. Because it derives
    /// from MarshalByRefObject, a caller in another application domain works with this instance
    /// through a proxy instead of a copy.
    /// </summary>
    [Obsolete("This type is deprecated in favor of CounterSingleChannelReaderImpl.")]
    internal class CounterReaderImpl : MarshalByRefObject, NationalInstruments.Restricted.ICounterReader
    {
        public static int Id = 8;

        /// <summary>
        /// Taken from the stream once, at construction. Every synchronous read calls its m_pTask
        /// and reads its Stream.TimeoutAsDouble on each call, so a timeout change on the stream
        /// applies to the next read without rebuilding the reader.
        /// </summary>
        private Task m_owner;
        /// <summary>
        /// Backing field for SynchronizeCallbacks. Begin methods read it and hand its current value
        /// to each async result they create.
        /// </summary>
        private bool m_synchronizeCallbacks;

        /// <summary>
        /// Only the stream's owner task is kept; the stream object itself is not stored.
        /// </summary>
        public CounterReaderImpl(DaqStream stream)
        {
            // The null check comes before stream.m_owner is touched, so a null stream surfaces as
            // an argument-null error instead of a null dereference.
            if(stream == null)
            {
                throw ExceptionBuilder.ArgumentNull("stream");
            }
            m_owner = stream.m_owner;
            // Callbacks start synchronized and stay so until a caller clears the property.
            m_synchronizeCallbacks = true;
        }

        /// <summary>
        /// Uses the runtime type, so a derived reader reports its own class name instead of
        /// CounterReaderImpl.
        /// </summary>
        public override string ToString()
        {
            return this.GetType().Name;
        }

        /// <summary>
        /// Reads into a caller-supplied buffer. A DoNotReallocate policy never replaces the buffer. A
        /// ToGrow policy replaces it with a new array when the capped request is larger than the
        /// buffer. The caller's ref then points at the new array.
        /// </summary>
        public virtual double[] ReadMultiSampleDouble(int numberOfSamples, ref double[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead)
        {
            // The null and length checks run on the buffer as passed, before any capping. An
            // DoNotReallocate request larger than the buffer is rejected even if capping would have
            // shrunk it.
            var suppliedData = data;
            if (suppliedData == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            // Worked example: a request of 100 into a 50-element buffer throws here under
            // DoNotReallocate, while the same call under ToGrow passes on to capping.
            if (numberOfSamples > suppliedData.Length && policy == ReallocationPolicy.DoNotReallocate)
            {
                throw ExceptionBuilder.InvalidArrayLength();
            }
            // The third argument is the element size in bytes: 8 for a double here, 4 for the
            // 32-bit readers and sizeof the struct for the pulse readers. The returned count
            // replaces the request for the rest of the method.
            numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, 8);
            // Read from the caller's buffer, which cannot be null here because the null case
            // already threw.
            int oldDataLength = data.Length;
            // If user asks for more than everything then we will get the user to ask for what fit
            if (numberOfSamples > oldDataLength)
            {
                // The check above guaranteed that the uncapped request fit the buffer, so under
                // DoNotReallocate this branch runs only when capping returned a count larger than
                // the buffer. The read is then clamped to the buffer length.
                if (policy == ReallocationPolicy.DoNotReallocate)
                {
                    numberOfSamples = oldDataLength;
                }
                else if (policy == ReallocationPolicy.ToGrow)
                {
                    // data is a ref parameter, so this assignment reaches the caller's variable at
                    // once; if a validation below throws, the caller is left holding null.
                    data = null;
                }
            }
            // Both validations run after capping and clamping but before any allocation or read,
            // so a multi-channel task or a rejected policy fails without allocating. A policy
            // other than DoNotReallocate or ToGrow passes through the branch above untouched and
            // meets ValidateReallocationPolicy here.
            ReaderUtilities.ValidateSingleChannel(m_owner);
            ReaderUtilities.ValidateReallocationPolicy(policy);
            // data is null only when the ToGrow branch cleared it. For example, a 100-sample
            // ToGrow request against a 50-element buffer gets a fresh 100-element array, and the
            // caller's ref now names it.
            if (data == null)
            {
                data = new double[numberOfSamples];
            }
            int tempActualNumberOfSamplesRead = 0;
            // The double[] argument selects the wrapper that calls ReadCounterF64Ex. With one
            // validated channel, grouping by channel and interleaving give the same sample order.
            this.ReadCounter1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, ref tempActualNumberOfSamplesRead);
            // Update the actualNumberOfSamplesRead out parameter
            actualNumberOfSamplesRead = tempActualNumberOfSamplesRead;
            // Resize the data array to equal actualNumberOfSamplesRead
            if (tempActualNumberOfSamplesRead < numberOfSamples)
            {
                // On a short read, say 60 of 100, this returns whatever TruncateSingleChannelData
                // builds for a count of 60, while the caller's ref data still names the
                // 100-element buffer. A full read returns that buffer itself.
                return ReaderUtilities.TruncateSingleChannelData<double>(data, tempActualNumberOfSamplesRead);
            }
            else
            {
                return data;
            }
        }

        /// <summary>
        /// Allocates a fresh array of exactly the capped count on every call. It takes no policy,
        /// and it needs no null or length check because no buffer comes in.
        /// </summary>
        public virtual double[] ReadMultiSampleDouble(int numberOfSamples)
        {
            numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, 8);
            // Validation follows capping here too, but precedes the allocation, so a multi-channel
            // task throws before memory is taken.
            ReaderUtilities.ValidateSingleChannel(m_owner);
            double[] readArray = new double[numberOfSamples];
            int numSampsPerChan = 0;
            this.ReadCounter1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, readArray, ref numSampsPerChan);
            // Resize the data array to equal numSampsPerChan
            if (numSampsPerChan < numberOfSamples)
            {
                return ReaderUtilities.TruncateSingleChannelData<double>(readArray, numSampsPerChan);
            }
            else
            {
                return readArray;
            }
        }

        /// <summary>
        /// Follows the same steps as the buffered double read; only the 4-byte element size given
        /// to capping and the driver call reached through ReadCounter1D differ.
        /// </summary>
        public virtual int[] ReadMultiSampleInt32(int numberOfSamples, ref int[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead)
        {
            var suppliedData = data;
            if (suppliedData == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            // The comparison uses the request as passed, before capping, just as in the double
            // read.
            if (numberOfSamples > suppliedData.Length && policy == ReallocationPolicy.DoNotReallocate)
            {
                throw ExceptionBuilder.InvalidArrayLength();
            }
            numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, 4);
            int oldDataLength = data.Length;
            // If user asks for more than everything then we will get the user to ask for what fit
            if (numberOfSamples > oldDataLength)
            {
                // Clamping to the buffer length here means at most oldDataLength ints are
                // requested from the driver.
                if (policy == ReallocationPolicy.DoNotReallocate)
                {
                    numberOfSamples = oldDataLength;
                }
                else if (policy == ReallocationPolicy.ToGrow)
                {
                    // The caller's variable becomes null through the ref, and a new int array of
                    // the capped length is created further down.
                    data = null;
                }
            }
            ReaderUtilities.ValidateSingleChannel(m_owner);
            ReaderUtilities.ValidateReallocationPolicy(policy);
            if (data == null)
            {
                data = new int[numberOfSamples];
            }
            int tempActualNumberOfSamplesRead = 0;
            // The int[] argument routes to the wrapper that calls ReadCounter1DI32.
            this.ReadCounter1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, ref tempActualNumberOfSamplesRead);
            // Update the actualNumberOfSamplesRead out parameter
            actualNumberOfSamplesRead = tempActualNumberOfSamplesRead;
            // Resize the data array to equal actualNumberOfSamplesRead
            if (tempActualNumberOfSamplesRead < numberOfSamples)
            {
                // On a short read the returned array and the caller's ref can differ;
                // actualNumberOfSamplesRead was already set to the count just above.
                return ReaderUtilities.TruncateSingleChannelData<int>(data, tempActualNumberOfSamplesRead);
            }
            else
            {
                return data;
            }
        }

        /// <summary>
        /// Allocating form of the int read. It has no policy, so ValidateReallocationPolicy is
        /// never called.
        /// </summary>
        public virtual int[] ReadMultiSampleInt32(int numberOfSamples)
        {
            numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, 4);
            ReaderUtilities.ValidateSingleChannel(m_owner);
            int[] readArray = new int[numberOfSamples];
            int numSampsPerChan = 0;
            this.ReadCounter1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, readArray, ref numSampsPerChan);
            // Resize the data array to equal numSampsPerChan
            if (numSampsPerChan < numberOfSamples)
            {
                return ReaderUtilities.TruncateSingleChannelData<int>(readArray, numSampsPerChan);
            }
            else
            {
                return readArray;
            }
        }

        /// <summary>
        /// The CLSCompliant(false) marking is needed because the signature exposes uint, which
        /// CLS-consuming languages need not support. Otherwise this behaves like the int read, but
        /// routes to ReadCounterU32Ex.
        /// </summary>
        [CLSCompliant(false)]
        public virtual uint[] ReadMultiSampleUInt32(int numberOfSamples, ref uint[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead)
        {
            var suppliedData = data;
            if (suppliedData == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            if (numberOfSamples > suppliedData.Length && policy == ReallocationPolicy.DoNotReallocate)
            {
                throw ExceptionBuilder.InvalidArrayLength();
            }
            // Unsigned 32-bit elements take 4 bytes, the same size passed for the int read.
            numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, 4);
            int oldDataLength = data.Length;
            // If user asks for more than everything then we will get the user to ask for what fit
            if (numberOfSamples > oldDataLength)
            {
                if (policy == ReallocationPolicy.DoNotReallocate)
                {
                    numberOfSamples = oldDataLength;
                }
                else if (policy == ReallocationPolicy.ToGrow)
                {
                    // Under ToGrow the caller's uint buffer is dropped through the ref and
                    // replaced by a new one sized to the capped count.
                    data = null;
                }
            }
            ReaderUtilities.ValidateSingleChannel(m_owner);
            ReaderUtilities.ValidateReallocationPolicy(policy);
            if (data == null)
            {
                data = new uint[numberOfSamples];
            }
            int tempActualNumberOfSamplesRead = 0;
            // The uint[] argument selects the wrapper that calls ReadCounterU32Ex.
            this.ReadCounter1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, ref tempActualNumberOfSamplesRead);
            // Update the actualNumberOfSamplesRead out parameter
            actualNumberOfSamplesRead = tempActualNumberOfSamplesRead;
            // Resize the data array to equal actualNumberOfSamplesRead
            if (tempActualNumberOfSamplesRead < numberOfSamples)
            {
                return ReaderUtilities.TruncateSingleChannelData<uint>(data, tempActualNumberOfSamplesRead);
            }
            else
            {
                return data;
            }
        }

        /// <summary>
        /// Allocating form of the uint read; its CLS marking follows from the uint[] return type.
        /// </summary>
        [CLSCompliant(false)]
        public virtual uint[] ReadMultiSampleUInt32(int numberOfSamples)
        {
            numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, 4);
            ReaderUtilities.ValidateSingleChannel(m_owner);
            uint[] readArray = new uint[numberOfSamples];
            int numSampsPerChan = 0;
            this.ReadCounter1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, readArray, ref numSampsPerChan);
            // Resize the data array to equal numSampsPerChan
            if (numSampsPerChan < numberOfSamples)
            {
                return ReaderUtilities.TruncateSingleChannelData<uint>(readArray, numSampsPerChan);
            }
            else
            {
                return readArray;
            }
        }

        /// <summary>
        /// Unlike the numeric reads, this one never truncates. The array comes back from
        /// ReadPulse1D and is also stored in the caller's ref. A kept buffer returns at its full
        /// length, with only the first actualNumberOfSamplesRead entries fresh. After a ToGrow
        /// reallocation, the result holds exactly the samples read.
        /// </summary>
        public virtual CIDataFrequency[] ReadMultiSamplePulseFrequency(int numberOfSamples, ref CIDataFrequency[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead)
        {
            var suppliedData = data;
            if (suppliedData == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            if (numberOfSamples > suppliedData.Length && policy == ReallocationPolicy.DoNotReallocate)
            {
                throw ExceptionBuilder.InvalidArrayLength();
            }
            // sizeof on a user-defined struct needs an unsafe context in C#. The byte size it
            // yields feeds capping the same way the 8 and 4 do for the numeric reads.
            unsafe
            {
                numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(CIDataFrequency));
            }
            int oldDataLength = data.Length;
            // If user asks for more than everything then we will get the user to ask for what fit
            if (numberOfSamples > oldDataLength)
            {
                if (policy == ReallocationPolicy.DoNotReallocate)
                {
                    numberOfSamples = oldDataLength;
                }
                else if (policy == ReallocationPolicy.ToGrow)
                {
                    // No array is allocated here for ToGrow; the null makes ReadPulse1D allocate
                    // one sized to the count actually read.
                    data = null;
                }
            }
            ReaderUtilities.ValidateSingleChannel(m_owner);
            ReaderUtilities.ValidateReallocationPolicy(policy);
            int tempActualNumberOfSamplesRead = 0;
            // For example, 40 samples read against a request of 100 gives a 40-element array after
            // a ToGrow reallocation. With a kept buffer, the result is the buffer, with entries 40
            // onward untouched.
            CIDataFrequency[] readFrequency = this.ReadPulse1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, data, ref tempActualNumberOfSamplesRead);
            // Writes the result back through the ref, so in every case the caller's variable and
            // the return value are the same array.
            data = readFrequency;
            // Update the actualNumberOfSamplesRead out parameter
            actualNumberOfSamplesRead = tempActualNumberOfSamplesRead;
            return readFrequency;
        }

        /// <summary>
        /// Passes null to ReadPulse1D, so the returned array has exactly as many entries as were
        /// read. The separate sample count is therefore discarded.
        /// </summary>
        public virtual CIDataFrequency[] ReadMultiSamplePulseFrequency(int numberOfSamples)
        {
            unsafe
            {
                numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(CIDataFrequency));
            }
            ReaderUtilities.ValidateSingleChannel(m_owner);
            CIDataFrequency[] data = null;
            int tempActualNumberOfSamplesRead = 0;
            CIDataFrequency[] readFrequency = this.ReadPulse1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, data, ref tempActualNumberOfSamplesRead);
            return readFrequency;
        }

        /// <summary>
        /// Same flow as the buffered frequency read, with CIDataTime records and the ReadCtrTime
        /// call made inside ReadPulse1D.
        /// </summary>
        public virtual CIDataTime[] ReadMultiSamplePulseTime(int numberOfSamples, ref CIDataTime[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead)
        {
            var suppliedData = data;
            if (suppliedData == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            if (numberOfSamples > suppliedData.Length && policy == ReallocationPolicy.DoNotReallocate)
            {
                throw ExceptionBuilder.InvalidArrayLength();
            }
            unsafe
            {
                // The element size is that of CIDataTime, so the cap can differ from the frequency
                // and tick reads if the struct sizes differ.
                numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(CIDataTime));
            }
            int oldDataLength = data.Length;
            // If user asks for more than everything then we will get the user to ask for what fit
            if (numberOfSamples > oldDataLength)
            {
                if (policy == ReallocationPolicy.DoNotReallocate)
                {
                    numberOfSamples = oldDataLength;
                }
                else if (policy == ReallocationPolicy.ToGrow)
                {
                    // The caller's buffer is released through the ref; ReadPulse1D then sizes the
                    // replacement to the samples read, not to the capped request.
                    data = null;
                }
            }
            ReaderUtilities.ValidateSingleChannel(m_owner);
            ReaderUtilities.ValidateReallocationPolicy(policy);
            int tempActualNumberOfSamplesRead = 0;
            CIDataTime[] readTime = this.ReadPulse1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, data, ref tempActualNumberOfSamplesRead);
            // The ref and the return value always end up as one array here.
            data = readTime;
            // Update the actualNumberOfSamplesRead out parameter
            actualNumberOfSamplesRead = tempActualNumberOfSamplesRead;
            return readTime;
        }

        /// <summary>
        /// Allocating time read; the array length equals the number of samples read, so no count is
        /// returned.
        /// </summary>
        public virtual CIDataTime[] ReadMultiSamplePulseTime(int numberOfSamples)
        {
            unsafe
            {
                numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(CIDataTime));
            }
            ReaderUtilities.ValidateSingleChannel(m_owner);
            CIDataTime[] data = null;
            int tempActualNumberOfSamplesRead = 0;
            CIDataTime[] readTime = this.ReadPulse1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, data, ref tempActualNumberOfSamplesRead);
            return readTime;
        }

        /// <summary>
        /// Same flow as the other buffered pulse reads, using CIDataTicks and the ReadCtrTicks call
        /// made inside ReadPulse1D.
        /// </summary>
        public virtual CIDataTicks[] ReadMultiSamplePulseTicks(int numberOfSamples, ref CIDataTicks[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead)
        {
            var suppliedData = data;
            if (suppliedData == null)
            {
                throw ExceptionBuilder.ArgumentNull("data");
            }
            if (numberOfSamples > suppliedData.Length && policy == ReallocationPolicy.DoNotReallocate)
            {
                throw ExceptionBuilder.InvalidArrayLength();
            }
            unsafe
            {
                numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(CIDataTicks));
            }
            int oldDataLength = data.Length;
            // If user asks for more than everything then we will get the user to ask for what fit
            if (numberOfSamples > oldDataLength)
            {
                if (policy == ReallocationPolicy.DoNotReallocate)
                {
                    // After this clamp the request never exceeds the buffer. This keeps the
                    // conversion loop in ReadPulse1D within the buffer's bounds.
                    numberOfSamples = oldDataLength;
                }
                else if (policy == ReallocationPolicy.ToGrow)
                {
                    data = null;
                }
            }
            ReaderUtilities.ValidateSingleChannel(m_owner);
            ReaderUtilities.ValidateReallocationPolicy(policy);
            int tempActualNumberOfSamplesRead = 0;
            CIDataTicks[] readArray = this.ReadPulse1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, data, ref tempActualNumberOfSamplesRead);
            // Stores the returned array in the caller's variable. After a ToGrow reallocation, the
            // caller sees a new array whose length is the count read.
            data = readArray;
            // Update the actualNumberOfSamplesRead out parameter
            actualNumberOfSamplesRead = tempActualNumberOfSamplesRead;
            return readArray;
        }

        /// <summary>
        /// Allocating tick read; the returned length equals the number of samples read.
        /// </summary>
        public virtual CIDataTicks[] ReadMultiSamplePulseTicks(int numberOfSamples)
        {
            unsafe
            {
                numberOfSamples = ReaderUtilities.CalculateSamplesPerChannelCappingIfNeeded(m_owner, numberOfSamples, sizeof(CIDataTicks));
            }
            ReaderUtilities.ValidateSingleChannel(m_owner);
            CIDataTicks[] data = null;
            int tempActualNumberOfSamplesRead = 0;
            CIDataTicks[] readArray = this.ReadPulse1D(numberOfSamples, m_owner.Stream.TimeoutAsDouble, data, ref tempActualNumberOfSamplesRead);
            return readArray;
        }

        /// <summary>
        /// Reads one value directly, with no capping or single-channel check, and passes the
        /// stream's timeout as it stands now.
        /// </summary>
        [CLSCompliant(false)]
        public virtual uint ReadSingleSampleUInt32()
        {
            uint value;
            m_owner.m_pTask.ReadCounterScalarU32(m_owner.Stream.TimeoutAsDouble, out value);
            return value;
        }

        /// <summary>
        /// Scalar read through ReadCounterScalarF64, again without the single-channel check.
        /// </summary>
        public virtual double ReadSingleSampleDouble()
        {
            double value;
            m_owner.m_pTask.ReadCounterScalarF64(m_owner.Stream.TimeoutAsDouble, out value);
            return value;
        }

        public virtual CIDataFrequency ReadSingleSamplePulseFrequency()
        {
            CIDataFrequency ret;
            // The out parameter overwrites this freshly created struct, so its initial value never
            // reaches the result.
            NationalInstruments.DAQmx.Api.Internal.CtrFreq readData = new NationalInstruments.DAQmx.Api.Internal.CtrFreq();
            m_owner.m_pTask.ReadCtrFreqScalar(m_owner.Stream.TimeoutAsDouble, out readData);
            // Freq becomes the first constructor argument and DutyCycle the second, the same order
            // used in the multi-sample conversion.
            ret = new CIDataFrequency(readData.Freq, readData.DutyCycle);
            return ret;
        }

        /// <summary>
        /// Reuses the unsigned read and casts. In C#'s default unchecked context, counts above
        /// int.MaxValue wrap to negative; 3000000000 becomes -1294967296.
        /// </summary>
        public virtual int ReadSingleSampleInt32()
        {
            return ((int)this.ReadSingleSampleUInt32());
        }

        public virtual CIDataTime ReadSingleSamplePulseTime()
        {
            CIDataTime ret;
            NationalInstruments.DAQmx.Api.Internal.CtrTime readData = new NationalInstruments.DAQmx.Api.Internal.CtrTime();
            m_owner.m_pTask.ReadCtrTimeScalar(m_owner.Stream.TimeoutAsDouble, out readData);
            // LowTime goes first and HighTime second, matching the multi-sample time conversion.
            ret = new CIDataTime(readData.LowTime, readData.HighTime);
            return ret;
        }

        public virtual CIDataTicks ReadSingleSamplePulseTicks()
        {
            CIDataTicks ret;
            NationalInstruments.DAQmx.Api.Internal.CtrTick readData = new NationalInstruments.DAQmx.Api.Internal.CtrTick();
            m_owner.m_pTask.ReadCtrTicksScalar(m_owner.Stream.TimeoutAsDouble, out readData);
            // LowTick then HighTick, the same order as the multi-sample tick conversion.
            ret = new CIDataTicks(readData.LowTick, readData.HighTick);
            return ret;
        }

        /// <summary>
        /// Read counter 1D
        /// </summary>
        /// <param name="numSampsPerChan">Number of samples per channel to read</param>
        /// <param name="timeout">Timeout</param>
        /// <param name="fillMode">FillMode: either interleaved or à la scan group</param>
        /// <param name="readArray">Output read data array</param>
        /// <param name="sampsPerChanRead">Samples read per channel</param>
        private void ReadCounter1D(int numSampsPerChan, double timeout, FillMode fillMode, uint[] readArray, ref int sampsPerChanRead)
        {
            // sampsPerChanRead is passed on as out, so the driver call replaces any count it held
            // before.
            this.m_owner.m_pTask.ReadCounterU32Ex(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }

        /// <summary>
        /// Read counter 1D
        /// </summary>
        /// <param name="numSampsPerChan">Number of samples per channel to read</param>
        /// <param name="timeout">Timeout</param>
        /// <param name="fillMode">FillMode: either interleaved or à la scan group</param>
        /// <param name="readArray">Output read data array</param>
        /// <param name="sampsPerChanRead">Samples read per channel</param>
        private void ReadCounter1D(int numSampsPerChan, double timeout, FillMode fillMode, int[] readArray, ref int sampsPerChanRead)
        {
            // The int[] overload calls ReadCounter1DI32, while the uint and double overloads use
            // the Ex calls.
            this.m_owner.m_pTask.ReadCounter1DI32(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }

        /// <summary>
        /// Read counter 1D
        /// </summary>
        /// <param name="numSampsPerChan">Number of samples per channel to read</param>
        /// <param name="timeout">Timeout</param>
        /// <param name="fillMode">FillMode: either interleaved or à la scan group</param>
        /// <param name="readArray">Output read data array</param>
        /// <param name="sampsPerChanRead">Samples read per channel</param>
        private void ReadCounter1D(int numSampsPerChan, double timeout, FillMode fillMode, double[] readArray, ref int sampsPerChanRead)
        {
            // The caller chooses the fill mode; every caller here passes GroupByChannel.
            this.m_owner.m_pTask.ReadCounterF64Ex(numSampsPerChan, timeout, fillMode, readArray, out sampsPerChanRead);
        }

        /// <summary>
        /// Read pulse 1D
        /// </summary>
        /// <param name="numSampsPerChan">Number of samples per channel to read</param>
        /// <param name="timeout">Timeout</param>
        /// <param name="readArray">Output read data array</param>
        /// <param name="sampsPerChanRead">Samples read per channel</param>
        private CIDataTicks[] ReadPulse1D(int numSampsPerChan, double timeout, CIDataTicks[] readArray, ref int sampsPerChanRead)
        {
            // The staging array is always sized to the request, even when a caller buffer is
            // supplied, so every multi-sample pulse read allocates at least once.
            NationalInstruments.DAQmx.Api.Internal.CtrTick[] readData = new NationalInstruments.DAQmx.Api.Internal.CtrTick[numSampsPerChan];
            // The fill mode is fixed here, because the pulse helpers take no fill-mode argument.
            m_owner.m_pTask.ReadCtrTicks(numSampsPerChan, timeout, NationalInstruments.DAQmx.Api.Internal.FillMode.GroupByChannel, readData, out sampsPerChanRead);
            // Null means either the allocating overload or a ToGrow reallocation. The new array is
            // sized to the count read rather than the count requested, so no truncation step
            // follows.
            if (readArray == null)
            {
                readArray = new CIDataTicks[sampsPerChanRead];
            }
            // A supplied buffer must hold at least sampsPerChanRead entries, or indexing throws.
            // The callers' DoNotReallocate checks keep the request within the buffer length.
            for (int index = 0; index < sampsPerChanRead; index++)
            {
                // Each native tick pair is converted field by field. Entries of a supplied buffer
                // past sampsPerChanRead keep whatever they held before.
                CIDataTicks tempdata = new CIDataTicks(readData[index].LowTick, readData[index].HighTick);
                readArray[index] = tempdata;
            }
            return readArray;
        }

        /// <summary>
        /// Read pulse 1D
        /// </summary>
        /// <param name="numSampsPerChan">Number of samples per channel to read</param>
        /// <param name="timeout">Timeout</param>
        /// <param name="readArray">Output read data array</param>
        /// <param name="sampsPerChanRead">Samples read per channel</param>
        private CIDataTime[] ReadPulse1D(int numSampsPerChan, double timeout, CIDataTime[] readArray, ref int sampsPerChanRead)
        {
            // Uses the same staging scheme as the tick helper, with CtrTime records.
            NationalInstruments.DAQmx.Api.Internal.CtrTime[] readData = new NationalInstruments.DAQmx.Api.Internal.CtrTime[numSampsPerChan];
            m_owner.m_pTask.ReadCtrTime(numSampsPerChan, timeout, NationalInstruments.DAQmx.Api.Internal.FillMode.GroupByChannel, readData, out sampsPerChanRead);
            if (readArray == null)
            {
                // Sized by samples read, so zero samples read gives an empty array.
                readArray = new CIDataTime[sampsPerChanRead];
            }
            // Only the first sampsPerChanRead slots are written. With 30 read into a 100-entry
            // buffer, slots 30 through 99 are left as they were.
            for (int index = 0; index < sampsPerChanRead; index++)
            {
                CIDataTime tempdata = new CIDataTime(readData[index].LowTime, readData[index].HighTime);
                readArray[index] = tempdata;
            }
            return readArray;
        }

        /// <summary>
        /// Read pulse 1D
        /// </summary>
        /// <param name="numSampsPerChan">Number of samples per channel to read</param>
        /// <param name="timeout">Timeout</param>
        /// <param name="readArray">Output read data array</param>
        /// <param name="sampsPerChanRead">Samples read per channel</param>
        private CIDataFrequency[] ReadPulse1D(int numSampsPerChan, double timeout, CIDataFrequency[] readArray, ref int sampsPerChanRead)
        {
            // Staging array of native frequency records, sized to the request.
            NationalInstruments.DAQmx.Api.Internal.CtrFreq[] readData = new NationalInstruments.DAQmx.Api.Internal.CtrFreq[numSampsPerChan];
            m_owner.m_pTask.ReadCtrFreq(numSampsPerChan, timeout, NationalInstruments.DAQmx.Api.Internal.FillMode.GroupByChannel, readData, out sampsPerChanRead);
            if (readArray == null)
            {
                // The new array has exactly sampsPerChanRead entries; a caller buffer keeps its
                // own length.
                readArray = new CIDataFrequency[sampsPerChanRead];
            }
            for (int index = 0; index < sampsPerChanRead; index++)
            {
                // Freq and DutyCycle map to the first and second constructor arguments, as in the
                // scalar frequency read.
                CIDataFrequency tempdata = new CIDataFrequency(readData[index].Freq, readData[index].DutyCycle);
                readArray[index] = tempdata;
            }
            return readArray;
        }

        /// <summary>
        /// Passes the current SynchronizeCallbacks value, this reader and the owner task to the
        /// async result. The flag goes in as a bool value, so changing the property later does not
        /// reach an operation already begun.
        /// </summary>
        public virtual IAsyncResult BeginReadSingleSampleDouble(AsyncCallback callback, object state)
        {
            return new CounterSingleSampleDoubleReadAsyncResult(this.SynchronizeCallbacks, m_owner, this, callback, state);
        }

        public virtual double EndReadSingleSampleDouble(IAsyncResult asyncResult)
        {
            // The as cast yields null for a null argument or for any other result type, and both
            // cases throw InvalidIAsyncResult before End is called.
            CounterSingleSampleDoubleReadAsyncResult counterAsyncResult = asyncResult as CounterSingleSampleDoubleReadAsyncResult;
            if (counterAsyncResult == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return counterAsyncResult.End();
        }

        public virtual IAsyncResult BeginReadSingleSampleInt32(AsyncCallback callback, object state)
        {
            // Creates the Int32 single-sample result; only EndReadSingleSampleInt32 accepts it.
            return new CounterSingleSampleInt32ReadAsyncResult(this.SynchronizeCallbacks, m_owner, this, callback, state);
        }

        public virtual int EndReadSingleSampleInt32(IAsyncResult asyncResult)
        {
            // A result from another Begin method, such as the UInt32 one, fails this cast and
            // throws.
            CounterSingleSampleInt32ReadAsyncResult counterAsyncResult = asyncResult as CounterSingleSampleInt32ReadAsyncResult;
            if (counterAsyncResult == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return counterAsyncResult.End();
        }

        /// <summary>
        /// Unsigned single-sample Begin; its matching End carries the CLS marking for the uint
        /// return.
        /// </summary>
        public virtual IAsyncResult BeginReadSingleSampleUInt32(AsyncCallback callback, object state)
        {
            return new CounterSingleSampleUInt32ReadAsyncResult(this.SynchronizeCallbacks, m_owner, this, callback, state);
        }

        [CLSCompliant(false)]
        public virtual uint EndReadSingleSampleUInt32(IAsyncResult asyncResult)
        {
            // Only the UInt32 single-sample result type passes this check.
            CounterSingleSampleUInt32ReadAsyncResult counterAsyncResult = asyncResult as CounterSingleSampleUInt32ReadAsyncResult;
            if (counterAsyncResult == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return counterAsyncResult.End();
        }

        public virtual IAsyncResult BeginReadSingleSamplePulseFrequency(AsyncCallback callback, object state)
        {
            // Frequency single-sample Begin, paired with EndReadSingleSamplePulseFrequency.
            return new CounterSingleSampleFrequencyReadAsyncResult(this.SynchronizeCallbacks, m_owner, this, callback, state);
        }

        public virtual CIDataFrequency EndReadSingleSamplePulseFrequency(IAsyncResult asyncResult)
        {
            CounterSingleSampleFrequencyReadAsyncResult counterAsyncResult = asyncResult as CounterSingleSampleFrequencyReadAsyncResult;
            if (counterAsyncResult == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return counterAsyncResult.End();
        }

        public virtual IAsyncResult BeginReadSingleSamplePulseTime(AsyncCallback callback, object state)
        {
            // Time single-sample Begin; the flag value is fixed at this call.
            return new CounterSingleSampleTimeReadAsyncResult(this.SynchronizeCallbacks, m_owner, this, callback, state);
        }

        public virtual CIDataTime EndReadSingleSamplePulseTime(IAsyncResult asyncResult)
        {
            CounterSingleSampleTimeReadAsyncResult counterAsyncResult = asyncResult as CounterSingleSampleTimeReadAsyncResult;
            if (counterAsyncResult == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return counterAsyncResult.End();
        }

        public virtual IAsyncResult BeginReadSingleSamplePulseTicks(AsyncCallback callback, object state)
        {
            // Ticks single-sample Begin; the flag value is fixed at this call.
            return new CounterSingleSampleTicksReadAsyncResult(this.SynchronizeCallbacks, m_owner, this, callback, state);
        }

        public virtual CIDataTicks EndReadSingleSamplePulseTicks(IAsyncResult asyncResult)
        {
            CounterSingleSampleTicksReadAsyncResult counterAsyncResult = asyncResult as CounterSingleSampleTicksReadAsyncResult;
            if (counterAsyncResult == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return counterAsyncResult.End();
        }

        /// <summary>
        /// The overload taking a buffer and a policy creates the memory-optimized result type. It
        /// must be finished with the End overload that has the ref count, because the plain End
        /// overload checks for the other type.
        /// </summary>
        public virtual IAsyncResult BeginReadMultiSampleDouble(int numberOfSamples, AsyncCallback callback, object state, double[] data, ReallocationPolicy policy)
        {
            return new CounterMemoryOptimizedMultiSampleDoubleReadAsyncResult(this.SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state, data, policy);
        }

        /// <summary>
        /// The allocating Begin overload creates the plain result type, which only the End overload
        /// without a count accepts.
        /// </summary>
        public virtual IAsyncResult BeginReadMultiSampleDouble(int numberOfSamples, AsyncCallback callback, object state)
        {
            return new CounterMultiSampleDoubleReadAsyncResult(this.SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state);
        }

        public virtual double[] EndReadMultiSampleDouble(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead)
        {
            // Rejects a result from the allocating Begin overload, because that type is not the
            // memory-optimized one.
            CounterMemoryOptimizedMultiSampleDoubleReadAsyncResult counterAsyncResult = asyncResult as CounterMemoryOptimizedMultiSampleDoubleReadAsyncResult;
            if (counterAsyncResult == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            // The End call fills the caller's count through the ref.
            return counterAsyncResult.End(ref actualNumberOfSamplesRead);
        }

        public virtual double[] EndReadMultiSampleDouble(IAsyncResult asyncResult)
        {
            // A result from the buffered Begin overload fails this cast and throws.
            CounterMultiSampleDoubleReadAsyncResult counterAsyncResult = asyncResult as CounterMultiSampleDoubleReadAsyncResult;
            if (counterAsyncResult == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return counterAsyncResult.End();
        }

        public virtual IAsyncResult BeginReadMultiSampleInt32(int numberOfSamples, AsyncCallback callback, object state, int[] data, ReallocationPolicy policy)
        {
            // Buffered Int32 Begin: passes the caller's array and policy on unchanged, with no
            // null or length check here.
            return new CounterMemoryOptimizedMultiSampleInt32ReadAsyncResult(this.SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state, data, policy);
        }

        public virtual IAsyncResult BeginReadMultiSampleInt32(int numberOfSamples, AsyncCallback callback, object state)
        {
            return new CounterMultiSampleInt32ReadAsyncResult(this.SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state);
        }

        public virtual int[] EndReadMultiSampleInt32(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead)
        {
            // Pairs only with the buffered Int32 Begin overload.
            CounterMemoryOptimizedMultiSampleInt32ReadAsyncResult counterAsyncResult = asyncResult as CounterMemoryOptimizedMultiSampleInt32ReadAsyncResult;
            if (counterAsyncResult == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return counterAsyncResult.End(ref actualNumberOfSamplesRead);
        }

        public virtual int[] EndReadMultiSampleInt32(IAsyncResult asyncResult)
        {
            // Pairs only with the allocating Int32 Begin overload.
            CounterMultiSampleInt32ReadAsyncResult counterAsyncResult = asyncResult as CounterMultiSampleInt32ReadAsyncResult;
            if (counterAsyncResult == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return counterAsyncResult.End();
        }

        public virtual IAsyncResult BeginReadMultiSampleUInt32(int numberOfSamples, AsyncCallback callback, object state, uint[] data, ReallocationPolicy policy)
        {
            // Buffered UInt32 Begin, passing the caller's array and policy to the async result.
            return new CounterMemoryOptimizedMultiSampleUInt32ReadAsyncResult(this.SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state, data, policy);
        }

        public virtual IAsyncResult BeginReadMultiSampleUInt32(int numberOfSamples, AsyncCallback callback, object state)
        {
            return new CounterMultiSampleUInt32ReadAsyncResult(this.SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state);
        }

        [CLSCompliant(false)]
        public virtual uint[] EndReadMultiSampleUInt32(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead)
        {
            // Accepts only the memory-optimized UInt32 result.
            CounterMemoryOptimizedMultiSampleUInt32ReadAsyncResult counterAsyncResult = asyncResult as CounterMemoryOptimizedMultiSampleUInt32ReadAsyncResult;
            if (counterAsyncResult == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return counterAsyncResult.End(ref actualNumberOfSamplesRead);
        }

        [CLSCompliant(false)]
        public virtual uint[] EndReadMultiSampleUInt32(IAsyncResult asyncResult)
        {
            // Accepts only the allocating UInt32 result.
            CounterMultiSampleUInt32ReadAsyncResult counterAsyncResult = asyncResult as CounterMultiSampleUInt32ReadAsyncResult;
            if (counterAsyncResult == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return counterAsyncResult.End();
        }

        public virtual IAsyncResult BeginReadMultiSamplePulseFrequency(int numberOfSamples, AsyncCallback callback, object state, CIDataFrequency[] data, ReallocationPolicy policy)
        {
            // Buffered frequency Begin; the array and policy go straight to the async result.
            return new CounterMemoryOptimizedMultiSampleFrequencyReadAsyncResult(this.SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state, data, policy);
        }

        public virtual IAsyncResult BeginReadMultiSamplePulseFrequency(int numberOfSamples, AsyncCallback callback, object state)
        {
            return new CounterMultiSampleFrequencyReadAsyncResult(this.SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state);
        }

        public virtual CIDataFrequency[] EndReadMultiSamplePulseFrequency(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead)
        {
            // Accepts only a result made by the buffered frequency Begin.
            CounterMemoryOptimizedMultiSampleFrequencyReadAsyncResult counterAsyncResult = asyncResult as CounterMemoryOptimizedMultiSampleFrequencyReadAsyncResult;
            if (counterAsyncResult == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return counterAsyncResult.End(ref actualNumberOfSamplesRead);
        }

        public virtual CIDataFrequency[] EndReadMultiSamplePulseFrequency(IAsyncResult asyncResult)
        {
            // Accepts only a result made by the allocating frequency Begin.
            CounterMultiSampleFrequencyReadAsyncResult counterAsyncResult = asyncResult as CounterMultiSampleFrequencyReadAsyncResult;
            if (counterAsyncResult == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return counterAsyncResult.End();
        }

        public virtual IAsyncResult BeginReadMultiSamplePulseTime(int numberOfSamples, AsyncCallback callback, object state, CIDataTime[] data, ReallocationPolicy policy)
        {
            // Buffered time Begin; no checks are made on the array here.
            return new CounterMemoryOptimizedMultiSampleTimeReadAsyncResult(this.SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state, data, policy);
        }

        public virtual IAsyncResult BeginReadMultiSamplePulseTime(int numberOfSamples, AsyncCallback callback, object state)
        {
            return new CounterMultiSampleTimeReadAsyncResult(this.SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state);
        }

        public virtual CIDataTime[] EndReadMultiSamplePulseTime(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead)
        {
            // Accepts only a result made by the buffered time Begin.
            CounterMemoryOptimizedMultiSampleTimeReadAsyncResult counterAsyncResult = asyncResult as CounterMemoryOptimizedMultiSampleTimeReadAsyncResult;
            if (counterAsyncResult == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return counterAsyncResult.End(ref actualNumberOfSamplesRead);
        }

        public virtual CIDataTime[] EndReadMultiSamplePulseTime(IAsyncResult asyncResult)
        {
            // Accepts only a result made by the allocating time Begin.
            CounterMultiSampleTimeReadAsyncResult counterAsyncResult = asyncResult as CounterMultiSampleTimeReadAsyncResult;
            if (counterAsyncResult == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return counterAsyncResult.End();
        }

        public virtual IAsyncResult BeginReadMultiSamplePulseTicks(int numberOfSamples, AsyncCallback callback, object state, CIDataTicks[] data, ReallocationPolicy policy)
        {
            // Buffered ticks Begin; the array and policy go straight to the async result.
            return new CounterMemoryOptimizedMultiSampleTicksReadAsyncResult(this.SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state, data, policy);
        }

        public virtual IAsyncResult BeginReadMultiSamplePulseTicks(int numberOfSamples, AsyncCallback callback, object state)
        {
            return new CounterMultiSampleTicksReadAsyncResult(this.SynchronizeCallbacks, m_owner, this, numberOfSamples, callback, state);
        }

        public virtual CIDataTicks[] EndReadMultiSamplePulseTicks(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead)
        {
            // Accepts only a result made by the buffered ticks Begin.
            CounterMemoryOptimizedMultiSampleTicksReadAsyncResult counterAsyncResult = asyncResult as CounterMemoryOptimizedMultiSampleTicksReadAsyncResult;
            if (counterAsyncResult == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return counterAsyncResult.End(ref actualNumberOfSamplesRead);
        }

        public virtual CIDataTicks[] EndReadMultiSamplePulseTicks(IAsyncResult asyncResult)
        {
            // Accepts only a result made by the allocating ticks Begin.
            CounterMultiSampleTicksReadAsyncResult counterAsyncResult = asyncResult as CounterMultiSampleTicksReadAsyncResult;
            if (counterAsyncResult == null)
            {
                throw ExceptionBuilder.InvalidIAsyncResult();
            }
            return counterAsyncResult.End();
        }

        /// <summary>
        /// The U1 marshaling attributes fix the bool to one byte whenever the getter's return or
        /// the setter's value crosses into unmanaged code.
        /// </summary>
        public virtual bool SynchronizeCallbacks
        {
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
    }
}
