using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Core;

namespace NationalInstruments.Conversion.Classic.FileTypes.ClassFiles
{
    /// <summary>
    /// The scope of an LVClass property attribute, method attribute, or VI private data.
    /// </summary>
    public enum AccessScope
    {
        /// <summary>
        /// No attribute is specified.
        /// </summary>
        None = 0,
        /// <summary>
        /// Public access.
        /// </summary>
        Public = 1,
        /// <summary>
        /// Private access.
        /// </summary>
        Private = 2,
        /// <summary>
        /// Protected access.
        /// </summary>
        Protected = 3,
        /// <summary>
        /// Community access.
        /// </summary>
        Community = 4
    }
}
