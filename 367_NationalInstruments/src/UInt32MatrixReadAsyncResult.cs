/*
 * Reads digital-port samples as an unsigned 32-bit matrix on a pool thread. The constructor queues
 * RunOnThreadPool, which keeps the ReadUInt32 result and calls Complete, or calls Fail on an
 * exception. GetResult waits, rethrows a failure, then returns the matrix.
 */
using System;
using System.Threading;

using NationalInstruments.Restricted;
using NationalInstruments.DAQmx;

internal class UInt32MatrixReadAsyncResult : TaskAsyncResult
{
    internal UInt32MatrixReadAsyncResult(bool synchronizeCallbacks, Task task, DigitalPortReaderCore reader, int numSamplesPerChannel, AsyncCallback asyncCallback, object asyncState) : base(synchronizeCallbacks, task, asyncCallback, asyncState)
    {
        this.reader = reader;
        this.numSamplesPerChannel = numSamplesPerChannel;
        ThreadPool.QueueUserWorkItem(new WaitCallback(RunOnThreadPool));
    }

    internal void RunOnThreadPool(object state)
    {
        try
        {
            data = this.reader.ReadUInt32(this.numSamplesPerChannel);
            Complete();
        } 
        catch (Exception e)
        {
            Fail(e);
        }
    }

    internal uint[,] GetResult()
    {
        WaitForCompletion();
    
        Rethrow();
        // Reached only after a successful read, because Rethrow throws otherwise.
        return data;
    }
    
    private DigitalPortReaderCore reader;
    private int numSamplesPerChannel;
    private uint[,] data;
}
