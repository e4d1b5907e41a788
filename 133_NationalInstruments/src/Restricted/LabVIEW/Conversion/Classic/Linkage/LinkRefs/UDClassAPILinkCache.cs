/*
 * Reads a class link cache entry. After padding to four bytes come a LibVersion, two flag bytes
 * and one byte of node link info. A long string follows, which is read and dropped.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/UDClass/OMUDClassLinker.cpp#30", Symbol="UDClassAPILinkCache")]
    internal class UDClassAPILinkCache
    {
        public LibVersion UDClassVersion { get; set; }
        public byte IsInternal { get; set; }
        const byte LinkIsInternal = 4;
        const byte LinkIsExternal = 4;

        public bool InScope { get; set; }
        public byte NodeTypeLinkInfo { get; set; }

        public void Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // The cache starts on a four-byte boundary, so padding comes before the eight-byte
            // version.
            reader.Align(4);
            UDClassVersion = new LibVersion();
            UDClassVersion.Unflatten(reader,vi, referName);
            IsInternal = reader.ReadBoolean() ? LinkIsInternal : LinkIsExternal;
            InScope = reader.ReadBoolean();
            // Kept as the raw byte; nothing here interprets it.
            NodeTypeLinkInfo = reader.ReadByte();
            // skipping ParsePath
            reader.ReadLongString();
        }
    }
}
