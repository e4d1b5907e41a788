/*
 * Describes one function-generator board to the catalog. Build gets a module helper from the
 * builder and creates the root node. It then writes the soft front panel list and the discovery
 * settings onto that root, and finally adds one slot connector. The root has to be created first,
 * because every later call writes onto it.
 */
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;

namespace NationalInstruments.DrateMex.SystemDesigner.SystemModel
{
    /// <summary>
    /// Catalog entry for the JalmeTec5442 board, exported internally and tied to the PXI hybrid
    /// connector kind rather than to the PCI definition the other boards use.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec5442CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(1, 4243, 1921762500)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Auto generated file; will not document.")]
    public class JalmeTec5442CatalogItem : ICatalogItemExport<FGenPXIModuleKind>
    {
        /// <summary>
        /// The local name matches the model string given to CreateRoot, and the namespace comes
        /// from the schema constant, so this entry shares its namespace with its sibling entries.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec5442", DrateMexSystemDesignerSystemModelNamespaceSchema.ParsableNamespaceName);

        public void Build(ICatalogItemBuilder builder)
        {
            var moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The kind name passed here matches the interface's generic argument,
            // FGenPXIModuleKind, so change the two together.
            var root = moduleHelper.CreateRoot(FGenPXIModuleKind.Name, LocalizedStrings.DAQmxFGEN, "JalmeTec5442", null, 1);
            // The panel list has exactly one entry, wrapped in an array so that it fits the
            // IEnumerable<string> value type.
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.Fgen" });
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);

            // This connector's name is a literal in a namespace other than the schema constant, so
            // changes to the schema namespace do not reach it.
            moduleHelper.AddModuleConnector(
                root,
                new SlotConnectorInfo("PXI", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
        }
    }
}
