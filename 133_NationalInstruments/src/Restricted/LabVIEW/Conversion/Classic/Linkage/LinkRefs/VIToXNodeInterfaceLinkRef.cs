/*
 * Reads a link to an XNode interface. The LinkRef fields come first, then a GInterfaceLinkInfo.
 * Equality adds a comparison of that info to LinkRef's check, and the dependency kind is fixed as
 * Unneeded.
 */
using System;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Runner;
    
    /// <summary>
    ///     Represents a VIToXNodeInterfaceLinkRef.
    /// </summary>
    [LinkRefType(LinkRefType.VIToXNodeInterfaceLinkRef)]
    internal class VIToXNodeInterfaceLinkRef : LinkRef
    {
        #region Properties

        /// <summary>
        /// Gets or sets the info for the GInterface
        /// </summary>
        public GInterfaceLinkInfo GInterfaceLinkInfo
        {
            get;
            set;
        }

        public override DependencyType DependencyType
        {
            get { return DependencyType.Unneeded; }
        }

        #endregion

        /// <summary>
        /// Calls Equals on the other ref's GInterfaceLinkInfo. That info must already be set, which
        /// Unflatten does, before two of these refs are compared.
        /// </summary>
        public override bool Equals(ILinkRef other)
        {
            VIToXNodeInterfaceLinkRef otherAsVIToGInterfaceLinkref = other as VIToXNodeInterfaceLinkRef;
            // The base check runs first, so refs that differ in their LinkRef fields never reach
            // the GInterfaceLinkInfo comparison.
            return (otherAsVIToGInterfaceLinkref != null
                && base.Equals(otherAsVIToGInterfaceLinkref)
                && otherAsVIToGInterfaceLinkref.GInterfaceLinkInfo.Equals(this.GInterfaceLinkInfo));
        }

        /// <summary>
        /// The base fields are read before GInterfaceLinkInfo because that is their order in the
        /// stream. Each call creates a new info object.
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
