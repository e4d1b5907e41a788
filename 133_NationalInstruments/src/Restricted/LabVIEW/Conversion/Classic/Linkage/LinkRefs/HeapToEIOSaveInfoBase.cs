namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Conversion.Classic.Reporting;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

    /// <summary>
    /// A class representing an ElementInteractionSaveInfoBase
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/eio/EIOLinkRef.h#1", Symbol="HeapToEIOSaveInfoBase")]
    internal class HeapToEIOSaveInfoBase : HeapToCItemSaveInfo
    {
        /// <summary>
        /// Gets or sets PersistedSignature.
        /// </summary>
        public string PersistedSignature { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether PersistedPatchedState.
        /// </summary>
        public bool PersistedPatchedState { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="HeapToEIOSaveInfoBase"/> class. 
        /// </summary>
        public HeapToEIOSaveInfoBase(IMessageLog errorLog)
            : base(errorLog)
        {
        }

        /// <summary>
        /// Unflatten struct.
        /// </summary>
        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // The signature string and the patched flag follow the C-item fields and offsets.
            int result = base.Unflatten(reader, vi, referName);
            this.PersistedSignature = reader.ReadLongString();
            // The patched state is a single boolean and the last field of this record.
            this.PersistedPatchedState = reader.ReadBoolean();
            return result;
        }
    }
}
