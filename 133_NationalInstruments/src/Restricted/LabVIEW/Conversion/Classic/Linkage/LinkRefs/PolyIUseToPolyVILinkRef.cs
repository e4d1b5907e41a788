namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Runner;

    /// <summary>
    ///     Represents a PolyIUseToPolyVILinkRef object
    /// </summary>
    [LinkRefType(LinkRefType.PolyIUseToPolyVILinkRef)]
    internal class PolyIUseToPolyVILinkRef : HeapToVILinkRef
    {
    }
}
