/*
 * Reads a single double from one analog channel on a pool thread. RunOnThreadPool stores the value
 * and calls Complete, or calls Fail with any exception. GetResult blocks for that, rethrows a
 * failure, and returns the value.
 */
using System;
using System.Threading;

using NationalInstruments.Restricted;
using NationalInstruments.DAQmx;

internal class SingleSampleReadAsyncResult : TaskAsyncResult
{
    internal SingleSampleReadAsyncResult(bool synchronizeCallbacks, Task task, AnalogSingleChannelReaderCore reader, AsyncCallback asyncCallback, object asyncState) : base(synchronizeCallbacks, task, asyncCallback, asyncState)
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

    internal double GetResult()
    {
        WaitForCompletion();
    
        Rethrow();
        // After a failure this line is not reached, and the field would still hold 0.
        return data;
    }
    
    private AnalogSingleChannelReaderCore reader;
    private double data;
}
