/*
 * Exposes the public multichannel analog input read API by forwarding every call to an
 * implementation object fetched once from the DaqStream in the constructor. Reads come in
 * synchronous, Begin/End asynchronous and memory-optimized forms for scaled doubles, waveforms and
 * power measurements. The memory-optimized forms take a caller buffer plus a ReallocationPolicy.
 * Most overloads without a policy supply ReallocationPolicy.ToGrow; the sample-count waveform ones
 * forward without any policy argument. Each Begin call must be paired with the matching End call
 * on the IAsyncResult it returns, because the End call is where the data comes back.
 * SynchronizeCallbacks is stored on the implementation, not in this class.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using NationalInstruments;
namespace NationalInstruments.DAQmx
{
public class AnalogMultiChannelReader :
MarshalByRefObject,
ISynchronizeCallbacks,
ISupportSynchronizationContext
 {
    /// <summary>
    /// Receives every call and is assigned only in the constructor. If the stream's lookup returns
    /// null, the cast still succeeds and the first call through it throws NullReferenceException.
    /// If the lookup returns an object of another type, the cast itself throws
    /// InvalidCastException.
    /// </summary>
    private NationalInstruments.Restricted.IAnalogMultiChannelReader m_pImpl;
    #region "Constructors"

    /// <summary>
    /// Asks the stream for the service registered under the reader implementation's Id and keeps
    /// it. A null stream fails here with NullReferenceException.
    /// </summary>
    public AnalogMultiChannelReader(DaqStream stream)
    {
        m_pImpl = (NationalInstruments.Restricted.IAnalogMultiChannelReader)(stream.GetService(Internal.AnalogMultiChannelReaderImpl.Id));
    }
    #endregion
    public double[] ReadSingleSample()
    {
        return m_pImpl.ReadSingleSample();
    }

    public double[,] ReadMultiSample(int samplesPerChannel)
    {
        return m_pImpl.ReadMultiSample(samplesPerChannel);
    }

    /// <summary>
    /// An out parameter must be assigned before it can be passed by ref, so the count starts at 0
    /// and ends as whatever the implementation writes back. Because data is passed by ref, the
    /// implementation can replace the caller's array variable as well as return an array.
    /// </summary>
    public double[,] MemoryOptimizedReadMultiSample(int samplesPerChannel, ref double[,] data, ReallocationPolicy policy, out int actualNumberOfSamplesPerChannelRead)
    {
        actualNumberOfSamplesPerChannelRead = 0;
        return m_pImpl.ReadMultiSample(samplesPerChannel, ref data, policy, ref actualNumberOfSamplesPerChannelRead);
    }

    /// <summary>
    /// Same as the overload above, with ReallocationPolicy.ToGrow filled in.
    /// </summary>
    public double[,] MemoryOptimizedReadMultiSample(int samplesPerChannel, ref double[,] data, out int actualNumberOfSamplesPerChannelRead)
    {
        actualNumberOfSamplesPerChannelRead = 0;
        return m_pImpl.ReadMultiSample(samplesPerChannel, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesPerChannelRead);
    }

    /// <summary>
    /// The TimeSpan is forwarded unchecked; any validation of it happens in the implementation.
    /// </summary>
    public AnalogWaveform<double>[] ReadWaveform(TimeSpan duration)
    {
        return m_pImpl.ReadWaveformGeneric(duration);
    }

    public AnalogWaveform<double>[] ReadWaveform(int samplesPerChannel)
    {
        return m_pImpl.ReadWaveformGeneric(samplesPerChannel);
    }

    /// <summary>
    /// The waveform array is passed by value, so the implementation cannot change which array the
    /// caller's variable refers to. Use the returned array.
    /// </summary>
    public AnalogWaveform<double>[] MemoryOptimizedReadWaveform(TimeSpan duration, AnalogWaveform<double>[] data, ReallocationPolicy policy)
    {
        return m_pImpl.ReadWaveformGeneric(duration, data, policy);
    }

    public AnalogWaveform<double>[] MemoryOptimizedReadWaveform(TimeSpan duration, AnalogWaveform<double>[] data)
    {
        return m_pImpl.ReadWaveformGeneric(duration, data, ReallocationPolicy.ToGrow);
    }

    public AnalogWaveform<double>[] MemoryOptimizedReadWaveform(int samplesPerChannel, AnalogWaveform<double>[] data, ReallocationPolicy policy)
    {
        return m_pImpl.ReadWaveformGeneric(samplesPerChannel, data, policy);
    }

    /// <summary>
    /// Unlike the duration overloads, this one passes no policy and relies on the implementation's
    /// two-argument overload.
    /// </summary>
    public AnalogWaveform<double>[] MemoryOptimizedReadWaveform(int samplesPerChannel, AnalogWaveform<double>[] data)
    {
        return m_pImpl.ReadWaveformGeneric(samplesPerChannel, data);
    }

    /// <summary>
    /// Starts the read on the implementation and returns its IAsyncResult. Pass that same object to
    /// EndReadSingleSample to collect the data.
    /// </summary>
    public IAsyncResult BeginReadSingleSample(AsyncCallback callback, object state)
    {
        return m_pImpl.BeginReadSingleSample(callback, state);
    }

    public double[] EndReadSingleSample(IAsyncResult asyncResult)
    {
        return m_pImpl.EndReadSingleSample(asyncResult);
    }

    public IAsyncResult BeginReadMultiSample(int samplesPerChannel, AsyncCallback callback, object state)
    {
        return m_pImpl.BeginReadMultiSample(samplesPerChannel, callback, state);
    }

    public double[,] EndReadMultiSample(IAsyncResult asyncResult)
    {
        return m_pImpl.EndReadMultiSample(asyncResult);
    }

    /// <summary>
    /// Callback and state come before the buffer here, the reverse of the synchronous order. The
    /// buffer is not passed by ref, so the buffer the read ends with is available only from
    /// EndMemoryOptimizedReadMultiSample.
    /// </summary>
    public IAsyncResult BeginMemoryOptimizedReadMultiSample(int samplesPerChannel, AsyncCallback callback, object state, double[,] data, ReallocationPolicy policy)
    {
        return m_pImpl.BeginReadMultiSample(samplesPerChannel, callback, state, data, policy);
    }

    public IAsyncResult BeginMemoryOptimizedReadMultiSample(int samplesPerChannel, AsyncCallback callback, object state, double[,] data)
    {
        return m_pImpl.BeginReadMultiSample(samplesPerChannel, callback, state, data, ReallocationPolicy.ToGrow);
    }

    /// <summary>
    /// Presets the count to 0 for the same out-to-ref reason as the synchronous form, then lets the
    /// implementation block on asyncResult and fill in the buffer and the per-channel count.
    /// </summary>
    public double[,] EndMemoryOptimizedReadMultiSample(IAsyncResult asyncResult, out int actualNumberOfSamplesPerChannelRead)
    {
        actualNumberOfSamplesPerChannelRead = 0;
        return m_pImpl.EndReadMultiSample(asyncResult, ref actualNumberOfSamplesPerChannelRead);
    }

    public IAsyncResult BeginReadWaveform(TimeSpan duration, AsyncCallback callback, object state)
    {
        return m_pImpl.BeginReadWaveformGeneric(duration, callback, state);
    }

    public IAsyncResult BeginReadWaveform(int samplesPerChannel, AsyncCallback callback, object state)
    {
        return m_pImpl.BeginReadWaveformGeneric(samplesPerChannel, callback, state);
    }

    public IAsyncResult BeginMemoryOptimizedReadWaveform(TimeSpan duration, AsyncCallback callback, object state, AnalogWaveform<double>[] data, ReallocationPolicy policy)
    {
        return m_pImpl.BeginReadWaveformGeneric(duration, callback, state, data, policy);
    }

    public IAsyncResult BeginMemoryOptimizedReadWaveform(TimeSpan duration, AsyncCallback callback, object state, AnalogWaveform<double>[] data)
    {
        return m_pImpl.BeginReadWaveformGeneric(duration, callback, state, data, ReallocationPolicy.ToGrow);
    }

    public IAsyncResult BeginMemoryOptimizedReadWaveform(int samplesPerChannel, AsyncCallback callback, object state, AnalogWaveform<double>[] data, ReallocationPolicy policy)
    {
        return m_pImpl.BeginReadWaveformGeneric(samplesPerChannel, callback, state, data, policy);
    }

    public IAsyncResult BeginMemoryOptimizedReadWaveform(int samplesPerChannel, AsyncCallback callback, object state, AnalogWaveform<double>[] data)
    {
        return m_pImpl.BeginReadWaveformGeneric(samplesPerChannel, callback, state, data);
    }

    /// <summary>
    /// Pairs with either BeginReadWaveform overload.
    /// </summary>
    public AnalogWaveform<double>[] EndReadWaveform(IAsyncResult asyncResult)
    {
        return m_pImpl.EndReadWaveformGeneric(asyncResult);
    }

    /// <summary>
    /// Calls the same implementation method as EndReadWaveform, so the two End methods behave alike
    /// for any given IAsyncResult.
    /// </summary>
    public AnalogWaveform<double>[] EndMemoryOptimizedReadWaveform(IAsyncResult asyncResult)
    {
        return m_pImpl.EndReadWaveformGeneric(asyncResult);
    }

    /// <summary>
    /// The power reads mirror the double reads above, with AIPowerMeasurement elements in place of
    /// double.
    /// </summary>
    public AIPowerMeasurement[] ReadSingleSamplePower()
    {
        return m_pImpl.ReadSingleSamplePower();
    }

    public AIPowerMeasurement[,] ReadMultiSamplePower(int samplesPerChannel)
    {
        return m_pImpl.ReadMultiSamplePower(samplesPerChannel);
    }

    /// <summary>
    /// Same out-to-ref handling as MemoryOptimizedReadMultiSample. The power buffer can likewise be
    /// replaced through ref.
    /// </summary>
    public AIPowerMeasurement[,] MemoryOptimizedReadMultiSamplePower(int samplesPerChannel, ref AIPowerMeasurement[,] data, ReallocationPolicy policy, out int actualNumberOfSamplesPerChannelRead)
    {
        actualNumberOfSamplesPerChannelRead = 0;
        return m_pImpl.ReadMultiSamplePower(samplesPerChannel, ref data, policy, ref actualNumberOfSamplesPerChannelRead);
    }

    public AIPowerMeasurement[,] MemoryOptimizedReadMultiSamplePower(int samplesPerChannel, ref AIPowerMeasurement[,] data, out int actualNumberOfSamplesPerChannelRead)
    {
        actualNumberOfSamplesPerChannelRead = 0;
        return m_pImpl.ReadMultiSamplePower(samplesPerChannel, ref data, ReallocationPolicy.ToGrow, ref actualNumberOfSamplesPerChannelRead);
    }

    public IAsyncResult BeginReadSingleSamplePower(AsyncCallback callback, object state)
    {
        return m_pImpl.BeginReadSingleSamplePower(callback, state);
    }

    public AIPowerMeasurement[] EndReadSingleSamplePower(IAsyncResult asyncResult)
    {
        return m_pImpl.EndReadSingleSamplePower(asyncResult);
    }

    public IAsyncResult BeginReadMultiSamplePower(int samplesPerChannel, AsyncCallback callback, object state)
    {
        return m_pImpl.BeginReadMultiSamplePower(samplesPerChannel, callback, state);
    }

    public AIPowerMeasurement[,] EndReadMultiSamplePower(IAsyncResult asyncResult)
    {
        return m_pImpl.EndReadMultiSamplePower(asyncResult);
    }

    /// <summary>
    /// As with the double form, the buffer goes in by value and the final buffer comes back from
    /// EndMemoryOptimizedReadMultiSamplePower.
    /// </summary>
    public IAsyncResult BeginMemoryOptimizedReadMultiSamplePower(int samplesPerChannel, AsyncCallback callback, object state, AIPowerMeasurement[,] data, ReallocationPolicy policy)
    {
        return m_pImpl.BeginReadMultiSamplePower(samplesPerChannel, callback, state, data, policy);
    }

    public IAsyncResult BeginMemoryOptimizedReadMultiSamplePower(int samplesPerChannel, AsyncCallback callback, object state, AIPowerMeasurement[,] data)
    {
        return m_pImpl.BeginReadMultiSamplePower(samplesPerChannel, callback, state, data, ReallocationPolicy.ToGrow);
    }

    /// <summary>
    /// Returns the buffer held by the async operation and sets the per-channel count, which is
    /// preset to 0.
    /// </summary>
    public AIPowerMeasurement[,] EndMemoryOptimizedReadMultiSamplePower(IAsyncResult asyncResult, out int actualNumberOfSamplesPerChannelRead)
    {
        actualNumberOfSamplesPerChannelRead = 0;
        return m_pImpl.EndReadMultiSamplePower(asyncResult, ref actualNumberOfSamplesPerChannelRead);
    }

    /// <summary>
    /// Obsolete and hidden from the editor. The getter always returns null and the setter discards
    /// its value, so assigning it has no effect.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Use SynchronizeCallbacks to specify that the object marshals callbacks across threads appropriately.")]
    public virtual System.ComponentModel.ISynchronizeInvoke SynchronizingObject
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
    /// Reads and writes the implementation's flag directly. The U1 attributes marshal the bool as a
    /// single byte for interop callers.
    /// </summary>
    public virtual bool SynchronizeCallbacks
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return m_pImpl.SynchronizeCallbacks;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            m_pImpl.SynchronizeCallbacks = value;
        }
    }    public override string ToString()
    {
        // Uses the runtime type, so a derived class reports its own name.
        return this.GetType().Name;
    }

 }
}
