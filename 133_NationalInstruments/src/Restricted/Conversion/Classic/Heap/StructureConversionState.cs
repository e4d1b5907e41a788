using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// Class to maintain the required information pertaining to Structures.
    /// </summary>
    internal class StructureConversionState
    {
        /// <summary>
        /// Gets or sets the <see cref="Structure"/> that was created/mutated during conversion.
        /// </summary>
        /// <value>
        /// This property is not to be set until the conversion of this <see cref="Structure"/> is complete, so it is null during conversion.
        /// </value>
        public Structure ConvertedStructure { get; set; }
    }
}
