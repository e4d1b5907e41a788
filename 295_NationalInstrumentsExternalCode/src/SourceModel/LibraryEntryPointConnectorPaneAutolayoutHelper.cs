using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// This helper class provides automatic layout of a connector pane based on the
    /// visibility, direction, and position of library diagram parameters.
    /// </summary>
    public abstract class LibraryEntryPointConnectorPaneAutoLayoutHelper
    {
        /// <summary>
        /// Held weakly so the helper does not keep its entry point alive; EntryPoint returns null
        /// once the target is collected, and every member that uses it then throws.
        /// </summary>
        private readonly WeakReference<LibraryEntryPoint> _entryPoint;

        // Terminals in the connector pane that have been explicitly layed out, either in the image or by the user.
        private readonly HashSet<ConnectorPaneTerminal> _lockedTerminals;

        /// <summary>
        /// Constructs a new connector pane layout helper
        /// </summary>
        /// <param name="entryPoint"></param>
        protected LibraryEntryPointConnectorPaneAutoLayoutHelper(LibraryEntryPoint entryPoint)
        {
            _entryPoint = new WeakReference<LibraryEntryPoint>(entryPoint);
            _lockedTerminals = new HashSet<ConnectorPaneTerminal>();
        }

        /// <summary>
        /// Invokes the action, then updates the connector pane terminal positions
        /// </summary>
        /// <param name="action"></param>
        public void Invoke(Action action)
        {
            if (action != null)
            {
                // Locks are taken before the action runs, because afterwards a visibility change
                // would shift the default indices and user-placed terminals could no longer be
                // told apart.
                MarkLockedTerminals();
                action.Invoke();
                // Layout runs only after the action, so it sees the new parameter state; if the
                // action throws, layout is skipped and the locked set from MarkLockedTerminals
                // stays filled until the next Invoke clears it.
                LayoutConnectorPane();
            }
        }

        /// <summary>
        /// The entry point to manage
        /// </summary>
        protected LibraryEntryPoint EntryPoint
        {
            get
            {
                LibraryEntryPoint result;
                if (_entryPoint.TryGetTarget(out result))
                    return result;
                return null;
            }
        }

        /// <summary>
        /// The connector pane of the entry point to manage
        /// </summary>
        protected ConnectorPane ConnectorPane => EntryPoint.ConnectorPane;

        /// <summary>
        /// For an IDiagramParameter, returns its zero-based index in the LibraryDefinition for its
        /// direction (Input/Output). For instance each input parameter should have its sequential
        /// index from 0 to N, and each output parameter should have its own sequential index.
        /// </summary>
        /// <param name="diagramParameter"></param>
        /// <returns></returns>
        protected abstract int GetDiagramParameterIndex(LibraryDiagramParameter diagramParameter);

        /// <summary>
        /// Gets whether two parameters should be in the same connector pane slot.
        /// The intent is to determine whether the two diagram parameters should be
        /// members of the same source-model parameter.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        protected abstract bool AreAssociatedDiagramParameters(
            LibraryDiagramParameter a,
            LibraryDiagramParameter b);

        /// <summary>
        /// Marks terminals in the connector pane as explicitly laid out by the image or user.
        /// </summary>
        private void MarkLockedTerminals()
        {
            _lockedTerminals.Clear();

            // Only visible parameters have a default side index; passing an invisible one to
            // GetDefaultSideIndex would give null, and .Value would throw.
            foreach (var diagramParameter in EntryPoint.DiagramParameters.Where(dp => dp.Visible))
            {
                var terminalSideIndex = GetDefaultSideIndex(diagramParameter);
                var terminal = ConnectorPane.FindTerminalForParameter(diagramParameter);
                // A terminal counts as locked when it sits away from the position its index would
                // give, such as input index 2 placed at Left 5; those that already match stay free
                // to move.
                if (terminal != null && terminal.GetSideIndex() != terminalSideIndex.Value)
                {
                    _lockedTerminals.Add(terminal);
                }
            }
        }

        /// <summary>
        /// Ensures that the positions of connector pane terminals 
        /// accommodate the visible diagram parameters.
        /// </summary>
        private void LayoutConnectorPane()
        {
            // Locked terminals are taken out of this set further down, so only the parameters
            // still needing auto placement are grouped.
            var diagramParameters = new HashSet<LibraryDiagramParameter>(EntryPoint.DiagramParameters.Where(dp => dp.Visible));

            // Release connected terminals that are no longer visible
            foreach (var terminal in ConnectorPane.ConnectedTerminals)
            {
                // Connected terminals whose parameter was hidden or removed are freed and
                // unlocked, so their slots can be reused in the passes below.
                if (!diagramParameters.Contains<IDiagramParameter>(terminal.Parameter))
                {
                    terminal.Parameter = null;
                    _lockedTerminals.Remove(terminal);
                }
            }

            // Does not attempt to rewire locked terminals in image
            foreach (var terminal in _lockedTerminals)
            {
                // A locked terminal keeps its parameter, and that parameter is taken out of auto
                // placement so it is not moved to a second terminal.
                diagramParameters.Remove((LibraryDiagramParameter) terminal.Parameter);
            }

            // Assembles pairs of diagram parameters that should be linked
            var paramGroup = diagramParameters.GroupBy(GetDiagramParameterIndex).OrderBy(g => g.Key);
            
            var terminalConnectIndex = 0;

            foreach (var group in paramGroup)
            {
                // The row never moves back past a row a blocked group already used, and it jumps
                // ahead to the group's own index when earlier indices are hidden or locked; for
                // keys 0 and 3 the second group starts at row 3.
                terminalConnectIndex = Math.Max(terminalConnectIndex, group.Key);
                bool terminalsConnected;

                SideIndex? currentInputSideIndex, currentOutputSideIndex;
                do
                {
                    currentInputSideIndex = GetSideIndex(terminalConnectIndex, ParameterCallDirection.Input);
                    currentOutputSideIndex = GetSideIndex(terminalConnectIndex, ParameterCallDirection.Output);
                    // Either side running past Left/Right 128 plus Top/Bottom 128 ends the layout,
                    // leaving whatever was assigned up to that point.
                    if (!currentInputSideIndex.HasValue || !currentOutputSideIndex.HasValue)
                        throw new InvalidOperationException("Too Many parameters to lay out");

                    EnsureTerminalAvailable(currentInputSideIndex.Value);
                    EnsureTerminalAvailable(currentOutputSideIndex.Value);
                    // Incremented before connecting, so a failed attempt moves on to the next row
                    // and a success leaves the next group starting just after it.
                    terminalConnectIndex++;
                    var inputParameter = group.FirstOrDefault(p => p.CallDirection == ParameterCallDirection.Input);
                    var outputParameter = group.FirstOrDefault(p => p.CallDirection == ParameterCallDirection.Output);

                    terminalsConnected = ConnectTerminals(
                        inputParameter,
                        outputParameter,
                        ConnectorPane.GetTerminalsForSide(currentInputSideIndex.Value.Side).ElementAt(
                            currentInputSideIndex.Value.Index),
                        ConnectorPane.GetTerminalsForSide(currentOutputSideIndex.Value.Side).ElementAt(
                            currentOutputSideIndex.Value.Index));

                } while (!terminalsConnected);
            }

            // Locks apply only within a single Invoke; the next call works them out again from the
            // positions then in effect.
            _lockedTerminals.Clear();
        }

        /// <summary>
        /// Ensures a terminal is available at the given sideIndex by adding terminals when necessary.
        /// Throws an exception if the desired position exceeds the maximum allowable number of terminals.
        /// </summary>
        /// <param name="sideIndex"></param>
        private void EnsureTerminalAvailable(SideIndex sideIndex)
        {
            // Terminals are appended one at a time up to the wanted index; a null from AddTerminal
            // stops the loop, which would otherwise never end.
            while (ConnectorPane.GetTerminalsForSide(sideIndex.Side).Count() <= sideIndex.Index)
            {
                if (ConnectorPane.AddTerminal(sideIndex.Side) == null)
                    throw new ArgumentException("Failed to add terminal!");
            }
        }

        /// <summary>
        /// For an input and output parameter, attempts to connect the given pair of terminals to those diagram parameters.
        /// Connecting the terminals may fail if a terminal has a different parameter assigned than the one requested.
        /// </summary>
        /// <param name="ip">Input parameter to link</param>
        /// <param name="op">Output parameter to link</param>
        /// <param name="it">Input terminal in the connector pane</param>
        /// <param name="ot">Output terminal in the connector pane</param>
        /// <returns>True if the terminals were connected, or false otherwise</returns>
        private bool ConnectTerminals(LibraryDiagramParameter ip, LibraryDiagramParameter op, ConnectorPaneTerminal it, ConnectorPaneTerminal ot)
        {
            // A terminal blocks assignment only when it is locked and still holds a parameter;
            // unlocked terminals are freely overwritten.
            var inputIsAssigned = it.Parameter != null && _lockedTerminals.Contains(it);
            var outputIsAssigned = ot.Parameter != null && _lockedTerminals.Contains(ot);

            if (!inputIsAssigned && !outputIsAssigned)
            {
                AssignParameterToTerminal(ip, it);
                AssignParameterToTerminal(op, ot);
                return true;
            }
            else if (!inputIsAssigned && AreAssociatedDiagramParameters((LibraryDiagramParameter) ot.Parameter, ip))
            {
                AssignParameterToTerminal(ip, it);
                return true;
            }
            else if (!outputIsAssigned && AreAssociatedDiagramParameters((LibraryDiagramParameter) it.Parameter, op))
            {
                AssignParameterToTerminal(op, ot);
                return true;
            }

            // Both terminals are locked, or the locked one holds an unrelated parameter, so the
            // caller tries the next row.
            return false;
        }

        /// <summary>
        /// Assigns a diagram parameter to a specific terminal, and moves the diagram parameter if it was already assigned
        /// to a different terminal.
        /// </summary>
        /// <param name="p"></param>
        /// <param name="t"></param>
        private void AssignParameterToTerminal(LibraryDiagramParameter p, ConnectorPaneTerminal t)
        {
            if (t.Parameter != p)
            {
                if (p != null)
                {
                    // Clearing the old terminal first keeps the parameter on exactly one terminal.
                    var previousTerminal = ConnectorPane.FindTerminalForParameter(p);
                    if (previousTerminal != null)
                        previousTerminal.Parameter = null;
                }

                t.Parameter = p;

                // Add to listview if a new terminal
                if (p != null && p.State == ElementState.New && t.ListViewHotspot == default(SMPoint))
                {
                    ConnectorPane.AddToListView(t);
                }
            }
        }

        /// <summary>
        /// The maximum number of allowed terminals per side
        /// </summary>
        /// <param name="side">The connector pane side</param>
        /// <returns>128</returns>
        private static int MaxNumberOfTerminals(TerminalSide side)
        {
            // Every side has the same limit of 128, so GetSideIndex can place at most 256
            // terminals per direction.
            return (side == TerminalSide.Left || side == TerminalSide.Right)
                ? 128
                : 128;
        }

        /// <summary>
        /// Returns true if the input or output are visible
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        protected static bool HasVisibleDiagramParameters(LibraryParameter parameter)
        {
            return (parameter.Input != null && parameter.Input.Visible) ||
                   (parameter.Output != null && parameter.Output.Visible);
        }

        /// <summary>
        /// Gets the desired connector pane position for a link index and direction pair
        /// </summary>
        /// <param name="index">Zero-based visible link index for the call direction</param>
        /// <param name="callDirection">Call direction of the diagram parameter</param>
        /// <returns>The position in the connector pane where diagram parameters should be laid out</returns>
        private SideIndex? GetSideIndex(int index, ParameterCallDirection callDirection)
        {
            var terminalSide = callDirection == ParameterCallDirection.Input
                ? TerminalSide.Left
                : TerminalSide.Right;

            // Overflow goes past the side limit, from left to top and right to bottom; input index
            // 130 maps to Top 2.
            if (index >= MaxNumberOfTerminals(terminalSide))
            {
                index -= MaxNumberOfTerminals(terminalSide);

                // Left->Top, Right->Bottom
                terminalSide = terminalSide == TerminalSide.Left ? TerminalSide.Top : TerminalSide.Bottom;
                if (index >= MaxNumberOfTerminals(terminalSide))
                {
                    // Null tells the caller there is no room left on either side for this
                    // direction.
                    return null;
                }
            }
            return new SideIndex(terminalSide, index);
        }

        /// <summary>
        /// Determines the best side index for a visible diagram parameter
        /// </summary>
        /// <param name="diagramParameter">The diagram parameter</param>
        /// <returns>The connector pane position, or null if the object is not visible</returns>
        private SideIndex? GetDefaultSideIndex(LibraryDiagramParameter diagramParameter)
        {
            if (!diagramParameter.Visible)
                return null;

            var index = GetDiagramParameterIndex(diagramParameter);
            return GetSideIndex(index, diagramParameter.CallDirection);
        }
    }
}
