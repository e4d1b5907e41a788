/*
 * Extends the class API save info with heap object ids. The base reads the link cache and the
 * records it steps over, and after four-byte padding the id collection follows.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/UDClass/OMUDClassLinker.cpp#30", Symbol = "UDClassHeapAPISaveInfo")]
    internal class UDClassHeapAPISaveInfo : UDClassVIAPISaveInfo
    {
        public override void Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            base.Unflatten(reader, vi, referName);
            // Offsets starts at the next four-byte boundary after the base fields, whatever length
            // those fields end at.
            reader.Align(4);
            Offsets = new HeapObjectIdCollection();
            Offsets.Unflatten(reader);
        }

        /// <summary>
        /// Null until Unflatten has run.
        /// </summary>
        public HeapObjectIdCollection Offsets { get; private set; }
    }
}
