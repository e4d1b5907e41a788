/*
 * Reads a UDClass inherits link directly from the stream, without a save info: a 4-byte-aligned
 * qualified name, then a 2-byte-aligned path converted by LVPathHelper.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.VI;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [LinkRefType(LinkRefType.UDClassInheritsLinkRef)]
    internal class UDClassLibInheritsLinkRef : LinkRef
    {
        public override LinkRef Unflatten(EndianBinaryReader reader, VirtualInstrumentBase vi, QualifiedName referName)
        {
            // LinkRef's Unflatten is not called; the record starts at the reader's position,
            // padded to four bytes.
            reader.Align(4);
            QualifiedName = reader.ReadQualifiedName();
            reader.Align(2);
            Path = LVPathHelper.CreateLVPath(PathParser.Parse(reader));
            return this;
        }
    }
}
