/*
 * Binds the dynamic shared variable DCO class ID to a block diagram controller with one stored
 * value, a 32-bit terminal ID. It derives from BlockDiagramController, not
 * SharedVariableDynamicBase, so it carries no resource ID.
 */
using NationalInstruments;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.SharedVariableDynamicDCO)]
    [ClassicSource("//labview/branches/2013/dev/source/variable/dynamic/SharedVariableDynamicDCO.cpp#1", Symbol = "SharedVariableDynamicDCO")]
    public class SharedVariableDynamicDCO : BlockDiagramController
    {
        #region Properties
        [HeapTagName(HeapTagName.SharedVariableDCOTermID)]
        [TagDataType(TagDataType.Int32)]
        public int TerminalId { get; set; }
        #endregion
    }
}
