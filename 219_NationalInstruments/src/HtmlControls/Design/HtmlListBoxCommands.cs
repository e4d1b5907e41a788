using System;
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.HtmlControls.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    public static partial class HtmlListBoxCommands
    {
        /// <summary>
        /// Command to turn on allow no selection option
        /// </summary>
        public static readonly ICommandEx AllowEmptySelectionCommand = new ShellSelectionRelayCommand(HandleAllowEmptySelection, CanAllowEmptySelection)
        {
            LabelTitle = LocalizedStrings.ListBoxCommands_AllowNoSelection,
            UIType = "checkBox",
            UniqueId = "NI.HtmlListBoxCommands:AllowEmptySelectionCommand"
        };

        /// <summary>
        /// The logic that's executed when the ShellCommand is executed
        /// </summary>
        /// <param name="parameter">The command parameter that was passed to the command</param>
        /// <param name="selection">The ViewModel that will be the target of command</param>
        /// <param name="host">The composition host to be used when creating new source elements</param>
        /// <param name="site">The editing site for the editor in which this command is being run</param>
        private static void HandleAllowEmptySelection(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only a checkable parameter carries the new check state. Any other parameter makes
            // the command do nothing.
            ICheckableCommandParameter checkable = parameter as ICheckableCommandParameter;
            if (checkable == null)
                return;

            // An indeterminate (null) check state counts as unchecked, so choosing it turns empty
            // selection off.
            bool allowsEmptySelection = (checkable.IsChecked.HasValue && checkable.IsChecked.Value);

            // All selected list boxes change inside one named transaction, so the whole toggle is
            // a single undo step.
            selection.GetSelectedModels<ListBoxSelectorModel>().Cast<ListBoxSelectorModel>().TransactOnElements("Toggle allow empty selection",
                model =>
                {
                    // Only the empty-selection flag changes here. A box in either multiple mode
                    // stays multiple, and every other box becomes a single mode.
                    if (model.SelectionMode == ListBoxSelectionMode.MultipleSelection || model.SelectionMode == ListBoxSelectionMode.AllowEmptyMultipleSelection)
                    {
                        model.SelectionMode = allowsEmptySelection ? ListBoxSelectionMode.AllowEmptyMultipleSelection : ListBoxSelectionMode.MultipleSelection;
                    }
                    else
                    {
                        model.SelectionMode = allowsEmptySelection ? ListBoxSelectionMode.AllowEmptySelection : ListBoxSelectionMode.SingleSelection;
                    }
                });
        }

        /// <summary>
        /// Determines if the selection mode allows empty selection
        /// </summary>
        private static bool IsAllowEmptySelectionMode(ListBoxSelectionMode m)
        {
            return m == ListBoxSelectionMode.AllowEmptyMultipleSelection || m == ListBoxSelectionMode.AllowEmptySelection;
        }

        /// <summary>
        /// The logic that determines whether the ShellCommand is allowed to be executed
        /// </summary>
        /// <param name="parameter">The command parameter that was passed to the command</param>
        /// <param name="selection">The current selection</param>
        /// <param name="host">The composition host to be used when creating new source elements</param>
        /// <param name="site">The editing site for the editor in which this command is being run</param>
        private static bool CanAllowEmptySelection(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            bool canAllowEmptySelection = false;

            var selectedModels = selection.GetSelectedModels<ListBoxSelectorModel>().ToList();
            // only do something if at least one model is selected 
            var hasDirectionalityIndicators = selectedModels.Any(m => m.Directionality == Directionality.Indicator);

            // The command is disabled when no list box is selected or any selected box is an
            // indicator.
            if (selectedModels.Count > 0 && !hasDirectionalityIndicators)
            {
                canAllowEmptySelection = true;
                // This counts the selected boxes that already allow empty selection, to decide the
                // checkbox state.
                int i = selectedModels.Count(m => IsAllowEmptySelectionMode(m.SelectionMode));
                // The check state is tri-state: none allowing empty gives unchecked, all gives
                // checked, and a mix gives null (indeterminate). For example, 1 of 3 gives null.
                bool? newState = null;
                if (i == 0)
                    newState = false;
                else if (i == selectedModels.Count)
                    newState = true;

                CheckableCommandParameter.SetChecked(parameter, newState);
            }

            // Indicators hide the command, not just disable it. Visibility is set even when
            // nothing is selected.
            BaseCommandParameter.SetVisibility(parameter, !hasDirectionalityIndicators);
            return canAllowEmptySelection;
        }
    }
}
