namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using System;
    using System.Linq;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Runner;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;

    /// <summary>
    ///     Represents a HeapToVILinkRef object
    /// </summary>
    internal abstract class HeapToVILinkRef : OffsetListLinkRef
    {
        #region Properties

        /// <summary>
        ///     Gets or sets the name of the library currently in.
        /// </summary>
        public string LibraryPath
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
            // The library path is stored in the stream as a path structure, parsed by PathParser,
            // not as a plain string.
            this.LibraryPath = PathParser.Parse(reader);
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
            HeapToVILinkRef widerOther = other as HeapToVILinkRef;
            // Two null paths count as equal. A null path on this side never equals a non-null path
            // on the other, because Equals is called on the other side's value.
            return (widerOther != null
                    && base.Equals(widerOther)
                    && ((widerOther.LibraryPath == null && LibraryPath == null)
                        || (widerOther.LibraryPath != null && widerOther.LibraryPath.Equals(this.LibraryPath))));
        }

        #endregion
    }
}
