/*
 * Maps the VIToCustomControl link ref type onto VILinkRef's reading and equality, but marks the
 * link as a Compile dependency.
 */
namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Runner;

    /// <summary>
    ///     Represents an VIToCustomControlLinkRef object
    /// </summary>
    [LinkRefType(LinkRefType.VIToCustomControlLinkRef)]
    internal class VIToCustomControlLinkRef : VILinkRef
    {
        public override DependencyType DependencyType
        {
            // Replaces the Unneeded value that VILinkRef reports, so this subclass counts as a
            // Compile dependency.
            get { return DependencyType.Compile; }
        }
    }
}
