/*
 * Reads a save record in three layers: BasicLinkSaveInfo's fields, then TypedLinkSaveInfo's
 * VILinkInfo, then a HeapObjectIdCollection stored in Offsets.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/dotnet/linker/DNLinkSaveInfo.cpp#2",Symbol="OffsetLinkSaveInfo")]
    internal class OffsetLinkSaveInfo : TypedLinkSaveInfo
    {
        public HeapObjectIdCollection Offsets { get; private set; }
        public OffsetLinkSaveInfo(IMessageLog errorLog) : base(errorLog)
        {
        }

        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // The typed base must finish first so the offsets are read from the bytes after the
            // VILinkInfo.
            int prefixSize = base.Unflatten(reader, vi, referName);
            Offsets = new HeapObjectIdCollection();
            Offsets.Unflatten(reader);
            // Returns the size from the base read only, excluding the offsets.
            return prefixSize;
        }
    }
}
