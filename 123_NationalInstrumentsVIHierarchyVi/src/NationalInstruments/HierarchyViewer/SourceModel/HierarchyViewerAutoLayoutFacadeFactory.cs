/*
 * Supplies the auto-layout facade for call and class hierarchy documents. Both the direct
 * CreateFacade call and the envoy-service path build a new private facade, which takes its layout
 * context from the HierarchyDiagram itself.
 */
using NationalInstruments.Core;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.HierarchyViewer.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.HierarchyViewer.SourceModel
{
    /// <summary>
    /// Bound to both hierarchy definition types, so either document gets this facade.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IDiagramAutoLayoutFacade))]
    [BindsToModelDefinitionType(CallHierarchyDefinition.ModelDefinitionTypeLocalName, CallHierarchyViewerNamespaceSchema.ParsableNamespaceName)]
    [BindsToModelDefinitionType(ClassHierarchyDefinition.ModelDefinitionTypeLocalName, "http://www.ni.com/ClassHierarchyViewer")]
    [Weight(0.9)]
    internal class HierarchyViewerAutoLayoutFacadeFactory : EnvoyServiceFactory, IAutoLayoutFacadeFactory
    {
        /// <summary>
        /// Create a hierarchy auto layout facade.
        /// </summary>
        /// <returns>hierarchy auto layout facade</returns>
        public IDiagramAutoLayoutFacade CreateFacade()
        {
            return new HierarchyViewerAutoLayoutFacade();
        }

        /// <summary>
        /// Creates the hierarchy auto layout facade as the envoy service.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            // Same facade type as CreateFacade, so both paths lay out alike.
            return new HierarchyViewerAutoLayoutFacade();
        }

        private class HierarchyViewerAutoLayoutFacade : SourceModelAutoLayoutFacade
        {
            public override SourceModelDiagramAutoLayoutContext CreateDefaultAutoLayoutContext(Diagram diagram, IEnumerable<Content> selectedItems)
            {
                // The cast throws if the diagram is not a HierarchyDiagram; selectedItems is never
                // passed on, so selection does not shape the context.
                return ((HierarchyDiagram)diagram).CreateLayoutContext();
            }
        }
    }
}
