using System;
using System.Runtime.CompilerServices;
using NationalInstruments;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An awaitable used to await the result of an enter a lock in a prioritized lock.
    /// </summary>
    public struct PrioritizedReaderWriterLockAwaitable : IEquatable<PrioritizedReaderWriterLockAwaitable>
    {
        private readonly PrioritizedReaderWriterLockAwaiter _awaiter;

        /// <summary>
        /// Only code in this assembly can build an awaitable with a lock request behind it.
        /// </summary>
        internal PrioritizedReaderWriterLockAwaitable(PrioritizedReaderWriterLockAwaiter awaiter)
        {
            _awaiter = awaiter;
        }

        /// <summary>
        /// Gets the awaiter for a <see cref="PrioritizedReaderWriterLockAwaitable"/>.
        /// </summary>
        /// <returns>The awaiter for the awaitable.</returns>
        public PrioritizedReaderWriterLockAwaiter GetAwaiter()
        {
            // Returns a copy of the struct. Awaiting the same awaitable twice hands out two
            // awaiters over the same task, and both complete together.
            return _awaiter;
        }
        #region Equality Members

        /// <summary>
        /// Indicates whether the current <see cref="PrioritizedReaderWriterLockAwaitable"/> is equal to another <see cref="PrioritizedReaderWriterLockAwaitable"/>.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if the current <see cref="PrioritizedReaderWriterLockAwaitable"/> is equal to the <paramref name="other"/> <see cref="PrioritizedReaderWriterLockAwaitable"/>; otherwise, <see langword="false"/>.
        /// </returns>
        /// <param name="other">A <see cref="PrioritizedReaderWriterLockAwaitable"/> to compare with this <see cref="PrioritizedReaderWriterLockAwaitable"/>.</param>
        public bool Equals(PrioritizedReaderWriterLockAwaitable other)
        {
            // Equality delegates to the awaiter, so two awaitables are equal when they wrap the
            // same lock-request task.
            return other._awaiter == _awaiter;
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
            return obj is PrioritizedReaderWriterLockAwaitable && Equals((PrioritizedReaderWriterLockAwaitable)obj);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer that is the hash code for this instance.
        /// </returns>
        public override int GetHashCode()
        {
            // Hashes the wrapped awaiter, so equal awaitables give equal hash codes.
            return _awaiter.GetHashCode();
        }

        /// <summary>
        /// Returns a value indicating whether two instances of <see cref="PrioritizedReaderWriterLockAwaitable"/> are equal.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if <paramref name="first"/> and <paramref name="second"/> are equal; otherwise, <see langword="false"/>.
        /// </returns>
        /// <param name="first">The first value to compare.</param>
        /// <param name="second">The second value to compare. </param>
        public static bool operator ==(PrioritizedReaderWriterLockAwaitable first, PrioritizedReaderWriterLockAwaitable second)
        {
            return first.Equals(second);
        }

        /// <summary>
        /// Returns a value indicating whether two instances of <see cref="PrioritizedReaderWriterLockAwaitable"/> are not equal.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if <paramref name="first"/> and <paramref name="second"/> are not equal; otherwise, <see langword="false"/>.
        /// </returns>
        /// <param name="first">The first value to compare.</param>
        /// <param name="second">The second value to compare. </param>
        public static bool operator !=(PrioritizedReaderWriterLockAwaitable first, PrioritizedReaderWriterLockAwaitable second)
        {
            return !first.Equals(second);
        }
        #endregion
    }
}
