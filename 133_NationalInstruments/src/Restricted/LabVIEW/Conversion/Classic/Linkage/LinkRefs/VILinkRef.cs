using System;
using System.Linq;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Runner;

    /// <summary>
    ///     Represents a VI LinkRef object
    /// </summary>
    internal abstract class VILinkRef : LinkRef
    {
        #region Properties

        /// <summary>
        ///     Gets or sets info about the Type of VI.
        /// </summary>
        public VILinkInfo VILinkInfo
        {
            get;
            set;
        }
    
        #endregion

        #region LinkRef Members

        /// <summary>
        ///     Gets the way that this LinkRef links.
        /// </summary>
        public override DependencyType DependencyType
        {
            get { return DependencyType.Unneeded; }
        }

        /// <summary>
        ///     Determines whether two linkage references are equal
        ///     by looking at their attributes.
        /// </summary>
        /// <param name="other">The other ILinkRef to compare it too.</param>
        /// <returns>whether or not they are equal.</returns>
        public override bool Equals(ILinkRef other)
        {
            VILinkRef otherasVILinkRef = other as VILinkRef;
            return (otherasVILinkRef != null
                && base.Equals(otherasVILinkRef)
                && this.VILinkInfo.Equals(otherasVILinkRef.VILinkInfo));
        }

        /// <summary>
        ///     Restore the link ref from a stream.
        /// </summary>
        /// <param name="reader">
        ///     Stream from which to read the link ref.
        /// </param>
        /// <param name="vi">
        ///     VI being translated.
        /// </param>
        /// <param name="referName">
        ///     The file path, which is not used in this implementation.
        /// </param>
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            base.Unflatten(reader, vi, referName);

            this.VILinkInfo = new VILinkInfo();
            this.VILinkInfo.Unflatten(reader, vi);

            return this;
        }

        #endregion
    }
}
