using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace NationalInstruments.Core
{
	/// <summary>
	/// The result of an activity, which is only available once the activity has completed
	/// </summary>
	/// <typeparam name="TResult">The type of the result</typeparam>
	[DebuggerDisplay("{DebuggerDisplay,nq}")]
	public struct ActivityResult<TResult> : IEquatable<ActivityResult<TResult>>
	{
		/// <summary>
		/// This is false for default(ActivityResult&lt;TResult&gt;), so Incomplete and any
		/// unconstructed value behave the same way.
		/// </summary>
		private readonly bool _complete;
		private readonly TResult _result;

		/// <summary>
		/// A result which is not complete
		/// </summary>
		public static readonly ActivityResult<TResult> Incomplete;

		/// <summary>
		/// Create a new completed ActivityResult
		/// </summary>
		/// <param name="activityResult">The result value</param>
		public ActivityResult(TResult activityResult)
		{
			_complete = true;
			_result = activityResult;
		}

		/// <summary>
		/// Gets the result value
		/// </summary>
		/// <exception cref="InvalidOperationException">The activity has not yet completed.</exception>
		public TResult Value
		{
			get
			{
				if (!_complete)
				{
					throw new InvalidOperationException("The activity has not yet completed.  No result is available");
				}
				return _result;
			}
		}

		/// <summary>
		/// Gets whether the activity has completed
		/// </summary>
		public bool IsComplete => _complete;

		/// <inheritdoc />
		public bool Equals(ActivityResult<TResult> other)
		{
			// Completion state is compared first, so a completed default(TResult) never equals
			// Incomplete.
			return other._complete == _complete && EqualityComparer<TResult>.Default.Equals(other._result, _result);
		}

		/// <inheritdoc />
		public override bool Equals(object obj)
		{
			return obj is ActivityResult<TResult> && Equals((ActivityResult<TResult>)obj);
		}

		/// <inheritdoc />
		public override int GetHashCode()
		{
			// An incomplete result and a completed default result share one hash. This avoids
			// calling GetHashCode on a null reference-type result. Equal values still hash equal
			// because both fields feed Equals.
			if (!_complete || IsDefaultResult(_result))
			{
				return HashCodeHelper.CombineHashCodes(_complete.GetHashCode(), typeof(ActivityResult<TResult>).GetHashCode());
			}
			return HashCodeHelper.CombineHashCodes(_complete.GetHashCode(), _result.GetHashCode());
		}

		/// <summary>
		/// Equality operator
		/// </summary>
		public static bool operator ==(ActivityResult<TResult> result1, ActivityResult<TResult> result2)
		{
			return result1.Equals(result2);
		}

		/// <summary>
		/// Inequality operator
		/// </summary>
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
				// A default result is shown by type name, so a completed null does not print as an
				// empty string.
				if (IsDefaultResult(_result))
				{
					return "Result: " + typeof(TResult).Name + " default value";
				}
				return "Result: " + _result;
			}
		}

		private static bool IsDefaultResult(TResult result)
		{
			return EqualityComparer<TResult>.Default.Equals(result, default(TResult));
		}
	}
}
