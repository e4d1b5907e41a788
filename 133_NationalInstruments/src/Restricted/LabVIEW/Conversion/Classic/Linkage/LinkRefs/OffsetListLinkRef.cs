using System;
using System.Linq;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;

    /// <summary>
    ///     Represents a <see cref="LinkRef"/> object whose link 
    ///     information contains a list of individual objects.
    /// </summary>
    internal abstract class OffsetListLinkRef : TypedHeapLinkRef, IOffsetList
    {
        #region Properties

        /// <summary>
        ///     Gets a list of object ids.
        /// </summary>
        public HeapObjectIdCollection ObjectIds
        {
            get;
        } = new HeapObjectIdCollection();

        #endregion

        #region LinkRef Members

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
            // The clear comes before the read, so the ids from an earlier Unflatten don't remain
            // alongside the new ones.
            this.ObjectIds.Clear();
            this.ObjectIds.Unflatten(reader);
            
            return this;
        }

        /// <summary>
        ///     Determines whether two linkage references are equal
        ///     by looking at their attributes.
        /// </summary>
        /// <param name="other">The other ILinkRef to compare it too.</param>
        /// <returns>whether or not they are equal.</returns>
        public override bool Equals(ILinkRef other)
        {
            OffsetListLinkRef otherAsOffsetListRef = other as OffsetListLinkRef;
            return (otherAsOffsetListRef != null 
                && base.Equals(otherAsOffsetListRef)
                && this.ObjectIds.Equals(otherAsOffsetListRef.ObjectIds));
        }

        #endregion
    }
}
