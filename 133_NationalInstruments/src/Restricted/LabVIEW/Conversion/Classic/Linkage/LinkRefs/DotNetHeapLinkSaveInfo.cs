namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Conversion.Classic.Reporting;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

    /// <summary>
    /// A class representing the heap link save info of .Net link refs, holding the reference path.
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/dotnet/linker/DNLinkSaveInfo.cpp#2", Symbol = "DNHeapLinkSaveInfo")]
    internal class DotNetHeapLinkSaveInfo : HeapLinkSaveInfo
    {
        /// <summary>
        /// Gets the reference path save info.
        /// </summary>
        public DotNetReferencePathSaveInfo ReferencePath { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DotNetHeapLinkSaveInfo"/> class.
        /// </summary>
        public DotNetHeapLinkSaveInfo(IMessageLog errorLog)
            : base(errorLog)
        {
        }

        /// <summary>
        /// This function unflattens this structure from an LVFileStream
        /// </summary>
        [ClassicSource("//labview/branches/2013/dev/source/dotnet/linker/DNLinkSaveInfo.cpp#2", Symbol = "DNHeapLinkSaveInfo::UnFlatten")]
        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // Heap offsets from the base come before the reference path in the stream.
            var result = base.Unflatten(reader, vi, referName);
            // A new path holder is built on each call, so a repeated unflatten replaces the
            // earlier path.
            this.ReferencePath = new DotNetReferencePathSaveInfo();
            this.ReferencePath.Unflatten(reader, vi);
            return result;
        }
    }
}
