using System;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Basic activity that runs an asynchronous function returning whether its work is complete.
	/// </summary>
	public class BasicAsyncFuncActivity : ScheduledActivity
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="affinities">The resource affinities for this activity.</param>
		/// <param name="priority">The priority for this activity.</param>
		/// <param name="description">Description of this activity.</param>
		/// <param name="isValid">Method used to determin if the activity is valid.</param>
		/// <param name="action">Funtion to be executed when this activity is run.</param>
		public BasicAsyncFuncActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Func<Task> action) :
			this(affinities, priority, description, CancellationToken.None, isValid, async token =>
			{
				// The wrapper always reports completion after the awaited action finishes. An
				// exception from the action faults the returned task instead of returning true.
				await action();
				return true;
			})
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="affinities">The resource affinities for this activity.</param>
		/// <param name="priority">The priority for this activity.</param>
		/// <param name="description">Description of this activity.</param>
		/// <param name="isValid">Method used to determin if the activity is valid.</param>
		/// <param name="action">Funtion to be executed when this activity is run.</param>
		public BasicAsyncFuncActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Func<CancellationToken, Task> action) :
			this(affinities, priority, description, CancellationToken.None, isValid, async token =>
			{
				// The token passed in is the activity's CancellationToken, which is supplied by
				// OnDoWorkAsync.
				await action(token);
				return true;
			})
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="affinities">The resource affinities for this activity.</param>
		/// <param name="priority">The priority for this activity.</param>
		/// <param name="description">Description of this activity.</param>
		/// <param name="token">Cancellation token to mark activity as complete.</param>
		/// <param name="isValid">Method used to determin if the activity is valid.</param>
		/// <param name="action">Funtion to be executed when this activity is run.</param>
		public BasicAsyncFuncActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, CancellationToken token, Func<bool> isValid, Func<Task> action) :
			this(affinities, priority, description, token, isValid, async tok =>
			{
				// The lambda parameter is ignored, so the action cannot observe cancellation even
				// though a token was given to the base.
				await action();
				return true;
			})
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="affinities">The resource affinities for this activity.</param>
		/// <param name="priority">The priority for this activity.</param>
		/// <param name="description">Description of this activity.</param>
		/// <param name="token">Cancellation token to mark activity as complete.</param>
		/// <param name="isValid">Method used to determin if the activity is valid.</param>
		/// <param name="action">Funtion to be executed when this activity is run.</param>
		public BasicAsyncFuncActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, CancellationToken token, Func<bool> isValid, Func<CancellationToken, Task> action) :
			this(affinities, priority, description, token, isValid, async tok =>
			{
				// This forwards the activity's token to the action; completion is always reported
				// as true.
				await action(tok);
				return true;
			})
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="affinities">The resource affinities for this activity.</param>
		/// <param name="priority">The priority for this activity.</param>
		/// <param name="description">Description of this activity.</param>
		/// <param name="isValid">Method used to determin if the activity is valid.</param>
		/// <param name="func">Funtion to be executed when this activity is run.</param>
		public BasicAsyncFuncActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Func<Task<bool>> func) :
			this(affinities, priority, description, CancellationToken.None, isValid, token => func())
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="affinities">The resource affinities for this activity.</param>
		/// <param name="priority">The priority for this activity.</param>
		/// <param name="description">Description of this activity.</param>
		/// <param name="isValid">Method used to determin if the activity is valid.</param>
		/// <param name="func">Funtion to be executed when this activity is run.</param>
		public BasicAsyncFuncActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, Func<bool> isValid, Func<CancellationToken, Task<bool>> func) :
			this(affinities, priority, description, CancellationToken.None, isValid, func)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="affinities">The resource affinities for this activity.</param>
		/// <param name="priority">The priority for this activity.</param>
		/// <param name="description">Description of this activity.</param>
		/// <param name="token">Cancellation token to mark activity as complete.</param>
		/// <param name="isValid">Method used to determin if the activity is valid.</param>
		/// <param name="func">Funtion to be executed when this activity is run.</param>
		public BasicAsyncFuncActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, CancellationToken token, Func<bool> isValid, Func<Task<bool>> func) :
			this(affinities, priority, description, token, isValid, tok => func())
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="affinities">The resource affinities for this activity.</param>
		/// <param name="priority">The priority for this activity.</param>
		/// <param name="description">Description of this activity.</param>
		/// <param name="token">Cancellation token to mark activity as complete.</param>
		/// <param name="isValid">Method used to determin if the activity is valid.</param>
		/// <param name="func">Funtion to be executed when this activity is run.</param>
		public BasicAsyncFuncActivity(ActivityResourceAffinities affinities, AsyncTaskPriorityToken priority, string description, CancellationToken token, Func<bool> isValid, Func<CancellationToken, Task<bool>> func) :
			base(affinities, priority, token, description)
		{
			// isValid is stored without a null check; a null value throws when IsValid is called.
			_isValid = isValid;
			_asyncFunc = func;
		}

		/// <summary>
		/// Returns true if this is a valid activity that should be run
		/// </summary>
		/// <returns>True if valid, false if not</returns>
		public override bool IsValid()
		{
			// The validity callback is evaluated on every call.
			return _isValid();
		}

		/// <summary>
		/// This is called by the ActivityManager in order to do the actual async work of this activity.
		/// </summary>
		protected override Task<bool> OnDoWorkAsync()
		{
			// When no async function was supplied, this defers to the base implementation rather
			// than throwing.
			return _asyncFunc != null ? _asyncFunc(CancellationToken) : base.OnDoWorkAsync();
		}

		private readonly Func<bool> _isValid;
		private readonly Func<CancellationToken, Task<bool>> _asyncFunc;
	}
}
