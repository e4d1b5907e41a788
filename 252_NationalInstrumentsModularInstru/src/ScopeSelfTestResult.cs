namespace NationalInstruments.ModularInstruments.TelveRex
{
    using System;
    using System.Security;

    /// <summary>
    /// Represents the Result generated from the Self Test method.
    /// </summary>
    public struct ScopeSelfTestResult
    {
        #region Private Members

        /// <summary>
        /// Readonly fields fix the result at construction. default(ScopeSelfTestResult) carries
        /// code 0 and a null message.
        /// </summary>
        private readonly int _code;
        private readonly string _message;

        #endregion

        #region Constructors
        /// <summary>
        /// Results are built only inside the assembly, from what the self test returned.
        /// </summary>
        internal ScopeSelfTestResult(int code, string message)
        {
            _code = code;
            _message = message;
        }

        #endregion Constructors

        #region Public Members
        /// <summary>
        /// Gets the code returned by the self test.
        /// </summary>
        public int Code
        {
            get { return _code; }
        }

        /// <summary>
        /// Gets the message returned by the self test.
        /// </summary>
        public string Message
        {
            get { return _message; }
        }
        #endregion

        #region Object Methods 

        /// <inheritdoc/>
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // Only a boxed ScopeSelfTestResult can match. Null, other types, and a
            // ScopeErrorQueryResult with identical values all return false.
            return (obj is ScopeSelfTestResult && this == (ScopeSelfTestResult)obj);
        }

        /// <summary>
        /// Compares if the specified instance of <see cref="NationalInstruments.ModularInstruments.TelveRex.ScopeSelfTestResult"/> is equal.
        /// </summary>
        /// <param name="result">Specifies the instance to compare to.</param>
        /// <returns>True if the instances are the same.</returns>
        public bool Equals(ScopeSelfTestResult result)
        {
            return result == this;
        }

        /// <summary>
        /// Determines if the object instances are equal.
        /// </summary>
        /// <param name="result1">Specifies the first <see cref="NationalInstruments.ModularInstruments.TelveRex.ScopeSelfTestResult"/> instance.</param>
        /// <param name="result2">Specifies the comparing instance.</param>
        /// <returns>Returns true if the instances are equal.</returns>
        public static bool operator ==(ScopeSelfTestResult result1, ScopeSelfTestResult result2)
        {
            // The codes must match, and messages compare ordinally. Null matches only null, so (0,
            // null) and (0, "") are unequal.
            return (result1.Code == result2.Code) && ((result1.Message == null && result2.Message == null) || (result1.Message != null && result1.Message.Equals(result2.Message)));
        }

        /// <summary>
        /// Determines if the object instances are not equal.
        /// </summary>
        /// <param name="result1">Specifies the first <see cref="NationalInstruments.ModularInstruments.TelveRex.ScopeSelfTestResult"/> instance.</param>
        /// <param name="result2">Specifies the comparing instance.</param>
        /// <returns>Returns false if the instances are equal.</returns>
        public static bool operator !=(ScopeSelfTestResult result1, ScopeSelfTestResult result2)
        {
            return !(result1 == result2);
        }

        /// <inheritdoc/>
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            // The hash is built from the same two values that == compares. Tuple hashes strings
            // ordinally and tolerates null, so equal results share a hash.
            return Tuple.Create(Code, Message).GetHashCode();
        }
        #endregion
    }
}
