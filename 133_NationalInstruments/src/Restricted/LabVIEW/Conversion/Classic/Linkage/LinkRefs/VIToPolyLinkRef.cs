namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Runner;

    /// <summary>
    ///     Represents a VIToPolyLinkRef
    /// </summary>
    [LinkRefType(LinkRefType.VIToPolyLinkRef)]
    internal class VIToPolyLinkRef : VILinkRef
    {
    }
}
