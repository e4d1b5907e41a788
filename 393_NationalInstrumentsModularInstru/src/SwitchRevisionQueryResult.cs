using System;
using System.Diagnostics.CodeAnalysis;
using System.Security;

namespace NationalInstruments.ModularInstruments.GaldaLor
{
    /// <summary>
    /// Represents the result of a revision query on a switch instrument.
    /// </summary>
    public struct SwitchRevisionQueryResult
    {
        #region Fields

        private readonly string _instrumentRevision;
        private readonly string _firmwareRevision;

        #endregion // Fields

        #region Constructors
        /// <summary>
        /// Either revision may be null.
        /// </summary>
        internal SwitchRevisionQueryResult(string instrumentRevision, string firmwareRevision)
        {
            _instrumentRevision = instrumentRevision;
            _firmwareRevision = firmwareRevision;
        }
        #endregion // Constructors

        #region Properties
        /// <summary>
        /// Gets the revision of the instrument.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
        public string InstrumentRevision
        {
            get
            {
                return _instrumentRevision;
            }
        }

        /// <summary>
        /// Gets the firmware revision of the instrument.
        /// </summary>
        public string FirmwareRevision
        {
            get
            {
                return _firmwareRevision;
            }
        }
        #endregion // Properties

        #region Methods

        #region Overrides
        /// <inheritdoc />
        [SecuritySafeCritical]
        public override bool Equals(object obj)
        {
            // The type test rejects null and other types before unboxing, so the cast cannot
            // throw.
            return (obj is SwitchRevisionQueryResult) && this == (SwitchRevisionQueryResult)obj;
        }

        /// <summary>
        /// Returns a value indicating whether this instance is equal to a specified <see cref="SwitchRevisionQueryResult"/> value.
        /// </summary>
        /// <param name="result">The value to compare with this instance.</param>
        /// <returns>true if both revisions are equal; otherwise, false.</returns>
        public bool Equals(SwitchRevisionQueryResult result)
        {
            // Delegates to the operator so every equality path applies the same rule.
            return result == this;
        }

        /// <summary>
        /// Determines whether two specified instances of <see cref="SwitchRevisionQueryResult"/> are equal.
        /// </summary>
        /// <param name="result1">The first object to compare.</param>
        /// <param name="result2">The second object to compare.</param>
        /// <returns>true if both revisions are equal; otherwise, false.</returns>
        public static bool operator ==(SwitchRevisionQueryResult result1, SwitchRevisionQueryResult result2)
        {
            // Null counts as equal only to null: when result1's revision is null the left test
            // decides, and otherwise string.Equals returns false for a null argument. The
            // comparison is ordinal and case-sensitive, so "A" and "a" differ. A default instance
            // has both revisions null and equals any other default instance.
            return ((result1.InstrumentRevision == null && result2.InstrumentRevision == null) || (result1.InstrumentRevision != null && result1.InstrumentRevision.Equals(result2.InstrumentRevision)))
                && ((result1.FirmwareRevision == null && result2.FirmwareRevision == null) || (result1.FirmwareRevision != null && result1.FirmwareRevision.Equals(result2.FirmwareRevision)));
        }

        /// <summary>
        /// Determines whether two specified instances of <see cref="SwitchRevisionQueryResult"/> are not equal.
        /// </summary>
        /// <param name="result1">The first object to compare.</param>
        /// <param name="result2">The second object to compare.</param>
        /// <returns>true if the instances differ; otherwise, false.</returns>
        public static bool operator !=(SwitchRevisionQueryResult result1, SwitchRevisionQueryResult result2)
        {
            return !(result1 == result2);
        }
        #endregion // Overrides

        #region Object methods
        /// <summary>
        /// Returns the hash code for this object.
        /// </summary>
        /// <returns>A hash code built from both revisions.</returns>
        [SecuritySafeCritical]
        public override int GetHashCode()
        {
            // Tuple hashes each item with the default comparer and accepts nulls, so values equal
            // under == always get the same hash. If == ever ignores case or trims text, this hash
            // must change to match.
            return Tuple.Create(InstrumentRevision, FirmwareRevision).GetHashCode();
        }
        #endregion // Object methods

        #endregion // Methods
    }
}
