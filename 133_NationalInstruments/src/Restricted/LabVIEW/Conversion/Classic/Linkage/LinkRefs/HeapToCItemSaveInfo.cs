namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Conversion.Classic.Reporting;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

    /// <summary>
    /// A class representing LabVCItemLinkRefs
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/eio/EIOLinkRef.h#1", Symbol="HeapToCItemSaveInfo")]
    internal class HeapToCItemSaveInfo : BaseToCItemSaveInfo
    {
        /// <summary>
        /// Gets or sets Offsets.
        /// </summary>
        public HeapObjectIdCollection Offsets { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="HeapToCItemSaveInfo"/> class. 
        /// </summary>
        public HeapToCItemSaveInfo(IMessageLog errorLog)
            : base(errorLog)
        {
        }

        /// <summary>
        /// Unflatten struct.
        /// </summary>
        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // The C-item strings precede the heap offsets in the stream.
            int result = base.Unflatten(reader, vi, referName);
            this.Offsets = new HeapObjectIdCollection();
            this.Offsets.Unflatten(reader);
            return result;
        }
    }
}
