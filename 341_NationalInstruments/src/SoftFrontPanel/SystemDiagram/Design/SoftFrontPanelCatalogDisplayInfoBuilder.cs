/*
 * Feeds the system diagram catalog with one display entry per soft front panel, taken in the
 * provider's order. This shared MEF part receives the registry and the provider through its
 * constructor. Once its imports are satisfied it hands itself to the registry, and Build adds the
 * entries to the helper it is given.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SoftFrontPanel.SystemDiagram.Design
{
    /// <summary>
    /// Builds catalog display information for SoftFrontPanel
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [SystemDiagramCatalogDisplayInfoBuilder(SoftFrontPanelSystemModelNamespaceSchema.ParsableNamespaceName)]
    internal sealed class SoftFrontPanelCatalogDisplayInfoBuilder : ISystemDiagramCatalogDisplayInfoBuilder, IPartImportsSatisfiedNotification
    {
        private readonly ICatalogDisplayInfoRegistry _registry;
        private readonly ISoftFrontPanelProvider _softFrontPanelProvider;

        [ImportingConstructor]
        public SoftFrontPanelCatalogDisplayInfoBuilder(ICatalogDisplayInfoRegistry registry, ISoftFrontPanelProvider softFrontPanelProvider)
        {
            _registry = registry;
            _softFrontPanelProvider = softFrontPanelProvider;
        }

        /// <inheritdoc/>
        public void Build(ISystemDiagramCatalogDisplayInfoBuilderHelper helper)
        {
            // order by the weight since the weight is public but the panel sorter property is not
            foreach (var softFrontPanel in _softFrontPanelProvider.OrderedSoftFrontPanels.Select(s=>s.Value))
            {
                // Each entry is keyed by an XName made from the panel's UniqueName in the schema's
                // parsable namespace. It uses Name as title, short name and tooltip, and Weight as
                // its ordering weight.
                var info = new CatalogItemDisplayInfo(System.Xml.Linq.XName.Get(softFrontPanel.UniqueName(), SoftFrontPanelSystemModelNamespaceSchema.ParsableNamespaceName), softFrontPanel.Name, softFrontPanel.Weight, null)
                {
                    ShortName = softFrontPanel.Name,
                    Tooltip = softFrontPanel.Name
                };

                helper.AddDisplayInformation(info);
            }
        }

        /// <inheritdoc />
        public void OnImportsSatisfied()
        {
            // Registration happens here, after MEF has finished composing this part, rather than
            // in the constructor.
            _registry.Build(this);
        }
    }
}
