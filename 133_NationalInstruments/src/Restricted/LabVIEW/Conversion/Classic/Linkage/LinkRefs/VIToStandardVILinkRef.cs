namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Runner;
    using CC = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers.CconParser;

    /// <summary>
    ///     Represents a VIToStandardVILinkRef object
    /// </summary>
    [LinkRefType(LinkRefType.VIToStandardVILinkRef)]
    internal class VIToStandardVILinkRef : VIToInlineSignatureLinkRef
    {
    }
}
