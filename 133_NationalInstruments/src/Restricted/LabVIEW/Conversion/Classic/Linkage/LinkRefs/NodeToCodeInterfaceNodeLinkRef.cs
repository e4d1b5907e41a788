/*
 * Reads a code interface node link ref with an OffsetLinkSaveInfo. That save info reads the basic
 * link fields, a VILinkInfo and an offsets collection, and only the offsets are kept, as
 * ObjectIds.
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
    [LinkRefType(LinkRefType.NodeToCodeInterfaceNodeLinkRef)]
    [ClassicSource("//labview/branches/2013/dev/source/UDClass/OMUDClassLinker.cpp#30", Symbol = "DynInfoToUDClassAPILinkRef")]
    internal class NodeToCodeInterfaceNodeLinkRef : HeapLinkRef, IOffsetList
    {
        public HeapObjectIdCollection ObjectIds { get; private set; }

        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // HeapLinkRef's Unflatten is not called, so the save info starts at the reader's
            // current position.
            var saveInfo = new OffsetLinkSaveInfo(ErrorLog);
            saveInfo.Unflatten(reader, vi, referName);
            // ObjectIds is replaced on each call.
            ObjectIds = saveInfo.Offsets;
            return this;
        }
    }
}
