/*
 * Reads a typecast UDClass API link ref in two steps. HeapToUDClassAPILinkRef's Unflatten runs
 * first, then a new UDClassHeapAPISaveInfo continues from where it stopped. ObjectIds forwards to
 * that save info's offsets on each access.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [LinkRefType(LinkRefType.HeapTypecastToUDClassAPILinkRef)]
    [ClassicSource("//labview/branches/2016/dev/source/UDClass/OMUDClassLinker.cpp",Symbol="ActiveXBlockDiagramToTypeLibraryRef")]
    internal class HeapTypecastToUDClassAPILinkRef : HeapToUDClassAPILinkRef, IOffsetList
    {
        /// <summary>
        /// Throws a null reference until Unflatten has assigned SaveInfo.
        /// </summary>
        public HeapObjectIdCollection ObjectIds
        {
            get
            {
                return SaveInfo.Offsets;
            }
        }
        public UDClassHeapAPISaveInfo SaveInfo { get; private set; }

        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // Order matters: the save info reads the bytes that follow the base class's part of
            // the record.
            base.Unflatten(reader, vi, referName);
            SaveInfo = new UDClassHeapAPISaveInfo();
            SaveInfo.Unflatten(reader, vi, referName);

            return this;
        }
    }
}
