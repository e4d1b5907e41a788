using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Represents a result with a work item to run after the result is complete
    /// </summary>
    /// <typeparam name="TResult">Result of the activity</typeparam>
    /// <typeparam name="TSideEffectResult">Result of the side effect work</typeparam>
    public struct ResultWithSideEffects<TResult, TSideEffectResult> :
        System.IEquatable<ResultWithSideEffects<TResult, TSideEffectResult>>,
        IResultWithSideEffects<TResult, TSideEffectResult>
    {
        private readonly TResult _result;
        private readonly Task<TSideEffectResult> _sideEffectWork;
        /// <summary>
        /// EqualityComparer.Default handles null results and avoids boxing value types.
        /// </summary>
        private static readonly IEqualityComparer<TResult> _resultComparer = EqualityComparer<TResult>.Default;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="result">result portion of the activity's work</param>
        /// <param name="sideEffectWork">side effect portion of the activity's work. Can be null</param>
        public ResultWithSideEffects(TResult result, Task<TSideEffectResult> sideEffectWork)
        {
            _result = result;
            _sideEffectWork = sideEffectWork;
        }

        /// <summary>
        /// Result portion of the activity's work.
        /// </summary>
        public TResult Result => _result;

        /// <summary>Side effect portion of the activity's work</summary>
        public Task<TSideEffectResult> SideEffectWork => _sideEffectWork;

        #region IEquatable<ResultWithSideEffects> Members

        /// <summary>Determines whether two ResultWithSideEffects instances are equal</summary>
        public bool Equals(ResultWithSideEffects<TResult, TSideEffectResult> other)
        {
            // The side effect task is compared by reference, so two results with equal values but
            // separate tasks are not equal.
            return _resultComparer.Equals(other._result, _result)
                && ReferenceEquals(other._sideEffectWork, _sideEffectWork);
        }

        /// <summary>Determines whether an object and the ResultWithSideEffects instance are equal</summary>
        public override bool Equals(object obj)
        {
            return (obj is ResultWithSideEffects<TResult, TSideEffectResult>)
                && Equals((ResultWithSideEffects<TResult, TSideEffectResult>) obj);
        }

        /// <summary>Calculates the hash code for this object</summary>
        public override int GetHashCode()
        {
            var hash = 17;
            // A default result adds nothing to the hash, which keeps a null reference result from
            // throwing; equal values still hash equal.
            if (!_resultComparer.Equals(_result, default(TResult)))
            {
                // Can overflow; in the default unchecked context it wraps instead of throwing.
                hash = hash*37 + _result.GetHashCode();
            }

            if (_sideEffectWork != null)
            {
                // Task does not override GetHashCode, so this matches the reference comparison in
                // Equals.
                hash = hash*37 + _sideEffectWork.GetHashCode();
            }

            return hash;
        }

        /// <summary>Determines whether two ResultWithSideEffects instances are equal</summary>
        public static bool operator == (
            ResultWithSideEffects<TResult, TSideEffectResult> first,
            ResultWithSideEffects<TResult, TSideEffectResult> second)
        {
            return first.Equals(second);
        }

        /// <summary>Determines whether two ResultWithSideEffects instances are note equal</summary>
        public static bool operator != (
            ResultWithSideEffects<TResult, TSideEffectResult> first,
            ResultWithSideEffects<TResult, TSideEffectResult> second)
        {
            return !first.Equals(second);
        }

        #endregion
    }

    /// <summary>
    /// Represents a result with a work item to run after the result is complete
    /// </summary>
    /// <typeparam name="TResult">Result of the activity</typeparam>
    public struct ResultWithSideEffects<TResult> : System.IEquatable<ResultWithSideEffects<TResult>>, IResultWithSideEffects<TResult>
    {
        private readonly TResult _result;
        private readonly Task _sideEffectWork;
        private static readonly IEqualityComparer<TResult> _resultComparer = EqualityComparer<TResult>.Default;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="result">result portion of the activity's work</param>
        /// <param name="sideEffectWork">side effect portion of the activity's work. Can be null</param>
        public ResultWithSideEffects(TResult result, Task sideEffectWork)
        {
            _result = result;
            _sideEffectWork = sideEffectWork;
        }

        /// <summary>
        /// Result portion of the activity's work.
        /// </summary>
        public TResult Result => _result;

        /// <summary>Side effect portion of the activity's work</summary>
        public Task SideEffectWork => _sideEffectWork;

        #region IEquatable<ResultWithSideEffects> Members

        /// <summary>Determines whether two ResultWithSideEffects instances are equal</summary>
        public bool Equals(ResultWithSideEffects<TResult> other)
        {
            // Same rules as the two-argument form: value equality for the result, reference
            // equality for the task.
            return _resultComparer.Equals(other._result, _result)
                && ReferenceEquals(other._sideEffectWork, _sideEffectWork);
        }

        /// <summary>Determines whether an object and the ResultWithSideEffects instance are equal</summary>
        public override bool Equals(object obj)
        {
            return (obj is ResultWithSideEffects<TResult>)
                && Equals((ResultWithSideEffects<TResult>) obj);
        }

        /// <summary>Calculates the hash code for this object</summary>
        public override int GetHashCode()
        {
            var hash = 17;
            // Skipping default values avoids calling GetHashCode on a null result.
            if (!_resultComparer.Equals(_result, default(TResult)))
            {
                hash = hash*37 + _result.GetHashCode();
            }

            if (_sideEffectWork != null)
            {
                hash = hash*37 + _sideEffectWork.GetHashCode();
            }

            return hash;
        }

        /// <summary>Determines whether two ResultWithSideEffects instances are equal</summary>
        public static bool operator == (
            ResultWithSideEffects<TResult> first,
            ResultWithSideEffects<TResult> second)
        {
            return first.Equals(second);
        }

        /// <summary>Determines whether two ResultWithSideEffects instances are note equal</summary>
        public static bool operator != (
            ResultWithSideEffects<TResult> first,
            ResultWithSideEffects<TResult> second)
        {
            return !first.Equals(second);
        }

        #endregion
    }
}
