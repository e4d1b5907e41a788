/*
 * A sequence tunnel that also keeps its outer and inner mate objects from the OuterMate and
 * InnerMate tags; InnterMate holds the inner one.
 */
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    [ClassID(ClassID.MatedSequenceTunnel)]
    public class MatedSequenceTunnel : SequenceTunnel
    {
        [HeapTagName(HeapTagName.OuterMate)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject OuterMate { get; set; }
        [HeapTagName(HeapTagName.InnerMate)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject InnterMate { get; set; }
    }
}
