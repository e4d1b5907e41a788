using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Contains extension methods for modifying behavior in <see cref="PlatformDispatcher"/> to support timeouts in 
    /// <see cref="PlatformDispatcher.PushFrame"/>-like method calls.
    /// </summary>
    /// <remarks>
    /// <para>This is a workaround for the limitation that <see cref="PlatformDispatcher.IsAccumulatingPushFrameCalls"/> 
    /// cannot be turned off, i.e. these methods provide blocking waits alongside <see cref="PlatformDispatcher.PushFrame"/> 
    /// calls.</para>
    /// <para>This means that developers should restrict these methods to use cases where they are necessary. Very often we 
    /// can avoid these calls with some algorithmic modification to avoid blocking waits. In these cases it is much better 
    /// to avoid the wait entirely rather than use these methods.</para>
    /// </remarks>    
    public static class PlatformDispatcherHelpers
    {
        // this is a bit more that 1/10th of a second; below that users may notice the block
        private const double BlockingTimeoutPercentageForPushFrameWaits = 20.0;
        /// <summary>
        /// Default cap on how long the UI thread blocks before switching to pumping frames.
        /// </summary>
        private const double MaximumBlockingMillisecondsForPushFrameWaits = 200.0;

        /// <summary>
        /// Executes a non-blocking wait on the object while continuing to run the message-pump,
        /// using a reasonable default blocking timeout for blocking waits.
        /// </summary>
        /// <param name="dispatcher">The dispatcher.</param>
        /// <param name="task">The task that is observed until it's completed or the timeout is reached.</param>
        /// <param name="token">The <see cref="CancellationToken"/> that is observed for cancellation requests.</param>
        /// <returns>True if the wait returned cleanly or false if the wait timed out, the cancellation token is signaled, or the dispatcher is shutdown.</returns>
        /// <remarks>
        /// This will cause surprising changes in non-UI semantics. The frame will continue to pump
        /// until the provided request is executed. This process will not exhibit the normal run-to-completion
        /// behavior that non-UI work exhibits, instead messages will be processed freely. All scheduled messages
        /// will be processed throughout the entire message pump.
        /// </remarks>
        public static bool PushFrameUntilComplete(
            this PlatformDispatcher dispatcher, Task task, CancellationToken token)
        {
            // No total limit: waits until the task ends, the token fires or the dispatcher stops.
            return PushFrameUntilComplete(
                dispatcher,
                task,
                token,
                Timeout.InfiniteTimeSpan,
                TimeSpan.FromMilliseconds(MaximumBlockingMillisecondsForPushFrameWaits));
        }

        /// <summary>
        /// Executes a non-blocking wait on the object while continuing to run the message-pump,
        /// using a reasonable default blocking timeout for blocking waits.
        /// </summary>
        /// <param name="dispatcher">The dispatcher.</param>
        /// <param name="task">The task that is observed until it's completed or the timeout is reached.</param>
        /// <param name="token">The <see cref="CancellationToken"/> that is observed for cancellation requests.</param>
        /// <param name="timeout">The <see cref="TimeSpan"/> after which we stop pumping frames.</param>
        /// <returns>True if the wait returned cleanly or false if the wait timed out, the cancellation token is signaled, or the dispatcher is shutdown.</returns>
        /// <remarks>
        /// This will cause surprising changes in non-UI semantics. The frame will continue to pump
        /// until the provided request is executed. This process will not exhibit the normal run-to-completion
        /// behavior that non-UI work exhibits, instead messages will be processed freely. All scheduled messages
        /// will be processed throughout the entire message pump.
        /// </remarks>
        public static bool PushFrameUntilComplete(
            this PlatformDispatcher dispatcher, Task task, CancellationToken token, TimeSpan timeout)
        {
            // The blocking part is derived from the total, so callers can't pass a blocking value
            // larger than the timeout.
            var blockingTimeout = GetBlockingTimeoutFromTotalTimeout(timeout);

            return PushFrameUntilCompleteInternal(dispatcher, task, token, timeout, blockingTimeout, PushFrameFlags.None);
        }

        /// <summary>
        /// Executes a non-blocking wait on the object while continuing to run the message-pump,
        /// using an explicitly specified blocking timeout to control short-lived blocking waits.
        /// </summary>
        /// <param name="dispatcher">The dispatcher.</param>
        /// <param name="task">The task that is observed until it's completed or the timeout is reached.</param>
        /// <param name="token">The <see cref="CancellationToken"/> that is observed for cancellation requests.</param>
        /// <param name="timeout">The <see cref="TimeSpan"/> after which we stop pumping frames.</param>
        /// <param name="blockingTimeout">The <see cref="TimeSpan"/> after which we stop blocking and revert to frame pumping.</param>
        /// <returns>True if the wait returned cleanly or false if the wait timed out, the cancellation token is signaled, or the dispatcher is shutdown.</returns>
        /// <remarks>
        /// This will cause surprising changes in non-UI semantics. The frame will continue to pump
        /// until the provided request is executed. This process will not exhibit the normal run-to-completion
        /// behavior that non-UI work exhibits, instead messages will be processed freely. All scheduled messages
        /// will be processed throughout the entire message pump.
        /// </remarks>
        public static bool PushFrameUntilComplete(
            this PlatformDispatcher dispatcher, Task task, CancellationToken token, TimeSpan timeout, TimeSpan blockingTimeout)
        {
            // Explicit blocking values are checked because a wrong one would freeze the UI or
            // exceed the total.
            ValidateBlockingTimeout(timeout, blockingTimeout);

            return PushFrameUntilCompleteInternal(dispatcher, task, token, timeout, blockingTimeout, PushFrameFlags.None);
        }

        /// <summary>
        /// Executes a non-blocking wait on the object while continuing to run the message-pump,
        /// using a reasonable default blocking timeout for blocking waits.
        /// </summary>
        /// <typeparam name="T">The type returned from the task.</typeparam>
        /// <param name="dispatcher">The dispatcher.</param>
        /// <param name="task">The task that is observed until it's completed or the timeout is reached.</param>
        /// <param name="token">The <see cref="CancellationToken"/> that is observed for cancellation requests.</param>
        /// <param name="result">The result from the task if the wait completed cleanly or the default result on timeout,
        /// cancellation, or dispatcher shutdown.</param>
        /// <returns>True if the wait returned cleanly or false if the wait timed out, the cancellation token is signaled, or the dispatcher is shutdown.</returns>
        /// <remarks>
        /// This will cause surprising changes in non-UI semantics. The frame will continue to pump
        /// until the provided request is executed. This process will not exhibit the normal run-to-completion
        /// behavior that non-UI work exhibits, instead messages will be processed freely. All scheduled messages
        /// will be processed throughout the entire message pump.
        /// </remarks>
        public static bool PushFrameUntilComplete<T>(
            this PlatformDispatcher dispatcher, Task<T> task, CancellationToken token, out T result)
        {
            return PushFrameUntilComplete(
                dispatcher,
                task,
                token,
                Timeout.InfiniteTimeSpan,
                TimeSpan.FromMilliseconds(MaximumBlockingMillisecondsForPushFrameWaits),
                PushFrameFlags.None,
                out result);
        }

        /// <summary>
        /// Executes a non-blocking wait on the object while continuing to run the message-pump,
        /// using a reasonable default blocking timeout for blocking waits.
        /// </summary>
        /// <typeparam name="T">The type returned from the task.</typeparam>
        /// <param name="dispatcher">The dispatcher.</param>
        /// <param name="task">The task that is observed until it's completed or the timeout is reached.</param>
        /// <param name="token">The <see cref="CancellationToken"/> that is observed for cancellation requests.</param>
        /// <param name="timeout">The <see cref="TimeSpan"/> after which we stop pumping frames.</param>
        /// <param name="result">The result from the task if the wait completed cleanly or the default result on timeout,
        /// cancellation, or dispatcher shutdown.</param>
        /// <returns>True if the wait returned cleanly or false if the wait timed out, the cancellation token is signaled, or the dispatcher is shutdown.</returns>
        /// <remarks>
        /// This will cause surprising changes in non-UI semantics. The frame will continue to pump
        /// until the provided request is executed. This process will not exhibit the normal run-to-completion
        /// behavior that non-UI work exhibits, instead messages will be processed freely. All scheduled messages
        /// will be processed throughout the entire message pump.
        /// </remarks>
        public static bool PushFrameUntilComplete<T>(
            this PlatformDispatcher dispatcher, Task<T> task, CancellationToken token, TimeSpan timeout, out T result)
        {
            var blockingTimeout = GetBlockingTimeoutFromTotalTimeout(timeout);

            return PushFrameUntilComplete(dispatcher, task, token, timeout, blockingTimeout, PushFrameFlags.None, out result);
        }

        /// <summary>
        /// Executes a non-blocking wait on the object while continuing to run the message-pump,
        /// using an explicitly specified blocking timeout to control short-lived blocking waits.
        /// </summary>
        /// <typeparam name="T">The type returned from the task.</typeparam>
        /// <param name="dispatcher">The dispatcher.</param>
        /// <param name="task">The task that is observed until it's completed or the timeout is reached.</param>
        /// <param name="token">The <see cref="CancellationToken"/> that is observed for cancellation requests.</param>
        /// <param name="timeout">The <see cref="TimeSpan"/> after which we stop pumping frames.</param>
        /// <param name="blockingTimeout">The <see cref="TimeSpan"/> after which we stop blocking and revert to frame pumping.</param>
        /// <param name="flags">The flags that control the behavior of the frame being pushed.</param>
        /// <param name="result">The result from the task if the wait completed cleanly or the default result on timeout,
        /// cancellation, or dispatcher shutdown.</param>
        /// <returns>True if the wait returned cleanly or false if the wait timed out, the cancellation token is signaled, or the dispatcher is shutdown.</returns>
        /// <remarks>
        /// This will cause surprising changes in non-UI semantics. The frame will continue to pump
        /// until the provided request is executed. This process will not exhibit the normal run-to-completion
        /// behavior that non-UI work exhibits, instead messages will be processed freely. All scheduled messages
        /// will be processed throughout the entire message pump.
        /// </remarks>
        public static bool PushFrameUntilComplete<T>(
            this PlatformDispatcher dispatcher, Task<T> task, CancellationToken token, TimeSpan timeout, TimeSpan blockingTimeout, PushFrameFlags flags, out T result)
        {
            ValidateBlockingTimeout(timeout, blockingTimeout);

            var pushFrameResult = PushFrameUntilCompleteInternal(dispatcher, task, token, timeout, blockingTimeout, flags);

            // we can't change the T on task to a non-nullable type
            result = pushFrameResult ? task.Result : default(T);

            return pushFrameResult;
        }

        /// <summary>
        /// Blocks briefly first, then pumps messages for the rest of the time; success means the
        /// task ran to completion within the limits.
        /// </summary>
        private static bool PushFrameUntilCompleteInternal(PlatformDispatcher dispatcher, Task task, CancellationToken token, TimeSpan timeout, TimeSpan blockingTimeout, PushFrameFlags flags)
        {
            var hasCompleted = false;

            // we might complete directly without pumping frames
            if (blockingTimeout != TimeSpan.Zero)
            {
                try
                {
                    // The cast truncates to whole milliseconds, so a value under 1 ms blocks for 0
                    // ms.
                    hasCompleted = task.Wait((int)blockingTimeout.TotalMilliseconds, token);
                }
                catch (OperationCanceledException)
                {
                    // A cancelled token counts as not completed rather than an error.
                    return false;
                }
                catch (AggregateException ex)
                {
                    // Rethrows the task's own exception instead of the AggregateException wrapper.
                    ex.UnwrapAndThrowException();
                }

                // Time already spent blocking is taken off the total so the overall wait stays
                // within timeout; e.g. 1000 ms total with 200 ms blocked leaves 800 ms of pumping.
                if (!hasCompleted && timeout != Timeout.InfiniteTimeSpan)
                {
                    timeout -= blockingTimeout;
                }
            }

            if (!hasCompleted)
            {
                hasCompleted = FrameWait(dispatcher, task, timeout, token, flags);
            }

            return hasCompleted;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool FrameWait(PlatformDispatcher dispatcher, Task task, TimeSpan timeout, CancellationToken token, PushFrameFlags flags)
        {
            var completed = false;
            // The frame keeps pumping until Continue is set false, either by the token or by the
            // queued callback finishing.
            var frame = new DispatcherFrame(false);

            // Keyboard state is pushed only when asked for, and restored when the frame ends.
            using ((flags & PushFrameFlags.PushKeyboardInput) == PushFrameFlags.PushKeyboardInput ? KeyboardHelpers.PushKeyboardState() : null)
            using (token.Register(() => frame.Continue = false))
            {
                dispatcher.BeginInvoke(AsyncTaskPriority.Priority0, PlatformDispatcher.AsyncOperationAlwaysValid, async () =>
                {
                    try
                    {
                        // Races the task against the remaining time; the delay also ends early
                        // when the token is cancelled.
                        var collectionTask = Task.WhenAny(task, Task.Delay(timeout, token));

                        await collectionTask;

                        if (collectionTask.Result == task)
                        {
                            // Awaiting the finished task rethrows its exception, so a faulted task
                            // is logged and leaves completed false.
                            await task;

                            completed = true;
                        }
                    }
                    catch (OperationCanceledException)
                    {
                        return;
                    }
                    catch (Exception ex) when (ex.ShouldExceptionBeCaught())
                    {
                        Log.ReportError(0x8D12B2CD, ex, "Unhandled PushFrame Task Exception");
                    }
                    finally
                    {
                        // Always ends the frame, whatever the outcome, so PushFrame returns.
                        frame.Continue = false;
                    }
                }, "FrameWait");
                
                // Runs the message loop here until the frame is ended; completed is only read
                // after this returns.
                dispatcher.PushFrame(frame);
            }

            return completed;
        }

        /// <summary>
        /// Calculates the blocking timeout for push frame waiting from the total timeout.
        /// </summary>
        private static TimeSpan GetBlockingTimeoutFromTotalTimeout(TimeSpan timeout)
        {
            // Infinite totals always use the full default blocking time.
            var blockingTimeout = TimeSpan.FromMilliseconds(MaximumBlockingMillisecondsForPushFrameWaits);

            // looking for 2 very different responsiveness: 
            // UI response on the current thread (non blocking, somewhere 150ms or below)
            // fast failure when waiting on another background thread, this property supports a blocking wait for up to "total timeout" milliseconds
            if (timeout != Timeout.InfiniteTimeSpan)
            {
                // unfortunately this is the limit when using the timeout as the blocking timeout
                // so it only shortens calculations if the timeout is low enough
                var possibleBlockingTimeout = timeout.TotalMilliseconds * BlockingTimeoutPercentageForPushFrameWaits / 100.0;

                // Example: a 500 ms total gives 20% = 100 ms, under the 200 ms cap, so 100 ms is
                // used; 2000 ms gives 400 ms, so the cap of 200 ms applies.
                if (possibleBlockingTimeout < MaximumBlockingMillisecondsForPushFrameWaits)
                {
                    blockingTimeout = TimeSpan.FromMilliseconds(possibleBlockingTimeout);
                }
            }

            return blockingTimeout;
        }

        /// <summary>
        /// Validates the specified timeout parameter values for a blocking wait *attempt*.
        /// </summary>
        /// <param name="timeout">The total maximum amount of time to wait.</param>
        /// <param name="blockingTimeout">The maximum amount of time to block the UI thread from receiving messages.</param>
        private static void ValidateBlockingTimeout(TimeSpan timeout, TimeSpan blockingTimeout)
        {
            // Infinite blocking would freeze the UI thread for the whole wait.
            if (blockingTimeout == Timeout.InfiniteTimeSpan)
            {
                throw new ArgumentException(LocalizationHelpers.NotLocalized("should not block indefinitely in a non-blocking wait"), "blockingTimeout");
            }

            // A blocking time longer than a finite total would make the remaining pumping time
            // negative.
            if (timeout != Timeout.InfiniteTimeSpan && timeout < blockingTimeout)
            {
                throw new ArgumentException(LocalizationHelpers.NotLocalized("blocking timeout should not exceed total timeout"), "blockingTimeout");
            }
        }
    }
}
