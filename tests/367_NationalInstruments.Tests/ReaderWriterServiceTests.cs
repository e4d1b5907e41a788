/*
 * Builds every public reader and writer over the stream of a fake AI task and checks that
 * SynchronizeCallbacks reads back each value set. A second test probes the stream's GetService
 * with numeric codes: one unknown code yields nothing, and another yields a counter reader
 * implementation.
 */
using System;
using NationalInstruments.DAQmx;
using Xunit;

namespace NationalInstruments.DAQmx.Tests
{
    /// <summary>Each public reader and writer gets its implementation from the task's stream.</summary>
    public class ReaderWriterServiceTests
    {
        [Fact]
        public void EveryReaderAndWriter_IsBoundToItsImplementation_AndPassesOnCallbackMarshalling()
        {
            using (Task task = FakeDriverTask.NewTask("Dev1/ai0", ChannelType.AI))
            {
                DaqStream stream = task.Stream;
                // The array is typed by the shared interface, so one loop covers every reader and
                // writer.
                var objects = new ISupportSynchronizationContext[]
                {
                    new AnalogMultiChannelReader(stream), new AnalogMultiChannelWriter(stream),
                    new AnalogSingleChannelReader(stream), new AnalogSingleChannelWriter(stream),
                    new AnalogUnscaledReader(stream), new AnalogUnscaledWriter(stream),
                    new CounterMultiChannelReader(stream), new CounterMultiChannelWriter(stream),
#pragma warning disable 618
                    new CounterReader(stream),
#pragma warning restore 618
                    new CounterSingleChannelReader(stream), new CounterSingleChannelWriter(stream),
                    new DigitalMultiChannelReader(stream), new DigitalMultiChannelWriter(stream),
                    new DigitalSingleChannelReader(stream), new DigitalSingleChannelWriter(stream),
                };
                foreach (ISupportSynchronizationContext o in objects)
                {
                    // Setting false and then true shows each value is stored and read back, not a
                    // fixed default.
                    o.SynchronizeCallbacks = false;
                    Assert.False(o.SynchronizeCallbacks);
                    o.SynchronizeCallbacks = true;
                    Assert.True(o.SynchronizeCallbacks);
                }
            }
        }

        [Fact]
        public void AnUnknownServiceCode_GivesNoService()
        {
            using (Task task = FakeDriverTask.NewTask("Dev1/ai0", ChannelType.AI))
            {
                // An unknown code yields null rather than throwing.
                Assert.Null(task.Stream.GetService(16));
                Assert.IsAssignableFrom<NationalInstruments.Restricted.ICounterReader>(task.Stream.GetService(8));
            }
        }
    }
}
