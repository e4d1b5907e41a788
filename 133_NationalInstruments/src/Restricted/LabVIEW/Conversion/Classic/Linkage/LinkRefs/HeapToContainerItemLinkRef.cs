namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;

    /// <summary>
    /// A class representing any LVLinkRef that is a heap named LVLinkRef that is a containerized item
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/linker/xnodelinkersupport.cpp#3", Symbol = "HeapToContainerItemLinkRef")]
    internal abstract class HeapToContainerItemLinkRef : HeapNamedLinkRef
    {
    }
}
