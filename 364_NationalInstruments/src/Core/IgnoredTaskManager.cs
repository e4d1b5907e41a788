/*
 * Static access point that forwards every call to one process-wide IgnoredTaskTracker, so all
 * callers share the same recording switch and the same set of recorded tasks. Recording must be
 * enabled before tasks are recorded; while it is disabled, recording, unregistering and the
 * remaining-tasks check do nothing or return false.
 */
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    internal static class IgnoredTaskManager
    {
        /// <summary>
        /// Created once when the class is first used and never replaced, so enable and disable
        /// always act on this same instance.
        /// </summary>
        internal static IgnoredTaskTracker IgnoredTaskTracker { get; } = new IgnoredTaskTracker();

        internal static void EnableRecordingOfIgnoredTasks() => IgnoredTaskTracker.EnableRecordingOfIgnoredTasks();

        internal static void DisableRecordingOfIgnoredTasks() => IgnoredTaskTracker.DisableRecordingOfIgnoredTasks();

        internal static void RecordIgnoredTask(Task task, string callerMemberName, string callerFilePath, int callerLineNumber)
            => IgnoredTaskTracker.RecordIgnoredTask(task, callerMemberName, callerFilePath, callerLineNumber);

        internal static void UnregisterIgnoredTask(Task task) => IgnoredTaskTracker.UnregisterIgnoredTask(task);

        internal static bool IsTaskIgnored(Task task) => IgnoredTaskTracker.IsTaskIgnored(task);

        internal static bool IsRecordingOfIgnoredTasksEnabled => IgnoredTaskTracker.IsRecordingOfIgnoredTasksEnabled;

        internal static bool AnyIgnoredTasksRemaining() => IgnoredTaskTracker.AnyIgnoredTasksRemaining();

        internal static string GetIgnoredTasksRemainingInfo() => IgnoredTaskTracker.GetIgnoredTasksRemainingInfo();
    }
}
