/*
 * Reads an XNode's link to a VI through a XNodeToVILinkSaveInfo. ObjectIds comes from that save
 * info's offsets. The save info reads the HeapToVILinkSaveInfo fields and then always reads a long
 * string linkage name.
 */
namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Conversion.Classic.Reporting;
    using NationalInstruments.Conversion.Classic.Runner;

    /// <summary>
    ///     Represents a XNodeToVILinkRef
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/linker/XNodeToVILinkRef.cpp#3", Symbol = "XNodeToVILinkRef")]
    [LinkRefType(LinkRefType.XNodeToVILinkRef)]
    internal class XNodeToVILinkRef : HeapNamedLinkRef, IOffsetList
    {
        #region Properties

        /// <summary>
        /// Set only by Unflatten, which creates a new save info on each call.
        /// </summary>
        public XNodeToVILinkSaveInfo SaveInfo { get; private set; }

        /// <summary>
        ///     Gets a list of object ids.
        /// </summary>
        public HeapObjectIdCollection ObjectIds
        {
            // Reads through SaveInfo, so it fails with a null reference if called before
            // Unflatten.
            get
            {
                return this.SaveInfo.Offsets;
            }
        }

        #endregion

        /// <summary>
        /// base.Unflatten is not called. The save info reads everything for this link ref.
        /// </summary>
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            this.SaveInfo = new XNodeToVILinkSaveInfo(this.ErrorLog);
            this.SaveInfo.Unflatten(reader, vi, referName);
            return this;
        }
    }

    /// <summary>
    ///     Represents a XNodeToVILinkSaveInfo
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/linker/XNodeToVILinkRef.cpp#3", Symbol = "XNodeToVILinkSaveInfo")]
    internal class XNodeToVILinkSaveInfo : HeapToVILinkSaveInfo
    {
        public string LinkageName
        {
            get;
            set;
        }

        public XNodeToVILinkSaveInfo(IMessageLog errorLog) : base(errorLog)
        {
        }

        /// <summary>
        /// The linkage name is read whatever offset the base returns, unlike the external-function
        /// variant, which reads it only at offset zero.
        /// </summary>
        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            int offset = base.Unflatten(reader, vi, referName);

            // Read after the base fields because it follows them in the stream.
            LinkageName = reader.ReadLongString();
           
            return offset;
        }
    }
}
