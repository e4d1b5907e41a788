/*
 * Reads an absolute variable link ref. A VIToVariableSaveInfo_BaseToCItemSaveInfo is stored in the
 * inherited VariableSaveInfoImplementation property and reads the whole record.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [LinkRefType(LinkRefType.VIToAbsoluteVariableLinkRef)]
    [ClassicSource("//labview/branches/2013/dev/source/variable/VariableLinkRef.cpp#3", Symbol = "VIToAbsoluteVariableLinkRef")]
    internal class VIToAbsoluteVariableLinkRef : VIToVariableLinkRefBase
    {
        [ClassicSource("//labview/branches/2013/dev/source/variable/VariableLinkRef.cpp#3", Symbol = "VIToVariableLinkRefBase::UnFlatten")]
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // A new instance is made per call. Unlike HeapToRelativeVariableLinkRef, no offsets
            // are copied into ObjectIds here; the read data is reached through
            // VariableSaveInfoImplementation.
            VariableSaveInfoImplementation = new VIToVariableSaveInfo_BaseToCItemSaveInfo(ErrorLog);
            VariableSaveInfoImplementation.Unflatten(reader, vi, referName);
            return this;
        }
    }
}
