/*
 * Reads one analog channel as an AnalogWaveform on a pool thread, using the requested samples per
 * channel. The constructor queues RunOnThreadPool, which stores the waveform and calls Complete,
 * or hands an exception to Fail. GetResult waits for that signal, rethrows, then returns the
 * waveform.
 */
using System;
using System.Threading;

using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.DAQmx;

internal class SingleWaveformReadAsyncResult : TaskAsyncResult
{
    internal SingleWaveformReadAsyncResult(bool synchronizeCallbacks, Task task, AnalogSingleChannelReaderCore reader, int numSamplesPerChannel, AsyncCallback asyncCallback, object asyncState) : base(synchronizeCallbacks, task, asyncCallback, asyncState)
    {
        this.numSamplesPerChannel = numSamplesPerChannel;
        this.reader = reader;
        // Queued after both fields are assigned, because the worker reads them.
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

    internal AnalogWaveform GetResult()
    {
        WaitForCompletion();
    
        Rethrow();
        return data;
    }
    
    private int numSamplesPerChannel;
    private AnalogSingleChannelReaderCore reader;
    private AnalogWaveform data;
}
