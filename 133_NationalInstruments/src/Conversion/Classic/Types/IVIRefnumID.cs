using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Stores an IVI refnum id
    /// </summary>
    public class IVIRefnumID : IORefnumID
    {
        /// <summary>
        /// The list is created once and has no setter; callers add subtypes in place.
        /// </summary>
        private List<IVIRefnumIDSubType> subTypes = new List<IVIRefnumIDSubType>();

        /// <summary>
        /// Gets the subtypes of IVI refnum subtypes
        /// </summary>
        public List<IVIRefnumIDSubType> SubTypes { get { return subTypes; } }
    }
}
