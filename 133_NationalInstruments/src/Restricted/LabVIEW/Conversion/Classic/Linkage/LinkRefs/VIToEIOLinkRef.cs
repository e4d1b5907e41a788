/*
 * Reads a link to an EIO item. Unflatten builds a VIToEIOSaveInfo with the link's ErrorLog, lets
 * it consume the record, and keeps it as SaveInfo. VIToEIOSaveInfo adds nothing to
 * VIToEIOSaveInfoBase except its constructor.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using LinkRefType = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefType;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/eio/EIOLinkRef.h#1", Symbol = "VIToEIOLinkRef")]
    [LinkRefType(LinkRefType.VIToEIOLinkRef)]
    internal class VIToEIOLinkRef : VIToContainerItemLinkRefShim
    {
        /// <summary>
        /// Saveinfo associated with the link
        /// </summary>
        public VIToEIOSaveInfo SaveInfo { get; private set; }

        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // A new save info is made on each call, so a second Unflatten replaces the earlier
            // SaveInfo rather than merging into it.
            SaveInfo = new VIToEIOSaveInfo(ErrorLog);
            SaveInfo.Unflatten(reader, vi, referName);
            return this;
        }
    }

    [ClassicSource("//labview/branches/2013/dev/source/eio/EIOLinkRef.h#1", Symbol = "VIToEIOSaveInfo")]
    internal class VIToEIOSaveInfo : VIToEIOSaveInfoBase
    {
        /// <summary>
        /// Only forwards the log; the reading is inherited from VIToEIOSaveInfoBase.
        /// </summary>
        public VIToEIOSaveInfo(IMessageLog errorLog)
            : base(errorLog)
        {
        }
    }
}
