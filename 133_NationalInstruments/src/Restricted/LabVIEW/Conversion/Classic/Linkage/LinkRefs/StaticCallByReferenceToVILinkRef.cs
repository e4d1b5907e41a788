/*
 * Binds the StaticCallByReferenceToVI link ref type to IUseToVIBaseLinkRef. It reads the library
 * path and machine alias and compares them the same way as IUseToVILinkRef, and it also reports an
 * Unneeded dependency.
 */
namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Runner;

    /// <summary>
    ///     Represents a StaticCallByReferenceToVILinkRef.
    /// </summary>
    [LinkRefType(LinkRefType.StaticCallByReferenceToVILinkRef)]
    internal class StaticCallByReferenceToVILinkRef : IUseToVIBaseLinkRef
    {
        #region LinkRef Members

        /// <summary>
        ///     Gets the way that this LinkRef links.
        /// </summary>
        public override DependencyType DependencyType
        {
            // A fixed value that depends on no field read from the stream.
            get { return DependencyType.Unneeded; }
        }

        #endregion
    }
}
