/*
 * Lets a caller start a task without awaiting it and still have its failure surface. IgnoreAwait
 * rethrows at once if the task has already faulted; otherwise it captures the caller's stack and
 * attaches a continuation. That continuation ignores success and cancellation, and passes any
 * other failure, together with the captured stack, to the native LogNierException with its
 * terminate flag set.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace NationalInstruments.Internal.MAX.Interop
{
    /// <summary>
    /// Provides helper methods for working with asynchronous methods.
    /// Modeled off of https://stackoverflow.com/questions/7883052/how-to-handle-exceptions-from-task-whenall.
    /// </summary>
    public static partial class AsyncHelpers
    {
        [DllImport("nimaxui.dll", EntryPoint = "LogNierException", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, PreserveSig = true, BestFitMapping = false)]
        internal static extern void LogNierException(string originalStackTrace, string exceptionDetails, [MarshalAs(UnmanagedType.Bool)] bool terminateProcess);

        public static void IgnoreAwait(this Task task)
        {
            if (task.IsFaulted)
            {
                // A task that is already faulted is rethrown with its base exception on the
                // caller's own thread, so no continuation is attached; a task that already
                // finished without fault falls through and nothing happens.
                UnwrapAndThrowException(task.Exception!);
            }
            else if (!task.IsCompleted)
            {
                // Skipping one frame makes the trace start at the caller of IgnoreAwait, because
                // the continuation later runs on a different stack.
                var originalStack = new StackTrace(skipFrames: 1);

                var _ = task.ContinueWith(
                    (t) => IgnoredOperationCompletedTask(originalStack, t),
                    TaskContinuationOptions.ExecuteSynchronously);
            }
        }

        private static void IgnoredOperationCompletedTask(StackTrace originalStackTrace, Task completedTask)
        {
            var exception = completedTask.Exception?.GetBaseException();
            if (exception is null)
            {
                // Got completed without exception. Nothing wrong with IgnoreAwait case.
                return;
            }
            if (exception is OperationCanceledException)
            {
                // Ok to ignore cancellation.
                return;
            }
            try
            {
                LogNierException(originalStackTrace.ToString(), exception.ToString(), true);
            }
            catch (DllNotFoundException)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                // If the native library cannot be found, the process is still ended, and an
                // attached debugger breaks first.
                Process.GetCurrentProcess().Kill();
            }
        }
    }
}
