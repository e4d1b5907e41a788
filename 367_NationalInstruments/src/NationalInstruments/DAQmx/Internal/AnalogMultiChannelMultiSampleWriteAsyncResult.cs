/*
 * Runs WriteMultiSample on a thread-pool thread with the autoStart flag and the 2D data captured
 * when the operation begins. The array is kept by reference, not copied, so whatever it holds when
 * the worker runs is what gets written. Completion or the caught exception is reported through
 * AsyncOpDone.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
namespace NationalInstruments.DAQmx.Internal
{
internal class AnalogMultiChannelMultiSampleWriteAsyncResult : DaqAsyncWriteResult
{
    private bool m_autoStart;
    private double[,] m_data;
    private int m_writeResult;
    private AnalogMultiChannelWriterImpl m_writer;
    internal AnalogMultiChannelMultiSampleWriteAsyncResult([MarshalAs(UnmanagedType.U1)]bool synchronizeCallbacks, Task task, AnalogMultiChannelWriterImpl writer, [MarshalAs(UnmanagedType.U1)]bool autoStart, double[,] data, AsyncCallback callback, object state) : base(synchronizeCallbacks, task, callback, state)
    {
        m_autoStart = autoStart;
        m_data = data;
        m_writer = writer;
        // Queued after all three fields are stored, because the worker reads them immediately.
        ThreadPool.QueueUserWorkItem(WorkItem);
    }
    internal void WorkItem(object unused)
    {
        try
        {
            m_writer.WriteMultiSample(m_autoStart, m_data);
            AsyncOpDone();
        }
        catch (Exception ex)
        {
            AsyncOpDone(ex);
        }
    }
    /// <summary>
    /// Calls Wait and then ThrowAsyncException, in that order. The writer's EndWrite calls this
    /// method through the DaqAsyncWriteResult base and discards the int it returns.
    /// </summary>
    internal override int End()
    {
        Wait();
        ThrowAsyncException();
        return m_writeResult;
    }
}
}
