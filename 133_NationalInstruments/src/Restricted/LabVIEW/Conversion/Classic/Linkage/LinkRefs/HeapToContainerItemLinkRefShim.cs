namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;

    /// <summary>
    /// A class representing any LVLinkRef that is a heap named LVLinkRef that is a containerized item.  This class exists because
    /// Otherwise, some derived classes that would otherwise derive from that are written to derive from
    /// HeapToCItmLinkRefShim, which was a machine generated holder statement for HeapNamedLinkRef that was later stripped of most
    /// of its functionality.  It is here to reproduce as much of the previous code structure as possible.
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/linker/xnodelinkersupport.cpp#3", Symbol = "HeapToContainerItemLinkRefShim")]
    internal abstract class HeapToContainerItemLinkRefShim : HeapToContainerItemLinkRef
    {
    }
}
