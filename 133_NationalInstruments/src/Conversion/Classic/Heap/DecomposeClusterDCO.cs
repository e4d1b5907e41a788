using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

using Types = NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents an Decompose and Recompose block diagram controller that records the index of its cluster element.
    /// </summary>
    [ClassID(ClassID.DecomposeClusterDCO)]
    public class DecomposeClusterDCO : BlockDiagramController
    {
        /// <summary>
        /// Gets the index related to each controller.
        /// </summary>
        [HeapTagName(HeapTagName.Index)]
        [TagDataType(TagDataType.Int16)]
        public short Index { get; set; }
    }
}
