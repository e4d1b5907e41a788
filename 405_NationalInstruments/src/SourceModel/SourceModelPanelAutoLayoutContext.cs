using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.AutoLayout;
using NationalInstruments.Composition;
using NationalInstruments.Core;

// Written new (declared in no part): the layout of a panel's controls, beside the diagram's
// (SourceModelDiagramAutoLayoutContext), as 133's conversion lays out a converted front panel with the minimal nudge
// layouter: the controls keep their places where they can and are nudged apart where they overlap.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The layout of a panel: a node for each of its controls, named by the control's identifier (so the target bounds
    /// set under that name are the layouter's), laid out by a layouter the host exports.
    /// </summary>
    public class SourceModelPanelAutoLayoutContext : StagingAutoLayoutContext
    {
        private readonly Dictionary<TerminalNode, IViewElement> _elements = new Dictionary<TerminalNode, IViewElement>();

        private SourceModelPanelAutoLayoutContext(LayoutControlModel panel)
        {
            Panel = panel;
        }

        /// <summary>Gets the panel laid out.</summary>
        public LayoutControlModel Panel { get; }

        /// <summary>Gets the layout graph of the panel.</summary>
        public SimpleGraph Graph { get; } = new SimpleGraph();

        /// <summary>Gets the layouter.</summary>
        public IAutoLayouter Layouter { get; private set; }

        /// <summary>Sets the target bounds (the bounds before the layout) of the control with this identifier.</summary>
        /// <param name="identifier">The control's identifier.</param>
        /// <param name="bounds">Its bounds.</param>
        public void SetTargetBounds(string identifier, SMRect bounds)
        {
            NodeIdToTargetBoundsMap[identifier] = bounds;
        }

        /// <summary>
        /// Creates the layout of a panel's controls with the layouter the host exports under a name.
        /// </summary>
        /// <param name="host">The host that exports the layouter.</param>
        /// <param name="layouterName">The layouter's export name.</param>
        /// <param name="panel">The panel.</param>
        /// <returns>The layout.</returns>
        /// <exception cref="InvalidOperationException">No layouter is exported under the name.</exception>
        public static SourceModelPanelAutoLayoutContext Create(ICompositionHost host, string layouterName, LayoutControlModel panel)
        {
            var layouter = host.GetExports<IAutoLayouter, IAutoLayouterMetadata>().FirstOrDefault(e => e.Metadata.ExportName == layouterName)?.Value;
            if (layouter == null)
            {
                throw new InvalidOperationException("No layouter is exported as " + layouterName + ".");
            }
            var context = new SourceModelPanelAutoLayoutContext(panel);
            foreach (var child in panel.Children.OfType<Content>())
            {
                var graphNode = context.Graph.AddNode(child.Identifier.ToParsableString(), ((IViewElement)child).Bounds);
                context._elements.Add(graphNode, (IViewElement)child);
            }
            context.Layouter = layouter;
            layouter.Initialize(context.Graph, context);
            return context;
        }

        /// <summary>Writes the layout back to the panel: each control takes its node's bounds.</summary>
        public override void SyncToOriginal()
        {
            foreach (var pair in _elements)
            {
                if (pair.Value.Bounds != pair.Key.Bounds)
                {
                    pair.Value.Bounds = pair.Key.Bounds;
                }
            }
        }
    }
}
