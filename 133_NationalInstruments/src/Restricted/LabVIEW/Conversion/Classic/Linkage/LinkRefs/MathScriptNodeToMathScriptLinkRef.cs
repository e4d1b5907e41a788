/*
 * Reads a MathScript node link ref by creating a MathScriptNodeToMathScriptSaveInfo that reads the
 * whole record and is kept in an internal property. ObjectIds forwards to that save info's offsets
 * on each access.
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
    [LinkRefType(LinkRefType.MathScriptNodeToMathScriptLinkRef)]
    [ClassicSource("//labview/branches/2013/dev/source/linker/MathScriptLinker.cpp#5", Symbol = "MSNToMSLinkRef")]
    internal class MathScriptNodeToMathScriptLinkRef : HeapLinkRef, IOffsetList
    {
        /// <summary>
        /// Throws a null reference if used before Unflatten assigns SaveInfo.
        /// </summary>
        public HeapObjectIdCollection ObjectIds { get { return SaveInfo.Offsets; } }

        internal MathScriptNodeToMathScriptSaveInfo SaveInfo { get; private set; }

        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // HeapLinkRef's Unflatten is not called; the save info reads from the reader's current
            // position.
            SaveInfo = new MathScriptNodeToMathScriptSaveInfo(ErrorLog);
            SaveInfo.Unflatten(reader, vi, referName);
            return this;
        }
    }
}
