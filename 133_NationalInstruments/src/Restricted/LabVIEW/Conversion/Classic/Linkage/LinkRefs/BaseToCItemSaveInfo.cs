namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Conversion.Classic.Reporting;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

    /// <summary>
    /// Strucutre for BaseToCItemSaveInfo.  See LabVIEW EIOLinkRef.h.
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/eio/EIOLinkRef.h#1", Symbol = "BaseToCItemSaveInfo")]
    internal abstract class BaseToCItemSaveInfo :
        BasicLinkSaveInfo
    {
        /// <summary>
        /// Gets or sets Linkage name.
        /// </summary>
        public string LinkageName { get; set; }

        /// <summary>
        /// Gets or sets Machine alias.
        /// </summary>
        public string MachineAlias { get; set; }

        /// <summary>
        /// Gets or sets Guid.
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseToCItemSaveInfo"/> class.
        /// </summary>
        protected BaseToCItemSaveInfo(IMessageLog errorLog)
            : base(errorLog)
        {
        }

        /// <summary>
        /// Unflatten BaseToCItemSaveInfo
        /// </summary>
        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // The basic fields (name, path, relative encoding) come first in the stream, so the
            // base must consume them before the three strings below.
            var result = base.Unflatten(reader, vi, referName);
            // The three long strings are read back to back in this fixed order; swapping any two
            // would misassign the values without raising an error.
            this.LinkageName = reader.ReadLongString();
            this.MachineAlias = reader.ReadLongString();
            this.Guid = reader.ReadLongString();
            // The result from the base is passed through unchanged because these strings add no
            // status of their own.
            return result;
        }
    }
}
