/*
 * Reads a script node link ref using a plain HeapLinkSaveInfo with no extra fields and keeps it in
 * SaveInfo; ObjectIds forwards to its Offsets on each access.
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
    [LinkRefType(LinkRefType.NodeToScriptLinkRef)]
    [ClassicSource("//labview/branches/2013/dev/source/linker/HeapLinker.cpp#14", Symbol = "NodeToScriptLinkRef")]
    internal class NodeToScriptLinkRef : HeapLinkRef, IOffsetList
    {
        /// <summary>
        /// Throws a null reference before Unflatten has assigned SaveInfo.
        /// </summary>
        public HeapObjectIdCollection ObjectIds { get { return SaveInfo.Offsets; } }
        public HeapLinkSaveInfo SaveInfo { get; private set; }

        [ClassicSource("//labview/branches/2013/dev/source/dotnet/linker/DNLinkSaveInfo.cpp#2", Symbol = "DNHeapLinkSaveInfo::UnFlatten")]
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // A new save info is made per call, so a second Unflatten replaces the earlier
            // offsets. The base Unflatten is not called.
            SaveInfo = new HeapLinkSaveInfo(ErrorLog);
            SaveInfo.Unflatten(reader, vi, referName);
            return this;
        }
    }
}
