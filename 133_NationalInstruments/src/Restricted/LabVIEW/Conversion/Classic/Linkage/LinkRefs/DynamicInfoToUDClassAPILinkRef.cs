namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;


    /// <summary>
    /// A class representing LabVIEW LinkRef for heap offsets referring to the OM API.  It deals with
    /// the Block Diagram Conversion Point (BDCPTR) offsets on UI/Conn Pane nodes and reservedForSL
    /// (on class constant).  It holds a single pointer to a HeapObjectIdCollection.
    /// </summary>
    [LinkRefType(LinkRefType.DynInfoToUDClassAPILinkRef)]
    [ClassicSource("//labview/branches/2013/dev/source/UDClass/OMUDClassLinker.cpp#30", Symbol = "DynInfoToUDClassAPILinkRef")]
    internal class DynamicInfoToUDClassAPILinkRef : HeapToUDClassAPILinkRef, IOffsetList
    {
        /// <summary>
        /// Gets the foreign saveInfo offsets.
        /// </summary>
        public HeapObjectIdCollection ObjectIds
        {
            // Returns the save info's collection directly; it is null until Unflatten has run.
            get { return this.SaveInfo.Offsets; }
        }

        /// <summary>
        /// Gets the <see cref="UDClassHeapAPISaveInfo"/>.
        /// </summary>
        public UDClassHeapAPISaveInfo SaveInfo { get; private set; }

        /// <summary>
        ///  Open a new LinkRef and prepare to read it's contents from the specified stream.
        /// </summary>
        /// <param name="reader">A reader representing the stream.</param>
        /// <param name="vi">Virtual Instrument</param>
        /// <param name="referName">The relative name of the VI with respect to which this LinkRef Name is being read</param>        
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // The base link ref fields are read first because they precede the save info in the
            // stream.
            base.Unflatten(reader, vi, referName);
            this.SaveInfo = new UDClassHeapAPISaveInfo();
            // Unlike the create or destroy variant, no trailing boolean follows this record.
            this.SaveInfo.Unflatten(reader, vi, referName);
            return this;
        }
    }
}
