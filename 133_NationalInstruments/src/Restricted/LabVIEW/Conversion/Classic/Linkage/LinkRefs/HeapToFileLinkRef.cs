/*
 * Reads a link from a heap object to a file. The VIToXLinkRef part is read first, then a
 * HeapToFileSaveInfo holding the linkage name, a 32-bit value and the heap object ids. ObjectIds
 * forwards those ids for IOffsetList. DependencyType counts the target as needed for compile only
 * when the last segment of its name has a document extension for the host.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Linker;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using LinkRefType = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefType;


namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/linker/FileLinkRef.cpp#1", Symbol = "HeapToFileLinkRef")]
    [LinkRefType(LinkRefType.HeapToFileLinkRef)]
    internal class HeapToFileLinkRef : VIToXLinkRef, IOffsetList
    {
        /// <summary>
        /// Null-dependent: before Unflatten, SaveInfo is null and this getter throws.
        /// </summary>
        public HeapObjectIdCollection ObjectIds { get { return SaveInfo.Offsets; } }
        public HeapToFileSaveInfo SaveInfo { get; private set; }
        public override DependencyType DependencyType
        {
            get
            {
                // Only the final name segment is tested: a document extension for Host gives
                // Compile, and any other name gives Unneeded.
                return QualifiedName.Last.IsDocumentExtension(Host) ? DependencyType.Compile : DependencyType.Unneeded;
            }
        }

        [ClassicSource("//labview/branches/Orion/dev/source/linker/linker.cpp#81", Symbol = "ConvertRelativeLinkRefNameToAbsolute")]
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            base.Unflatten(reader, vi, referName);

            // The save info receives this link's ErrorLog, and it reads from where base.Unflatten
            // left the stream.
            SaveInfo = new HeapToFileSaveInfo(ErrorLog);
            SaveInfo.Unflatten(reader, vi, referName);
            return this;
        }
    }
}
