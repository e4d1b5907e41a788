namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

    /// <summary>
    /// A class representing A LabVIEW LinkRef for .Net members calls, properties and imported .Net assemblies.
    /// It unflattens to a Signature block.  It has a singe pointer to a DNHeapLinkSaveInfo structure.
    /// </summary>
    [LinkRefType(LinkRefType.HeapToAssemblyLinkRef)]
    [ClassicSource("//labview/branches/2013/dev/source/dotnet/linker/HeapToAssemblyLinkRef.cpp#5", Symbol = "HeapToAssemblyLinkRef")]
    internal class HeapToAssemblyLinkRef : HeapLinkRef, IOffsetList
    {
        /// <summary>
        /// Gets the foreign saveInfo offsets.
        /// </summary>
        public HeapObjectIdCollection ObjectIds
        {
            get { return this.SaveInfo.Offsets; }
        }

        /// <summary>
        /// Gets the save info.
        /// </summary>
        internal DotNetHeapLinkSaveInfo SaveInfo { get; private set; }

        /// <summary>
        /// This function unflattens this structure from an LVFileStream
        /// </summary>
        [ClassicSource("//labview/branches/2013/dev/source/dotnet/linker/DNLinkSaveInfo.cpp#2", Symbol = "DNHeapLinkSaveInfo::UnFlatten")]
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // The save info reads the full record; no base link ref fields are read here.
            this.SaveInfo = new DotNetHeapLinkSaveInfo(this.ErrorLog);
            this.SaveInfo.Unflatten(reader, vi, referName);
            return this;
        }
    }
}
