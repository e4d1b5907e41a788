using System;
using System.Diagnostics;
using System.Threading;
using NationalInstruments.Core;
using Timer = System.Threading.Timer;

namespace NationalInstruments.TextCode.Compiler
{
    /// <summary>
    /// Defines a timer that perform an action after a specified period of time. Calling <see cref="Schedule"/>
    /// will cancel any currently scheduled event and to schedule a new event. If the timer expires,
    /// the associated action is called. <see cref="Flush"/> can be used to force the action to be
    /// performed immediately.
    /// </summary>
    public interface IAutoCancelAction : IDisposable
    {
        /// <summary>
        /// Schedules an action to be performed after the specified delay.
        /// </summary>
        /// <param name="delay">The delay.</param>
        /// <remarks>If an action was previously scheduled, only the most recently scheduled action will run.</remarks>
        void Schedule(int delay);

        /// <summary>
        /// Cancels the currently scheduled action, if one exists.
        /// </summary>
        /// <returns>True if an action is schedule; False otherwise.</returns>
        bool Cancel();

        /// <summary>
        /// Performs the schedule action immediately. If no action is scheduled, nothing happens.
        /// </summary>
        /// <returns>True if an action is schedule; False otherwise.</returns>
        bool Flush();
    }

    /// <summary>
    /// Defines a timer that perform an action after a specified period of time. Calling <see cref="AutoCancelAction.Schedule"/>
    /// will cancel any currently scheduled event and to schedule a new event. If the timer expires,
    /// the associated action is called. <see cref="AutoCancelAction.Flush"/> can be used to force the action to be
    /// performed immediately.
    /// </summary>
    public class AutoCancelAction : IAutoCancelAction
    {
        /// <summary>
        /// DynamicInvoke checks the argument count and types only at call time. Exceptions thrown
        /// by the action come out wrapped in TargetInvocationException.
        /// </summary>
        private readonly Delegate _action;
        private readonly object[] _parameters;

        private Timer _timer;
        private bool _disposed;
        private bool _hasOutstandingAction;
        private readonly ThreadAffinity _affinity;

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoCancelAction"/> class.
        /// </summary>
        /// <param name="action">The action that will executed at a specified delay.</param>
        /// <param name="parameters">The parameters that will be passed to the action.</param>
        public AutoCancelAction(Delegate action, params object[] parameters)
            : this(ThreadAffinity.Any, action, parameters) { }

        /// <summary>
        /// Object lock
        /// </summary>
        private readonly object _lock = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoCancelAction"/> class.
        /// </summary>
        /// <param name="affinity">The affinity of the action.</param>
        /// <param name="action">The action that will executed at a specified delay.</param>
        /// <param name="parameters">The parameters that will be passed to the action.</param>
        public AutoCancelAction(ThreadAffinity affinity, Delegate action, params object[] parameters)
        {
            _action = action;
            _parameters = parameters;
            _affinity = affinity;
        }

        /// <summary>
        /// Gets or sets the timer used to schedule the action.
        /// </summary>
        private Timer Timer
        {
            get
            {
                if (_timer != null)
                {
                    return _timer;
                }

                // Clearing the flag lets a later Dispose release a timer created after an earlier
                // Dispose.
                _disposed = false;
                // The timer starts disarmed, because both due time and period are Infinite. It
                // only fires after Schedule calls Change, and Cancel can also create it here.
                _timer = new Timer(OnTimerTick, null, Timeout.Infinite, Timeout.Infinite);
                return _timer;
            }
        }

        /// <summary>
        /// Creates an AutoCancelAction using an action.
        /// </summary>
        public static IAutoCancelAction Create(Action action)
        {
            return Create(ThreadAffinity.Any, action);
        }

        /// <summary>
        /// Creates an AutoCancelAction using an action.
        /// </summary>
        public static IAutoCancelAction Create(ThreadAffinity affinity, Action action)
        {
            // A null parameter array is passed on to DynamicInvoke, which accepts it for a
            // parameterless Action.
            return new AutoCancelAction(affinity, action, null);
        }

        /// <inheritdoc />
        public void Schedule(int delay)
        {
            lock (_lock)
            {
                // Monitor locks are reentrant, so Cancel taking the same lock here does not block.
                Cancel();

                _hasOutstandingAction = true;
                // The period is Infinite, so each Schedule fires at most once. A delay of
                // Timeout.Infinite keeps the action outstanding until Flush, and any other
                // negative delay throws from Change.
                Timer.Change(delay, Timeout.Infinite);
            }
        }

