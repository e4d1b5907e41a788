using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Called when the border nodes laid out along a span need more room than the span has.
    /// </summary>
    /// <param name="elements">The border nodes, in their order along the span.</param>
    /// <param name="horizontal">True when the nodes are spread left to right, false when top to bottom.</param>
    /// <param name="spaceRequired">How much longer the span would have to be for the nodes to fit.</param>
    /// <returns>True to lay the nodes out one after the other from the span's start (past its end where they
    /// still don't fit), false to leave them where they are.</returns>
    public delegate bool SpaceRequiredHandler(IList<BorderNode> elements, bool horizontal, float spaceRequired);

    /// <summary>
    /// Keeps a structure's border nodes from overlapping one another: groups them by side and nested diagram, and
    /// spreads the nodes of a group along their side, in their present order, clear of each other and of the given
    /// areas to avoid.
    /// </summary>
    public static class ViewElementOverlapHelper
    {
        /// <summary>
        /// Forms the structure's border-node groups and hands each to <paramref name="preventOverlap"/>.
        /// </summary>
        public static void PreventBorderNodeOverlap(Structure structure, Action<IBorderNodeGrouping> preventOverlap)
        {
            if (structure == null)
            {
                return;
            }
            foreach (var group in GetBorderNodeGroups(structure))
            {
                preventOverlap(group);
            }
        }

        /// <summary>
        /// The default rule: nodes on the top or bottom are spread left to right, nodes on the left or right top to
        /// bottom, within the structure's bounds less its border.
        /// </summary>
        public static void PreventBorderNodeOverlap(IBorderNodeGrouping group)
        {
            var structure = group.Structure;
            var border = structure.OuterBorderThickness;
            var size = ((IViewElement)structure).Bounds;
            if (IsHorizontalSide(group.Docking))
            {
                PreventHorizontalOverlap(group, border.Left, size.Width - border.Right);
            }
            else
            {
                PreventVerticalOverlap(group, border.Top, size.Height - border.Bottom);
            }
        }

        /// <summary>
        /// Spreads the nodes left to right between <paramref name="left"/> and <paramref name="right"/>, clear of
        /// <paramref name="avoid"/>.
        /// </summary>
        public static void PreventHorizontalOverlap(this IEnumerable<BorderNode> elements, float left, float right, IEnumerable<SMRect> avoid = null, SpaceRequiredHandler spaceRequired = null)
        {
            PreventOverlap(elements, true, left, right, avoid, spaceRequired);
        }

        /// <summary>
        /// Spreads the nodes top to bottom between <paramref name="top"/> and <paramref name="bottom"/>, clear of
        /// <paramref name="avoid"/>.
        /// </summary>
        public static void PreventVerticalOverlap(this IEnumerable<BorderNode> elements, float top, float bottom, IEnumerable<SMRect> avoid = null, SpaceRequiredHandler spaceRequired = null)
        {
            PreventOverlap(elements, false, top, bottom, avoid, spaceRequired);
        }

        /// <summary>
        /// Spreads view elements (a text-code node's terminals) top to bottom between <paramref name="top"/> and
        /// <paramref name="bottom"/>, clear of <paramref name="avoid"/>, by the rule the border nodes follow; where they
        /// need more room they are laid out one after the other anyway.
        /// </summary>
        public static void PreventVerticalOverlap(this IEnumerable<IViewElement> elements, float top, float bottom, IEnumerable<SMRect> avoid = null)
        {
            var views = elements.Where(view => view != null).OrderBy(view => Position(view, false)).ToList();
            PreventOverlap(views, false, top, bottom, avoid, required => true);
        }

        /// <summary>
        /// The default answer when the nodes need more room: lay them out one after the other anyway.
        /// </summary>
        public static bool HandleSpaceRequired(IList<BorderNode> elements, bool horizontal, float spaceRequired)
        {
            return true;
        }

        /// <summary>
        /// Gets the structure's border-node groups: one per side and nested diagram the nodes sit against.
        /// </summary>
        public static IEnumerable<IBorderNodeGrouping> GetBorderNodeGroups(Structure structure)
        {
            var diagrams = structure.NestedDiagrams.ToList();
            return structure.BorderNodes
                .Where(node => node is IViewElement)
                .GroupBy(node => Tuple.Create(node.Docking, FacingDiagram(node, diagrams)))
                .Select(g => (IBorderNodeGrouping)new BorderNodeGrouping(structure, g.Key.Item1, g.Key.Item2, g.ToList()))
                .ToList();
        }

        private static bool IsHorizontalSide(BorderNodeDocking docking)
        {
            switch (docking)
            {
                case BorderNodeDocking.Top:
                case BorderNodeDocking.Bottom:
                case BorderNodeDocking.OuterTop:
                case BorderNodeDocking.OuterBottom:
                case BorderNodeDocking.Horizontal:
                    return true;
                default:
                    return false;
            }
        }

        // The nested diagram whose span along the node's side holds the node's middle; null where none does.
        private static NestedDiagram FacingDiagram(BorderNode node, IList<NestedDiagram> diagrams)
        {
            var bounds = ((IViewElement)node).Bounds;
            bool horizontal = IsHorizontalSide(node.Docking);
            float middle = horizontal ? bounds.Left + (bounds.Width / 2) : bounds.Top + (bounds.Height / 2);
            return diagrams.FirstOrDefault(d => horizontal
                ? d.Bounds.Left <= middle && middle <= d.Bounds.Right
                : d.Bounds.Top <= middle && middle <= d.Bounds.Bottom);
        }

        private static void PreventOverlap(IEnumerable<BorderNode> elements, bool horizontal, float start, float end, IEnumerable<SMRect> avoid, SpaceRequiredHandler spaceRequired)
        {
            var nodes = elements.Where(node => node is IViewElement)
                .OrderBy(node => Position(node, horizontal))
                .ToList();
            PreventOverlap(nodes.Cast<IViewElement>().ToList(), horizontal, start, end, avoid, required => (spaceRequired ?? HandleSpaceRequired)(nodes, horizontal, required));
        }

        // The elements in their order along the span; spaceRequired is asked how to go on where they need more room.
        private static void PreventOverlap(IList<IViewElement> nodes, bool horizontal, float start, float end, IEnumerable<SMRect> avoid, Func<float, bool> spaceRequired)
        {
            if (nodes.Count == 0)
            {
                return;
            }
            var obstacles = (avoid ?? Enumerable.Empty<SMRect>())
                .Select(rect => horizontal ? Tuple.Create(rect.Left, rect.Right) : Tuple.Create(rect.Top, rect.Bottom))
                .Where(span => span.Item2 > span.Item1)
                .OrderBy(span => span.Item1)
                .ToList();

            // Forward: each node at its place or after the one before it, past any area to avoid.
            var places = LayForward(nodes, horizontal, start, obstacles, keepPlace: true);
            float overflow = places[nodes.Count - 1] + Length(nodes[nodes.Count - 1], horizontal) - end;
            if (overflow > 0)
            {
                // Backward: pull the nodes back from the end, each before the one after it.
                float limit = end;
                for (int i = nodes.Count - 1; i >= 0; --i)
                {
                    places[i] = Math.Min(places[i], limit - Length(nodes[i], horizontal));
                    limit = places[i];
                }
                if (places[0] < start || OverlapsObstacle(nodes, places, horizontal, obstacles))
                {
                    float required = nodes.Sum(node => Length(node, horizontal)) + obstacles.Sum(span => span.Item2 - span.Item1) - (end - start);
                    if (!spaceRequired(Math.Max(required, 0)))
                    {
                        return;
                    }
                    places = LayForward(nodes, horizontal, start, obstacles, keepPlace: false);
                }
            }
            for (int i = 0; i < nodes.Count; ++i)
            {
                var view = nodes[i];
                if (horizontal)
                {
                    view.Left = places[i];
                }
                else
                {
                    view.Top = places[i];
                }
            }
        }

        private static float[] LayForward(IList<IViewElement> nodes, bool horizontal, float start, IList<Tuple<float, float>> obstacles, bool keepPlace)
        {
            var places = new float[nodes.Count];
            float next = start;
            for (int i = 0; i < nodes.Count; ++i)
            {
                float length = Length(nodes[i], horizontal);
                float place = keepPlace ? Math.Max(Position(nodes[i], horizontal), next) : next;
                foreach (var span in obstacles)
                {
                    if (place < span.Item2 && place + length > span.Item1)
                    {
                        place = span.Item2;
                    }
                }
                places[i] = place;
                next = place + length;
            }
            return places;
        }

        private static bool OverlapsObstacle(IList<IViewElement> nodes, float[] places, bool horizontal, IList<Tuple<float, float>> obstacles)
        {
            for (int i = 0; i < nodes.Count; ++i)
            {
                float length = Length(nodes[i], horizontal);
                if (obstacles.Any(span => places[i] < span.Item2 && places[i] + length > span.Item1))
                {
                    return true;
                }
            }
            return false;
        }

        private static float Position(BorderNode node, bool horizontal)
        {
            return Position((IViewElement)node, horizontal);
        }

        private static float Position(IViewElement node, bool horizontal)
        {
            var bounds = node.Bounds;
            return horizontal ? bounds.Left : bounds.Top;
        }

        private static float Length(IViewElement node, bool horizontal)
        {
            var bounds = node.Bounds;
            return horizontal ? bounds.Width : bounds.Height;
        }

        private sealed class BorderNodeGrouping : IBorderNodeGrouping
        {
            private readonly IList<BorderNode> _nodes;
            private readonly NestedDiagram _diagram;

            public BorderNodeGrouping(Structure structure, BorderNodeDocking docking, NestedDiagram diagram, IList<BorderNode> nodes)
            {
                Structure = structure;
                Docking = docking;
                _diagram = diagram;
                _nodes = nodes;
            }

            public BorderNodeDocking Docking { get; }

            public Structure Structure { get; }

            public IEnumerable<NestedDiagram> NestedDiagrams =>
                _diagram != null ? new[] { _diagram } : Structure.NestedDiagrams.Take(1);

            public IEnumerator<BorderNode> GetEnumerator() => _nodes.GetEnumerator();

            IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        }
    }
}
