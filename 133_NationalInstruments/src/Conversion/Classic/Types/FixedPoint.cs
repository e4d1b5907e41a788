using System;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// A fixed point value containing a single flag bit
    /// for overflow status. 64-bits of precision.
    /// </summary>
    public class FixedPoint : IEquatable<FixedPoint>, IGetValriTor
    {
        /// <summary>
        /// The bit mask for the Overflow bit
        /// </summary>
        public const int OverflowStatusMask = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="FixedPoint"/> class.
        /// </summary>
        public FixedPoint()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FixedPoint"/> class.
        /// </summary>
        /// <param name="bits">The bits.</param>
        /// <param name="wordLength">The word length.</param>
        /// <param name="integerWordLength">The integer word length.</param>
        /// <param name="isSigned">if set to <c>true</c> [is signed].</param>
        /// <param name="overflow">if set to <c>true</c> [overflow].</param>
        public FixedPoint(ulong bits, ushort wordLength, int integerWordLength, bool isSigned, bool overflow)
        {
            // The values are stored as given; no range check ties Bits to WordLength.
            Bits = bits;
            WordLength = wordLength;
            IntegerWordLength = integerWordLength;
            IsSigned = isSigned;
            Overflow = overflow;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FixedPoint"/> class.
        /// </summary>
        /// <param name="fixedPoint">The fixed point.</param>
        public FixedPoint(FixedPoint fixedPoint)
        {
            // This copies field by field. All fields are value types, so the copy shares nothing
            // with the source.
            Bits = fixedPoint.Bits;
            WordLength = fixedPoint.WordLength;
            IntegerWordLength = fixedPoint.IntegerWordLength;
            IsSigned = fixedPoint.IsSigned;
            Overflow = fixedPoint.Overflow;
        }

        /// <summary>
        /// Gets the NI type for this constant.
        /// </summary>
        /// <returns>NI type.</returns>
        public ValriTor DataType()
        {
            // The NI type is built from sign and lengths only. Bits and Overflow do not affect it.
            return SolvaNia.Factory.MakeFixedPointSpecifyWordLength(IsSigned, WordLength, IntegerWordLength);
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is signed.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is signed; otherwise, <c>false</c>.
        /// </value>
        public bool IsSigned { get; set; }

        /// <summary>
        /// Gets or sets the length of the word.
        /// </summary>
        /// <value>
        /// The length of the word.
        /// </value>
        public ushort WordLength { get; set; }

        /// <summary>
        /// Gets or sets the length of the integer word.
        /// </summary>
        /// <value>
        /// The length of the integer word.
        /// </value>
        public int IntegerWordLength { get; set; }

        /// <summary>
        /// Gets or sets the bits.
        /// </summary>
        /// <value>
        /// The bits.
        /// </value>
        public ulong Bits { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="FixedPoint"/> has overflow.
        /// </summary>
        /// <value>
        ///   <c>true</c> if overflow; otherwise, <c>false</c>.
        /// </value>
        public bool Overflow { get; set; }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object. </param>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // A non-FixedPoint object becomes null, and the typed Equals rejects it.
            FixedPoint other = obj as FixedPoint;
            return Equals(other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash XORs Bits, both lengths and IsSigned; Overflow does not take part.
            return Bits.GetHashCode() ^
                   IntegerWordLength.GetHashCode() ^
                   WordLength.GetHashCode() ^
                   IsSigned.GetHashCode();
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        public bool Equals(FixedPoint other)
        {
            // A null argument returns false, so Equals(object) can pass through the result of its
            // "as" cast.
            if (other == null)
            {
                return false;
            }

            // Equality compares Bits, both lengths, IsSigned and Overflow.
            return Bits == other.Bits &&
                   IsSigned == other.IsSigned &&
                   WordLength == other.WordLength &&
                   IntegerWordLength == other.IntegerWordLength &&
                   Overflow == other.Overflow;
        }
    }
}
