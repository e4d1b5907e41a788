using System;
using System.Diagnostics;
using System.Globalization;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents a unique id for a semantic revision of a Dfir.
    /// </summary>
    [DebuggerDisplay("Id = {" + nameof(_editCount) + "}")]
    public struct SemanticRevisionId :
        IEquatable<SemanticRevisionId>,
        IComparable<SemanticRevisionId>
    {
        /// <summary>
        /// The edit count is the whole identity: equality, ordering, hashing and text all use it
        /// alone.
        /// </summary>
        private readonly int _editCount;

        /// <summary>
        /// Default semantic revision id. Represents an invalid semantic id.
        /// </summary>
        public static readonly SemanticRevisionId Invalid = new SemanticRevisionId(0);
        /// <summary>
        /// 0 is kept as Invalid, so real revisions start at 1 and each next revision adds 1.
        /// </summary>
        internal static readonly SemanticRevisionId InitialValue = new SemanticRevisionId(1);

        private SemanticRevisionId(int id)
        {
            _editCount = id;
        }

        internal SemanticRevisionId CreateNextSemanticRevisionId()
        {
            // No overflow check: past int.MaxValue the count wraps to a negative value, which
            // would sort below earlier revisions.
            return new SemanticRevisionId(_editCount + 1);
        }

        /// <summary>
        /// Implicitly converts an integer to a semantic revision id.
        /// </summary>
        /// <param name="value">The id to convert from.</param>
        /// <returns>The non-null converted semantic revision id.</returns>
#pragma warning disable 1591
        public static implicit operator SemanticRevisionId(int value)
#pragma warning restore 1591
        {
            // Any int converts, including 0 (Invalid) and negative values.
            return new SemanticRevisionId(value);
        }

        /// <summary>
        /// Equals method mostly to ensure that the SemanticRevisionIdComparer which is a value type,
        /// performs its comparisons as expected.
        /// </summary>
        /// <returns>True if equal, otherwise false.</returns>
        public bool Equals(SemanticRevisionId other)
        {
            return other._editCount.Equals(_editCount);
        }

        /// <inheritdoc />
        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            // An exact type check, so only a boxed SemanticRevisionId can be equal.
            if (obj.GetType() != typeof(SemanticRevisionId)) return false;
            return Equals((SemanticRevisionId)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return _editCount.GetHashCode();
        }

        /// <summary>
        /// Compares two other semantic revision ids to determine equality.
        /// </summary>
        /// <param name="left">The left semantic revision id.</param>
        /// <param name="right">The right semantic revision id.</param>
        /// <returns>True if equal, otherwise false.</returns>
        public static bool operator ==(SemanticRevisionId left, SemanticRevisionId right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Compares two other semantic revision ids to determine inequality.
        /// </summary>
        /// <param name="left">The left semantic revision id.</param>
        /// <param name="right">The right semantic revision id.</param>
        /// <returns>True if equal, otherwise false.</returns>
        public static bool operator !=(SemanticRevisionId left, SemanticRevisionId right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// Compares two SemanticRevisionIds. Helpful for determining which version was replaced
        /// when removing a version from the cache.
        /// </summary>
        /// <param name="other">the other SemanticRevisionId.</param>
        /// <returns>0 - if they are equal, a negative number if this is less than the other,
        /// or a positive number if this dfir is greater than the other.</returns>
        public int CompareTo(SemanticRevisionId other)
        {
            return _editCount.CompareTo(other._editCount);
        }

        /// <summary>
        /// Compares two semantic revision ids to determine which is less.
        /// </summary>
        /// <param name="left">The left semantic revision id.</param>
        /// <param name="right">The right semantic revision id.</param>
        /// <returns>True if the left semantic revision id is less than the right.</returns>
        public static bool operator <(SemanticRevisionId left, SemanticRevisionId right)
        {
            return left.CompareTo(right) < 0;
        }

        /// <summary>
        /// Compares two semantic revision ids to determine which is greater.
        /// </summary>
        /// <param name="left">The left semantic revision id.</param>
        /// <param name="right">The right semantic revision id.</param>
        /// <returns>True if the left semantic revision id is greater than the right.</returns>
        public static bool operator >(SemanticRevisionId left, SemanticRevisionId right)
        {
            return left.CompareTo(right) > 0;
        }

        /// <summary>
        /// Gets the internal id.
        /// </summary>
        public override string ToString()
        {
            // Invariant culture keeps the text the same on every locale, e.g. 1234 is always
            // "1234" with no group separator.
            return _editCount.ToString(NumberFormatInfo.InvariantInfo);
        }
    }
}
