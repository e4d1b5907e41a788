// ReSharper disable CSharpWarnings::CS1591

using NationalInstruments.Conversion.Classic;
using LinkRefType = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefType;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    /// <summary>
    /// Adds no members. The LinkRefType tag is its only difference from DDOToUDClassAPILinkRef,
    /// whose Unflatten reads the whole record.
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/UDClass/OMUDClassLinker.cpp#30", Symbol="UDClassDDOToUDClassAPILinkRef")]
    [LinkRefType(LinkRefType.UDClassDDOToUDClassAPILinkRef)]
    internal class UDClassDDOToUDClassAPILinkRef : DDOToUDClassAPILinkRef
    {
    }
}
