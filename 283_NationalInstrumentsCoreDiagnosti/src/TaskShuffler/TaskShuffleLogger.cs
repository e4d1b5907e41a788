using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Core.Diagnostics.TaskShuffler
{
    /// <summary>
    /// Class that logs contents of tasks and queue, before and after shuffling.
    /// </summary>
    /// <typeparam name="T">
    /// Objects to Log
    /// </typeparam>
    public class TaskShuffleLogger<T>
    {
        private string _filePath;
        private object _writeLock = new object();

        /// <summary>
        /// Format for logging time.
        /// </summary>
        protected const string DateFormatForLog = "yyyy/MM/dd-HH:mm:ss.fff";

        /// <summary>
        /// Initializes a new instance of the <see cref="TaskShuffleLogger{T}"/> class.
        /// </summary>
        public TaskShuffleLogger()
        {
            InitializeLog();
        }

        private void InitializeLog()
        {
            // A millisecond-stamped folder keeps each logger session apart; two loggers created in
            // the same millisecond share one file.
            var logPath = LongPath.Combine(TaskShufflerOptions.BaseLogDirectory, DateTime.Now.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture));
            try
            {
                if (!LongPathDirectory.Exists(logPath))
                {
                    LongPathDirectory.CreateDirectory(logPath);
                }
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                // If the folder cannot be created, the log falls back to the temp root.
                logPath = LongPath.GetTempPath();
            }
            // The file name is written out again here rather than taken from
            // TaskShufflerOptions.LogFileName.
            _filePath = LongPath.Combine(logPath, "ShuffleLogs.txt");
            var builder = new StringBuilder();
            builder.AppendLine("New Session - " + DateTime.Now.ToString(DateFormatForLog, CultureInfo.InvariantCulture));
            // The seed is recorded at the start of every session because it is needed to reproduce
            // the shuffle order.
            builder.AppendFormat(CultureInfo.InvariantCulture, "Seed for random number generator: {0}", TaskShufflerOptions.ShufflerSeed);
            builder.AppendLine();
            builder.AppendLine();
            Write(builder.ToString());
        }

        /// <summary>
        /// Logs all the tasks that are getting queued, this is dumped into ShuffleLogs.txt.
        /// </summary>
        /// <param name="task">Task that is being queued.</param>
        /// <param name="isBackgroundTask">Is a background queue instance.</param>
        /// <remarks> For every tasks, the log also records thread ID and time at which it has been queued.</remarks>
        public void Write(T task, bool isBackgroundTask)
        {
            var builder = new StringBuilder();
            builder.Append("[NewTask] ");
            builder.Append(DateTime.Now.ToString(DateFormatForLog, CultureInfo.InvariantCulture) + " - ");
            builder.Append("Task Type - " + GetTaskHeader(isBackgroundTask) + " - ");
            // The task is written through its ToString output.
            builder.Append(task);
            builder.AppendFormat(CultureInfo.InvariantCulture, ", Thread - '{0}'", Thread.CurrentThread.ManagedThreadId);
            builder.AppendLine();
            Write(builder.ToString());
        }

        /// <summary>
        /// Logs the Queues shuffled/non-shuffled state.
        /// </summary>
        /// <param name="queue">Queue whose contents should be written to log.</param>
        /// <param name="isShuffled"> Logs the Queue after Shuffling, when set </param>
        /// <param name="isBackgroundTask">Is a background queue instance.</param>
        public void WriteShuffle(List<string> queue, bool isShuffled, bool isBackgroundTask)
        {
            var status = isShuffled ? "TaskQueue after Shuffle" : "TaskQueue before Shuffle";
            var queueContent = string.Join(Environment.NewLine, queue);
            var builder = new StringBuilder();
            if (!isShuffled)
            {
                // The shuffling header comes only with the "before" dump, so each before and after
                // pair forms one block.
                builder.Append(GetShufflingHeader());
            }
            builder.AppendLine();
            builder.AppendLine(GetTaskHeader(isBackgroundTask) + " - " + status);
            builder.AppendLine(queueContent);
            if (isShuffled)
            {
                builder.AppendLine("=========================================================");
                builder.AppendLine();
            }

            Write(builder.ToString());
        }

        /// <summary>
        /// Logs queue contents before and after shuffling.
        /// </summary>
        public void WriteShuffle(Dictionary<int, Queue<T>> queue, bool isShuffled, bool isBackgroundTask)
        {
            WriteShuffle(FlattenTaskQueue(queue), isShuffled, isBackgroundTask);
        }

        /// <summary>
        /// Logs queue contents before and after shuffling.
        /// </summary>
        public void WriteShuffle(IEnumerable<T> queue, bool isShuffled, bool isBackgroundTask)
        {
            WriteShuffle(FlattenTaskQueue(queue), isShuffled, isBackgroundTask);
        }

        private List<string> FlattenTaskQueue(Dictionary<int, Queue<T>> queue)
        {
            var flattenedTaskList = new List<string>();
            foreach (var tasksPerThread in queue)
            {
                flattenedTaskList.AddRange(FlattenTaskQueue(tasksPerThread.Value));
            }

            return flattenedTaskList;
        }

        private List<string> FlattenTaskQueue(IEnumerable<T> tasks)
        {
            var flattenedTaskList = new List<string>();
            foreach (var task in tasks)
            {
                // The identity hash code tells apart tasks whose ToString text is the same, and
                // matches entries between the before and after dumps.
                flattenedTaskList.Add(task + " - " + RuntimeHelpers.GetHashCode(task));
            }

            return flattenedTaskList;
        }

        private string GetShufflingHeader()
        {
            var builder = new StringBuilder();
            builder.AppendLine();
            builder.AppendLine("===========================");
            builder.AppendLine("Shuffling");
            builder.AppendLine("===========================");
            return builder.ToString();
        }

        /// <summary>
        /// Logs the specified tasks before or after shuffling.
        /// </summary>
        /// <param name="isShuffled">specify whether the tasks are shuffled or not.</param>
        internal void WriteShuffle(List<T> interleavedTasks, bool isShuffled, bool isBackgroundTask)
        {
            WriteShuffle(interleavedTasks.Select(act => act.ToString()).ToList(), isShuffled, isBackgroundTask);
        }

        private string GetTaskHeader(bool isBackgroundTask)
        {
            var taskType = isBackgroundTask ? "BackgroundTask" : "UITask";
            return taskType;
        }

        /// <summary>
        /// Writes the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        protected void Write(string value)
        {
            // The setting is checked on every write, so turning it off takes effect at once,
            // though the session header may already have been skipped.
            if (TaskShufflerOptions.ShouldLogToFile)
            {
                // Appends from different threads are serialized per logger; separate loggers that
                // share one file are not covered by this lock.
                lock (_writeLock)
                {
                    try
                    {
                        LongPathFile.AppendAllText(_filePath, value);
                    }
                    // If this fails, at least its not the end of the world.
                    // Most likely its the logging directory that is causing issues.
                    catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
                    {
                    }
                }
            }
        }
    }
}
