namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;

    /// <summary>
    /// A common struct inherited by DNVILinkSaveInfo, DNMethodLinkSaveInfo and DNPropertyLinkSaveInfo
    /// to write the path portion of their names.
    /// </summary>
    internal class DotNetReferencePathSaveInfo
    {
        /// <summary>
        /// Gets the reference path.
        /// </summary>
        public string ReferencePath { get; private set; }
        
        /// <summary>
        /// This function unflattens this (DNVILinkSaveInfo or DNMethodLinkSaveInfo) structure from an LVFileStream
        /// </summary>
        [ClassicSource("//labview/branches/2013/dev/source/dotnet/linker/DNLinkSaveInfo.cpp#2", Symbol = "DNVILinkSaveInfo::UnFlatten")]
        public void Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi)
        {
            // Only the reference path is read; vi is accepted to match the other unflatten
            // signatures but is not used.
            UnflattenRefPath(reader);
        }

        /// <summary>
        /// Unflatten the reference path.
        /// </summary>
        [ClassicSource("//labview/branches/2013/dev/source/dotnet/linker/DNLinkSaveInfo.cpp#2", Symbol = "DNUnFlattenRefPath")]
        private void UnflattenRefPath(EndianBinaryReader reader)
        {
            // The path record begins on a 2-byte boundary.
            reader.Align(2);
            ReferencePath = PathParser.Parse(reader);
        }
    }
}
