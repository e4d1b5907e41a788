/*
 * Abstract HeapLinkRef subtype with no members; subclasses inherit HeapLinkRef's reading and
 * dependency behavior unchanged.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/linker/OMLinker.cpp#1", Symbol = "OMHeapToResourceRef")]
    internal abstract class OMHeapToResourceRef : HeapLinkRef
    {
    }
}
