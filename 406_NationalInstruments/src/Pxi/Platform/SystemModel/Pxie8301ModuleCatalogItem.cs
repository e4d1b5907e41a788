/*
 * Describes the NI PXIe-8301 as a remote-controller module that sits on the PXIe controller
 * connector and reports the localized MXI alias as its hardware name. Building the item only adds
 * daisy-chained Thunderbolt connectors under the root process. Self-test support is reported as
 * the NotFromTheChassis mode.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Represents the JalmeTec-8301 remote controller.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxie8301ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8301", 1, 4243, 30946)]
    [WithModuleMetadata(typeof(PxieControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8301", "Model")]
    public class Pxie8301ModuleCatalogItem : Restricted.Pxi.Platform.SystemModel.PxiModuleCatalogItemExport<PxiRemoteControllerKind>
    {
        /// <summary>
        /// The name associated with the catalog item used in SystemLinkSigma.
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = CreatePxiPlatformName("Pxie8301");

        /// <inheritdoc/>
        protected override string LocalizedHardwareName => LocalizedStrings.PxiMxiAliasName;

        /// <inheritdoc/>
        protected override void Build(ICatalogItemBuilder builder, IModuleHighLevelHelper helper, IProcess root)
        {
            // There is no call to base.Build here, so the connectors this utility creates under
            // root are the only structure this override adds.
            PxiSystemModelUtilities.BuildDaisyChainThunderboltConnectors(builder, root);
        }

        /// <inheritdoc/>
        protected override int GetSupportedSelfTestModes(ICatalogItemBuilder builder)
        {
            // The enum value is cast because the override returns a plain int. The generic
            // controller returns None here, while this module reports NotFromTheChassis.
            return (int)PxiSelfTestMode.NotFromTheChassis;
        }
    }
}
