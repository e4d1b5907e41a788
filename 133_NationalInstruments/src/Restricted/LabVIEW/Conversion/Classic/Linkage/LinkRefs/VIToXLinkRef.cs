/*
 * Gives VI-to-X link refs a common Unneeded dependency kind. Subclasses such as
 * VIToUDClassAPILinkRef inherit this value unless they override it.
 */
namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Runner;

    /// <summary>
    ///     Represents a VI TO X linkref object
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/UDClass/OMUDClassLinker.cpp#30", Symbol = "VIToXLinkRef")]
    internal abstract class VIToXLinkRef : LinkRef
    {
        public override DependencyType DependencyType
        {
            // A fixed value that depends on no field read from the stream.
            get { return DependencyType.Unneeded; }
        }
    }
}
