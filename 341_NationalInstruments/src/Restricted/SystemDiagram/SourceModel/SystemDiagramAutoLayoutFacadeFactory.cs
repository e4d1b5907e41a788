/*
 * Provides the auto-layout facade for system diagram and system management definitions, registered
 * as an envoy service factory with weight 0.9. The nested facade prepares its layout context
 * through SystemDiagramAutoLayoutUtilities. It maps model to layout with
 * SystemDiagramToAutoLayoutMapperVisitor and maps layout results back with
 * AutoLayoutToSystemDiagramMapperVisitor.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(IDiagramAutoLayoutFacade))]
    [BindsToModelDefinitionType("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    [BindsToModelDefinitionType("SystemManagementDefinition")]
    [Weight(0.9)]
    internal class SystemDiagramAutoLayoutFacadeFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new SystemDiagramAutoLayoutFacade();
        }

        private class SystemDiagramAutoLayoutFacade : SourceModelAutoLayoutFacade
        {
            public override bool CanLayOut(IEnumerable<Element> selectedItems)
            {
                // Layout is refused only for a selection of exactly one item: zero items gives
                // true, one gives false, two or more give true.
                return !selectedItems.HasExactly(1);
            }

            public override SourceModelDiagramAutoLayoutContext CreateDefaultAutoLayoutContext(Diagram diagram, IEnumerable<Content> selectedItems)
            {
                return SystemDiagramAutoLayoutUtilities.PrepareContext(diagram, selectedItems);
            }

            /// <summary>
            /// Each access builds a new visitor, so mapping state is never shared between layout
            /// runs.
            /// </summary>
            protected override AutoLayoutToSourceModelMapperVisitor AutoLayoutToModelMapper => new AutoLayoutToSystemDiagramMapperVisitor();

            protected override SourceModelToAutoLayoutMapperVisitor ModelToAutoLayoutMapper => new SystemDiagramToAutoLayoutMapperVisitor();
        }
    }
}
