/*
 * Reads an XNode project item link ref through a nested save info that adds one trailing boolean
 * to HeapToCItemSaveInfo. The outer Unflatten copies the save info's offsets into the inherited
 * ObjectIds and returns itself.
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
    [LinkRefType(LinkRefType.HeapToXNodeProjectItemLinkRef)]
    [ClassicSource("//labview/branches/2013/dev/source/linker/XNodeProjectItemLinkObj.cpp#1", Symbol = "HeapToXNodeProjectItemLinkRef")]
    internal class HeapToXNodeProjectItemLinkRef : HeapToVariableLinkRefBase
    {
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            var saveInfo = new HeapToXNodeProjectItemSaveInfo(ErrorLog);
            saveInfo.Unflatten(reader, vi, referName);
            ObjectIds = saveInfo.Offsets;
            return this;
        }

        /// <summary>
        /// Internal rather than private, so other code in the assembly can create it.
        /// </summary>
        internal class HeapToXNodeProjectItemSaveInfo : HeapToCItemSaveInfo
        {
            public HeapToXNodeProjectItemSaveInfo(IMessageLog errorLog) : base(errorLog)
            {
            }

            public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
            {
                int            prefixSize = base.Unflatten(reader, vi, referName);
                // A single boolean follows the base fields; reading it leaves the reader
                // positioned past this record.
                bool   hasVIToCall = reader.ReadBoolean();
                // Reports only the base size, which excludes the trailing boolean.
                return prefixSize;
            }
        }
    }
}
