/*
 * Carries out an asynchronous waveform read on a thread-pool thread, sized either by a sample
 * count or by a duration, in plain or memory-optimized form. The four constructors choose the
 * worker by whether they get a count or a duration, and they set m_isMemoryOptimized. The
 * memory-optimized constructors also keep the policy and pass the caller's waveform array as the
 * work-item state. Each worker stores the resulting array in m_data and reports completion or the
 * caught exception through AsyncOpDone. End waits before handing m_data back.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
namespace NationalInstruments.DAQmx.Internal
{
internal class AnalogMultiChannelWaveformGenericReadAsyncResult : DaqAsyncResult
{
    private AnalogWaveform<double>[] m_data;
    private ReallocationPolicy m_policy;
    private AnalogMultiChannelReaderImpl m_reader;
    private TimeSpan m_duration;
    private int m_samplesPerChannel;
    private bool m_isMemoryOptimized;
    /// <summary>
    /// This is the memory-optimized duration form. Every field the worker reads is set before
    /// queuing, because the worker may run immediately.
    /// </summary>
    internal AnalogMultiChannelWaveformGenericReadAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, AnalogMultiChannelReaderImpl reader, TimeSpan duration, AsyncCallback callback, object state, AnalogWaveform<double>[] data, ReallocationPolicy policy) : base(synchronizeCallbacks, task, callback, state)
    {
        m_policy = policy;
        m_reader = reader;
        m_duration = duration;
        m_isMemoryOptimized = true;
        ThreadPool.QueueUserWorkItem(DurationBasedReadWorkItem, data);
    }
    /// <summary>
    /// In the plain form m_policy keeps its default and no state is queued, so the worker's
    /// parameter is null and is not used.
    /// </summary>
    internal AnalogMultiChannelWaveformGenericReadAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, AnalogMultiChannelReaderImpl reader, TimeSpan duration, AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
    {
        m_reader = reader;
        m_duration = duration;
        m_isMemoryOptimized = false;
        ThreadPool.QueueUserWorkItem(DurationBasedReadWorkItem);
    }
    /// <summary>
    /// Memory-optimized sample-count form; m_duration stays at its default and is not read by
    /// SampleBasedReadWorkItem.
    /// </summary>
    internal AnalogMultiChannelWaveformGenericReadAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, AnalogMultiChannelReaderImpl reader, int samplesPerChannel, AsyncCallback callback, object state, AnalogWaveform<double>[] data, ReallocationPolicy policy) : base(synchronizeCallbacks, task, callback, state)
    {
        m_policy = policy;
        m_reader = reader;
        m_samplesPerChannel = samplesPerChannel;
        m_isMemoryOptimized = true;
        ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem, data);
    }
    internal AnalogMultiChannelWaveformGenericReadAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, AnalogMultiChannelReaderImpl reader, int samplesPerChannel, AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
    {
        m_reader = reader;
        m_samplesPerChannel = samplesPerChannel;
        m_isMemoryOptimized = false;
        ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem);
    }
    internal void SampleBasedReadWorkItem(object o)
    {
        try
        {
            // The flag set in the constructor, not the presence of state, selects the path.
            if (!m_isMemoryOptimized)
            {
                m_data = m_reader.ReadWaveformGeneric(m_samplesPerChannel);
            }
            else
            {
                // The memory-optimized path keeps the caller's array as the result and ignores the
                // reader's return value, so End hands back the same array that was passed in. A
                // state that is not a waveform array becomes null.
                AnalogWaveform<double>[] data = o as AnalogWaveform<double>[];
                m_data = data;
                m_reader.ReadWaveformGeneric(m_samplesPerChannel, data, m_policy);
            }
            AsyncOpDone();
        }
        catch (Exception ex)
        {
            AsyncOpDone(ex);
        }
    }
    internal void DurationBasedReadWorkItem(object o)
    {
        AnalogWaveform<double>[] data;
        Exception ex = null;
        try
        {
            // The negative-duration check runs on the worker, so Begin returns normally and the
            // error goes to AsyncOpDone(ex). For example, a duration of minus one second throws
            // here and never reaches the Begin caller. The sample-count worker has no matching
            // check.
            if (m_duration < TimeSpan.Zero)
            {
                throw ExceptionBuilder.InvalidNegativeTimeSpan("duration");
            }
            if (!m_isMemoryOptimized)
            {
                m_data = m_reader.ReadWaveformGeneric(m_duration);
            }
            else
            {
                // Same handling as the sample-count path: the caller's array becomes m_data
                // whatever the reader returns.
                data = o as AnalogWaveform<double>[];
                m_data = data;
                m_reader.ReadWaveformGeneric(m_duration, data, m_policy);
            }
            AsyncOpDone();
        }
        catch (Exception ex2)
        {
            ex = ex2;
            AsyncOpDone(ex);
        }
    }
    /// <summary>
    /// Wait comes before ThrowAsyncException, so the stored exception or data is read only after
    /// the worker has finished.
    /// </summary>
    internal AnalogWaveform<double>[] End()
    {
        Wait();
        ThrowAsyncException();
        return m_data;
    }
}
}
