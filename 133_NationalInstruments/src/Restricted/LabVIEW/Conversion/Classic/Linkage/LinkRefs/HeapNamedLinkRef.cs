namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;

    /// <summary>
    /// A class representing any heap named LVLinkRef
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/linker/xnodelinkersupport.cpp#3", Symbol = "HeapNamedLinkRef")]
    internal abstract class HeapNamedLinkRef : HeapLinkRef
    {
    }
}
