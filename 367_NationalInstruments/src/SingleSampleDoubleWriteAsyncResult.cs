/*
 * Writes a single sample from a double array through the multi-channel analog writer on a pool
 * thread. RunOnThreadPool performs the write, sets the count to 1 and calls Complete, or calls
 * Fail on any exception. WrittenCount waits, rethrows a failure, then returns that count.
 */
using System;
using System.Threading;

using NationalInstruments.Restricted;
using NationalInstruments.DAQmx;

internal class SingleSampleDoubleWriteAsyncResult : WriteAsyncResultBase
{
    internal SingleSampleDoubleWriteAsyncResult(bool synchronizeCallbacks, Task task, AnalogMultiChannelWriterCore writer, bool autoStart, double[] data, AsyncCallback asyncCallback, object asyncState) : base(synchronizeCallbacks, task, asyncCallback, asyncState)
    {
        this.autoStart = autoStart;
        this.data = data;
        this.writer = writer;
        ThreadPool.QueueUserWorkItem(new WaitCallback(RunOnThreadPool));
    }

    internal void RunOnThreadPool(object state)
    {
        try
        {
            this.writer.WriteSingleSample(this.autoStart, this.data);
            // The count is 1 however long the array is, for example 1 for a four-element array.
            sampsWritten = 1;
            Complete();
        }
        catch (Exception e)
        {
            Fail(e);
        }
    }

    internal override int WrittenCount()
    {
        WaitForCompletion();

        Rethrow();
        return sampsWritten;
    }

    private AnalogMultiChannelWriterCore writer;
    private bool autoStart;
    private double[] data;
    private int sampsWritten;
}
