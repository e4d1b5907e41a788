/*
 * Drives the finite, continuous and regenerative output components and compares the fake driver's
 * full log against the order of write, start, wait and stop. Timing is chosen through the fake's
 * reported TimingType and not by configuring a clock, so these logs hold no settings entry.
 * Asynchronous cases wait on the handler's event and then poll for "Stop". Continuous and
 * regenerative cases prove that writes end at StopWrite by comparing log snapshots or entries
 * after the stop.
 */
using System;
using System.Threading;
using Xunit;
using ApiTiming = NationalInstruments.DAQmx.Api.Internal.SampleTimingType;

namespace NationalInstruments.DAQmx.ComponentModel.Tests
{
    /// <summary>Finite, continuous and regenerated writes: the order of write, start, wait and stop that the timing asks for.</summary>
    public class OutputTests
    {
        [Fact]
        public void Write_OnDemand_StartsTheTaskWritesAndStops()
        {
            using (var component = new FiniteVoltageOutput())
            {
                // The fake defaults to OnDemand timing, so the component starts first, writes, and
                // stops.
                component.Write(new double[] { 1, 2 });

                Assert.Equal(new[] { "Start", "Write 1,2", "Stop" }, component.Driver.Log);
            }
        }

        [Fact]
        public void Write_OnASampleClock_FillsTheBufferBeforeStarting_AndWaitsUntilGenerationEnds()
        {
            using (var component = new FiniteVoltageOutput())
            {
                // Only the reported timing changes. Under a sample clock the buffer is written
                // first, and the component waits for the generation to end before stopping.
                component.Driver.TimingType = ApiTiming.SampleClock;

                component.Write(new double[] { 1, 2 });

                Assert.Equal(new[] { "Write 1,2", "Start", "WaitUntilDone", "Stop" }, component.Driver.Log);
            }
        }

        [Fact]
        public void Write_OnAnUnverifiedTask_VerifiesItToReadTheTiming_AndOtherTimingErrorsPassThrough()
        {
            using (var component = new FiniteVoltageOutput())
            {
                // The fake reports NotVerified until TaskControl verifies. The component must
                // issue TaskVerify before it can read the timing.
                component.Driver.Verified = false;
                component.Write(new double[] { 5 });
                Assert.Equal(new[] { "TaskVerify", "Start", "Write 5", "Stop" }, component.Driver.Log);
            }
            using (var component = new FiniteVoltageOutput())
            {
                // GetSampTimingType then throws this code. It must come out unchanged before any
                // write, start or verify, so the log stays empty.
                component.Driver.TimingError = -200452;
                var error = Assert.Throws<DaqException>(() => component.Write(new double[] { 5 }));
                Assert.Equal(-200452, error.Error);
                Assert.Empty(component.Driver.Log);
            }
        }

        /// <summary>
        /// With synchronized callbacks, exactly one item is posted to the caller's context; without
        /// them, none.
        /// </summary>
        [Theory]
        [InlineData(true, 1)]
        [InlineData(false, 0)]
        public void WriteAsync_RaisesWriteCompletedAfterGeneration_InTheCallersContextWhenSynchronized(bool synchronize, int posts)
        {
            var context = new CallerContext();
            using (CallerContext.Enter(context))
            using (var component = new FiniteVoltageOutput { SynchronizeCallbacks = synchronize })
            using (var done = new ManualResetEventSlim())
            {
                component.Driver.TimingType = ApiTiming.SampleClock;
                component.WriteCompleted += (s, e) => done.Set();

                component.WriteAsync(new double[] { 1, 2 });

                Assert.True(done.Wait(10000));
                // "Stop" can follow WriteCompleted, so it is polled for before the whole log is
                // compared.
                Assert.True(Eventually.True(() => component.Driver.Count("Stop") == 1));
                Assert.Equal(new[] { "Write 1,2", "Start", "WaitUntilDone", "Stop" }, component.Driver.Log);
                Assert.Equal(posts, context.Posts);
            }
        }

        [Fact]
        public void StartWrite_AsksForBlockAfterBlock_AndLetsTheWriterStartTheTask_UntilStopWrite()
        {
            using (var component = new ContinuousVoltageOutput())
            {
                // Generate supplies block n as {n, -n}.
                component.GenerateData += component.Generate;

                component.StartWrite();
                Assert.True(Eventually.True(() => component.Driver.Log.Length >= 3));
                component.StopWrite();
                string[] log = component.Driver.Log;
                Thread.Sleep(50);

                // An unchanged log 50 ms after StopWrite shows that no block was asked for or
                // written after the stop.
                Assert.Equal(log, component.Driver.Log);
                Assert.Equal(new[] { "Write 1,-1 autostart", "Write 2,-2 autostart" }, new[] { log[0], log[1] });
                // Each write carries autostart, so the component never issues its own "Start".
                Assert.DoesNotContain("Start", log);
                Assert.Equal("Stop", log[log.Length - 1]);
            }
        }

        [Fact]
        public void Regeneration_WritesBeforeStarting_UpdatesOnlyWhileRunning_AndStopsListeningForDone()
        {
            using (var component = new RegenerativeVoltageOutput())
            {
                // The first buffer is written before "Start". UpdateData writes while running and
                // is dropped after StopWrite, as the log shows no "Write 5,6".
                component.StartWrite(new double[] { 1, 2 });
                component.UpdateData(new double[] { 3, 4 });
                Assert.NotNull(component.Driver.DoneCallback);
                component.StopWrite();
                component.UpdateData(new double[] { 5, 6 });

                Assert.Equal(new[] { "SampleClock 100 Rising ContinuousSamples 4", "Write 1,2", "Start", "Write 3,4", "Stop" },
                    component.Driver.Log);
                // The fake stores whatever it is given, so null here means StopWrite registered
                // the done event again with no callback.
                Assert.Null(component.Driver.DoneCallback);
            }
        }

        [Fact]
        public void Regeneration_ADoneWithAnError_IsRaisedAsError_AndADoneWithoutOneIsNot()
        {
            using (var component = new RegenerativeVoltageOutput())
            {
                Exception reported = null;
                int errors = 0;
                component.Error += (s, e) => { reported = e.Exception; errors++; };
                component.StartWrite(new double[] { 1, 2 });

                // The callback is invoked as the driver would invoke it. Status 0 raises nothing,
                // and a nonzero status raises Error before the call returns.
                component.Driver.DoneCallback(IntPtr.Zero, 0, IntPtr.Zero);
                Assert.Equal(0, errors);
                component.Driver.DoneCallback(IntPtr.Zero, -200279, IntPtr.Zero);

                Assert.Equal(1, errors);
                Assert.Equal(-200279, Assert.IsType<DaqException>(reported).Error);
            }
        }
    }
}
