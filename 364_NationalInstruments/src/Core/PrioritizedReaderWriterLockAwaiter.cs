using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NationalInstruments;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides an awaiter for a <see cref="PrioritizedReaderWriterLockAwaitable"/>.
    /// </summary>
    public struct PrioritizedReaderWriterLockAwaiter : INotifyCompletion, IEquatable<PrioritizedReaderWriterLockAwaiter>
    {
        /// <summary>
        /// Completion, continuation and result all come from the task that the lock completes for
        /// one waiter.
        /// </summary>
        private TaskAwaiter<PrioritizedReaderWriterLockWaiterInfo> _wrapped;

        internal PrioritizedReaderWriterLockAwaiter(Task<PrioritizedReaderWriterLockWaiterInfo> wrapped)
            : this()
        {
            // Taking the TaskAwaiter here means a null task throws NullReferenceException at
            // construction rather than at the await.
            _wrapped = wrapped.GetAwaiter();
        }

        /// <summary>
        /// Gets whether the awaiter has completed.
        /// </summary>
        public bool IsCompleted
        {
            get { return _wrapped.IsCompleted; }
        }

        /// <summary>
        /// Sets the action to perform when the awaitable operation completes.
        /// </summary>
        /// <param name="continuation">The action to invoke when the operation completes.</param>
        public void OnCompleted(Action continuation)
        {
            // TaskAwaiter.OnCompleted captures the current synchronization context or task
            // scheduler, so the code after the await resumes there.
            _wrapped.OnCompleted(continuation);
        }

        /// <summary>
        /// Retrieves the result of the reader writer lock request.
        /// </summary>
        public void GetResult()
        {
            // Rethrows the exception of a faulted request, and throws OperationCanceledException
            // for a canceled one, so a canceled lock request surfaces at the await.
            var waiterInfo = _wrapped.GetResult();
            if (waiterInfo != null)
            {
                // Runs after the await resumes, so the context id the waiter records is read at
                // that point rather than when the request was queued.
                waiterInfo.UpdateContextId();
            }
        }

        #region Equality Members

        /// <summary>
        /// Indicates whether the current <see cref="PrioritizedReaderWriterLockAwaiter"/> is equal to another <see cref="PrioritizedReaderWriterLockAwaiter"/>.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if the current <see cref="PrioritizedReaderWriterLockAwaiter"/> is equal to the <paramref name="other"/> <see cref="PrioritizedReaderWriterLockAwaiter"/>; otherwise, <see langword="false"/>.
        /// </returns>
        /// <param name="other">A <see cref="PrioritizedReaderWriterLockAwaiter"/> to compare with this <see cref="PrioritizedReaderWriterLockAwaiter"/>.</param>
        public bool Equals(PrioritizedReaderWriterLockAwaiter other)
        {
            // TaskAwaiter is a struct holding the task, so two awaiters are equal when they wrap
            // the same task.
            return other._wrapped.Equals(_wrapped);
        }

        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if <paramref name="obj"/> and this instance are the same type and represent the same value; otherwise, <see langword="false"/>.
        /// </returns>
        /// <param name="obj">Another object to compare to. </param>
        public override bool Equals(object obj)
        {
            return obj is PrioritizedReaderWriterLockAwaiter && Equals((PrioritizedReaderWriterLockAwaiter)obj);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            return _wrapped.GetHashCode();
        }

        /// <summary>
        /// Returns a value indicating whether two instances of <see cref="PrioritizedReaderWriterLockAwaiter"/> are equal.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if <paramref name="first"/> and <paramref name="second"/> are equal; otherwise, <see langword="false"/>.
        /// </returns>
        /// <param name="first">The first value to compare.</param>
        /// <param name="second">The second value to compare. </param>
        public static bool operator ==(PrioritizedReaderWriterLockAwaiter first, PrioritizedReaderWriterLockAwaiter second)
        {
            return first.Equals(second);
        }

        /// <summary>
        /// Returns a value indicating whether two instances of <see cref="PrioritizedReaderWriterLockAwaiter"/> are not equal.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if <paramref name="first"/> and <paramref name="second"/> are not equal; otherwise, <see langword="false"/>.
        /// </returns>
        /// <param name="first">The first value to compare.</param>
        /// <param name="second">The second value to compare. </param>
        public static bool operator !=(PrioritizedReaderWriterLockAwaiter first, PrioritizedReaderWriterLockAwaiter second)
        {
            return !first.Equals(second);
        }
        #endregion
    }
}
