namespace NationalInstruments.DAQmx
{
    using System;
    using System.Linq;

    using System.ComponentModel;

    using System.Runtime.InteropServices;

    using NationalInstruments;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Reads a single digital sample from a single digital line (a lowest-level digital terminal) or multiple digital ports.
    /// 
    /// </summary>
    public class DigitalSingleChannelReader : MarshalByRefObject, ISynchronizeCallbacks, ISupportSynchronizationContext
    {
        /// <summary>
        /// Every public member forwards to this object. It is set only in the constructor, so a
        /// reader is tied for its whole life to the stream it was built with.
        /// </summary>
        private NationalInstruments.Restricted.IDigitalSingleChannelReader m_pImpl;

        /// <summary>
        /// Constructs an instance of this class with the specified <see cref="NationalInstruments.DAQmx.DaqStream"/>.
        /// 
        /// </summary>
        public DigitalSingleChannelReader(DaqStream stream)
        {
            // GetService returns object, so the explicit cast is needed. If the stream hands back
            // a different type, the cast throws InvalidCastException here, at construction. If it
            // returns null, the cast passes and the first read throws NullReferenceException
            // instead.
            m_pImpl = (NationalInstruments.Restricted.IDigitalSingleChannelReader)stream.GetService(NationalInstruments.DAQmx.Internal.DigitalSingleChannelReaderImpl.Id);
        }

        /// <summary>
        /// Reads a single digital sample from a single digital line.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool ReadSingleSampleSingleLine()
        {
            // The result is marshaled as a one-byte boolean, as set by the attribute on the
            // method, so it keeps that width if this object is reached across a remoting boundary.
            return m_pImpl.ReadSingleSampleSingleLine();
        }

        /// <summary>
        /// Reads a single digital sample from multiple digital lines.
        /// 
        /// </summary>
        /// 
        /// <returns>
        /// Specifies the values of all the digital lines in the channel.
        /// </returns>
        public bool[] ReadSingleSampleMultiLine()
        {
            // A new array comes back on each call. Use MemoryOptimizedReadSingleSampleMultiLine to
            // reuse a buffer instead.
            return m_pImpl.ReadSingleSampleMultiLine();
        }

        /// <summary>
        /// Reads a single digital sample from ports between 0 and 7.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        public byte ReadSingleSamplePortByte()
        {
            // The byte width matches ports between 0 and 7. The wider overloads below exist for
            // the larger port ranges.
            return m_pImpl.ReadSingleSamplePortByte();
        }

        /// <summary>
        /// Reads a single digital sample from ports between 8 and 15.
        /// 
        /// </summary>
        /// 
        /// <returns>
        /// Specifies the values of all the digital lines in the channel.
        /// </returns>
        public short ReadSingleSamplePortInt16()
        {
            // The signed and unsigned 16-bit variants read the same ports. Only the type the bits
            // are exposed as differs, so pick by which one the caller's arithmetic expects.
            return m_pImpl.ReadSingleSamplePortInt16();
        }


        /// <summary>
        /// Reads a single digital sample from ports between 8 and 15.
        /// 
        /// </summary>
        /// 
        /// <returns>
        /// Specifies the values of all the digital lines in the channel.
        /// </returns>
        [CLSCompliant(false)]
        public ushort ReadSingleSamplePortUInt16()
        {
            // ushort is not CLS compliant, hence the attribute. Languages without unsigned types
            // should use the Int16 variant.
            return m_pImpl.ReadSingleSamplePortUInt16();
        }

        /// <summary>
        /// Reads a single digital sample from ports greater than 15.
        /// 
        /// </summary>
        /// 
        /// <returns>
        /// Specifies the values of all the digital lines in the channel.
        /// </returns>
        public int ReadSingleSamplePortInt32()
        {
            // The signed 32-bit form of the widest port read. A port value with the top bit set
            // shows up here as negative.
            return m_pImpl.ReadSingleSamplePortInt32();
        }

        /// <summary>
        /// Reads a single digital sample from ports greater than 15.
        /// 
        /// </summary>
        /// 
        /// <returns>
        /// Specifies the values of all the digital lines in the channel.
        /// </returns>
        [CLSCompliant(false)]
        public uint ReadSingleSamplePortUInt32()
        {
            // uint is not CLS compliant, so this sits beside the Int32 form instead of replacing
            // it.
            return m_pImpl.ReadSingleSamplePortUInt32();
        }
        /// <summary>
        /// Reads one or more digital samples from ports between 0 and 7, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="numberOfSamples">The number of samples in each call to read.</param>
        public byte[] ReadMultiSamplePortByte(int numberOfSamples)
        {
            // numberOfSamples goes through unchecked by this wrapper. Zero, negative or oversized
            // counts are left for the implementation to accept or reject.
            return m_pImpl.ReadMultiSamplePortByte(numberOfSamples);
        }

