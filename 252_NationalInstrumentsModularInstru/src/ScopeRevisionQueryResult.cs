using System;

namespace NationalInstruments.ModularInstruments.TelveRex
{
    /// <summary>
    /// Specifies the revision numbers of the device firmware and the driver that you are currently using.
    /// </summary>
    public struct ScopeRevisionQueryResult
    {
        private readonly string _instrumentRevision;
        private readonly string _firmwareRevision;

        /// <summary>
        /// The constructor is internal, so only this assembly can build a result. Either string may
        /// be null.
        /// </summary>
        internal ScopeRevisionQueryResult(string instrumentRevision, string firmwareRevision)
        {
            _instrumentRevision = instrumentRevision;
            _firmwareRevision = firmwareRevision;
        }

        /// <summary>
        /// The instrument revision.
        /// </summary>
        public string InstrumentRevision { get { return _instrumentRevision; } }

        /// <summary>
        /// The firmware revision.
        /// </summary>
        public string FirmwareRevision { get { return _firmwareRevision; } }

        /// <summary>
        /// Returns true if the two objects are equal
        /// </summary>
        [System.Security.SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // Boxed values of other types, and null, return false. A matching value is unboxed and
            // compared with operator ==.
            return obj is ScopeRevisionQueryResult && this == (ScopeRevisionQueryResult)obj;
        }

        /// <summary>
        /// Returns true if the two objects are equal
        /// </summary>
        public bool Equals(ScopeRevisionQueryResult result)
        {
            return result == this;
        }

        /// <summary>
        /// Compares two instances for equality
        /// </summary>
        public static bool operator ==(ScopeRevisionQueryResult result1, ScopeRevisionQueryResult result2)
        {
            // Unlike the terminal classes, revision strings are compared ordinally and case
            // matters, so "A1" and "a1" are different. Two null strings are equal. A null string
            // and a non-null string are not.
            bool instrumentRevisionEquals = (result1.InstrumentRevision == null && result2.InstrumentRevision == null) ||
                                (result1.InstrumentRevision != null && result1.InstrumentRevision.Equals(result2.InstrumentRevision));
            // The firmware revision follows the same null rule as the instrument revision. Both
            // revisions must match for the results to be equal.
            bool firmwareRevisionEquals = (result1.FirmwareRevision == null && result2.FirmwareRevision == null) ||
                                (result1.FirmwareRevision != null && result1.FirmwareRevision.Equals(result2.FirmwareRevision));
            return instrumentRevisionEquals && firmwareRevisionEquals;
        }

        /// <summary>
        /// Returns false if the two objects are equal
        /// </summary>
        public static bool operator !=(ScopeRevisionQueryResult result1, ScopeRevisionQueryResult result2)
        {
            return !(result1 == result2);
        }

        /// <summary>
        /// Returns the hash code
        /// </summary>
        [System.Security.SecuritySafeCritical]
        public override int GetHashCode()
        {
            // Tuple hashing accepts null members and uses the default case-sensitive string hash,
            // which agrees with operator ==. A default instance, with both revisions null, is
            // equal to any other default instance.
            return System.Tuple.Create(InstrumentRevision, FirmwareRevision).GetHashCode();
        }
    }

}
