using System;
using System.Collections.Generic;
using System.Timers;

namespace NationalInstruments.Core.Diagnostics.TaskShuffler
{
    /// <summary>
    /// Lock object used by ShufflerTimer.
    /// </summary>
    public static class ShufflerLock
    {
        /// <summary>
        /// Lock object instance.
        /// </summary>
        public static readonly object EnqueueLockInstance = new object();
    }

    /// <summary>
    /// Handles the shuffler timer instance.
    /// </summary>
    public static class ShufflerTimer
    {
        /// <summary>
        /// The interval is read once, on first use of this class; changing TimeOut later has no
        /// effect on it.
        /// </summary>
        private static readonly System.Timers.Timer _shufflerTimerInstance = new System.Timers.Timer(TaskShufflerOptions.TimeOut);
        private static readonly List<Action> _timerElapsedActions = new List<Action>();

        /// <summary>
        /// Adds an action to list of actions that trigger when timer instance elapses.
        /// </summary>
        public static void AddTimerElapsedAction(Action action)
        {
            lock (ShufflerLock.EnqueueLockInstance)
            {
                // The first registration attaches the handler and starts the timer; later
                // registrations reuse it.
                if (!_shufflerTimerInstance.Enabled)
                {
                    Initialize();
                }

                _timerElapsedActions.Add(action);
            }
        }

        /// <summary>
        /// Removes the action from timer elapsed action.
        /// </summary>
        public static void RemoveTimerElapsedAction(Action action)
        {
            lock (ShufflerLock.EnqueueLockInstance)
            {
                _timerElapsedActions.Remove(action);
                // The handler is detached when the last action goes away, so a later Add attaches
                // it again through Initialize.
                if (_timerElapsedActions.Count == 0)
                {
                    _shufflerTimerInstance.Elapsed -= OnTimerElapsed;
                    _shufflerTimerInstance.Stop();
                }
            }
        }

        private static void Initialize()
        {
            _shufflerTimerInstance.Elapsed += OnTimerElapsed;
            _shufflerTimerInstance.Start();
        }

        private static void OnTimerElapsed(object sender, ElapsedEventArgs args)
        {
            // The actions run under the same lock the enqueue paths take, so no enqueue happens
            // during a flush.
            lock (ShufflerLock.EnqueueLockInstance)
            {
                foreach (var timerElapsedAction in _timerElapsedActions)
                {
                    timerElapsedAction.Invoke();
                }
            }
        }

        /// <summary>
        /// Resets the timer instance and starts it prevent it from triggering timer elapsed actions.
        /// </summary>
        public static void Reset()
        {
            // Stopping and starting again restarts the interval, which delays the next flush.
            _shufflerTimerInstance.Stop();
            _shufflerTimerInstance.Start();
        }
    }
}
