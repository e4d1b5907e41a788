/*
 * Reads multi-channel analog waveforms on a pool thread. The constructor queues RunOnThreadPool,
 * which stores the array and calls Complete, or hands any exception to Fail. GetResult blocks for
 * that signal, then rethrows the failure or returns the array.
 */
using System;
using System.Threading;

using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.DAQmx;

internal class AnalogWaveformArrayReadAsyncResult : TaskAsyncResult
{
    internal AnalogWaveformArrayReadAsyncResult(bool synchronizeCallbacks, Task task, AnalogMultiChannelReaderCore reader, int numSamplesPerChannel, AsyncCallback asyncCallback, object asyncState) : base(synchronizeCallbacks, task, asyncCallback, asyncState)
    {
        this.reader = reader;
        this.numSamplesPerChannel = numSamplesPerChannel;
        // Queued last, so the reader and sample count are already set when the pool thread starts.
        ThreadPool.QueueUserWorkItem(new WaitCallback(RunOnThreadPool));
    }

    internal void RunOnThreadPool(object state)
    {
        try
        {
            data = this.reader.ReadWaveformDouble(this.numSamplesPerChannel);
            Complete();
        } 
        catch (Exception e)
        {
            Fail(e);
        }
    }

    internal AnalogWaveform[] GetResult()
    {
        WaitForCompletion();
    
        Rethrow();
        return data;
    }
    
    private AnalogMultiChannelReaderCore reader;
    private int numSamplesPerChannel;
    private AnalogWaveform[] data;
}
