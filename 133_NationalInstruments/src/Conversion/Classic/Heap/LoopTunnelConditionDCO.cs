/*
 * Binds a class ID to a block diagram controller whose only stored value is a loop tunnel held as
 * a scoped object.
 */
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.LoopTunnelConditionalDCO)]
    [ClassicSource("//labview/branches/2013/dev/source/heapobjs/LpTunConditionDCO.cpp#5", Symbol = "LpTunConditionDCO")]
    public class LoopTunnelConditionDCO : BlockDiagramController
    {
        #region Properties
        /// <summary>
        /// Holds the LoopTunnel object read under the LpTunDCO tag.
        /// </summary>
        [TagDataType(TagDataType.ScopedObject)]
        [HeapTagName(HeapTagName.LpTunDCO)]
        public LoopTunnel HistoryType { get; set; }
        
        #endregion
    }
}
