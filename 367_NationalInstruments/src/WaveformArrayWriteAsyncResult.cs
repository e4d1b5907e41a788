/*
 * Writes an array of AnalogWaveform through the multi-channel analog writer on a pool thread. The
 * constructor stores the writer, autoStart flag and waveforms and queues RunOnThreadPool, which
 * calls Complete after WriteWaveformDouble or Fail on any exception. WrittenCount waits for that
 * signal and rethrows a failure.
 */
using System;
using System.Threading;

using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.DAQmx;

internal class WaveformArrayWriteAsyncResult : WriteAsyncResultBase
{
    internal WaveformArrayWriteAsyncResult(bool synchronizeCallbacks, Task task, AnalogMultiChannelWriterCore writer, bool autoStart, AnalogWaveform[] data, AsyncCallback asyncCallback, object asyncState) : base(synchronizeCallbacks, task, asyncCallback, asyncState)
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
            this.writer.WriteWaveformDouble(this.autoStart, this.data);
            Complete();
        }
        catch (Exception e)
        {
            // Keeps the exception off the pool thread and hands it to the caller through Fail.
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
    private AnalogWaveform[] data;
    private int sampsWritten;
}
