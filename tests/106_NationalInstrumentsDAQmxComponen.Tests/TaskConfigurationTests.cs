/*
 * Covers how a FiniteVoltageInput creates, configures, commits and disposes its task, and what its
 * initialization does, read back from the fake driver's log. The components are created with
 * AutoCommitTask or ReturnNoTask set, and TasksCreated shows whether CreateTask ran at all. Errors
 * the driver gives at commit must reach the Error event rather than escape EndInit. A disposed
 * component must refuse further commits.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace NationalInstruments.DAQmx.ComponentModel.Tests
{
    /// <summary>How a component makes, configures, commits and lets go of its task.</summary>
    public class TaskConfigurationTests
    {
        /// <summary>
        /// These are the three entries Configure.FiniteVoltageTask logs, in the order it applies
        /// them.
        /// </summary>
        private static readonly string[] SavedSettings =
        {
            "Scale Voltage0 Millivolts", "SampleClock 1000 Rising FiniteSamples 3", "StartTrigger PFI0 Rising",
        };

        [Fact]
        public void AutoCommit_AtEndOfInitialization_AppliesTheSavedSettingsOnce_ThenCommits()
        {
            using (var component = new FiniteVoltageInput { AutoCommitTask = true })
            {
                int created = 0;
                component.TaskCreated += (s, e) => created++;

                component.BeginInit();
                // BeginInit alone causes no driver call, even with AutoCommitTask set.
                Assert.Empty(component.Driver.Log);
                // EndInit creates the task once and commits it. The explicit CommitTask commits
                // again without re-creating it, which gives two "TaskCommit" entries, one creation
                // and one TaskCreated.
                component.EndInit();
                component.CommitTask();

                var expected = new List<string>(SavedSettings) { "TaskCommit", "TaskCommit" };
                Assert.Equal(expected, component.Driver.Log);
                Assert.Equal(1, component.TasksCreated);
                Assert.Equal(1, created);
            }
        }

        [Fact]
        public void WithoutAutoCommit_InitializationLeavesTheTaskUnmade()
        {
            using (var component = new FiniteVoltageInput())
            {
                component.BeginInit();
                component.EndInit();
                // Without AutoCommitTask, EndInit never calls CreateTask.
                Assert.Equal(0, component.TasksCreated);
            }
        }

        [Fact]
        public void ACommitTheDriverRefuses_IsRaisedAsError_NotThrownFromInitialization()
        {
            using (var component = new FiniteVoltageInput { AutoCommitTask = true })
            {
                // The fake's TaskControl throws this code on TaskCommit. EndInit is called without
                // BeginInit here.
                component.Driver.CommitError = -200088;
                Exception reported = null;
                component.Error += (s, e) => reported = e.Exception;

                component.EndInit();

                var error = Assert.IsType<DaqException>(reported);
                Assert.Equal(-200088, error.Error);
            }
        }

        [Fact]
        public void AFactoryThatGivesNothing_FailsAtOnce()
        {
            using (var component = new FiniteVoltageInput { ReturnNoTask = true })
            {
                // A null task from the factory must fail at the commit itself.
                Assert.Throws<InvalidOperationException>(() => component.CommitTask());
            }
            using (var component = new ReaderlessInput())
            {
                // Here the task exists, but the null reader must fail the Read.
                Assert.Throws<InvalidOperationException>(() => component.Read());
            }
        }

        [Fact]
        public void Dispose_AbortsARunningTask_BetweenStoppingAndStopped()
        {
            var component = new FiniteVoltageInput();
            var events = new List<string>();
            // Each handler records whether "TaskAbort" is already in the log, which shows that the
            // abort falls between TaskStopping and TaskStopped.
            component.TaskStopping += (s, e) => events.Add("Stopping " + string.Join(",", component.Driver.Log).Contains("TaskAbort"));
            component.TaskStopped += (s, e) => events.Add("Stopped " + string.Join(",", component.Driver.Log).Contains("TaskAbort"));
            component.StartTask();

            component.Dispose();

            Assert.Equal(new[] { "Stopping False", "Stopped True" }, events);
            Assert.Equal("TaskAbort", component.Driver.Log[component.Driver.Log.Length - 1]);
            Assert.Throws<ObjectDisposedException>(() => component.CommitTask());

            // Disposing a component that never made a task must not create one.
            var unused = new FiniteVoltageInput();
            unused.Dispose();
            Assert.Equal(0, unused.TasksCreated);
        }
    }
}
