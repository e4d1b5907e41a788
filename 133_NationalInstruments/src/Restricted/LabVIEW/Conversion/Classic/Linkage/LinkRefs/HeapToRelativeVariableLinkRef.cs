/*
 * Reads a relative variable link ref. A VariableSaveInfoImplementation_HeapToCItemSaveInfo is
 * stored in the inherited VariableSaveInfoImplementation property and reads the record, then its
 * offsets are copied into ObjectIds.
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
    [LinkRefType(LinkRefType.HeapToRelativeVariableLinkRef)]
    [ClassicSource("//labview/branches/2013/dev/source/variable/VariableLinkRef.cpp#3", Symbol = "HeapToRelativeVariableLinkRef")]
    internal class HeapToRelativeVariableLinkRef : HeapToVariableLinkRefBase, IOffsetList
    {
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // Created anew on each Unflatten, so the property holds the save info of the latest
            // record read.
            VariableSaveInfoImplementation = new VariableSaveInfoImplementation_HeapToCItemSaveInfo(ErrorLog);
            VariableSaveInfoImplementation.Unflatten(reader, vi, referName);
            // ObjectIds is copied only after the read, because Offsets is filled during it.
            ObjectIds = VariableSaveInfoImplementation.Offsets;
            return this;
        }
    }
}
