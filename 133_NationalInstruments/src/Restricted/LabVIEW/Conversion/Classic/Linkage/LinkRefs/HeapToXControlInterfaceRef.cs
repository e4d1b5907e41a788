/*
 * Reads an XControl interface link ref by creating a GIHeapLinkSaveInfo and keeping it in a public
 * property; the save info reads the heap link prefix and a GInterfaceLinkInfo. ObjectIds forwards
 * to that save info's Offsets on each access.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [LinkRefType(LinkRefType.HeapToXControlInterfaceRef)]
    [ClassicSource("//labview/branches/2013/dev/source/linker/xlinker.cpp#10", Symbol = "HeapToXCtlInterfaceRef")]
    internal class HeapToXControlInterfaceRef : HeapToXInterfaceRef, IOffsetList
    {
        public GIHeapLinkSaveInfo GIHeapLinkSaveInfo { get; set; }

        public HeapObjectIdCollection ObjectIds
        {
            get
            {
                // Fails with a null reference if read before Unflatten has set GIHeapLinkSaveInfo,
                // or after a caller sets that property to null.
                return GIHeapLinkSaveInfo.Offsets;
            }
        }

        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // HeapLinkRef's Unflatten is not called; the save info starts at the reader's current
            // position.
            GIHeapLinkSaveInfo = new GIHeapLinkSaveInfo(ErrorLog);
            GIHeapLinkSaveInfo.Unflatten(reader, vi, referName);
            return this;
        }
    }
}
