namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

    /// <summary>
    /// A class representing LabVIEW LinkRef for ControlAndIndicatorCTL
    /// </summary>
    [LinkRefType(LinkRefType.HeapToElementalIOLinkRef)]
    [ClassicSource("//labview/branches/2013/dev/source/eio/EIOLinkRef.h#1", Symbol = "HeapToEIOLinkRef")]
    internal class HeapToEIOLinkRef : HeapToContainerItemLinkRefShim, IOffsetList
    {
        /// <summary>
        /// Gets the foreign saveInfo offsets.
        /// </summary>
        public HeapObjectIdCollection ObjectIds
        {
            get { return this.SaveInfo.Offsets; }
        }

        /// <summary>
        /// The new SaveInfo structure
        /// </summary>
        public HeapToEIOSaveInfo SaveInfo { get; set; }
        
        /// <summary>
        /// Unflattens this link ref.
        /// </summary>
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // Each call replaces SaveInfo, so ObjectIds reflects only the most recent parse.
            this.SaveInfo = new HeapToEIOSaveInfo(this.ErrorLog);
            this.SaveInfo.Unflatten(reader, vi, referName);
            return this;
        }
    }
}
