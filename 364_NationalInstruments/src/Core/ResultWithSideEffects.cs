using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments;

namespace NationalInstruments.Core
{
    /// <summary>For a given result, stores a task that represents additional work the client should do after obtaining the result.</summary>
    /// <typeparam name="TResult">The type of the result</typeparam>
    /// <typeparam name="TSideEffectResult">The return type of the side effect work.</typeparam>
    public struct ResultWithSideEffects<TResult, TSideEffectResult> : IEquatable<ResultWithSideEffects<TResult, TSideEffectResult>>, IResultWithSideEffects<TResult, TSideEffectResult>
    {
        /// <summary>Initializes a new instance of the <see cref="ResultWithSideEffects{TResult, TSideEffectResult}"/> struct.</summary>
        /// <param name="result">The result.</param>
        /// <param name="sideEffectWork">The work to perform after obtaining the result and performing additional work.</param>
        public ResultWithSideEffects(TResult result, Task<TSideEffectResult> sideEffectWork)
        {
            _result = result;
            _sideEffectWork = sideEffectWork;
        }

        /// <summary>Gets the result.</summary>
        /// <value>The result.</value>
        public TResult Result => _result;

        /// <summary>Gets the work to perform after obtaining the result and performing additional work.</summary>
        /// <value>The side effect work.</value>
        public Task<TSideEffectResult> SideEffectWork => _sideEffectWork;
        /// <summary>Indicates whether the current object is equal to another object of the same type.</summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>true if the current object is equal to the <paramref name="other">other</paramref> parameter; otherwise, false.</returns>
        public bool Equals(ResultWithSideEffects<TResult, TSideEffectResult> other)
        {
            // Equality needs an equal result and the very same side-effect task instance; two
            // distinct tasks with identical outcomes still compare unequal, because the task is
            // compared by reference.
            return _resultComparer.Equals(other._result, _result) && ReferenceEquals(other._sideEffectWork, _sideEffectWork);
        }

        /// <summary>Determines whether the specified <see cref="T:System.Object" />, is equal to this instance.</summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns />
        public override bool Equals(object obj)
        {
            // A boxed instance of this exact struct type is the only thing that can match; null or
            // any other type gives false.
            return obj is ResultWithSideEffects<TResult, TSideEffectResult> && Equals((ResultWithSideEffects<TResult, TSideEffectResult>) obj);
        }

        /// <summary>Returns a hash code for this instance.</summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. </returns>
        public override int GetHashCode()
        {
            int hash = 17;

            // A default result, such as null or zero, adds nothing to the hash. Equal values are
            // always both default or both not, so equal instances still get equal hashes.
            if (!_resultComparer.Equals(_result, default(TResult)))
            {
                // With a result hash of 5 and no side-effect task, the hash is 17 * 37 + 5 = 634.
                // Unchecked overflow only wraps, which is harmless for a hash.
                hash = hash * 37 + _result.GetHashCode();
            }

            // A null task adds nothing, so a default-constructed struct hashes to 17.
            if (_sideEffectWork != null)
            {
                // The task's own hash is identity-based, matching the reference comparison in
                // Equals.
                hash = hash * 37 + _sideEffectWork.GetHashCode();
            }
            return hash;
        }

        /// <summary>Determines whether the two specified <see cref="ResultWithSideEffects{TResult,TSideEffectResult}"/> instance are equal.</summary>
        /// <param name="first">The first <see cref="ResultWithSideEffects{TResult,TSideEffectResult}"/> instance to compare.</param>
        /// <param name="second">The second <see cref="ResultWithSideEffects{TResult,TSideEffectResult}"/> instance to compare.</param>
        /// <returns>True if the two instances are equal false otherwise. </returns>
        public static bool operator ==(ResultWithSideEffects<TResult, TSideEffectResult> first, ResultWithSideEffects<TResult, TSideEffectResult> second)
        {
            // A struct can never be null, so both operators can delegate directly to Equals.
            return first.Equals(second);
        }

        /// <summary>Determines whether the two specified <see cref="ResultWithSideEffects{TResult,TSideEffectResult}"/> instance are not equal.</summary>
        /// <param name="first">The first <see cref="ResultWithSideEffects{TResult,TSideEffectResult}"/> instance to compare.</param>
        /// <param name="second">The second <see cref="ResultWithSideEffects{TResult,TSideEffectResult}"/> instance to compare.</param>
        /// <returns>True if the two instances are not equal false otherwise. </returns>
        public static bool operator !=(ResultWithSideEffects<TResult, TSideEffectResult> first, ResultWithSideEffects<TResult, TSideEffectResult> second)
        {
            return !first.Equals(second);
        }

