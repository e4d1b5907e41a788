namespace NationalInstruments.Search
{
    /// <summary>
    /// Class to hold the plug-in identifier for Package Search plug-ins.
    /// </summary>
    public static class PackageSearchExportIdentifier
    {
        /// <summary>
        /// The Identifier property used by Project Search providers in palette search export attributes.
        /// </summary>
        public const string Identifier = "{BD98865F-575A-4B50-8B54-25B295E1AC12}";
    }
}
