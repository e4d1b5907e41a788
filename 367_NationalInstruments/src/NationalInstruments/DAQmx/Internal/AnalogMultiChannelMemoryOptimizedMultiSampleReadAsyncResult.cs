/*
 * Runs one memory-optimized multisample read of doubles on a thread-pool thread and keeps its
 * outcome for End. All fields are set before QueueUserWorkItem, because the worker may run
 * immediately; the caller's buffer goes in as the work item's state. Since m_data is passed by
 * ref, the array End returns is the one the reader leaves in the field, which may differ from the
 * buffer supplied.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
namespace NationalInstruments.DAQmx.Internal
{
internal class AnalogMultiChannelMemoryOptimizedMultiSampleReadAsyncResult : DaqAsyncResult
{
    private double[,] m_data;
    private AnalogMultiChannelReaderImpl m_reader;
    private int m_samplesPerChannel;
    private ReallocationPolicy m_policy;
    private int m_actualNumberOfSamplesRead;
    internal AnalogMultiChannelMemoryOptimizedMultiSampleReadAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, AnalogMultiChannelReaderImpl reader, int samplesPerChannel, AsyncCallback callback, object state, double[,] data, ReallocationPolicy policy) : base(synchronizeCallbacks, task, callback, state)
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
            // A state that is null or not a double[,] becomes a null buffer here.
            m_data = o as double[,];
            m_reader.ReadMultiSample(m_samplesPerChannel, ref m_data, m_policy, ref m_actualNumberOfSamplesRead);
            AsyncOpDone();
        }
        catch (Exception ex)
        {
            AsyncOpDone(ex);
        }
    }
    internal double[,] End(ref int actualNumberOfSamplesRead)
    {
        Wait();
        ThrowAsyncException();
        // The count field is written by the reader through ref during the worker.
        actualNumberOfSamplesRead = m_actualNumberOfSamplesRead;
        return m_data;
    }
}
}
