/*
 * Reads several samples per channel from multiple analog channels on a pool thread, giving a
 * double matrix. RunOnThreadPool stores the matrix before Complete, or passes an exception to
 * Fail. GetResult waits for that, rethrows a failure, and returns the matrix.
 */
using System;
using System.Threading;

using NationalInstruments.Restricted;
using NationalInstruments.DAQmx;

internal class MultiSampleMatrixReadAsyncResult : TaskAsyncResult
{
    internal MultiSampleMatrixReadAsyncResult(bool synchronizeCallbacks, Task task, AnalogMultiChannelReaderCore reader, int numSamplesPerChannel, AsyncCallback asyncCallback, object asyncState) : base(synchronizeCallbacks, task, asyncCallback, asyncState)
    {
        this.reader = reader;
        this.numSamplesPerChannel = numSamplesPerChannel;
        ThreadPool.QueueUserWorkItem(new WaitCallback(RunOnThreadPool));
    }

    internal void RunOnThreadPool(object state)
    {
        try
        {
            data = this.reader.ReadMultiSample(this.numSamplesPerChannel);
            Complete();
        } 
        catch (Exception e)
        {
            Fail(e);
        }
    }

    internal double[,] GetResult()
    {
        WaitForCompletion();
    
        Rethrow();
        // On success this is the matrix from ReadMultiSample; a failed read never gets here.
        return data;
    }
    
    private AnalogMultiChannelReaderCore reader;
    private int numSamplesPerChannel;
    private double[,] data;
}
