/*
 * Positions the TerminalNodes of a StackedTreeLayouter graph as an indented vertical list. Nodes
 * are grouped into blocks, one for each top row reached through the layouter's row and port parent
 * maps. Blocks are ordered depth first by following edges out of their ports, and each block's
 * depth becomes its indent. Rows are then stacked from top to bottom, ports are laid over their
 * parent rows, and consecutive rows inside a block are linked through their SystemHardware.
 * InitializeAlgorithm must run before LayoutGraph, and the layouter's maps and sort strings must
 * already be set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;
using NationalInstruments.AutoLayout;
using NationalInstruments.Core;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Lays out nodes in a "Stacked Tree" open to indent modifications.
    /// </summary>
    internal sealed class StackedTreeLayoutAlgorithm : IAutoLayoutAlgorithm
    {
        /// <summary>
        /// Set by InitializeAlgorithm. Every other member reads the options, maps and sort strings
        /// through it, so LayoutGraph fails with a null reference if it runs first.
        /// </summary>
        private StackedTreeLayouter _layouter;

        private StackedTreeLayouterOptions Options => _layouter.AlgorithmOptions;
        private IReadOnlyDictionary<TerminalNode, SystemHardware> RowHardware => _layouter.RowHardwareMap;
        private IReadOnlyDictionary<TerminalNode, TerminalNode> RowParents => _layouter.RowParentMap;
        private IReadOnlyDictionary<TerminalNode, TerminalNode> PortParents => _layouter.PortParentMap;
        
        /// <summary>
        /// Maps each port to the block that contains it, so an edge's destination port can be
        /// turned into its child block. It is cleared and rebuilt on every layout.
        /// </summary>
        private readonly Dictionary<TerminalNode, NodeBlock> _portToBlockMap = new ();
        private readonly NaturalSortComparer _naturalSortComparer = new ();

        /// <inheritdoc/>
        public void InitializeAlgorithm(IAutoLayouter layouter)
        {
            // This should be the only class reaching in to the layouter and internal rows
            _layouter = (StackedTreeLayouter)layouter;
        }

        /// <inheritdoc/>
        public LayoutAlgorithmResult LayoutGraph()
        {
            // Every TerminalNode gets bounds, so the result is always AllNodesPlaced.
            LayoutGraphWithBlocks();
            return LayoutAlgorithmResult.AllNodesPlaced;
        }

        private void LayoutGraphWithBlocks()
        {
            // The steps must run in this order: the port-to-block map is filled while the blocks
            // are enumerated, and each indent is assigned while the hierarchy is enumerated, just
            // before the bounds code reads it.
            var nodeBlocks = GroupNodesIntoBlocks();
            var hierarchyOfBlocks = CalculateHierarchyOfBlocks(nodeBlocks);
            SetBoundsOfNodesInBlocks(hierarchyOfBlocks);
        }
        
        private IEnumerable<NodeBlock> GroupNodesIntoBlocks()
        {
            _portToBlockMap.Clear();
            
            // The grouping is lazy, so CreateNodeBlock runs and fills _portToBlockMap only when
            // the sequence is enumerated. The sequence must be enumerated once: a second pass
            // would build new blocks and Add the same ports again, which throws.
            return _layouter.Graph.Nodes.OfType<TerminalNode>() // All nodes that are TerminalNode
            .GroupBy(FindRootRow, // Group by what top row they're in
                r => r,
                CreateNodeBlock); // Create return a NodeBlock per group
        }

        private TerminalNode FindRootRow(TerminalNode node)
        {
            // Climbs through row parents and, for a port, through its port parent until it reaches
            // a node with neither. For port P on row C under row R this returns R. The loop ends
            // only if the maps contain no cycle.
            while (RowParents.TryGetValue(node, out var rowParent) || PortParents.TryGetValue(node, out rowParent))
                node = rowParent;

            return node;
        }

        private NodeBlock CreateNodeBlock(TerminalNode topRow, IEnumerable<TerminalNode> allRows)
        {
            var nodeBlock = new NodeBlock(topRow, allRows, _layouter);

            foreach (var port in nodeBlock.Ports)
                _portToBlockMap.Add(port, nodeBlock);
            
            return nodeBlock;
        }

        private IEnumerable<NodeBlock> CalculateHierarchyOfBlocks(IEnumerable<NodeBlock> blocks)
        {
            var rootBlocks = FindRootBlocks(blocks);
            // Roots are the blocks with no incoming port edges. They are pushed in descending sort
            // order, so the stack pops them in ascending order. This gives a depth-first walk in
            // which each block's descendants come out before the next root.
            var hierarchy = new Stack<NodeBlock>(rootBlocks);
            while (hierarchy.Count > 0)
            {
                var block = hierarchy.Pop();
                
                foreach (var child in FindChildBlocks(block))
                {
                    // The indent is set before the child is pushed, and the iterator yields
                    // lazily, so a block's Indent is final by the time SetBoundsOfNodesInBlocks
                    // reads it. A root keeps the default indent of 0.
                    child.Indent = block.Indent + 1;
                    hierarchy.Push(child);
                }
                
                yield return block;
            }
        }
        
        private IOrderedEnumerable<NodeBlock> FindRootBlocks(IEnumerable<NodeBlock> blocks)
        {
            return blocks
                .Where(b => !b.InEdges.Any())
                .OrderByDescending(GetBlockSortString, _naturalSortComparer);
        }

        private IEnumerable<NodeBlock> FindChildBlocks(NodeBlock block)
        {
            // Children are grouped by the edge's source terminal, and each group is sorted in
            // descending order. Because the caller pushes them onto a stack, each group comes out
            // in ascending order, and later groups come out before earlier ones.
            return block.OutEdges
                .GroupBy(e => e.SourceTerminal)
                .SelectMany(g => g
                    .Select(GetBlockFromDestination)
                    .OrderByDescending(GetBlockSortString, _naturalSortComparer));
        }
        
        private NodeBlock GetBlockFromDestination(TerminalEdge edge)
        {
            var destinationNode = (TerminalNode)edge.Destination;
            // Throws KeyNotFoundException if an edge ends at a node that is not a port of any
            // block.
            return _portToBlockMap[destinationNode];
        }

        private string GetBlockSortString(NodeBlock block)
        {
            return _layouter.GetRowSortString(block.TopRow);
        }

        /// <summary>
        /// Holds one top row together with every row and port that climbs up to it. Ports are the
        /// nodes that appear as keys of PortParentMap. OrderedRows holds the remaining nodes, with
        /// the top row first and the rest in natural order of their row sort strings. Edges are
        /// taken only from ports.
        /// </summary>
        private sealed class NodeBlock
        {
            public NodeBlock(TerminalNode topRowOfBlock, IEnumerable<TerminalNode> allNodesInBlock, StackedTreeLayouter layouter)
            {
                var portParents = layouter.PortParentMap;
                Ports = allNodesInBlock.Intersect(portParents.Keys).ToList();
                PortsByRow = Ports.ToLookup(p => portParents[p]);
                
                // The top row is removed and put back in front, so TopRow is always OrderedRows[0]
                // whatever its sort string.
                OrderedRows = allNodesInBlock.Except(Ports).Where(r => r != topRowOfBlock)
                    .OrderBy(layouter.GetRowSortString, new NaturalSortComparer())
                    .Prepend(topRowOfBlock)
                    .ToList();

                InEdges = Ports.SelectMany(r => r.InEdges).Cast<TerminalEdge>().ToList();
                OutEdges = Ports.SelectMany(r => r.OutEdges).Cast<TerminalEdge>().ToList();
            }
            
            public IReadOnlyList<TerminalNode> OrderedRows { get; }
            public TerminalNode TopRow => OrderedRows[0];
            
            public IReadOnlyList<TerminalNode> Ports { get; }
            public ILookup<TerminalNode, TerminalNode> PortsByRow { get; }

            public IReadOnlyList<TerminalEdge> InEdges { get; }
            public IReadOnlyList<TerminalEdge> OutEdges { get; }
            
            public int Indent { get; set; }
        }

        private void SetBoundsOfNodesInBlocks(IEnumerable<NodeBlock> orderedBlocks)
        {
            var debuggingStringBuilder = Debugger.IsAttached ? new StringBuilder("============== " + nameof(SetBoundsOfNodesInBlocks) + "() ============== \n") : null;
            
            var blockTopY = (float)0;
            
            foreach (var block in orderedBlocks)
            {
                // With the default HierarchyIndent of 16, a block at depth 2 starts at x = 32.
                var blockLeftX = block.Indent * Options.HierarchyIndent;
                debuggingStringBuilder?.AppendLine("  Block left:" + blockLeftX);

                TerminalNode previousRow = null;
                foreach (var row in block.OrderedRows)
                {
                    // Rows within a block sit directly under one another with no gap, because
                    // blockTopY advances by each row's height.
                    var rowHeight = GetRowHeight(block, row);
                    SetNodeBounds(row, blockLeftX, ref blockTopY, rowHeight);
                    
                    // Links hardware only inside a block, since previousRow restarts as null for
                    // each block. The last row of a block is left with no row below.
                    SetNextHardwareRowBelow(previousRow, row);
                    
                    debuggingStringBuilder?.AppendLine("    Row top:" + blockTopY + _layouter.GetRowSortString(row));
                    
                    previousRow = row;
                }

                // Because port nodes are wider terminals, match the left edge and top edge after we've set the system row bounds
                foreach (var portsInRow in block.PortsByRow)
                {
                    // Ports are placed after the rows so that their parent row's top is already
                    // final. A row with three ports is 72 high, and its ports take tops at +0, +24
                    // and +48.
                    var portTopY = portsInRow.Key.Bounds.Top;
                    foreach (var port in portsInRow)
                    {
                        SetNodeBounds(port, blockLeftX, ref portTopY, 24); // All ports are the same height
                    }
                }

                // DistanceBetweenNodes, 8 by default, is added only between blocks, not between
                // rows.
                blockTopY += Options.DistanceBetweenNodes;
            }
        }

        /// <summary>
        /// A row with ports is as tall as its ports stacked at 24 each. Any other row is 24 high.
        /// </summary>
        private float GetRowHeight(NodeBlock block, TerminalNode row)
        {
            // Update the rows height to accommodate its children.
            if (block.PortsByRow.Contains(row))
                return block.PortsByRow[row].Count() * 24;

            return 24;
        }

        /// <summary>
        /// Writes position and height while keeping the node's current width. It puts every
        /// terminal at offset (0, 12) whatever the height, and returns the node's bottom through
        /// nextTop so the next node goes under it.
        /// </summary>
        private static void SetNodeBounds(TerminalNode node, float leftEdge, ref float nextTop, float height)
        {
            var nodeBounds = node.Bounds;
            nodeBounds.X = leftEdge;
            nodeBounds.Y = nextTop;
            nodeBounds.Height = height;
            node.Bounds = nodeBounds;

            // But don't forget to fix the terminals
            foreach (var terminal in node.Terminals)
                terminal.Offset = new Point(0, 12);

            nextTop = nodeBounds.Bottom;
        }

        private void SetNextHardwareRowBelow(TerminalNode previousRow, TerminalNode row)
        {
            // Cleared first so that a row that is now last in its block keeps no link from an
            // earlier layout.
            RowHardware[row].NextHardwareRowBelow = null;

            if (previousRow is not null)
                RowHardware[previousRow].NextHardwareRowBelow = RowHardware[row];
        }
    }
}
