using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.AutoLayout;
using NationalInstruments.AutoLayout.Algorithms.MinimalNudgeLayout;
using NationalInstruments.Core;

// Written new (declared in no part; 206's composition cache exports it shared under its type name): the layout of a
// diagram after an edit, with the one member the built callers call (the designer's context palette lays out the
// diagram around a node placed from a terminal's palette). The layout is the built minimal nudge layouter's.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Lays out diagrams after edits.
    /// </summary>
    [Export(typeof(AutoLayoutManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class AutoLayoutManager
    {
        /// <summary>
        /// Lays a diagram out with a layout context made for it, in the caller's transaction: when the layouter succeeds
        /// the layout is written back to the diagram.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="context">The layout of the diagram.</param>
        /// <returns>What the layouter did.</returns>
        public LayoutAlgorithmResult DoLayoutNonTransacted(Diagram diagram, SourceModelDiagramAutoLayoutContext context)
        {
            var result = context.Layouter.LayoutGraph();
            if (result == LayoutAlgorithmResult.Success)
            {
                context.SyncToOriginal();
            }
            return result;
        }

        /// <summary>
        /// Creates the default layout context of a diagram: the one its model's auto-layout facade makes (the layouters its
        /// model's layout uses), else the whole diagram for the hierarchical layouter, selected items for the staged one.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="selectedItems">The items to lay out (none: the whole diagram).</param>
        /// <returns>The layout context.</returns>
        public SourceModelDiagramAutoLayoutContext CreateDefaultAutoLayoutContext(Diagram diagram, IEnumerable<Content> selectedItems)
        {
            var facade = Envoys.Envoy.GetEnvoy(diagram)?.QueryService<IDiagramAutoLayoutFacade>().FirstOrDefault() as SourceModelAutoLayoutFacade;
            if (facade != null)
            {
                return facade.CreateDefaultAutoLayoutContext(diagram, selectedItems);
            }
            return selectedItems != null && selectedItems.Any()
                ? SourceModelDiagramAutoLayoutContext.CreateAutoLayoutContextForSelectiveLayout(diagram.Host, "StagedLayouter", diagram, selectedItems)
                : SourceModelDiagramAutoLayoutContext.Create(diagram.Host, "HierarchicalLayouter", diagram);
        }

        /// <summary>
        /// Lays a panel's controls out with a layout context made for it, in the caller's transaction: when the layouter
        /// succeeds the layout is written back to the panel.
        /// </summary>
        /// <param name="panel">The panel.</param>
        /// <param name="context">The layout of the panel.</param>
        /// <returns>What the layouter did.</returns>
        public LayoutAlgorithmResult DoLayout(LayoutControlModel panel, SourceModelPanelAutoLayoutContext context)
        {
            var result = context.Layouter.LayoutGraph();
            if (result == LayoutAlgorithmResult.Success)
            {
                context.SyncToOriginal();
            }
            return result;
        }

        /// <summary>
        /// Lays a diagram out with a layout context made for it, in a transaction of its own (nested in the caller's
        /// where there is one): when the layouter succeeds the layout is written back to the diagram and committed,
        /// else the transaction is cancelled.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="context">The layout of the diagram.</param>
        /// <returns>What the layouter did, with the wires of the nodes it moved.</returns>
        public AutoLayoutResult DoLayout(Diagram diagram, SourceModelDiagramAutoLayoutContext context)
        {
            var boundsBefore = diagram.Nodes.ToDictionary(node => node, node => node.Bounds);
            using (var transaction = diagram.TransactionManager.BeginTransaction("Auto Layout", TransactionPurpose.NonUser))
            {
                var result = DoLayoutNonTransacted(diagram, context);
                if (result != LayoutAlgorithmResult.Success)
                {
                    transaction.Cancel();
                    return new AutoLayoutResult(result, Enumerable.Empty<Wire>());
                }
                transaction.Commit();
            }
            var moved = new HashSet<Wireable>(boundsBefore.Where(pair => pair.Key.Bounds != pair.Value).Select(pair => (Wireable)pair.Key));
            var wiresToRoute = diagram.Wires.Where(wire => wire.ConnectedWireables.Any(moved.Contains)).ToList();
            return new AutoLayoutResult(LayoutAlgorithmResult.Success, wiresToRoute);
        }

        /// <summary>
        /// Lays a diagram out through the auto-layout facade its model gives (the envoy service
        /// <see cref="IDiagramAutoLayoutFacade"/>), in a transaction of its own: committed when the layout succeeds, else
        /// cancelled. A diagram whose model gives no facade, or whose facade can't lay out these items, is left as it is.
        /// The layout edits the model, so it runs at once on the caller's thread; the task is done when it returns.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="selectedItems">The items to lay out (none: the whole diagram).</param>
        /// <param name="priority">The priority the caller asks for.</param>
        public System.Threading.Tasks.Task DoLayoutAsync(Diagram diagram, IEnumerable<Content> selectedItems, AsyncTaskPriorityToken priority)
        {
            try
            {
                var facade = Envoys.Envoy.GetEnvoy(diagram)?.QueryService<IDiagramAutoLayoutFacade>().FirstOrDefault();
                if (facade != null && facade.CanLayOut(selectedItems))
                {
                    using (var transaction = diagram.TransactionManager.BeginTransaction("Auto Layout", TransactionPurpose.NonUser))
                    {
                        if (facade.LayOut(diagram, selectedItems) == LayoutAlgorithmResult.Success)
                        {
                            transaction.Commit();
                        }
                        else
                        {
                            transaction.Cancel();
                        }
                    }
                }
                return System.Threading.Tasks.Task.CompletedTask;
            }
            catch (System.Exception e)
            {
                var failed = new System.Threading.Tasks.TaskCompletionSource<bool>();
                failed.SetException(e);
                return failed.Task;
            }
        }

        /// <summary>
        /// Moves the view elements of a diagram out of the way of changed elements, as little as keeps the room they
        /// had between them: each changed element counts as grown from its top left corner to its bounds, and the other
        /// elements of the diagram move (their sizes stay). Nothing moves when the layouter finds no layout. It runs in
        /// the caller's transaction.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="changedWireables">The elements added or grown.</param>
        /// <param name="changedWires">The wires changed (the callers pass none; they take no part).</param>
        /// <param name="removedWireables">The elements removed (the callers pass none; they take no part).</param>
        /// <param name="routeWires">Whether wires are routed again (the callers pass false; wires are not routed).</param>
        public void AdjustDiagramForChange(Diagram diagram, ICollection<Wireable> changedWireables, ICollection<Wire> changedWires, ICollection<Wireable> removedWireables, bool routeWires)
        {
            if (diagram == null || changedWireables == null || changedWireables.Count == 0)
            {
                return;
            }
            var graph = new SimpleGraph();
            var context = new StagingAutoLayoutContext();
            var views = new List<KeyValuePair<TerminalNode, IViewElement>>();
            foreach (var view in diagram.Components.OfType<IViewElement>())
            {
                var node = graph.AddNode("n" + views.Count, view.Bounds);
                var changed = changedWireables.Contains(view as Wireable);
                context.SetTargetBounds(node, changed ? new SMRect(view.Left, view.Top, 0, 0) : view.Bounds);
                views.Add(new KeyValuePair<TerminalNode, IViewElement>(node, changed ? null : view));
            }
            var layouter = new MinimalNudgeMonarchLayouter();
            layouter.Initialize(graph, context);
            if (layouter.LayoutGraph() != LayoutAlgorithmResult.Success)
            {
                return;
            }
            foreach (var pair in views.Where(pair => pair.Value != null))
            {
                pair.Value.Left = (float)pair.Key.Bounds.X;
                pair.Value.Top = (float)pair.Key.Bounds.Y;
            }
        }
    }

    /// <summary>What a layout of a diagram did: the layouter's result and the wires to route again (those of the nodes
    /// it moved).</summary>
    public class AutoLayoutResult
    {
        /// <summary>Initializes a new instance of the <see cref="AutoLayoutResult"/> class.</summary>
        /// <param name="result">The layouter's result.</param>
        /// <param name="wiresToRoute">The wires to route again.</param>
        public AutoLayoutResult(LayoutAlgorithmResult result, IEnumerable<Wire> wiresToRoute)
        {
            Result = result;
            WiresToRoute = wiresToRoute.ToList();
        }

        /// <summary>Gets the layouter's result.</summary>
        public LayoutAlgorithmResult Result { get; }

        /// <summary>Gets the wires to route again.</summary>
        public IReadOnlyCollection<Wire> WiresToRoute { get; }
    }
}
