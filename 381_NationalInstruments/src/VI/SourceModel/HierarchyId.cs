namespace NationalInstruments.VI.SourceModel
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using NationalInstruments.Core;

    /// <summary>
    /// Represents hierarchy ID for an item.
    /// </summary>
    /// <remarks>
    /// <para>
    /// A hierarchy ID of an item identified the palette hierarchy hints of that item uniquely. The hierarhy ID is 
    /// a collection of collection of bytes. Each collection correspond to a set of hierarchy hints. The bytes correspond 
    /// to the hint encoding : for example for the hint <c>Hierarchy.Dataflow.Math.NumericPrimitives.Arithmetic</c> the hint bytes are
    /// <c>1.43.40</c>. The index of the byte within a particular collection denotes the depth of the hint in the hierarchy hints. The bytes 
    /// are collected from all the matching hints for an item, and then sorted. The resultant array of byte collection represent the hint id in
    /// its entirety. Having this as an identifier to denote an item within a palette does not work well because of the complexity involved
    /// and the facts that as new hint bytes are added items will get repositioned. We introduce this as a evolving mechanism through which
    /// we are trying to use this as a way to identify existing items within a LabVIEW palette and to dynamically update the item positions.
    /// Please see the implementation of <see cref="NationalInstruments.VI.SourceModel.PrimitiveInfo.ExtractHierarchyId(System.Collections.Generic.IEnumerable{NationalInstruments.SourceModel.Hints.IHierarchyHintMarker},string)"/>
    /// for details on how this is going to be used within the VI ecosystem.
    /// </para>
    /// </remarks>
    public class HierarchyId
    {
        /// <summary>
        /// Each inner list is one set of hint bytes, and their order takes part in equality through
        /// HierarchyIdsString.
        /// </summary>
        private readonly List<List<byte>> _hierarchyIds;

        /// <summary>
        /// Initializes a new instance of the <see cref="HierarchyId"/> class.
        /// </summary>
        /// <param name="hierarchyIds">The hierarchy ids which from which the hierarchy id will be constructed.</param>
        public HierarchyId(IEnumerable<IEnumerable<byte>> hierarchyIds)
        {
            _hierarchyIds = new List<List<byte>>();

            foreach (var hierarchyId in hierarchyIds)
            {
                // Each sequence is copied into a new list, so later changes to the caller's
                // sequences do not alter this id.
                _hierarchyIds.Add(new List<byte>(hierarchyId));
            }
        }

        /// <summary>
        /// Gets the hierarchy ids which together will represent the actual hierarchy id.
        /// </summary>
        /// <value>
        /// The collection of hierarchy ids.
        /// </value>
        public IEnumerable<IEnumerable<byte>> HierarchyIds
        {
            get { return _hierarchyIds; }
        }

        /// <summary>
        /// Gets a string representation of the hierarchy ids.
        /// </summary>
        /// <value>
        /// The string representation of the hierarchy ids.
        /// </value>
        /// <remarks>This is used for efficiency purpose in case of equality check and hash code calculation.</remarks>
        public string HierarchyIdsString
        {
            get
            {
                // The field is readonly and assigned in the constructor, so this branch does not
                // run for objects built through that constructor.
                if (_hierarchyIds == null)
                {
                    return string.Empty;
                }

                StringBuilder builder = new StringBuilder();
                foreach (var hintBytes in HierarchyIds)
                {
                    // The bytes are written as dot-separated numbers only to form a comparable key, and ";" ends
                    // each set so the boundaries stay distinct: for example {1,43} and {40} differ
                    // from {1} and {43,40}.
                    builder.Append(string.Join(".", hintBytes));
                    builder.Append(";");
                }

                return builder.ToString();
            }
        }

        /// <summary>
        /// Returns the hash code for the object. This is mandatory to implement since we are overriding the equality operator.
        /// </summary>
        /// <returns>The hash code of the object.</returns>
        public override int GetHashCode()
        {
            // Hashing the same string that Equals compares keeps equal ids giving equal hash
            // codes.
            return HierarchyIdsString.GetHashCode();
        }

        /// <summary>
        /// Used to check for equality between this object and the passed in parameter.
        /// </summary>
        /// <param name="obj">The object against which to check the current instance for equality..</param>
        /// <returns>Returns <see langword="true"/> if both represent the exact same object.</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is HierarchyId))
            {
                return false;
            }

            return Equals((HierarchyId)obj);
        }

        /// <summary>
        /// Used to check for equality between this object and the passed in parameter.
        /// </summary>
        /// <param name="other">The <see cref="HierarchyId" /> instance against which to check the current instance for equality..</param>
        /// <returns>Returns <see langword="true" /> if both represent the exact same object.</returns>
        public bool Equals(HierarchyId other)
        {
            // Equality is by content, using the string key, not by reference, and a null argument
            // always gives false.
            return !ReferenceEquals(other, null) && HierarchyIdsString == other.HierarchyIdsString;
        }

        /// <summary>
        /// Returns a value which indicates if the two objects are equal.
        /// </summary>
        /// <param name="hierarchyId1">The first <see cref="HierarchyId"/> instance to compare.</param>
        /// <param name="hierarchyId2">The second <see cref="HierarchyId"/> instance to compare.</param>
        /// <returns>
        /// Returns <see langword="true"/> if the two instances are equal.
        /// Otherwise, returns <see langword="false"/>.
        /// </returns>
        public static bool operator ==(HierarchyId hierarchyId1, HierarchyId hierarchyId2)
        {
            // Two null references count as equal, and a null against a non-null never does.
            if (ReferenceEquals(hierarchyId1, null))
            {
                return ReferenceEquals(hierarchyId2, null);
            }

            return hierarchyId1.Equals(hierarchyId2);
        }

        /// <summary>
        /// Returns a value which indicates if the two objects are not equal.
        /// </summary>
        /// <param name="hierarchyId1">The first <see cref="HierarchyId"/> instance to compare.</param>
        /// <param name="hierarchyId2">The second <see cref="HierarchyId"/> instance to compare.</param>
        /// <returns>
        /// Returns <see langword="true"/> if the two instances are not equal.
        /// Otherwise, returns <see langword="false"/>.
        /// </returns>
        public static bool operator !=(HierarchyId hierarchyId1, HierarchyId hierarchyId2)
        {
            // This is the exact negation of the == operator, including its null handling.
            if (ReferenceEquals(hierarchyId1, null))
            {
                return !ReferenceEquals(hierarchyId2, null);
            }

            return !hierarchyId1.Equals(hierarchyId2);
        }
    }
}
