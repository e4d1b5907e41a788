using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage
{ 
    /// <summary>
    /// The type of object the link is linking to.
    /// </summary>
    [ClassicSource("//labview/branches/2012/dev/source/include/LabVIEW/restypes.h#2")]
    public enum LinkObjType
    {
        /// <summary>
        /// VILinkObj
        /// </summary>
        VILinkObj = 1280723278,

        /// <summary>
        /// CustomControlLinkObj
        /// </summary>
        CustomControlLinkObj = 1280721731,

        /// <summary>
        /// FrontPanelLinkObj
        /// </summary>
        FrontPanelLinkObj = 1179666512,

        /// <summary>
        /// BlockDiagramLinkObj
        /// </summary>
        BlockDiagramLinkObj = 1111771216,

        /// <summary>
        /// DataspaceLinkObj
        /// </summary>
        DataspaceLinkObj = 1447642195
    }
}
