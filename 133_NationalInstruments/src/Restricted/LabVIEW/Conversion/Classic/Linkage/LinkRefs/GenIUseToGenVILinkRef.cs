namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

    /// <summary>
    /// A LinkRef used for Instantiation nodes (IUse) pointing to instantiations of generics (Gen VI).
    /// </summary>
    [LinkRefType(LinkRefType.GenIUseToGenVILinkRef)]
    [ClassicSource("//labview/branches/2013/dev/source/linker/GenericsLinker.cpp#5", Symbol = "GenIUseToGenVILinkRef")]
    internal class GenIUseToGenVILinkRef : IUseToVILinkRef
    {
        /// <summary>
        /// Gets or sets the generic guid.
        /// </summary>
        public System.Guid GenericGuid { get; set; }

        /// <summary>
        ///  Open a new LinkRef and prepare to read it's contents from the specified stream.
        /// </summary>
        /// <param name="reader">A reader representing the stream.</param>
        /// <param name="vi">Virtual Instrument.</param>
        /// <param name="referName">The relative name of the VI with respect to which this LinkRef Name is being read</param>        
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // The IUse fields from the base precede the GUID in the stream.
            base.Unflatten(reader, vi, referName);
            // If the GUID text does not parse, this is Guid.Empty and the failure is only logged.
            GenericGuid = GuidParser.UnflattenGuid(reader, ErrorLog);
            return this;
        }
    }
}
