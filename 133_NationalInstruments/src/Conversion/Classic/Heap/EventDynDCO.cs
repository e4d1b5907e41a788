using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Dynamic event controller that stores a reference to the object on its other side, read from
    /// the OtherSide heap tag.
    /// </summary>
    [ClassID(ClassID.EventDynDCO)]
    public class EventDynDCO : BlockDiagramController
    {
        /// <summary>
        /// Gets or sets the object on the other side.
        /// </summary>
        [HeapTagName(HeapTagName.OtherSide)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject OtherSide { get; set; }
    }
}
