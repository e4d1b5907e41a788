/*
 * Defines the shell commands that dock and undock constants on the wired input terminals of
 * selected nodes, plus a position command whose execute handler is a no-op and which only reports
 * whether any wired terminal has a value provider. Each command pairs an execute handler with a
 * can-execute handler; the can-execute handlers refuse in a read-only editor and otherwise leave
 * the real test, and the docking work itself, to DockedConstantViewModel. Handlers for a
 * multi-item selection wrap the per-node calls in one model transaction, while a single item is
 * passed straight through. The toggle command is enabled for any non-empty selection and picks
 * dock or undock at run time by calling the can-execute handlers. The two configuration-pane
 * commands wrap the multi-node dock and undock commands and only change their labels.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Contains commands related to docking/undocking constants and wired terminal during
    /// constant undocking.
    /// </summary>
    public class TerminalConstantsCommands
    {
        #region Commands
        /// <summary>
        /// Command Factory used to position the constants.
        /// </summary>
        public static readonly ICommandEx PositionConstantsCommand = new ShellSelectionRelayCommand(ShellDocumentCommandHelpers.HandleNoop, HandleCanPositionConstants)
        {
            UniqueId = "NI.NodeCommands:PositionConstantsCommand",
            LabelTitle = LocalizedStrings.TerminalConstantsCommands_PositionConstantsCommandName,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(TerminalConstantsCommands), "Resources/CommandGroup/PositionConstants_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(TerminalConstantsCommands), "Resources/CommandGroup/PositionConstants_32x32.png"),
        };

        /// <summary>
        /// Toggle the docking state of selected constant.
        /// </summary>
        public static readonly ICommandEx ToggleDockingCommand = new ShellSelectionRelayCommand(HandleToggleDockConstants, HandleCanToggleDockConstants)
        {
            LabelTitle = LocalizedStrings.TerminalConstantsCommands_ToggleDockingCommandName,
            SmallImageSource = ResourceHelpers.LoadImage(typeof(TerminalConstantsCommands), "Resources/CommandGroup/DockConstants_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadImage(typeof(TerminalConstantsCommands), "Resources/CommandGroup/DockConstant_32x32.png"),
            Shortcut = new ShellKeyGesture(System.Windows.Input.Key.K, PlatformModifierKeys.Control)
        };

        /// <summary>
        /// Command factory used to dock constants.
        /// </summary>
        public static readonly ICommandEx DockConstantCommand = new ShellSelectionRelayCommand(HandleDockConstant, HandleCanDockConstant)
        {
            UniqueId = "NI.NodeCommands:DockConstantCommand",
            LabelTitle = LocalizedStrings.TerminalConstantsCommands_DockConstantCommandName,
            SmallImageSource = ResourceHelpers.LoadImage(typeof(TerminalConstantsCommands), "Resources/CommandGroup/DockConstants_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadImage(typeof(TerminalConstantsCommands), "Resources/CommandGroup/DockConstant_32x32.png"),
            PopupMenuParent = MenuPathCommands.RootMenu,
            Weight = 2.1,
        };

        /// <summary>
        /// Command factory used to dock terminals (or remove docks) on constants undock.
        /// </summary>
        public static readonly ICommandEx UndockConstantCommand = new ShellSelectionRelayCommand(HandleUndockConstant, HandleCanUndockConstant)
        {
            UniqueId = "NI.NodeCommands:UndockConstantCommand",
            LabelTitle = LocalizedStrings.TerminalConstantsCommands_UndockConstantCommandName,
            SmallImageSource = ResourceHelpers.LoadImage(typeof(TerminalConstantsCommands), "Resources/CommandGroup/UndockConstants_16x16.png"),
            LargeImageSource = ResourceHelpers.LoadImage(typeof(TerminalConstantsCommands), "Resources/CommandGroup/UnDockConstant_32x32.png"),
            PopupMenuParent = MenuPathCommands.RootMenu,
            Weight = 2.2
        };

        /// <summary>
        /// Dock multiple constants
        /// </summary>
        public static readonly ICommandEx DockConstantsCommand = new ShellSelectionRelayCommand(HandleDockConstants, HandleCanDockConstants)
        {
            UniqueId = "NI.NodeCommands:DockConstantsCommand",
            LabelTitle = LocalizedStrings.TerminalConstantsCommands_DockConstantsCommandName,
            PopupMenuParent = MenuPathCommands.RootMenu,
            Weight = 2.1,
        };

        /// <summary>
        /// Command for creating dock constants in the terminal configuration pane.
        /// </summary>
        public static readonly ICommandEx DockConstantsConfigurationPaneCommand = new ShellCommandInstance(DockConstantsCommand)
        {
            LabelTitle = LocalizedStrings.TerminalConstantsCommands_DockConstantsConfigPaneCommand,
        };

        /// <summary>
        /// Multiple constants undock.
        /// </summary>
        public static readonly ICommandEx UndockConstantsCommand = new ShellSelectionRelayCommand(HandleUndockConstants, HandleCanUndockConstants)
        {
            UniqueId = "NI.NodeCommands:UndockConstantsCommand",
            LabelTitle = LocalizedStrings.TerminalConstantsCommandsUndockConstantsCommandName,
            PopupMenuParent = MenuPathCommands.RootMenu,
            Weight = 2.2
        };

        /// <summary>
        /// An undock commands for undocking constants in the terminal configuration pane.
        /// </summary>
        public static readonly ICommandEx UndockConstantsConfigurationPaneCommand = new ShellCommandInstance(UndockConstantsCommand)
        {
            LabelTitle = LocalizedStrings.TerminalConstantsCommands_UndockConstantsConfigPaneCommand,
        };
        #endregion

        /// <summary>
        /// Sets the parameter's display text to the localized CreateConstants string as a side
        /// effect of the availability query, then always reports the command as available.
        /// </summary>
        private static bool HandleCanShowConstantsHeader(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            TextCommandParameter.SetText(parameter, LocalizedStrings.CreateConstants);
            return true;
        }
        /// <summary>
        /// Returns true as soon as any wired input terminal of any selected item has a non-null
        /// connected value provider; with one node whose second of three wired terminals has a
        /// provider, the loop stops after checking two terminals.
        /// </summary>
        private static bool HandleCanPositionConstants(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            foreach (var viewModel in selection)
            {
                // Null entries in the selection are skipped instead of ending the whole check.
                if (viewModel != null)
                {
                    var wiredInputTerminals = DockedConstantViewModel.GetWiredInputTerminals(viewModel);
                    foreach (var wiredInputTerminal in wiredInputTerminals)
                    {
                        if (wiredInputTerminal.GetConnectedValueProvider() != null)
                        {
                            return true;
                        }
                    }
                }
            }
            // Also the result for an empty selection or for nodes with no wired input terminals.
            return false;
        }
        /// <summary>
        /// Only the first selected item is tested, so the selection must be non-empty because First
        /// throws on an empty sequence.
        /// </summary>
        private static bool HandleCanDockConstant(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // A null EditControl is treated as editable; only an edit control that reports
            // read-only disables docking.
            if (site.EditControl != null && site.EditControl.IsReadOnly)
            {
                return false;
            }

            return DockedConstantViewModel.CanDockConstant(selection.First());
        }
        /// <summary>
        /// Unlike the single-item check, one dockable item in a mixed selection is enough to enable
        /// the command.
        /// </summary>
        private static bool HandleCanDockConstants(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (site.EditControl != null && site.EditControl.IsReadOnly)
            {
                return false;
            }

            return selection.Any(DockedConstantViewModel.CanDockConstants);
        }
        private static void HandleDockConstant(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            DockedConstantViewModel.DockConstant(selection.First());
        }
        private static void HandleDockConstants(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Materialized once so Count and indexing do not enumerate the selection again.
            var selectionList = selection.ToList();
            if (selectionList.Count == 1)
            {
                // A single item is handed to DockConstants without an outer transaction being
                // opened here.
                DockedConstantViewModel.DockConstants(selectionList[0]);
            }
            else if (selectionList.Count > 1)
            {
                // The transaction manager comes from the first item's model; if that model is not
                // an Element, no item in the selection is docked.
                var model = selectionList[0].Model as Element;
                if (model != null)
                {
                    // One transaction spans every selected node so that all of their docking
                    // changes are committed together.
                    using (IActiveTransaction transaction = model.TransactionManager.BeginTransaction("Docking Constants for Multiple Nodes", TransactionPurpose.Default))
                    {
                        foreach (var viewModel in selectionList)
                        {
                            DockedConstantViewModel.DockConstants(viewModel);
                        }
                        // Commit runs only after every node in the list has been processed.
                        transaction.Commit();
                    }
                }
            }
        }
        /// <summary>
        /// Mirrors HandleCanDockConstant: disabled in a read-only editor, otherwise decided by the
        /// first selected item alone.
        /// </summary>
        private static bool HandleCanUndockConstant(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (site.EditControl != null && site.EditControl.IsReadOnly)
            {
                return false;
            }

            return DockedConstantViewModel.CanUndockConstant(selection.First());
        }
        /// <summary>
        /// Enabled when any selected item has constants that can be undocked.
        /// </summary>
        private static bool HandleCanUndockConstants(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (site.EditControl != null && site.EditControl.IsReadOnly)
            {
                return false;
            }

            return selection.Any(DockedConstantViewModel.CanUndockConstants);
        }
        private static void HandleUndockConstant(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Acts on the first selected item only, matching the check in HandleCanUndockConstant.
            DockedConstantViewModel.UndockConstant(selection.First());
        }
        private static void HandleUndockConstants(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Same single-versus-multiple split as HandleDockConstants, with undocking in place of
            // docking.
            var selectionList = selection.ToList();
            if (selectionList.Count == 1)
            {
                DockedConstantViewModel.UndockConstants(selectionList[0]);
            }
            else if (selectionList.Count > 1)
            {
                // As with docking, a first item whose model is not an Element means nothing in the
                // selection is undocked.
                var model = selectionList[0].Model as Element;
                if (model != null)
                {
                    // Groups the undocking of all selected nodes into a single transaction.
                    using (IActiveTransaction transaction = model.TransactionManager.BeginTransaction("Undocking Constants for Multiple Nodes", TransactionPurpose.Default))
                    {
                        foreach (var viewModel in selectionList)
                        {
                            DockedConstantViewModel.UndockConstants(viewModel);
                        }
                        transaction.Commit();
                    }
                }
            }
        }
        /// <summary>
        /// Enabled whenever something is selected; HandleToggleDockConstants makes the real decisions.
        /// </summary>
        private static bool HandleCanToggleDockConstants(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Deliberately broad; for example a selection containing only a wire still enables the
            // shortcut, and the execute handler then decides.
            return selection.Any();
        }
        private static void HandleToggleDockConstants(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Safe to take the first item because the can-execute handler requires a non-empty
            // selection.
            var firstSelection = selection.First();
            if (firstSelection != null)
            {
                // The type of the first item's model alone chooses the branch for the whole
                // selection.
                var model = firstSelection.Model as Element;

                // A selected constant can only be docked here; if HandleCanDockConstant refuses,
                // the toggle does nothing rather than undocking.
                if (model is IConfiguredValueProvider)
                {
                    // handle constants as a special case because the default behavior which includes 
                    // checking if we are over a dockable element will not work for standalone constants
                    if (HandleCanDockConstant(parameter, selection, host, site))
                    {
                        HandleDockConstant(parameter, selection, host, site);
                    }
                }
                else if (HandleCanDockConstants(parameter, selection, host, site))   // check if we can dock instead, undock if we cannot
                {
                    // For other models, docking wins whenever any selected item can dock; with two
                    // nodes where only one can dock, both are passed to HandleDockConstants.
                    HandleDockConstants(parameter, selection, host, site);
                }
                else
                {
                    // Reached when no selected item can dock, and it runs without first asking
                    // HandleCanUndockConstants.
                    HandleUndockConstants(parameter, selection, host, site);
                }
            }
        }
    }
}
