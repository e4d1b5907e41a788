namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The tokens that start pseudo paths: paths relative to a directory of the installed application, resolved by
    /// <see cref="FileStorageManager.ResolvePseudoPath"/>.
    /// </summary>
    public static class PseudoPathTokens
    {
        /// <summary>The directory of the application.</summary>
        public const string ApplicationDirectoryPseudoPath = "$(Application Directory)";

        /// <summary>The directory of the application's resource providers.</summary>
        public const string ResourceProvidersDirectoryPseudoPath = "$(Resource Providers Directory)";

        /// <summary>The name of the folder of the resource providers, below the application directory.</summary>
        internal const string ResourceProvidersFolderName = "Resources";
    }
}
