using System;
using System.Threading;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Basic implementation of an <see cref="Activity"/>. This allows users to quickly create a <see cref="Activity"/>
    /// because they don't have to write a new class with all the necessary methods to implement.
    /// </summary>
    public class BasicFuncActivity : ScheduledActivity
    {
        /// <summary>
        /// Both delegates are stored without null checks; a null isValid or func only fails later,
        /// when IsValid or OnDoWork runs.
        /// </summary>
        private readonly Func<bool> _isValid;
        private readonly Func<CancellationToken, bool> _func;
        /// <summary>
        /// Constructs a new instance of the <see cref="BasicFuncActivity"/> class.
        /// </summary>
        /// <param name="affinities">A <see cref="ActivityResourceAffinities"/> flags providing resource level affinities.</param>
        /// <param name="priority">An <see cref="AsyncTaskPriorityToken"/> indicating current priority of this <see cref="Activity"/>.</param>
        /// <param name="description">The <see cref="string"/> describing this <see cref="Activity"/>.</param>
        /// <param name="isValid">A <see cref="Func{TResult}"/> called from <see cref="Activity.IsValid"/> to determine if this is valid and runnable.</param>
        /// <param name="func">A <see cref="Func{TResult}"/> called from the <see cref="Activity.DoWork()"/> method.</param>
        public BasicFuncActivity(ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            string description,
            Func<bool> isValid,
            Func<bool> func)
            : this (affinities,
                priority,
                CancellationToken.None,
                description,
                isValid,
                _ => func())
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="BasicFuncActivity"/> class.
        /// </summary>
        /// <param name="affinities">A <see cref="ActivityResourceAffinities"/> flags providing resource level affinities.</param>
        /// <param name="priority">An <see cref="AsyncTaskPriorityToken"/> indicating current priority of this <see cref="Activity"/>.</param>
        /// <param name="description">The <see cref="string"/> describing this <see cref="Activity"/>.</param>
        /// <param name="isValid">A <see cref="Func{TResult}"/> called from <see cref="Activity.IsValid"/> to determine if this is valid and runnable.</param>
        /// <param name="func">A <see cref="Func{TResult}"/> called from the <see cref="Activity.DoWork()"/> method and marshaled by the <see cref="CancellationToken"/>.</param>
        public BasicFuncActivity(ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            string description,
            Func<bool> isValid,
            Func<CancellationToken, bool> func)
            : this(affinities,
                priority,
                CancellationToken.None,
                description,
                isValid,
                func)
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="BasicFuncActivity"/> class.
        /// </summary>
        /// <param name="affinities">A <see cref="ActivityResourceAffinities"/> flags providing resource level affinities.</param>
        /// <param name="priority">An <see cref="AsyncTaskPriorityToken"/> indicating current priority of this <see cref="Activity"/>.</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> associated with this <see cref="Activity"/>.</param>
        /// <param name="description">The <see cref="string"/> describing this <see cref="Activity"/>.</param>
        /// <param name="isValid">A <see cref="Func{TResult}"/> called from <see cref="Activity.IsValid"/> to determine if this is valid and runnable.</param>
        /// <param name="func">A <see cref="Func{TResult}"/> called from the <see cref="Activity.DoWork()"/> method.</param>
        public BasicFuncActivity(ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            CancellationToken cancellationToken,
            string description,
            Func<bool> isValid,
            Func<bool> func)
            : this (affinities,
                priority,
                cancellationToken,
                description,
                isValid,
                token => func())
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="BasicFuncActivity"/> class.
        /// </summary>
        /// <param name="affinities">A <see cref="ActivityResourceAffinities"/> flags providing resource level affinities.</param>
        /// <param name="priority">An <see cref="AsyncTaskPriorityToken"/> indicating current priority of this <see cref="Activity"/>.</param>
        /// <param name="cancellationToken">A <see cref="CancellationToken"/> associated with this <see cref="Activity"/>.</param>
        /// <param name="description">The <see cref="string"/> describing this <see cref="Activity"/>.</param>
        /// <param name="isValid">A <see cref="Func{TResult}"/> called from <see cref="Activity.IsValid"/> to determine if this is valid and runnable.</param>
        /// <param name="func">A <see cref="Func{TResult}"/> called from the <see cref="Activity.DoWork()"/> method and marshaled by the <see cref="CancellationToken"/>.</param>
        public BasicFuncActivity(ActivityResourceAffinities affinities,
            AsyncTaskPriorityToken priority,
            CancellationToken cancellationToken,
            string description,
            Func<bool> isValid,
            Func<CancellationToken, bool> func) 
            : base(affinities,
                priority,
                cancellationToken,
                description)
        {
            _isValid = isValid;
            _func = func;
        }

        /// <summary>
        /// Test if this <see cref="Core.Activity"/> is valid. If the wrapped <see cref="Activity"/> is invalid, the
        /// <see cref="ActivityExecutor"/> will remove it and cancel it automatically.
        /// </summary>
        /// <returns>Boolean value indicating the whether this <see cref="Core.Activity"/> is able to be run.</returns>
        public override bool IsValid()
        {
            // Called by the executor to decide whether to keep the activity; returning false
            // removes and cancels it.
            return _isValid();
        }

        /// <summary>
        /// Method called when scheduled to do actual work.
        /// </summary>
        /// <returns>True if the activity is completed</returns>
        protected override bool OnDoWork()
        {
            // A false result means more work remains and the activity is run again later; true
            // ends it.
            return _func(CancellationToken);
        }
    }
}
