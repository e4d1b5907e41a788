/*
 * Reads a heap-to-VI link save record: HeapLinkSaveInfo consumes the prefix, then a path is parsed
 * from the stream. The error log passed to the constructor goes straight to the base.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/linker/HeapLinker.cpp#14", Symbol = "HeapToVILinkSaveInfo")]
    internal class HeapToVILinkSaveInfo : HeapLinkSaveInfo
    {
        public string LibraryPath { get; set; }
        public HeapToVILinkSaveInfo(IMessageLog errorLog) : base(errorLog)
        {
        }

        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            int prefixSize = base.Unflatten(reader, vi, referName);
            PathParser.Parse(reader);
            // Returns the base prefix size, which excludes the bytes of the path read after it.
            return prefixSize;
        }
    }
}
