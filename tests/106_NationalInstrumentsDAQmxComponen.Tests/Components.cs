/*
 * Test components that wire the DAQmx component base classes to a FakeDriverTask, so every driver
 * call they cause lands in that fake's ordered log. Each component's CreateTask builds its Task
 * over its own fake, and its reader or writer factory wraps that Task's Stream. The read and write
 * hooks forward to the reader or writer, and the End hooks hand the result to the base class as an
 * event. Handlers are kept in the base's handler list under a static key object. CallerContext
 * stands in for a forms thread's context, and Eventually polls for a condition that a callback
 * thread sets.
 */
using System;
using System.Threading;

namespace NationalInstruments.DAQmx.ComponentModel.Tests
{
    // Components as the code generator writes them from a saved task: CreateTask configures the task
    // (here over the fake driver task instead of a new native one), the reader or writer works on its stream,
    // and the End methods raise the component's data events.

    internal static class Configure
    {
        /// <summary>The settings of a saved finite voltage task: a custom scale, the sample clock and a start trigger.</summary>
        public static Task FiniteVoltageTask(FakeDriverTask driver, int samples)
        {
            // The task runs over the shared driver, so each setting call below is logged in order:
            // scale, sample clock, trigger. InputTests skips these three entries and
            // TaskConfigurationTests expects them.
            Task task = driver.NewTask();
            // The tests expect this to be logged as "Scale Voltage0 Millivolts", with the channel
            // the fake reports as its only one.
            task.AIChannels[""].CustomScaleName = "Millivolts";
            // The finite count comes from the caller, Samples (3) here, so the log reads
            // "SampleClock 1000 Rising FiniteSamples 3".
            task.Timing.ConfigureSampleClock("", 1000, SampleClockActiveEdge.Rising, SampleQuantityMode.FiniteSamples, samples);
            task.Triggers.StartTrigger.ConfigureDigitalEdgeTrigger("PFI0", DigitalEdgeStartTriggerEdge.Rising);
            return task;
        }
    }

    internal sealed class FiniteVoltageInput : FiniteInputDaqComponent<AnalogSingleChannelReader, double[]>
    {
        /// <summary>
        /// This is only a lookup key for the ReadCompleted handlers in the base's handler list. It
        /// is static, so it is shared by all instances.
        /// </summary>
        private static readonly object EventReadCompleted = new object();
        public readonly FakeDriverTask Driver = new FakeDriverTask();
        public const int Samples = 3;
        /// <summary>
        /// Counted before the null check, so a factory that returns nothing still counts. The tests
        /// use it to prove the task is made once, or never.
        /// </summary>
        public int TasksCreated;
        /// <summary>
        /// When set, CreateTask returns null, and CommitTask is expected to reject that with
        /// InvalidOperationException.
        /// </summary>
        public bool ReturnNoTask;

        protected override Task CreateTask()
        {
            TasksCreated++;
            return ReturnNoTask ? null : Configure.FiniteVoltageTask(Driver, Samples);
        }

        /// <summary>
        /// This runs after CreateTask, since it reads the Task the base made from it.
        /// </summary>
        protected override AnalogSingleChannelReader CreateReader() => new AnalogSingleChannelReader(Task.Stream);
        /// <summary>
        /// The fake's sample counter starts at 1, so a first read of Samples gives {1, 2, 3}.
        /// </summary>
        protected override double[] ReadFinite() => Reader.ReadMultiSample(Samples);
        protected override void BeginReadFinite(AsyncCallback callback, object state) => Reader.BeginReadMultiSample(Samples, callback, state);

        protected override void EndReadFinite(IAsyncResult result)
        {
            double[] data = Reader.EndReadMultiSample(result);
            // The data and OnReadCompleted go to the base, which decides when and on which context
            // ReadCompleted handlers see the array.
            RaiseGenericEventAsync(result, OnReadCompleted, new ReadCompletedEventArgs<double[]>(data));
        }

        /// <summary>
        /// No field holds the delegates. They live in the base's list under EventReadCompleted, and
        /// OnReadCompleted invokes them through the same key.
        /// </summary>
        public event EventHandler<ReadCompletedEventArgs<double[]>> ReadCompleted
        {
            add { AddEventHandler(EventReadCompleted, value); }
            remove { RemoveEventHandler(EventReadCompleted, value); }
        }

