using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using System.Linq;
using NationalInstruments.Conversion.Classic.FileTypes.VI;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    /// <summary>
    /// Represents the LinkRef to ActiveX TypeLibrary from Heap element.
    /// </summary>
    [LinkRefType(LinkRefType.ActiveXBlockDiagramToTypeLibRef)]
    [ClassicSource("//labview/branches/2013/dev/source/ole/AXLinker.cpp#2", Symbol = "ActiveXBlockDiagramToTypeLibraryRef")]
    internal class ActiveXBlockDiagramToTypeLibraryRef : OMHeapToResourceRef, IOffsetList
    {
        private ActiveXLinkSaveInfo _saveInfo;

        /// <summary>
        /// Gets the offsets
        /// </summary>
        public HeapObjectIdCollection ObjectIds
        {
            get { return _saveInfo.Offsets; }
        }

        /// <summary>
        /// Loads a LinkRef off of a reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="vi">Vi referring it</param>
        /// <param name="referName">Qualified name referring it</param>
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            _saveInfo = new ActiveXLinkSaveInfo(ErrorLog);
            _saveInfo.Unflatten(reader, vi, referName);
            return this;
        }
    }

    /// <summary>
    /// OffsetLinkSaveInfo with extra 40 bytes that are unknown.
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/ole/AXLinker.cpp#2", Symbol = "AXLinkSaveInfo")]
    class ActiveXLinkSaveInfo : OffsetLinkSaveInfo
    {
        /// <summary>
        /// Constructor to takes a message log.
        /// </summary>
        /// <param name="errorLog">Message lig used to denote errors.</param>
        public ActiveXLinkSaveInfo(IMessageLog errorLog) : base(errorLog) { }

        /// <summary>
        /// Unflatten
        /// </summary>
        public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            var toReturn = base.Unflatten(reader, vi, referName);
            reader.ReadBytes(40); // 20 hex chars written as unsigned shorts. Unknown values
            return toReturn;
        }
    }
}
