/*
 * Reads a VI-to-GUID-object link whose whole record is a VIToGenVILinkSaveInfo. Unflatten builds
 * one with the link's ErrorLog, lets it read, and keeps it as SaveInfo.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/linker/GenericsLinker.cpp#5", Symbol = "VIToGUIDLinkObjLinkRef")]
    [LinkRefType(LinkRefType.VIToGuidLinkObjLinkRef)]
    internal class VIToGuidLinkObjLinkRef : VIToXLinkRef
    {
        public VIToGenVILinkSaveInfo SaveInfo { get; private set; }

        [ClassicSource("//labview/branches/2013/dev/source/linker/GenericsLinker.cpp#5", Symbol = "VIToGUIDLinkObjLinkRef::UnFlatten")]
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            SaveInfo = new VIToGenVILinkSaveInfo(ErrorLog);
            // Unflatten returns this link, not the int that the save info's Unflatten gives back.
            SaveInfo.Unflatten(reader, vi, referName);
            return this;
        }
    }
}
