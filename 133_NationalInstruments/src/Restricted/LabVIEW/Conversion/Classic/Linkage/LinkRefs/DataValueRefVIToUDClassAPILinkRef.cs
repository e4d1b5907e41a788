namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using NationalInstruments.Conversion.Classic;

    /// <summary>
    /// A class representing LabVIEW LinkRef for DataValueRef nodes
    /// referring to the OM API.  It deals with DataValueRef Get and Set Value Attribute Nodes.
    /// </summary>
    [LinkRefType(LinkRefType.DataValueRefVIToUDClassAPILinkRef)]
    [ClassicSource("//labview/branches/2013/dev/source/UDClass/OMUDClassLinker.cpp#30", Symbol = "DataValueRefVIToUDClassAPILinkRef")]
    internal class DataValueRefVIToUDClassAPILinkRef : VIToUDClassAPILinkRef
    {
    }
}
