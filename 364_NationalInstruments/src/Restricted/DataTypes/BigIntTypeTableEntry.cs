using System;
using System.Text;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataTypes
{
    /// <summary>
    /// Type table entry for BigInt
    /// </summary>
    internal class BigIntTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Initializes a new instance of the BigIntTypeTableEntry class.
        /// </summary>
        /// <param name="factory">Back reference to the type factory</param>
        public BigIntTypeTableEntry(ValriTorFactory factory)
        : base(factory)
        {
        }

        /// <summary>
        /// Gets the ValriTorKind for this type
        /// </summary>
        public override ValriTorKind Kind => ValriTorKind.BigInt;

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            // Dispatch only; the visitor is given the wrapping VisitedValriTor.
            visitor.VisitBigInt(type);
        }

        /// <summary>
        /// Check the non-type properties of this type table entry to see if they are equal to the other type table entry, using structural equality to compare.
        /// </summary>
        /// <param name="other">The type table entry against which to compare.</param>
        /// <returns>If the non-type properties are equal</returns>
        /// <seealso cref="TypeTableEntry.CheckNonTypePropertiesEqual" />
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            // Equality rests on Left alone because Right is always zero here.
            if (other is BigIntTypeTableEntry)
            {
                return Left.Equals(other.Left);
            }
            return false;
        }

        /// <summary>
        /// Check the non-type properties of this type table entry and compare against another to describe what property may be different.
        /// </summary>
        /// <param name="other"> The type table entry against which to compare.</param>
        /// <returns>The description why the two types are different</returns>
        /// <seealso cref="TypeTableEntry.DescribeNonTypePropertyDifference" />
        public override string DescribeNonTypePropertyDifference(TypeTableEntry other)
        {
            StringBuilder sb = new StringBuilder();
            // Only Left can differ, so at most one line is produced.
            if (!Left.Equals(other.Left))
            {
                sb.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Left different: {0} and {1}\n", Left, other.Left));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Get a stable hash code.
        /// </summary>
        /// <returns>A stable hash code.</returns>
        public override int ComputeNonTypePropertiesHashCode()
        {
            // Hash covers the base value and Left only, matching what equality compares.
            return  ComputeValriTorHashCode.ContinueStableHashCodeComputation(
                ComputeValriTorHashCode.BeginHashCodeComputation(base.ComputeNonTypePropertiesHashCode()),
                Left.GetHashCode());
        }

		/// <summary>
		/// Implements Left
		/// </summary>
		public sealed override short Left
		{
			// Left is the sole stored property for this kind.
			get;
			set;
		}

		/// <summary>
		/// Implements Right
		/// </summary>
		public sealed override short Right
		{
			// Right reads as zero; setting it throws InvalidOperationException.
			get { return 0; }
			set { throw new InvalidOperationException(); }
		}
    }
}
