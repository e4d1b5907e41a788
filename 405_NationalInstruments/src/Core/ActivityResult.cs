using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An encapsulation of the result of an Activity.
    /// </summary>
    /// <typeparam name="TResult">
    /// The type of data being encapsulated.
    /// </typeparam>
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public struct ActivityResult<TResult> : IEquatable<ActivityResult<TResult>>
    {
        /// <summary>
        /// The default struct has _complete set to false, which is why Incomplete and
        /// default(ActivityResult&lt;TResult&gt;) are the same value.
        /// </summary>
        private readonly bool _complete;
        private readonly TResult _result;

        /// <summary>
        ///  Gets the 'Incomplete' value of the <see cref="ActivityResult{T}"/> structure.
        /// </summary>
        public static readonly ActivityResult<TResult> Incomplete;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivityResult{TResult}"/> struct.
        /// </summary>
        /// <param name="activityResult">The result of the activity to be encapsulated by this structure.</param>
        public ActivityResult(TResult activityResult)
        {
            // Any value counts as complete, including null or default(TResult).
            _complete = true;
            _result = activityResult;
        }

        /// <summary>
        /// Gets the encapsulated activity result.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// This exception is thrown if this structure does not encapsulate a complete value.
        /// </exception>
        public TResult Value
        {
            get
            {
                // Reading Value on an incomplete result throws an exception instead of returning
                // default(TResult).
                if (!_complete)
                {
                    throw new InvalidOperationException("The activity has not yet completed.  No result is available");
                }
                return _result;
            }
        }

        /// <summary>
        /// Gets a value that indicates if this structure encapsulates a complete activity result.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if this structure encapsulates a complete result; otherwise, <see langword="false"/>.
        /// </value>
        public bool IsComplete
        {
            get { return _complete; }
        }

        /// <summary>
        /// Determines if this <see cref="ActivityResult{TResult}"/> is equal to another <see cref="ActivityResult{TResult}"/>.
        /// </summary>
        /// <param name="other">The <see cref="ActivityResult{TResult}"/> to compare against.</param>
        /// <returns>
        /// <see langword="true"/> if the <paramref name="other"/> is equal to this <see cref="ActivityResult{TResult}"/>; otherwise, <see langword="false"/>.
        /// </returns>
        public bool Equals(ActivityResult<TResult> other)
        {
            // A completed default result is not equal to Incomplete, because the completion flags
            // differ.
            return other._complete == _complete && EqualityComparer<TResult>.Default.Equals(other._result, _result);
        }

        /// <summary>
        /// Determines if this <see cref="ActivityResult{TResult}"/> is equal to a given object.
        /// </summary>
        /// <param name="obj">The <see cref="ActivityResult{TResult}"/> to compare against.</param>
        /// <returns>
        /// <see langword="true"/> if the <paramref name="obj"/> is equal to this <see cref="ActivityResult{TResult}"/>; otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            return obj is ActivityResult<TResult> && Equals((ActivityResult<TResult>)obj);
        }

        /// <summary>
        /// Gets the HashCode for this structure.
        /// </summary>
        /// <returns>An <see cref="int"/> representing the HashCode for this structure.</returns>
        public override int GetHashCode()
        {
            // A default result, which includes null, has no usable hash of its own, so a hash
            // based on the type is used in its place. This also keeps GetHashCode from calling a
            // method on null.
            return (_complete && !IsDefaultResult(_result)) ?
                _complete.GetHashCode().CombineHashCodes(_result.GetHashCode()) :
                _complete.GetHashCode().CombineHashCodes(typeof(ActivityResult<TResult>).GetHashCode());
        }

        /// <summary>
        /// Determines if this <see cref="ActivityResult{TResult}"/> is equal to another <see cref="ActivityResult{TResult}"/>.
        /// </summary>
        /// <param name="result1">The first <see cref="ActivityResult{TResult}"/> to compare against.</param>
        /// <param name="result2">The second <see cref="ActivityResult{TResult}"/> to compare against.</param>
        /// <returns>
        /// <see langword="true"/> if the <paramref name="result1"/> is equal to the <paramref name="result2"/>; otherwise, <see langword="false"/>.
        /// </returns>
        public static bool operator ==(ActivityResult<TResult> result1, ActivityResult<TResult> result2)
        {
            return result1.Equals(result2);
        }

        /// <summary>
        /// Determines if this <see cref="ActivityResult{TResult}"/> is not equal to another <see cref="ActivityResult{TResult}"/>.
        /// </summary>
        /// <param name="result1">The first <see cref="ActivityResult{TResult}"/> to compare against.</param>
        /// <param name="result2">The second <see cref="ActivityResult{TResult}"/> to compare against.</param>
        /// <returns>
        /// <see langword="true"/> if the <paramref name="result1"/> is not equal to the <paramref name="result2"/>; otherwise, <see langword="false"/>.
        /// </returns>
        public static bool operator !=(ActivityResult<TResult> result1, ActivityResult<TResult> result2)
        {
            return !result1.Equals(result2);
        }

        private string DebuggerDisplay
        {
            get
            {
                if (!_complete)
                {
                    return "Result: Incomplete";
                }
                // A default value is labeled by its type, because printing it directly would show
                // nothing for null.
                return IsDefaultResult(_result) ? "Result: " + typeof(TResult).Name + " default value" : "Result: " + _result;
            }
        }

        private static bool IsDefaultResult(TResult result)
        {
            return EqualityComparer<TResult>.Default.Equals(result, default(TResult));
        }
    }
}