        private void OnReadCompleted(ReadCompletedEventArgs<double[]> e) => RaiseGenericEventDirect(EventReadCompleted, e);
    }

    /// <summary>A component whose generated reader factory gave nothing.</summary>
    internal sealed class ReaderlessInput : FiniteInputDaqComponent<AnalogSingleChannelReader, double[]>
    {
        /// <summary>
        /// It uses a throwaway fake, because nothing here inspects its log.
        /// </summary>
        protected override Task CreateTask() => new FakeDriverTask().NewTask();
        /// <summary>
        /// A null reader must make Read fail with InvalidOperationException instead of a later null
        /// dereference.
        /// </summary>
        protected override AnalogSingleChannelReader CreateReader() => null;
        protected override double[] ReadFinite() => Reader.ReadMultiSample(1);
        /// <summary>
        /// The asynchronous hooks are empty, because only the synchronous Read is exercised on this
        /// component.
        /// </summary>
        protected override void BeginReadFinite(AsyncCallback callback, object state) { }
        protected override void EndReadFinite(IAsyncResult result) { }
    }

    internal sealed class ContinuousVoltageInput : ContinuousInputDaqComponent<AnalogSingleChannelReader, double[]>
    {
        private static readonly object EventDataReady = new object();
        public readonly FakeDriverTask Driver = new FakeDriverTask();

        protected override Task CreateTask()
        {
            Task task = Driver.NewTask();
            // This is the only setting, so it is Log[0]: "SampleClock 1000 Rising
            // ContinuousSamples 100".
            task.Timing.ConfigureSampleClock("", 1000, SampleClockActiveEdge.Rising, SampleQuantityMode.ContinuousSamples, 100);
            return task;
        }

        protected override AnalogSingleChannelReader CreateReader() => new AnalogSingleChannelReader(Task.Stream);
        /// <summary>
        /// Each block is two samples, so successive DataReady blocks from a fresh driver are {1,2},
        /// then {3,4}.
        /// </summary>
        protected override void BeginReadContinuous(AsyncCallback callback, object state) => Reader.BeginReadMultiSample(2, callback, state);

        protected override void EndReadContinuous(IAsyncResult result)
        {
            double[] data = Reader.EndReadMultiSample(result);
            // This uses RaiseGenericEvent rather than the Async form that FiniteVoltageInput uses
            // for its completion.
            RaiseGenericEvent(result, OnDataReady, new DataReadyEventArgs<double[]>(data));
        }

        public event EventHandler<DataReadyEventArgs<double[]>> DataReady
        {
            add { AddEventHandler(EventDataReady, value); }
            remove { RemoveEventHandler(EventDataReady, value); }
        }

        private void OnDataReady(DataReadyEventArgs<double[]> e) => RaiseGenericEventDirect(EventDataReady, e);
    }

    internal sealed class FiniteVoltageOutput : FiniteOutputDaqComponent<AnalogSingleChannelWriter, double[]>
    {
        /// <summary>
        /// The fake reports this as the channel type, so the task sees an output channel.
        /// </summary>
        public readonly FakeDriverTask Driver = new FakeDriverTask { ChannelType = ChannelType.AO };

        protected override Task CreateTask() => Driver.NewTask();
        protected override AnalogSingleChannelWriter CreateWriter() => new AnalogSingleChannelWriter(Task.Stream);
        /// <summary>
        /// autoStart is false, so the component itself decides when to start. The log shows "Write
        /// 1,2" with no "autostart".
        /// </summary>
        protected override void WriteFinite(double[] data) => Writer.WriteMultiSample(false, data);
        protected override void BeginWriteFinite(double[] data, AsyncCallback callback, object state) => Writer.BeginWriteMultiSample(false, data, callback, state);
        protected override void EndWriteFinite(IAsyncResult result) => Writer.EndWrite(result);
    }

    internal sealed class ContinuousVoltageOutput : ContinuousOutputDaqComponent<AnalogSingleChannelWriter, double[]>
    {
        private static readonly object EventGenerateData = new object();
        public readonly FakeDriverTask Driver = new FakeDriverTask { ChannelType = ChannelType.AO };
        /// <summary>
        /// This is the block counter behind Generate. It is changed only with Interlocked, because
        /// blocks may be asked for on callback threads.
        /// </summary>
        private int m_block;

