using System;
using NationalInstruments.DAQmx.ComponentModel;

namespace NationalInstruments.DAQmx.ComponentModel.Design.Tests
{
    // Components as a project declares them: the template attribute ties each to its designer template. At design
    // time none of them makes a task.

    [TemplateData("ReadDblCtr", MxbFile = "CounterReader.mxb")]
    public sealed class CounterReader : FiniteInputDaqComponent<CounterSingleChannelReader, double>
    {
        private static readonly object EventReadCompleted = new object();

        protected override CounterSingleChannelReader CreateReader() { return null; }
        protected override double ReadFinite() { return 0; }
        protected override void BeginReadFinite(AsyncCallback callback, object state) { }
        protected override void EndReadFinite(IAsyncResult result) { }

        public event EventHandler<ReadCompletedEventArgs<double>> ReadCompleted
        {
            add { AddEventHandler(EventReadCompleted, value); }
            remove { RemoveEventHandler(EventReadCompleted, value); }
        }
    }

    /// <summary>A counter read of several channels, shown in a grid.</summary>
    [TemplateData("ReadDbl2DArrayCtr")]
    public sealed class CounterGridReader : FiniteInputDaqComponent<CounterMultiChannelReader, double[,]>
    {
        protected override CounterMultiChannelReader CreateReader() { return null; }
        protected override double[,] ReadFinite() { return null; }
        protected override void BeginReadFinite(AsyncCallback callback, object state) { }
        protected override void EndReadFinite(IAsyncResult result) { }
    }

    [TemplateData("StartWaitStop")]
    public sealed class LoggingTask : DaqComponent
    {
        public void Run() { }
    }

    /// <summary>A component whose attribute names no template.</summary>
    [TemplateData("ReadSomethingElse")]
    public sealed class UnknownTemplateComponent : DaqComponent
    {
    }

    public sealed class ComponentWithoutTemplate : DaqComponent
    {
    }
}
