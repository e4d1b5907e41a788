/*
 * Reads a named VI-to-VI link. A private typed save info reads the typed link fields, then a
 * linkage name and VI signature through LinkageNameAndVISignatureSaveInfo.Unflatten. The link's
 * Unflatten builds that save info with its ErrorLog and keeps it in _saveInfo.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using LinkRefType = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefType;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/linker/HeapToVINamedLinkRef.cpp#2", Symbol = "VIToVINamedLinkRef")]
    [LinkRefType(LinkRefType.VIToVINamedLinkRef)]
    internal class VIToVINamedLinkRef : VIToStandardVILinkRef
    {
        [ClassicSource("//labview/branches/2013/dev/source/linker/HeapToVINamedLinkRef.cpp#2", Symbol = "VIToVISigSaveInfo")]
        private class VIToVISigSaveInfo : TypedLinkSaveInfo
        {
            /// <summary>
            /// Holds the object that the signature reader returns; that reader builds a new object
            /// rather than filling this one in.
            /// </summary>
            private LinkageNameAndVISignatureSaveInfo LinkageNameAndVISignatureSaveInfo { get; set; }
            public VIToVISigSaveInfo(IMessageLog errorLog) : base(errorLog)
            {
            }

            [ClassicSource("//labview/branches/2013/dev/source/linker/HeapToVINamedLinkRef.cpp#2", Symbol = "VIToVISigSaveInfo::UnFlatten")]
            public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi,
                QualifiedName referName)
            {
                var retVal = base.Unflatten(reader, vi, referName);
                // Reads from where the typed link fields end, and the typed base's int result is
                // returned unchanged.
                LinkageNameAndVISignatureSaveInfo = LinkageNameAndVISignatureSaveInfo.Unflatten(reader, ErrorLog);
                return retVal;
            }
        }

        /// <summary>
        /// Set by each Unflatten; private, so only this class can read it.
        /// </summary>
        VIToVINamedLinkRef.VIToVISigSaveInfo _saveInfo;

        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // The save info reads the whole record for this link.
            _saveInfo = new VIToVISigSaveInfo(ErrorLog);
            _saveInfo.Unflatten(reader, vi, referName);
            return this;
        }
    }
}
