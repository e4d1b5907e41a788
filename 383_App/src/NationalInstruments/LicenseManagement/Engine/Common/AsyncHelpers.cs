// The engine's task helper that the licence manager's user interface calls and no part holds.
using System.Threading.Tasks;

namespace NationalInstruments.LicenseManagement.Engine.Common
{
    public static class AsyncHelpers
    {
        /// <summary>Lets a task run on unawaited; a failure it ends with is logged.</summary>
        public static void IgnoreAwaitTag(this Task task)
        {
            task.ContinueWith(t => Logger.LogException("An unawaited task failed. Details: {0}", t.Exception), TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
