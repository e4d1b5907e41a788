/*
 * Reads a MathScript save record. After the heap link prefix come a qualified name, a path,
 * padding to four bytes, a 32-bit data size, a GUID and a 32-bit type.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    internal class MathScriptNodeToMathScriptSaveInfo : HeapLinkSaveInfo
    {
        public MathScriptNodeToMathScriptSaveInfo(IMessageLog errorLog) : base(errorLog)
        {
        }

        [ClassicSource("//labview/branches/2013/dev/source/linker/MathScriptLinker.cpp#5", Symbol = "VIToMSSaveInfo::UnFlatten")]
        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            int prefixSize = base.Unflatten(reader, vi, referName);
            var uicVIName = reader.ReadQualifiedName();
            var udVIName = PathParser.Parse(reader);
            // The path can end at any byte, so the reader moves to a 4-byte boundary before the
            // 32-bit reads; for example, a path ending at offset 13 continues at 16.
            reader.Align(4);
            var uicDataSize = reader.ReadUInt32();
            GuidParser.UnflattenGuid(reader, ErrorLog);
            var uicType = reader.ReadUInt32();
            return prefixSize;
        }
    }
}
