/*
 * Reads a class-API link whose save data carries a list of heap object ids. The heap class-API
 * base reads its part first, then a new UDClassHeapAPISaveInfo consumes the rest of the record,
 * and ObjectIds exposes that save info's offsets to satisfy IOffsetList.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Linker;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    /// <summary>
    /// LinkRef that points to the User Defined Class VI from DDOs of the same type
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/UDClass/OMUDClassLinker.cpp#30", Symbol = "DDOToUDClassAPILinkRef")]
    internal abstract class DDOToUDClassAPILinkRef : HeapToUDClassAPILinkRef, IOffsetList
    {
        /// <summary>
        /// Valid only after Unflatten has run; before that SaveInfo is null and this getter throws.
        /// </summary>
        public HeapObjectIdCollection ObjectIds { get { return SaveInfo.Offsets; } }
        public UDClassHeapAPISaveInfo SaveInfo { get; private set; }

        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            base.Unflatten(reader, vi, referName);
            // A new save info is created on every call, so a second Unflatten replaces the earlier
            // one.
            SaveInfo = new UDClassHeapAPISaveInfo();
            SaveInfo.Unflatten(reader, vi, referName);
            return this;
        }
    }
}
