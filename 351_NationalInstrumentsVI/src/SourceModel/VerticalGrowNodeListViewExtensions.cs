using System;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Written new (no part held it): the list view's top margin of the format nodes, whose fixed terminals stand above
    /// their growable chunks.
    /// </summary>
    internal static class VerticalGrowNodeListViewExtensions
    {
        /// <summary>
        /// Gets the top margin of <paramref name="node"/> in the list view: the list's header and one row for each pair of
        /// fixed input and output terminals (the rows the icon view reserves for them too).
        /// </summary>
        public static float CalculateTopMarginForListView(this VerticalGrowNode node)
        {
            var fixedTerminals = node.NodeTerminals.Take(node.FixedTerminalCount).ToList();
            int rows = Math.Max(fixedTerminals.Count(t => t.Direction == Direction.Input), fixedTerminals.Count(t => t.Direction == Direction.Output));
            return node.ListViewHeaderHeight + rows * node.TerminalHeight;
        }
    }
}
