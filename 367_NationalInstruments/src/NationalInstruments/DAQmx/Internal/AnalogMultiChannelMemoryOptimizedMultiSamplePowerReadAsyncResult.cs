/*
 * Runs one memory-optimized multisample power read on a thread-pool thread and keeps its outcome
 * until End collects it. The constructor stores the reader, count and policy before queuing the
 * work item, because the worker may start at once and read those fields; the caller's buffer
 * travels as the work item's state. The worker passes its buffer field by ref, so End returns
 * whatever buffer the reader leaves there, together with the per-channel sample count.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
namespace NationalInstruments.DAQmx.Internal
{
internal class AnalogMultiChannelMemoryOptimizedMultiSamplePowerReadAsyncResult : DaqAsyncResult
{
    private AIPowerMeasurement[,] m_data;
    private AnalogMultiChannelReaderImpl m_reader;
    private int m_samplesPerChannel;
    private ReallocationPolicy m_policy;
    private int m_actualNumberOfSamplesRead;
    internal AnalogMultiChannelMemoryOptimizedMultiSamplePowerReadAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, AnalogMultiChannelReaderImpl reader, int samplesPerChannel, AsyncCallback callback, object state, AIPowerMeasurement[,] data, ReallocationPolicy policy) : base(synchronizeCallbacks, task, callback, state)
    {
        m_reader = reader;
        m_samplesPerChannel = samplesPerChannel;
        m_policy = policy;
        ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem, data);
    }
    internal void SampleBasedReadWorkItem(object o)
    {
        try
        {
            // The as cast turns a null or differently typed state into a null buffer rather than
            // throwing.
            m_data = o as AIPowerMeasurement[,];
            m_reader.ReadMultiSamplePower(m_samplesPerChannel, ref m_data, m_policy, ref m_actualNumberOfSamplesRead);
            AsyncOpDone();
        }
        catch (Exception ex)
        {
            AsyncOpDone(ex);
        }
    }
    internal AIPowerMeasurement[,] End(ref int actualNumberOfSamplesRead)
    {
        Wait();
        ThrowAsyncException();
        // The count is copied out only after Wait and ThrowAsyncException have been called.
        actualNumberOfSamplesRead = m_actualNumberOfSamplesRead;
        return m_data;
    }
}
}
