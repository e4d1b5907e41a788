/*
 * Exports an internal connector catalog item whose Build creates a single FGenDesktopKind
 * connector root named "PCIDefinition". WithConnectorMetadata refers to the same kind.
 */
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DrateMex.SystemDesigner.SystemModel
{
	///<summary>
	///PCIDefinitionCatalogItem
	///</summary>
	[ExportItemToCatalog(typeof(PCIDefinitionCatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithConnectorMetadata(typeof(FGenDesktopKind))]
    public class PCIDefinitionCatalogItem : ICatalogItemExport<ConnectorKind>
	{
        /// <inheritdoc />
        public void Build(ICatalogItemBuilder builder)
        {
            // Unlike the module items, this uses the connector helper and sets no values on the
            // root.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

            // The returned root is not kept because no later step needs it, and "PCIDefinition"
            // equals the local name of Name.
            connectorHelper.CreateRoot(FGenDesktopKind.Name, "PCIDefinition");
        }

        /// <summary>
        ///PCIDefinitionCatalogItem
        /// </summary>
        public static readonly System.Xml.Linq.XName Name = System.Xml.Linq.XName.Get("PCIDefinition", @"http://www.ni.com/DrateMex.SystemDesigner/SystemModel");
	}
}
