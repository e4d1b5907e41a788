/*
 * Performs a single-sample power read on a thread-pool thread and holds the resulting array for
 * End. The worker reports success or the caught exception through AsyncOpDone. End calls Wait and
 * ThrowAsyncException before returning the stored array.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
namespace NationalInstruments.DAQmx.Internal
{
internal class AnalogMultiChannelSingleSamplePowerReadAsyncResult : DaqAsyncResult
{
    private AIPowerMeasurement[] m_data;
    private AnalogMultiChannelReaderImpl m_reader;
    internal AnalogMultiChannelSingleSamplePowerReadAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, AnalogMultiChannelReaderImpl reader, AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
    {
        m_reader = reader;
        // The reader is stored before queuing because the worker uses it as soon as it runs.
        ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem);
    }
    internal void SampleBasedReadWorkItem(object unused)
    {
        try
        {
            m_data = m_reader.ReadSingleSamplePower();
            AsyncOpDone();
        }
        catch (Exception ex)
        {
            AsyncOpDone(ex);
        }
    }
    internal AIPowerMeasurement[] End()
    {
        Wait();
        ThrowAsyncException();
        return m_data;
    }
}
}
