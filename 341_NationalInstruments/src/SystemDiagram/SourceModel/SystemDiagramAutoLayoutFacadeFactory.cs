using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// EnvoyServiceFactory an <see cref="IDiagramAutoLayoutFacade"/> service with <see cref="SystemDiagramAutoLayoutFacade"/>.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IDiagramAutoLayoutFacade))]
    [BindsToModelDefinitionType("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")] // Non-binary MSA
    [BindsToModelDefinitionType("SystemManagementDefinition")] // Binary MSA (i.e., in the distribution of an MSA document)
    [Weight(0.9)]
    internal class SystemDiagramAutoLayoutFacadeFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new SystemDiagramAutoLayoutFacade();
        }

        private class SystemDiagramAutoLayoutFacade : SourceModelAutoLayoutFacade
        {
            /// <inheritdoc />
            protected override AutoLayoutToSourceModelMapperVisitor AutoLayoutToModelMapper
            {
                get { return new AutoLayoutToSystemDiagramMapperVisitor(); }
            }

            /// <inheritdoc />
            protected override SourceModelToAutoLayoutMapperVisitor ModelToAutoLayoutMapper
            {
                get { return new SystemDiagramToAutoLayoutMapperVisitor(); }
            }

            /// <inheritdoc />
            public override bool CanLayOut(IEnumerable<Element> selectedItems)
            {
                // Layout is refused only when exactly one item is selected; no selection or
                // several items are accepted.
                return EnumerableHelper.HasExactly(selectedItems, 1) is false; // default behavior should always work except when a single item is selected
            }

            /// <inheritdoc />
            public override SourceModelDiagramAutoLayoutContext CreateDefaultAutoLayoutContext(Diagram diagram, IEnumerable<Content> selectedItems)
            {
                return SystemDiagramAutoLayoutUtilities.PrepareContext(diagram, selectedItems);
            }
        }
    }
}
