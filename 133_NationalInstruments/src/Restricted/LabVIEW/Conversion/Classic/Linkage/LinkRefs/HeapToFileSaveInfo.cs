/*
 * Extends the file save info with a heap object id list. The base reads the linkage name and the
 * 32-bit value, and the id collection is read straight after them.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/linker/FileLinkRef.cpp#1", Symbol = "HeapToFileSaveInfo")]
    internal class HeapToFileSaveInfo : BaseToFileSaveInfo
    {
        public HeapObjectIdCollection Offsets { get; private set; }

        public HeapToFileSaveInfo(IMessageLog errorLog) : base(errorLog)
        {
        }

        public override void Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // Base fields must come first, because Offsets reads from wherever the base left the
            // stream.
            base.Unflatten(reader, vi, referName);
            Offsets = new HeapObjectIdCollection();
            Offsets.Unflatten(reader);
        }
    }
}
