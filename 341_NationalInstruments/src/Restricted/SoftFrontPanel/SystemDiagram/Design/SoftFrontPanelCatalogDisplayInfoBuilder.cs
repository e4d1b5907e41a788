/*
 * Adds one catalog display entry for each soft front panel, in the provider's order. Because of
 * the Shared creation policy, a single instance exists. Once its imports are set, it passes itself
 * to the registry's Build. Each entry is keyed by the panel's unique name in the same XML
 * namespace that the catalog builder uses for its item keys.
 */
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SoftFrontPanel.SystemDiagram.Design
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [SystemDiagramCatalogDisplayInfoBuilder("http://www.ni.com/SoftFrontPanel/SystemModel")]
    internal class SoftFrontPanelCatalogDisplayInfoBuilder : ISystemDiagramCatalogDisplayInfoBuilder, IPartImportsSatisfiedNotification
    {
        private readonly ICatalogDisplayInfoRegistry _registry;
        private readonly ISoftFrontPanelProvider _softFrontPanelProvider;

        [ImportingConstructor]
        public SoftFrontPanelCatalogDisplayInfoBuilder(ICatalogDisplayInfoRegistry registry, ISoftFrontPanelProvider softFrontPanelProvider)
        {
            _registry = registry;
            _softFrontPanelProvider = softFrontPanelProvider;
        }

        public void Build(ISystemDiagramCatalogDisplayInfoBuilderHelper helper)
        {
            foreach (var sfp in _softFrontPanelProvider.OrderedSoftFrontPanels.Select(s => s.Value))
            {
                // Only one panel is associated per control, so use the name as the unique string in the catalog
                var catItem = new CatalogItemDisplayInfo(XName.Get(sfp.UniqueName(), "http://www.ni.com/SoftFrontPanel/SystemModel"), sfp.Name, sfp.Weight, null)
                {
                    ShortName = sfp.Name,
                    Tooltip = sfp.Name
                };
                // Display name, short name and tooltip all reuse Name, so panels are told apart
                // only by their unique-name key.
                helper.AddDisplayInformation(catItem);
            }
        }

        /// <summary>
        /// This runs after construction has set both imports, so the registry is usable here.
        /// </summary>
        public void OnImportsSatisfied()
        {
            _registry.Build(this);
        }
    }
}
