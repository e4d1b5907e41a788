using System;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Shared Variable DCO heap class.
    /// </summary>
    [ClassID(ClassID.SharedVariableDCO)]
    public class SharedVariableDCO : BlockDiagramController
    {
        /// <summary>
        /// The index of the terminal within the VIs block digaram to
        /// which this SVDCO is associated.
        /// </summary>
        [HeapTagName(HeapTagName.SharedVariableDCOTermID)]
        [TagDataType(TagDataType.Int32)]
        public int TermID { get; set; }
    }
}
