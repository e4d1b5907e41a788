namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Runner;

    /// <summary>
    ///     Represents a VIToLibLinkRef
    /// </summary>
    [LinkRefType(LinkRefType.VIToLibLinkRef)]
    internal class VIToLibLinkRef : LinkRef
    {
        public override DependencyType DependencyType
        {
            // A library link marks the library as the VI's owner, not as a callee.
            get { return DependencyType.Owner; }
        }
    }
}
