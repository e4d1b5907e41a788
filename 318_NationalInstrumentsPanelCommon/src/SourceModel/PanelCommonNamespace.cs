namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The XML namespace of the elements this assembly (NationalInstruments.PanelCommon) persists.
    /// </summary>
    public static class PanelCommonNamespace
    {
        /// <summary>
        /// The namespace name.
        /// </summary>
        public const string NamespaceName = "http://www.ni.com/PanelCommon";
    }
}
