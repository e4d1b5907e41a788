using System.Collections.Generic;
using NationalInstruments.AutoLayout;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// A class containing options to control the behavior of the Stacked Tree layout algorithm.
    /// </summary>
    internal sealed class StackedTreeLayouterOptions : BaseAutoLayouterOptions
    {
        /// <summary>
        /// Gets or sets the comparer used to compare nodes.
        /// </summary>
        public IComparer<INode> NodeComparer { get; set; }

        /// <summary>
        /// Vertical gap added below each block, not between rows.
        /// </summary>
        private const float DefaultDistanceBetweenNodes = 8f;

        /// <summary>
        /// Gets or sets the distance between nodes.
        /// </summary>
        public float DistanceBetweenNodes { get; set; } = DefaultDistanceBetweenNodes;

        /// <summary>
        /// Horizontal offset per hierarchy level; a level-3 block starts at 48 with the default.
        /// </summary>
        private const float DefaultHierarchyIndent = 16f;

        /// <summary>
        /// Gets or sets the indent level for nodes that are in a lower level of the hierarchy.
        /// </summary>
        public float HierarchyIndent { get; set; } = DefaultHierarchyIndent;

        /// <inheritdoc/>
        public override bool SetOption(string name, string value)
        {
            // No custom options so just return false
            return false;
        }
    }
}
