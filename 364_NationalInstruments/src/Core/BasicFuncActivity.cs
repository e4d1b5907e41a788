using System;
using System.Threading;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Basic activity that runs a function returning whether its work is complete.
    /// </summary>
    public class BasicFuncActivity : ScheduledActivity
    {
		/// <summary>
		/// Create a new BasicFuncActivity
		/// </summary>
		/// <param name="affinities">Execution resource affinities that this activity should run on</param>
		/// <param name="priority">The priority for this activity</param>
		/// <param name="description">Description of this activity</param>
		/// <param name="isValid">Callback determining if the activity is valid</param>
		/// <param name="func">The function to run when this activity is executed</param>
		public BasicFuncActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Func<bool> func) :
            this(affinities, priority, CancellationToken.None, description, isValid, token => func())
        {
        }

		/// <summary>
		/// Create a new BasicFuncActivity
		/// </summary>
		/// <param name="affinities">Execution resource affinities that this activity should run on</param>
		/// <param name="priority">The priority for this activity</param>
		/// <param name="description">Description of this activity</param>
		/// <param name="isValid">Callback determining if the activity is valid</param>
		/// <param name="func">The function to run when this activity is executed</param>
		public BasicFuncActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Func<CancellationToken, bool> func) :
            this(affinities, priority, CancellationToken.None, description, isValid, func)
        {
        }

        /// <summary>
        /// Create a new BasicFuncActivity
        /// </summary>
        /// <param name="affinities">Execution resource affinities that this activity should run on</param>
        /// <param name="priority">The priority for this activity</param>
        /// <param name="cancellationToken">Cancellation token for this activity</param>
        /// <param name="description">Description of this activity</param>
        /// <param name="isValid">Callback determining if the activity is valid</param>
        /// <param name="func">The function to run when this activity is executed</param>
        public BasicFuncActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, CancellationToken cancellationToken, string description, Func<bool> isValid, Func<bool> func) :
            this(affinities, priority, cancellationToken, description, isValid, token => func())
        {
        }

        /// <summary>
        /// Create a new BasicFuncActivity
        /// </summary>
        /// <param name="affinities">Execution resource affinities that this activity should run on</param>
        /// <param name="priority">The priority for this activity</param>
        /// <param name="cancellationToken">Cancellation token for this activity</param>
        /// <param name="description">Description of this activity</param>
        /// <param name="isValid">Callback determining if the activity is valid</param>
        /// <param name="func">The function to run when this activity is executed</param>
        public BasicFuncActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, CancellationToken cancellationToken, string description, Func<bool> isValid, Func<CancellationToken, bool> func) :
            base(affinities, priority, cancellationToken, description)
        {
            // Neither delegate is checked for null; a null value fails only when IsValid or
            // OnDoWork is called.
            _isValid = isValid;
            _func = func;
        }

        /// <summary>
        /// Returns true if this is a valid activity that should be run
        /// </summary>
        /// <returns>True if valid, false if not</returns>
        public override bool IsValid()
        {
            // Validity is re-evaluated on every call, so the callback may change its answer
            // between scheduling and running.
            return _isValid();
        }

        /// <summary>
        /// This is called by the ActivityManager in order to do the actual work of this activity.
        /// </summary>
        protected override bool OnDoWork()
        {
            // The returned bool means "work complete". Returning false presumably leaves the
            // activity to be run again.
            return _func(CancellationToken);
        }

        private readonly Func<bool> _isValid;
        private readonly Func<CancellationToken, bool> _func;
    }
}
