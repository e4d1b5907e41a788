/*
 * Performs a single-sample read of doubles on a thread-pool thread and keeps the array for End.
 * The worker passes either success or the caught exception to AsyncOpDone. End calls Wait and
 * ThrowAsyncException before returning the stored array.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
namespace NationalInstruments.DAQmx.Internal
{
internal class AnalogMultiChannelSingleSampleReadAsyncResult : DaqAsyncResult
{
    private double[] m_data;
    private AnalogMultiChannelReaderImpl m_reader;
    internal AnalogMultiChannelSingleSampleReadAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, AnalogMultiChannelReaderImpl reader, AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
    {
        m_reader = reader;
        // The reader must already be stored when this is queued.
        ThreadPool.QueueUserWorkItem(SampleBasedReadWorkItem);
    }
    internal void SampleBasedReadWorkItem(object unused)
    {
        try
        {
            m_data = m_reader.ReadSingleSample();
            AsyncOpDone();
        }
        catch (Exception ex)
        {
            AsyncOpDone(ex);
        }
    }
    internal double[] End()
    {
        Wait();
        ThrowAsyncException();
        return m_data;
    }
}
}
