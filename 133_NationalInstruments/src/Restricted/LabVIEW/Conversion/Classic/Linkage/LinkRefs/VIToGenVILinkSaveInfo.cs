/*
 * Adds a GUID to the typed link save info. The base reads its fields and returns an int, the GUID
 * is read right after, and the base's int is passed back unchanged.
 */
using System;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/linker/GenericsLinker.cpp#5", Symbol = "VIToGenVILinkSaveInfo")]
    internal class VIToGenVILinkSaveInfo : TypedLinkSaveInfo
    {
        public VIToGenVILinkSaveInfo(IMessageLog errorLog)
            : base(errorLog)
        {
        }

        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            int retVal = base.Unflatten(reader, vi, referName);
            // Reads from where the base stopped, and the save info's ErrorLog is handed to the
            // GUID parser.
            Guid = GuidParser.UnflattenGuid(reader, ErrorLog);
            return retVal;
        }

        /// <summary>
        /// GUID associated with this link
        /// </summary>
        public Guid Guid { get; private set; }
    }
}
