/*
 * Keeps track of tasks that were started and then ignored, storing for each one the calling
 * member, the file name and the line, so that any still registered can be reported later. One
 * dictionary serves as both the recording switch (null means off) and the lock object for every
 * access. Enable starts a fresh set, record and unregister add and remove tasks, and the report
 * lists whatever remains.
 */
using NationalInstruments.Core.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    internal sealed class IgnoredTaskTracker
    {
        /// <summary>
        /// Caller details captured when a task is recorded, later printed by
        /// GetIgnoredTasksRemainingInfo.
        /// </summary>
        private struct IgnoredTaskInfo
        {
            public IgnoredTaskInfo(string callerMemberName, string callerFilePath, int callerLineNumber)
            {
                CallerMemberName = callerMemberName;
                // Only the file name is kept, not the full path; a null or empty path is stored as
                // an empty string.
                CallerFileName = string.IsNullOrEmpty(callerFilePath) ? string.Empty : LongPath.GetFileName(callerFilePath);
                CallerLineNumber = callerLineNumber;
            }

            public string CallerMemberName { get; }
            public string CallerFileName { get; }
            public int CallerLineNumber { get; }
        }

        private Dictionary<Task, IgnoredTaskInfo> _ignoredTasks = null;

        public void EnableRecordingOfIgnoredTasks()
        {
            // Starts with an empty dictionary, so anything recorded before an earlier disable and
            // re-enable is gone.
            _ignoredTasks = new Dictionary<Task, IgnoredTaskInfo>();
        }

        public void DisableRecordingOfIgnoredTasks()
        {
            _ignoredTasks = null;
        }

        public void RecordIgnoredTask(Task task, string callerMemberName, string callerFilePath, int callerLineNumber)
        {
            // If not recording then just return
            if (_ignoredTasks == null)
            {
                return;
            }

            IgnoredTaskInfo ignoredTask = new IgnoredTaskInfo(callerMemberName, callerFilePath, callerLineNumber);

            lock (_ignoredTasks)
            {
                // A task recorded twice keeps the caller details from its first recording, and Add
                // is never reached with a duplicate key.
                if (_ignoredTasks.ContainsKey(task))
                {
                    return;
                }

                _ignoredTasks.Add(task, ignoredTask);
            }
        }

        public void UnregisterIgnoredTask(Task task)
        {
            // If not recording then just return
            if (_ignoredTasks == null)
            {
                return;
            }

            lock (_ignoredTasks)
            {
                _ignoredTasks.Remove(task);
            }
        }

        /// <summary>
        /// There is no null check here, so recording must be enabled: locking on a null dictionary
        /// throws ArgumentNullException.
        /// </summary>
        public bool IsTaskIgnored(Task task)
        {
            lock (_ignoredTasks)
            {
                return _ignoredTasks.ContainsKey(task);
            }
        }

        public bool IsRecordingOfIgnoredTasksEnabled => _ignoredTasks != null;

        public bool AnyIgnoredTasksRemaining()
        {
            // If not recording then just return
            if (_ignoredTasks == null)
            {
                return false;
            }

            lock (_ignoredTasks)
            {
                return _ignoredTasks.Any();
            }
        }

        public string GetIgnoredTasksRemainingInfo()
        {
            lock (_ignoredTasks)
            {
                StringBuilder stringBuilder = new StringBuilder();

                stringBuilder.AppendLine($"The following {_ignoredTasks.Count} ignored tasks failed to complete:");

                foreach (KeyValuePair<Task, IgnoredTaskInfo> kvp in _ignoredTasks)
                {
                    stringBuilder.AppendLine($"  - Task.IgnoreAwait() at [{kvp.Value.CallerMemberName} in {kvp.Value.CallerFileName} at line {kvp.Value.CallerLineNumber}]");
                }

                return stringBuilder.ToString();
            }
        }
    }
}
