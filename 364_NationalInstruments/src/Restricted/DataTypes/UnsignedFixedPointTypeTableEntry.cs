using System;
using System.Text;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.DataTypes
{
	/// <summary>
	/// Type table entry for UnsignedFixedPoint
	/// </summary>
	internal class UnsignedFixedPointTypeTableEntry : TypeTableEntry
	{
		/// <summary>
		/// Initializes a new instance of the UnsignedFixedPointTypeTableEntry class.
		/// </summary>
		/// <param name="factory">Back reference to the type factory</param>
		public UnsignedFixedPointTypeTableEntry(ValriTorFactory factory)
		: base(factory)
		{
		}

		/// <summary>
		/// Gets the ValriTorKind for this type
		/// </summary>
		public override ValriTorKind Kind => ValriTorKind.UnsignedFixedPoint;

		/// <inheritdoc />
		public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
		{
			// The entry only selects the visitor method; the visitor receives the wrapping
			// VisitedValriTor.
			visitor.VisitUnsignedFixedPoint(type);
		}

		/// <summary>
		/// Check the non-type properties of this type table entry to see if they are equal to the other type table entry, using structural equality to compare.
		/// </summary>
		/// <param name="other">The type table entry against which to compare.</param>
		/// <returns>If the non-type properties are equal</returns>
		/// <seealso cref="TypeTableEntry.CheckNonTypePropertiesEqual" />
		public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
		{
			// Only another UnsignedFixedPointTypeTableEntry can match, so signed or complex
			// entries with the same Left and Right stay distinct.
			if (other is UnsignedFixedPointTypeTableEntry)
			{
				// Both Right and Left must agree; Left is checked only once Right matches.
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
			// Differences are listed one per line; an empty string means no difference was found.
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
	        // The fold order base, Right, Left has to stay the same so stored hash codes keep
	        // matching.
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
			// Stored as is with no range check; equality and hashing read these values directly.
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
