namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using System;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;

    /// <summary>
    ///     Represents an IUseToVILinkRef object
    /// </summary>
    internal abstract class IUseToVIBaseLinkRef : HeapToVILinkRef
    {
        #region Properties

        /// <summary>
        ///     Gets or sets the name of the alias for the machine the VI is stored on.
        /// </summary>
        public string MachineAlias
        {
            get;
            set;
        }

        #endregion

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
            // The machine alias is a Pascal string whose length prefix is 2 bytes wide.
            this.MachineAlias = reader.ReadPascalString(2);
            return this;
        }

        /// <summary>
        ///     Determines if two linkage references are equal.
        /// </summary>
        /// <param name="other">The linkref to compare too.</param>
        /// <returns>
        ///     Whether or not they are equal.
        /// </returns>
        public override bool Equals(ILinkRef other)
        {
            IUseToVIBaseLinkRef widerOther = other as IUseToVIBaseLinkRef;
            // A null alias on this instance makes Equals return false, even when compared with
            // itself. The null check also guards the Equals call on the last line.
            return (widerOther != null
                    && this.MachineAlias != null
                    && base.Equals(widerOther)
                    && this.MachineAlias.Equals(widerOther.MachineAlias));
        }
    }
}
