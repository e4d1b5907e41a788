using System;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Basic activity that runs an asynchronous function
	/// </summary>
	/// <typeparam name="TResult">The result of this activity</typeparam>
	public class BasicAsyncActivity<TResult> : ScheduledActivity<TResult>
	{
		/// <summary>
		/// Create a new BasicAsyncActivity
		/// </summary>
		/// <param name="affinities">Execution resource affinities that this activity should run on</param>
		/// <param name="priority">The priority for this activity</param>
		/// <param name="description">Description of this activity</param>
		/// <param name="func">Function to run for this activity</param>
		public BasicAsyncActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<Task<TResult>> func) :
			this(affinities, priority, CancellationToken.None, description, token => func())
		{
		}

		/// <summary>
		/// Create a new BasicAsyncActivity
		/// </summary>
		/// <param name="affinities">Execution resource affinities that this activity should run on</param>
		/// <param name="priority">The priority for this activity</param>
		/// <param name="description">Description of this activity</param>
		/// <param name="func">Function to run for this activity</param>
		public BasicAsyncActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<CancellationToken, Task<TResult>> func) :
			this(affinities, priority, CancellationToken.None, description, func)
		{
		}

		/// <summary>
		/// Create a new BasicAsyncActivity
		/// </summary>
		/// <param name="affinities">Execution resource affinities that this activity should run on</param>
		/// <param name="priority">The priority for this activity</param>
		/// <param name="cancellationToken">Cancellation token for this activity</param>
		/// <param name="description">Description of this activity</param>
		/// <param name="func">Function to run for this activity</param>
		public BasicAsyncActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, CancellationToken cancellationToken, string description, Func<Task<TResult>> func) :
			this(affinities, priority, cancellationToken, description, token => func())
		{
		}

		/// <summary>
		/// Create a new BasicAsyncActivity
		/// </summary>
		/// <param name="affinities">Execution resource affinities that this activity should run on</param>
		/// <param name="priority">The priority for this activity</param>
		/// <param name="cancellationToken">Cancellation token for this activity</param>
		/// <param name="description">Description of this activity</param>
		/// <param name="func">Function to run for this activity</param>
		public BasicAsyncActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, CancellationToken cancellationToken, string description, Func<CancellationToken, Task<TResult>> func) :
			base(affinities, priority, cancellationToken, description)
		{
			_func = func;
		}

		/// <summary>
		/// On get value will return the result of the function provided.
		/// </summary>
		/// <returns>The result that matches the function given</returns>
		protected override async Task<ActivityResult<TResult>> OnGetResultAsync()
		{
			// A faulted or cancelled task rethrows here, so no ActivityResult is produced in that
			// case.
			var result = await _func(CancellationToken);
			// Once the await succeeds, the result is always marked complete.
			return new ActivityResult<TResult>(result);
		}

		private readonly Func<CancellationToken, Task<TResult>> _func;
	}
}
