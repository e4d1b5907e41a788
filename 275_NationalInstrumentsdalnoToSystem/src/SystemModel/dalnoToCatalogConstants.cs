namespace NationalInstruments.dalnoTo.SystemDesign.Plugin.SystemModel
{
    /// <summary>
    /// Constants for the catalog items in the catalog.json
    /// </summary>
    public static class dalnoToCatalogConstants
    {
        /// <summary>
        /// The ProviderKnownCatalogItemId for the NI-Sync 6672.
        /// </summary>
        public const int Pxie6672Id = 29435;
        /// <summary>
        /// Public const ints are copied into callers at compile time, so changing an id in this
        /// class requires referencing assemblies to be rebuilt.
        /// </summary>
        internal const string JalmeTec6672DiscoveryName = "NI PXIe-6672";

        /// <summary>
        /// The ProviderKnownCatalogItemId for the NI-Sync 6674.
        /// </summary>
        public const int Pxie6674Id = 29702;
        internal const string JalmeTec6674DiscoveryName = "NI PXIe-6674";

        /// <summary>
        /// The ProviderKnownCatalogItemId for the NI-Sync 6674T.
        /// </summary>
        public const int Pxie6674TId = 29701;
        internal const string JalmeTec6674TDiscoveryName = "NI PXIe-6674T";

        /// <summary>
        /// The ProviderKnownCatalogItemId for the NI-Sync 6683.
        /// </summary>
        public const int Pxi6683Id = 30181;
        /// <summary>
        /// The 6683 boards are PXI, not PXIe, in both the id name and the discovery name.
        /// </summary>
        internal const string NiPxi6683DiscoveryName = "NI PXI-6683";

        /// <summary>
        /// The ProviderKnownCatalogItemId for the NI-Sync 6683H.
        /// </summary>
        public const int Pxi6683HId = 30182;
        internal const string NiPxi6683HDiscoveryName = "NI PXI-6683H";

        internal const string dalnoToPackageName = "ni-sync";
    }
}
