using System.Collections.Generic;
using System.Linq;
using NationalInstruments.AutoLayout;
using NationalInstruments.SourceModel.Envoys;

// Written new (no part held it; 341, 351, 381, 238, 123 and 130 name it and the caches export it as
// NationalInstruments.SourceModel.IDiagramAutoLayoutFacade): the envoy service through which a model's diagrams are
// laid out. A model's facade names the two visitors that map its diagram to a layout graph and the layout back.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Lays out the diagrams of one kind of model.
    /// </summary>
    public interface IDiagramAutoLayoutFacade
    {
        /// <summary>Gets whether a layout of the diagram with these items selected can be done.</summary>
        /// <param name="selectedItems">The selected items.</param>
        bool CanLayOut(IEnumerable<Element> selectedItems);

        /// <summary>Creates the layout context of a diagram (its layouter and options), for a full layout when no
        /// items are given, else for the given items.</summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="selectedItems">The items to lay out.</param>
        SourceModelDiagramAutoLayoutContext CreateDefaultAutoLayoutContext(Diagram diagram, IEnumerable<Content> selectedItems);

        /// <summary>Lays the diagram out and writes the layout back to it.</summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="selectedItems">The items to lay out (none: the whole diagram).</param>
        /// <returns>The outcome of the layout.</returns>
        LayoutAlgorithmResult LayOut(Diagram diagram, IEnumerable<Content> selectedItems);
    }

    /// <summary>
    /// The facade of a source-model diagram: its model is mapped to a layout graph, laid out, and the layout mapped back
    /// by the model's two visitors.
    /// </summary>
    public abstract class SourceModelAutoLayoutFacade : EnvoyService, IDiagramAutoLayoutFacade
    {
        /// <summary>Gets the visitor that maps the diagram to the layout graph; none (123's hierarchy facade): the layout
        /// context's own mapping of the diagram's nodes and wires is laid out.</summary>
        protected virtual SourceModelToAutoLayoutMapperVisitor ModelToAutoLayoutMapper => null;

        /// <summary>Gets the visitor that writes the layout back to the diagram; none: the context writes it back.</summary>
        protected virtual AutoLayoutToSourceModelMapperVisitor AutoLayoutToModelMapper => null;

        /// <inheritdoc />
        public virtual bool CanLayOut(IEnumerable<Element> selectedItems)
        {
            return true;
        }

        /// <summary>Creates the layout context of a diagram: the whole diagram is laid out in layers by the hierarchical
        /// layouter (the layouter that honours the diagram sides 351's VI layout visitor holds nodes to), selected items by
        /// the staged layouter.</summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="selectedItems">The items to lay out.</param>
        public virtual SourceModelDiagramAutoLayoutContext CreateDefaultAutoLayoutContext(Diagram diagram, IEnumerable<Content> selectedItems)
        {
            var host = diagram.Host;
            return selectedItems != null && selectedItems.Any()
                ? SourceModelDiagramAutoLayoutContext.CreateAutoLayoutContextForSelectiveLayout(host, "StagedLayouter", diagram, selectedItems)
                : SourceModelDiagramAutoLayoutContext.Create(host, "HierarchicalLayouter", diagram);
        }

        /// <inheritdoc />
        public LayoutAlgorithmResult LayOut(Diagram diagram, IEnumerable<Content> selectedItems)
        {
            var context = CreateDefaultAutoLayoutContext(diagram, selectedItems);
            ModelToAutoLayoutMapper?.DoMapping(context);
            var result = context.DoLayout();
            if (result == LayoutAlgorithmResult.Success)
            {
                var writeBack = AutoLayoutToModelMapper;
                if (writeBack != null)
                {
                    writeBack.DoMapping(context);
                }
                else
                {
                    context.SyncToOriginal();
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Makes the auto-layout facade of a model (written new: 351's and 123's facade factories implement it).
    /// </summary>
    public interface IAutoLayoutFacadeFactory
    {
        /// <summary>Creates a new facade each time it is called.</summary>
        IDiagramAutoLayoutFacade CreateFacade();
    }
}
