namespace NationalInstruments.DAQmx
{
    using System;

    // The task's and the system's event delegates, and the arguments of the two signal events that
    // carry no data.

    public delegate void TaskDoneEventHandler(object sender, TaskDoneEventArgs e);

    public delegate void EveryNSamplesReadEventHandler(object sender, EveryNSamplesReadEventArgs e);

    public delegate void EveryNSamplesWrittenEventHandler(object sender, EveryNSamplesWrittenEventArgs e);

    public delegate void SampleClockEventHandler(object sender, SampleClockEventArgs e);

    public delegate void SampleCompleteEventHandler(object sender, SampleCompleteEventArgs e);

    public delegate void CounterOutputEventHandler(object sender, CounterOutputEventArgs e);

    public delegate void DigitalChangeDetectionEventHandler(object sender, DigitalChangeDetectionEventArgs e);

    public delegate void DaqWarningEventHandler(object sender, DaqWarningEventArgs e);

    /// <summary>
    /// Supplies the arguments of the task's SampleClock event.
    /// </summary>
    public class SampleClockEventArgs : EventArgs
    {
    }

    /// <summary>
    /// Supplies the arguments of the task's SampleComplete event.
    /// </summary>
    public class SampleCompleteEventArgs : EventArgs
    {
    }
}

namespace NationalInstruments.DAQmx.Internal
{
    // The task's own handlers (Task.OnSampleComplete, ...) that the signal callback managers raise.

    internal delegate void InternalTaskDoneEventHandler(TaskDoneEventArgs e);

    internal delegate void InternalEveryNSamplesReadEventHandler(EveryNSamplesReadEventArgs e);

    internal delegate void InternalEveryNSamplesWrittenEventHandler(EveryNSamplesWrittenEventArgs e);

    internal delegate void InternalSampleCompleteEventHandler(SampleCompleteEventArgs e);

    internal delegate void InternalSampleClockEventHandler(SampleClockEventArgs e);

    internal delegate void InternalDigitalChangeDetectionEventHandler(DigitalChangeDetectionEventArgs e);

    internal delegate void InternalCounterOutputEventHandler(CounterOutputEventArgs e);
}
