using System;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Basic implementation of an enumable activity for when sub-classing is not needed
    /// </summary>
    public class BasicEnumerableActivity : EnumerableActivity
    {
        private readonly Func<bool> _isValid;
        private readonly Func<IEnumerable<int>> _action;

        /// <summary>
        /// Constructor for the BasicEnumerableActivity
        /// </summary>
        /// <param name="affinities">The resource affinities for this activity.</param>
        /// <param name="priority">The priority for this activity.</param>
        /// <param name="description">Description of this activity.</param>
        /// <param name="isValid">Delegate to determine if the activity is still valid.  Will be used to determine
        /// if a delegat from <see cref="ExecuteAsync(ActivityResourceAffinities, AsyncTaskPriorityToken, System.Action)" />
        /// is still valid for execution, or if a caller has canceled.</param>
        /// <param name="action">Action that will be called if this is a valid and unscheduled activity</param>
        public BasicEnumerableActivity(ActivityResourceAffinities affinities, AsyncTaskPriority priority, string description, 
            Func<bool> isValid, Func<IEnumerable<int>> action) :
			base(affinities, priority, description)
		{
			// Neither delegate is checked here; a null value fails when IsValid or the first
			// OnDoWork runs.
			_isValid = isValid;
            _action = action;
        }

        /// <summary>
        /// Verfiy that the activity is valid.  Will be used to determine if a delegate from <see cref="ExecuteAsync(ActivityResourceAffinities, AsyncTaskPriorityToken, System.Action)" />
        /// is still valid for execution, or if a caller has canceled an activity by unsuscribing from 
        /// IsValid() and InvalidateWork() events.
        /// </summary>
        public override bool IsValid()
        {
            // Validity is re-evaluated on every call.
            return _isValid();
        }

        /// <summary>
        /// This is called by the ActivityManager in order to do the actual work of this activity.
        /// </summary>
        protected override IEnumerable<int> DoWorkEnumerable()
        {
            // This is called only once per activity, because the base class caches the resulting
            // enumerator.
            return _action();
        }
	}
}
