using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Specific activity type that should be used when the work for the activity is an IEnumerable&lt;int&gt;.  
    /// This will prevent unnecessary Activity Updated.
    /// </summary>
    public abstract class EnumerableActivity : ScheduledActivity
    {
        private IEnumerator<int> _activityEnumerator;

        /// <summary>
        /// Constructor for EnumberableActivity.
        /// </summary>
        /// <param name="affinities">The resource affinities for this activity.</param>
        /// <param name="priority">The priority for this activity.</param>
        /// <param name="description">Description of this activity.</param>
        protected EnumerableActivity(ActivityResourceAffinities affinities, AsyncTaskPriority priority, string description) :
            base(affinities, priority, description)
        {
		}

		/// <summary>
		/// This should be overriden and return the enumberable that should be used when running this activity. Each
		/// yield point should be an int.
		/// </summary>
		/// <returns>The enumerable that describes this activity</returns>
		protected abstract IEnumerable<int> DoWorkEnumerable();

		/// <summary>
		/// The enumerator is created lazily on first use and then kept. Each OnDoWork call resumes
		/// the same sequence instead of restarting it.
		/// </summary>
		private IEnumerator<int> Enumerator => _activityEnumerator ?? (_activityEnumerator = DoWorkEnumerable().GetEnumerator());

		/// <summary>
		/// This is called by the ActivityManager in order to do the actual work of this activity.
		/// </summary>
		protected override bool OnDoWork()
		{
			// MoveNext is defined as returning true if there are more items to iterate.
			// However, our OnDoWork must return true if OnDoWork is complete.
			return !Enumerator.MoveNext();
		}
	}
}
