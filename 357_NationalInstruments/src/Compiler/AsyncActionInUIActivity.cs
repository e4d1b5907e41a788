/*
 * Wraps an Action as a scheduled activity with UI-thread affinity, so the scheduler runs it on the
 * UI thread at the given priority.
 */
using NationalInstruments.Core;
using System;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Compiler
{
    public class AsyncActionInUIActivity : ScheduledActivity
    {
        private readonly Action _action;

        /// <summary>
        /// The description defaults to the name of the calling member through CallerMemberName.
        /// </summary>
        public AsyncActionInUIActivity(Action action, AsyncTaskPriorityToken priority, [CallerMemberName] string description = "") : base(ActivityResourceAffinities.UIThread, priority, description)
        {
            _action = action;
        }

        public override bool IsValid()
        {
            return true;
        }

        protected override bool OnDoWork()
        {
            _action.Invoke();
            return true;
        }
    }
}
