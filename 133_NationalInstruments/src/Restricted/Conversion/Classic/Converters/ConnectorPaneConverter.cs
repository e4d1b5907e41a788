/*
 * Converts a cached classic connector pane into a current connector pane and maps each connected
 * old terminal index to a terminal on the new pane. A conversion first picks and applies a loaded
 * pattern from the counts of connected terminals. That step also records corner terminals to move
 * onto the top or bottom side and how many slots each side must grow by. Each side's old terminals
 * are then laid out on the new side, either in place, through fixed spread tables, or in order.
 * Where an input mapping file gives a node mutation, its explicit terminal mappings are tried
 * first, and the computed layout is the fallback. The recorded relocation state lives in instance
 * fields of a shared part, so every conversion applies the pattern, builds the map and then clears
 * that state, in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.Conversion.SourceMapping;

using ConnectorPaneTerminal = NationalInstruments.SourceModel.ConnectorPaneTerminal;
using ConnectorPane = NationalInstruments.SourceModel.ConnectorPane;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Provides the ability to translate a ConnectorPaneForCache to a ConnectorPane
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ConnectorPaneConverter : IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Palette name shared by the loader export at the end of this file and the palette lookup
        /// in OnImportsSatisfied, so the two must stay equal.
        /// </summary>
        internal const string CurrentGenConnectorPanePatternsPaletteName = "CurrentGenConnectorPanes";

        /// <summary>
        /// Returns the old-index-to-new-terminal map for a conversion, preferring an explicit
        /// mutation mapping and falling back to the computed layout; both paths apply the pattern
        /// to the context's virtual instrument connector pane.
        /// </summary>
        public Dictionary<byte, ConnectorPaneTerminal> UpdatePatternAndGetTerminalMap(BasicObjectConversionContext context, NationalInstruments.Conversion.Classic.Heap.ConnectorPaneForCache connectorPaneForCache, ConnectorPane newConnectorPane)
        {
            Dictionary<byte, ConnectorPaneTerminal> terminalMap = null;
            NationalInstruments.Conversion.SourceMapping.FileQualifiedNameTarget fileQualifiedNametarget;
            // The mutation is used only when the conversion entry has a file mapping whose
            // mutation is a NodeMutation.
            if (ConversionEntryHelpers.TryFindFileMappingForInputMapping(context.ClassicConverter.ConversionEntry, out fileQualifiedNametarget))
            {
                NationalInstruments.Conversion.SourceMapping.NodeMutation nodeMutation = fileQualifiedNametarget.Mutation as NationalInstruments.Conversion.SourceMapping.NodeMutation;
                if (nodeMutation != null)
                {
                    // Every terminal mapping must name a known new side index; All returns true
                    // for an empty list, so that case still takes the mutation path and falls back
                    // later if a connected terminal finds no mapping.
                    if (nodeMutation.TerminalMappings.All(terminalMapping => terminalMapping.NewIndex != SideIndex.Unknown))
                    {
                        // A null result means some connected terminal could not be resolved, which
                        // sends control to the computed layout below.
                        terminalMap = UpdatePatternAndGetTerminalMap(context, nodeMutation, connectorPaneForCache);
                    }
                }
            }

            // if the mapping was not provided in a mutation or was insufficient, figure it out ourself
            if (terminalMap == null)
            {
                // This path applies the pattern again, which is needed because the mutation path
                // cleared the relocation state before it returned null.
                terminalMap = UpdatePatternAndGetTerminalMap(connectorPaneForCache, context.VirtualInstrument.ConnectorPane);
            }

            return terminalMap;
        }

        /// <summary>
        /// Sets the pattern of the new connector pane to the most appropriate value
        /// for the original cache
        /// </summary>
        /// <param name="connectorPaneForCache">The connector pane</param>
        /// <param name="newConnectorPane">The pane whose pattern will be changed</param>
        public Dictionary<byte, ConnectorPaneTerminal> UpdatePatternAndGetTerminalMap(ConnectorPaneForCache connectorPaneForCache, ConnectorPane newConnectorPane)
        {
            // Must run first: besides applying the pattern it fills _terminalToRelocate and
            // _terminalIncreasePerSide, which the side mapping below reads.
            InitializeAndUpdateConnectorPane(connectorPaneForCache, newConnectorPane);

            TerminalOrder terminalOrder = ConnectorPaneTerminalOrders.GetTerminalOrderBySides(
                                                    connectorPaneForCache.Pattern,
                                                    connectorPaneForCache.Permutation);

            // Right reuses the left count and bottom reuses the top count, and both pairs include
            // the growth computed while choosing the pattern; for example a 5x3x3x5 original that
            // needs one extra top slot gives 3 + 1 = 4 on top and bottom and 5 + 1 = 6 on left and
            // right.
            int leftSideTerminals = GetTerminalsPerSide(connectorPaneForCache.Pattern, TerminalSide.Left) + _terminalIncreasePerSide;
            int topSideTerminals = GetTerminalsPerSide(connectorPaneForCache.Pattern, TerminalSide.Top) + _terminalIncreasePerSide;

            Dictionary<byte, ConnectorPaneTerminal> connectionMap = new Dictionary<byte, ConnectorPaneTerminal>();
            // Sides are mapped in the order left, right, top, bottom; if one old index is yielded
            // for more than one side, the later side's terminal overwrites the earlier entry.
            UpdateConnectionMapBySide(connectionMap, terminalOrder, connectorPaneForCache, newConnectorPane, TerminalSide.Left, leftSideTerminals);
            UpdateConnectionMapBySide(connectionMap, terminalOrder, connectorPaneForCache, newConnectorPane, TerminalSide.Right, leftSideTerminals);
            UpdateConnectionMapBySide(connectionMap, terminalOrder, connectorPaneForCache, newConnectorPane, TerminalSide.Top, topSideTerminals);
            UpdateConnectionMapBySide(connectionMap, terminalOrder, connectorPaneForCache, newConnectorPane, TerminalSide.Bottom, topSideTerminals);

            // Clears the relocation state so that the next call on this shared instance starts
            // from nothing.
            ClearState();

            return connectionMap;
        }

        /// <summary>
        /// Resets the per-conversion state written by ConvertConnectorPanePattern; without it,
        /// relocated corner terminals and the side growth from one conversion would carry into the
        /// next.
        /// </summary>
        private void ClearState()
        {
            _terminalToRelocate.Clear();
            _terminalIncreasePerSide = 0;
        }

        /// <summary>
        /// Builds the map from an explicit node mutation, and returns null when any connected
        /// terminal has no usable mapping.
        /// </summary>
        private Dictionary<byte, ConnectorPaneTerminal> UpdatePatternAndGetTerminalMap(BasicObjectConversionContext context, NationalInstruments.Conversion.SourceMapping.NodeMutation mutation, ConnectorPaneForCache connectorPaneForCache)
        {
            // The pattern is applied before lookups so that GetTerminalsForSide below sees the new
            // pane's layout.
            InitializeAndUpdateConnectorPane(connectorPaneForCache, context.VirtualInstrument.ConnectorPane);

            Dictionary<byte, ConnectorPaneTerminal> terminalMap = new Dictionary<byte, ConnectorPaneTerminal>();
            for (int i = 0; i < connectorPaneForCache.TerminalCount; i++)
            {
                // Unconnected cache terminals get no entry and need no mapping.
                if (!connectorPaneForCache.IsConnected(i))
                {
                    continue;
                }

                ConnectorPaneTerminal newTerminal = null;
                string oldName = connectorPaneForCache.OriginalIdentifier(i);
                // A mapping matches by old index, or by old name when its old index is -1; the
                // first match wins if several apply.
                NationalInstruments.Conversion.SourceMapping.TerminalMapping terminalMapping = mutation.TerminalMappings.FirstOrDefault(t => t.OldIndex == i || (t.OldIndex == -1 && t.OldName.Equals(oldName)));
                if (terminalMapping != null && terminalMapping.NewIndex != SideIndex.Unknown)
                {
                    List<ConnectorPaneTerminal> sideTerminals = context.VirtualInstrument.ConnectorPane.GetTerminalsForSide(terminalMapping.NewIndex.Side).ToList();
                    // An index past the end of the new side counts as unresolved rather than
                    // throwing.
                    if (terminalMapping.NewIndex.Index < sideTerminals.Count)
                    {
                        newTerminal = sideTerminals.ElementAt(terminalMapping.NewIndex.Index);
                    }
                }
                
                if (newTerminal != null)
                {
                    terminalMap[(byte)i] = newTerminal;
                }
                else
                {
                    // One unresolved terminal makes the whole mutation unusable: the message is
                    // logged, the state is cleared and null tells the caller to compute the layout
                    // instead.
                    context.ErrorLog.LogMessage(ConversionMessageFactory.InputMappingFileDoesNotSpecifyAllTerminals());
                    ClearState();
                    return null;
                }
            }

            ClearState();
            return terminalMap;
        }

        /// <summary>
        /// Chooses a pattern from the cache's connected terminals and copies it onto the new pane;
        /// the choice also records the relocation state as a side effect.
        /// </summary>
        private void InitializeAndUpdateConnectorPane(ConnectorPaneForCache connectorPaneForCache, ConnectorPane newConnectorPane)
        {
            TerminalOrder terminalOrder = ConnectorPaneTerminalOrders.GetTerminalOrderBySides(
                connectorPaneForCache.Pattern,
                connectorPaneForCache.Permutation);

            ConnectorPane pattern = ConvertConnectorPanePattern(terminalOrder, connectorPaneForCache);
            newConnectorPane.ApplyPattern(pattern);
        }

        /// <summary>
        /// Returns the slot count of one side for a pattern, where left and right hold the larger
        /// count.
        /// </summary>
        private int GetTerminalsPerSide(ConnectorPanePattern pattern, TerminalSide side)
        {
            bool isSaturatedSide = side == TerminalSide.Left || side == TerminalSide.Right;
            switch (pattern)
            {
                case ConnectorPanePattern.Pattern5x3x3x5:
                    return isSaturatedSide ? 5 : 3;
                case ConnectorPanePattern.Pattern6x4x4x6:
                    return isSaturatedSide ? 6 : 4;
                case ConnectorPanePattern.Pattern8x6x6x8:
                    return isSaturatedSide ? 8 : 6;
            }

            // Any other pattern value is treated as the smallest one, raised to 5x3x3x5 sizes when
            // Use5335Minimum is set.
            if (Use5335Minimum)
            {
                return isSaturatedSide ? 5 : 3;
            }

            return isSaturatedSide ? 4 : 2;
        }

        /// <summary>
        /// Lazily yields the old-index-to-side-index pairs for all four sides, using the pattern's
        /// own side counts without growth and forcing the 4x2x2x4 spread tables through
        /// isTerminalMapping.
        /// </summary>
        public IEnumerable<KeyValuePair<byte, SideIndex>> CreateTerminalIdMap(ConnectorPaneForCache connectorPaneForCache)
        {
            TerminalSide[] sides = new[] { TerminalSide.Left, TerminalSide.Right, TerminalSide.Top, TerminalSide.Bottom };
            TerminalOrder terminalOrder = ConnectorPaneTerminalOrders.GetTerminalOrderBySides(connectorPaneForCache.Pattern, connectorPaneForCache.Permutation);

            foreach (TerminalSide side in sides)
            {
                // The relocation state is read when the sequence is enumerated, so an enumeration
                // outside a conversion sees the cleared state.
                int terminalCount = GetTerminalsPerSide(connectorPaneForCache.Pattern, side);

                foreach (KeyValuePair<byte, SideIndex> keyValuePair in GenerateConnectionToSideIndexMap(terminalOrder, side, connectorPaneForCache, terminalCount, true))
                {
                    yield return keyValuePair;
                }
            }
        }

        /// <summary>
        /// Adds one side's pairs to the map by looking up each yielded side index in the new pane's
        /// terminals for that side.
        /// </summary>
        private void UpdateConnectionMapBySide(Dictionary<byte, ConnectorPaneTerminal> connectionMap, TerminalOrder terminalOrder, ConnectorPaneForCache connectorPaneForCache, ConnectorPane newConnectorPane, TerminalSide side, int terminalsPerSide)
        {
            // This is an iterator; it is consumed right here, before ClearState runs, so it still
            // sees the current relocation state.
            IEnumerable<KeyValuePair<byte, SideIndex>> sideToIndexMap = GenerateConnectionToSideIndexMap(terminalOrder, side, connectorPaneForCache, terminalsPerSide);
            ConnectorPaneTerminal[] newTerminals = newConnectorPane.GetTerminalsForSide(side).ToArray();
            foreach (KeyValuePair<byte, SideIndex> keyValuePair in sideToIndexMap)
            {
                byte oldTerminalIndex = keyValuePair.Key;                
                // An index at or beyond the new side's terminal count throws
                // IndexOutOfRangeException.
                ConnectorPaneTerminal newTerminal = newTerminals[keyValuePair.Value.Index];

                connectionMap[oldTerminalIndex] = newTerminal;
            }
        }

        // Returns pattern based on how many terminals are used.
        internal ConnectorPane ConvertConnectorPanePattern(TerminalOrder terminalOrder, ConnectorPaneForCache connectorPane)
        {            
            // The top and bottom slot count of the original pattern sets the floor for the pattern
            // chosen below.
            int topBottomTermCount = GetTerminalsPerSide(connectorPane.Pattern, TerminalSide.Top);
            
            // Find the maximum number of terminals on each side (left and right or top and bottom) of the connector pane.
            int topTerminalCount = terminalOrder.TopIndexes.Count(topTerminal => connectorPane.IsConnected(topTerminal)); 

            // The bottom count mirrors the top count on the line above.
            int bottomTerminalCount = terminalOrder.BottomIndexes.Count(buttomTerminal => connectorPane.IsConnected(buttomTerminal));

            // A connected indicator sitting on a left corner is moved onto the top or bottom side,
            // so it adds to that side's count and is remembered for
            // GenerateConnectionToSideIndexMap.
            foreach (byte cornerLeftTerminal in terminalOrder.LeftCornerIndexes)
            {
                if (connectorPane.IsConnected(cornerLeftTerminal) && connectorPane.IsIndicator(cornerLeftTerminal))
                {
                    if (terminalOrder.IsTopLeftCornerTerminal(cornerLeftTerminal))
                    {
                        topTerminalCount++;
                    }
                    else
                    {
                        bottomTerminalCount++;
                    }
                    _terminalToRelocate.Add(cornerLeftTerminal);
                }
                
            }

            // A connected non-indicator on a right corner is moved the same way.
            foreach (byte cornerRightTerminal in terminalOrder.RightCornerIndexes)
            {
                if (connectorPane.IsConnected(cornerRightTerminal) && !connectorPane.IsIndicator(cornerRightTerminal))
                {
                    if (terminalOrder.IsTopRightCornerTerminal(cornerRightTerminal))
                    {
                        topTerminalCount++;
                    }
                    else
                    {
                        bottomTerminalCount++;
                    }
                    _terminalToRelocate.Add(cornerRightTerminal);
                }
            }

            int maxNoOfTerminals = Math.Max(topTerminalCount, bottomTerminalCount);
            // Growth is the shortfall of the top or bottom side against the original's count; for
            // example 4 needed against 3 available gives 1, and 8x6x6x8 never grows.
            _terminalIncreasePerSide = maxNoOfTerminals > topBottomTermCount && connectorPane.Pattern != NationalInstruments.Conversion.Classic.Heap.ConnectorPanePattern.Pattern8x6x6x8
                                               ? maxNoOfTerminals - topBottomTermCount
                                               : 0;
            // Raising to the floor keeps the chosen pattern from having fewer top and bottom slots
            // than the original.
            maxNoOfTerminals = Math.Max(maxNoOfTerminals, topBottomTermCount);

            //return pattern which has maximum terminals that are atleast equal to the maxTerminalCount
            if (maxNoOfTerminals <= 2)
            {
                // With two or fewer, the result is 4x2x2x4, or 5x3x3x5 when Use5335Minimum is set;
                // 3 gives 5x3x3x5, 4 gives 6x4x4x6 and anything larger gives 8x6x6x8.
                if (!Use5335Minimum)
                {
                    return _patterns["4x2x2x4"];
                }
                return _patterns["5x3x3x5"];
            }
            else if (maxNoOfTerminals == 3)
            {
                return _patterns["5x3x3x5"];
            }
            else if (maxNoOfTerminals == 4)
            {
                return _patterns["6x4x4x6"];
            }
            else
                return _patterns["8x6x6x8"];
        }

        // Creates a pattern from raw terminal pattern.
        internal ConnectorPane ConvertConnectorPanePattern(ConnectorPanePattern pattern)
        {
            // Maps a raw pattern straight to its loaded pane, turning a pattern missing from the
            // palette into NotSupportedException.
            try
            {
                switch (pattern)
                {
                    case NationalInstruments.Conversion.Classic.Heap.ConnectorPanePattern.Pattern5x3x3x5:
                        return _patterns["5x3x3x5"];
                    case NationalInstruments.Conversion.Classic.Heap.ConnectorPanePattern.Pattern6x4x4x6:
                        return _patterns["6x4x4x6"];
                    case NationalInstruments.Conversion.Classic.Heap.ConnectorPanePattern.Pattern8x6x6x8:
                        return _patterns["8x6x6x8"];
                    // Also reached by any pattern value not listed, which gets the smallest pane
                    // or 5x3x3x5 under Use5335Minimum.
                    default: // 4x2x2x4
                        return Use5335Minimum ? _patterns["5x3x3x5"] : _patterns["4x2x2x4"];
                }
            }
            catch (KeyNotFoundException exception)
            {
                throw new NotSupportedException("Could not find appropriate connector pane", exception);
            }
        }

        /// <summary>
        /// Spread table: the row is the number of old slots on a left or right side and the column
        /// is a connection's position among them, giving its position on a five-slot side; for
        /// example row 3 sends positions 0, 1 and 2 to 0, 2 and 4.
        /// </summary>
        private static readonly int[][] _leftRightUnsaturatedSideTerminalIndexes5335 = new[]
                                                           {
                                                               new int[0],
                                                               new int[1],
                                                               new[]   {1, 3},
                                                               new[]   {0, 2, 4},
                                                               new[]   {0, 1, 2, 4},
                                                               new[]   {0, 1, 2, 3, 4}
                                                           };

        /// <summary>
        /// Variant used when SwapErrorTerminal is set; each row keeps positions unchanged, because
        /// the swap has already reordered the slots.
        /// </summary>
        private static readonly int[][] _leftRightUnsaturatedSideTerminalIndexesWithErrorTerminalSwapped5335 = new[]
                                                           {
                                                               new int[0],
                                                               new int[1],
                                                               new[]   {0, 1},
                                                               new[]   {0, 1, 2},
                                                               new[]   {0, 1, 2, 3},
                                                               new[]   {0, 1, 2, 3, 4}
                                                           };

        /// <summary>
        /// Spread table for four-slot left or right sides; row 2 sends positions 0 and 1 to 0 and
        /// 2.
        /// </summary>
        private static readonly int[][] _leftRightUnsaturatedSideTerminalIndexes4224 = new[]
                                                           {
                                                               new int[0],
                                                               new int[1],
                                                               new[]   {0, 2},
                                                               new[]   {0, 1, 2},
                                                               new[]   {0, 1, 2, 3},
                                                           };

        /// <summary>
        /// Spread table for three-slot top or bottom sides; a single old slot goes to position 1
        /// and two old slots go to 0 and 2.
        /// </summary>
        private static readonly int[][] _topBottomUnsaturatedSideTerminalIndexes5335 = new[]
                                                           {
                                                               new int[0],
                                                               new[]   {1},
                                                               new[]   {0, 2},
                                                               new[]   {0, 1, 2}
                                                           };

        /// <summary>
        /// Spread table for two-slot top or bottom sides, which keeps positions unchanged.
        /// </summary>
        private static readonly int[][] _topBottomUnsaturatedSideTerminalIndexes4224 = new[]
                                                           {
                                                               new int[0],
                                                               new int[1],
                                                               new[]   {0, 1}
                                                           };

        /// <summary>
        /// Maps terminal indexes from the previous version to terminal indexes in the current version of the connector pane
        /// cache.
        /// </summary>
        /// <param name="terminalOrder">The row ordering of terminals.</param>
        /// <param name="side">The side of the connector pane that the wanted terminals are on.</param>
        /// <param name="connectorPane">The cached connector pane from a previous version of Labview.</param>
        /// <param name="terminalsPerSide">The number of terminals that should be on the passed-in side.</param>
        /// <returns>A list of terminal indexes that can be passed to the indexer of the connector pane cache.</returns>
        internal IEnumerable<KeyValuePair<byte, SideIndex>> GenerateConnectionToSideIndexMap(TerminalOrder terminalOrder, TerminalSide side, ConnectorPaneForCache connectorPane,
                                                int terminalsPerSide, bool isTerminalMapping = false)
        {
            // As this is an iterator, the null check and all other work run only when enumeration
            // starts, not at the call.
            Verifier.VerifyArgumentIsNotNull(connectorPane, "connectorPane");

            // Find saturation
            int[][] saturatedIndexTable;
                           
            // If we are generating terminal id map for first(id: 0) and second(id: 1) node mutatation, then we have to use 4x2x2x4 pattern.
            // 5335Minimum affects the layout and internal mapping translation. If we are using terminal id map then we want it to override 5335 the type of mapping done.
            if (!isTerminalMapping && Use5335Minimum)
            {
                // Left and right sides use the five-slot tables, choosing the swap variant when
                // SwapErrorTerminal is set; top and bottom use the three-slot table.
                if (side == TerminalSide.Left || side == TerminalSide.Right)
                {
                    if (connectorPane.SwapErrorTerminal)
                    {
                        saturatedIndexTable = _leftRightUnsaturatedSideTerminalIndexesWithErrorTerminalSwapped5335;
                    }
                    else
                    {
                        saturatedIndexTable = _leftRightUnsaturatedSideTerminalIndexes5335;
                    }
                }
                else
                {
                    saturatedIndexTable = _topBottomUnsaturatedSideTerminalIndexes5335;
                }
            }
            else
            {
                if (side == TerminalSide.Left || side == TerminalSide.Right)
                {
                    saturatedIndexTable = _leftRightUnsaturatedSideTerminalIndexes4224;
                }
                else
                {
                    saturatedIndexTable = _topBottomUnsaturatedSideTerminalIndexes4224;
                }
            }

            List<byte> sideConnections = new List<byte>();
            List<byte> sideIndexes = new List<byte>();
            
            // start with an unsaturated list containing all ordered side indexes
            List<int> sideIndirectIndexes;

            // sideIndexes holds every slot of the side in order, connected or not, so positions in
            // it are the old slot positions.
            foreach (byte terminalIndex in terminalOrder.GetIndexes(side))
            {
                sideIndexes.Add(terminalIndex);
            }

            if ((side == TerminalSide.Left || side == TerminalSide.Right) && connectorPane.SwapErrorTerminal)
            {
                // The swap reorders the slot list before any connection is filtered, so the
                // positions used later follow the swapped order.
                SwapErrorTerminalIndex(sideIndexes, connectorPane);
            }


            // The things that won't fit on the side will rotate to the opposite side.
            var oppoSideIndexes = terminalOrder.GetIndexes(GetOppositeTerminalSide(side));

            //filter for terminal side (interested for input or output node same side), if indicator skip from left and right sides, if terminal skip from top and bottom sides
            foreach (byte terminalIndex in sideIndexes)
            {
                if (terminalIndex < connectorPane.TerminalCount && connectorPane.IsConnected(terminalIndex) )
                {
                    // An index that is also listed on the opposite side is placed by direction:
                    // indicators go to right or bottom and other terminals to left or top.
                    if ( oppoSideIndexes.Contains(terminalIndex) )
                    {
                        if ((connectorPane.IsIndicator(terminalIndex) && (side == TerminalSide.Right || side == TerminalSide.Bottom)) || (!connectorPane.IsIndicator(terminalIndex) && (side == TerminalSide.Left || side == TerminalSide.Top)))
                            sideConnections.Add(terminalIndex);
                    }
                    else if(!_terminalToRelocate.Contains(terminalIndex) ||
                        connectorPane.Pattern == ConnectorPanePattern.Pattern8x6x6x8)
                        sideConnections.Add(terminalIndex);
                }
            }

            // Taken before relocated corners are inserted, so it reflects the original slot count
            // plus growth.
            var unsaturatedIndex = sideIndexes.Count + _terminalIncreasePerSide;
            // Top-left and bottom-left corner terminals are put at the front of the top or bottom
            // list, and right corners at the end, both as connections and as slots.
            foreach (byte terminalIndex in _terminalToRelocate)
            {
                if (connectorPane.Pattern == ConnectorPanePattern.Pattern8x6x6x8)
                {
                    break;
                }

                if (side == TerminalSide.Top && terminalOrder.IsTopLeftCornerTerminal(terminalIndex) ||
                    side == TerminalSide.Bottom && terminalOrder.IsBottomLeftCornerTerminal(terminalIndex))
                {                    
                    sideConnections.Insert(0, terminalIndex);
                    sideIndexes.Insert(0, terminalIndex);
                }

                if (side == TerminalSide.Top && terminalOrder.IsTopRightCornerTerminal(terminalIndex) ||
                    side == TerminalSide.Bottom && terminalOrder.IsBottomRightCornerTerminal(terminalIndex))
                {
                    sideConnections.Add(terminalIndex);
                    sideIndexes.Add(terminalIndex);
                }
            }

            // A side with no connections yields nothing, so the checks below never run for it.
            if(sideConnections.Count == 0)
                yield break;
            
            // When there are more slots than the side allows, unconnected slots are dropped from
            // the front until the count fits; ToList copies them first because the list is changed
            // during the loop.
            if (sideIndexes.Count > terminalsPerSide)
            {
                foreach (byte index in sideIndexes.Where(index => !connectorPane.IsConnected(index)).ToList())
                {
                    sideIndexes.Remove(index);
                    //If the number of indexes matches the maximum count we want to stop pulling things out.
                    if (terminalsPerSide == sideIndexes.Count)
                    {
                        break;
                    }
                }
            }
            
            // find the layout that you want to saturate with
            sideIndirectIndexes = new List<int>();
            // When the original count plus growth equals the side size, each connection keeps its
            // position among the slots.
            if (unsaturatedIndex == terminalsPerSide)
            {
                foreach (byte sideConnection in sideConnections)
                {
                    sideIndirectIndexes.Add(sideIndexes.IndexOf(sideConnection));
                }
            }
            else if (unsaturatedIndex <= saturatedIndexTable.Length && sideIndexes.Count < saturatedIndexTable.Length)
            {
                foreach (byte conn in sideConnections)
                {
                    sideIndirectIndexes.Add(saturatedIndexTable[sideIndexes.Count][sideIndexes.IndexOf(conn)]);
                }
            }
            else
            {
                // With no matching table row, connections are packed into positions 0 upward in
                // order.
                sideIndirectIndexes.AddRange(Enumerable.Range(0, sideConnections.Count));
            }

            // Both checks guard the layout: more connections than slots, or a count mismatch,
            // throws InvalidStateException.
            if (terminalsPerSide < sideConnections.Count)
            {
                throw new InvalidStateException("Cannot find all connections on connector pane.  How did this happen?");
            }

            if (sideConnections.Count != sideIndirectIndexes.Count)
            {
                throw new InvalidStateException("sideConnections and sideIndirectIndexes are supposed to have the same size");
            }

            // display the connections
            foreach (KeyValuePair<byte, int> keyValuePair in sideConnections.Zip(sideIndirectIndexes))
            {
                byte cacheTerminalIndex = keyValuePair.Key;
                int connectorPaneIndex = keyValuePair.Value;

                // Each connection is yielded in order with its side and the chosen position on
                // that side.
                yield return new KeyValuePair<byte, SideIndex>(cacheTerminalIndex, new SideIndex(side, connectorPaneIndex));
            }
        }

        /// <summary>
        /// 5.1 had an oddball hard coded error terminal type. This converts it but only when left and right connector panes are converted
        /// </summary>
        /// <param name="terminalIndexes">Index of the terminal in terminalOrder</param>
        /// <param name="connectorPane">Connector Pane date, this is does not modified it is only used to look up things for each terminalIndex</param>
        private void SwapErrorTerminalIndex(List<byte> terminalIndexes, ConnectorPaneForCache connectorPane)
        {
            // Rotates the slot list from position 1: the last entry moves to position 1 and the
            // others shift down one, so [a, b, c, d] becomes [a, d, b, c]; lists of two or fewer
            // are left alone.
            int terminalsOnSideCount = terminalIndexes.Count;
            if (terminalsOnSideCount > 2)
            {
                // This swaps everything, switching the last and next-to-last terminal is not correct for taller connector panes.
                byte originalLast = terminalIndexes[terminalsOnSideCount - 1];
                for (int index = 1; index < terminalsOnSideCount; index++)
                {
                    byte originalIndex = terminalIndexes[index];
                    terminalIndexes[index] = originalLast;

                    // Shifting stops right after writing over an entry whose original identifier
                    // is null, and that entry is not put back.
                    if (connectorPane.OriginalIdentifier(originalIndex) == null)
                    {
                        break;
                    }
                    originalLast = originalIndex;
                }
            }
        }

        /// <summary>
        /// Returns the side facing the given one; a value outside the four sides throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private TerminalSide GetOppositeTerminalSide(TerminalSide side)
        {
            switch (side)
            {
                case TerminalSide.Right:
                    return TerminalSide.Left;
                case TerminalSide.Left:
                    return TerminalSide.Right;
                case TerminalSide.Top:
                    return TerminalSide.Bottom;
                case TerminalSide.Bottom:
                    return TerminalSide.Top;
                default:
                    throw new ArgumentOutOfRangeException("side");
            }
        }

        /// <summary>
        /// Composition host, set by the container before OnImportsSatisfied runs and used there to
        /// reach the palette controller.
        /// </summary>
        [Import]
        public ICompositionHost Host
        {
            get;
            set;
        }

        /// <summary>
        /// When set, the smallest pattern becomes 5x3x3x5 for both side counts and pattern choice,
        /// and the five-slot and three-slot spread tables are used unless terminal mapping is
        /// requested.
        /// </summary>
        public bool Use5335Minimum { get; set; }

        /// <summary>
        /// Loaded patterns keyed by palette leaf display name; the lookups in this class use
        /// "4x2x2x4", "5x3x3x5", "6x4x4x6" and "8x6x6x8".
        /// </summary>
        private Dictionary<string, ConnectorPane> _patterns = new Dictionary<string, ConnectorPane>();
        /// <summary>
        /// Corner terminals to move onto the top or bottom side; filled by
        /// ConvertConnectorPanePattern and cleared by ClearState.
        /// </summary>
        private List<byte> _terminalToRelocate = new List<byte>();
        /// <summary>
        /// Extra slots each side gains over the original pattern; set with the relocation list and
        /// reset by ClearState.
        /// </summary>
        private int _terminalIncreasePerSide;

        /// <summary>
        /// Runs once imports are set: loads every connector pane pattern from the "CurrentGen"
        /// category of the current-gen palette into _patterns.
        /// </summary>
        public void OnImportsSatisfied()
        {
            NationalInstruments.SourceModel.Palette paletteForVersion = Host.GetSharedExportedValue<PaletteController>().
                                   GetPalette(null, CurrentGenConnectorPanePatternsPaletteName, null);

            Log.AssertIsNotNull(750101006, paletteForVersion, "Failed to get current gen connector pane pattern palette");

            if (paletteForVersion != null)
            {
                PaletteElementCategory currentGenCategory = paletteForVersion.GetPaletteElement("CurrentGen") as PaletteElementCategory;
                Log.AssertIsNotNull(2868687537, currentGenCategory, "Failed to get current gen connector pane pattern palette");

                foreach (PaletteElementLeaf leaf in currentGenCategory.Elements.OfType<PaletteElementLeaf>())
                {
                    // Each leaf's target is parsed into elements and its first connector pane is
                    // kept; a later leaf with the same display name replaces an earlier one.
                    ConnectorPane connectorPane = 
                        MergeScript.ElementsFromString(leaf.Target, Host).
                                     OfType<ConnectorPane>().FirstOrDefault();

                    Log.AssertIsNotNull(3460075846, connectorPane, "Failed to load pattern.");

                    if (connectorPane != null)
                    {
                        _patterns[leaf.Display] = connectorPane;
                    }
                }
            }
        }
    }


    #region CurrentGenConnectorPanePatternsLoader

    /// <summary>
    /// This class load CurrentGenConnectorPanePatterns from resource. 
    /// </summary>
    [ExportPaletteLoader(ConnectorPaneConverter.CurrentGenConnectorPanePatternsPaletteName)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("RootContainer", "")] // unlocalized
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")] // unlocalized
    public class CurrentGenConnectorPanePatternsLoader : ResourcePaletteLoader
    {
        /// <summary>
        /// Embedded resource read by the base loader to supply the palette that OnImportsSatisfied
        /// requests by name.
        /// </summary>
        protected override string ResourcePath
        {
            get { return @"NationalInstruments.Conversion.Classic.Resources.CurrentGenConnectorPanePatterns.xml"; }
        }
    }
    #endregion
}
