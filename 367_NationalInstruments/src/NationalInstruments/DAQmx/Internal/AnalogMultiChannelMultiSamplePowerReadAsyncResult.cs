/*
 * Performs a plain multisample power read on a thread-pool thread, where the reader allocates the
 * result array. The worker stores the array and calls AsyncOpDone, or hands the caught exception
 * to AsyncOpDone(ex). End calls Wait and then ThrowAsyncException before returning the stored
 * array.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
namespace NationalInstruments.DAQmx.Internal
{
internal class AnalogMultiChannelMultiSamplePowerReadAsyncResult : DaqAsyncResult
{
    private AIPowerMeasurement[,] m_data;
    private AnalogMultiChannelReaderImpl m_reader;
    private int m_samplesPerChannel;
    internal AnalogMultiChannelMultiSamplePowerReadAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, AnalogMultiChannelReaderImpl reader, int samplesPerChannel, AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
    {
        m_reader = reader;
        m_samplesPerChannel = samplesPerChannel;
        // Queued last, after the reader and count are stored, because the worker reads both
        // fields.
        ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem);
    }
    internal void SampleBasedReadWorkItem(object unused)
    {
        try
        {
            m_data = m_reader.ReadMultiSamplePower(m_samplesPerChannel);
            AsyncOpDone();
        }
        catch (Exception ex)
        {
            AsyncOpDone(ex);
        }
    }
    internal AIPowerMeasurement[,] End()
    {
        Wait();
        ThrowAsyncException();
        return m_data;
    }
}
}
