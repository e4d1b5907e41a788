using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using System.Threading.Tasks;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Threading;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// A helper class that supports a progress token based architecture for reporting progress similar in design how a .NET CancellationToken works to propogate cancellations. 
    /// </summary>
    /// <remarks>
    /// Granularity of reporting is tasks, each progress token can be in three states, not started, active and finished.
    /// Only one task can be active at a given time.
    /// </remarks>
    public sealed class ProgressToken
    {
        /// <summary>
        /// Description of progress token. Not for UI
        /// </summary>
        private readonly string _description;

        /// <summary>
        /// Completed exactly once: true by MarkFinished or false by MarkCanceled, whichever comes
        /// first; later calls are no-ops through TrySetResult.
        /// </summary>
        private readonly TaskCompletionSource<bool> _waitHandle = new TaskCompletionSource<bool>();
        
        private readonly HashSet<ProgressTaskId> _completedTasks = new HashSet<ProgressTaskId>();
        
        private readonly HashSet<ProgressTaskId> _activeTasks = new HashSet<ProgressTaskId>();
        
        /// <summary>
        /// Immutable set swapped atomically so StartTask and MarkTaskFinished can enumerate a
        /// snapshot while tokens are linked or unlinked concurrently.
        /// </summary>
        private ImmutableHashSet<ProgressToken> _additionalTokensToNotify =
            ImmutableHashSet<ProgressToken>.Empty;
        
        private readonly object _lock = new object();

        /// <summary>
        /// Create an instance of progress token to support progress reporting for a certain type of task
        /// </summary>
        public ProgressToken([CallerMemberName]string description = "")
        {
            _description = description;
        }

        #region State...

        /// <summary>
        /// A progress token is considered finished when a call to mark done has been explicitly made to the token.
        /// </summary>
        public bool IsFinished { get; private set; }
        
        /// <summary>
        /// Set to true if token's cancellation was requested.
        /// </summary>
        public bool IsCanceled { get; private set; }
        
        /// <summary>
        /// Value of IsCanceled || IsFinished
        /// </summary>
        public bool IsCanceledOrFinished => IsFinished || IsCanceled;
        
        #endregion

        #region Notification

        /// <summary>
        /// Occurs when progress is occurs.
        /// </summary>
        public event EventHandler<ProgressTokenEventArgs>? Progressed;

        private void OnProgressed(ProgressType progressType, ProgressTaskId taskId)
        {
            OnProgressed(new ProgressTokenEventArgs(progressType, taskId, null));
        }
        
        private void OnProgressed(ProgressTokenEventArgs args)
        {
            var progressed = Progressed;
            if (progressed != null)
            {
                // Each handler is invoked separately so one throwing subscriber is logged and does
                // not stop the others from being notified.
                foreach (EventHandler<ProgressTokenEventArgs> @delegate in progressed.GetInvocationList())
                {
                    try
                    {
                        @delegate.Invoke(this, args);
                    }
                    catch (Exception e) when (CompileExceptionHelper.CodeBoundaryPolicyAllowsCatching(e))
                    {
                        Log.ReportErrorInternal(unchecked((uint)-392071119), e,
                            $"Unhandled exception found while notifying progress. Progress token: {_description} - task: {args.TaskId.TaskDescription} for {args.TaskId.CompilableDefinitionNameForTaskItem.ToNameDisplayString()}");
                    }
                }
            }
        }

        #endregion

        #region Task management

        /// <summary>
        /// Add the task to list of active tasks
        /// </summary>
        public void StartTask(ProgressTaskId taskId)
        {
            StartTask(taskId, null, new HashSet<ProgressToken>());
        }

        private void StartTask(ProgressTaskId taskId, ProgressTokenEventArgs? argsFromOriginatingToken, HashSet<ProgressToken> visited)
        {
            if (taskId.IsInvalid())
            {
                //silently ignore start of null tasks.
                return;
            }
            
            // The visited set stops propagation loops when tokens are linked in a cycle, and
            // ensures each token is notified at most once per call.
            if (visited.Contains(this))
            {
                //We have already visited this node.
                return;
            }
            
            visited.Add(this);
            var shouldNotify = false;
            lock (_lock)
            {
                // Restarting a finished task moves it back from completed to active.
                _completedTasks.Remove(taskId);
                // Add returns false for an already active task, so a duplicate start neither
                // notifies nor propagates.
                shouldNotify = _activeTasks.Add(taskId);
            }
            //Even if this was a duplicate request on an active task, let's not notify progressing again.
            if (shouldNotify)
            {
                //The originating token's event arguments are passed on to every token notified through it.
                argsFromOriginatingToken ??= new ProgressTokenEventArgs(ProgressType.TaskStarted, taskId, this);
                OnProgressed(argsFromOriginatingToken);
                foreach (var token in _additionalTokensToNotify)
                {
                    token.StartTask(taskId, argsFromOriginatingToken, visited);
                }
            }
        }
        
        /// <summary>
        /// Remove the task from list of active tasks
        /// </summary>
        /// <param name="taskId"></param>
        public bool MarkTaskFinished(ProgressTaskId taskId)
        {
            return MarkTaskFinished(taskId, null, new HashSet<ProgressToken>());
        }


        private bool MarkTaskFinished(ProgressTaskId taskId, ProgressTokenEventArgs? argsFromOriginatingToken, HashSet<ProgressToken> visited)
        {
            if (taskId.IsInvalid())
            {
                //silently ignore mark finish requests for null tasks
                return false;
            }

            if (visited.Contains(this))
            {
                //We have already visited this node.
                return false;
            }
            
            visited.Add(this);

            var shouldNotify = false;
            lock (_lock)
            {
                // A finished or canceled token no longer records task completion and does not pass
                // the finish on to linked tokens.
                if (IsCanceledOrFinished)
                {
                    return false;
                }
                // Only a task that was active counts as finished; finishing an unknown or already
                // finished task returns false without notifying.
                shouldNotify = _activeTasks.Remove(taskId);
                if (shouldNotify)
                {
                    _completedTasks.Add(taskId);
                }
            }
            
            if (shouldNotify)
            {
                //The originating token's event arguments are passed on to every token notified through it.
                argsFromOriginatingToken ??= new ProgressTokenEventArgs(ProgressType.TaskFinished, taskId, this);
                OnProgressed(argsFromOriginatingToken);
                foreach (var token in _additionalTokensToNotify)
                {
                    token.MarkTaskFinished(taskId, argsFromOriginatingToken, visited);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Check if this task has finished
        /// </summary>
        /// <param name="taskId">the taskId to check for</param>
        /// <returns>True if this particular task has finished, false otherwise</returns>
        public bool IsTaskFinished(ProgressTaskId taskId)
        {
            bool exists;
            lock (_lock)
            {
                exists = _completedTasks.Contains(taskId);
            }
            return exists;
        }

        /// <summary>
        /// Check if this task is active
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public bool IsTaskActive(ProgressTaskId taskId)
        {
            bool exists;
            lock (_lock)
            {
                exists = _activeTasks.Contains(taskId);
            }
            return exists;
        }
        
        /// <summary>
        /// Marks the progress token as finished.
        /// </summary>
        public void MarkFinished()
        {
            var shouldNotify = false;
            lock (_lock)
            {
                shouldNotify = !IsCanceledOrFinished;
                if (shouldNotify)
                {
                    IsFinished = true;
                }
            }
            //Raise notification outside the lock.
            if (shouldNotify)
            {
                // Whole-token notifications carry an empty task id, which IsInvalid reports as
                // invalid.
                OnProgressed(ProgressType.AllFinished, new ProgressTaskId(string.Empty, CompilableDefinitionName.Empty));
                //End the wait on this token with true signifying finished.
                _waitHandle.TrySetResult(true);
            }
        }

        /// <summary>
        /// Marks the progress token as canceled.
        /// </summary>
        public void MarkCanceled()
        {
            var shouldNotify = false;
            lock (_lock)
            {
                shouldNotify = !IsCanceledOrFinished;
                if(shouldNotify)
                {
                    IsCanceled = true;
                }
            }
            //Raise notification outside the lock.
            if (shouldNotify)
            {
                OnProgressed(ProgressType.Canceled, new ProgressTaskId(string.Empty, CompilableDefinitionName.Empty));
                //We should end wait with false signifying canceled.
                _waitHandle.TrySetResult(false);
            }
        }

        /// <summary>
        /// Awaitable method that is complete when IsFinished property returns true.
        /// </summary>
        /// <returns></returns>
        public Task<bool> WaitAsync(CompileCancellationToken cancellationToken)
        {
            return WaitAsync(cancellationToken, Timeout.Infinite);
        }

        /// <summary>
        /// Awaitable method that's completed when IsFinished property returns true or timeout exceeds.
        /// </summary>
        /// <returns></returns>
        public async Task<bool> WaitAsync(CompileCancellationToken cancellationToken, int millisecondsTimeout)
        {
            var tokenSource = new CancellationTokenSource();

            // The handler is removed in finally so the compile token holds no reference to this
            // wait after it ends.
            EventHandler handler = (o, e) => tokenSource.Cancel();
            cancellationToken.Canceled += handler;

            try
            {
                // Cancelling the compile token cancels the delay task, so WaitAsync returns false
                // on timeout, on compile cancellation, and also when the token is marked canceled,
                // because that sets the wait result to false.
                if (await Task.WhenAny(_waitHandle.Task, Task.Delay(millisecondsTimeout, tokenSource.Token)) ==
                    _waitHandle.Task)
                {
                    //This means that wait handle was completed; return its result (false if canceled). 
                    return await _waitHandle.Task;
                }

                return false;
            }
            finally
            {
                cancellationToken.Canceled -= handler;
                tokenSource.Cancel();
            }
        }

        /// <summary>
        /// Returns the completion task for this progress token. Waiting on this task is equivalent to calling <see cref="WaitAsync(CompileCancellationToken)"/>.
        /// </summary>
        public Task<bool> CompletionTask => _waitHandle.Task;

        #endregion
        
        #region Progress supersession
        
        /// <summary>
        /// Take the progress of the specified progress token into account from current token.
        /// </summary>
        /// <param name="progressToken"></param>
        /// <returns></returns>
        public bool IncludeTaskProgress(ProgressToken progressToken)
        {
            //Don't add self to the progress token list to avoid circular dependency reporting and indefinite loop.
            if (progressToken == this)
            {
                return false;
            }

            // Adds this token to the other token's notify list, so progress flows from the
            // argument to this token, not the other way round.
            return ImmutableInterlocked.Update(ref progressToken._additionalTokensToNotify, set => set.Add(this));
        }

        /// <summary>
        /// Exclude the progress reporting from specified progress token from current token.
        /// </summary>
        /// <param name="progressToken"></param>
        /// <returns></returns>
        public bool ExcludeTaskProgress(ProgressToken progressToken)
        {
            Verifier.VerifyArgumentIsNotNull(progressToken, nameof(progressToken));
            return ImmutableInterlocked.Update(ref progressToken._additionalTokensToNotify, set => set.Remove(this));
        }

        /// <summary>
        /// Creates a new progress token  and adds it token to the child progress token list.
        /// </summary>
        /// <returns></returns>
        public ProgressToken CreateChildProgressToken()
        {
            // The child is passed to IncludeTaskProgress on this token, so tasks started or
            // finished on the child are reported on this parent too.
            var token = new ProgressToken("CreateChildProgressToken");
            this.IncludeTaskProgress(token);
            return token;
        }

        #endregion
    }
}
