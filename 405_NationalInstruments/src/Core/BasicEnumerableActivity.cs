using System;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Abstract base class for Activities driven by an Enumerable.
    /// </summary>
    public abstract class EnumerableActivity : ScheduledActivity
    {
        /// <summary>
        /// Created lazily on the first DoWork call and kept across calls, so each call advances the
        /// same iteration by one step.
        /// </summary>
        private IEnumerator<int> _activityEnumerator;

        /// <summary>
        /// Protected constructor
        /// </summary>
        /// <param name="affinities"><see cref="ActivityResourceAffinities"/>'s to apply to this activity.</param>
        /// <param name="description">Description of activity.</param>
        /// <param name="priority">AsyncTaskPriority</param>
        protected EnumerableActivity(ActivityResourceAffinities affinities, AsyncTaskPriority priority, string description) :
            base(affinities, priority, description)
        {
        }

        /// <summary>
        /// Returns an enumerable describing the do work operation.
        /// </summary>
        /// <returns>Work enumiterable</returns>
        protected abstract IEnumerable<int> DoWorkEnumerable();

        private IEnumerator<int> Enumerator
        {
            // DoWorkEnumerable is called only once; later calls reuse the stored enumerator rather
            // than restarting the work.
            get { return _activityEnumerator ?? (_activityEnumerator = DoWorkEnumerable().GetEnumerator()); }
        }

        /// <summary>
        /// Called when ready to do actual work.  (Other activities are blocked from running during this) 
        /// </summary>
        /// <returns>false if there is more work to do.</returns>
        protected override bool OnDoWork()
        {
            // Each call runs the iterator to its next yield. The yielded int is ignored, and the
            // activity is done only when the sequence is exhausted. An empty sequence finishes on
            // the first call.
            return !Enumerator.MoveNext();
        }
    }

    /// <summary>
    /// Implementation of an <see cref="Activity"/> that uses an action as the work routine.
    /// </summary>
    public class BasicEnumerableActivity : EnumerableActivity
    {
        private readonly Func<bool> _isValid;
        private readonly Func<IEnumerable<int>> _action;
        /// <summary>
        /// Constructs a new instance of the <see cref="BasicEnumerableActivity"/> class.
        /// </summary>
        /// <param name="affinities">A <see cref="ActivityResourceAffinities"/> flags providing resource level affinities.</param>
        /// <param name="priority">An <see cref="AsyncTaskPriority"/> indicating current priority of this <see cref="Activity"/>.</param>
        /// <param name="description">The <see cref="string"/> describing this <see cref="Activity"/>.</param>
        /// <param name="isValid">A <see cref="Func{TResult}"/> called from <see cref="Activity.IsValid"/> to determine if this is valid and runnable.</param>
        /// <param name="action">A <see cref="Func{TResult}"/> called from the <see cref="Activity.DoWork()"/> method.</param>
        public BasicEnumerableActivity(ActivityResourceAffinities affinities,
            AsyncTaskPriority priority,
            string description,
            Func<bool> isValid,
            Func<IEnumerable<int>> action)
            : base(affinities,
            priority,
            description)
        {
            _isValid = isValid;
            _action = action;
        }

        /// <summary>
        /// Test if this <see cref="BasicEnumerableActivity"/> is valid. If the wrapped <see cref="Activity"/> is invalid, the
        /// <see cref="ActivityExecutor"/> will remove it and cancel it automatically.
        /// </summary>
        /// <returns>Boolean value indicating the whether this <see cref="Core.Activity"/> is able to be run.</returns>
        public override bool IsValid()
        {
            return _isValid();
        }

        /// <summary>
        /// Returns an enumerable describing the do work operation.
        /// </summary>
        /// <returns>Work enumiterable</returns>
        protected override IEnumerable<int> DoWorkEnumerable()
        {
            // Called once per activity through the lazily created enumerator in the base class.
            return _action();
        }
    }
}
