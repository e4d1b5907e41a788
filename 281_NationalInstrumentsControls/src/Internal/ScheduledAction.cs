/*
 * Merges repeated requests to run an update on a dispatcher into a single dispatched call. The
 * first request stores its update action and dispatches once. Later requests made before that call
 * runs replace the action only when their priority is higher, and all other requests are logged
 * and ignored. When the dispatched call runs, it clears the pending request, passes a reusable
 * state object to the action, then clears that state and keeps it for the next run. Abort and an
 * aborted invoke reset everything. Subclasses supply how the state is created, cleared and logged.
 */
#pragma warning disable 1591 // Missing XML comment

using System;
using System.Collections.Generic;
using System.Windows.Threading;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    internal abstract class ScheduledAction<TState> where TState : class
    {
        private readonly Dispatchable.Action _doUpdateAction;
        /// <summary>
        /// Holds reusable state objects. It normally holds one, and it can briefly hold two (see
        /// DoUpdate).
        /// </summary>
        private readonly List<TState> _states = new List<TState>(2);
        private Action<TState> _update;

        protected ScheduledAction(IDispatchTarget target, DispatcherPriority priority)
        {
            _doUpdateAction = Dispatchable.CreateAction(target, DoUpdate, priority);
            _doUpdateAction.InvokeAborted += OnInvokeAborted;
        }

        public abstract string LogCategory { get; }

        /// <summary>
        /// Priority is 0 after an update runs or is cleared and -1 after Abort. In both cases
        /// _update is null, so the next request is accepted whatever its priority.
        /// </summary>
        public int Priority { get; private set; }

        public AbortOperation CurrentOperation { get; set; }

        public TState State
        {
            get
            {
                if (_states.Count == 0)
                {
                    var state = CreateState();
                    _states.Add(state);
                }
                return _states[0];
            }
        }

        public void ChangeUpdateAction(Action<TState> update, int priority)
        {
            Dispatchable.Action needsDispatch = null;

            // Example: with priority 2 pending, a request at 3 replaces the action without a new
            // dispatch, because the earlier dispatch is still pending. A second request at 2 is
            // ignored as a duplicate, and a request at 1 is ignored as lower-priority.
            if (_update == null || priority > Priority)
            {
                if (_update == null)
                {
                    needsDispatch = _doUpdateAction;
                }

                _update = update;
                Priority = priority;

                LogUpdateAction(true);
            }
            else if (LogCategory != null)
            {
                Log.Verbose(LogCategory, "Ignoring scheduling request for {0} update ({1}).", priority == Priority ? "duplicate" : "lower-priority", priority);
            }

            // A dispatch happens only when no update was pending, so there is at most one
            // outstanding operation.
            if (needsDispatch != null)
            {
                CurrentOperation = needsDispatch.Dispatch();
            }
        }

        public void Abort()
        {
            if (CurrentOperation.Abort())
            {
                LogUpdateAction(null);
            }

            // The pending update and the state are cleared even when there was no operation left
            // to abort.
            ClearUpdate();
            ClearState();
            Priority = -1;
        }

        protected virtual void OnInvokeAborted(object sender, EventArgs e)
        {
            Abort();
        }

        protected abstract object DisplayState();

        protected abstract TState CreateState();

        protected abstract void ClearState(TState state);

        protected abstract void LogUpdateAction(bool? scheduling);

        /// <summary>
        /// The pending update is cleared before it is invoked, so a request made during the update
        /// schedules a new dispatch. Because the state is out of the list while the update runs, a
        /// State read during that time creates a fresh object. The used state is appended
        /// afterwards, which is why the list can hold two.
        /// </summary>
        private void DoUpdate()
        {
            LogUpdateAction(false);
            var update = ClearUpdate();
            var state = State;
            _states.RemoveAt(0);
            update(state);
            ClearState(state);
            _states.Add(state);
        }

        private Action<TState> ClearUpdate()
        {
            var action = _update;
            CurrentOperation = AbortOperation.None;
            _update = null;
            Priority = 0;
            return action;
        }

        /// <summary>
        /// Clears only the first state, and does nothing when no state exists yet.
        /// </summary>
        private void ClearState()
        {
            if (_states.Count > 0)
            {
                ClearState(_states[0]);
            }
        }
    }
}