        /// <inheritdoc />
        public bool Cancel()
        {
            bool cancelled;
            lock (_lock)
            {
                // The result reports whether anything was pending. The timer is stopped either
                // way.
                cancelled = _hasOutstandingAction;
                _hasOutstandingAction = false;

                // it may theoretically be possible to get an object disposed exception here.
                try
                {
                    // Going through the Timer property creates a disarmed timer if there is none.
                    Timer.Change(Timeout.Infinite, Timeout.Infinite);
                }
                catch (ObjectDisposedException) { }
            }
            
            return cancelled;
        }

        /// <inheritdoc />
        public bool Flush()
        {
            lock (_lock)
            {
                // A tick that fires just as Cancel takes the lock finds nothing pending and runs
                // nothing.
                if (!_hasOutstandingAction)
                {
                    return false;
                }

                try
                {
                    // With UI affinity the action is only queued. It runs after this lock is
                    // released and after the Cancel below, and Flush has already returned true by
                    // then.
                    if (_affinity == ThreadAffinity.UIThread)
                    {
                        try
                        {
                            PlatformDispatcher.UIDispatcher.BeginInvokeIfNecessary(PlatformDispatcher.AsyncOperationAlwaysValid, () =>
                            {
                                // The lambda reads _parameters when it runs, so a SetParameter
                                // before the dispatcher gets to it changes the argument.
                                _action.DynamicInvoke(_parameters);
                            }, nameof(Flush));
                        }
                        catch (InvalidOperationException)
                        {
                            // we are shutting down therfore we don't need to care, just fall through
                            Debug.Fail("Err: 20951 This should happen during shutdown, we've commented out the debug exception " +
                                       "for now, however the aforementioned was recorded, and should be investigated further. " +
                                       "Somewhat related to RC3 (What also appeared to be a typo lead to a null Ref), " +
                                       "this should be investigated in detail.");
                        }
                    }
                    else
                    {
                        // Otherwise the action runs on the calling thread while holding the lock.
                        // For timer ticks that is a thread pool thread.
                        _action.DynamicInvoke(_parameters);
                    }
                }
                finally
                {
                    // This clears the pending flag even if the action throws. The exception still
                    // propagates, and on a timer tick it goes unhandled on the pool thread.
                    Cancel();
                }
            }

            return true;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
            // Managed cleanup has already run, so the finalizer would add nothing.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs teh action after the specified delay.
        /// </summary>
        private void OnTimerTick(object state)
        {
            // This runs on a thread pool thread, so non-UI actions run there too.
            Flush();
        }

        /// <summary>
        /// Gets the specified action parameter.
        /// </summary>
        protected object GetParameter(int index)
        {
            object value;

            lock (_lock)
            {
                // The index must be inside the array given at construction. The single-parameter
                // subclass uses 0.
                value = _parameters[index];
            }

            return value;
        }

        /// <summary>
        /// Sets the specified action parameter.
        /// </summary>
        protected void SetParameter(int index, object value)
        {
            lock (_lock)
            {
                _parameters[index] = value;
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="AutoCancelAction"/> and optional
        /// releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls do nothing once disposed.
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                lock (_lock)
                {
                    Cancel();
                    // Cancel goes through the Timer property, which creates a timer if none
                    // exists, so _timer is non-null here.
                    _timer.Dispose();
                }
            }

            // The finalizer path skips the lock and the timer and only drops the reference, since
            // other managed objects may already be finalized.
            _timer = null;
            _disposed = true;
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="AutoCancelAction"/> class.
        /// </summary>
        ~AutoCancelAction()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Defines a timer that perform an action after a specified period of time. Calling <see cref="Schedule"/>
    /// will cancel any currently scheduled event and to schedule a new event. If the timer expires,
    /// the associated action is called. <see cref="Flush"/> can be used to force the action to be
    /// performed immediately.
    /// </summary>
    /// <typeparam name="T">The parameters's data type.</typeparam>
    internal class SingleParameterAutoCancelAction<T> : AutoCancelAction
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SingleParameterAutoCancelAction&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="action">The action that will executed at a specified delay.</param>
        /// <param name="parameter">The parameters that will be passed to the action.</param>
        public SingleParameterAutoCancelAction(Action<T> action, T parameter)
            : base(action, new object[] { parameter })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SingleParameterAutoCancelAction&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="affinity">The affinity of the action.</param>
        /// <param name="action">The action that will executed at a specified delay.</param>
        /// <param name="parameter">The parameters that will be passed to the action.</param>
        public SingleParameterAutoCancelAction(ThreadAffinity affinity, Action<T> action, T parameter)
            : base(affinity, action, new object[] { parameter })
        {
        }

        /// <summary>
        /// Gets or sets the parameter value.
        /// </summary>
        public T Parameter
        {
            // Because the action reads the array when it runs, a value set before the timer fires
            // is the one passed.
            get { return (T)GetParameter(0); }
            set { SetParameter(0, value); }
        }
    }
}
