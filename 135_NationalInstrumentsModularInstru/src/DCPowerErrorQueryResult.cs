using System;
using System.Linq;
using System.Security;
using System.Security.Permissions;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// This structure is a container for the result of an error query.
    /// It is used to return from a query of the instrument's error queue.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.ComponentModel.Browsable(false)]
    public struct DCPowerErrorQueryResult
    {
        /// <summary>
        /// Only the internal constructor sets these fields, so a default-constructed value has Code
        /// 0 and a null Message.
        /// </summary>
        private int _errorCode;
        private string _errorMessage;

        internal DCPowerErrorQueryResult(int errorCode, string errorMessage)
        {
            _errorCode = errorCode;
            _errorMessage = errorMessage;
        }

        #region Public Members

        /// <summary>
        /// Indicates the error code from the instrument.
        /// </summary>
        public int Code
        {
            get { return _errorCode; }
        }

        /// <summary>
        /// Indicates the error message.
        /// </summary>
        public string Message
        {
            get { return _errorMessage; }
        }
        #endregion

        #region Public operators
        /// <summary>
        /// Indicates whether a specified Object is a DCPowerErrorQueryResult and whether it is the the same as this DCPowerErrroQueryResult.
        /// </summary>
        /// <param name="obj">Specifies the expected DCPowerErrorQueryResult.</param>
        /// <returns>Returns true if obj is Equal to this DCPowerErrorQueryResult; false otherwise.</returns>
        [SecuritySafeCritical]
        public override bool Equals(Object obj)
        {
            if (!(obj is DCPowerErrorQueryResult))
            {
                return false;
            }

            // Both Equals overloads delegate to operator ==, so the three forms always agree.
            return (((DCPowerErrorQueryResult)obj) == this);
        }

        /// <summary>
        /// Indicates whether the specified DCPowerErrorQueryResult is the same as this DCPowerErrorQueryResult.
        /// </summary>
        /// <param name="result">Specifies the expected DCPowerErrorQueryResult.</param>
        /// <returns>Returns true if result is Equal to this DCPowerErrorQueryResult; false otherwise.</returns>
        public bool Equals(DCPowerErrorQueryResult result)
        {
            return result == this;
        }

        /// <summary>
        /// Indicates whether the same DCPowerErrorQueryResult structures are equal.
        /// </summary>
        /// <param name="result1">Specifies the first DCPowerErrorQueryResult.</param>
        /// <param name="result2">Specifies the second DCPowerErrorQueryResult to compare to the first.</param>
        /// <returns>Returns true if result1 has the same error code and message as result2; false otherwise.</returns>
        public static bool operator ==(DCPowerErrorQueryResult result1, DCPowerErrorQueryResult result2)
        {
            // Both Code and Message must match. String.Equals treats two null messages as equal,
            // and a null message as different from an empty one.
            return result1.Code.Equals(result2.Code) && String.Equals(result1.Message, result2.Message);
        }

        /// <summary>
        /// Indicates whether the same DCPowerErrorQueryResult structures are not equal.
        /// </summary>
        /// <param name="result1">Specifies the first DCPowerErrorQueryResult.</param>
        /// <param name="result2">Specifies the second DCPowerErrorQueryResult to compare to the first.</param>
        /// <returns>Returns true if result1 has different error code or message from result2; false otherwise.</returns>
        public static bool operator !=(DCPowerErrorQueryResult result1, DCPowerErrorQueryResult result2)
        {
            return !(result1 == result2);
        }

        /// <summary>
        /// Provides a hash code for the structure's value.
        /// </summary>
        /// <returns>Returns the hash code for this structure.</returns>
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            // A null Message hashes to 0, which matches ==, where two null messages compare equal,
            // so equal values give equal hashes.
            return this.Code.GetHashCode() ^ (this.Message == null ? 0 : this.Message.GetHashCode());
        }
        #endregion
    }
}
