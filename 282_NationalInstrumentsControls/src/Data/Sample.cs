using System.Collections.Generic;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Represents an index and value pair from a data series.
    /// </summary>
    /// <typeparam name="TIndexData">The type of the index.</typeparam>
    /// <typeparam name="TSampleData">The type of the value.</typeparam>
    public struct Sample<TIndexData, TSampleData> : System.IEquatable<Sample<TIndexData, TSampleData>>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Sample{TIndexData,TSampleData}" /> structure.
        /// </summary>
        /// <param name="index">The index of the sample.</param>
        /// <param name="value">The value of the sample.</param>
        public Sample(TIndexData index, TSampleData value) : this()
        {
            // The parameterless constructor call lets the auto-properties be assigned inside a
            // struct constructor under older compilers.
            Index = index;
            Value = value;
        }

        /// <summary>
        /// Gets the index of this sample.
        /// </summary>
        public TIndexData Index { get; }

        /// <summary>
        /// Gets the value of this sample.
        /// </summary>
        public TSampleData Value { get; }

        /// <inheritdoc />
        public override string ToString()
        {
            return "{0}: Index={1}, Value={2}".FormatWithCurrentCulture(GetType().GetDisplayName(), Index, Value);
        }

        /// <inheritdoc />
        public bool Equals(Sample<TIndexData, TSampleData> other)
        {
            // Default comparers route through IEquatable when the type implements it, so struct
            // indexes and values compare without boxing, and null members compare equal to each
            // other.
            return EqualityComparer<TIndexData>.Default.Equals(Index, other.Index) &&
                EqualityComparer<TSampleData>.Default.Equals(Value, other.Value);
        }

        /// <inheritdoc />
        public static bool operator ==(Sample<TIndexData, TSampleData> left, Sample<TIndexData, TSampleData> right)
        {
            return left.Equals(right);
        }

        /// <inheritdoc />
        public static bool operator !=(Sample<TIndexData, TSampleData> left, Sample<TIndexData, TSampleData> right)
        {
            return !(left == right);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return obj is Sample<TIndexData, TSampleData> && Equals((Sample<TIndexData, TSampleData>)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Both fields may be null reference types, so the null-tolerant hash is used instead
            // of GetHashCode.
            int hash = Index.SafeGetHashCode();
            // Shift-and-add multiplies by 33 before mixing in the value, so swapping index and
            // value usually changes the hash; for example a hash of 2 becomes 66 before the XOR.
            hash = (hash << 5) + hash ^ Value.SafeGetHashCode();
            return hash;
        }
    }
}
