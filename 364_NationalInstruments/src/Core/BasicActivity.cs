using System;
using System.Threading;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Basic activity that runs an Action
    /// </summary>
    public class BasicActivity : BasicFuncActivity
    {
		/// <summary>
		/// Create a new BasicActivity
		/// </summary>
		/// <param name="affinities">Execution resource affinities that this activity should run on</param>
		/// <param name="priority">The priority for this activity</param>
		/// <param name="description">Description of this activity</param>
		/// <param name="isValid">Callback determining if the activity is valid</param>
		/// <param name="action">The action to run</param>
		public BasicActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Action action) :
            base(affinities, priority, CancellationToken.None, description, isValid, token => { action(); return true; })
        {
        }

        /// <summary>
        /// Create a new BasicActivity
        /// </summary>
        /// <param name="affinities">Execution resource affinities that this activity should run on</param>
        /// <param name="priority">The priority for this activity</param>
        /// <param name="description">Description of this activity</param>
        /// <param name="isValid">Callback determining if the activity is valid</param>
        /// <param name="action">The action to run</param>
        public BasicActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Action<CancellationToken> action)
            : base(affinities, priority, CancellationToken.None, description, isValid, token => { action(token); return true; })
        {
        }

        /// <summary>
        /// Create a new BasicActivity
        /// </summary>
        /// <param name="affinities">Execution resource affinities that this activity should run on</param>
        /// <param name="priority">The priority for this activity</param>
        /// <param name="cancellationToken">Cancellation token for this activity</param>
        /// <param name="description">Description of this activity</param>
        /// <param name="isValid">Callback determining if the activity is valid</param>
        /// <param name="action">The action to run</param>
        public BasicActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, CancellationToken cancellationToken, string description, Func<bool> isValid, Action action) :
            base(affinities, priority, cancellationToken, description, isValid, token => { action(); return true; })
        {
        }

        /// <summary>
        /// Create a new BasicActivity
        /// </summary>
        /// <param name="affinities">Execution resource affinities that this activity should run on</param>
        /// <param name="priority">The priority for this activity</param>
        /// <param name="cancellationToken">Cancellation token for this activity</param>
        /// <param name="description">Description of this activity</param>
        /// <param name="isValid">Callback determining if the activity is valid</param>
        /// <param name="action">The action to run</param>
        public BasicActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, CancellationToken cancellationToken, string description, Func<bool> isValid, Action<CancellationToken> action)
            : base(affinities, priority, cancellationToken, description, isValid, token => { action(token); return true; })
        {
        }
    }
}
