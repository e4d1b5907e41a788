/*
 * Reads a variable link's save data in two stages. The container item fields are read through
 * BaseToCItemSaveInfo, then a new VariableSaveInfoImplementation reads from where the base
 * stopped. The base's int result is returned unchanged.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    internal class VIToVariableSaveInfo_BaseToCItemSaveInfo : BaseToCItemSaveInfo
    {
        /// <summary>
        /// Replaced with a new object on each Unflatten.
        /// </summary>
        public VariableSaveInfoImplementation VariableSaveInfoImplementation { get; set; }

        public VIToVariableSaveInfo_BaseToCItemSaveInfo(IMessageLog errorLog) : base(errorLog)
        {
        }

        [ClassicSource("//labview/branches/2013/dev/source/variable/VariableLinkRef.h", Symbol = "VIToVariableLinkRefBase::UnFlatten")]
        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            int retVal = base.Unflatten(reader, vi, referName);
            VariableSaveInfoImplementation = new VariableSaveInfoImplementation();
            // Receives referName and this save info's ErrorLog along with the reader.
            VariableSaveInfoImplementation.Unflatten(reader, vi, referName, ErrorLog);
            return retVal;
        }
    }
}
