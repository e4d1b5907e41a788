/*
 * Reads a named heap-to-VI link ref by handing the whole record to a HeapToVISaveInfo and keeping
 * that instance. ObjectIds reads the instance's offsets on each access rather than holding a copy.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [LinkRefType(LinkRefType.HeapToVINamedLinkRef)]
    [ClassicSource("//labview/branches/2013/dev/source/linker/HeapToVINamedLinkRef.cpp#2", Symbol = "HeapToVINamedLinkRef")]
    internal class HeapToVINamedLinkRef : HeapNamedLinkRef, IOffsetList
    {
        private HeapToVISaveInfo _saveInfo;

        /// <summary>
        /// Throws a null reference if read before Unflatten, since _saveInfo is only assigned
        /// there.
        /// </summary>
        public HeapObjectIdCollection ObjectIds => _saveInfo.Offsets;

        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // The base Unflatten is not called, so the save info reads the record from the
            // reader's current position.
            _saveInfo = new HeapToVISaveInfo(ErrorLog);
            _saveInfo.Unflatten(reader, vi, referName);
            return this;
        }
    }
}
