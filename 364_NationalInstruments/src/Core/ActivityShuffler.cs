using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Timers;
using NationalInstruments.Restricted;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Shuffles the activity permutations.
    /// </summary>
    internal sealed class ScheduledActivityShuffler : IDisposable
    {
        #region Fields

        private ShuffledActivityQueue _shuffledUIActivities;
        private ShuffledActivityQueue _shuffledThreadPoolActivities;
        /// <summary>
        /// The timer interval is the quiet period. Queued work is released only after TimeOut ms
        /// pass with no new enqueue.
        /// </summary>
        private readonly System.Timers.Timer _timer = new System.Timers.Timer(ScheduledActivityShufflerOptions.TimeOut);
        private ScheduledActivityShuffleLogger _logger;
        /// <summary>
        /// This lock guards both queues. The timer fires on a thread-pool thread while enqueues
        /// come from other threads.
        /// </summary>
        private readonly object _shufflerLock = new object();

        #endregion

        internal ScheduledActivityManager ScheduledActivityManager { get; }

        /// <summary>
        /// Creates a new instance of <see cref="ScheduledActivityShuffler"/>;
        /// </summary>
        /// <param name="scheduledActivityManager">The <see cref="ScheduledActivityManager"/>.</param>
        public ScheduledActivityShuffler(ScheduledActivityManager scheduledActivityManager)
        {
            ScheduledActivityManager = scheduledActivityManager;
            Start();
        }

        #region Privates

        /// <summary>
        /// Resets the timeout of the shuffler when an activity is enqueued.
        /// </summary>
        internal void ResetTimer()
        {
            lock (_shufflerLock)
            {
                // Stop and then Start restarts the interval, so each enqueue pushes the next
                // shuffle out by a full TimeOut.
                _timer.Stop();
                _timer.Start();
            }
        }

        /// <summary>
        /// Starts the Shuffler.
        /// </summary>
        private void Start()
        {
            _shuffledUIActivities = new ShuffledActivityQueue(this, ActivitiesType.UI);
            _shuffledThreadPoolActivities = new ShuffledActivityQueue(this, ActivitiesType.ThreadPool);
            _logger = new ScheduledActivityShuffleLogger();

            _timer.Start();
            // The handler is attached after Start. An elapse within the interval is not possible,
            // because the interval is 300 ms.
            _timer.Elapsed += (sender, args) =>
                {
                    lock (_shufflerLock)
                    {
                        // Both queues drain under the same lock, so no enqueue can slip in between
                        // shuffling and clearing.
                        _shuffledUIActivities.OnTimer();
                        _shuffledThreadPoolActivities.OnTimer();
                    }
                };
        }

        #endregion

        #region Internals

        /// <summary>
        /// Enqueues a UI activity to be shufflied.
        /// </summary>
        /// <param name="activity">The <see cref="ScheduledActivity"/> to be enqueued.</param>
        internal void EnqueueUIActivity(ScheduledActivity activity)
        {
            lock (_shufflerLock)
            {
                _shuffledUIActivities.EnqueueActivity(activity);
            }
        }

        /// <summary>
        /// Enqueues a ThreadPool Activity to be shuffled.
        /// </summary>
        /// <param name="activity">The <see cref="ScheduledActivity"/> to be enqueued.</param>
        internal void EnqueueThreadPoolActivity(ScheduledActivity activity)
        {
            lock (_shufflerLock)
            {
                _shuffledThreadPoolActivities.EnqueueActivity(activity);
            }
        }

        #endregion


        #region IDispose
        public void Dispose()
        {
            _timer.Stop();
            _timer?.Dispose();
        }
        #endregion

        /// <summary>
        /// This call takes no shuffler lock. It writes straight to the log file on the calling thread.
        /// </summary>
        public void WriteLog(ScheduledActivity activity)
        {
            _logger.Write(activity);
        }

        #region Childrens
        /// <summary>
        /// Shuffled activity queue with custom comparer set for the type of activity to be shuffled.
        /// </summary>
        private class ShuffledActivityQueue
        {
            private readonly ActivitiesType _activitiesType;
            private readonly ScheduledActivityShuffler _scheduledActivityShuffler;
            private readonly Dictionary<int, Queue<ScheduledActivity>> _activityQueuePerThread =
                new Dictionary<int, Queue<ScheduledActivity>>();
            /// <summary>
            /// All thread-pool work shares one queue under key 0. UI work is split by the managed
            /// thread id of the thread that enqueues it.
            /// </summary>
            private const int ThreadPoolQueueID = 0; // TP activites dont have a thread ID
            internal ShuffledActivityQueue(ScheduledActivityShuffler scheduledActivityShuffler, ActivitiesType activitiesType)
            {
                _activitiesType = activitiesType;
                _scheduledActivityShuffler = scheduledActivityShuffler;
            }

            internal void EnqueueActivity(ScheduledActivity activity)
            {
                // Synchronized on a higher level than this level
                _scheduledActivityShuffler.ResetTimer();

                Queue<ScheduledActivity> queue;
                var threadId = _activitiesType == ActivitiesType.ThreadPool
                    ? ThreadPoolQueueID
                    : Thread.CurrentThread.ManagedThreadId;

                // The null check also replaces a key that was stored with a null queue. In that
                // case Add throws, because the key already exists.
                if (!_activityQueuePerThread.TryGetValue(threadId, out queue) || queue == null)
                {
                    queue = new Queue<ScheduledActivity>();
                    _activityQueuePerThread.Add(threadId, queue);
                }
                else
                {
                    queue = _activityQueuePerThread[threadId];
                }
                queue.Enqueue(activity);
            }

            private void ExecuteActivities(IEnumerable<ScheduledActivity> activities)
            {
                foreach (var activity in activities)
                {
                    DispatchActivityExecution(activity);
                }
            }

            /// <summary>
            /// Gets the List of Activities in the shuffled order.
            /// </summary>
            /// <returns></returns>
            private List<ScheduledActivity> GetShuffledTasks()
            {
                // The "before" listing is written before permuting, because permuting drains the
                // queues.
                _scheduledActivityShuffler._logger.WriteShuffle(_activitiesType, _activityQueuePerThread, false);
                List<ScheduledActivity> shuffledActivities = null;

                // We want to shuffle the activities depending on the type of activity.
                if (_activitiesType == ActivitiesType.ThreadPool)
                {
                    shuffledActivities = GetShuffledThreadPoolTasks();
                }
                else
                {
                    shuffledActivities = GetShuffledUITasks();
                }
                if (shuffledActivities != null)
                {
                    _scheduledActivityShuffler._logger.WriteShuffle(_activitiesType, shuffledActivities, true);
                }
                return shuffledActivities;
            }

            /// <summary>
            /// Gets the shuffled ThreadPool Activities specified.
            /// </summary>
            /// <returns></returns>
            private List<ScheduledActivity> GetShuffledThreadPoolTasks()
            {
                if (!_activityQueuePerThread.Any())
                    return null;

                // Should have only one queue for ThreadPool Activities.
                Log.Assert(ThreadPoolQueueID, _activityQueuePerThread.Count == 1, "Expected single queue");
                // This drains the single shared queue into a fully shuffled order.
                return ActivityPermutationHelper.GetPermutedList(_activityQueuePerThread[ThreadPoolQueueID]);
            }

            /// <summary>
            /// Gets the set of shuffled UI activities.
            /// </summary>
            /// <returns></returns>
            private List<ScheduledActivity> GetShuffledUITasks()
            {
                if (!_activityQueuePerThread.Any())
                    return null;

                // Since CaptureUIContext is staticly captured on Load of Framework,  
                // any ScheduledActivity assigned UI affinities should have a queue
                // per UI thread.
                // QUEUE WILL BE EMPTY IF THERE ARE NO, UI Affinitized Queues
                Log.Assert(0u, !_activityQueuePerThread.ContainsKey(ThreadPoolQueueID), "Should not have a ThreadPool activity queue");

                // Each per-thread queue keeps its own internal order, while the queues are
                // interleaved at random.
                return ActivityPermutationHelper.GetPermutedList(_activityQueuePerThread.Values.ToList());
            }

            /// <summary>
            /// Dispatches the UI activity to its appropriate queues.
            /// </summary>
            /// <param name="activity"></param>
            private void DispatchActivityExecution(ScheduledActivity activity)
            {
                if (_activitiesType == ActivitiesType.ThreadPool)
                {
                    // These manager entry points hand work back to the manager without going
                    // through this shuffler again.
                    _scheduledActivityShuffler.ScheduledActivityManager.EnqueueThreadPoolActivity(activity);
                }
                else
                {
                    _scheduledActivityShuffler.ScheduledActivityManager.EnqueueUIActivityNoShuffle(activity);
                }
            }

            /// <summary>
            /// On a timeout event. Shuffle's the activities and dispatches for its execution.
            /// </summary>
            internal void OnTimer()
            {
                if (_activityQueuePerThread.Any())
                {
                    var activities = GetShuffledTasks();
                    if (activities != null)
                    {
                        ExecuteActivities(activities);
                    }
                }
                // The dictionary is cleared even when nothing was dispatched, so the next period
                // starts with no queues.
                _activityQueuePerThread.Clear();
            }
        }
        #endregion

        private static class ActivityPermutationHelper
        {
            /// <summary>
            /// The seed is logged at session start, so a run's shuffle order can be reproduced by
            /// reusing that seed.
            /// </summary>
            private static readonly Random RandomGenerator = new Random(ScheduledActivityShufflerOptions.ScheduledActivityShufflerSeed);
            /// <summary>
            /// Gets the permuted list for activity queues.
            /// </summary>
            /// <typeparam name="T"></typeparam>
            /// <param name="queue"></param>
            /// <returns></returns>
            internal static List<T> GetPermutedList<T>(Queue<T> queue)
            {
                var list = new List<T>();
                // Dequeuing empties the source queue, so the caller's queue is left empty after
                // this call.
                while (!queue.IsEmpty())
                {
                    list.Add(queue.Dequeue());
                }

                // Perform Fisher-Yates shuffle
                // http://en.wikipedia.org/wiki/Knuth_shuffle#The_modern_algorithm
                for (var i = 0; i < list.Count; i++)
                {
                    // minValue is inclusive, maxValue is exclusive so we can swap with ourselves
                    var indexToSwapLeftAt = RandomGenerator.Next(i, list.Count); 
                    // Swapping position i with a random index from i to the end gives each order
                    // an equal chance. For 3 items the three draws range over 3, 2 and 1 choices,
                    // which makes 6 orders.
                    var valueToLeftSwap = list[i];
                    list[i] = list[indexToSwapLeftAt];
                    list[indexToSwapLeftAt] = valueToLeftSwap;
                }
                return list;
            }

            /// <summary>
            /// Gets the permuted list for queues per thread.
            /// </summary>
            /// <typeparam name="T"></typeparam>
            /// <param name="listOfQueues"></param>
            /// <returns></returns>
            internal static List<T> GetPermutedList<T>(List<Queue<T>> listOfQueues)
            {
                // Return the only queue if we have only one list to shuffle.
                if (listOfQueues.Count < 2)
                {
                    // With one queue, its order is returned as is. The queue is left intact,
                    // unlike in the multi-queue path.
                    return listOfQueues.Any() && listOfQueues.First().Any() ? listOfQueues.First().ToList() : new List<T>();
                }

                var permutedList = new List<T>();

                // List of queues to be permutted.
                while (!listOfQueues.IsEmpty())
                {
                    // Generate random index to pick a queue. Should be linear in time in proportion to number of queue.
                    var queueIndex = RandomGenerator.Next(0, listOfQueues.Count);

                    // Only the head of a queue is taken, so activities from the same thread keep
                    // their relative order.
                    var activity = listOfQueues[queueIndex].Dequeue(); // Pick activity from the first activity.

                    // Removing drained queues keeps the random index within the range of non-empty
                    // queues, so a Dequeue never hits an empty queue.
                    if (listOfQueues[queueIndex].IsEmpty())
                    {
                        // if all tasks in a queue are dequeued, remove the empty queue.
                        listOfQueues.RemoveAt(queueIndex);
                    }

                    permutedList.Add(activity); // Add the shuffled item to the list.
                }
                return permutedList;
            }
        }
    }

    /// <summary>
    /// Options for configuring the <see cref="ScheduledActivityShuffler"/>.
    /// </summary>
    public static class ScheduledActivityShufflerOptions
    {
        /// <summary>
        /// 	Indicates if we should Continue with the ScheduledMode Shuffle.
        /// </summary>
        /// <remarks>
        /// If we are debugging or this is test code, we can shuffle the activities
        /// deterministically.  Otherwise, we fallback to original scheduling logic.
        /// </remarks>
        public static bool ShouldLogToFile => GlobalTestingState.IsDebugOrTestCode;

        /// <summary>
        /// 	Gets the base location where logs should be written to.
        /// </summary>
        public static string BaseLogDirectory => Path.Combine(Path.GetTempPath(), "ScheduledActivityShuffle");

        /// <summary>
        /// Gets the seed used by the shuffle "random" number generator. This is for debugging scenarios.
        /// </summary>
        public static int ScheduledActivityShufflerSeed { get; } = Environment.TickCount; // Use tick count as seed

        /// <summary>
        /// This value is in milliseconds, because it is passed as the Timer interval.
        /// </summary>
        public const int TimeOut = 300; // Timeout between shuffles.
        public const string LogFileName = "ActivityLogs.txt";
    }

    /// <summary>
    /// Log's ScheduledActivity shuffle information.
    /// </summary>
    internal class ScheduledActivityShuffleLogger
    {
        private string _filePath;
        private readonly object _writeLock = new object();
        private string _dateFormatForLog = "yyyy/MM/dd-HH:mm:ss.fff";
        private string GetShufflingHeader()
        {
            var sb = new StringBuilder();
            sb.AppendLine();
            sb.AppendLine("===========================");
            sb.AppendLine("Shuffling");
            sb.AppendLine("===========================");
            return sb.ToString();
        }

        private List<string> FlattenActivityQueue(Dictionary<int, Queue<ScheduledActivity>> activityQueue)
        {
            var flattenedActivityList = new List<string>();
            foreach (var singleQueue in activityQueue)
            {
                flattenedActivityList.AddRange(FlattenActivityQueue(singleQueue.Value));
            }
            return flattenedActivityList;
        }

        private List<string> FlattenActivityQueue(IEnumerable<ScheduledActivity> activities)
        {
            var flattenedActivityList = new List<string>();
            foreach (var activity in activities)
            {
                flattenedActivityList.Add($"{activity.Description} - {System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(activity)}");
            }
            return flattenedActivityList;
        }

        internal ScheduledActivityShuffleLogger()
        {
            InitLog();
        }

        private void InitLog()
        {
            // Each logger gets its own timestamped folder, so separate sessions do not append to
            // one file.
            var logDirectory = Path.Combine(ScheduledActivityShufflerOptions.BaseLogDirectory, DateTime.Now.ToString("yyyyMMddHHmmssfff"));
            try
            {
                if (!Directory.Exists(logDirectory))
                {
                    Directory.CreateDirectory(logDirectory);
                }
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                // If the folder cannot be created, the log goes straight into the temp directory.
                logDirectory = Path.GetTempPath();
            }

            // This file name repeats ScheduledActivityShufflerOptions.LogFileName, so the two
            // values must stay the same.
            _filePath = Path.Combine(logDirectory, "ActivityLogs.txt");
            var sb = new StringBuilder();
            sb.AppendLine("New Session - " + DateTime.Now.ToString(_dateFormatForLog));
            sb.AppendFormat("Seed for random number generator: {0}", ScheduledActivityShufflerOptions.ScheduledActivityShufflerSeed);
            sb.AppendLine();
            sb.AppendLine();
            Write(sb.ToString());
        }

        internal void Write(string value)
        {
            if (ScheduledActivityShufflerOptions.ShouldLogToFile)
            {
                // Nothing is written outside debug or test mode, though the log folder is still
                // created.
                lock (_writeLock)
                {
                    File.AppendAllText(_filePath, value);
                }
            }
        }

        internal void Write(ScheduledActivity activity)
        {
            Write(activity, Thread.CurrentThread.ManagedThreadId);
        }

        private void Write(ScheduledActivity activity, int threadId)
        {
            try
            {
                // Any error while formatting or writing is swallowed here, so logging failures
                // never reach scheduling.
                var isUiActivity = ScheduledActivityManager.IsUIThreadActivity(activity);
                var sb = new StringBuilder();
                sb.Append("[NewActivity] ");
                sb.Append(DateTime.Now.ToString(_dateFormatForLog) + " - ");
                sb.Append((isUiActivity ? "UI Activity" : "ThreadPool Activity") + " - ");
                sb.Append(activity);
                sb.AppendFormat(", Thread - '{0}'", threadId);
                sb.AppendLine();
                Write(sb.ToString());
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
                // we swallow oddities to prevent breaking production code.
            }
        }

        /// <summary>
        /// Logs the shuffling of the activity permutation in the queue.
        /// </summary>
        /// <param name="activitiesType"></param>
        /// <param name="queue"></param>
        /// <param name="isShuffled"></param>
        internal void WriteShuffle(ActivitiesType activitiesType, IEnumerable<ScheduledActivity> queue, bool isShuffled)
        {
            // The activities are turned into strings at once, so a later change to the queue does
            // not affect what gets logged.
            var cloned = FlattenActivityQueue(queue);
            WriteShuffleInternal(activitiesType, cloned, isShuffled);
        }

        /// <summary>
        /// Logs the shuffling of the activity permutations per the thread.
        /// </summary>
        /// <param name="activitiesType"></param>
        /// <param name="queue"></param>
        /// <param name="isShuffled"></param>
        internal void WriteShuffle(ActivitiesType activitiesType, Dictionary<int, Queue<ScheduledActivity>> queue, bool isShuffled)
        {
            var cloned = FlattenActivityQueue(queue);
            WriteShuffleInternal(activitiesType, cloned, isShuffled);
        }

        private void WriteShuffleInternal(ActivitiesType activitiesType, List<string> queue, bool isShuffled)
        {
            // The before and after listings form one block. Only "before" writes the header, and
            // only "after" writes the closing rule.
            var header = isShuffled ? "ActivityQueue after Shuffle" : "ActivityQueue before Shuffle";
            var co = string.Join(Environment.NewLine, queue);
            var sb = new StringBuilder();
            if (!isShuffled)
            {
                sb.Append(GetShufflingHeader());
            }
            sb.AppendLine();
            sb.AppendLine(activitiesType + " - " + header);
            sb.AppendLine(co);
            if (isShuffled)
            {
                sb.AppendLine("=========================================================");
                sb.AppendLine();
            }
            Write(sb.ToString());
        }
    }
}
