/*
 * Reads a VI-to-library-data link. A private save info reads the basic link fields, then a long
 * linkage name, then a LibraryDataLinkRefInfo, and Unflatten runs it once over the record.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using LinkRefType = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefType;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/linker/LibraryDataLinkRef.cpp#2", Symbol = "VIToLibraryDataLinkRef")]
    [LinkRefType(LinkRefType.VIToLibraryDataLinkRef)]
    internal class VIToLibraryDataLinkRef : VIToXLinkRef
    {
        /// <summary>
        /// Private because only this link's Unflatten creates it.
        /// </summary>
        private class VIToLibraryDataSaveInfo : BasicLinkSaveInfo
        {
            private string LinkageName { get; set; }

            public VIToLibraryDataSaveInfo(IMessageLog errorLog) : base(errorLog)
            {
            }

            public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi,
                QualifiedName referName)
            {
                var retVal = base.Unflatten(reader, vi, referName);
                // Read after the basic fields, which is the order they appear in the stream.
                LinkageName = reader.ReadLongString();

                LibraryDataLinkRefInfo libInfo = new LibraryDataLinkRefInfo();
                // This unflatten takes only the reader and the VI, not referName.
                libInfo.Unflatten(reader, vi);

                return retVal;
            }

        }

        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // Builds the save info with this link's ErrorLog and reads the whole record through
            // it.
            new VIToLibraryDataSaveInfo(ErrorLog).Unflatten(reader, vi, referName);
            return this;
        }
    }
}
