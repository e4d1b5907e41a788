namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemModel;
    using NationalInstruments.SystemManagement;
    using System.ComponentModel.Composition;
    using System.Xml.Linq;
    using DAQmxPluginRes = NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings;

    /// <summary>
    /// Defines a catalog item representing a Real-Time Systems Integration (RTSI) cable.
    /// </summary>
    [ExportItemToCatalog(typeof(RtsiCatalogItem))]
    [PartMetadata("RequiredFeatureToggle", "SystemDesigner.FeatureToggle.ConfigureRtsiCables")]
    [WithHardwareDetectionMetadata(HardwareDetection.OnlyPlugAndPlay)]
    [WithHardwareIdentifierMetadata("National Instruments", RtsiCatalogItem.DiscoveryName)]
    public class RtsiCatalogItem : ICatalogItemExport<RtsiKind>
    {
        /// <summary>
        /// Defines the name of this catalog item.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, CommonSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// The local name doubles as the catalog item string passed to CreateRoot and is placed in
        /// the common system model namespace, not the plug-in namespace.
        /// </summary>
        private const string LocalName = "RtsiCable";
        

        /// <summary>
        /// This is the metadata discovered for the cable
        /// and the value should not be localized.
        /// </summary>
        public const string DiscoveryName = "NI-RTSI Cable";

        /// <summary>
        /// Builds this hardware description into the provided catalog item builder.
        /// </summary>
        /// <param name="builder">A catalog item builder used to construct the catalog item.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            IHardwareHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The cable gets only a root with no properties or connectors, so discovery matches it
            // purely on the vendor and DiscoveryName attribute.
            helper.CreateRoot(RtsiKind.Name, DAQmxPluginRes.RtsiCableDisplayName, LocalName, identifier: null);
        }
    }
}
