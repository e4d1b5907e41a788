/*
 * Writes one AnalogWaveform<TUnits> through the single-channel analog writer on a pool thread. The
 * constructor stores the writer, autoStart flag and waveform, then queues RunOnThreadPool, which
 * signals Complete after WriteWaveformGeneric or Fail with any exception. WrittenCount waits for
 * the signal and rethrows a failure on the caller's thread.
 */
using System;
using System.Threading;

using NationalInstruments.Restricted;

namespace NationalInstruments.DAQmx.Internal
{
    internal class AnalogSingleChannelWaveformGenericWriteAsyncResult<TUnits> : WriteAsyncResultBase
    {
        internal AnalogSingleChannelWaveformGenericWriteAsyncResult(bool synchronizeCallbacks, Task task, AnalogSingleChannelWriterCore writer, bool autoStart, AnalogWaveform<TUnits> data, AsyncCallback asyncCallback, object asyncState) : base(synchronizeCallbacks, task, asyncCallback, asyncState)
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
                this.writer.WriteWaveformGeneric(this.autoStart, this.data);
                Complete();
            }
            catch (Exception e)
            {
                // Catching every exception keeps it off the pool thread, where an unhandled one
                // would end the process; Fail delivers it to the waiter instead.
                Fail(e);
            }
        }

        internal override int WrittenCount()
        {
            WaitForCompletion();
    
            Rethrow();
            return sampsWritten;
        }

        private AnalogSingleChannelWriterCore writer;
        private bool autoStart;
        private AnalogWaveform<TUnits> data;
        private int sampsWritten;
    }
}
