/*
 * Link ref for the VI-to-GUID link object type. Unflatten builds a new VIToGenVILinkSaveInfo that
 * shares this link's error log, has it read its fields from the stream and keeps it as SaveInfo.
 * The save info's integer result is discarded, so callers always get this instance back.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Conversion.Classic.Linker;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource(@"//labview/branches/2013/dev/source/linker/GenericsLinker.cpp#5", Symbol = @"VIToGUIDLinkObjLinkRef")]
    [LinkRefTypeAttribute(LinkRefType.VIToGuidLinkObjLinkRef)]
    internal class VIToGUIDLinkObjLinkRef : VIToXLinkRef
    {
        [ClassicSource(@"//labview/branches/2013/dev/source/linker/GenericsLinker.cpp#5", Symbol = @"VIToGUIDLinkObjLinkRef::UnFlatten")]
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            SaveInfo = new VIToGenVILinkSaveInfo(ErrorLog);
            SaveInfo.Unflatten(reader, vi, referName);
            return this;
        }

        /// <summary>
        /// Null until Unflatten runs. Each call replaces it, and it can be set only from within
        /// this class.
        /// </summary>
        public VIToGenVILinkSaveInfo SaveInfo
        {
            get;
            private set;
        }
    }
}
