/*
 * Reads a single sample as a double array through the multi-channel analog reader on a pool
 * thread, with no sample count taken. RunOnThreadPool stores the array and calls Complete, or
 * calls Fail on an exception. GetResult waits, rethrows, and returns.
 */
using System;
using System.Threading;

using NationalInstruments.Restricted;
using NationalInstruments.DAQmx;

internal class SingleSampleArrayReadAsyncResult : TaskAsyncResult
{
    internal SingleSampleArrayReadAsyncResult(bool synchronizeCallbacks, Task task, AnalogMultiChannelReaderCore reader, AsyncCallback asyncCallback, object asyncState) : base(synchronizeCallbacks, task, asyncCallback, asyncState)
    {
        this.reader = reader;
        ThreadPool.QueueUserWorkItem(new WaitCallback(RunOnThreadPool));
    }

    internal void RunOnThreadPool(object state)
    {
        try
        {
            data = this.reader.ReadSingleSample();
            Complete();
        } 
        catch (Exception e)
        {
            Fail(e);
        }
    }

    internal double[] GetResult()
    {
        WaitForCompletion();
    
        Rethrow();
        // Returned only after a successful read.
        return data;
    }
    
    private AnalogMultiChannelReaderCore reader;
    private double[] data;
}
