using System;
using System.Text;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataTypes
{
	/// <summary>
	/// Type table entry for UnsignedComplexFixedPoint
	/// </summary>
	internal class UnsignedComplexFixedPointTypeTableEntry : TypeTableEntry
	{
		/// <summary>
		/// Initializes a new instance of the UnsignedComplexFixedPointTypeTableEntry class.
		/// </summary>
		/// <param name="factory">Back reference to the type factory</param>
		public UnsignedComplexFixedPointTypeTableEntry(ValriTorFactory factory)
		: base(factory)
		{
		}

		/// <summary>
		/// Gets the ValriTorKind for this type
		/// </summary>
		public override ValriTorKind Kind => ValriTorKind.UnsignedComplexFixedPoint;

		/// <inheritdoc />
		public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
		{
			// The entry only chooses the visitor method; the visitor is given the wrapping
			// VisitedValriTor.
			visitor.VisitUnsignedComplexFixedPoint(type);
		}

		/// <summary>
		/// Check the non-type properties of this type table entry to see if they are equal to the other type table entry, using structural equality to compare.
		/// </summary>
		/// <param name="other">The type table entry against which to compare.</param>
		/// <returns>If the non-type properties are equal</returns>
		/// <seealso cref="TypeTableEntry.CheckNonTypePropertiesEqual" />
		public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
		{
			// Only this exact entry class can match, so unsigned complex fixed-point never equals
			// real or signed variants with equal Left and Right.
			if (other is UnsignedComplexFixedPointTypeTableEntry)
			{
				// Right and Left must both match; Right is tested first.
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
			// Each mismatching property appends one line; when both agree the result is empty.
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
	        // Right is hashed before Left; reordering would change every stable hash code
	        // produced.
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
			// Any short value is stored unchecked and used directly by equality and hashing.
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
