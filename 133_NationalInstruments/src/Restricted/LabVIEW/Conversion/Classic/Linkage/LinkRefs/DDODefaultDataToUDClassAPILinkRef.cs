/*
 * Tags this link kind with its own LinkRefType value and adds no members, so its record is read
 * entirely by DDOToUDClassAPILinkRef.
 */
using NationalInstruments.Conversion.Classic;
using LinkRefType = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefType;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    [ClassicSource("//labview/branches/2013/dev/source/UDClass/OMUDClassLinker.cpp#30", Symbol = "DDODefaultDataToUDClassAPILinkRef")]
    [LinkRefType(LinkRefType.DDODefaultDataToUDClassAPILinkRef)]
    internal class DDODefaultDataToUDClassAPILinkRef : DDOToUDClassAPILinkRef
    {
    }
}
