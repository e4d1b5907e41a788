/*
 * Reads an XControl interface link. The plain LinkRef fields come first, then a
 * GInterfaceLinkInfo. The class overrides neither Equals nor DependencyType, so comparison and
 * dependency kind are the LinkRef ones and GInterfaceLinkInfo takes no part in equality.
 */
using NationalInstruments.Conversion.Classic;
namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Runner;

    /// <summary>
    ///     Represents a VIToXControlInterfaceRef.
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/diagram/LinkStash.cpp#9", Symbol = "VIToXCtlInterfaceRef")]
    [LinkRefType(LinkRefType.VIToXControlInterfaceRef)]
    internal class VIToXControlInterfaceRef : LinkRef
    {
        /// <summary>
        /// Gets or sets the info for the GInterface
        /// </summary>
        public GInterfaceLinkInfo GInterfaceLinkInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Each call creates a new GInterfaceLinkInfo. The base fields are read first because they
        /// come first in the stream.
        /// </summary>
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            base.Unflatten(reader, vi, referName);

            this.GInterfaceLinkInfo = new GInterfaceLinkInfo();
            this.GInterfaceLinkInfo.Unflatten(reader);

            return this;
        }
    }
}
