/*
 * Reads a PropNodeItemToUDClassAPILinkRef record. HeapToUDClassAPILinkRef reads its part first,
 * then a new UDClassHeapAPISaveInfo reads what follows and is kept in SaveInfo. ObjectIds forwards
 * to that save info's offsets.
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
    [LinkRefType(LinkRefType.PropNodeItemToUDClassAPILinkRef)]
    [ClassicSource("//labview/branches/2013/dev/source/UDClass/OMUDClassLinker.cpp#30", Symbol = "PropNodeItemToUDClassAPILinkRef")]
    internal class PropNodeItemToUDClassAPILinkRef : HeapToUDClassAPILinkRef, IOffsetList
    {
        /// <summary>
        /// Throws a null reference until Unflatten has run and set SaveInfo.
        /// </summary>
        public HeapObjectIdCollection ObjectIds
        {
            get
            {
                return SaveInfo.Offsets;
            }
        }

        public UDClassHeapAPISaveInfo SaveInfo { get; private set; }

        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            base.Unflatten(reader, vi, referName);
            // Replaced on every Unflatten, so ObjectIds reflects only the last record read.
            SaveInfo = new UDClassHeapAPISaveInfo();
            SaveInfo.Unflatten(reader, vi, referName);
            return this;
        }
    }
}
