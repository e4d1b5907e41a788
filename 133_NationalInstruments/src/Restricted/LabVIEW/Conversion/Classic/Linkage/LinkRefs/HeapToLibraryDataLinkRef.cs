/*
 * Reads a library data link ref through a private save-info class. HeapLinkSaveInfo consumes the
 * prefix, then a long-string linkage name and a LibraryDataLinkRefInfo follow. The outer Unflatten
 * keeps only the offsets collection from that save info and returns itself.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [LinkRefType(LinkRefType.HeapToLibraryDataLinkRef)]
    [ClassicSource("//labview/branches/2013/dev/source/linker/LibraryDataLinkRef.cpp#2", Symbol = "HeapToLibraryDataLinkRef")]
    internal class HeapToLibraryDataLinkRef : HeapNamedLinkRef, IOffsetList
    {
        public HeapObjectIdCollection ObjectIds { get; private set; }

        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            var saveInfo = new HeapToLibraryDataSaveInfo(ErrorLog);
            // The outer class does not call base.Unflatten here, so the save info reads every byte
            // of this record from the reader's current position.
            saveInfo.Unflatten(reader, vi, referName);
            ObjectIds = saveInfo.Offsets;
            return this;
        }

        private class HeapToLibraryDataSaveInfo : HeapLinkSaveInfo
        {
            public string LinkageName { get; set; }

            public HeapToLibraryDataSaveInfo(IMessageLog errorLog) : base(errorLog)
            {
            }

            public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
            {
                int prefixSize = base.Unflatten(reader, vi, referName);
                // The linkage name must be read before the library data info, matching the order
                // in the stream.
                LinkageName = reader.ReadLongString();
                LibraryDataLinkRefInfo info = new LibraryDataLinkRefInfo();
                info.Unflatten(reader, vi);
                // The returned size is the base prefix only and excludes the name and library
                // data.
                return prefixSize;
            }
        
        }
    }
}
