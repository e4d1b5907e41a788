namespace NationalInstruments.Search
{
    /// <summary>
    /// Class to hold the plug-in identifier for OnlineHelp Search plug-ins.
    /// </summary>
    public static class OnlineHelpSearchExportIdentifier
    {
        /// <summary>
        /// The Identifier property used by palette search providers in palette search export attributes.
        /// </summary>
        public const string Identifier = "{CC0D4699-AB97-4592-9B11-1A9AFE9D8637}";
    }
}
