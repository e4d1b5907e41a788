/*
 * Drives FiniteVoltageInput and ContinuousVoltageInput and checks the fake driver's log. The tests
 * check who issues Start and Stop, what data reaches the handlers, and how driver errors surface.
 * Asynchronous cases wait on a ManualResetEventSlim set by the handler, then poll with Eventually
 * for the stop that can follow it. Continuous cases snapshot the log, sleep 50 ms, and compare
 * counts to show that nothing more was queued.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Xunit;

namespace NationalInstruments.DAQmx.ComponentModel.Tests
{
    /// <summary>Finite and continuous reads: who starts and stops the task, and where the data and errors go.</summary>
    public class InputTests
    {
        /// <summary>The driver calls after the three of the saved settings.</summary>
        private static string[] AfterSettings(FakeDriverTask driver)
        {
            // Only valid for FiniteVoltageInput, whose task creation logs exactly the three saved
            // settings first.
            return driver.Log.Skip(3).ToArray();
        }

        [Fact]
        public void Read_StartsTheTask_ReadsTheSamples_AndStopsTheTaskItStarted()
        {
            using (var component = new FiniteVoltageInput())
            {
                var events = new List<string>();
                component.TaskStarting += (s, e) => events.Add("Starting");
                component.TaskStarted += (s, e) => events.Add("Started");
                component.TaskStopping += (s, e) => events.Add("Stopping");
                component.TaskStopped += (s, e) => events.Add("Stopped");

                // The task is made on demand here, which is why the settings precede "Start" in
                // the log.
                double[] data = component.Read();

                Assert.Equal(new double[] { 1, 2, 3 }, data);
                Assert.Equal(new[] { "Start", "Read 3", "Stop" }, AfterSettings(component.Driver));
                Assert.Equal(new[] { "Starting", "Started", "Stopping", "Stopped" }, events);
                Assert.False(component.IsTaskStarted);
            }
        }

        [Fact]
        public void Read_OnAStartedTask_LeavesItRunning()
        {
            using (var component = new FiniteVoltageInput())
            {
                // Because the task was started by the caller, Read must neither start nor stop it.
                // The log therefore has one "Start" and no "Stop".
                component.StartTask();
                component.Read();
                component.Read();

                Assert.Equal(new[] { "Start", "Read 3", "Read 3" }, AfterSettings(component.Driver));
                Assert.True(component.IsTaskStarted);
            }
        }

        [Fact]
        public void Read_ThatFails_StillStopsTheTaskItStarted()
        {
            using (var component = new FiniteVoltageInput())
            {
                // Only driver read number 1 throws. The second Read succeeds, which shows that the
                // failed Read stopped the task and left the component usable.
                component.Driver.FailingRead = 1;

                Assert.Throws<DaqException>(() => component.Read());
                Assert.False(component.IsTaskStarted);
                component.Read();

                Assert.Equal(new[] { "Start", "Read 3", "Stop", "Start", "Read 3", "Stop" }, AfterSettings(component.Driver));
            }
        }

        [Fact]
        public void ReadAsync_CompletesWithTheSamples_AndStopsTheTaskItStarted()
        {
            // Gives the test thread a context for the asynchronous path to post to, as a forms
            // thread would have.
            using (CallerContext.Enter())
            using (var component = new FiniteVoltageInput())
            using (var done = new ManualResetEventSlim())
            {
                double[] data = null;
                component.ReadCompleted += (s, e) => { data = e.GetData(); done.Set(); };

                component.ReadAsync();

                Assert.True(done.Wait(10000));
                Assert.Equal(new double[] { 1, 2, 3 }, data);
                // The stop may come after the ReadCompleted handler returns, so it is polled for
                // rather than asserted at once.
                Assert.True(Eventually.True(() => !component.IsTaskStarted));
                Assert.Equal(new[] { "Start", "Read 3", "Stop" }, AfterSettings(component.Driver));
            }
        }

        [Fact]
        public void ReadAsync_ADriverErrorIsRaisedAsError()
        {
            using (CallerContext.Enter())
            using (var component = new FiniteVoltageInput())
            using (var done = new ManualResetEventSlim())
            {
                component.Driver.FailingRead = 1;
                Exception reported = null;
                component.Error += (s, e) => { reported = e.Exception; done.Set(); };

                component.ReadAsync();
                Assert.True(done.Wait(10000));
                // This is the code the fake throws on its failing read.
                Assert.Equal(-200279, Assert.IsType<DaqException>(reported).Error);
            }
        }

        [Fact]
        public void StartRead_ReadsBlockAfterBlock_UntilStopRead()
        {
            using (var component = new ContinuousVoltageInput())
            {
                var blocks = new List<double[]>();
                component.DataReady += (s, e) => { lock (blocks) blocks.Add(e.GetData()); };

                component.StartRead();
                // A second StartRead while reading must not start the task again, so there is only
                // one "Start".
                component.StartRead();
                Assert.True(Eventually.True(() => { lock (blocks) return blocks.Count >= 3; }));
                component.StopRead();
                // This snapshot is taken right after StopRead. An equal count 50 ms later shows
                // that no read was queued after the stop.
                int reads = component.Driver.Count("Read 2");
                Thread.Sleep(50);

                Assert.Equal(reads, component.Driver.Count("Read 2"));
                Assert.Equal(1, component.Driver.Count("Start"));
                Assert.Equal(1, component.Driver.Count("Stop"));
                Assert.Equal(new double[] { 1, 2 }, blocks[0]);
                Assert.Equal(new double[] { 3, 4 }, blocks[1]);
                // This component's only setting is the sample clock, so it is the first log entry.
                Assert.Equal("SampleClock 1000 Rising ContinuousSamples 100", component.Driver.Log[0]);
            }
        }

        [Fact]
        public void AReadErrorInTheChain_IsRaisedAsError_AndNoFurtherReadIsQueued()
        {
            using (var component = new ContinuousVoltageInput())
            using (var done = new ManualResetEventSlim())
            {
                // Reads 1 and 2 deliver blocks and read 3 throws. The count still being 3 after 50
                // ms shows that the chain ended at the error.
                component.Driver.FailingRead = 3;
                Exception reported = null;
                component.Error += (s, e) => { reported = e.Exception; done.Set(); };

                component.StartRead();

                Assert.True(done.Wait(10000));
                Thread.Sleep(50);
                Assert.Equal(-200279, Assert.IsType<DaqException>(reported).Error);
                Assert.Equal(3, component.Driver.Count("Read 2"));
                component.StopRead();
            }
        }
    }
}
