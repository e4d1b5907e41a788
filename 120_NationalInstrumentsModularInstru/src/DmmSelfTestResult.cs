using System;

namespace NationalInstruments.ModularInstruments.SelbeDor
{
    /// <summary>Represents the results of the self test performed by the DMM device.</summary>
    public struct DmmSelfTestResult
    {
        private int _code;
        private string _message;

        /// <summary>Represents the results of the self test performed by the DMM device.</summary>
        public DmmSelfTestResult(int code, string message)
        {
            _code = code;
            _message = message;
        }

        /// <summary>Contains the results of the self test. A result of 0 indicates success.</summary>
        public int Code
        {
            get { return _code; }
        }

        /// <summary>A short description of a failure, if any, returned by the self test.</summary>
        public string Message
        {
            get { return _message; }
        }

        /// <summary>The equivalence operator (==) returns true if the two specified instances are equivalent, and false if they are not.</summary>
        /// <param name="result1">Instance to the left of the equivalence operator.</param>
        /// <param name="result2">Instance to the right of the equivalence operator.</param>
        public static bool operator ==(DmmSelfTestResult result1, DmmSelfTestResult result2)
        {
            // Message is compared with the string equality operator, which is ordinal and case
            // sensitive, and two null messages count as equal.
            return (result1.Code == result2.Code && result1.Message == result2.Message) ? true : false;
        }

        /// <summary>The inequality operator (!) returns true if the instances are inequivalent, and false if the instances are equivalent.</summary>
        /// <param name="result1">Instance to the left of the inequality operator.</param>
        /// <param name="result2">Instance to the right of the inequality operator.</param>
        public static bool operator !=(DmmSelfTestResult result1, DmmSelfTestResult result2)
        {
            return !(result1 == result2);
        }

        /// <summary>Specifies whether this instance contains the same values as those of the specified object.</summary>
        /// <param name="obj">The object to test for equality.</param>
        /// <returns>true if this class instance has the same values as obj; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is DmmSelfTestResult))
            {
                return false;
            }
            // Delegates to the == operator so that Equals and == always agree on code and message.
            return ((DmmSelfTestResult)obj) == this;
        }

        /// <summary>Returns the hash code for this structure.</summary>
        /// <returns>An Int32 containing the hash code for this object.</returns>
        public override int GetHashCode()
        {
            // A null Message contributes 0, so a result with a null message hashes the same as its
            // Code alone. Results that are equal under == have equal Code and Message and so
            // always hash alike.
            return Code.GetHashCode() ^ (Message == null ? 0 : Message.GetHashCode());
        }
    }
}
