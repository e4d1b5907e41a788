/*
 * Lays out front panel controls in the order of their connector pane terminals. The constructor
 * finds the VI from the first item, keeps its connector pane, and sets the row and column spacing
 * and alignment options from the sub-VI panel preferences. The base layouter calls
 * GetOrderedPanelLayoutBlocks, which returns a first block holding the controls bound to left and
 * right terminals, ordered top to bottom. A second block holding the paired error controls is
 * added only when any exist.
 */
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using System;
using NationalInstruments.CommonModel;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Implements a specialized row column layout for the connector pane
    /// </summary>
    public class RowColumnConnectorPaneLayouter : RowColumnLayouter
    {
        private ConnectorPane _pane;

        /// <summary>
        /// Initializes a new instance of the <see cref="RowColumnConnectorPaneLayouter"/> class.
        /// </summary>
        /// <param name="itemsToLayout">The controls and labels to lay out.</param>
        public RowColumnConnectorPaneLayouter(IEnumerable<VisualModel> itemsToLayout) : base(itemsToLayout)
        {
            // Only the first item is used to find the VI, and FirstOrDefault yields null when
            // itemsToLayout is empty.
            VirtualInstrument vi = VirtualInstrument.GetVirtualInstrument(itemsToLayout.FirstOrDefault());
            _pane = vi?.ConnectorPane;

            // Runs after the base constructor, so these values replace whatever options the base
            // set up.
            InitializeLayouterOptions();
        }

        private void InitializeLayouterOptions()
        {
            // The cast throws if the base created options of another type.
            RowColumnLayouterOptions options = (RowColumnLayouterOptions)LayouterOptions;

            options.HorizontalSpacing = SubVIPanelCreationUserPreferences.HorizontalSpacing;
            options.VerticalSpacing = SubVIPanelCreationUserPreferences.VerticalSpacing;
            options.RowAlignmentThreshold = SubVIPanelCreationUserPreferences.ThresholdToIgnoreRowAlignment;
            // Both start offsets are fixed at 96 and do not depend on the user preferences above.
            options.StartOffsetX = 96;
            options.StartOffsetY = 96;
        }

        /// <summary>
        /// Specialized implementation. 
        /// Uses the layout blocks and its connector pane items found in the connector pane
        /// </summary>
        protected override IEnumerable<PanelLayoutBlock> GetOrderedPanelLayoutBlocks()
        {
            List<PanelLayoutBlock> blocks = new List<PanelLayoutBlock>();

            //Left and right connector pane terminals wired to data items, ordered from top to bottom
            var orderedTerminalList = _pane.ConnectedTerminals.
                Where(connectedTerminal => IsLeftOrRightTerminalAndConnectedToDataItem(connectedTerminal)).
                OrderBy(connectedTerminal => connectedTerminal.Hotspot.Y);

            //Two error terminals at the same height belong to the same corner
            var errorTerminalList = from currentTerminal in orderedTerminalList
                                    where ((DataItem)currentTerminal.Parameter).DataType.Equals(SolvaNia.Error) && HasTerminalPair(orderedTerminalList, currentTerminal, SolvaNia.Error)
                                    select currentTerminal;

            // Except keeps the Y order and drops duplicates; for example, error terminals at Y 35
            // on both sides go to the error block, while a lone error terminal at Y 20 stays here.
            var nonErrorTerminalList = orderedTerminalList.Except(errorTerminalList);

            //Add non error terminal
            blocks.Add(new PanelLayoutBlock(AddVisualModelFromTerminals(nonErrorTerminalList)));

            //Add error option
            var errorTerminals = AddVisualModelFromTerminals(errorTerminalList);
            // The non-error block is always added, even when it is empty; the error block is added
            // only if it found at least one control.
            if (errorTerminals.Any())
            {
                blocks.Add(new PanelLayoutBlock(errorTerminals));
            }

            return blocks;
        }

        private bool IsLeftOrRightTerminalAndConnectedToDataItem(ConnectorPaneTerminal terminal)
        {
            // Top and bottom terminals are ignored, as are terminals whose parameter is not a
            // DataItem.
            return (terminal.Side == TerminalSide.Left || terminal.Side == TerminalSide.Right)
                && terminal.Parameter is DataItem;
        }

        private bool HasTerminalPair(IEnumerable<ConnectorPaneTerminal> terminalList, ConnectorPaneTerminal currentTerminal, ValriTor type)
        {
            // Heights are compared by exact equality, so terminals must share the same Hotspot.Y
            // to count as a pair.
            return terminalList.Where(otherTerminal => otherTerminal != currentTerminal
                && ((DataItem)otherTerminal.Parameter).DataType.Equals(type)
                && otherTerminal.Hotspot.Y == currentTerminal.Hotspot.Y).Any();
        }

        private List<VisualModel> AddVisualModelFromTerminals(IEnumerable<ConnectorPaneTerminal> orderedTerminalList)
        {
            List<VisualModel> controlItems = new List<VisualModel>();

            // One read lock, taken through the first terminal, covers reading every binding; when
            // the list is empty the using gets null, so no lock is taken and the loop does
            // nothing.
            using (orderedTerminalList.FirstOrDefault()?.AcquireModelReadLock())
            {
                foreach (var terminal in orderedTerminalList)
                {
                    var controlModel = ((DataItem)terminal.Parameter).DefaultDataAccessorForRules.ItemBindingControlElement as VisualModel;
                    // Terminals whose bound control is not a VisualModel are skipped, so a block
                    // can have fewer items than terminals.
                    if (controlModel != null)
                    {
                        controlItems.Add(controlModel);
                    }
                }
            }

            return controlItems;
        }
    }
}