        /// <summary>
        /// Reads one or more digital samples from ports between 8 and 15, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="numberOfSamples">The number of samples in each call to read.</param>
        public short[] ReadMultiSamplePortInt16(int numberOfSamples)
        {
            // Same contract as the byte form, with a 16-bit signed element per sample.
            return m_pImpl.ReadMultiSamplePortInt16(numberOfSamples);
        }

        /// <summary>
        /// Reads one or more digital samples from ports between 8 and 15, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="numberOfSamples">The number of samples in each call to read.</param>
        [CLSCompliant(false)]
        public ushort[] ReadMultiSamplePortUInt16(int numberOfSamples)
        {
            // Same contract as the Int16 form, with unsigned elements. It is kept as a separate
            // method because unsigned types are not CLS compliant.
            return m_pImpl.ReadMultiSamplePortUInt16(numberOfSamples);
        }
        /// <summary>
        /// Reads one or more digital samples from ports greater than 15, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="numberOfSamples">The number of samples in each call to read.</param>
        public int[] ReadMultiSamplePortInt32(int numberOfSamples)
        {
            // Same contract as the byte form, with a 32-bit signed element per sample.
            return m_pImpl.ReadMultiSamplePortInt32(numberOfSamples);
        }

        /// <summary>
        /// Reads one or more digital samples from ports greater than 15, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="numberOfSamples">The number of samples in each call to read.</param>
        [CLSCompliant(false)]
        public uint[] ReadMultiSamplePortUInt32(int numberOfSamples)
        {
            // Same contract as the Int32 form, with unsigned elements.
            return m_pImpl.ReadMultiSamplePortUInt32(numberOfSamples);
        }

        /// <summary>
        /// Reads a waveform containing the specified duration of time.
        /// 
        /// </summary>
        /// 
        /// <returns>the waveform</returns>
        /// 
        /// <param name="duration">Specifies the method waits to receive a duration of data before that timeout is reached.</param>
        public DigitalWaveform ReadWaveform(TimeSpan duration)
        {
            // The length is given as time, not as a sample count. The number of samples that make
            // up that span is worked out by the implementation.
            return m_pImpl.ReadWaveform(duration);
        }

        /// <summary>
        /// Reads a waveform containing the specified number of samples.
        /// 
        /// </summary>
        /// 
        /// <returns>the waveform</returns>
        /// 
        /// <param name="numberOfSamples">Specifies the number of samples of data to read.</param>
        public DigitalWaveform ReadWaveform(int numberOfSamples)
        {
            // A sample-count overload beside the TimeSpan one. Callers pick by whether they know
            // the count or the span.
            return m_pImpl.ReadWaveform(numberOfSamples);
        }


        #region Memory Optimized Overloads

        /// <summary>
        /// Reads a single digital sample from multiple digital lines.
        /// 
        /// </summary>
        /// 
        /// <returns>
        /// Specifies the values of all the digital lines in the channel.
        /// </returns>
        /// 
        /// <param name="data">Specifies advance storage to hold the return data.</param>
        public bool[] MemoryOptimizedReadSingleSampleMultiLine(bool[] data)
        {
            // The caller's array goes in by value. The returned array is the one to use, because
            // this wrapper cannot swap the caller's reference.
            return m_pImpl.ReadSingleSampleMultiLine(data);
        }

