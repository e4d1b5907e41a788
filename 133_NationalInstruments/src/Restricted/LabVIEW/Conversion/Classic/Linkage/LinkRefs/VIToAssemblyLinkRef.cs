/*
 * Reads a VI-to-assembly link ref through a private DNVILinkSaveInfo, which reads the basic link
 * fields and then a DotNetReferencePathSaveInfo. The save info and its reference path are both
 * private, so this class keeps the read data to itself and exposes no offsets. VIToXLinkRef's own
 * Unflatten is not called.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [LinkRefType(LinkRefType.VIToAssemblyLinkRef)]
    [ClassicSource("//labview/branches/2013/dev/source/dotnet/linker/VIToAssemblyLinkRef.cpp#2", Symbol = "VIToAssemblyLinkRef")]
    internal class VIToAssemblyLinkRef : VIToXLinkRef
    {
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // A new save info is made per call; a repeat Unflatten replaces the earlier one.
            SaveInfo = new DNVILinkSaveInfo(ErrorLog);
            SaveInfo.Unflatten(reader, vi, referName);
            return this;
        }

        private DNVILinkSaveInfo SaveInfo { get; set; }

        [ClassicSource("//labview/branches/2013/dev/source/dotnet/linker/DNLinkSaveInfo.cpp#2", Symbol = "DNVILinkSaveInfo")]
        private class DNVILinkSaveInfo : BasicLinkSaveInfo
        {
            private DotNetReferencePathSaveInfo ReferencePath { get; set; }

            public DNVILinkSaveInfo(IMessageLog errorLog) : base(errorLog)
            {
            }

            [ClassicSource("//labview/branches/2013/dev/source/dotnet/linker/DNLinkSaveInfo.cpp#2",Symbol="DNVILinkSaveInfo::UnFlatten")]
            public override int Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
            {
                // BasicLinkSaveInfo must read first so the reference path starts at the bytes
                // after the basic link fields.
                int prefixSize = base.Unflatten(reader, vi, referName);
                ReferencePath = new DotNetReferencePathSaveInfo();
                ReferencePath.Unflatten(reader, vi);
                // Returns the base size, which does not include the reference path.
                return prefixSize;
            }
        }
    }
}
