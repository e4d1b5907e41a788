using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary> Logic for assigning diagram parameters to terminals on external libraries </summary>
    public abstract class ExternalLibraryEntryPointConnectorPaneAutoLayoutHelper
    {
        /// <summary>
        /// Held weakly so the helper does not keep the entry point alive; EntryPoint returns null
        /// once it is collected, and members using it will then throw.
        /// </summary>
        private readonly WeakReference<ExternalLibraryEntryPoint> _entryPoint;
        private readonly HashSet<ConnectorPaneTerminal> _lockedTerminals;

        /// <summary> Get whether two diagram parameters are associated with each other </summary>
        protected abstract bool AreAssociatedDiagramParameters(ExternalLibraryDiagramParameter a, ExternalLibraryDiagramParameter b);

        /// <summary> Get the ordering of the diagram parameter </summary>
        protected abstract int GetDiagramParameterIndex(ExternalLibraryDiagramParameter diagramParameter);

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalLibraryEntryPointConnectorPaneAutoLayoutHelper"/> class.
        /// </summary>
        /// <param name="entryPoint"> The entry point which will have its connector pane mutated. </param>
        protected ExternalLibraryEntryPointConnectorPaneAutoLayoutHelper(ExternalLibraryEntryPoint entryPoint)
        {
            _entryPoint = new WeakReference<ExternalLibraryEntryPoint>(entryPoint);
            _lockedTerminals = new HashSet<ConnectorPaneTerminal>();
        }

        /// <summary>
        /// Executes a function which may mutate the entry point (such as adding, removing, or modifying parameters), then layouts the connector pane based on the new states of the terminals.
        /// Any parameters on a terminal that has been manually moved to another side will not be moved (before or after the execution of the function).
        /// </summary>
        /// <param name="action"> The function which may mutate the entry point. </param>
        public void Invoke(Action action)
        {
            if (action != null)
            {
                // Locks are taken from the state before the action, so terminals the user moved
                // off their default side stay where they are after the action.
                MarkLockedTerminals();
                action();
                LayoutConnectorPane();
            }
        }

        /// <summary> The entry point being mutated </summary>
        protected ExternalLibraryEntryPoint EntryPoint
        {
            get
            {
                ExternalLibraryEntryPoint e;
                return _entryPoint.TryGetTarget(out e) ? e : null;
            }
        }

        /// <summary> The connector pane being mutated </summary>
        protected ConnectorPane ConnectorPane => EntryPoint.ConnectorPane;

        private void MarkLockedTerminals()
        {
            _lockedTerminals.Clear();
            // A terminal is locked when its side and index differ from the default computed from
            // the parameter's index and direction.
            foreach (var diagramParameter in EntryPoint.DiagramParameters.Where(dp => dp.Visible))
            {
                var defaultSideIndex = GetDefaultSideIndex(diagramParameter);
                var terminal = ConnectorPane.FindTerminalForParameter(diagramParameter);
                // A parameter whose default index overflows both sides has no default, and .Value
                // throws here.
                if ((terminal != null) && (terminal.GetSideIndex() != defaultSideIndex.Value))
                {
                    _lockedTerminals.Add(terminal);
                }
            }
        }

        private void LayoutConnectorPane()
        {
            // Clear up any unused / undesired terminals
            // Clone list since we are modifying the connectorpane
            var parameters = new HashSet<ExternalLibraryDiagramParameter>(EntryPoint.DiagramParameters.Where(dp => dp.Visible));

            foreach (var terminal in ConnectorPane.ConnectedTerminals)
            {
                // A terminal whose parameter is hidden, removed, or not an external library
                // diagram parameter is disconnected here.
                if (!parameters.Contains(terminal.Parameter as ExternalLibraryDiagramParameter))
                {
                    terminal.Parameter = null;
                    // if you have an explicitly locked terminal which is no longer in use, it is no longer locked after the operation is complete
                    _lockedTerminals.Remove(terminal);
                }
            }

            // We do not unlock all the terminals at the beginning because we don't want to move any terminals which have been explicitly placed by the user or by "plugging" (which them explicity changes the state)
            foreach (var terminal in _lockedTerminals)
            {
                // Parameters on locked terminals are left out of the re-layout and keep their
                // current terminal.
                parameters.Remove((ExternalLibraryDiagramParameter)terminal.Parameter);
            }

            // All of the unlocked terminals will be reassigned to their default side / index
            var unlockedParametersByDefaultIndex = parameters.GroupBy(GetDiagramParameterIndex).OrderBy(g => g.Key);
            // maxIndex only grows, so a group never lands below an earlier one; an index taken by
            // a locked conflict pushes this and all later groups one slot further on.
            int maxIndex = 0;
            foreach (var parametersAtIndex in unlockedParametersByDefaultIndex)
            {
                maxIndex = Math.Max(maxIndex, parametersAtIndex.Key);
                SideIndex? inputSideIndex;
                SideIndex? outputSideIndex;
                ExternalLibraryDiagramParameter inputParameter;
                ExternalLibraryDiagramParameter outputParameter;

                // First we make sure we assign a pair of parameters to terminals which are associatde and which do not conflict with any explicitly placed parameters
                // In the VERY unlikely scenario that we have enough associated diagram parameters to run out of terminals (e.g. 130 sizes) we will throw an error
                do
                {
                    inputSideIndex = GetSideIndex(maxIndex, ParameterCallDirection.Input);
                    outputSideIndex = GetSideIndex(maxIndex, ParameterCallDirection.Output);
                    if (!inputSideIndex.HasValue || !outputSideIndex.HasValue)
                    {
                        throw new InvalidOperationException("Too Many parameters to lay out");
                    }
                    EnsureTerminalAvailable(inputSideIndex.Value);
                    EnsureTerminalAvailable(outputSideIndex.Value);

                    maxIndex++;
                    // Only the first input and first output of a group are placed; further
                    // parameters with the same index and direction are not assigned here.
                    inputParameter = parametersAtIndex.FirstOrDefault(p => p.CallDirection == ParameterCallDirection.Input);
                    outputParameter = parametersAtIndex.FirstOrDefault(p => p.CallDirection == ParameterCallDirection.Output);
                } while (ConnectTerminals(inputParameter,
                                          outputParameter,
                                          ConnectorPane.GetTerminalsForSide(inputSideIndex.Value.Side).ElementAt(inputSideIndex.Value.Index),
                                          ConnectorPane.GetTerminalsForSide(outputSideIndex.Value.Side).ElementAt(outputSideIndex.Value.Index)) == false);
            }

            // Locks only last for one Invoke; the next call recomputes them from the pane.
            _lockedTerminals.Clear();
        }

        private void EnsureTerminalAvailable(SideIndex sideIndex)
        {
            // Adds terminals one by one until the side has more than Index terminals, so
            // ElementAt(Index) below is valid.
            while (ConnectorPane.GetTerminalsForSide(sideIndex.Side).Count() <= sideIndex.Index)
            {
                var terminal = ConnectorPane.AddTerminal(sideIndex.Side);
                if (terminal == null)
                {
                    throw new ArgumentException("Failed to add terminal!");
                }
            }
        }

        // This function exists because sometimes we need to have the inputs matching the outputs, in which case we have to check if they're associated with the setter/getter
        // the alternative would be (e.g. for VisSetValueByName) to place all the inputs on the left, and all the outputs on the right, since the names need to match, and this makes it easier to match things up
        // I don't think we can take that approach, though, since we add / remove parameters in THALLS, which could also be in legacy Virtual Instruments
        // We need to also consider situtions in which not all outputs / inputs have associated diagram parameters, which is why this function returns a bool
        private bool ConnectTerminals(ExternalLibraryDiagramParameter inputParameter,
                                      ExternalLibraryDiagramParameter outputParameter,
                                      ConnectorPaneTerminal inputTerminal,
                                      ConnectorPaneTerminal outputTerminal)
        {
            // A locked terminal only blocks the slot if it still holds a parameter.
            bool inputLocked = inputTerminal.Parameter != null && _lockedTerminals.Contains(inputTerminal);
            bool outputLocked = outputTerminal.Parameter != null && _lockedTerminals.Contains(outputTerminal);
            if (!inputLocked && !outputLocked)
            {
                AssignParameterToTerminal(inputParameter, inputTerminal);
                AssignParameterToTerminal(outputParameter, outputTerminal);
                return true;
            }
            // One side may be locked only when its parameter is associated with the parameter
            // placed on the other side; otherwise the slot is rejected and the caller tries the
            // next one.
            if (!inputLocked && AreAssociatedDiagramParameters((ExternalLibraryDiagramParameter)outputTerminal.Parameter, inputParameter))
            {
                AssignParameterToTerminal(inputParameter, inputTerminal);
                return true;
            }
            if (!outputLocked && AreAssociatedDiagramParameters((ExternalLibraryDiagramParameter)inputTerminal.Parameter, outputParameter))
            {
                AssignParameterToTerminal(outputParameter, outputTerminal);
                return true;
            }
            return false;
        }

        private void AssignParameterToTerminal(ExternalLibraryDiagramParameter p, ConnectorPaneTerminal t)
        {
            // Assigning a parameter first clears any other terminal holding it, so a parameter is
            // never on two terminals.
            if (t.Parameter != p)
            {
                if (p != null)
                {
                    // If we own another terminal, that cannot happen
                    var ownedTerminal = ConnectorPane.FindTerminalForParameter(p);
                    if (ownedTerminal != null)
                    {
                        ownedTerminal.Parameter = null;
                    }
                }
                t.Parameter = p;
                // Only newly created parameters are added to the list view, and only if their
                // terminal has no list view hotspot yet.
                if (p != null && p.State == ElementState.New)
                {
                    if (t.ListViewHotspot == default(SMPoint))
                    {
                        ConnectorPane.AddToListView(t);
                    }
                }
            }
        }

        private static int MaxNumberOfTerminals(TerminalSide side)
        {
            // Every side allows 128 terminals regardless of which side is asked for.
            return 128;
        }

        /// <summary> Get whether we want to modify this parameter </summary>
        protected static bool HasVisibleDiagramParameters(ExternalLibraryParameter parameter)
        {
            return (parameter.Input != null && parameter.Input.Visible) || (parameter.Output != null && parameter.Output.Visible);
        }

        private SideIndex? GetSideIndex(int index, ParameterCallDirection callDirection)
        {
            // Inputs go left and outputs go top; past 128 they continue on the right or bottom,
            // e.g. input index 130 becomes Right index 2, and 256 or more returns null.
            TerminalSide side = callDirection == ParameterCallDirection.Input ? TerminalSide.Left : TerminalSide.Top;
            if (index >= MaxNumberOfTerminals(side))
            {
                index -= MaxNumberOfTerminals(side);
                // Change from Left to Right, or Top to Bottom
                side = side == TerminalSide.Left ? TerminalSide.Right : TerminalSide.Bottom;
                if (index >= MaxNumberOfTerminals(side))
                {
                    return null;
                }
            }
            return new SideIndex(side, index);
        }

        private SideIndex? GetDefaultSideIndex(ExternalLibraryDiagramParameter diagramParameter)
        {
            if (!diagramParameter.Visible)
                return null;
            return GetSideIndex(GetDiagramParameterIndex(diagramParameter), diagramParameter.CallDirection);
        }
    }
}
