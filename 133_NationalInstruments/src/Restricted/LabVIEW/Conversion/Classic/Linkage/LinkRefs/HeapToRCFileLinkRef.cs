/*
 * Reads an RC file link ref in two stages. HeapLinkRef's own Unflatten runs first, then a private
 * RCToFileSaveInfo reads the file save data plus a counted list of class entries. Only the offsets
 * from the save info are kept, as ObjectIds. The link ref reports its dependency type as Unneeded.
 */
using System;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [LinkRefType(LinkRefType.HeapToRCFileLinkRef)]
    [ClassicSource("//labview/branches/2013/dev/source/linker/HeapToRCFileLinkRef.cpp#2", Symbol = "HeapToRCFileLinkRef")]
    internal class HeapToRCFileLinkRef : HeapLinkRef, IOffsetList
    {
        public HeapObjectIdCollection ObjectIds { get; private set; }

        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // The base read must come first so the save info starts at the correct stream
            // position.
            base.Unflatten(reader, vi, referName);
            var saveInfo = new RCToFileSaveInfo(ErrorLog);
            saveInfo.Unflatten(reader, vi, referName);
            ObjectIds = saveInfo.Offsets;
            return this;
        }

        [ClassicSource("//labview/branches/2013/dev/source/linker/FileLinkRef.cpp#1", Symbol = "RCToFileSaveInfo")]
        private class RCToFileSaveInfo : HeapToFileSaveInfo
        {
            public RCToFileSaveInfo(IMessageLog errorLog) : base(errorLog)
            {
            }

            [ClassicSource("//labview/branches/2013/dev/source/linker/FileLinkRef.cpp#1", Symbol = "RCToFileSaveInfo::UnFlatten")]
            public override void Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
            {
                base.Unflatten(reader, vi, referName);
                // Version features built from the VI's version control how each type list is
                // parsed.
                var features = new VersionFeatures(vi.Version);
                // A 32-bit count of class entries. Zero skips the loop; with 2, the loop reads two
                // type lists, each followed by one 32-bit value.
                uint numClasses = (uint) reader.ReadUInt32();
                for (uint i = 0; i < numClasses; i++)
                {
                    TypeParser.ParseTypeListWithOneEntry(reader, features, ErrorLog);
                    reader.ReadUInt32();
                }
            }
        }

        public override DependencyType DependencyType
            {
                get
                {
                    return DependencyType.Unneeded;
                }
            }

    }
}
