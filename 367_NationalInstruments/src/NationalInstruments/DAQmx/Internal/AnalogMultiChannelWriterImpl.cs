/*
 * Writes multichannel analog output data to the task that owns a DaqStream. The data can be a 1D
 * array with one value per channel, a 2D channel-by-sample array, or an array of waveforms. Each
 * form goes to the task's native write call with the stream's timeout and the autoStart flag.
 * Non-empty data is first checked against the task's channel count through WriterUtilities. The
 * Begin methods wrap a write in an async-result object that runs it on a thread-pool thread, and
 * EndWrite waits on any DaqAsyncWriteResult. The native calls report the number of samples
 * written, but that count is discarded.
 */
using System;
using System.Runtime.InteropServices;
using NationalInstruments.DAQmx.Api.Internal;
namespace NationalInstruments.DAQmx.Internal
{
internal class AnalogMultiChannelWriterImpl : MarshalByRefObject, NationalInstruments.Restricted.IAnalogMultiChannelWriter
{
    /// <summary>
    /// The task that owns the stream. Every write goes through its m_pTask and uses its stream's
    /// timeout.
    /// </summary>
    private Task m_owner;
    /// <summary>
    /// Starts as true in the constructor and is read by each Begin method.
    /// </summary>
    private bool m_synchronizeCallbacks;
    public static int Id = 2;
    /// <summary>
    /// A null stream is rejected. Only the stream's owning task is kept.
    /// </summary>
    public AnalogMultiChannelWriterImpl(DaqStream stream)
    {
        if (stream == null)
        {
            throw ExceptionBuilder.ArgumentNull(nameof(stream));
        }
        this.m_owner = stream.m_owner;
        this.m_synchronizeCallbacks = true;
    }
    public virtual void WriteSingleSample([MarshalAs(UnmanagedType.U1)]bool autoStart, double[] data)
    {
        if (data == null)
        {
            throw ExceptionBuilder.ArgumentNull(nameof(data));
        }
        int dataLength = data.Length;
        // An empty array skips the channel-count check and writes 0 samples per channel. Otherwise
        // the length must match the task's channel count, and exactly one sample per channel is
        // written. For example, with 3 channels, data {1.0, 2.0, 3.0} writes one value to each
        // channel.
        if (dataLength != 0)
        {
            WriterUtilities.ValidateNumberOfChannelsInData(m_owner, (uint)dataLength);
        }
        int numSampsPerChan = data.Length == 0 ? 0 : 1;
        int numSampsPerChanWritten = 0; // not used, single sample
        m_owner.m_pTask.WriteAnalogF64(numSampsPerChan, autoStart ? 1 : 0, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, out numSampsPerChanWritten);
    }
    public virtual void WriteMultiSample([MarshalAs(UnmanagedType.U1)]bool autoStart, double[,] data)
    {
        if (data == null)
        {
            throw ExceptionBuilder.ArgumentNull(nameof(data));
        }
        // Dimension 0 is channels and dimension 1 is samples, which matches GroupByChannel. For
        // example, a [4,100] array validates 4 channels and writes 100 samples per channel. A
        // [4,0] or [0,100] array skips validation, and because its Length is 0 it writes 0
        // samples.
        if ((data.GetLength(1) != 0) && (data.GetLength(0) != 0))
        {
            WriterUtilities.ValidateNumberOfChannelsInData(m_owner, (uint)data.GetLength(0));
        }
        int numSampsPerChan = data.Length == 0 ? 0 : data.GetLength(1);
        int numSampsPerChanWritten = 0; // Not used
        m_owner.m_pTask.WriteAnalog2DF64(numSampsPerChan, autoStart ? 1 : 0, m_owner.Stream.TimeoutAsDouble, FillMode.GroupByChannel, data, out numSampsPerChanWritten);
    }
    public virtual void WriteWaveformGeneric<TData>([MarshalAs(UnmanagedType.U1)]bool autoStart, AnalogWaveform<TData>[] data)
    {
        if (data == null)
        {
            throw ExceptionBuilder.ArgumentNull(nameof(data));

        }
        // Every element must be non-null. A null entry is reported under the name of the data
        // parameter itself.
        for (int curElem = 0; curElem < data.GetLength(0); curElem++)
        {
            if (data[curElem] == null)
            {
                throw ExceptionBuilder.ArgumentNull(nameof(data));
            }
        }
        uint numChannels = (uint)data.GetLength(0);
        uint numSamplesBeforeScaling = 0;
        uint i, j;
        if (numChannels > 0)
        {
            // The first waveform's sample count sets the count for all channels. Validation is
            // skipped when that count is 0, but the equal-size check below still runs. An empty
            // data array leaves both numChannels and the count at 0.
            numSamplesBeforeScaling = (uint)data[0].Samples.Count;
            if (numSamplesBeforeScaling != 0)
            {
                WriterUtilities.ValidateNumberOfChannelsInData(m_owner, numChannels);
            }
            // Check that all waveforms are the same size - this is required by DAQmx
            for (i = 1; i < numChannels; i++)
            {
                if (data[i].Samples.Count != numSamplesBeforeScaling)
                {
                    throw ExceptionBuilder.DaqExceptionWithCodeAndTaskName(-200103, m_owner.Name);
                }
            }
        }
        // Both arrays are sized per channel. With zero channels both are empty, and the native
        // call receives an empty pointer array.
        GCHandle[] samplesDataHandles = new GCHandle[numChannels];
        IntPtr[] dataPerChan = new IntPtr[numChannels];
        try
        {
            for (i = 0; i < numChannels; i++)
            {
                // Each channel's scaled array is pinned so the garbage collector cannot move it
                // while the native write reads it through a raw pointer.
                samplesDataHandles[i] = GCHandle.Alloc(data[i].GetScaledData(), GCHandleType.Pinned);
                dataPerChan[i] = samplesDataHandles[i].AddrOfPinnedObject();
            }
            int numSampsPerChanWritten = 0; // not used
            m_owner.m_pTask.InternalWriteAnalogWaveformPerChan((int)numSamplesBeforeScaling, autoStart ? 1 : 0, m_owner.Stream.TimeoutAsDouble, dataPerChan, out numSampsPerChanWritten);
        }
        finally
        {
            // Runs even if pinning or the write throws. Default handles report IsAllocated as
            // false, so only handles that were actually pinned get freed.
            for (j = 0; j < numChannels; j++)
            {
                if (samplesDataHandles[j].IsAllocated)
                {
                    samplesDataHandles[j].Free();
                }
            }
        }
    }
    /// <summary>
    /// The current SynchronizeCallbacks value is copied into the async result, so changing the
    /// property later does not affect operations already started.
    /// </summary>
    public virtual IAsyncResult BeginWriteSingleSample([MarshalAs(UnmanagedType.U1)]bool autoStart, double[] data, AsyncCallback callback, object state)
    {
        return new AnalogMultiChannelSingleSampleWriteAsyncResult(this.SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
    }
    public virtual IAsyncResult BeginWriteMultiSample([MarshalAs(UnmanagedType.U1)]bool autoStart, double[,] data, AsyncCallback callback, object state)
    {
        return new AnalogMultiChannelMultiSampleWriteAsyncResult(this.SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
    }
    public virtual IAsyncResult BeginWriteWaveformGeneric<TData>([MarshalAs(UnmanagedType.U1)]bool autoStart, AnalogWaveform<TData>[] data, AsyncCallback callback, object state)
    {
        return new AnalogMultiChannelWaveformGenericWriteAsyncResult<TData>(this.SynchronizeCallbacks, m_owner, this, autoStart, data, callback, state);
    }
    /// <summary>
    /// Only DaqAsyncWriteResult instances are accepted. Any other IAsyncResult, including null,
    /// makes the as cast yield null and raises InvalidIAsyncResult. The int that End returns is
    /// discarded.
    /// </summary>
    public virtual void EndWrite(IAsyncResult asyncResult)
    {
        DaqAsyncWriteResult daqAsyncWriteResult = asyncResult as DaqAsyncWriteResult;
        if (daqAsyncWriteResult == null)
        {
            throw ExceptionBuilder.InvalidIAsyncResult();
        }
        daqAsyncWriteResult.End();
    }
    /// <summary>
    /// Both accessors marshal the bool as one byte. The setter affects only later Begin calls.
    /// </summary>
    public virtual bool SynchronizeCallbacks
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return this.m_synchronizeCallbacks;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            this.m_synchronizeCallbacks = value;
        }
    }
    public override string ToString()
    {
        return GetType().Name;
    }

}
}
