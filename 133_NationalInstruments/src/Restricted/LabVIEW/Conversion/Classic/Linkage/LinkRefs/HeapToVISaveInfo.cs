/*
 * Reads a VI save record. BaseToVISaveInfo consumes the leading fields, then a
 * HeapObjectIdCollection is read into Offsets; link refs such as HeapToVINamedLinkRef expose it as
 * ObjectIds.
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
    [ClassicSource("//labview/branches/2013/dev/source/linker/HeapToVINamedLinkRef.cpp#2", Symbol = "HeapToVISaveInfo")]
    internal class HeapToVISaveInfo : BaseToVISaveInfo
    {
        public HeapObjectIdCollection Offsets { get; set; }

        public HeapToVISaveInfo(IMessageLog errorLog) : base(errorLog)
        {
        }

        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            int prefixSize = base.Unflatten(reader, vi, referName);
            // A new collection is made on each read, so Offsets never carries entries from an
            // earlier record.
            Offsets = new HeapObjectIdCollection();
            Offsets.Unflatten(reader);
            // The returned size comes from the base read only.
            return prefixSize;
        }
    }
}
