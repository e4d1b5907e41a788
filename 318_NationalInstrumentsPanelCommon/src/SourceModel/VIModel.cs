namespace NationalInstruments.PanelCommon.SourceModel
{
    // Written new: the VI model's XML namespace, which MenuPositionMutation reads VI files by. The VI model itself is a
    // later part's that no part holds; its namespace is the one 381's NativeFrontPanel writes its element in.

    /// <summary>
    /// The VI model's file format, as the panel common model's mutations read VI files.
    /// </summary>
    internal static class VIModel
    {
        /// <summary>The XML namespace of a VI file's elements (a VI's NativeFrontPanel among them).</summary>
        public const string VIFormatIdentifier = "http://www.ni.com/LabVIEW.VI";
    }
}
