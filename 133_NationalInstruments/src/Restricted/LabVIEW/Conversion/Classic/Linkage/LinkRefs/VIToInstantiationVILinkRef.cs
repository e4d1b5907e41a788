/*
 * Reads a link to an instantiation VI. After the VILinkRef fields it consumes a qualified name, a
 * path and an optional GUID, keeping none of them, so the reader ends just past the record.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/linker/GenericsLinker.cpp#5", Symbol="VIToInstantiationVILinkRef")]
    [LinkRefType(LinkRefType.VIToInstantiationVILinkRef)]
    internal class VIToInstantiationVILinkRef : VILinkRef
    {
        [ClassicSource("//labview/branches/2013/dev/source/linker/GenericsLinker.cpp#5", Symbol="VIToInstantiationVILinkRef::UnFlatten")]
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            base.Unflatten(reader, vi, referName);
            reader.ReadQualifiedName();
            PathParser.Parse(reader);
            // A true flag means a GUID follows; false means the record ends after the path.
            if (reader.ReadBoolean())
            {
                GuidParser.UnflattenGuid(reader, ErrorLog);
            }
            return this;
        }
    }
}