        protected override Task CreateTask() => Driver.NewTask();
        protected override AnalogSingleChannelWriter CreateWriter() => new AnalogSingleChannelWriter(Task.Stream);

        protected override void BeginWriteContinuous(AsyncCallback callback, object state)
        {
            var e = new GenerateDataEventArgs<double[]>(1, 2);
            // Handlers run synchronously and fill e before the write below reads its data.
            RaiseGenericEventDirect(EventGenerateData, e);
            // autoStart is true, so the driver starts the task on the first write. That is why the
            // continuous output test expects no "Start" entry.
            Writer.BeginWriteMultiSample(true, e.GetData(), callback, state);
        }

        protected override void EndWriteContinuous(IAsyncResult result) => Writer.EndWrite(result);

        public event EventHandler<GenerateDataEventArgs<double[]>> GenerateData
        {
            add { AddEventHandler(EventGenerateData, value); }
            remove { RemoveEventHandler(EventGenerateData, value); }
        }

        /// <summary>A handler that gives each block the next two values.</summary>
        public void Generate(object sender, GenerateDataEventArgs<double[]> e)
        {
            // The first call gives block 1 → {1, -1}, and the second gives {2, -2}.
            int block = Interlocked.Increment(ref m_block);
            e.SetData(new double[] { block, -block });
        }
    }

    internal sealed class RegenerativeVoltageOutput : RegenerativeOutputDaqComponent<AnalogSingleChannelWriter, double[]>
    {
        public readonly FakeDriverTask Driver = new FakeDriverTask { ChannelType = ChannelType.AO };

        protected override Task CreateTask()
        {
            Task task = Driver.NewTask();
            // This is continuous regeneration at rate 100 with 4 samples, logged as "SampleClock
            // 100 Rising ContinuousSamples 4".
            task.Timing.ConfigureSampleClock("", 100, SampleClockActiveEdge.Rising, SampleQuantityMode.ContinuousSamples, 4);
            return task;
        }

        protected override AnalogSingleChannelWriter CreateWriter() => new AnalogSingleChannelWriter(Task.Stream);
        /// <summary>
        /// It serves both the initial buffer and UpdateData. autoStart is false, so the first write
        /// is logged before the component's "Start".
        /// </summary>
        protected override void Write(double[] data) => Writer.WriteMultiSample(false, data);
    }

    /// <summary>
    /// The context of the thread that calls the component, as a forms thread has one: it counts what is posted to it
    /// and, like the forms context, keeps no count of the operations started in it.
    /// </summary>
    internal sealed class CallerContext : SynchronizationContext
    {
        /// <summary>
        /// Incremented with Interlocked, because Post may be called from driver callback threads
        /// while the test reads it.
        /// </summary>
        public int Posts;

        public override void Post(SendOrPostCallback d, object state)
        {
            Interlocked.Increment(ref Posts);
            // The base SynchronizationContext queues the callback to the thread pool, so posted
            // work runs asynchronously.
            base.Post(d, state);
        }

        /// <summary>
        /// This installs the context on the current thread. It returns a disposable that puts back
        /// the previous one, so a using block restores the thread even when an assert fails.
        /// Without an argument, a fresh CallerContext is used.
        /// </summary>
        public static IDisposable Enter(CallerContext context = null)
        {
            SynchronizationContext previous = Current;
            SetSynchronizationContext(context ?? new CallerContext());
            return new Restore(previous);
        }

        private sealed class Restore : IDisposable
        {
            private readonly SynchronizationContext m_previous;
            public Restore(SynchronizationContext previous) { m_previous = previous; }
            public void Dispose() { SetSynchronizationContext(m_previous); }
        }
    }

    /// <summary>Waits for a condition that another thread brings about.</summary>
    internal static class Eventually
    {
        public static bool True(Func<bool> condition)
        {
            // The deadline matches the 10-second waits the tests use on their events.
            DateTime end = DateTime.UtcNow.AddSeconds(10);
            while (!condition())
            {
                // Past the deadline it returns false, so the asserting test fails instead of
                // hanging.
                if (DateTime.UtcNow > end) return false;
                // The condition is polled every 5 ms.
                Thread.Sleep(5);
            }
            return true;
        }
    }
}
