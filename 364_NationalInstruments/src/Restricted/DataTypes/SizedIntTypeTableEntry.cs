using System;
using System.Text;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataTypes
{
    /// <summary>
    /// Type table entry for SizedInt
    /// </summary>
    internal class SizedIntTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Initializes a new instance of the SizedIntTypeTableEntry class.
        /// </summary>
        /// <param name="factory">The type factory.</param>
        public SizedIntTypeTableEntry(ValriTorFactory factory)
        : base(factory)
        {
        }

        /// <summary>
        /// Gets the ValriTorKind for this type
        /// </summary>
        public override ValriTorKind Kind => ValriTorKind.SizedInt;

        /// <inheritdoc />
        public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
        {
            // Dispatch only; the visitor is handed the wrapping VisitedValriTor.
            visitor.VisitSizedInt(type);
        }

        /// <summary>
        /// Check the non-type properties of this type table entry to see if they are equal to the other type table entry, using structural equality to compare.
        /// </summary>
        /// <param name="other">The type table entry against which to compare.</param>
        /// <returns>If the non-type properties are equal</returns>
        /// <seealso cref="TypeTableEntry.CheckNonTypePropertiesEqual" />
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            // Only Left takes part in equality because Right is fixed at zero for this kind.
            if (other is SizedIntTypeTableEntry)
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
            // Right is never described since it cannot differ between two entries of this class.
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
            // Only Left is folded into the hash, in line with equality leaving Right out.
            return  ComputeValriTorHashCode.ContinueStableHashCodeComputation(
                ComputeValriTorHashCode.BeginHashCodeComputation(base.ComputeNonTypePropertiesHashCode()),
                Left.GetHashCode());
        }

		/// <summary>
		/// Implements Left
		/// </summary>
		public sealed override short Left
		{
			// Left is the only settable size value for this kind.
			get;
			set;
		}

		/// <summary>
		/// Implements Right
		/// </summary>
		public sealed override short Right
		{
			// Right always reads zero and any attempt to set it throws InvalidOperationException.
			get { return 0; }
			set { throw new InvalidOperationException(); }
		}
    }
}
