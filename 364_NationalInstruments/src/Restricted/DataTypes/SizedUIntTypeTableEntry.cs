using System;
using System.Text;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataTypes
{
    /// <summary>
    /// Type table entry for SizedUInt
    /// </summary>
    internal class SizedUIntTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Initializes a new instance of the SizedUIntTypeTableEntry class.
        /// </summary>
        /// <param name="factory">Back reference to the type factory</param>
        public SizedUIntTypeTableEntry(ValriTorFactory factory)
        : base(factory)
        {
        }

        /// <summary>
        /// Gets the ValriTorKind for this type
        /// </summary>
        public override ValriTorKind Kind => ValriTorKind.SizedUInt;

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            // Dispatch only; the visitor receives the wrapping VisitedValriTor.
            visitor.VisitSizedUInt(type);
        }

        /// <summary>
        /// Check the non-type properties of this type table entry to see if they are equal to the other type table entry, using structural equality to compare.
        /// </summary>
        /// <param name="other">The type table entry against which to compare.</param>
        /// <returns>If the non-type properties are equal</returns>
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            // Only Left is compared since Right is fixed at zero for this kind.
            if (other is SizedUIntTypeTableEntry)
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
            // At most one line is produced, because Right cannot differ.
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
            // Only Left joins the hash, matching what equality compares.
            return  ComputeValriTorHashCode.ContinueStableHashCodeComputation(
                ComputeValriTorHashCode.BeginHashCodeComputation(base.ComputeNonTypePropertiesHashCode()),
                Left.GetHashCode());
        }

		/// <summary>
		/// Implements Left
		/// </summary>
		public sealed override short Left
		{
			// Left is the only stored value for this kind.
			get;
			set;
		}

		/// <summary>
		/// Implements Right
		/// </summary>
		public sealed override short Right
		{
			// Right always reads zero and throws InvalidOperationException when set.
			get { return 0; }
			set { throw new InvalidOperationException(); }
		}
	}
}
