using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new: the chunk work of a vertical grow node (the VI model's grow nodes and posers call it): its
    // terminals are the fixed terminals followed by the chunks' terminals in chunk order; a chunk is added or removed
    // with its terminals, the identifiers of the chunks after it follow their new places, wired chunks stay, and the
    // terminals' hotspots are laid out chunk under chunk.
    public static class VerticalGrowNodeExtensions
    {
        /// <summary>The most chunks a grow node takes.</summary>
        public const int MaximumVerticalChunkCount = 10000;

        /// <summary>Gets the identifier of a terminal of a chunk ("c{chunk}t{terminal}v").</summary>
        /// <param name="chunk">The chunk.</param>
        /// <param name="terminalIndex">The terminal's index in the chunk.</param>
        /// <returns>The identifier.</returns>
        public static string CreateTerminalIdentifierStringInVerticalChunk(int chunk, int terminalIndex)
        {
            return string.Format(CultureInfo.InvariantCulture, "c{0}t{1}v", chunk, terminalIndex);
        }

        /// <summary>Gets the node's terminals in their order (the fixed ones, then the chunks' in chunk order).</summary>
        /// <param name="node">The grow node.</param>
        /// <returns>The terminals.</returns>
        public static IList<WireableTerminal> GetGrowNodeTerminals(this IVerticalGrowNode node)
        {
            return (node as Connectable)?.Terminals.OfType<WireableTerminal>().ToList() ?? new List<WireableTerminal>();
        }

        /// <summary>Gets the terminals of the chunks (not the fixed ones), chunk under chunk.</summary>
        /// <param name="node">The grow node.</param>
        /// <returns>The terminals.</returns>
        public static IEnumerable<WireableTerminal> GrowableTerminalsInVisualOrder(this IVerticalGrowNode node)
        {
            return node.GetGrowNodeTerminals().Skip(node.FixedTerminalCount);
        }

        /// <summary>Gets the index among the node's terminals of a chunk's first terminal.</summary>
        /// <param name="node">The grow node.</param>
        /// <param name="chunkIndex">The chunk.</param>
        /// <returns>The index.</returns>
        public static int GetIndexOfFirstTerminalInVerticalChunk(this IVerticalGrowNode node, int chunkIndex)
        {
            int index = node.FixedTerminalCount;
            for (int chunk = 0; chunk < chunkIndex; chunk++)
            {
                index += node.GetNumberOfTerminalsInVerticalChunk(chunk);
            }
            return index;
        }

        /// <summary>Gets the chunk of the terminal at an index among the node's terminals; -1 for a fixed terminal.</summary>
        /// <param name="node">The grow node.</param>
        /// <param name="terminalIndex">The index.</param>
        /// <returns>The chunk.</returns>
        public static int GetVerticalChunkIndexFromTerminalIndex(this IVerticalGrowNode node, int terminalIndex)
        {
            int index = node.FixedTerminalCount;
            if (terminalIndex < index)
            {
                return -1;
            }
            for (int chunk = 0; chunk < node.VerticalChunkCount; chunk++)
            {
                index += node.GetNumberOfTerminalsInVerticalChunk(chunk);
                if (terminalIndex < index)
                {
                    return chunk;
                }
            }
            return -1;
        }

        /// <summary>Gets the chunk a terminal is in; -1 for a fixed terminal or one not of the node.</summary>
        /// <param name="node">The grow node.</param>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The chunk.</returns>
        public static int GetVerticalChunkIndexFromTerminal(this IVerticalGrowNode node, Terminal terminal)
        {
            int terminalIndex = node.GetGrowNodeTerminals().IndexOf(terminal as WireableTerminal);
            return terminalIndex < 0 ? -1 : node.GetVerticalChunkIndexFromTerminalIndex(terminalIndex);
        }

        /// <summary>Gets the terminals of a chunk.</summary>
        /// <param name="node">The grow node.</param>
        /// <param name="chunkIndex">The chunk.</param>
        /// <returns>The terminals.</returns>
        public static IEnumerable<WireableTerminal> GetTerminalsInVerticalChunk(this IVerticalGrowNode node, int chunkIndex)
        {
            return node.GetGrowNodeTerminals().Skip(node.GetIndexOfFirstTerminalInVerticalChunk(chunkIndex)).Take(node.GetNumberOfTerminalsInVerticalChunk(chunkIndex));
        }

        /// <summary>Gets the number of terminals of a chunk when all chunks have as many (the first one's).</summary>
        /// <param name="node">The grow node.</param>
        /// <returns>The number.</returns>
        public static int GetNumberOfTerminalsForFixedSizeVerticalChunk(this IVerticalGrowNode node)
        {
            return node.GetNumberOfTerminalsInVerticalChunk(0);
        }

        /// <summary>Gets the height of a chunk when all chunks are as high (the first one's).</summary>
        /// <param name="node">The grow node.</param>
        /// <returns>The height.</returns>
        public static float GetFixedSizeVerticalChunkHeight(this IViewVerticalGrowNode node)
        {
            return node.GetVerticalChunkHeight(0);
        }

        /// <summary>Gets whether a terminal of a chunk is wired.</summary>
        /// <param name="node">The grow node.</param>
        /// <param name="chunkIndex">The chunk.</param>
        /// <returns>Whether one is.</returns>
        public static bool IsChunkWired(this IVerticalGrowNode node, int chunkIndex)
        {
            if (chunkIndex < 0 || chunkIndex >= node.VerticalChunkCount)
            {
                return false;
            }
            return node.GetTerminalsInVerticalChunk(chunkIndex).Any(t => t.Connected);
        }

        /// <summary>
        /// Gets how many chunks must stay so that no wired chunk is removed from the given side: from the bottom,
        /// up to the last wired chunk; from the top, from the first wired chunk on.
        /// </summary>
        /// <param name="node">The grow node.</param>
        /// <param name="direction">The side chunks are removed from.</param>
        /// <returns>The number of chunks that must stay.</returns>
        public static int GetVerticalChunksThatMustRemainBecauseOfWiredTerminals(this IVerticalGrowNode node, GrowNodeResizeDirection direction)
        {
            int count = node.VerticalChunkCount;
            if (direction == GrowNodeResizeDirection.Top)
            {
                for (int chunk = 0; chunk < count; chunk++)
                {
                    if (node.IsChunkWired(chunk))
                    {
                        return count - chunk;
                    }
                }
                return 0;
            }
            for (int chunk = count - 1; chunk >= 0; chunk--)
            {
                if (node.IsChunkWired(chunk))
                {
                    return chunk + 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Adds or removes chunks at the given side until the node has the count it takes for the one asked for
        /// (<see cref="IVerticalGrowNode.CoerceVerticalChunkCount"/>, never fewer than its minimum or than its wired
        /// chunks need, never more than the maximum).
        /// </summary>
        /// <param name="node">The grow node.</param>
        /// <param name="desiredChunkCount">The count asked for.</param>
        /// <param name="direction">The side chunks are added at or removed from.</param>
        /// <returns>The node's chunk count.</returns>
        public static int SetVerticalChunkCount(this IVerticalGrowNode node, int desiredChunkCount, GrowNodeResizeDirection direction = GrowNodeResizeDirection.Bottom)
        {
            int count = node.CoerceVerticalChunkCount(desiredChunkCount, direction);
            count = Math.Max(count, node.MinimumVerticalChunkCount);
            count = Math.Max(count, node.GetVerticalChunksThatMustRemainBecauseOfWiredTerminals(direction));
            count = Math.Min(count, MaximumVerticalChunkCount);

            bool changed = true;
            while (changed && node.VerticalChunkCount < count)
            {
                changed = node.InsertVerticalChunk(direction == GrowNodeResizeDirection.Top ? 0 : node.VerticalChunkCount);
            }
            changed = true;
            while (changed && node.VerticalChunkCount > count)
            {
                changed = node.DeleteVerticalChunk(direction == GrowNodeResizeDirection.Top ? 0 : node.VerticalChunkCount - 1);
            }
            return node.VerticalChunkCount;
        }

        /// <summary>Sets the node's height to the height of its chunks with its margins.</summary>
        /// <param name="node">The grow node.</param>
        public static void RecalculateNodeHeight(this IViewVerticalGrowNode node)
        {
            var view = node as IViewElement;
            if (view != null)
            {
                float height = node.NodeHeightForVerticalChunkCount(node.VerticalChunkCount);
                if (view.Height != height)
                {
                    view.Height = height;
                }
            }
        }

        /// <summary>Adds a chunk: its new terminals go in at the chunk's place, the chunks after it move down.</summary>
        /// <param name="node">The grow node.</param>
        /// <param name="chunkIndex">Where the chunk goes (past the last chunk: at the end).</param>
        /// <returns>Whether it was added.</returns>
        internal static bool InsertChunk(IVerticalGrowNode node, int chunkIndex)
        {
            var owner = node as Element;
            if (owner == null || chunkIndex < 0 || node.VerticalChunkCount + 1 > MaximumVerticalChunkCount)
            {
                return false;
            }
            chunkIndex = Math.Min(chunkIndex, node.VerticalChunkCount);
            var terminals = node.GetGrowNodeTerminals();
            int terminalIndex = node.GetIndexOfFirstTerminalInVerticalChunk(chunkIndex);
            if (terminalIndex > terminals.Count)
            {
                return false;
            }

            var components = owner.Components.ToList();
            int componentIndex = terminalIndex < terminals.Count
                ? components.IndexOf(terminals[terminalIndex])
                : (terminals.Count > 0 ? components.IndexOf(terminals[terminals.Count - 1]) + 1 : components.Count);
            foreach (var terminal in node.CreateTerminalsForVerticalChunk(chunkIndex))
            {
                owner.InsertComponent(componentIndex++, terminal);
            }
            node.VerticalChunkCount = node.VerticalChunkCount + 1;
            UpdateChunks(node, chunkIndex);
            return true;
        }

        /// <summary>
        /// Adds terminals at the end of a chunk whose size follows its terminals (351's register-for-events node gives an event's
        /// chunk a row for each of the event's parameters); the chunk's and later chunks' terminals get the identifiers and rows
        /// of their places.
        /// </summary>
        /// <param name="node">The grow node.</param>
        /// <param name="chunkIndex">The chunk.</param>
        /// <param name="terminals">The terminals added.</param>
        public static void AppendTerminalsToVerticalChunk(this IVerticalGrowNode node, int chunkIndex, IEnumerable<WireableTerminal> terminals)
        {
            var owner = node as Element;
            if (owner == null)
            {
                return;
            }
            var growTerminals = node.GetGrowNodeTerminals();
            int terminalIndex = node.GetIndexOfFirstTerminalInVerticalChunk(chunkIndex) + node.GetNumberOfTerminalsInVerticalChunk(chunkIndex);
            var components = owner.Components.ToList();
            int componentIndex = terminalIndex < growTerminals.Count
                ? components.IndexOf(growTerminals[terminalIndex])
                : (growTerminals.Count > 0 ? components.IndexOf(growTerminals[growTerminals.Count - 1]) + 1 : components.Count);
            foreach (var terminal in terminals.ToList())
            {
                owner.InsertComponent(componentIndex++, terminal);
            }
            UpdateChunks(node, chunkIndex);
        }

        /// <summary>
        /// Takes terminals out of a chunk whose size follows its terminals (<see cref="AppendTerminalsToVerticalChunk"/>); the
        /// chunk's and later chunks' terminals get the identifiers and rows of their places.
        /// </summary>
        /// <param name="node">The grow node.</param>
        /// <param name="chunkIndex">The chunk.</param>
        /// <param name="terminals">The terminals taken out.</param>
        public static void RemoveTerminalsFromVerticalChunk(this IVerticalGrowNode node, int chunkIndex, IEnumerable<WireableTerminal> terminals)
        {
            var owner = node as Element;
            if (owner == null)
            {
                return;
            }
            foreach (var terminal in terminals.ToList())
            {
                owner.RemoveComponent(terminal);
            }
            UpdateChunks(node, chunkIndex);
        }

        /// <summary>Removes a chunk that is not wired, with its terminals; the chunks after it move up.</summary>
        /// <param name="node">The grow node.</param>
        /// <param name="chunkIndex">The chunk.</param>
        /// <returns>Whether it was removed.</returns>
        internal static bool DeleteChunk(IVerticalGrowNode node, int chunkIndex)
        {
            var owner = node as Element;
            if (owner == null || chunkIndex < 0 || chunkIndex >= node.VerticalChunkCount || node.IsChunkWired(chunkIndex))
            {
                return false;
            }
            foreach (var terminal in node.GetTerminalsInVerticalChunk(chunkIndex).ToList())
            {
                owner.RemoveComponent(terminal);
            }
            node.VerticalChunkCount = node.VerticalChunkCount - 1;
            UpdateChunks(node, chunkIndex);
            return true;
        }

        /// <summary>
        /// Gives the terminals of the chunks from a chunk on the identifiers of their places and, on a view grow
        /// node, puts their hotspots on their rows: inputs and outputs each stacked from the chunk's top.
        /// </summary>
        /// <param name="node">The grow node.</param>
        /// <param name="firstChunk">The first chunk that moved.</param>
        internal static void UpdateChunks(IVerticalGrowNode node, int firstChunk)
        {
            var viewNode = node as IViewVerticalGrowNode;
            for (int chunk = firstChunk; chunk < node.VerticalChunkCount; chunk++)
            {
                int index = 0;
                float inputTop = viewNode?.OffsetForVerticalChunk(chunk) ?? 0;
                float outputTop = inputTop;
                foreach (var terminal in node.GetTerminalsInVerticalChunk(chunk))
                {
                    terminal.TerminalIdentifier = node.GetTerminalIdentifierForVerticalChunk(terminal, chunk, index++);
                    if (viewNode != null)
                    {
                        float rowTop = terminal.Direction == Direction.Output ? outputTop : inputTop;
                        terminal.Hotspot = new SMPoint(terminal.Hotspot.X, rowTop + viewNode.TerminalHotspotVerticalOffset);
                        if (terminal.Direction == Direction.Output)
                        {
                            outputTop += viewNode.TerminalHeight;
                        }
                        else
                        {
                            inputTop += viewNode.TerminalHeight;
                        }
                    }
                }
            }
        }
    }
}
