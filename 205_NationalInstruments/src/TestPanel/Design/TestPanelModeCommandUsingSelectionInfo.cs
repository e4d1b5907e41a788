using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.PlatformFramework.Resources;

namespace NationalInstruments.TestPanel.Design
{
    /// <summary>
    /// Command for a mode choice in the test panel; it carries the user's current mode path and
    /// overload type over to the chosen mode where a match exists.
    /// </summary>
    internal class TestPanelModeCommandUsingSelectionInfo : ShellRelayCommand
    {
        ITestPanelProvider Provider
        {
            get;
        }

        TestPanelDocument PanelDocument
        {
            get;
        }

        public TestPanelModeCommandUsingSelectionInfo(ITestPanelProvider provider, TestPanelDocument document)
        {
            Provider = provider;
            PanelDocument = document;
        }

        public override bool CanExecute(object parameter, object target)
        {
            return true;
        }

        public override void Execute(object parameter, object target)
        {
            // Assumes the chosen item is a TestPanelModeSelectionInfo; any other parameter gives
            // null and fails on the next line.
            var chosenMode = ChoiceCommandParameter.GetChosen(parameter as ICommandParameter) as TestPanelModeSelectionInfo;
            // The search starts at the chosen mode's parent, so only a current selection inside
            // that subtree counts as found.
            var currentSelections = GetCurrentModeAndOverloadSelections(chosenMode.Parent);
            Provider.SelectedFunctionIdentifier = SelectFunctionIdentifier(chosenMode, currentSelections);
            PanelDocument.SetDocumentName(Provider.TestPanelTitle);
        }

        string SelectFunctionIdentifier(TestPanelModeSelectionInfo chosenMode, CurrentModeAndOverloadSelections currentSelections)
        {
            chosenMode = SelectLeafMode(chosenMode, currentSelections);
            //if chosen mode has no overloads, use the mode selected
            if (!chosenMode.Overloads.Any())
            {
                return chosenMode.ModeIdentifier;
            }
            //if it does have overloads and the current selection does not, the first overload is chosen
            else if(!currentSelections.OverloadSelected)
            {
                return chosenMode.Overloads.First().OverloadIdentifier;
            }
            else
            {
                //if it does have overloads and one selected, find the overload with the same datatype as the current selection
                var newOverload = chosenMode.Overloads.FirstOrDefault(o => o.TerminalDataType.Equals(currentSelections.SelectedOverload.TerminalDataType));
                //if a match is found, return the overload identifier. If not, return the selectedmode so the first overload
                //is selected
                return newOverload != null ? newOverload.OverloadIdentifier : chosenMode.ModeIdentifier;
            }
        }
        TestPanelModeSelectionInfo SelectLeafMode(TestPanelModeSelectionInfo chosenMode, CurrentModeAndOverloadSelections currentSelections)
        {
            //if chosen mode has no children, it is the leaf so return it.
            if (!chosenMode.Children.Any())
            {
                return chosenMode;
            }
            else
            {
                //If the current selection was found, remove the root and try to compare paths.
                //this will still find equivalent paths between different nis
                //from the deepest node that was found, or from the chosen mode if the current selection was not found,
                //descend through the first children down to a leaf
                if (currentSelections.FoundCurrentSelection)
                {
                    // Drops the first entry so the remaining path starts at the level of the
                    // chosen mode's children. This mutates the list held by the struct, which
                    // shares it with the caller.
                    currentSelections.PathToLeafMode.RemoveAt(0);
                    foreach(var modeInPath in currentSelections.PathToLeafMode)
                    {
                        // Modes are matched by display name, not identifier, so equivalent paths
                        // under different parents still line up.
                        var matchingMode = chosenMode.Children.FirstOrDefault(c => c.DisplayName == modeInPath.DisplayName);
                        if (matchingMode != null)
                        {
                            chosenMode = matchingMode;
                        }
                        else
                        {
                            // Stops at the first level with no match; the loop below then descends
                            // from the deepest match.
                            break;
                        }
                    }
                }
                // Always ends on a leaf by taking first children, so the result never has
                // children.
                while (chosenMode.Children.Any())
                    chosenMode = chosenMode.Children.First();
                return chosenMode;
            }
        }

        /// <summary>
        /// Builds the path from the parent down to the currently selected mode, plus the selected
        /// overload if there is one. On failure the path list is returned empty.
        /// </summary>
        CurrentModeAndOverloadSelections GetCurrentModeAndOverloadSelections(TestPanelModeSelectionInfo startingParentMode)
        {
            var pathToLeafMode = new List<TestPanelModeSelectionInfo>();
            //Get Path to current selection so we can find a compatible overload/mode
            var foundCurrentSelection = FoundPathToModeLeafSelection(startingParentMode, pathToLeafMode);
            if (foundCurrentSelection)
            {   
                // The recursive search adds nodes from leaf to root, so reversing gives root-first
                // order.
                pathToLeafMode.Reverse();
                //First entry in the mode path will be the messageCommunications so remove it
                pathToLeafMode.RemoveAt(0);
                //if there is an overload selected at this point, get it, we need the current overload for overload comparison selection. 
                //If this is null it means a mode is selected and the node is top level and has no overloads. We want to carry through to the new selection so it is also top level
                var selectedOverload = pathToLeafMode.Last().Overloads.FirstOrDefault(o => o.OverloadIdentifier == Provider.SelectedFunctionIdentifier);
                //if a selected overload was not found (ie a node/mode is currently selected), return true and selectedOverloadIsNull = true
                return new CurrentModeAndOverloadSelections()
                {
                    FoundCurrentSelection = true,
                    PathToLeafMode = pathToLeafMode,
                    OverloadSelected = selectedOverload != null,
                    SelectedOverload = selectedOverload
                };
            }
            return new CurrentModeAndOverloadSelections()
            {
                FoundCurrentSelection = false,
                PathToLeafMode = pathToLeafMode,
                OverloadSelected = false,
                SelectedOverload = null
            };
        }

        /// <summary>
        /// Depth-first search for the mode or overload matching
        /// Provider.SelectedFunctionIdentifier. Nodes are added to pathToLeaf only on the way back
        /// up, so it fills leaf first. Any() stops at the first child that matches.
        /// </summary>
        bool FoundPathToModeLeafSelection(TestPanelModeSelectionInfo currentMode, List<TestPanelModeSelectionInfo> pathToLeaf)
        {
            if (currentMode.ModeIdentifier == Provider.SelectedFunctionIdentifier ||
                currentMode.Overloads.Any(o => o.OverloadIdentifier == Provider.SelectedFunctionIdentifier))
            {
                pathToLeaf.Add(currentMode);
                return true;
            }
            else if (currentMode.Children.Any(child => FoundPathToModeLeafSelection(child, pathToLeaf)))
            {
                pathToLeaf.Add(currentMode);
                return true;
            }
            return false;
        }

        /// <summary>
        /// A struct, but PathToLeafMode is a reference, so edits to the list are seen by every
        /// copy.
        /// </summary>
        private struct CurrentModeAndOverloadSelections
        {
            public bool FoundCurrentSelection;
            public List<TestPanelModeSelectionInfo> PathToLeafMode;
            public bool OverloadSelected;
            public TestPanelOverloadSelectionInfo SelectedOverload;
        }
    }
}
