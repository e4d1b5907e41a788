using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{
    /// <summary>
    /// All the possible attributes that a tag can have.
    /// </summary>
    public enum TagAttributeName
    {
        /// <summary>
        /// The ClassID for classes.
        /// </summary>
        Class = -2,

        /// <summary>
        /// The UID for stock objects.
        /// </summary>
        UID = -3,

        /// <summary>
        /// The UID for stock objects.
        /// </summary>
        StockObject = -4,

        /// <summary>
        /// The specified length of an array object.
        /// This is non-zero only if the tag has a variable length.
        /// This is 0 if the array length is zero or if the array has a fixed length.
        /// </summary>
        ArrayLength = -5,

        /// <summary>
        /// The original index in a compaction table, used mostly for compactPointers.
        /// </summary>
        ArrayIndex = -6,

        /// <summary>
        /// The addr of the original object, only used when saving a DFSrc.
        /// </summary>
        StockSource = -7
    }
}
