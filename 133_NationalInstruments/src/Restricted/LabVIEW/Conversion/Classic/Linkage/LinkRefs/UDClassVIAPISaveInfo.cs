/*
 * Reads the class API save info. In order it reads a link cache, a counted list of records, one
 * more flag, and, when the VI's version has the feature, nested lists of link identities. Each
 * record is a qualified name, a path and a flag. Only LinkCache is kept; the other items are read
 * just to move the reader past them.
 */
using System;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/UDClass/OMUDClassLinker.cpp#30", Symbol="UDClassVIAPISaveInfo")]
    internal class UDClassVIAPISaveInfo
    {
        public virtual void Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            LinkCache = new UDClassAPILinkCache();
            LinkCache.Unflatten(reader, vi, referName);

            // Unsigned 32-bit count. A count of zero reads no records and goes straight to the
            // trailing flag.
            var count = reader.ReadUInt32();
            for (long i = 0; i < count; i++)
            {
                reader.ReadQualifiedName();
                PathParser.Parse(reader);
                reader.ReadBoolean();
            }
            reader.ReadBoolean();

            // Read only when the VI's version reports this feature; otherwise nothing more is read
            // after the flag.
            if (vi.Version.HasFeature(v => v.UDClassVIAPISaveInfoContainsInheritanceInterfaceAssumptions))
            {
                ParseInheritanceInterfaceAssumptions(reader);
            }
        }

        public UDClassAPILinkCache LinkCache { get; private set; }
        
        private void ParseInheritanceInterfaceAssumptions(EndianBinaryReader reader)
        {
            int dynamicLinkCount = reader.Read4BytesAsInt32();
            for (int i = 0; i < dynamicLinkCount; i++)
            {
                this.SkipLinkIdentity(reader);

                // For example, an outer count of 2 with inner counts 1 and 0 skips 2 + 1 = 3
                // identities in total.
                int realizedDynamicLinkCount = reader.Read4BytesAsInt32();
                for (int j = 0; j < realizedDynamicLinkCount; j++)
                {
                    this.SkipLinkIdentity(reader);
                }
            }
        }

        private void SkipLinkIdentity(EndianBinaryReader reader)
        {
            // note: there are actually two immediate items that are skipped here
            reader.ReadQualifiedName();
            PathParser.Parse(reader);
        }
    }
}
