using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Reads samples of counter data or pulses from a counter acquisition.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("This type is deprecated in favor of CounterSingleChannelReader")]
    public class CounterReader : MarshalByRefObject, ISynchronizeCallbacks, ISupportSynchronizationContext
    {
        /// <summary>
        /// Every public member forwards to this object and adds no logic of its own. It is set only
        /// in the constructor and never checked for null.
        /// </summary>
        NationalInstruments.Restricted.ICounterReader m_pImpl;

        /// <summary>
        /// Constructs the counter reader for the specified task.
        /// </summary>
        /// <param name="stream">
        /// A <see cref="T:NationalInstruments.DAQmx.DaqStream"/> object representing the streaming data channel to read.
        /// </param>
        public CounterReader(DaqStream stream)
        {
            // A null stream throws NullReferenceException here. If GetService returns an object of
            // another type, the cast throws InvalidCastException. If it returns null, construction
            // succeeds and the first read throws NullReferenceException instead.
            m_pImpl = (NationalInstruments.Restricted.ICounterReader)(stream.GetService(NationalInstruments.DAQmx.Internal.CounterReaderImpl.Id));
        }

        #region ReadSingleSample
        /// <summary>
        /// Returns a single sample of counter data.
        /// </summary>
        /// <returns>The data in counts.</returns>
        public double ReadSingleSampleDouble()
        {
            // Single-sample reads return whatever the implementation returns. Conversion to the
            // requested number type happens there, not in this class.
            return m_pImpl.ReadSingleSampleDouble();
        }

        /// <summary>
        /// Returns a single sample of counter data.
        /// </summary>
        /// <returns>The data in counts.</returns>
        public int ReadSingleSampleInt32()
        {
            return m_pImpl.ReadSingleSampleInt32();
        }

        /// <summary>
        /// Returns a single sample of counter data.
        /// </summary>
        /// <returns>The data in counts.</returns>
        [CLSCompliant(false)]
        public UInt32 ReadSingleSampleUInt32()
        {
            return m_pImpl.ReadSingleSampleUInt32();
        }

        /// <summary>
        /// Returns a single sample of counter data from a pulse channel.
        /// </summary>
        /// <returns>The data in frequency.</returns>
        public CIDataFrequency ReadSingleSamplePulseFrequency()
        {
            return m_pImpl.ReadSingleSamplePulseFrequency();
        }

        /// <summary>
        /// Returns a single sample of counter data from a pulse channel.
        /// </summary>
        /// <returns>The data in time.</returns>
        public CIDataTime ReadSingleSamplePulseTime()
        {
            return m_pImpl.ReadSingleSamplePulseTime();
        }

        /// <summary>
        /// Returns a single sample of counter data from a pulse channel.
        /// </summary>
        /// <returns>The data in ticks.</returns>
        public CIDataTicks ReadSingleSamplePulseTicks()
        {
            return m_pImpl.ReadSingleSamplePulseTicks();
        }
        #endregion

        #region ReadMultiSample
        /// <summary>
        /// Reads one or more samples of counter data.
        /// </summary>
        /// <param name="numberOfSamples">Specifies the number of samples to read.</param>
        /// <returns>The array of data read.</returns>
        public double[] ReadMultiSampleDouble(Int32 numberOfSamples)
        {
            // The synchronous multi-sample overloads hand numberOfSamples through unchecked. Zero,
            // negative or very large counts are left to the implementation.
            return m_pImpl.ReadMultiSampleDouble(numberOfSamples);
        }

        /// <summary>
        /// Reads one or more samples of counter data.
        /// </summary>
        /// <param name="numberOfSamples">Specifies the number of samples to read.</param>
        /// <returns>The array of data read.</returns>
        public int[] ReadMultiSampleInt32(Int32 numberOfSamples)
        {
            return m_pImpl.ReadMultiSampleInt32(numberOfSamples);
        }

        /// <summary>
        /// Reads one or more samples of counter data.
        /// </summary>
        /// <param name="numberOfSamples">Specifies the number of samples to read.</param>
        /// <returns>The array of data read.</returns>
        [CLSCompliant(false)]
        public UInt32[] ReadMultiSampleUInt32(Int32 numberOfSamples)
        {
            return m_pImpl.ReadMultiSampleUInt32(numberOfSamples);
        }

        /// <summary>
        /// Returns an array of counter data from a pulse channel.
        /// </summary>
        /// <param name="numberOfSamples">
        /// Specifies the number of samples to read.
        /// </param>
        /// <returns>The data in frequency.</returns>
        public CIDataFrequency[] ReadMultiSamplePulseFrequency(Int32 numberOfSamples)
        {
            return m_pImpl.ReadMultiSamplePulseFrequency(numberOfSamples);
        }

        /// <summary>
        /// Returns an array of counter data from a pulse channel.
        /// </summary>
        /// <param name="numberOfSamples">
        /// Specifies the number of samples to read.
        /// </param>
        /// <returns>The data in time.</returns>
        public CIDataTime[] ReadMultiSamplePulseTime(Int32 numberOfSamples)
        {
            return m_pImpl.ReadMultiSamplePulseTime(numberOfSamples);
        }

        /// <summary>
        /// Returns an array of counter data from a pulse channel.
        /// </summary>
        /// <param name="numberOfSamples">
        /// Specifies the number of samples to read.
        /// </param>
        /// <returns>The data in ticks.</returns>
        public CIDataTicks[] ReadMultiSamplePulseTicks(Int32 numberOfSamples)
        {
            return m_pImpl.ReadMultiSamplePulseTicks(numberOfSamples);
        }

        /// <summary>
        /// Reads one or more samples of counter data.
        /// </summary>
        /// <param name="numberOfSamples"> Specifies the number of samples to read.</param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <param name="policy"> Specifies how to attempt to reallocate the array.</param>
        /// <param name="actualNumberOfSamplesRead">
        /// Returns the number of samples actually read.
        /// </param>
        /// <returns>The array of data read.</returns>
        public double[] MemoryOptimizedReadMultiSampleDouble(Int32 numberOfSamples, ref double[] data, ReallocationPolicy policy, out Int32 actualNumberOfSamplesRead)
        {
            // The out parameter must be assigned before it can be passed by ref. The 0 is only a
            // placeholder that the implementation overwrites. If the call throws, the caller gets
            // no value at all.
            actualNumberOfSamplesRead = 0;
            // Because data is passed by ref, the implementation may replace the caller's array
            // with a new one, depending on policy. Callers should use the returned array or the
            // updated variable, and read only the first actualNumberOfSamplesRead elements.
            return m_pImpl.ReadMultiSampleDouble(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Reads one or more samples of counter data.
        /// </summary>
        /// <param name="numberOfSamples"> Specifies the number of samples to read.</param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <param name="actualNumberOfSamplesRead">
        /// Returns the number of samples actually read.
        /// </param>
        /// <returns>The array of data read.</returns>
        public double[] MemoryOptimizedReadMultiSampleDouble(Int32 numberOfSamples, ref double[] data, out Int32 actualNumberOfSamplesRead)
        {
            // The overloads without a policy always pass ReallocationPolicy.ToGrow. Changing that
            // default changes the behaviour of every caller that omits the argument.
            actualNumberOfSamplesRead = 0;
            // Same as the policy overload except for the fixed ToGrow policy.
            return m_pImpl.ReadMultiSampleDouble(numberOfSamples, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Reads one or more samples of counter data.
        /// </summary>
        /// <param name="numberOfSamples"> Specifies the number of samples to read.</param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <param name="policy"> Specifies how to attempt to reallocate the array.</param>
        /// <param name="actualNumberOfSamplesRead">
        /// Returns the number of samples actually read.
        /// </param>
        /// <returns>The array of data read.</returns>
        public Int32[] MemoryOptimizedReadMultiSampleInt32(Int32 numberOfSamples, ref Int32[] data, ReallocationPolicy policy, out Int32 actualNumberOfSamplesRead)
        {
            // The placeholder is needed to satisfy the ref argument; the implementation sets the
            // real count.
            actualNumberOfSamplesRead = 0;
            return m_pImpl.ReadMultiSampleInt32(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Reads one or more samples of counter data.
        /// </summary>
        /// <param name="numberOfSamples"> Specifies the number of samples to read.</param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <param name="actualNumberOfSamplesRead">
        /// Returns the number of samples actually read.
        /// </param>
        /// <returns>The array of data read.</returns>
        public Int32[] MemoryOptimizedReadMultiSampleInt32(Int32 numberOfSamples, ref Int32[] data, out Int32 actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            // The default policy is ToGrow, matching the other overloads without a policy.
            return m_pImpl.ReadMultiSampleInt32(numberOfSamples, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Reads one or more samples of counter data.
        /// </summary>
        /// <param name="numberOfSamples"> Specifies the number of samples to read.</param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <param name="policy"> Specifies how to attempt to reallocate the array.</param>
        /// <param name="actualNumberOfSamplesRead">
        /// Returns the number of samples actually read.
        /// </param>
        /// <returns>The array of data read.</returns>
        [CLSCompliant(false)]
        public UInt32[] MemoryOptimizedReadMultiSampleUInt32(Int32 numberOfSamples, ref UInt32[] data, ReallocationPolicy policy, out Int32 actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.ReadMultiSampleUInt32(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Reads one or more samples of counter data.
        /// </summary>
        /// <param name="numberOfSamples"> Specifies the number of samples to read.</param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <param name="actualNumberOfSamplesRead">
        /// Returns the number of samples actually read.
        /// </param>
        /// <returns>The array of data read.</returns>
        [CLSCompliant(false)]
        public UInt32[] MemoryOptimizedReadMultiSampleUInt32(Int32 numberOfSamples, ref UInt32[] data, out Int32 actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.ReadMultiSampleUInt32(numberOfSamples, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Returns an array of counter data from a pulse channel.
        /// </summary>
        /// <param name="numberOfSamples"> Specifies the number of samples to read.</param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <param name="policy"> Specifies how to attempt to reallocate the array.</param>
        /// <param name="actualNumberOfSamplesRead">
        /// Returns the number of samples actually read.
        /// </param>
        /// <returns>The data in frequency.</returns>
        public CIDataFrequency[] MemoryOptimizedReadMultiSamplePulseFrequency(Int32 numberOfSamples, ref CIDataFrequency[] data, ReallocationPolicy policy, out Int32 actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.ReadMultiSamplePulseFrequency(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Returns an array of counter data from a pulse channel.
        /// </summary>
        /// <param name="numberOfSamples"> Specifies the number of samples to read.</param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <param name="actualNumberOfSamplesRead">
        /// Returns the number of samples actually read.
        /// </param>
        /// <returns>The data in frequency.</returns>
        public CIDataFrequency[] MemoryOptimizedReadMultiSamplePulseFrequency(Int32 numberOfSamples, ref CIDataFrequency[] data, out Int32 actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.ReadMultiSamplePulseFrequency(numberOfSamples, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Returns an array of counter data from a pulse channel.
        /// </summary>
        /// <param name="numberOfSamples"> Specifies the number of samples to read.</param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <param name="policy"> Specifies how to attempt to reallocate the array.</param>
        /// <param name="actualNumberOfSamplesRead">
        /// Returns the number of samples actually read.
        /// </param>
        /// <returns>The data in time.</returns>
        public CIDataTime[] MemoryOptimizedReadMultiSamplePulseTime(Int32 numberOfSamples, ref CIDataTime[] data, ReallocationPolicy policy, out Int32 actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.ReadMultiSamplePulseTime(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Returns an array of counter data from a pulse channel.
        /// </summary>
        /// <param name="numberOfSamples"> Specifies the number of samples to read.</param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <param name="actualNumberOfSamplesRead">
        /// Returns the number of samples actually read.
        /// </param>
        /// <returns>The data in time.</returns>
        public CIDataTime[] MemoryOptimizedReadMultiSamplePulseTime(Int32 numberOfSamples, ref CIDataTime[] data, out Int32 actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.ReadMultiSamplePulseTime(numberOfSamples, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Returns an array of counter data from a pulse channel.
        /// </summary>
        /// <param name="numberOfSamples"> Specifies the number of samples to read.</param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <param name="policy"> Specifies how to attempt to reallocate the array.</param>
        /// <param name="actualNumberOfSamplesRead">
        /// Returns the number of samples actually read.
        /// </param>
        /// <returns>The data in ticks.</returns>
        public CIDataTicks[] MemoryOptimizedReadMultiSamplePulseTicks(Int32 numberOfSamples, ref CIDataTicks[] data, ReallocationPolicy policy, out Int32 actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.ReadMultiSamplePulseTicks(numberOfSamples, ref data, policy, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Returns an array of counter data from a pulse channel.
        /// </summary>
        /// <param name="numberOfSamples"> Specifies the number of samples to read.</param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <param name="actualNumberOfSamplesRead">
        /// Returns the number of samples actually read.
        /// </param>
        /// <returns>The data in ticks.</returns>
        public CIDataTicks[] MemoryOptimizedReadMultiSamplePulseTicks(Int32 numberOfSamples, ref CIDataTicks[] data, out Int32 actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.ReadMultiSamplePulseTicks(numberOfSamples, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesRead);
        }
        #endregion

        #region Asynchronous ReadSingleSample methods
        /// <summary>
        /// Starts an asynchronous request to read a single sample of counter data.
        /// </summary>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        public IAsyncResult BeginReadSingleSampleDouble(AsyncCallback callback, Object state)
        {
            // The callback and state go to the implementation unchanged. Whether the callback is
            // marshaled depends on SynchronizeCallbacks.
            return m_pImpl.BeginReadSingleSampleDouble(callback, state);
        }

        /// <summary>
        /// Ends an asynchronous read operation begun with
        /// <see cref="CounterReader.BeginReadSingleSampleDouble"/>.
        /// </summary>
        /// <param name="asyncResult">The reference to the pending asynchronous request to finish.</param>
        /// <returns>The data in counts.</returns>
        public double EndReadSingleSampleDouble(IAsyncResult asyncResult)
        {
            // asyncResult must come from the matching Begin method on this reader. Validation is
            // left to the implementation.
            return m_pImpl.EndReadSingleSampleDouble(asyncResult);
        }

        /// <summary>
        /// Starts an asynchronous request to read a single sample of counter data.
        /// </summary>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        public IAsyncResult BeginReadSingleSampleInt32(AsyncCallback callback, Object state)
        {
            return m_pImpl.BeginReadSingleSampleInt32(callback, state);
        }

        /// <summary>
        /// Ends an asynchronous read operation begun with
        /// <see cref="CounterReader.BeginReadSingleSampleInt32"/>.
        /// </summary>
        /// <param name="asyncResult">The reference to the pending asynchronous request to finish.</param>
        /// <returns>The data in counts.</returns>
        public Int32 EndReadSingleSampleInt32(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadSingleSampleInt32(asyncResult);
        }

        /// <summary>
        /// Starts an asynchronous request to read a single sample of counter data.
        /// </summary>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        public IAsyncResult BeginReadSingleSampleUInt32(AsyncCallback callback, Object state)
        {
            return m_pImpl.BeginReadSingleSampleUInt32(callback, state);
        }

        /// <summary>
        /// Ends an asynchronous read operation begun with
        /// <see cref="CounterReader.BeginReadSingleSampleUInt32"/>.
        /// </summary>
        /// <param name="asyncResult">The reference to the pending asynchronous request to finish.</param>
        /// <returns>The data in counts.</returns>
        [CLSCompliant(false)]
        public UInt32 EndReadSingleSampleUInt32(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadSingleSampleUInt32(asyncResult);
        }

        /// <summary>
        /// Starts an asynchronous request to read a single sample of counter data from a pulse channel.
        /// </summary>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        public IAsyncResult BeginReadSingleSamplePulseFrequency(AsyncCallback callback, Object state)
        {
            return m_pImpl.BeginReadSingleSamplePulseFrequency(callback, state);
        }

        /// <summary>
        /// Ends an asynchronous read operation begun with
        /// <see cref="CounterReader.BeginReadSingleSamplePulseFrequency"/>.
        /// </summary>
        /// <param name="asyncResult">The reference to the pending asynchronous request to finish.</param>
        /// <returns>The data in frequency.</returns>
        public CIDataFrequency EndReadSingleSamplePulseFrequency(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadSingleSamplePulseFrequency(asyncResult);
        }

        /// <summary>
        /// Starts an asynchronous request to read a single sample of counter data from a pulse channel.
        /// </summary>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        public IAsyncResult BeginReadSingleSamplePulseTime(AsyncCallback callback, Object state)
        {
            return m_pImpl.BeginReadSingleSamplePulseTime(callback, state);
        }

        /// <summary>
        /// Ends an asynchronous read operation begun with
        /// <see cref="CounterReader.BeginReadSingleSamplePulseTime"/>.
        /// </summary>
        /// <param name="asyncResult">The reference to the pending asynchronous request to finish.</param>
        /// <returns>The data in time.</returns>
        public CIDataTime EndReadSingleSamplePulseTime(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadSingleSamplePulseTime(asyncResult);
        }

        /// <summary>
        /// Starts an asynchronous request to read a single sample of counter data from a pulse channel.
        /// </summary>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        public IAsyncResult BeginReadSingleSamplePulseTicks(AsyncCallback callback, Object state)
        {
            return m_pImpl.BeginReadSingleSamplePulseTicks(callback, state);
        }

        /// <summary>
        /// Ends an asynchronous read operation begun with
        /// <see cref="CounterReader.BeginReadSingleSamplePulseTicks"/>.
        /// </summary>
        /// <param name="asyncResult">The reference to the pending asynchronous request to finish.</param>
        /// <returns>The data in ticks.</returns>
        public CIDataTicks EndReadSingleSamplePulseTicks(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadSingleSamplePulseTicks(asyncResult);
        }
        #endregion

        #region Asynchronous ReadMultiSample methods
        /// <summary>
        /// Starts an asynchronous request to read one or more samples of counter data.
        /// </summary>
        /// <param name="numberOfSamples">Specifies the number of samples to read.</param>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        public IAsyncResult BeginReadMultiSampleDouble(Int32 numberOfSamples, AsyncCallback callback, Object state)
        {
            // The plain asynchronous multi-sample reads give no buffer. The array returned by the
            // matching End call is sized to the samples actually read.
            return m_pImpl.BeginReadMultiSampleDouble(numberOfSamples, callback, state);
        }

        /// <summary>
        /// Ends an asynchronous read operation begun with
        /// <see cref="CounterReader.BeginReadMultiSampleDouble"/>.
        /// </summary>
        /// <param name="asyncResult">The reference to the pending asynchronous request to finish.</param>
        /// <returns>
        /// An array of data where the length of the array is the actual number of samples read.
        /// </returns>
        public double[] EndReadMultiSampleDouble(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadMultiSampleDouble(asyncResult);
        }

        /// <summary>
        /// Starts an asynchronous request to read one or more samples of counter data.
        /// </summary>
        /// <param name="numberOfSamples">Specifies the number of samples to read.</param>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        public IAsyncResult BeginReadMultiSampleInt32(Int32 numberOfSamples, AsyncCallback callback, Object state)
        {
            return m_pImpl.BeginReadMultiSampleInt32(numberOfSamples, callback, state);
        }

        /// <summary>
        /// Ends an asynchronous read operation begun with
        /// <see cref="CounterReader.BeginReadMultiSampleInt32"/>.
        /// </summary>
        /// <param name="asyncResult">The reference to the pending asynchronous request to finish.</param>
        /// <returns>
        /// An array of data where the length of the array is the actual number of samples read.
        /// </returns>
        public Int32[] EndReadMultiSampleInt32(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadMultiSampleInt32(asyncResult);
        }

        /// <summary>
        /// Starts an asynchronous request to read one or more samples of counter data.
        /// </summary>
        /// <param name="numberOfSamples">Specifies the number of samples to read.</param>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        public IAsyncResult BeginReadMultiSampleUInt32(Int32 numberOfSamples, AsyncCallback callback, Object state)
        {
            return m_pImpl.BeginReadMultiSampleUInt32(numberOfSamples, callback, state);
        }

        /// <summary>
        /// Ends an asynchronous read operation begun with
        /// <see cref="CounterReader.BeginReadMultiSampleUInt32"/>.
        /// </summary>
        /// <param name="asyncResult">The reference to the pending asynchronous request to finish.</param>
        /// <returns>
        /// An array of data where the length of the array is the actual number of samples read.
        /// </returns>
        [CLSCompliant(false)]
        public UInt32[] EndReadMultiSampleUInt32(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadMultiSampleUInt32(asyncResult);
        }

        /// <summary>
        /// Starts an asynchronous request to read one or more samples of counter data from a pulse channel.
        /// </summary>
        /// <param name="numberOfSamples">Specifies the number of samples to read.</param>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        public IAsyncResult BeginReadMultiSamplePulseFrequency(Int32 numberOfSamples, AsyncCallback callback, Object state)
        {
            return m_pImpl.BeginReadMultiSamplePulseFrequency(numberOfSamples, callback, state);
        }

        /// <summary>
        /// Ends an asynchronous read operation begun with
        /// <see cref="CounterReader.BeginReadMultiSamplePulseFrequency"/>.
        /// </summary>
        /// <param name="asyncResult">The reference to the pending asynchronous request to finish.</param>
        /// <returns>
        /// An array of data where the length of the array is the actual number of samples read.
        /// </returns>
        public CIDataFrequency[] EndReadMultiSamplePulseFrequency(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadMultiSamplePulseFrequency(asyncResult);
        }

        /// <summary>
        /// Starts an asynchronous request to read one or more samples of counter data from a pulse channel.
        /// </summary>
        /// <param name="numberOfSamples">Specifies the number of samples to read.</param>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        public IAsyncResult BeginReadMultiSamplePulseTime(Int32 numberOfSamples, AsyncCallback callback, Object state)
        {
            return m_pImpl.BeginReadMultiSamplePulseTime(numberOfSamples, callback, state);
        }

        /// <summary>
        /// Ends an asynchronous read operation begun with
        /// <see cref="CounterReader.BeginReadMultiSamplePulseTime"/>.
        /// </summary>
        /// <param name="asyncResult">The reference to the pending asynchronous request to finish.</param>
        /// <returns>
        /// An array of data where the length of the array is the actual number of samples read.
        /// </returns>
        public CIDataTime[] EndReadMultiSamplePulseTime(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadMultiSamplePulseTime(asyncResult);
        }

        /// <summary>
        /// Starts an asynchronous request to read one or more samples of counter data from a pulse channel.
        /// </summary>
        /// <param name="numberOfSamples">Specifies the number of samples to read.</param>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        public IAsyncResult BeginReadMultiSamplePulseTicks(Int32 numberOfSamples, AsyncCallback callback, Object state)
        {
            return m_pImpl.BeginReadMultiSamplePulseTicks(numberOfSamples, callback, state);
        }

        /// <summary>
        /// Ends an asynchronous read operation begun with
        /// <see cref="CounterReader.BeginReadMultiSamplePulseTicks"/>.
        /// </summary>
        /// <param name="asyncResult">The reference to the pending asynchronous request to finish.</param>
        /// <returns>
        /// An array of data where the length of the array is the actual number of samples read.
        /// </returns>
        public CIDataTicks[] EndReadMultiSamplePulseTicks(IAsyncResult asyncResult)
        {
            return m_pImpl.EndReadMultiSamplePulseTicks(asyncResult);
        }

        /// <summary>
        /// Starts an asynchronous request to read one or more samples of counter data.
        /// </summary>
        /// <param name="numberOfSamples">Specifies the number of samples to read.</param>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <param name="policy"> Specifies how to attempt to reallocate the array.</param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        public IAsyncResult BeginMemoryOptimizedReadMultiSampleDouble(Int32 numberOfSamples, AsyncCallback callback, Object state, double[] data, ReallocationPolicy policy)
        {
            // Here data is passed by value, not by ref. The caller's own variable can never be
            // replaced by this call. If the array is reallocated, the new one is only reachable
            // through the matching End method's return value.
            return m_pImpl.BeginReadMultiSampleDouble(numberOfSamples, callback, state, data, policy);
        }

        /// <summary>
        /// Starts an asynchronous request to read one or more samples of counter data.
        /// </summary>
        /// <param name="numberOfSamples">Specifies the number of samples to read.</param>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        public IAsyncResult BeginMemoryOptimizedReadMultiSampleDouble(Int32 numberOfSamples, AsyncCallback callback, Object state, double[] data)
        {
            // The default ToGrow policy matches the synchronous overloads without a policy.
            return m_pImpl.BeginReadMultiSampleDouble(numberOfSamples, callback, state, data, ReallocationPolicy.ToGrow);
        }

        /// <summary>
        /// Starts an asynchronous request to read one or more samples of counter data.
        /// </summary>
        /// <param name="numberOfSamples">Specifies the number of samples to read.</param>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <param name="policy"> Specifies how to attempt to reallocate the array.</param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        public IAsyncResult BeginMemoryOptimizedReadMultiSampleInt32(Int32 numberOfSamples, AsyncCallback callback, Object state, Int32[] data, ReallocationPolicy policy)
        {
            return m_pImpl.BeginReadMultiSampleInt32(numberOfSamples, callback, state, data, policy);
        }

        /// <summary>
        /// Starts an asynchronous request to read one or more samples of counter data.
        /// </summary>
        /// <param name="numberOfSamples">Specifies the number of samples to read.</param>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        public IAsyncResult BeginMemoryOptimizedReadMultiSampleInt32(Int32 numberOfSamples, AsyncCallback callback, Object state, Int32[] data)
        {
            return m_pImpl.BeginReadMultiSampleInt32(numberOfSamples, callback, state, data, ReallocationPolicy.ToGrow);
        }

        /// <summary>
        /// Starts an asynchronous request to read one or more samples of counter data.
        /// </summary>
        /// <param name="numberOfSamples">Specifies the number of samples to read.</param>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <param name="policy"> Specifies how to attempt to reallocate the array.</param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        [CLSCompliant(false)]
        public IAsyncResult BeginMemoryOptimizedReadMultiSampleUInt32(Int32 numberOfSamples, AsyncCallback callback, Object state, UInt32[] data, ReallocationPolicy policy)
        {
            return m_pImpl.BeginReadMultiSampleUInt32(numberOfSamples, callback, state, data, policy);
        }

        /// <summary>
        /// Starts an asynchronous request to read one or more samples of counter data.
        /// </summary>
        /// <param name="numberOfSamples">Specifies the number of samples to read.</param>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        [CLSCompliant(false)]
        public IAsyncResult BeginMemoryOptimizedReadMultiSampleUInt32(Int32 numberOfSamples, AsyncCallback callback, Object state, UInt32[] data)
        {
            return m_pImpl.BeginReadMultiSampleUInt32(numberOfSamples, callback, state, data, ReallocationPolicy.ToGrow);
        }

        /// <summary>
        /// Starts an asynchronous request to read one or more samples of counter data from a pulse channel.
        /// </summary>
        /// <param name="numberOfSamples">Specifies the number of samples to read.</param>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <param name="policy"> Specifies how to attempt to reallocate the array.</param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePulseFrequency(Int32 numberOfSamples, AsyncCallback callback, Object state, CIDataFrequency[] data, ReallocationPolicy policy)
        {
            return m_pImpl.BeginReadMultiSamplePulseFrequency(numberOfSamples, callback, state, data, policy);
        }

        /// <summary>
        /// Starts an asynchronous request to read one or more samples of counter data from a pulse channel.
        /// </summary>
        /// <param name="numberOfSamples">Specifies the number of samples to read.</param>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePulseFrequency(Int32 numberOfSamples, AsyncCallback callback, Object state, CIDataFrequency[] data)
        {
            return m_pImpl.BeginReadMultiSamplePulseFrequency(numberOfSamples, callback, state, data, ReallocationPolicy.ToGrow);
        }

        /// <summary>
        /// Starts an asynchronous request to read one or more samples of counter data from a pulse channel.
        /// </summary>
        /// <param name="numberOfSamples">Specifies the number of samples to read.</param>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <param name="policy"> Specifies how to attempt to reallocate the array.</param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePulseTime(Int32 numberOfSamples, AsyncCallback callback, Object state, CIDataTime[] data, ReallocationPolicy policy)
        {
            return m_pImpl.BeginReadMultiSamplePulseTime(numberOfSamples, callback, state, data, policy);
        }

        /// <summary>
        /// Starts an asynchronous request to read one or more samples of counter data from a pulse channel.
        /// </summary>
        /// <param name="numberOfSamples">Specifies the number of samples to read.</param>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePulseTime(Int32 numberOfSamples, AsyncCallback callback, Object state, CIDataTime[] data)
        {
            return m_pImpl.BeginReadMultiSamplePulseTime(numberOfSamples, callback, state, data, ReallocationPolicy.ToGrow);
        }

        /// <summary>
        /// Starts an asynchronous request to read one or more samples of counter data from a pulse channel.
        /// </summary>
        /// <param name="numberOfSamples">Specifies the number of samples to read.</param>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <param name="policy"> Specifies how to attempt to reallocate the array.</param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePulseTicks(Int32 numberOfSamples, AsyncCallback callback, Object state, CIDataTicks[] data, ReallocationPolicy policy)
        {
            return m_pImpl.BeginReadMultiSamplePulseTicks(numberOfSamples, callback, state, data, policy);
        }

        /// <summary>
        /// Starts an asynchronous request to read one or more samples of counter data from a pulse channel.
        /// </summary>
        /// <param name="numberOfSamples">Specifies the number of samples to read.</param>
        /// <param name="callback">The method to be called when the asynchronous method call returns.</param>
        /// <param name="state">
        /// An optional object containing information that is accessible within the callback method.
        /// </param>
        /// <param name="data"> An array to preallocate to use as an in/out parameter.</param>
        /// <returns>The IAsyncResult that represents the asynchronous read operation from the DAQ device.</returns>
        public IAsyncResult BeginMemoryOptimizedReadMultiSamplePulseTicks(Int32 numberOfSamples, AsyncCallback callback, Object state, CIDataTicks[] data)
        {
            return m_pImpl.BeginReadMultiSamplePulseTicks(numberOfSamples, callback, state, data, ReallocationPolicy.ToGrow);
        }

        /// <summary>
        /// Ends an asynchronous read operation begun with
        /// <see cref="CounterReader.BeginMemoryOptimizedReadMultiSampleDouble"/>.
        /// </summary>
        /// <param name="asyncResult">The reference to the pending asynchronous request to finish.</param>
        /// <param name="actualNumberOfSamplesRead">
        /// Returns the number of samples actually read.
        /// </param>
        /// <returns>The array of data read.</returns>
        public double[] EndMemoryOptimizedReadMultiSampleDouble(IAsyncResult asyncResult, out Int32 actualNumberOfSamplesRead)
        {
            // The placeholder satisfies the ref argument. The count comes from the completed
            // asynchronous read identified by asyncResult.
            actualNumberOfSamplesRead = 0;
            // Only the first actualNumberOfSamplesRead elements of the returned array hold data
            // from this read. The array may be longer than that count.
            return m_pImpl.EndReadMultiSampleDouble(asyncResult, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Ends an asynchronous read operation begun with
        /// <see cref="CounterReader.BeginMemoryOptimizedReadMultiSampleInt32"/>.
        /// </summary>
        /// <param name="asyncResult">The reference to the pending asynchronous request to finish.</param>
        /// <param name="actualNumberOfSamplesRead">
        /// Returns the number of samples actually read.
        /// </param>
        /// <returns>The array of data read.</returns>
        public Int32[] EndMemoryOptimizedReadMultiSampleInt32(IAsyncResult asyncResult, out Int32 actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.EndReadMultiSampleInt32(asyncResult, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Ends an asynchronous read operation begun with
        /// <see cref="CounterReader.BeginMemoryOptimizedReadMultiSampleUInt32"/>.
        /// </summary>
        /// <param name="asyncResult">The reference to the pending asynchronous request to finish.</param>
        /// <param name="actualNumberOfSamplesRead">
        /// Returns the number of samples actually read.
        /// </param>
        /// <returns>The array of data read.</returns>
        [CLSCompliant(false)]
        public UInt32[] EndMemoryOptimizedReadMultiSampleUInt32(IAsyncResult asyncResult, out Int32 actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.EndReadMultiSampleUInt32(asyncResult, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Ends an asynchronous read operation begun with
        /// <see cref="CounterReader.BeginMemoryOptimizedReadMultiSamplePulseFrequency"/>.
        /// </summary>
        /// <param name="asyncResult">The reference to the pending asynchronous request to finish.</param>
        /// <param name="actualNumberOfSamplesRead">
        /// Returns the number of samples actually read.
        /// </param>
        /// <returns>The array of data read.</returns>
        public CIDataFrequency[] EndMemoryOptimizedReadMultiSamplePulseFrequency(IAsyncResult asyncResult, out Int32 actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.EndReadMultiSamplePulseFrequency(asyncResult, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Ends an asynchronous read operation begun with
        /// <see cref="CounterReader.BeginMemoryOptimizedReadMultiSamplePulseTime"/>.
        /// </summary>
        /// <param name="asyncResult">The reference to the pending asynchronous request to finish.</param>
        /// <param name="actualNumberOfSamplesRead">
        /// Returns the number of samples actually read.
        /// </param>
        /// <returns>The array of data read.</returns>
        public CIDataTime[] EndMemoryOptimizedReadMultiSamplePulseTime(IAsyncResult asyncResult, out Int32 actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.EndReadMultiSamplePulseTime(asyncResult, ref actualNumberOfSamplesRead);
        }

        /// <summary>
        /// Ends an asynchronous read operation begun with
        /// <see cref="CounterReader.BeginMemoryOptimizedReadMultiSamplePulseTicks"/>.
        /// </summary>
        /// <param name="asyncResult">The reference to the pending asynchronous request to finish.</param>
        /// <param name="actualNumberOfSamplesRead">
        /// Returns the number of samples actually read.
        /// </param>
        /// <returns>The array of data read.</returns>
        public CIDataTicks[] EndMemoryOptimizedReadMultiSamplePulseTicks(IAsyncResult asyncResult, out Int32 actualNumberOfSamplesRead)
        {
            actualNumberOfSamplesRead = 0;
            return m_pImpl.EndReadMultiSamplePulseTicks(asyncResult, ref actualNumberOfSamplesRead);
        }
        #endregion

        /// <summary>
        /// Specifies what object to use to marshal callbacks invoked by DAQmx, prior
        /// to invoking the application's callback methods.
        /// </summary>
        [Obsolete("Use SynchronizeCallbacks to specify that the object marshals callbacks across threads appropriately.", true)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual System.ComponentModel.ISynchronizeInvoke SynchronizingObject
        {
            // This always returns null, whatever was assigned.
            get
            {
                return null;
            }

            // The setter discards the value. Obsolete with error set to true makes any compiled
            // use of this property a build error, so it only remains for binary or reflection
            // access.
            set
            {
            }
        }

        /// <summary>
        /// Specifies whether events that are registered to this task should be marshaled
        /// by the event marshaller.
        /// </summary>
        public virtual bool SynchronizeCallbacks
        {
            // The bool is marshaled as a single byte when this member is used across interop.
            [return: MarshalAs(UnmanagedType.U1)]            
            get
            {
                // The setting lives in the implementation, so all readers sharing it see the same
                // value.
                return m_pImpl.SynchronizeCallbacks;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // This changes how callbacks from later asynchronous reads are delivered. It is
                // passed on with no local state kept.
                m_pImpl.SynchronizeCallbacks = value;
            }
        }
        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // The text comes entirely from the implementation object, not from this wrapper.
            return m_pImpl.ToString();
        }
    }
}
