/*
 * Covers three paths: a counter frequency read that must grow a too-small array, the Done event's
 * driver registration as handlers come and go, and channel range expansion in ParseUtilities.
 * CounterDriverTask fakes a one-channel counter whose reads fill every requested slot.
 * FakeDriverTask captures the Done callback so the test can fire it directly. The range tests push
 * the expansion past int-sized numbers and through culture-specific casing.
 */
using System;
using System.Globalization;
using System.Threading;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Internal;
using Xunit;

namespace NationalInstruments.DAQmx.Tests
{
    /// <summary>A growing pulse read, a handler removed that was never added, and channel ranges of large numbers or in another case.</summary>
    public class ReadAndEventTests
    {
        /// <summary>A one-channel counter task whose driver returns as many pulses as asked for.</summary>
        private sealed class CounterDriverTask : DaqTask
        {
            public CounterDriverTask()
                : base(new TaskHandle(), NationalInstruments.DAQmx.Api.Internal.DaqException.NullLogger)
            {
            }

            public override void GetTaskName(out string data)
            {
                data = "MyTask";
            }

            public override void GetTaskChannels(out string data)
            {
                data = "Dev1/ctr0";
            }

            public override void GetReadNumChans(out uint data)
            {
                data = 1;
            }

            public override void ReadCtrFreq(int numSampsPerChan, double timeout, FillMode interleaved, CtrFreq[] value, out int sampsPerChanRead)
            {
                // Fills exactly numSampsPerChan entries, so the array passed in must already hold
                // that many; with 4 requested the frequencies are 100, 200, 300 and 400.
                for (int i = 0; i < numSampsPerChan; i++)
                {
                    value[i].Freq = 100.0 * (i + 1);
                    value[i].DutyCycle = 0.5;
                }
                // Reporting every requested sample as read lets the test expect read to equal the
                // count asked for.
                sampsPerChanRead = numSampsPerChan;
            }
        }

        [Fact]
        public void AGrowingPulseRead_HandsTheNewArrayBackThroughTheCallersReference()
        {
            using (var task = new Task(new CounterDriverTask(), NationalInstruments.DAQmx.Api.Internal.DaqException.NullLogger))
            {
                var reader = new CounterSingleChannelReader(task.Stream);
                // Two slots for four samples forces ReallocationPolicy.ToGrow to allocate a larger
                // array.
                var data = new CIDataFrequency[2];
                int read;

                CIDataFrequency[] result = reader.MemoryOptimizedReadMultiSamplePulseFrequency(4, ref data, ReallocationPolicy.ToGrow, out read);

                Assert.Equal(4, read);
                // The returned array and the ref variable must be the same object, which shows the
                // grown array was written back through the reference.
                Assert.Same(result, data);
                // Index 3 is 100 * (3 + 1) from CounterDriverTask, so 400 shows the fourth sample
                // landed in the grown array.
                Assert.Equal(400.0, data[3].Frequency);
            }
        }

        [Fact]
        public void RemovingAHandlerThatWasNeverAdded_KeepsTheDoneEventComing()
        {
            var driverTask = new FakeDriverTask("MyTask", "Dev1/ai0", ChannelType.AI);
            using (var task = new Task(driverTask, NationalInstruments.DAQmx.Api.Internal.DaqException.NullLogger))
            {
                // With synchronization off, the count is expected to change as soon as the driver
                // callback returns, as the assertion below checks.
                task.SynchronizeCallbacks = false;
                int calls = 0;
                TaskDoneEventHandler kept = (sender, e) => calls++;
                task.Done += kept;
                // A new lambda is a different delegate from kept, so this removes a handler that
                // was never added; the driver registration must survive it.
                task.Done -= (sender, e) => { };

                Assert.NotNull(driverTask.DoneCallback);
                // Fires the captured callback directly, as the driver would on completion.
                driverTask.DoneCallback(IntPtr.Zero, 0, IntPtr.Zero);
                Assert.Equal(1, calls);

                // The last handler going still unregisters from the driver.
                task.Done -= kept;
                Assert.Null(driverTask.DoneCallback);
            }
        }

        [Fact]
        public void ARangeOfTenDigitNumbersStartingWithFour_Expands()
        {
            // 4000000000 is above Int32.MaxValue (2147483647), so the range bounds must be parsed
            // in a wider type to expand into consecutive names.
            Assert.Equal(new[] { "Dev1/ai4000000000", "Dev1/ai4000000001" },
                ParseUtilities.ParseColonSyntaxStringToList("Dev1/ai4000000000:4000000001"));
        }

        [Fact]
        public void ARangeNamingItsDeviceInAnotherCase_ExpandsUnderACultureWithSpecialCasing()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
                // The expanded names take the casing of the range's first part.
                Assert.Equal(new[] { "PXI1Slot2/ai0", "PXI1Slot2/ai1" },
                    ParseUtilities.ParseColonSyntaxStringToList("PXI1Slot2/ai0:pxi1slot2/ai1"));
            }
            finally
            {
                // Restores the thread culture so later tests on this thread do not run under
                // Turkish rules.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
