using System;
using System.Text;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataTypes
{
	/// <summary>
	/// Type table entry for BigComplexFixedPoint
	/// </summary>
	internal class BigComplexFixedPointTypeTableEntry : TypeTableEntry
	{
		/// <summary>
		/// Initializes a new instance of the BigComplexFixedPointTypeTableEntry class.
		/// </summary>
		/// <param name="factory">Back reference to the type factory</param>
		public BigComplexFixedPointTypeTableEntry(ValriTorFactory factory)
		: base(factory)
		{
		}

		/// <summary>
		/// Gets the ValriTorKind for this type
		/// </summary>
		public override ValriTorKind Kind => ValriTorKind.BigComplexFixedPoint;

		/// <inheritdoc />
		public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
		{
			// The entry only decides which visitor method runs; the visitor gets the wrapping
			// VisitedValriTor, not this entry.
			visitor.VisitBigComplexFixedPoint(type);
		}

		/// <summary>
		/// Check the non-type properties of this type table entry to see if they are equal to the other type table entry, using structural equality to compare.
		/// </summary>
		/// <param name="other">The type table entry against which to compare.</param>
		/// <returns>If the non-type properties are equal</returns>
		/// <seealso cref="TypeTableEntry.CheckNonTypePropertiesEqual" />
		public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
		{
			// An entry of any other class never matches, even if its Left and Right happen to
			// agree, so kinds with the same shape stay distinct.
			if (other is BigComplexFixedPointTypeTableEntry)
			{
				// Right is compared first and Left only if Right matches; both must agree for the
				// entries to be equal.
				if (Right.Equals(other.Right))
				{
					return Left.Equals(other.Left);
				}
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
			// Each differing property adds its own line, so an empty result means both Right and
			// Left match.
			if (!Right.Equals(other.Right))
			{
				sb.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Right different: {0} and {1}\n", Right, other.Right));
			}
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
	        // Right is folded in before Left, so the order here must stay fixed for hash codes to
	        // remain stable across runs and stores.
	        return  ComputeValriTorHashCode.ContinueStableHashCodeComputation(
	            ComputeValriTorHashCode.ContinueStableHashCodeComputation(
	                ComputeValriTorHashCode.BeginHashCodeComputation(base.ComputeNonTypePropertiesHashCode()),
	                Right.GetHashCode()), Left.GetHashCode());
	    }

		/// <summary>
		/// Implements Left
		/// </summary>
		public sealed override short Left
		{
			// Left and Right are plain stored values with no range check; any short is accepted.
			get;
			set;
		}

		/// <summary>
		/// Implements Right
		/// </summary>
		public sealed override short Right
		{
			get;
			set;
		}
	}
}
