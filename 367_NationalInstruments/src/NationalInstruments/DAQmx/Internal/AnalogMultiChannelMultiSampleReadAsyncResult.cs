/*
 * Performs a plain multisample read of doubles on a thread-pool thread, where the reader allocates
 * the 2D result. A successful read is stored and signalled with AsyncOpDone; a caught exception
 * goes to AsyncOpDone(ex) instead. End calls Wait and ThrowAsyncException, in that order, before
 * returning the array.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
namespace NationalInstruments.DAQmx.Internal
{
internal class AnalogMultiChannelMultiSampleReadAsyncResult : DaqAsyncResult
{
    private double[,] m_data;
    private AnalogMultiChannelReaderImpl m_reader;
    private int m_samplesPerChannel;
    internal AnalogMultiChannelMultiSampleReadAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, AnalogMultiChannelReaderImpl reader, int samplesPerChannel, AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
    {
        m_reader = reader;
        m_samplesPerChannel = samplesPerChannel;
        // The fields must be set before this call, since the worker can start at once.
        ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem);
    }
    internal void SampleBasedReadWorkItem(object unused)
    {
        try
        {
            m_data = m_reader.ReadMultiSample(m_samplesPerChannel);
            AsyncOpDone();
        }
        catch (Exception ex)
        {
            AsyncOpDone(ex);
        }
    }
    internal double[,] End()
    {
        Wait();
        ThrowAsyncException();
        return m_data;
    }
}
}
