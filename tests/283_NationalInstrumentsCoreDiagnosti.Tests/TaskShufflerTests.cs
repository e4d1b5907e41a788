/*
 * Drives the task shuffler through its static options and helpers. A composition host built from
 * three types gives a scheduled activity manager a shuffler factory, and the shuffler holds UI
 * activities for the quiet period before handing them to a recording deferral manager. A task
 * scheduler manager shows background tasks held while shuffling is on and served again once it is
 * off. The permutation helper and the logger are checked directly. The options are shared statics,
 * so every test that changes them puts them back in a finally block, and the static constructor
 * sets the quiet period before anything uses the shared timer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core.Diagnostics.TaskShuffler;
using Xunit;

namespace NationalInstruments.Core.Diagnostics.Tests
{
    /// <summary>
    /// The task shuffler: the factory that the scheduled activity manager asks its host for, the shuffled queue that
    /// takes the place of the background scheduler's queue, and the permutations and the log they rest on.
    /// </summary>
    public class TaskShufflerTests
    {
        // The quiet period is read once, when the shared timer is first used: long enough that a loaded machine still
        // checks "nothing handed over yet" inside it.
        static TaskShufflerTests() => TaskShufflerOptions.TimeOut = 1500;

        /// <summary>
        /// The host's deferral manager, which the activity manager hands each UI activity before dispatching it; this
        /// one keeps them (it answers that they are deferred), so a test sees what reached the manager and in which order.
        /// </summary>
        [System.ComponentModel.Composition.Export(typeof(IActivityDeferralManager))]
        public sealed class RecordingDeferralManager : IActivityDeferralManager
        {
            /// <summary>
            /// Descriptions in the order they arrive. The list is locked on itself because
            /// hand-overs and the test's reads run on different threads: the test thread sleeps in
            /// TakeWhenThereAre while activities arrive.
            /// </summary>
            private readonly List<string> _handedOver = new List<string>();

            /// <summary>
            /// Any call fails the test with NotSupportedException.
            /// </summary>
            public IDisposable BeginDeferOtherManagers(ScheduledActivityManager manager) => throw new NotSupportedException();

            /// <summary>
            /// Returning true answers that the activity is deferred, so the manager does not
            /// dispatch it and the description is all that remains to check.
            /// </summary>
            public bool DeferActivity(ScheduledActivityManager manager, ScheduledActivity activity)
            {
                lock (_handedOver)
                {
                    _handedOver.Add(activity.Description);
                }
                return true;
            }

            /// <summary>
            /// Polls every 20 ms until count descriptions have arrived, or until 5000 ms of
            /// sleeping have passed. It then returns a snapshot and clears the list, so the next
            /// phase starts empty. On timeout it returns whatever arrived, and the caller's
            /// assertions fail instead of hanging.
            /// </summary>
            public List<string> TakeWhenThereAre(int count)
            {
                // waited adds up only the sleeps, so under load the real wait can run past 5000
                // ms.
                for (var waited = 0; waited < 5000 && HandedOver().Count < count; waited += 20)
                {
                    Thread.Sleep(20);
                }
                lock (_handedOver)
                {
                    // Copying and clearing under one lock means no hand-over can land between the
                    // two steps and be lost.
                    var taken = _handedOver.ToList();
                    _handedOver.Clear();
                    return taken;
                }
            }

            /// <summary>
            /// A snapshot that leaves the list alone, for checking that nothing, or exactly one
            /// item, has arrived so far.
            /// </summary>
            public List<string> HandedOver()
            {
                lock (_handedOver)
                {
                    return _handedOver.ToList();
                }
            }
        }

        /// <summary>
        /// A UI-thread activity known only by its description; its two delegates do nothing but
        /// return true.
        /// </summary>
        private static ScheduledActivity UIActivity(string description) =>
            new BasicActivity(ActivityResourceAffinities.UIThread, AsyncTaskPriority.Normal, description, () => true, () => { });

        [Fact]
        public void TheHostsShufflerHoldsUIActivitiesForTheQuietPeriodAndHandsThemToTheManagerKeepingEachThreadsOrder()
        {
            // With only these three types in the catalog, the exported deferral manager is the
            // recording one.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(ScheduledUIActivityShufflerFactory), typeof(RecordingDeferralManager)));
            // A shared export, so this is the same instance the shuffler hands activities to.
            var deferrals = (RecordingDeferralManager)host.GetSharedExportedValue<IActivityDeferralManager>();
            // The manager gets its import as composition sets it; it is not composed here, because its
            // OnImportsSatisfied names DispatcherHooks events that Mono's WindowsBase lacks.
            var manager = new ScheduledActivityManager { Host = host };
            // The manager asks its host for the factory, which gives no shuffler until shuffling is on.
            var factory = host.GetSharedExportedValueOrDefault<IScheduledActivityShufflerFactory>();
            // While shuffling is off, the factory gives null.
            Assert.Null(factory.CreateScheduledActivityShuffler(manager));
            ScheduledUIActivityShufflerOptions.IsShufflingEnabled = true;
            try
            {
                var shuffler = factory.CreateScheduledActivityShuffler(manager);
                // Creating a shuffler registers it with the shared timer. The Dispose at the end
                // must take it off again, as checked at the end.
                Assert.True(ScheduledActivityShufflerHelper.HasSchedulers());

                // Enqueued from a thread-pool thread, so these three come from a thread other than
                // the five below. Wait makes sure they are queued first.
                Task.Run(() => Enumerable.Range(0, 3).ToList().ForEach(i => shuffler.Enqueue(UIActivity("bg" + i)))).Wait();
                Enumerable.Range(0, 5).ToList().ForEach(i => shuffler.Enqueue(UIActivity("ui" + i)));
                // 100 ms is well inside the 1500 ms quiet period, so nothing may have been handed
                // over yet.
                Thread.Sleep(100);
                Assert.Empty(deferrals.HandedOver());
                // Eight is 3 background activities plus 5 UI activities.
                var handedOver = deferrals.TakeWhenThereAre(8);
                // Under the default mechanism, restored in the finally block, each thread's own
                // sequence keeps its order; only how the two are interleaved may vary.
                Assert.Equal(new[] { "ui0", "ui1", "ui2", "ui3", "ui4" }, handedOver.Where(name => name.StartsWith("ui")));
                Assert.Equal(new[] { "bg0", "bg1", "bg2" }, handedOver.Where(name => name.StartsWith("bg")));

                // Here UI-thread order is still kept, but the background activities may come in
                // any order, so they are compared after sorting.
                ScheduledUIActivityShufflerOptions.UITaskShuffleMechanism = UITaskShuffleMechanism.RetainUIThreadOrderShuffleBackground;
                Task.Run(() => Enumerable.Range(0, 4).ToList().ForEach(i => shuffler.Enqueue(UIActivity("bg" + i)))).Wait();
                Enumerable.Range(0, 4).ToList().ForEach(i => shuffler.Enqueue(UIActivity("ui" + i)));
                handedOver = deferrals.TakeWhenThereAre(8);
                Assert.Equal(new[] { "ui0", "ui1", "ui2", "ui3" }, handedOver.Where(name => name.StartsWith("ui")));
                Assert.Equal(new[] { "bg0", "bg1", "bg2", "bg3" }, handedOver.Where(name => name.StartsWith("bg")).OrderBy(name => name));

                // With everything shuffled, only the set of six is checked, by sorting.
                ScheduledUIActivityShufflerOptions.UITaskShuffleMechanism = UITaskShuffleMechanism.ShuffleAll;
                Enumerable.Range(0, 6).ToList().ForEach(i => shuffler.Enqueue(UIActivity("ui" + i)));
                Assert.Equal(Enumerable.Range(0, 6).Select(i => "ui" + i), deferrals.TakeWhenThereAre(6).OrderBy(name => name));

                // Disposing hands over what is held at once and leaves the shared timer.
                shuffler.Enqueue(UIActivity("last"));
                // The earlier Take cleared the list, so after Dispose it holds exactly "last",
                // read without waiting: the hand-over happened at once.
                shuffler.Dispose();
                Assert.Equal(new[] { "last" }, deferrals.HandedOver());
                Assert.False(ScheduledActivityShufflerHelper.HasSchedulers());
            }
            finally
            {
                // The options go back to their defaults whether or not an assertion failed, so
                // later tests start unshuffled.
                ScheduledUIActivityShufflerOptions.UITaskShuffleMechanism = UITaskShuffleMechanism.RetainOrdersWithInterleave;
                ScheduledUIActivityShufflerOptions.IsShufflingEnabled = false;
                host.Dispose();
            }
        }

        [Fact]
        public void TurningShufflingOnHoldsTheBackgroundSchedulersTasksUntilTheQuietPeriodAndOffServesThemAgain()
        {
            // The scheduler manager is disposed at the end of the block, after the scheduler has
            // been released at the last line inside it.
            using (var schedulers = new TaskSchedulerManager())
            {
                var scheduler = schedulers.Manager.GetTaskScheduler(AsyncTaskPriority.WorkerNormal, "shuffled");
                // Turning UI shuffling on also switches the background shuffling state to Shuffle,
                // as the next line checks.
                ScheduledUIActivityShufflerOptions.IsShufflingEnabled = true;
                Task[] tasks;
                try
                {
                    Assert.Equal(TaskShuffleType.Shuffle, TaskShufflerOptions.BackgroundTaskShufflingState);
                    var started = 0;
                    tasks = Enumerable.Range(0, 4)
                        .Select(i => Task.Factory.StartNew(() => Interlocked.Increment(ref started), CancellationToken.None, TaskCreationOptions.None, scheduler))
                        .ToArray();
                    // 100 ms is inside the 1500 ms quiet period, so none of the four tasks may
                    // have run yet. Volatile.Read is used because the increments happen on other
                    // threads.
                    Thread.Sleep(100);
                    Assert.Equal(0, Volatile.Read(ref started));
                    // Once the quiet period is over, all four run. 5000 ms leaves room for the
                    // 1500 ms period on a loaded machine.
                    Assert.True(Task.WaitAll(tasks, 5000));
                    Assert.Equal(4, started);
                }
                finally
                {
                    // Turned off in finally, so a failed assertion does not leave shuffling on for
                    // other tests.
                    ScheduledUIActivityShufflerOptions.IsShufflingEnabled = false;
                }

                Assert.False(ScheduledUIActivityShufflerOptions.IsShufflingEnabled);
                Assert.Equal(TaskShuffleType.None, TaskShufflerOptions.BackgroundTaskShufflingState);
                // Once shuffling is off, the factory gives no shuffler, even for a null manager.
                Assert.Null(new ScheduledUIActivityShufflerFactory().CreateScheduledActivityShuffler(null));
                // The same scheduler runs a task again once shuffling is off.
                Assert.True(Task.Factory.StartNew(() => { }, CancellationToken.None, TaskCreationOptions.None, scheduler).Wait(5000));
                schedulers.Manager.ReleaseTaskScheduler(scheduler);
            }
        }

        [Fact]
        public void PermutationsKeepEveryItemAndInterleavingsKeepEachQueuesOrder()
        {
            var source = Enumerable.Range(0, 50).ToList();
            // The copy is shuffled and the source stays in order. With 50 items the chance that
            // the shuffle is the identity is 1 in 50!, so ValidateOrder being false is effectively
            // certain.
            var shuffled = TaskPermutationHelper.CreateShuffledCopy(source);
            Assert.Equal(Enumerable.Range(0, 50), source);
            Assert.Equal(source, shuffled.OrderBy(i => i));
            Assert.True(TaskPermutationHelper.ValidatePermutation(shuffled));
            Assert.False(TaskPermutationHelper.ValidateOrder(shuffled));
            Assert.True(TaskPermutationHelper.ValidateOrder(source));

            // Three queues of 20, 20 and 5 items with disjoint ranges, so each item's queue can be
            // told from its value.
            var queues = new List<Queue<int>> { new Queue<int>(Enumerable.Range(0, 20)), new Queue<int>(Enumerable.Range(100, 20)), new Queue<int>(Enumerable.Range(200, 5)) };
            var interleaved = TaskPermutationHelper.CreateInterleavedList(queues);
            // CreateInterleavedList removes the queues from the list it is given.
            Assert.Empty(queues);
            // 20 + 20 + 5 = 45 items, none lost.
            Assert.Equal(45, interleaved.Count);
            Assert.Equal(Enumerable.Range(0, 20), interleaved.Where(i => i < 100));
            Assert.Equal(Enumerable.Range(100, 20), interleaved.Where(i => i >= 100 && i < 200));
            Assert.Equal(Enumerable.Range(200, 5), interleaved.Where(i => i >= 200));

            // The two-queue overload keeps each queue's order in the same way.
            var pair = TaskPermutationHelper.CreateInterleavedList(new Queue<int>(Enumerable.Range(0, 10)), new Queue<int>(Enumerable.Range(10, 3)));
            Assert.Equal(Enumerable.Range(0, 10), pair.Where(i => i < 10));
            Assert.Equal(Enumerable.Range(10, 3), pair.Where(i => i >= 10));
            // A single queue comes back in its own order: 3, 1, 2 shows that nothing is sorted.
            Assert.Equal(new[] { 3, 1, 2 }, TaskPermutationHelper.CreateInterleavedList(new List<Queue<int>> { new Queue<int>(new[] { 3, 1, 2 }) }));
        }

        [Fact]
        public void TheLogRecordsTheSeedAndEachQueueBeforeAndAfterShufflingOnlyWhileLoggingIsOn()
        {
            // A fresh marker picks this run's log text out of any files left by earlier runs.
            var marker = Guid.NewGuid().ToString("N");
            // ShouldLogToFile is static, so its value is saved here and restored in finally.
            var logging = TaskShufflerOptions.ShouldLogToFile;
            TaskShufflerOptions.ShouldLogToFile = true;
            try
            {
                var logger = new TaskShuffleLogger<string>();
                // Logged as a background task, per the check at 470.
                logger.Write(marker + "-queued", true);
                // Logged under the "before Shuffle" heading, in the order a, b; the later call
                // with true is logged under "after Shuffle", in the order b, a.
                logger.WriteShuffle(new Dictionary<int, Queue<string>> { { 1, new Queue<string>(new[] { marker + "-a", marker + "-b" }) } }, false, false);
                logger.WriteShuffle(new[] { marker + "-b", marker + "-a" }.AsEnumerable(), true, false);
                TaskShufflerOptions.ShouldLogToFile = false;
                // Written after logging was turned off, so it must not appear in the log, as
                // checked at 476.
                logger.Write(marker + "-unlogged", true);
            }
            finally
            {
                TaskShufflerOptions.ShouldLogToFile = logging;
            }

            // Looks for files with the log's name in every folder under the base log directory.
            // Single fails if none or more than one holds the marker.
            var log = Directory.GetFiles(TaskShufflerOptions.BaseLogDirectory, TaskShufflerOptions.LogFileName, SearchOption.AllDirectories)
                .Select(File.ReadAllText).Single(text => text.Contains(marker));
            Assert.Contains("Seed for random number generator: " + TaskShufflerOptions.ShufflerSeed, log);
            Assert.Contains("Task Type - BackgroundTask - " + marker + "-queued, Thread - '", log);
            var before = log.IndexOf("UITask - TaskQueue before Shuffle", StringComparison.Ordinal);
            var after = log.IndexOf("UITask - TaskQueue after Shuffle", StringComparison.Ordinal);
            // before > 0 means the heading is not at the very start of the text; after > before
            // puts the two sections in order.
            Assert.True(before > 0 && after > before);
            // Each search starts at a heading, so it finds the first entry of that section: a
            // before b ahead of the shuffle, and b before a after it.
            Assert.True(log.IndexOf(marker + "-a - ", before, StringComparison.Ordinal) < log.IndexOf(marker + "-b - ", before, StringComparison.Ordinal));
            Assert.True(log.IndexOf(marker + "-b - ", after, StringComparison.Ordinal) < log.IndexOf(marker + "-a - ", after, StringComparison.Ordinal));
            Assert.DoesNotContain(marker + "-unlogged", log);
        }
    }
}
