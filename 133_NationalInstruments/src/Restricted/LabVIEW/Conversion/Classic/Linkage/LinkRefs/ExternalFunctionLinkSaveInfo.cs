namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Conversion.Classic.Reporting;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

    /// <summary>
    /// A class representing the common part of LVLinkRefs for call library and external function nodes.
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/linker/linker.cpp#27", Symbol = "ExternalFuncLinkSaveInfo")]
    internal abstract class ExternalFunctionLinkSaveInfo : BasicLinkSaveInfo
    {
        /// <summary>
        /// Gets or sets Offsets.
        /// </summary>
        public HeapObjectIdCollection Offsets { get; set; }

        /// <summary>
        /// Gets or sets FunctionName.
        /// </summary>
        public string FunctionName { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether WildCarded.
        /// </summary>
        public bool WildCarded { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether Validated.
        /// </summary>
        public bool Validated { get; set; }
        
        /// <summary>
        /// Gets or sets a value indicating whether FromInlining.
        /// </summary>
        public bool FromInlining { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalFunctionLinkSaveInfo"/> class.
        /// </summary>
        protected ExternalFunctionLinkSaveInfo(IMessageLog errorLog)
            : base(errorLog)
        {
        }

        /// <summary>
        /// The unflatten
        /// </summary>
        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // The offsets follow the basic fields in the stream, so the base must run first.
            var result = base.Unflatten(reader, vi, referName);
            this.Offsets = new HeapObjectIdCollection();
            this.Offsets.Unflatten(reader);
            // The function name is a Pascal string read with a 2 argument, which the neighbouring
            // fields depend on for their byte position.
            this.FunctionName = reader.ReadPascalString(2);
            // Any nonzero byte counts as true for these two flags.
            this.WildCarded = reader.ReadByte() > 0;
            this.Validated = reader.ReadByte() > 0;
            // The last flag is read with ReadBoolean, unlike the two bytes above.
            this.FromInlining = reader.ReadBoolean();
            return result;
        }
    }
}
