/*
 * Reads a relative variable link by handing the whole record to a
 * VIToVariableSaveInfo_BaseToCItemSaveInfo. That save info reads the container item fields and
 * then the variable save info. The result is stored in the base class's
 * VariableSaveInfoImplementation, replacing any value from an earlier call.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Linker;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    /// <summary>
    /// This linkref represents a reference to variable refnum contained within the VI
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/variable/VariableLinkRef.cpp#3", Symbol = "VIToRelativeVariableLinkRef")]
    [LinkRefType(LinkRefType.VIToRelativeVariableLinkRef)]
    internal class VIToRelativeVariableLinkRef : VIToVariableLinkRefBase
    {
        [ClassicSource("//labview/branches/2013/dev/source/variable/VariableLinkRef.cpp#3", Symbol = "VIToVariableLinkRefBase::UnFlatten")]
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // Created with this link's ErrorLog, which the save info passes on to the nested
            // variable reader.
            VariableSaveInfoImplementation = new VIToVariableSaveInfo_BaseToCItemSaveInfo(ErrorLog);
            VariableSaveInfoImplementation.Unflatten(reader, vi, referName);
            return this;
        }
    }
}
