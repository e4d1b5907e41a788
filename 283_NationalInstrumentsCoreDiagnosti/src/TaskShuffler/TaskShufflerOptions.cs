using System;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Core.Diagnostics.TaskShuffler
{
    /// <summary>
    /// Class to hold Task Shuffling options.
    /// </summary>
    public static class TaskShufflerOptions
    {
        /// <summary>
        /// Log file name, where all the logs will get dumped into.
        /// </summary>
        public const string LogFileName = "ShuffleLogs.txt";

        /// <summary>
        /// Base DirectoryPath of the Log File Location.
        /// </summary>
        public static string BaseLogDirectory => LongPath.Combine(LongPath.GetTempPath(), "TaskShuffle");

        /// <summary>
        /// Gets/Sets whether tasks should be logged into log file.
        /// </summary>
        public static bool ShouldLogToFile { get; set; } = GlobalTestingState.IsDebugOrTestCode;

        /// <summary>
        /// Gets / Sets timeout for how frequently will it attempt to shuffle
        /// the enqueued items. 
        /// </summary>
        public static int TimeOut { get; set; } = 300;

        /// <summary>
        /// Gets the Shuffling State of Background Tasks (everything other than UI).
        /// </summary>
        public static TaskShuffleType BackgroundTaskShufflingState { get; private set; } = TaskShuffleType.None;

        /// <summary>
        /// The state starts at None, so this check is false and no queue is replaced when the class
        /// loads.
        /// </summary>
        static TaskShufflerOptions()
        {
            if (BackgroundTaskShufflingState != TaskShuffleType.None)
            {
                EnableBackgroundTaskShuffling();
            }
        }

        /// <summary>
        /// Enables task shuffling for Background Tasks. 
        /// </summary>
        public static void EnableBackgroundTaskShuffling()
        {
            BackgroundTaskShufflingState = TaskShuffleType.Shuffle;

            // The new queue registers with the shared timer as it is constructed.
            PrioritizedTaskSchedulerManager.ReplaceQueue(new ShuffledBlockingAsyncTaskPriorityQueue());
        }

        /// <summary>
        /// Disables task shuffling for Background Tasks.
        /// </summary>
        public static void DisableBackgroundTaskShuffling()
        {
            BackgroundTaskShufflingState = TaskShuffleType.None;

            PrioritizedTaskSchedulerManager.ReplaceQueue(new BlockingAsyncTaskPriorityQueue<PrioritizedTaskScheduler>());
        }

        /// <summary>
        /// Gets/Sets the Shuffler seed.
        /// </summary>
        public static int ShufflerSeed { get; set; } = Math.Abs(Environment.TickCount);
    }
}