        /// <summary>
        /// The default comparer uses IEquatable when TResult implements it, which avoids boxing
        /// value-type results during comparison.
        /// </summary>
        private static readonly IEqualityComparer<TResult> _resultComparer = EqualityComparer<TResult>.Default;
        private readonly TResult _result;
        private readonly Task<TSideEffectResult> _sideEffectWork;

    }

    /// <summary>For a given result, stores a task that represents additional work the client should do after obtaining the result.</summary>
    /// <typeparam name="TResult">The type of the result</typeparam>
    public struct ResultWithSideEffects<TResult> : IEquatable<ResultWithSideEffects<TResult>>, IResultWithSideEffects<TResult>
    {
        /// <summary>Initializes a new instance of the <see cref="ResultWithSideEffects{TResult}"/> struct.</summary>
        /// <param name="result">The result.</param>
        /// <param name="sideEffectWork">The work to perform after obtaining the result and performing additional work.</param>
        public ResultWithSideEffects(TResult result, Task sideEffectWork)
        {
            _result = result;
            _sideEffectWork = sideEffectWork;
        }

        /// <summary>Gets the result.</summary>
        /// <value>The result.</value>
        public TResult Result => _result;

        /// <summary>Gets the work to perform after obtaining the result and performing additional work.</summary>
        /// <value>The side effect work.</value>
        public Task SideEffectWork => _sideEffectWork;
        /// <summary>Indicates whether the current object is equal to another object of the same type.</summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>true if the current object is equal to the <paramref name="other">other</paramref> parameter; otherwise, false.</returns>
        public bool Equals(ResultWithSideEffects<TResult> other)
        {
            // Equality needs an equal result and the same side-effect task instance, compared by
            // reference.
            return _resultComparer.Equals(other._result, _result) && ReferenceEquals(other._sideEffectWork, _sideEffectWork);
        }

        /// <summary>Determines whether the specified <see cref="T:System.Object" />, is equal to this instance.</summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns />
        public override bool Equals(object obj)
        {
            return obj is ResultWithSideEffects<TResult> && Equals((ResultWithSideEffects<TResult>) obj);
        }

        /// <summary>Returns a hash code for this instance.</summary>
        /// <returns>A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. </returns>
        public override int GetHashCode()
        {
            int hash = 17;
            // A default result contributes nothing, so a default-constructed struct hashes to 17.
            if (!_resultComparer.Equals(_result, default(TResult)))
            {
                hash = hash * 37 + _result.GetHashCode();
            }
            if (_sideEffectWork != null)
            {
                hash = hash * 37 + _sideEffectWork.GetHashCode();
            }
            return hash;
        }

        /// <summary>Determines whether the two specified <see cref="ResultWithSideEffects{TResult}"/> instance are equal.</summary>
        /// <param name="first">The first <see cref="ResultWithSideEffects{TResult}"/> instance to compare.</param>
        /// <param name="second">The second <see cref="ResultWithSideEffects{TResult}"/> instance to compare.</param>
        /// <returns>True if the two instances are equal false otherwise. </returns>
        public static bool operator ==(ResultWithSideEffects<TResult> first, ResultWithSideEffects<TResult> second)
        {
            return first.Equals(second);
        }

        /// <summary>Determines whether the two specified <see cref="ResultWithSideEffects{TResult}"/> instance are not equal.</summary>
        /// <param name="first">The first <see cref="ResultWithSideEffects{TResult}"/> instance to compare.</param>
        /// <param name="second">The second <see cref="ResultWithSideEffects{TResult}"/> instance to compare.</param>
        /// <returns>True if the two instances are not equal false otherwise. </returns>
        public static bool operator !=(ResultWithSideEffects<TResult> first, ResultWithSideEffects<TResult> second)
        {
            return !first.Equals(second);
        }

        private static readonly IEqualityComparer<TResult> _resultComparer = EqualityComparer<TResult>.Default;
        private readonly TResult _result;
        private readonly Task _sideEffectWork;

    }
}
