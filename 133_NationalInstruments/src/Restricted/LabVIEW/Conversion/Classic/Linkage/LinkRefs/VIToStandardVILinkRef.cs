namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Runner;

    /// <summary>
    ///     Represents a VIToStandardVILinkRef object
    /// </summary>
    [LinkRefType(LinkRefType.VIToStandardVILinkRef)]
    internal class VIToStandardVILinkRef : VIToInlineSignatureLinkRef
    {
    }
}
