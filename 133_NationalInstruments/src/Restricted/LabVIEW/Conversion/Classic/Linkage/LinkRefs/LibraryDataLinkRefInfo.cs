/*
 * Reads library data info: a variant instance parsed against the VI's consolidated types, then one
 * boolean.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    internal class LibraryDataLinkRefInfo
    {
        [ClassicSource("//labview/branches/2013/dev/source/linker/LibraryDataLinkRef.cpp#2", Symbol = "LibraryDataLinkRefInfo::UnFlatten")]
        public void Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi)
        {
            // The parser comes from the TypeParserFactory shared by the reader's host and is built
            // for the VI's version features.
            var flag = reader.Host.GetSharedExportedValue<TypeParserFactory>().CreateInstance(reader, new VersionFeatures(vi.Version))
                .ParseVariantInstance(vi.ConsolidatedTypes);
            // The trailing boolean is read so the reader ends past this block.
            reader.ReadBoolean();
        }
    }
}
