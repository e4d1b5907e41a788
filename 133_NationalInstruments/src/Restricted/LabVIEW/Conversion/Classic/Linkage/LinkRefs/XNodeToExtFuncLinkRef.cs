/*
 * Link ref from an XNode to an external function. Unflatten reads a new XNodeToExtFuncLinkSaveInfo
 * from the stream and keeps it. ObjectIds exposes that save info's heap object ids for the
 * offset-list interface. Unflatten has to run before ObjectIds is read, because SaveInfo is null
 * until then and the getter dereferences it.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Linker;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs;
using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Resources;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource(@"//labview/branches/2013/dev/source/linker/XNodeToVILinkRef.cpp#3", Symbol = @"XNodeToExtFuncLinkRef")]
    [LinkRefTypeAttribute(LinkRefType.XNodeToExternalFuncLinkRef)]
    internal class XNodeToExtFuncLinkRef : HeapNamedLinkRef, IOffsetList
    {
        public HeapObjectIdCollection ObjectIds
        {
            get
            {
                return SaveInfo.Offsets;
            }
        }

        public XNodeToExtFuncLinkSaveInfo SaveInfo
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns this instance. The save info's integer result is not passed on, so callers
        /// cannot see whether the linkage name was read.
        /// </summary>
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            SaveInfo = new XNodeToExtFuncLinkSaveInfo(ErrorLog);
            SaveInfo.Unflatten(reader, vi, referName);
            return this;
        }
    }
}
