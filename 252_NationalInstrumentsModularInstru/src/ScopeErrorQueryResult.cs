namespace NationalInstruments.ModularInstruments.TelveRex
{
    using System;
    using System.Security;

    /// <summary>
    /// Represents the result of calling the Error Query method.
    /// </summary>
    public struct ScopeErrorQueryResult
    {
        #region Private Members

        /// <summary>
        /// Both fields are readonly, so a result never changes after construction.
        /// default(ScopeErrorQueryResult) has code 0 and a null message.
        /// </summary>
        private readonly int _errorCode;
        private readonly string _errorMessage;

        #endregion

        #region Constructors

        /// <summary>
        /// Only code inside the assembly builds these results; callers only receive them.
        /// </summary>
        internal ScopeErrorQueryResult(int errorCode, string errorMessage)
        {
            _errorCode = errorCode;
            _errorMessage = errorMessage;
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Returns the error code of the result.
        /// </summary>
        public int Code
        {
            get { return _errorCode; }
        }

        /// <summary>
        /// Returns to error message of the result.
        /// </summary>
        public string Message
        {
            get { return _errorMessage; }
        }

        #endregion

        #region Object Methods 
        /// <inheritdoc/>
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // The type test rejects null, boxed values of other types, and a ScopeSelfTestResult
            // that holds the same code and message.
            return (obj is ScopeErrorQueryResult && this == (ScopeErrorQueryResult)obj);
        }

        /// <summary>
        /// Compares if the specified instance of <see cref="NationalInstruments.ModularInstruments.TelveRex.ScopeErrorQueryResult"/> is equal.
        /// </summary>
        /// <param name="result">Specifies the instance to compare to.</param>
        /// <returns>True if the instances are the same.</returns>
        public bool Equals(ScopeErrorQueryResult result)
        {
            return result == this;
        }

        /// <summary>
        /// Determines if the object instances are equal.
        /// </summary>
        /// <param name="result1">Specifies the first <see cref="NationalInstruments.ModularInstruments.TelveRex.ScopeErrorQueryResult"/> instance.</param>
        /// <param name="result2">Specifies the comparing instance.</param>
        /// <returns>Returns true if the instances are equal.</returns>
        public static bool operator == (ScopeErrorQueryResult result1, ScopeErrorQueryResult result2)
        {
            // Messages compare ordinally and case-sensitively, and null equals only null. So (5,
            // null) differs from (5, ""), and "Error" differs from "error".
            return (result1.Code == result2.Code) && ((result1.Message == null && result2.Message == null) || (result1.Message != null && result1.Message.Equals(result2.Message)));
        }

        /// <summary>
        /// Determines if the object instances are not equal.
        /// </summary>
        /// <param name="result1">Specifies the first <see cref="NationalInstruments.ModularInstruments.TelveRex.ScopeErrorQueryResult"/> instance.</param>
        /// <param name="result2">Specifies the comparing instance.</param>
        /// <returns>Returns false if the instances are equal.</returns>
        public static bool operator != (ScopeErrorQueryResult result1, ScopeErrorQueryResult result2)
        {
            return !(result1 == result2);
        }
        
        /// <inheritdoc/>
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            // Tuple hashing compares strings in the same ordinal way and accepts a null item, so
            // equal results always hash alike.
            return Tuple.Create(Code, Message).GetHashCode();
        }
        #endregion
    }
}
