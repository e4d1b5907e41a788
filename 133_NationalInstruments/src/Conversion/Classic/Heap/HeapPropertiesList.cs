using System.Collections.Generic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// The list of heap properties of a heap class.
    /// </summary>
    public class HeapPropertiesList : List<HeapProperty>, IValidTags
    {
        /// <summary>
        /// Determines whether a property with the given tag exists.
        /// </summary>
        /// <param name="tagID">The tag ID.</param>
        /// <returns><c>true</c> if the tag exists; otherwise, <c>false</c>.</returns>
        public bool HasTag(int tagID)
        {
            // The tag ID is compared against the integer value of the HeapTagName enum; this is a
            // linear scan over the list.
            return Exists(property => (int)property.Name == tagID);
        }
    }
}
