/*
 * Defines four shell commands that change the selection of a scalable configuration table: clear
 * it, select all rows, select by the last clicked group, and invert it. Each handler takes the
 * table view model from an SctCommandParameter, ignores the host and site, and does nothing when
 * the parameter is of another type. Three of the commands can always run. The group command can
 * run only when the table reports a group for its last clicked row. The command objects are static
 * fields that carry their unique id, localized label, button type and icon, which are loaded when
 * the class is first used.
 */
using System;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework.Resources;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Commands related to selection operations for scalable config tables.
    /// </summary>
    public static class SctSelectionCommands
    {
        /// <summary>
        /// When the parameter is not an SctCommandParameter, the null-conditional skips the call
        /// and nothing happens.
        /// </summary>
        private static void HandleSelectNone(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            (parameter as SctCommandParameter)?.TableViewModel.ClearSelection();
        }

        /// <summary>
        /// The range starts at row 0 and spans TotalRowCount rows, so a table of 10 rows selects
        /// rows 0 through 9. If the first cast yields null, the ?. skips the whole call, including
        /// the argument that casts a second time.
        /// </summary>
        private static void HandleSelectAll(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            (parameter as SctCommandParameter)?.TableViewModel.SelectRange(DataRowRange.CreateWithLength(0, (parameter as SctCommandParameter).TableViewModel.TotalRowCount));
        }

        /// <summary>
        /// Maps the last clicked row index to its group view model. HandleCanSelectGroup treats a
        /// null result as meaning there is no group to select.
        /// </summary>
        private static SctGroupViewModel LastClickedGroup(SctViewModel tableViewModel)
        {
            return tableViewModel.GetGroupViewModel(tableViewModel.LastClickedRowIndex);
        }

        private static bool HandleCanSelectGroup(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var command = parameter as SctCommandParameter;
            // This check keeps HandleSelectGroup from calling GetTotalRowCount on a null group, as
            // long as the command is only run when it reports that it can run.
            return command != null && LastClickedGroup(command.TableViewModel) != null;
        }

        private static void HandleSelectGroup(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var command = parameter as SctCommandParameter;

            // Another parameter type leaves the selection unchanged.
            if (command != null)
            {
                var tableViewModel = command.TableViewModel;
                // The old selection is dropped before the group range is applied.
                tableViewModel.ClearSelection();
                // The group is looked up again here rather than reused from HandleCanSelectGroup,
                // so it reflects the last clicked row at the time the command runs.
                tableViewModel.SelectRange(DataRowRange.CreateWithLength(0, LastClickedGroup(tableViewModel).GetTotalRowCount()));
            }
        }

        /// <summary>
        /// As with the other handlers, a parameter of another type is ignored.
        /// </summary>
        private static void HandleSelectInvert(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            (parameter as SctCommandParameter)?.TableViewModel.InvertSelection();
        }

        /// <summary>
        /// Gets <see cref="ICommandEx"/> to clear selection in a scalable config table.
        /// </summary>
        public static readonly ICommandEx SelectNoneCommand = new ShellRelayCommand(
            HandleSelectNone,
            (_, __, ___) => true)
        {
            UniqueId = "SCT.SelectNone",
            LabelTitle = LocalizedStrings.SctClearSelection,
            UIType = "button",
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(ScalableConfigurationTableBase), "Resources/SelectNone.png")
        };

        /// <summary>
        /// Gets <see cref="ICommandEx"/> to select all cells in a scalable config table.
        /// </summary>
        public static readonly ICommandEx SelectAllCommand = new ShellRelayCommand(
            HandleSelectAll,
            (_, __, ___) => true)
        {
            UniqueId = "SCT.SelectAll",
            LabelTitle = LocalizedStrings.SctSelectAll,
            UIType = "button",
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(ScalableConfigurationTableBase), "Resources/SelectAll.png")
        };

        /// <summary>
        /// Gets <see cref="ICommandEx"/> to select all the cells in the most recently clicked group.
        /// </summary>
        public static readonly ICommandEx SelectGroupCommand = new ShellRelayCommand(
            HandleSelectGroup,
            HandleCanSelectGroup)
        {
            UniqueId = "SCT.SelectGroup",
            LabelTitle = LocalizedStrings.SctSelectAllInGroup,
            UIType = "button",
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(ScalableConfigurationTableBase), "Resources/SelectGroup.png")
        };

        /// <summary>
        /// Gets <see cref="ICommandEx"/> to select the inverse of the current selection.
        /// </summary>
        public static readonly ICommandEx SelectInvertCommand = new ShellRelayCommand(
            HandleSelectInvert,
            (_, __, ___) => true)
        {
            UniqueId = "SCT.SelectInvert",
            LabelTitle = LocalizedStrings.SctInvertSelection,
            UIType = "button",
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(ScalableConfigurationTableBase), "Resources/InvertSelection.png")
        };
    }
}
