using System.Collections.Generic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <include file='../../doc/doc.xml' path='doc/class[@name="RightController"]/*' />
    [ClassID(ClassID.RightController)]
    public abstract class RightController : BlockDiagramController
    {
        /// <include file='../../doc/doc.xml' path='doc/member[@name="TableOffset"]/*' />
        [HeapTagName(HeapTagName.TableOffset)]
        [TagDataType(TagDataType.Int32)]
        public int TableOffset { get; set; }
        /// <include file='../../doc/doc.xml' path='doc/member[@name="LeftControllers"]/*' />
        [HeapTagName(HeapTagName.LeftShiftRegisters)]
        [TagDataType(TagDataType.List)]
        public List<LeftController> LeftControllers { get; } = new List<LeftController>();
    }
}
