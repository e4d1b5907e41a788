/*
 * Gives the IUseToVI link ref type a concrete class. Reading and equality come unchanged from
 * IUseToVIBaseLinkRef; the class only sets the dependency kind it reports.
 */
namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Runner;

    /// <summary>
    ///     Represents an IUseToVILinkRef object
    /// </summary>
    [LinkRefType(LinkRefType.IUseToVILinkRef)]
    internal class IUseToVILinkRef : IUseToVIBaseLinkRef
    {
        /// <summary>
        /// Always Unneeded, whatever library path or machine alias Unflatten read.
        /// </summary>
        public override DependencyType DependencyType
        {
            get { return DependencyType.Unneeded; }
        }
    }
}
