/*
 * Reads the save info for a link from a MathScript node. After the heap link fields it consumes a
 * qualified name, a path, padding, two 32-bit values and a GUID, and discards them all. The reader
 * ends past the whole record, but only the base result is kept.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Linker;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    class MathScriptNodeToMathsScriptSaveInfo : HeapLinkSaveInfo
    {
        public MathScriptNodeToMathsScriptSaveInfo(IMessageLog errorLog)
            : base(errorLog)
        {
        }

        [ClassicSource(@"//labview/branches/2013/dev/source/linker/MathScriptLinker.cpp#5", Symbol = @"VIToMSSaveInfo::UnFlatten")]
        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // The base fields come first in the stream, and every read below depends on the
            // position they leave.
            int returnValue = base.Unflatten(reader, vi, referName);

            reader.ReadQualifiedName();
            PathParser.Parse(reader);
            // Aligns the stream to a four-byte boundary before the following 32-bit reads.
            reader.Align(4);
            reader.ReadUInt32();
            GuidParser.UnflattenGuid(reader, ErrorLog);
            reader.ReadUInt32();

            // Only the base result is returned; nothing read after the base fields affects it.
            return returnValue;
        }
    }
}
