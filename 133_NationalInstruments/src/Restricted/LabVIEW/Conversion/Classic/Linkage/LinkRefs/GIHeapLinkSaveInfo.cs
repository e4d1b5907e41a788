/*
 * Reads a heap link save record. HeapLinkSaveInfo consumes the prefix, then a GInterfaceLinkInfo
 * that follows it is read.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    internal class GIHeapLinkSaveInfo : HeapLinkSaveInfo
    {
        public GInterfaceLinkInfo GInterfaceLinkInfo { get; set; }

        public GIHeapLinkSaveInfo(IMessageLog errorLog) : base(errorLog)
        {
        }

        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            int prefixSize = base.Unflatten(reader, vi, referName);
            // A fresh instance is made on each call, so a repeat Unflatten replaces the earlier
            // one.
            GInterfaceLinkInfo = new GInterfaceLinkInfo();
            GInterfaceLinkInfo.Unflatten(reader);
            // Returns only the size reported by the base read; the GInterfaceLinkInfo bytes read
            // after it are not counted.
            return prefixSize;
        }
    }
}
