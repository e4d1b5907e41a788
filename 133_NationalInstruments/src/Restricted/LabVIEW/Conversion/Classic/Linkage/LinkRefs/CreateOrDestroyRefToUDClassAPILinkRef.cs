namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

    /// <summary>
    /// A class representing LabVIEW LinkRef for create or destroy refnum nodes
    /// referring to the OM API.  It deals with LinkAllToInstance Methods, Static Methods
    /// (not to be confused with LinkAllToStatic), Constructors, and Destructors.
    /// </summary>
    [LinkRefType(LinkRefType.CreateOrDestroyRefToUDClassAPILinkRef)]
    [ClassicSource("//labview/branches/2013/dev/source/UDClass/OMUDClassLinker.cpp#30", Symbol = "CreateOrDestroyRefToUDClassAPILinkRef")]
    internal class CreateOrDestroyRefToUDClassAPILinkRef : HeapToUDClassAPILinkRef, IOffsetList
    {
        /// <summary>
        /// Gets the foreign saveInfo offsets.
        /// </summary>
        public HeapObjectIdCollection ObjectIds
        {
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
            // The base link ref fields are read before the save info because they come first in
            // the stream.
            base.Unflatten(reader, vi, referName);
            this.SaveInfo = new UDClassHeapAPISaveInfo();
            // UDClassHeapAPISaveInfo is built without the error log, unlike the other save infos
            // in this folder.
            this.SaveInfo.Unflatten(reader, vi, referName);
            // A trailing boolean is consumed only to keep the stream position correct; its value
            // is discarded.
            reader.ReadBoolean();
            // Returning this lets the caller chain the loaded link ref.
            return this;
        }
    }
}
