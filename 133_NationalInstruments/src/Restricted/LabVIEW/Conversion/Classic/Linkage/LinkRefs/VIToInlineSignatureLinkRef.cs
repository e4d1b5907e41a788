namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using System;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;

    /// <summary>
    ///     Represents a VIToInlineSignatureLinkRef object
    /// </summary>
    internal abstract class VIToInlineSignatureLinkRef : VILinkRef
    {
        #region Properties

        /// <summary>
        ///     Gets or sets a flag determining whether the other VI
        ///     has been inlined to this one.
        /// </summary>
        public bool IsInlined
        {
            get;
            set;
        }

        /// <summary>
        ///     Gets or sets the GUID for the inlined type.
        /// </summary>
        public Guid TypeGuid
        {
            get;
            set;
        }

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
            // The type GUID follows in the stream only when this flag is set. When it isn't,
            // TypeGuid keeps its previous value, Guid.Empty on a new instance.
            this.IsInlined = reader.ReadBoolean();

            if (this.IsInlined)
            {
                this.TypeGuid = GuidParser.UnflattenGuid(reader, this.ErrorLog);
            }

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
            VIToInlineSignatureLinkRef otherAsVIToVILinkRef = other as VIToInlineSignatureLinkRef;

            if (otherAsVIToVILinkRef != null)
            {
                if (base.Equals(other) && otherAsVIToVILinkRef.IsInlined == this.IsInlined)
                {
                    // The GUIDs are compared only for inlined refs, because non-inlined records
                    // carry no GUID.
                    if (this.IsInlined)
                    {
                        return otherAsVIToVILinkRef.TypeGuid.Equals(TypeGuid);
                    }

                    return true;
                }

                return false;
            }

            return false;
        }

        #endregion
    }
}