        /// <summary>
        /// Reads one or more digital samples from ports between 0 and 7, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="numberOfSamples">The number of samples in each call to read.</param><param name="data">Specifies advance storage to hold the return data</param><param name="policy">specifies the reallocation policy to use if the data is of inadequate size.</param><param name="actualNumberOfSamplesRead">The <see cref="MemoryOptimizedReadMultiSamplePortByte"/> count of analog samples this method was able to read into the array, up to the given size.</param>
        public byte[] MemoryOptimizedReadMultiSamplePortByte(int numberOfSamples, ref byte[] data, ReallocationPolicy policy, out int actualNumberOfSamplesRead)
        {
            // C# requires an out parameter to be definitely assigned before it can be passed on as
            // ref. Without this line the call below would not compile. Zero is also what the
            // caller sees if the implementation never writes the count.
            actualNumberOfSamplesRead = 0;
            // data is passed by ref, so the implementation may replace the caller's array, for
            // example when it is too small for the policy. The caller's variable then points at
            // the new array.
            return m_pImpl.ReadMultiSamplePortByte(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Reads one or more digital samples from ports between 0 and 7, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="data">Specifies advance storage to hold the return data</param><param name="actualNumberOfSamplesRead">The <see cref="MemoryOptimizedReadMultiSamplePortByte"/> count of analog samples this method was able to read into the array, up to the given size.</param>
        public byte[] MemoryOptimizedReadMultiSamplePortByte(int numberOfSamples, ref byte[] data, out int actualNumberOfSamplesRead)
        {
            // Assigned for the same definite-assignment reason as in the overload with a policy
            // argument.
            actualNumberOfSamplesRead = 0;
            // Leaving out policy means ReallocationPolicy.ToGrow. Keep this default the same
            // across every memory-optimized overload so that they behave alike.
            return m_pImpl.ReadMultiSamplePortByte(numberOfSamples, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Reads one or more digital samples from ports between 8 and 15, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="numberOfSamples">The number of samples in each call to read.</param><param name="data">Specifies advance storage to hold the return data</param><param name="policy">specifies the reallocation policy to use if the data is of inadequate size.</param><param name="actualNumberOfSamplesRead">The <see cref="MemoryOptimizedReadMultiSamplePortUInt16"/> count of analog samples this method was able to read into the array, up to the given size.</param>
        [CLSCompliant(false)]
        public ushort[] MemoryOptimizedReadMultiSamplePortUInt16(int numberOfSamples, ref ushort[] data, ReallocationPolicy policy, out int actualNumberOfSamplesRead)
        {
            // Must be assigned before being passed by ref, as in the byte form.
            actualNumberOfSamplesRead = 0;
            // The caller's array may be replaced through ref, depending on policy and on the
            // array's size.
            return m_pImpl.ReadMultiSamplePortUInt16(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Reads one or more digital samples from ports between 8 and 15, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="data">Specifies advance storage to hold the return data</param><param name="actualNumberOfSamplesRead">The <see cref="MemoryOptimizedReadMultiSamplePortUInt16"/> count of analog samples this method was able to read into the array, up to the given size.</param>
        [CLSCompliant(false)]
        public ushort[] MemoryOptimizedReadMultiSamplePortUInt16(int numberOfSamples, ref ushort[] data, out int actualNumberOfSamplesRead)
        {
            // Must be assigned before being passed by ref, as in the byte form.
            actualNumberOfSamplesRead = 0;
            // The default policy is ToGrow, matching the other overloads without a policy
            // argument.
            return m_pImpl.ReadMultiSamplePortUInt16(numberOfSamples, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Reads one or more digital samples from ports greater than 15, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="numberOfSamples">The number of samples in each call to read.</param><param name="data">Specifies advance storage to hold the return data</param><param name="policy">specifies the reallocation policy to use if the data is of inadequate size.</param><param name="actualNumberOfSamplesRead">The <see cref="MemoryOptimizedReadMultiSamplePortInt32"/> count of analog samples this method was able to read into the array, up to the given size.</param>
        public int[] MemoryOptimizedReadMultiSamplePortInt32(int numberOfSamples, ref int[] data, ReallocationPolicy policy, out int actualNumberOfSamplesRead)
        {
            // Must be assigned before being passed by ref, as in the byte form.
            actualNumberOfSamplesRead = 0;
            // The caller's array may be replaced through ref, depending on policy and on the
            // array's size.
            return m_pImpl.ReadMultiSamplePortInt32(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Reads one or more digital samples from ports greater than 15, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="data">Specifies advance storage to hold the return data</param><param name="actualNumberOfSamplesRead">The <see cref="MemoryOptimizedReadMultiSamplePortInt32"/> count of analog samples this method was able to read into the array, up to the given size.</param>
        public int[] MemoryOptimizedReadMultiSamplePortInt32(int numberOfSamples, ref int[] data, out int actualNumberOfSamplesRead)
        {
            // Must be assigned before being passed by ref, as in the byte form.
            actualNumberOfSamplesRead = 0;
            // The default policy is ToGrow, matching the other overloads without a policy
            // argument.
            return m_pImpl.ReadMultiSamplePortInt32(numberOfSamples, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Reads one or more digital samples from ports greater than 15, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="numberOfSamples">The number of samples in each call to read.</param><param name="data">Specifies advance storage to hold the return data</param><param name="policy">specifies the reallocation policy to use if the data is of inadequate size.</param><param name="actualNumberOfSamplesRead">The <see cref="MemoryOptimizedReadMultiSamplePortUInt32"/> count of analog samples this method was able to read into the array, up to the given size.</param>
        [CLSCompliant(false)]
        public uint[] MemoryOptimizedReadMultiSamplePortUInt32(int numberOfSamples, ref uint[] data, ReallocationPolicy policy, out int actualNumberOfSamplesRead)
        {
            // Must be assigned before being passed by ref, as in the byte form.
            actualNumberOfSamplesRead = 0;
            // The caller's array may be replaced through ref, depending on policy and on the
            // array's size.
            return m_pImpl.ReadMultiSamplePortUInt32(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Reads one or more digital samples from ports greater than 15, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="data">Specifies advance storage to hold the return data</param><param name="actualNumberOfSamplesRead">The <see cref="MemoryOptimizedReadMultiSamplePortUInt32"/> count of analog samples this method was able to read into the array, up to the given size.</param>
        [CLSCompliant(false)]
        public uint[] MemoryOptimizedReadMultiSamplePortUInt32(int numberOfSamples, ref uint[] data, out int actualNumberOfSamplesRead)
        {
            // Must be assigned before being passed by ref, as in the byte form.
            actualNumberOfSamplesRead = 0;
            // The default policy is ToGrow, matching the other overloads without a policy
            // argument.
            return m_pImpl.ReadMultiSamplePortUInt32(numberOfSamples, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesRead);
        }
        #endregion

        #region Async Methods

        /// <summary>
        /// Reads a single digital sample from a single digital line asynchronously.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// <param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginReadSingleSampleSingleLine(AsyncCallback callback, object state)
        {
            // This follows the Begin/End pattern of IAsyncResult. Each Begin must be paired with
            // the End method of the same shape, which collects the result.
            return m_pImpl.BeginReadSingleSampleSingleLine(callback, state);
        }

        /// <summary>
        /// Ends the asynchronous read digital single sample single line operation and waits for it to complete.
        /// 
        /// </summary>
        /// 
        /// <param name="asyncResult">Represents an asynchronous read operation that might not be completed. </param>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool EndReadSingleSampleSingleLine(IAsyncResult asyncResult)
        {
            // The asyncResult must come from BeginReadSingleSampleSingleLine on this reader. The
            // result is marshaled as one byte, as in the synchronous form.
            return m_pImpl.EndReadSingleSampleSingleLine(asyncResult);
        }

        /// <summary>
        /// Reads a single digital sample from multiple digital lines asynchronously.
        /// 
        /// </summary>
        /// 
        /// <returns>
        /// Specifies the values of all the digital lines in the channel.
        /// </returns>
        /// <param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginReadSingleSampleMultiLine(AsyncCallback callback, object state)
        {
            // Pair this with EndReadSingleSampleMultiLine.
            return m_pImpl.BeginReadSingleSampleMultiLine(callback, state);
        }

        /// <summary>
        /// Ends the asynchronous read digital single sample multi line operation and waits for it to complete.
        /// 
        /// </summary>
        /// 
        /// <returns>
        /// Specifies the values of all the digital lines in the channel.
        /// </returns>
        /// <param name="asyncResult">Represents an asynchronous read operation that might not be completed. </param>
        public bool[] EndReadSingleSampleMultiLine(IAsyncResult asyncResult)
        {
            // The same End serves the plain Begin and the memory-optimized Begin, since
            // EndMemoryOptimizedReadSingleSampleMultiLine forwards to this same implementation
            // call.
            return m_pImpl.EndReadSingleSampleMultiLine(asyncResult);
        }

        /// <summary>
        /// Reads a single digital sample from ports between 0 and 7 asynchronously.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// <param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginReadSingleSamplePortByte(AsyncCallback callback, object state)
        {
            // Pair this with EndReadSingleSamplePortByte.
            return m_pImpl.BeginReadSingleSamplePortByte(callback, state);
        }

        /// <summary>
        /// Ends the asynchronous read digital single sample port byte operation and waits for it to complete.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// <param name="asyncResult">Represents an asynchronous read operation that might not be completed. </param>
        public byte EndReadSingleSamplePortByte(IAsyncResult asyncResult)
        {
            // The asyncResult must come from BeginReadSingleSamplePortByte.
            return m_pImpl.EndReadSingleSamplePortByte(asyncResult);
        }

        /// <summary>
        /// Reads a single digital sample from ports between 8 and 15 asynchronously.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// <param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginReadSingleSamplePortInt16(AsyncCallback callback, object state)
        {
            // Pair this with EndReadSingleSamplePortInt16.
            return m_pImpl.BeginReadSingleSamplePortInt16(callback, state);
        }

        /// <summary>
        /// Ends the asynchronous read digital single sample port int16 operation and waits for it to complete.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// <param name="asyncResult">Represents an asynchronous read operation that might not be completed. </param>
        public short EndReadSingleSamplePortInt16(IAsyncResult asyncResult)
        {
            // The asyncResult must come from BeginReadSingleSamplePortInt16.
            return m_pImpl.EndReadSingleSamplePortInt16(asyncResult);
        }

        /// <summary>
        /// Reads a single digital sample from ports between 8 and 15 asynchronously.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// <param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginReadSingleSamplePortUInt16(AsyncCallback callback, object state)
        {
            // Pair this with EndReadSingleSamplePortUInt16.
            return m_pImpl.BeginReadSingleSamplePortUInt16(callback, state);
        }

        /// <summary>
        /// Ends the asynchronous read digital single sample port uint16 operation and waits for it to complete.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// <param name="asyncResult">Represents an asynchronous read operation that might not be completed. </param>
        [CLSCompliant(false)]
        public ushort EndReadSingleSamplePortUInt16(IAsyncResult asyncResult)
        {
            // The asyncResult must come from BeginReadSingleSamplePortUInt16.
            return m_pImpl.EndReadSingleSamplePortUInt16(asyncResult);
        }
        /// <summary>
        /// Reads a single digital sample from ports greater than 15 asynchronously.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// <param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginReadSingleSamplePortInt32(AsyncCallback callback, object state)
        {
            // Pair this with EndReadSingleSamplePortInt32.
            return m_pImpl.BeginReadSingleSamplePortInt32(callback, state);
        }

        /// <summary>
        /// Ends the asynchronous read digital single sample port int32 operation and waits for it to complete.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// <param name="asyncResult">Represents an asynchronous read operation that might not be completed. </param>
        public int EndReadSingleSamplePortInt32(IAsyncResult asyncResult)
        {
            // The asyncResult must come from BeginReadSingleSamplePortInt32.
            return m_pImpl.EndReadSingleSamplePortInt32(asyncResult);
        }

        /// <summary>
        /// Reads a single digital sample from ports greater than 15 asynchronously.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// <param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginReadSingleSamplePortUInt32(AsyncCallback callback, object state)
        {
            // Pair this with EndReadSingleSamplePortUInt32.
            return m_pImpl.BeginReadSingleSamplePortUInt32(callback, state);
        }

        /// <summary>
        /// Ends the asynchronous read digital single sample port uint32 operation and waits for it to complete.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// <param name="asyncResult">Represents an asynchronous read operation that might not be completed. </param>
        [CLSCompliant(false)]
        public uint EndReadSingleSamplePortUInt32(IAsyncResult asyncResult)
        {
            // The asyncResult must come from BeginReadSingleSamplePortUInt32.
            return m_pImpl.EndReadSingleSamplePortUInt32(asyncResult);
        }
        /// <summary>
        /// Reads one or more digital samples from ports between 0 and 7, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="numberOfSamples">The number of samples in each call to read.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginReadMultiSamplePortByte(int numberOfSamples, AsyncCallback callback, object state)
        {
            // The sample count is fixed when the operation begins. The End call only collects the
            // result.
            return m_pImpl.BeginReadMultiSamplePortByte(numberOfSamples, callback, state);
        }

        /// <summary>
        /// Ends the asynchronous read digital multi sample port byte operation and waits for it to complete.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// <param name="asyncResult">Represents an asynchronous read operation that might not be completed. </param>
        public byte[] EndReadMultiSamplePortByte(IAsyncResult asyncResult)
        {
            // The asyncResult must come from BeginReadMultiSamplePortByte.
            return m_pImpl.EndReadMultiSamplePortByte(asyncResult);
        }

        /// <summary>
        /// Reads one or more digital samples from ports between 8 and 15, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="numberOfSamples">The number of samples in each call to read.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginReadMultiSamplePortInt16(int numberOfSamples, AsyncCallback callback, object state)
        {
            // Pair this with EndReadMultiSamplePortInt16.
            return m_pImpl.BeginReadMultiSamplePortInt16(numberOfSamples, callback, state);
        }

        /// <summary>
        /// Ends the asynchronous read digital multi sample port int16 operation and waits for it to complete.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// <param name="asyncResult">Represents an asynchronous read operation that might not be completed. </param>
        public short[] EndReadMultiSamplePortInt16(IAsyncResult asyncResult)
        {
            // The asyncResult must come from BeginReadMultiSamplePortInt16.
            return m_pImpl.EndReadMultiSamplePortInt16(asyncResult);
        }

        /// <summary>
        /// Reads one or more digital samples from ports between 8 and 15, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="numberOfSamples">The number of samples in each call to read.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginReadMultiSamplePortUInt16(int numberOfSamples, AsyncCallback callback, object state)
        {
            // Pair this with EndReadMultiSamplePortUInt16.
            return m_pImpl.BeginReadMultiSamplePortUInt16(numberOfSamples, callback, state);
        }

        /// <summary>
        /// Ends the asynchronous read digital multi sample port uint16 operation and waits for it to complete.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// <param name="asyncResult">Represents an asynchronous read operation that might not be completed. </param>
        [CLSCompliant(false)]
        public ushort[] EndReadMultiSamplePortUInt16(IAsyncResult asyncResult)
        {
            // The asyncResult must come from BeginReadMultiSamplePortUInt16.
            return m_pImpl.EndReadMultiSamplePortUInt16(asyncResult);
        }

        /// <summary>
        /// Reads one or more digital samples from ports greater than 15, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="numberOfSamples">The number of samples in each call to read.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginReadMultiSamplePortInt32(int numberOfSamples, AsyncCallback callback, object state)
        {
            // Pair this with EndReadMultiSamplePortInt32.
            return m_pImpl.BeginReadMultiSamplePortInt32(numberOfSamples, callback, state);
        }

        /// <summary>
        /// Ends the asynchronous read digital multi sample port int32 operation and waits for it to complete.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// <param name="asyncResult">Represents an asynchronous read operation that might not be completed. </param>
        public int[] EndReadMultiSamplePortInt32(IAsyncResult asyncResult)
        {
            // The asyncResult must come from BeginReadMultiSamplePortInt32.
            return m_pImpl.EndReadMultiSamplePortInt32(asyncResult);
        }

        /// <summary>
        /// Reads one or more digital samples from ports greater than 15, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="numberOfSamples">The number of samples in each call to read.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginReadMultiSamplePortUInt32(int numberOfSamples, AsyncCallback callback, object state)
        {
            // Pair this with EndReadMultiSamplePortUInt32.
            return m_pImpl.BeginReadMultiSamplePortUInt32(numberOfSamples, callback, state);
        }

        /// <summary>
        /// Ends the asynchronous read digital multi sample port uint32 operation and waits for it to complete.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// <param name="asyncResult">Represents an asynchronous read operation that might not be completed. </param>
        [CLSCompliant(false)]
        public uint[] EndReadMultiSamplePortUInt32(IAsyncResult asyncResult)
        {
            // The asyncResult must come from BeginReadMultiSamplePortUInt32.
            return m_pImpl.EndReadMultiSamplePortUInt32(asyncResult);
        }

        /// <summary>
        /// Reads a waveform containing the specified duration of time asynchronously.
        /// 
        /// </summary>
        /// 
        /// <param name="duration">Specifies the method waits to receive a duration of data before that timeout is reached.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginReadWaveform(TimeSpan duration, AsyncCallback callback, object state)
        {
            // Both waveform Begin overloads end through the single EndReadWaveform.
            return m_pImpl.BeginReadWaveform(duration, callback, state);
        }

        /// <summary>
        /// Reads a waveform containing the specified number of samples asynchronously.
        /// 
        /// </summary>
        /// 
        /// <param name="numberOfSamples">Specifies the number of samples of data to read.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginReadWaveform(int numberOfSamples, AsyncCallback callback, object state)
        {
            // The count-based start. It is collected with the same EndReadWaveform as the TimeSpan
            // form.
            return m_pImpl.BeginReadWaveform(numberOfSamples, callback, state);
        }

        /// <summary>
        /// Ends the asynchronous waveform operation and waits for it to complete.
        /// 
        /// </summary>
        /// 
        /// <returns>the waveform</returns>
        /// <param name="asyncResult">Represents an asynchronous read operation that might not be completed. </param>
        public DigitalWaveform EndReadWaveform(IAsyncResult asyncResult)
        {
            // Accepts results from either BeginReadWaveform overload.
            return m_pImpl.EndReadWaveform(asyncResult);
        }

        #endregion // Async Methods

        #region Memory Optimized Async Methods
        /// <summary>
        /// Reads a single digital sample from multiple digital lines asynchronously.
        /// 
        /// </summary>
        /// <param name="data">Specifies advance storage to hold the return data.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param>
        public IAsyncResult BeginMemoryOptimizedReadSingleSampleMultiLine(AsyncCallback callback, object state, bool[] data)
        {
            // Here the buffer is the last parameter, after callback and state, not the first. Keep
            // that order in mind when adding overloads.
            return m_pImpl.BeginReadSingleSampleMultiLine(callback, state, data);
        }

        /// <summary>
        /// Ends the memory optimized read digital single sample multi line operation and waits for it to complete.
        /// 
        /// </summary>
        /// 
        /// <returns>
        /// Specifies the values of all the digital lines in the channel.
        /// </returns>
        /// <param name="asyncResult">Represents an asynchronous read operation that might not be completed. </param>
        public bool[] EndMemoryOptimizedReadSingleSampleMultiLine(IAsyncResult asyncResult)
        {
            // This forwards to the same implementation End as EndReadSingleSampleMultiLine. The
            // filled array, or a replacement, comes back as the return value.
            return m_pImpl.EndReadSingleSampleMultiLine(asyncResult);
        }

        /// <summary>
        /// . Reads one or more digital samples from ports between 0 and 7, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="numberOfSamples">The number of samples in each call to read.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param><param name="data">Specifies advance storage to hold the return data.</param><param name="policy">Specifies the reallocation policy to use if the data is of inadequate size.</param>
        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePortByte(int numberOfSamples, AsyncCallback callback, object state, byte[] data, ReallocationPolicy policy)
        {
            // data is passed by value, so a larger array made under policy cannot reach the
            // caller's variable. Take the array returned from the matching End call.
            return m_pImpl.BeginReadMultiSamplePortByte(numberOfSamples, callback, state, data, policy);
        }

        /// <summary>
        /// Reads one or more digital samples from ports between 0 and 7, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="numberOfSamples">The number of samples in each call to read.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param><param name="data">Specifies advance storage to hold the return data.</param>
        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePortByte(int numberOfSamples, AsyncCallback callback, object state, byte[] data)
        {
            // The default policy is ToGrow, matching the synchronous overloads.
            return m_pImpl.BeginReadMultiSamplePortByte(numberOfSamples, callback, state, data, ReallocationPolicy.ToGrow);
        }

        /// <summary>
        /// Ends the memory optimized read digital multi sample port byte operation and waits for it to complete.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// <param name="asyncResult">Represents an asynchronous read operation that might not be completed. </param><param name="actualNumberOfSamplesRead">The count of analog samples this method was able to read into the array, up to the given size.</param>
        public byte[] EndMemoryOptimizedReadMultiSamplePortByte(IAsyncResult asyncResult, out int actualNumberOfSamplesRead)
        {
            // Must be assigned before being passed by ref. The count is known only once the
            // operation completes, so it is reported here and not in Begin.
            actualNumberOfSamplesRead = 0;
            // The returned array may not be the one handed to Begin, so always use the return
            // value.
            return m_pImpl.EndReadMultiSamplePortByte(asyncResult, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Reads one or more digital samples from ports between 8 and 15, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="numberOfSamples">The number of samples in each call to read.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param><param name="data">Specifies advance storage to hold the return data.</param><param name="policy">Specifies the reallocation policy to use if the data is of inadequate size.</param>
        [CLSCompliant(false)]
        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePortUInt16(int numberOfSamples, AsyncCallback callback, object state, ushort[] data, ReallocationPolicy policy)
        {
            // data is passed by value, so take the resulting array from
            // EndMemoryOptimizedReadMultiSamplePortUInt16.
            return m_pImpl.BeginReadMultiSamplePortUInt16(numberOfSamples, callback, state, data, policy);
        }

        /// <summary>
        /// Reads one or more digital samples from ports between 8 and 15, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="numberOfSamples">The number of samples in each call to read.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param><param name="data">Specifies advance storage to hold the return data.</param>
        [CLSCompliant(false)]
        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePortUInt16(int numberOfSamples, AsyncCallback callback, object state, ushort[] data)
        {
            // The default policy is ToGrow.
            return m_pImpl.BeginReadMultiSamplePortUInt16(numberOfSamples, callback, state, data, ReallocationPolicy.ToGrow);
        }

        /// <summary>
        /// Reads one or more digital samples from ports greater than 15, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="numberOfSamples">The number of samples in each call to read.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param><param name="data">Specifies advance storage to hold the return data.</param><param name="policy">Specifies the reallocation policy to use if the data is of inadequate size.</param>
        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePortInt32(int numberOfSamples, AsyncCallback callback, object state, int[] data, ReallocationPolicy policy)
        {
            // data is passed by value, so take the resulting array from
            // EndMemoryOptimizedReadMultiSamplePortInt32.
            return m_pImpl.BeginReadMultiSamplePortInt32(numberOfSamples, callback, state, data, policy);
        }

        /// <summary>
        /// Reads one or more digital samples from ports greater than 15, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="numberOfSamples">The number of samples in each call to read.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param><param name="data">Specifies advance storage to hold the return data.</param>
        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePortInt32(int numberOfSamples, AsyncCallback callback, object state, int[] data)
        {
            // The default policy is ToGrow.
            return m_pImpl.BeginReadMultiSamplePortInt32(numberOfSamples, callback, state, data, ReallocationPolicy.ToGrow);
        }

        /// <summary>
        /// Ends the memory optimized read digital multi sample port uint16 operation and waits for it to complete.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// <param name="asyncResult">Represents an asynchronous read operation that might not be completed. </param><param name="actualNumberOfSamplesRead">The <see cref="EndMemoryOptimizedReadMultiSamplePortUInt16"/> count of analog samples this method was able to read into the array, up to the given size.</param>
        [CLSCompliant(false)]
        public ushort[] EndMemoryOptimizedReadMultiSamplePortUInt16(IAsyncResult asyncResult, out int actualNumberOfSamplesRead)
        {
            // Must be assigned before being passed by ref.
            actualNumberOfSamplesRead = 0;
            // The returned array, not the one given to Begin, holds the samples.
            return m_pImpl.EndReadMultiSamplePortUInt16(asyncResult, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Ends the memory optimized read digital multi sample port int32 operation and waits for it to complete.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// <param name="asyncResult">Represents an asynchronous read operation that might not be completed. </param><param name="actualNumberOfSamplesRead">The <see cref="EndMemoryOptimizedReadMultiSamplePortInt32"/> count of analog samples this method was able to read into the array, up to the given size.</param>
        public int[] EndMemoryOptimizedReadMultiSamplePortInt32(IAsyncResult asyncResult, out int actualNumberOfSamplesRead)
        {
            // Must be assigned before being passed by ref.
            actualNumberOfSamplesRead = 0;
            // The returned array, not the one given to Begin, holds the samples.
            return m_pImpl.EndReadMultiSamplePortInt32(asyncResult, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Reads one or more digital samples from ports greater than 15, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="numberOfSamples">The number of samples in each call to read.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param><param name="data">Specifies advance storage to hold the return data.</param><param name="policy">Specifies the reallocation policy to use if the data is of inadequate size.</param>
        [CLSCompliant(false)]
        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePortUInt32(int numberOfSamples, AsyncCallback callback, object state, uint[] data, ReallocationPolicy policy)
        {
            // data is passed by value, so take the resulting array from
            // EndMemoryOptimizedReadMultiSamplePortUInt32.
            return m_pImpl.BeginReadMultiSamplePortUInt32(numberOfSamples, callback, state, data, policy);
        }

        /// <summary>
        /// Reads one or more digital samples from ports greater than 15, this method is overloaded.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// 
        /// <param name="numberOfSamples">The number of samples in each call to read.</param><param name="callback">Specifies the method to invoke when the asynchronous operation is completed.</param><param name="state">Specifies an application-defined object to pass to the callback method, typically containing state (for example, the task object). </param><param name="data">Specifies advance storage to hold the return data.</param>
        [CLSCompliant(false)]
        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePortUInt32(int numberOfSamples, AsyncCallback callback, object state, uint[] data)
        {
            // The default policy is ToGrow.
            return m_pImpl.BeginReadMultiSamplePortUInt32(numberOfSamples, callback, state, data, ReallocationPolicy.ToGrow);
        }

        /// <summary>
        /// Ends the memory optimized read digital multi sample port uint32 operation and waits for it to complete.
        /// 
        /// </summary>
        /// 
        /// <returns>Specifies the values of all the digital lines in the channel.</returns>
        /// <param name="asyncResult">Represents an asynchronous read operation that might not be completed. </param><param name="actualNumberOfSamplesRead">The <see cref="EndMemoryOptimizedReadMultiSamplePortUInt32"/> count of analog samples this method was able to read into the array, up to the given size.</param>
        [CLSCompliant(false)]
        public uint[] EndMemoryOptimizedReadMultiSamplePortUInt32(IAsyncResult asyncResult, out int actualNumberOfSamplesRead)
        {
            // Must be assigned before being passed by ref.
            actualNumberOfSamplesRead = 0;
            // The returned array, not the one given to Begin, holds the samples.
            return m_pImpl.EndReadMultiSamplePortUInt32(asyncResult, ref actualNumberOfSamplesRead);
        }

        #endregion // Memory Optimized Async Methods

        #region Common boilerplate
        /// <summary>
        /// Represents the synchronizing object to use to marshal event handler calls.
        /// 
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use SynchronizeCallbacks to specify that the object marshals callbacks across threads appropriately.")]
        public virtual ISynchronizeInvoke SynchronizingObject
        {
            // This property is hidden from the editor and marked obsolete. Thread marshaling is
            // controlled by SynchronizeCallbacks.
            get
            {
                // Always null, whatever was assigned before.
                return null;
            }
            // Any value assigned is discarded. Callers must use SynchronizeCallbacks to get
            // callbacks on the UI thread.
            set{}
        }

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="DigitalSingleChannelReader"/> marshals callbacks (event handlers) across threads appropriately.
        /// This feature enables any event handler to update a GUI control, even if the event handler comes from a thread other than the one the GUI control was created on.
        /// 
        /// </summary>
        /// 
        /// <returns>
        /// true if the the reference is to a control that can marshal a call; otherwise, false.
        /// </returns>
        public virtual bool SynchronizeCallbacks
        {
            // The boolean crosses as one byte in both directions, as the attributes on get and set
            // state.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // This wrapper holds no state of its own. The setting lives in the implementation,
                // so readers that share it see each other's changes.
                return m_pImpl.SynchronizeCallbacks;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Set this before calling Begin if the callback must run on the UI thread.
                m_pImpl.SynchronizeCallbacks = value;
            }
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"type>type</see> containing the name of the <see cref="T:NationalInstruments.DAQmx.DigitalSingleChannelReader"/> class. 
        /// 
        /// </summary>
        /// 
        /// <returns>
        /// A <see cref="T:System.String"type>type</see> containing the name of the class.
        /// </returns>
        public override string ToString()
        {
            // This uses the runtime type, so a subclass reports its own name, not
            // DigitalSingleChannelReader.
            return this.GetType().Name;
        }
        #endregion // Common boilerplate
    }
}
