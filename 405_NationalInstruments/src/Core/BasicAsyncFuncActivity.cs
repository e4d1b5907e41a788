using System;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Basic implementation of an <see cref="Activity"/>. This allows users to quickly create a <see cref="Activity"/>
    /// because they don't have to write a new class with all the necessary methods to implement.
    /// </summary>
    public class BasicAsyncFuncActivity : ScheduledActivity
    {
        /// <summary>
        /// Unlike BasicFuncActivity, this class forwards the caller's token to the base
        /// constructor, so OnDoWorkAsync hands that token to the delegate.
        /// </summary>
        private readonly Func<bool> _isValid;
        private readonly Func<CancellationToken, Task<bool>> _asyncFunc;

        /// <summary>
        /// Constructs a new instance of the <see cref="BasicAsyncFuncActivity"/> class.
        /// </summary>
        /// <param name="affinities">A <see cref="ActivityResourceAffinities"/> flags providing resource level affinities.</param>
        /// <param name="priority">An <see cref="AsyncTaskPriorityToken"/> indicating current priority of this <see cref="Activity"/>.</param>
        /// <param name="description">The <see cref="string"/> describing this <see cref="Activity"/>.</param>
        /// <param name="isValid">A <see cref="Func{TResult}"/> called from <see cref="Activity.IsValid"/> to determine if this is valid and runnable.</param>
        /// <param name="action">A <see cref="Func{TResult}"/> called from the <see cref="Activity.DoWork()"/> method.</param>
        public BasicAsyncFuncActivity(ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            string description,
            Func<bool> isValid,
            Func<Task> action)
            : this(affinities,
                  priority,
                  description,
                  CancellationToken.None,
                  isValid,
                  async _ =>
                  {
                      // A Task with no result is treated as finished once awaited; an exception in
                      // action faults the returned Task instead of returning true.
                      await action();
                      return true;
                  })
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="BasicAsyncFuncActivity"/> class.
        /// </summary>
        /// <param name="affinities">A <see cref="ActivityResourceAffinities"/> flags providing resource level affinities.</param>
        /// <param name="priority">An <see cref="AsyncTaskPriorityToken"/> indicating current priority of this <see cref="Activity"/>.</param>
        /// <param name="description">The <see cref="string"/> describing this <see cref="Activity"/>.</param>
        /// <param name="isValid">A <see cref="Func{TResult}"/> called from <see cref="Activity.IsValid"/> to determine if this is valid and runnable.</param>
        /// <param name="action">A <see cref="Func{TResult}"/> called from the <see cref="Activity.DoWork()"/> method and marshaled by the <see cref="CancellationToken"/>.</param>
        public BasicAsyncFuncActivity(ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            string description,
            Func<bool> isValid,
            Func<CancellationToken, Task> action)
            : this(affinities,
                  priority,
                  description,
                  CancellationToken.None,
                  isValid,
                  async cancellationToken =>
                  {
                      // For this overload the token comes from CancellationToken.None, so the
                      // action receives a token that is never cancelled.
                      await action(cancellationToken);
                      return true;
                  })
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="BasicAsyncFuncActivity"/> class.
        /// </summary>
        /// <param name="affinities">A <see cref="ActivityResourceAffinities"/> flags providing resource level affinities.</param>
        /// <param name="priority">An <see cref="AsyncTaskPriorityToken"/> indicating current priority of this <see cref="Activity"/>.</param>
        /// <param name="description">The <see cref="string"/> describing this <see cref="Activity"/>.</param>
        /// <param name="token">A <see cref="CancellationToken"/> associated with scheduled task.</param>
        /// <param name="isValid">A <see cref="Func{TResult}"/> called from <see cref="Activity.IsValid"/> to determine if this is valid and runnable.</param>
        /// <param name="action">A <see cref="Func{TResult}"/> called from the <see cref="Activity.DoWork()"/> method.</param>
        public BasicAsyncFuncActivity(ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
             string description,
            CancellationToken token,
            Func<bool> isValid,
            Func<Task> action)
            : this(affinities,
                  priority,
                  description,
                  token,
                  isValid,
                  async tok =>
                  {
                      // The token is ignored by this action, but it is still held by the base
                      // activity for cancellation by the executor.
                      await action();
                      return true;
                  })
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="BasicAsyncFuncActivity"/> class.
        /// </summary>
        /// <param name="affinities">A <see cref="ActivityResourceAffinities"/> flags providing resource level affinities.</param>
        /// <param name="priority">An <see cref="AsyncTaskPriorityToken"/> indicating current priority of this <see cref="Activity"/>.</param>
        /// <param name="description">The <see cref="string"/> describing this <see cref="Activity"/>.</param>
        /// <param name="token">A <see cref="CancellationToken"/> associated with scheduled task.</param>
        /// <param name="isValid">A <see cref="Func{TResult}"/> called from <see cref="Activity.IsValid"/> to determine if this is valid and runnable.</param>
        /// <param name="action">A <see cref="Func{TResult}"/> called from the <see cref="Activity.DoWork()"/> method and marshaled by the <see cref="CancellationToken"/>.</param>
        public BasicAsyncFuncActivity(ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            string description,
            CancellationToken token,
            Func<bool> isValid,
            Func<CancellationToken, Task> action)
            : this(affinities,
                  priority,
                  description,
                  token,
                  isValid,
                  async tok =>
                  {
                      // The result is always true, so the activity completes after a single
                      // awaited run.
                      await action(tok);
                      return true;
                  })
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="BasicAsyncFuncActivity"/> class.
        /// </summary>
        /// <param name="affinities">A <see cref="ActivityResourceAffinities"/> flags providing resource level affinities.</param>
        /// <param name="priority">An <see cref="AsyncTaskPriorityToken"/> indicating current priority of this <see cref="Activity"/>.</param>
        /// <param name="description">The <see cref="string"/> describing this <see cref="Activity"/>.</param>
        /// <param name="isValid">A <see cref="Func{TResult}"/> called from <see cref="Activity.IsValid"/> to determine if this is valid and runnable.</param>
        /// <param name="func">A <see cref="Func{TResult}"/> called from the <see cref="Activity.DoWork()"/> method.</param>
        public BasicAsyncFuncActivity(ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            string description,
            Func<bool> isValid,
            Func<Task<bool>> func)
            : this(affinities,
                  priority,
                  description,
                  CancellationToken.None,
                  isValid,
                  _ => func())
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="BasicAsyncFuncActivity"/> class.
        /// </summary>
        /// <param name="affinities">A <see cref="ActivityResourceAffinities"/> flags providing resource level affinities.</param>
        /// <param name="priority">An <see cref="AsyncTaskPriorityToken"/> indicating current priority of this <see cref="Activity"/>.</param>
        /// <param name="description">The <see cref="string"/> describing this <see cref="Activity"/>.</param>
        /// <param name="isValid">A <see cref="Func{TResult}"/> called from <see cref="Activity.IsValid"/> to determine if this is valid and runnable.</param>
        /// <param name="func">A <see cref="Func{TResult}"/> called from the <see cref="Activity.DoWork()"/> method and marshaled by the <see cref="CancellationToken"/>.</param>
        public BasicAsyncFuncActivity(ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            string description,
            Func<bool> isValid,
            Func<CancellationToken, Task<bool>> func)
            : this(affinities,
                  priority,
                  description,
                  CancellationToken.None,
                  isValid,
                  func)
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="BasicAsyncFuncActivity"/> class.
        /// </summary>
        /// <param name="affinities">A <see cref="ActivityResourceAffinities"/> flags providing resource level affinities.</param>
        /// <param name="priority">An <see cref="AsyncTaskPriorityToken"/> indicating current priority of this <see cref="Activity"/>.</param>
        /// <param name="description">The <see cref="string"/> describing this <see cref="Activity"/>.</param>
        /// <param name="token">A <see cref="CancellationToken"/> associated with scheduled task.</param>
        /// <param name="isValid">A <see cref="Func{TResult}"/> called from <see cref="Activity.IsValid"/> to determine if this is valid and runnable.</param>
        /// <param name="func">A <see cref="Func{TResult}"/> called from the <see cref="Activity.DoWork()"/> method.</param>
        public BasicAsyncFuncActivity(ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            string description,
            CancellationToken token,
            Func<bool> isValid,
            Func<Task<bool>> func)
            : this(affinities,
                  priority,
                  description,
                  token,
                  isValid,
                  _ => func())
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="BasicAsyncFuncActivity"/> class.
        /// </summary>
        /// <param name="affinities">A <see cref="ActivityResourceAffinities"/> flags providing resource level affinities.</param>
        /// <param name="priority">An <see cref="AsyncTaskPriorityToken"/> indicating current priority of this <see cref="Activity"/>.</param>
        /// <param name="description">The <see cref="string"/> describing this <see cref="Activity"/>.</param>
        /// <param name="token">A <see cref="CancellationToken"/> associated with scheduled task.</param>
        /// <param name="isValid">A <see cref="Func{TResult}"/> called from <see cref="Activity.IsValid"/> to determine if this is valid and runnable.</param>
        /// <param name="func">A <see cref="Func{TResult}"/> called from the <see cref="Activity.DoWork()"/> method and marshaled by the <see cref="CancellationToken"/>.</param>
        public BasicAsyncFuncActivity(ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            string description,
            CancellationToken token,
            Func<bool> isValid,
            Func<CancellationToken, Task<bool>> func)
            : base(affinities,
                  priority,
                  token,
                  description)
        {
            // Neither delegate is checked for null here; a null isValid throws when IsValid is
            // called.
            _isValid = isValid;
            _asyncFunc = func;
        }

        /// <summary>
        /// Test if this <see cref="Core.Activity"/> is valid. If the wrapped <see cref="Activity"/> is invalid, the
        /// <see cref="ActivityExecutor"/> will remove it and cancel it automatically.
        /// </summary>
        /// <returns>Boolean value indicating the whether this <see cref="Core.Activity"/> is able to be run.</returns>
        public override bool IsValid()
        {
            // Returning false lets the executor drop and cancel the activity before or between
            // runs.
            return _isValid();
        }

        /// <summary>
        /// Called when <see cref="Activity"/> should work while async, returns true when work is done.
        /// </summary>
        /// <returns>True when the <see cref="Activity"/> is finished, false otherwise.</returns>
        protected override Task<bool> OnDoWorkAsync()
        {
            // The null check allows construction with a null func; in that case the base class's
            // default async work is used.
            if (_asyncFunc != null)
                return _asyncFunc(CancellationToken);

            return base.OnDoWorkAsync();
        }

    }
}
