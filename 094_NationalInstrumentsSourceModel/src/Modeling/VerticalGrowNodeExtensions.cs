using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Extension method functionality for IVerticalGrowNode.
    /// </summary>
    public static class VerticalGrowNodeExtensions
    {
        /// <summary>
        /// The height of an input or output terminal when the codemodel was created.
        /// </summary>
        public const double NodeTerminalStandardHeight = 14.0;

        /// <summary>
        /// The maximum number of vertical chunks in a grow node.
        /// </summary>
        public const int MaxVerticalChunkCount = 10000;

        /// <summary>
        /// Forces the shell to recalculate a node's height based on the height of its vertical chunks.
        /// </summary>
        /// <param name="growNode">The grow node.</param>
        public static void RecalculateNodeHeight(this IViewVerticalGrowNode growNode)
        {
            // Height is derived rather than stored per chunk: for example a top margin of 5, 3
            // chunks of 14 and a bottom margin of 5 give 5 + 42 + 5 = 52.
            double newNodeHeight = growNode.TopMargin + growNode.VerticalChunkCount * growNode.VerticalChunkHeight + growNode.BottomMargin;
            // Exact comparison is used only to skip the assignment when nothing changed, so
            // property setters do not fire for a no-op.
            if (growNode.Height != newNodeHeight)
            {
                growNode.Height = newNodeHeight;
            }
        }

        /// <summary>
        /// Determines the number of chunks that may be removed from the grow node.
        /// </summary>
        /// <param name="growNode">The grow node.</param>
        /// <param name="direction">The direction to change the chunk count.</param>
        /// <param name="desiredChunkCount">The desired number of vertical chunks.</param>
        /// <returns>The number of chunks that may currently be removed from the grow node, given wire and property constraints.</returns>
        public static int EnsureVerticalChunkCount(this IVerticalGrowNode growNode, int desiredChunkCount, GrowNodeResizeDirection direction)
        {
            // no chunks may be removed if adding or removing to or from the bottom; 
            // in that case, the largest wired chunk index +1 limits how many chunks may be removed
            // if a top chunk is being inserted, the smallest wired chunk index -1 limits how many chunks may be removed
            int lowestChunkIndexToRemove = 0;
            // When growing or shrinking at the bottom, every chunk up to and including the last
            // wired one must stay, so the count can never drop below that index + 1.
            if (direction == GrowNodeResizeDirection.Add)
            {
                lowestChunkIndexToRemove = GetLargestWiredVerticalChunk(growNode) + 1;
            }
            else if (direction == GrowNodeResizeDirection.Top)
            {
                // Removing from the top deletes chunk 0 repeatedly, so the smallest wired index
                // decides how many chunks must remain.
                int smallestWiredChunkIndex = GetSmallestWiredVerticalChunk(growNode);
                if (smallestWiredChunkIndex >= 0)
                {
                    // For example, with 5 chunks and chunk 2 wired, at least 5 - 2 = 3 chunks must
                    // remain so that chunk 2 is not deleted.
                    lowestChunkIndexToRemove = growNode.VerticalChunkCount - smallestWiredChunkIndex;
                }
            }

            // The wired limit, the node's minimum and the global maximum are applied in this
            // order, so the maximum wins if they conflict.
            desiredChunkCount = Math.Max(desiredChunkCount, lowestChunkIndexToRemove);
            desiredChunkCount = Math.Max(desiredChunkCount, growNode.MinVerticalChunkCount);
            desiredChunkCount = Math.Min(desiredChunkCount, MaxVerticalChunkCount);
            return desiredChunkCount;
        }

        /// <summary>
        /// Returns the index of the lowest wired vertical chunk.
        /// </summary>
        /// <param name="growNode">The grow node.</param>
        /// <returns>The index of the lowest vertical chunk or -1 if none are wired.</returns>
        public static int GetSmallestWiredVerticalChunk(this IVerticalGrowNode growNode)
        {
            // Start at the smallest index and go up.
            for (int i = 0; i < growNode.VerticalChunkCount; i++)
            {
                // Scanning upward means the first hit is the smallest wired index.
                if (IsChunkWired(growNode, i))
                {
                    return i;
                }
            }

            // -1 signals that no chunk is wired; callers must treat it as "no constraint" rather
            // than as an index.
            return -1;
        }

        /// <summary>
        /// Returns the index of the largest wired vertical chunk.
        /// </summary>
        /// <param name="growNode">The grow node.</param>
        /// <returns>The index of the largest vertical chunk or -1 if none are wired.</returns>
        public static int GetLargestWiredVerticalChunk(this IVerticalGrowNode growNode)
        {
            // Start at the largest index and go down.
            for (int i = growNode.VerticalChunkCount - 1; i >= 0; i--)
            {
                // Scanning downward means the first hit is the largest wired index.
                if (IsChunkWired(growNode, i))
                {
                    return i;
                }
            }

            // -1 keeps the Add case in EnsureVerticalChunkCount at a floor of 0, because -1 + 1 =
            // 0.
            return -1;
        }

        /// <summary>
        /// Determines if a given chunk is wired.
        /// </summary>
        /// <param name="growNode">The grow node.</param>
        /// <param name="chunkIndex">The index of the chunk in question.</param>
        /// <returns><c>true</c> if the chunk is wired; otherwise, <c>false</c>.</returns>
        public static bool IsChunkWired(this IVerticalGrowNode growNode, int chunkIndex)
        {
            // Check if we're being asked to look at an invalid chunk.
            if (chunkIndex >= growNode.VerticalChunkCount || chunkIndex < 0)
            {
                // Out-of-range indices count as unwired rather than throwing, so callers may probe
                // freely.
                return false;
            }

            // A grow node that is not Wireable has no terminals, so it is never wired.
            Wireable wireable = growNode as Wireable;
            if (wireable != null)
            {
                int index = GetIndexOfFirstTerminalInVerticalChunk(growNode, chunkIndex);
                for (int i = 0; i < growNode.TerminalsPerVerticalChunk; i++)
                {
                    int terminalIndex = index + i;

                    // Terminals past the list end or inside the fixed prefix are not part of this
                    // chunk and are skipped.
                    if (terminalIndex >= wireable.WireableTerminals.Count || terminalIndex < growNode.FixedTerminalCount)
                    {
                        continue;
                    }

                    Terminal terminal = wireable.WireableTerminals[terminalIndex];
                    if (terminal.ConnectedTerminal != null)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Sets the number of vertical chunks in the node.  Attempts to grow or shrink node to the desired number of chunks and returns the resulting
        /// number of chunks. The channels will be added at the specified position.
        /// If direction == Top, then new chunks are added at positions lower than 0 and chunks in the 0..(desiredCount - 1) range are removed.
        /// Otherwise new chunks are added at positions start from VerticalChunkCount.
        /// If nodes currently have chunks with wires attached, it may not be possible to set the number of chunks to the desired
        /// number.  It is always possible to set the number of chunks to match the VerticalChunkCount + HorizontalChunkCount of all grow nodes anchored
        /// to the target node.
        /// </summary>
        /// <param name="vertGrowNode">The vertical grow node.</param>
        /// <param name="desiredChunkCount">The new number of chunks for the node.</param>
        /// <param name="direction">Specified a direction in which the number of chunks will be changed.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "vert", Justification = "TODO")]
        public static int SetVerticalChunkCount(this IVerticalGrowNode vertGrowNode, int desiredChunkCount, GrowNodeResizeDirection direction)
        {
            // Chunk arithmetic assumes terminals = chunks * per-chunk + fixed; this throws before
            // any change if that rule is already broken.
            CheckChunkCountConsistency(vertGrowNode);

            // The target is clamped first, so the loops below never try to remove wired chunks
            // deliberately; they stop early only if an insert or delete fails.
            int actualChunkCount = EnsureVerticalChunkCount(vertGrowNode, desiredChunkCount, direction);

            bool canChange = true;
            while (canChange && actualChunkCount > vertGrowNode.VerticalChunkCount)
            {
                if (direction == GrowNodeResizeDirection.Top)
                {
                    // Top growth always inserts at index 0, pushing existing chunks down.
                    canChange = InsertVerticalChunk(vertGrowNode, 0);
                }
                else if (direction == GrowNodeResizeDirection.Add)
                {
                    canChange = InsertVerticalChunk(vertGrowNode, vertGrowNode.VerticalChunkCount);
                }
                else
                {
                    // Directions other than Top and Add change nothing; the loop ends and the
                    // current count is returned.
                    canChange = false;
                }
            }

            canChange = true;
            // The loops assume that clamping leaves a target that needs only one of them; each
            // ends on the first failure so it cannot spin.
            while (canChange && actualChunkCount < vertGrowNode.VerticalChunkCount)
            {
                if (direction == GrowNodeResizeDirection.Top)
                {
                    canChange = DeleteVerticalChunk(vertGrowNode, 0);
                }
                else if (direction == GrowNodeResizeDirection.Add)
                {
                    canChange = DeleteVerticalChunk(vertGrowNode, vertGrowNode.VerticalChunkCount - 1);
                }
                else
                {
                    canChange = false;
                }
            }

            // The actual count is returned, which may differ from the desired count when an insert
            // or delete was refused.
            return vertGrowNode.VerticalChunkCount;
        }

        /// <summary>
        /// Inserts a chunk in the specified position.
        /// </summary>
        /// <param name="vertGrowNode">The vertical grow node.</param>
        /// <param name="chunkIndex">Specifies the new chunk position.
        /// Chunk with indexes greater or equal than <paramref name="chunkIndex"/> are shifted to make room for the new chunk.
        /// If <paramref name="chunkIndex"/> is larger than the <paramref name="vertGrowNode"/>'s ChunkCount, then this method will always fail.</param>
        /// <returns>True if the grow node was successfully grown and its terminals updated.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "vert", Justification = "TODO")]
        public static bool InsertVerticalChunk(this IVerticalGrowNode vertGrowNode, int chunkIndex)
        {
            Wireable wireable = vertGrowNode as Wireable;
            if (wireable == null)
            {
                return false;
            }

            int newChunkCount = vertGrowNode.VerticalChunkCount + 1;
            // This refuses to reach MaxVerticalChunkCount itself, so the real ceiling is one chunk
            // below the constant.
            if (newChunkCount >= MaxVerticalChunkCount)
            {
                return false;
            }

            // An index past the end is clamped to append at the bottom.
            if (chunkIndex >= newChunkCount)
            {
                chunkIndex = vertGrowNode.VerticalChunkCount;
            }

            // A chunk's terminals are contiguous after the fixed terminals, so the chunk index
            // maps straight to a list position.
            int index = GetIndexOfFirstTerminalInVerticalChunk(vertGrowNode, chunkIndex);

            // Equality with Count is allowed because inserting at the end of the list appends.
            if (index <= wireable.WireableTerminals.Count && index >= vertGrowNode.FixedTerminalCount)
            {
                // Create a new group of terminals and add it to the grow node.
                List<WireableTerminal> newTerminals = new List<WireableTerminal>(vertGrowNode.TerminalsPerVerticalChunk);
                vertGrowNode.CreateOneChunkOfTerminalsVertical(ref newTerminals);

                // Identifiers and positions are set before the terminals join the list, so the
                // renumbering pass in this call sees only the existing terminals at and after the
                // insertion point.
                FixTerminalIDsBeforeInsert(vertGrowNode, newTerminals, chunkIndex);

                if (vertGrowNode is IViewVerticalGrowNode)
                {
                    FixTerminalPositions((vertGrowNode as IViewVerticalGrowNode), newTerminals, chunkIndex);
                }

                foreach (WireableTerminal terminal in newTerminals)
                {
                    // Inserting at increasing positions keeps the new terminals in creation order.
                    wireable.WireableTerminals.Insert(index++, terminal);
                }

                // The count is updated last, after the terminal list, so the count-consistency
                // rule holds again on return.
                vertGrowNode.VerticalChunkCount = newChunkCount;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Removes a chunk in the specified position.
        /// </summary>
        /// <param name="vertGrowNode">The vertical grow node.</param>
        /// <param name="chunkIndex">The specified chunk to be removed.
        /// Chunk with indices greater than <paramref name="chunkIndex"/> are shifted to fill the blank space.
        /// If <paramref name="chunkIndex"/> is larger than the <paramref name="vertGrowNode"/>'s ChunkCount - 1, then this method will always fail.</param>
        /// <returns>True if the grow node was successfully shrunk and its terminals updated.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "vert", Justification = "TODO")]
        public static bool DeleteVerticalChunk(this IVerticalGrowNode vertGrowNode, int chunkIndex)
        {
            Wireable wireable = vertGrowNode as Wireable;
            if (wireable == null)
            {
                return false;
            }

            // Wired chunks are never deleted; this is what protects existing connections.
            if (IsChunkWired(vertGrowNode, chunkIndex) || chunkIndex < 0 || chunkIndex >= vertGrowNode.VerticalChunkCount)
            {
                return false;
            }

            int terminalIndex = GetIndexOfFirstTerminalInVerticalChunk(vertGrowNode, chunkIndex);

            // The terminal index must be strictly below Count because at least one terminal is
            // removed there.
            if (terminalIndex < wireable.WireableTerminals.Count && terminalIndex >= vertGrowNode.FixedTerminalCount)
            {
                // Find and remove the appropriate number of terminals.
                for (int i = 0; i < vertGrowNode.TerminalsPerVerticalChunk; i++)
                {
                    // Each removal shifts the rest left, so the same index is removed
                    // TerminalsPerVerticalChunk times.
                    wireable.WireableTerminals.RemoveAt(terminalIndex);
                }

                // Identifiers are renumbered after removal, so the terminals that shift up take
                // the deleted chunk's identifiers.
                FixTerminalIDsAfterDelete(vertGrowNode, chunkIndex);

                // For a view grow node, move the terminals in the lower chunks up.
                if (vertGrowNode is IViewVerticalGrowNode)
                {
                    IViewVerticalGrowNode viewVertGrowNode = vertGrowNode as IViewVerticalGrowNode;
                    // Terminals below the deleted chunk's top, and chunk terminals at it, move up one
                    // chunk height; fixed terminals at or above that offset keep their place.
                    double deletedChunkTopOffset = viewVertGrowNode.TopMargin + chunkIndex * viewVertGrowNode.VerticalChunkHeight;
                    foreach (WireableTerminal terminal in
                        wireable.WireableTerminals.Where(
                            ((Func<WireableTerminal, int, bool>)
                            ((t, i) => t.Top > deletedChunkTopOffset || (t.Top == deletedChunkTopOffset && !(i < viewVertGrowNode.FixedTerminalCount))))))
                    {
                        terminal.Top -= viewVertGrowNode.VerticalChunkHeight;
                    }
                }

                vertGrowNode.VerticalChunkCount = vertGrowNode.VerticalChunkCount - 1;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Checks the consistency between <see cref="IVerticalGrowNode.VerticalChunkCount"/> and <see cref="IVerticalGrowNode.TerminalsPerVerticalChunk"/>
        /// against the total number of terminals on the node.
        /// </summary>
        public static void CheckChunkCountConsistency(this IVerticalGrowNode verticalGrowNode)
        {
            // The cast to Node assumes every grow node is also a Node.
            if (verticalGrowNode.VerticalChunkCount * verticalGrowNode.TerminalsPerVerticalChunk + verticalGrowNode.FixedTerminalCount != (verticalGrowNode as Node).Terminals.Count)
            {
                throw new InvalidOperationException("The grow node's terminal count is not consistent with its chunk count.");
            }
        }

        /// <summary>
        /// Gets the index of first terminal in vertical chunk.
        /// </summary>
        /// <param name="vertGrowNode">The vertical grow node.</param>
        /// <param name="chunk">The chunk.</param>
        /// <returns>The index of the first terminal in the vertical chunk.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "vert", Justification = "TODO")]
        public static int GetIndexOfFirstTerminalInVerticalChunk(this IVerticalGrowNode vertGrowNode, int chunk)
        {
            // For example, with 2 fixed terminals and 3 per chunk, chunk 4 starts at 2 + 4 * 3 =
            // 14.
            return vertGrowNode.FixedTerminalCount + chunk * vertGrowNode.TerminalsPerVerticalChunk;
        }

        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public static string CreateTerminalIDString(int chunk, int terminalIndex)
        {
            // Identifiers take the form "c{chunk}t{terminal}v", for example chunk 2, terminal 1
            // gives "c2t1v"; the invariant culture keeps the digits stable across locales.
            return string.Format(CultureInfo.InvariantCulture, "c{0}t{1}v", chunk, terminalIndex);
        }

        private static void FixTerminalPositions(IViewVerticalGrowNode viewVertGrowNode, List<WireableTerminal> newTerminals, int chunkIndex)
        {
            Wireable wireable = viewVertGrowNode as Wireable;
            double chunkTopOffset = viewVertGrowNode.TopMargin + chunkIndex * viewVertGrowNode.VerticalChunkHeight;

            // Move old terminals.
            foreach (WireableTerminal terminal in
                wireable.WireableTerminals.Where(
                    ((Func<WireableTerminal, int, bool>)
                    ((t, i) => t.Top > chunkTopOffset || (t.Top == chunkTopOffset && !(i < viewVertGrowNode.FixedTerminalCount))))))
            {
                terminal.Top += viewVertGrowNode.VerticalChunkHeight;
            }

            // Position the new terminals.
            {
                // Inputs and outputs stack separately from the chunk top, each 14 units apart, so
                // an input and an output can share a row.
                double inputOffset = chunkTopOffset;
                double outputOffset = chunkTopOffset;
                foreach (WireableTerminal terminal in newTerminals)
                {
                    if (terminal.Direction == Direction.Input)
                    {
                        terminal.Top = inputOffset;
                        inputOffset += NodeTerminalStandardHeight;
                    }
                    else if (terminal.Direction == Direction.Output)
                    {
                        terminal.Top = outputOffset;
                        outputOffset += NodeTerminalStandardHeight;
                    }
                    else
                    {
                        // Only input and output terminals can be placed; any other direction
                        // aborts the insert before any terminal is added.
                        throw new InvalidOperationException("Unable to insert terminal that is not an input or output terminal");
                    }
                }
            }
        }

        private static void FixTerminalIDsBeforeInsert(
            IVerticalGrowNode vertGrowNode,
            List<WireableTerminal> newTerminals,
            int chunkIndex)
        {
            int terminalIndex = 0;
            foreach (WireableTerminal terminal in newTerminals)
            {
                terminal.Identifier = CreateTerminalIDString(chunkIndex, terminalIndex);
                terminalIndex++;
            }

            // Fix existing terminals.
            FixTerminalIDsBelowChunkIndex(vertGrowNode, chunkIndex, true);
        }

        private static void FixTerminalIDsAfterDelete(IVerticalGrowNode vertGrowNode, int chunkIndex)
        {
            FixTerminalIDsBelowChunkIndex(vertGrowNode, chunkIndex, false);
        }

        private static void FixTerminalIDsBelowChunkIndex(IVerticalGrowNode vertGrowNode, int chunkIndex, bool inserting)
        {
            Wireable wireable = vertGrowNode as Wireable;

            int newChunkIndexOfTerminal = 0;
            if (inserting)
            {
                // When inserting, the terminals that follow are still at their old positions and
                // must shift one chunk further, so the offset is 1; after a delete they already
                // sit in their final place, so it is 0.
                newChunkIndexOfTerminal = 1;
            }

            int firstTerminalIndexInChunkBelowNewChunk = GetIndexOfFirstTerminalInVerticalChunk(vertGrowNode, chunkIndex);

            int chunk = chunkIndex;
            int terminalIndex = 0;
            // The terminal list is used by position, so this depends on terminals being laid out
            // chunk by chunk after the fixed ones.
            foreach (WireableTerminal t in wireable.WireableTerminals.Where(((Func<WireableTerminal, int, bool>)((t, i) => i >= firstTerminalIndexInChunkBelowNewChunk))))
            {
                t.Identifier = CreateTerminalIDString(chunk + newChunkIndexOfTerminal, terminalIndex);

                terminalIndex++;
                // The per-terminal counter wraps at each chunk boundary, so numbering restarts at
                // t0 in every chunk.
                if (terminalIndex % vertGrowNode.TerminalsPerVerticalChunk == 0)
                {
                    chunk++;
                    terminalIndex = 0;
                }
            }
        }
    }
}
