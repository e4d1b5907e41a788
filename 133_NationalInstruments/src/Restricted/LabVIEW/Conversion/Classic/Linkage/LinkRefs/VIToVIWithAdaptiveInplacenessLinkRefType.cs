namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Runner;

    /// <summary>
    /// Represents a VIToVIWithAdaptiveInplacenessLinkRef
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/linker/linker.cpp#27", Symbol = "VIToAdaptiveVILinkRefUnFlatten")]
    [LinkRefType(LinkRefType.VIToVIWithAdaptiveInplacenessLinkRef)]
    internal class VIToVIWithAdaptiveInplacenessLinkRefType : VILinkRef
    {
    }
}
