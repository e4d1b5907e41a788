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
}
