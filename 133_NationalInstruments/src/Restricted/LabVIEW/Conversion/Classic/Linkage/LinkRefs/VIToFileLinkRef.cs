/*
 * Reads a link from a VI to a file. The VIToXLinkRef fields are read first, then a
 * BaseToFileSaveInfo with the linkage name and a 32-bit value. DependencyType asks for compile
 * only when the target's last name segment has a document extension for the host.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using LinkRefType = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefType;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/linker/FileLinkRef.cpp#1", Symbol = "VIToFileLinkRef")]
    [LinkRefType(LinkRefType.VIToFileLinkRef)]
    internal class VIToFileLinkRef : VIToXLinkRef
    {
        public override DependencyType DependencyType
        {
            get
            {
                // Only the final segment's extension is checked; the other segments of the
                // qualified name are not consulted.
                return QualifiedName.Last.IsDocumentExtension(Host) ? DependencyType.Compile : DependencyType.Unneeded;
            }
        }

        [ClassicSource("//labview/branches/Orion/dev/source/linker/linker.cpp#81", Symbol = "ConvertRelativeLinkRefNameToAbsolute")]
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            base.Unflatten(reader, vi, referName);

            // Unlike the heap-to-file link, no object id list follows here, so the plain
            // BaseToFileSaveInfo covers the rest of the record.
            SaveInfo = new BaseToFileSaveInfo(ErrorLog);
            SaveInfo.Unflatten(reader, vi, referName);
            return this;
        }

        public BaseToFileSaveInfo SaveInfo { get; private set; }
    }
}
