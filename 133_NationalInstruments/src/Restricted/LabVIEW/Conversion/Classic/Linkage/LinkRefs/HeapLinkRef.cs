/*
 * Abstract, empty base that groups heap-side link refs under LinkRef without adding behavior.
 */
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/linker/HeapLinker.cpp#14", Symbol = "HeapLinkRef")]
    internal abstract class HeapLinkRef : LinkRef { }
}
