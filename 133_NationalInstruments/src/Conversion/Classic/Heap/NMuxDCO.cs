using System;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    ///  Corresponds to the class heapNMuxDCO
    /// </summary>
    [ClassID(ClassID.NMuxDCO)]
    public class NMuxDCO : BlockDiagramController
    {
        /// <summary>
        /// Gets or sets the I property.
        /// </summary>
        [HeapTagName(HeapTagName.I)]
        [TagDataType(Restricted.LabVIEW.Conversion.Classic.Core.TagDataType.Int16)]
        public short I { get; set; }
    }
}
