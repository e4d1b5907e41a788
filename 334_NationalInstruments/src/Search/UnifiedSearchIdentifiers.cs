namespace NationalInstruments.Search
{
    /// <summary>
    /// Class to hold the plug-in identifier for Search Box Overlay plug-ins.
    /// </summary>
    public static class UnifiedSearchIdentifiers
    {
        /// <summary>
        /// The Identifier property used by Project Search providers in palette search export attributes.
        /// </summary>
        public const string SearchBoxOverlayExportIdentifier = "{9975DAD2-1486-46D1-8DC8-92A92A63CA34}";
    }
}
