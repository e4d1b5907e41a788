using System.Linq;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Reporting;
    using NationalInstruments.Conversion.Classic.Runner;

    /// <summary>
    ///     Represents a XControlToXInterfaceRef.
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/linker/xlinker.cpp#10", Symbol = "XCtlToXInterfaceRef")]
    [LinkRefType(LinkRefType.XControlToXInterfaceRef)]
    internal class XControlToXInterfaceRef : LinkRef, IOffsetList
    {
        #region Properties

        /// <summary>
        /// The save info is set only in Unflatten. Until then it is null, and reading ObjectIds
        /// before it would throw.
        /// </summary>
        private GIHeapLinkSaveInfo SaveInfo
        {
            get;
            set;
        }

        /// <summary>
        ///     Gets or sets a list of object ids.
        /// </summary>
        public HeapObjectIdCollection ObjectIds
        {
            get
            {
                // Exposes the offsets held by the save info, not a copy, so changes through this
                // collection show up in the save info.
                return (this.SaveInfo.Offsets);
            }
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
            // The base LinkRef.Unflatten is not called here. All fields for this record come from
            // the heap save info.
            this.SaveInfo = new GIHeapLinkSaveInfo(this.ErrorLog);
            this.SaveInfo.Unflatten(reader, vi, referName);
            return this;
        }

        #region GIHeapLinkSaveInfo

        /// <summary>
        /// Represents a GIHeapLinkSaveInfo.
        /// </summary>
        [ClassicSource("//labview/branches/2013/dev/source/linker/xlinker.cpp#10", Symbol = "GIHeapLinkSaveInfo")]
        private class GIHeapLinkSaveInfo : HeapLinkSaveInfo
        {
            public GIHeapLinkSaveInfo(IMessageLog errorLog) : base (errorLog)
            {
            }

            [ClassicSource("//labview/branches/2013/dev/source/linker/xlinker.cpp#10", Symbol = "GIHeapLinkSaveInfo::Unflatten")]
            public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
            {
                // The GInterface link info comes after the heap link data, so it has to be read
                // after base.Unflatten.
                int offset = base.Unflatten(reader, vi, referName);

                this.GInterfaceLinkInfo = new GInterfaceLinkInfo();
                this.GInterfaceLinkInfo.Unflatten(reader);

                return offset;
            }

            /// <summary>
            /// Gets or sets the info for the GInterface
            /// </summary>
            private GInterfaceLinkInfo GInterfaceLinkInfo
            {
                get;
                set;
            }
        }

        #endregion
    }
}
