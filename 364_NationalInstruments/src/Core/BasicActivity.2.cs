using System;
using System.Threading;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Basic activity that runs a function
	/// </summary>
	/// <typeparam name="TResult">The result of this activity</typeparam>
	public class BasicActivity<TResult> : ScheduledActivity<TResult>
	{
		/// <summary>
		/// Create a new BasicActivity
		/// </summary>
		/// <param name="affinities">Execution resource affinities that this activity should run on</param>
		/// <param name="priority">The priority for this activity</param>
		/// <param name="description">Description of this activity</param>
		/// <param name="func">Function to run for this activity</param>
		public BasicActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<TResult> func) :
			this(affinities, priority, CancellationToken.None, description, token => func())
		{
		}

		/// <summary>
		/// Create a new BasicActivity
		/// </summary>
		/// <param name="affinities">Execution resource affinities that this activity should run on</param>
		/// <param name="priority">The priority for this activity</param>
		/// <param name="description">Description of this activity</param>
		/// <param name="func">Function to run for this activity</param>
		public BasicActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<CancellationToken, TResult> func) :
			this(affinities, priority, CancellationToken.None, description, func)
		{
		}

		/// <summary>
		/// Create a new BasicActivity
		/// </summary>
		/// <param name="affinities">Execution resource affinities that this activity should run on</param>
		/// <param name="priority">The priority for this activity</param>
		/// <param name="cancellationToken">Cancellation token for this activity</param>
		/// <param name="description">Description of this activity</param>
		/// <param name="func">Function to run for this activity</param>
		public BasicActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, CancellationToken cancellationToken, string description, Func<TResult> func) :
			this(affinities, priority, cancellationToken, description, token => func())
		{
		}

		/// <summary>
		/// Create a new BasicActivity
		/// </summary>
		/// <param name="affinities">Execution resource affinities that this activity should run on</param>
		/// <param name="priority">The priority for this activity</param>
		/// <param name="cancellationToken">Cancellation token for this activity</param>
		/// <param name="description">Description of this activity</param>
		/// <param name="func">Function to run for this activity</param>
		public BasicActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, CancellationToken cancellationToken, string description, Func<CancellationToken, TResult> func) :
			base(affinities, priority, cancellationToken, description)
		{
			// A null func is not rejected here and fails only when the result is requested.
			_func = func;
		}

		/// <summary>
		/// On get value will return the result of the function provided.
		/// </summary>
		/// <returns>The result that matches the function given</returns>
		protected override ActivityResult<TResult> OnGetResult()
		{
			// The function runs inside OnGetResult, so its return value, including
			// default(TResult), is always wrapped as a completed result. Exceptions propagate to
			// the caller.
			return new ActivityResult<TResult>(_func(CancellationToken));
		}

		private readonly Func<CancellationToken, TResult> _func;
	}
}
