using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

// Written new (no part held it; 341's system diagram runs it after its clustered hierarchical stage): arranges the
// clusters of a graph one after another. Taken in the order of their ids, each cluster is moved down, as a whole, until
// it overlaps neither the nodes that belong to no cluster nor a cluster placed before it.
namespace NationalInstruments.AutoLayout.Algorithms.SequentialArrangeLayout
{
    /// <summary>
    /// Places a graph's clusters in turn so that none overlaps what is placed before it.
    /// </summary>
    public class SequentialArrangeLayouter : AutoLayouterBase
    {
        /// <summary>Gets the options (set before the layout runs).</summary>
        public SequentialArrangeLayouterOptions AlgorithmOptions => (SequentialArrangeLayouterOptions)(Options ?? (Options = DefaultOptions));

        /// <inheritdoc />
        public override IAutoLayouterOptions DefaultOptions => new SequentialArrangeLayouterOptions();

        /// <inheritdoc />
        protected override IAutoLayouterOptions InitializeLayouter()
        {
            return Options as SequentialArrangeLayouterOptions ?? DefaultOptions;
        }

        /// <inheritdoc />
        public override LayoutAlgorithmResult LayoutGraph()
        {
            var clusters = ClusteredHierarchicalLayouter.GetClusters(Graph, AutoLayoutContext);
            var clustered = new HashSet<INode>(clusters.SelectMany(c => c));
            var placed = Graph.Nodes.Where(n => !clustered.Contains(n)).Select(n => n.Bounds).ToList();
            var spacing = AlgorithmOptions.Spacing;
            var result = LayoutAlgorithmResult.NoChange;
            foreach (var cluster in clusters)
            {
                var bounds = cluster.Select(n => n.Bounds).Aggregate(SMRect.Union);
                var shift = 0f;
                // Each overlap moves the cluster below the node it meets, so the shift only grows and the loop ends.
                SMRect? blocker;
                while ((blocker = placed.Where(p => Overlaps(p, bounds, shift, spacing)).Select(p => (SMRect?)p).FirstOrDefault()) != null)
                {
                    shift = blocker.Value.Y + blocker.Value.Height + spacing - bounds.Y;
                }
                if (shift != 0)
                {
                    foreach (var node in cluster)
                    {
                        var b = node.Bounds;
                        node.Bounds = new SMRect(b.X, b.Y + shift, b.Width, b.Height);
                    }
                    result = LayoutAlgorithmResult.Success;
                }
                placed.Add(new SMRect(bounds.X, bounds.Y + shift, bounds.Width, bounds.Height));
            }
            return result;
        }

        private static bool Overlaps(SMRect placed, SMRect bounds, float shift, float spacing)
        {
            var top = bounds.Y + shift;
            return placed.X < bounds.X + bounds.Width + spacing && bounds.X < placed.X + placed.Width + spacing
                && placed.Y < top + bounds.Height + spacing && top < placed.Y + placed.Height + spacing;
        }
    }

    /// <summary>
    /// The options of a <see cref="SequentialArrangeLayouter"/>.
    /// </summary>
    public class SequentialArrangeLayouterOptions : BaseAutoLayouterOptions
    {
        /// <summary>Gets or sets the least distance between two clusters, or a cluster and another node.</summary>
        public float Spacing { get; set; } = 21;

        /// <inheritdoc />
        public override bool SetOption(string name, string value)
        {
            float spacing;
            if (name == nameof(Spacing) && float.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out spacing))
            {
                Spacing = spacing;
                return true;
            }
            return false;
        }
    }
}
