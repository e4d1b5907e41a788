using System;
using System.Collections.Generic;
using System.Text;
using NationalInstruments.DataTypes;


namespace NationalInstruments.Restricted.DataTypes
{
    /// <summary>
    /// Type table entry for the different generic types
    /// </summary>
    internal class GenericTypeTableEntry : TypeTableEntry
	{
        /// <summary>
        /// One shared empty list returned while no constraints are set, so readers never see null.
        /// </summary>
        private static readonly IReadOnlyCollection<ValriTor> _emptyConstraints = new List<ValriTor>();
        private IReadOnlyCollection<ValriTor> _constraints;
        
        /// <summary>
		/// Initializes a new instance of GenericTypeTableEntry class.
		/// </summary>
		/// <param name="factory">
		/// Back reference to the type factory
		/// </param>
		public GenericTypeTableEntry(ValriTorFactory factory)
		 : base(factory)
		{
		}
		
		/// <summary>
		/// Gets the ValriTorKind for this type
		/// </summary>
		public override ValriTorKind Kind => ValriTorKind.Generic;

	    /// <summary>
		/// Accepts a visitor
		/// </summary>
		/// <param name="type">The VisitedValriTor</param>
		/// <param name="visitor">The visitor to accept</param>
		public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
		{
			// Dispatch only; the visitor receives the wrapping VisitedValriTor.
			visitor.VisitGeneric(type);
		}

		/// <summary>
		/// Check the non-type properties of this type table entry to see if they are equal to the other type table entry, using
		///  structural equality to compare.
		/// </summary>
		/// <param name="other">Type table entry against which to compare</param>
		/// <returns>
		/// If the non-type properties are equal
		/// </returns>
		/// <seealso cref="TypeTableEntry.CheckNonTypePropertiesEqual" />
		public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
		{
		    // Two null names count as equal, a null and a non-null name do not, and constraints
		    // play no part in equality.
		    return other is GenericTypeTableEntry && 
		           (GenericName == null && other.GenericName == null ||
		            (GenericName != null && other.GenericName != null && GenericName.Equals(other.GenericName)));
		}

		/// <summary>
		/// Check the non-type properties of this type table entry and compare against another to describe what property
		/// may be different.
		/// </summary>
		/// <param name="other">Type table entry against which to compare</param>
		/// <returns>The desciption why the two types are different</returns>
		/// <seealso cref="TypeTableEntry.DescribeNonTypePropertyDifference" />
		public override string DescribeNonTypePropertyDifference(TypeTableEntry other)
		{
			var builder = new StringBuilder();

            // Null names are handled before Equals so a null on either side never calls a method
            // on null and is reported as the literal "null".
            if (GenericName == null)
            {
                if (other.GenericName != null)
                {
                    builder.Append(
                        string.Format(
                            System.Globalization.CultureInfo.InvariantCulture,
                            "GenericName different: null and {0}\n", other.GenericName));
                }
            }
            else if (other.GenericName == null)
            {
                builder.Append(
                    string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "GenericName different: {0} and null\n", GenericName));
            }
            else if (!GenericName.Equals(other.GenericName))
            {
                builder.Append(
                    string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "GenericName different: {0} and {1}\n", GenericName, other.GenericName));
            }

            return builder.ToString();
		}

        /// <summary>
        /// Get a stable hash code.
        /// </summary>
        /// <returns>A stable hash code.</returns>
	    public override int ComputeNonTypePropertiesHashCode()
	    {
	        // A null GenericName adds nothing, so every unnamed generic hashes to the base value
	        // alone, which agrees with null names comparing equal.
	        var hashCode = ComputeValriTorHashCode.BeginHashCodeComputation(base.ComputeNonTypePropertiesHashCode());

	        if (GenericName != null)
	        {
	            hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, GenericName.GetHashCode());
            }
	        
	        return hashCode;
	    }

		/// <summary>
		/// Implements GenericName
		/// </summary>
		public sealed override string GenericName
		{
			get;
            set;
		}

        /// <summary>
        /// Implements Constraints
        /// </summary>
        public sealed override IReadOnlyCollection<ValriTor> Constraints
        {
            get
            {
                // Setting Constraints to null falls back to the shared empty list instead of
                // returning null.
                if (_constraints != null)
                {
                    return _constraints;
                }
                return _emptyConstraints;
            }
            set { _constraints = value; }
        }
    }
}
