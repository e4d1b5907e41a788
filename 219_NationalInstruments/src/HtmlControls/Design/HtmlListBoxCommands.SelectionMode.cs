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
        /// Groups the ListBox commands into logical groups
        /// </summary>
        internal enum ListBoxChoice
        {
            /// <summary>
            /// These values are the Chosen values of the choice parameter. The handler casts Chosen
            /// back to this enum.
            /// </summary>
            SingleItem,
            MultipleItems
        }

        /// <summary>
        /// Command to set list box selection mode
        /// </summary>
        public static readonly ICommandEx SetListBoxSelectionModeCommand;

        /// <summary>
        /// The parameter used for "Selection Mode" command
        /// </summary>
        static readonly ICommandParameter _listBoxSelectionModeCommandParameter =
            new ChoiceCommandParameter
            {
                Choices = new[]
                {
                    new ChoiceCommandParameterChoice(ListBoxChoice.SingleItem, null, LocalizedStrings.ListBoxCommands_SingleItem),
                    new ChoiceCommandParameterChoice(ListBoxChoice.MultipleItems, null, LocalizedStrings.ListBoxCommands_MultipleItems)
                }
            };

        /// <summary>
        /// Static field initializers, including the choice parameter and
        /// AllowEmptySelectionCommand, run before this body, so the parameter already exists when
        /// the instance is built.
        /// </summary>
        static HtmlListBoxCommands()
        {
            var selectionModeCommand = new ShellSelectionRelayCommand(HandleSetListBoxSelectionMode, CanSetListBoxSelectionMode)
            {
                LabelTitle = LocalizedStrings.ListBoxCommands_SelectionMode,
                UIType = "radioGroup",
                UniqueId = "NI.HtmlListBoxCommands:SetListBoxSelectionModeCommand"
            };
            // Binding the shared choice parameter lets the radio group show the two choices and
            // report the chosen one.
            SetListBoxSelectionModeCommand = new ShellCommandInstance(selectionModeCommand, _listBoxSelectionModeCommandParameter);
        }

        /// <summary>
        /// Handle toggling the selection mode between single and multiple selection
        /// </summary>
        /// <param name="parameter">The command parameter that was passed to the command</param>
        /// <param name="selection">The ViewModel that will be the target of command</param>
        /// <param name="host">The composition host to be used when creating new source elements</param>
        /// <param name="site">The editing site for the editor in which this command is being run</param>
        private static void HandleSetListBoxSelectionMode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The parameter must be a ChoiceCommandParameter whose Chosen holds a ListBoxChoice.
            // Otherwise the casts throw.
            ListBoxChoice choice = (ListBoxChoice)((ChoiceCommandParameter)(parameter)).Chosen;
            bool allowMultiple = choice == ListBoxChoice.MultipleItems;

            selection.GetSelectedModels<ListBoxSelectorModel>().Cast<ListBoxSelectorModel>().TransactOnElements("Toggle allow multiple selections",
                model =>
                {
                    ValriTor newType;
                    // Only the single/multiple axis changes, and the allow-empty flag is kept. A
                    // box already in the requested kind of mode keeps its mode.
                    if (allowMultiple) // enforcing multiple selection
                    {
                        // if we're in single mode, switch to multiple
                        if (model.SelectionMode == ListBoxSelectionMode.AllowEmptySelection)
                            model.SelectionMode = ListBoxSelectionMode.AllowEmptyMultipleSelection;
                        else if (model.SelectionMode == ListBoxSelectionMode.SingleSelection)
                            model.SelectionMode = ListBoxSelectionMode.MultipleSelection;
                        // The value type follows the mode. Multiple selection uses an Int32 array
                        // of indices, and single selection uses one Int32.
                        newType = PFTypes.Int32Array1D;
                    }
                    else  // enforcing single selection
                    {
                        if (model.SelectionMode == ListBoxSelectionMode.AllowEmptyMultipleSelection)
                            model.SelectionMode = ListBoxSelectionMode.AllowEmptySelection;
                        else if (model.SelectionMode == ListBoxSelectionMode.MultipleSelection)
                            model.SelectionMode = ListBoxSelectionMode.SingleSelection;
                        newType = PFTypes.Int32;
                    }

                    // ValueType and the data item type are updated together, and only when they
                    // differ, so boxes already of the right type get no redundant edit.
                    if (model.ValueType != newType)
                    {
                        model.ValueType = newType;
                        model.UpdateDataItemType(newType);
                    }
                });
        }

        /// <summary>
        /// Determines if the selection mode supports multiple elements to be selected
        /// </summary>
        private static bool IsAllowMultipleItems(ListBoxSelectionMode m)
        {
            return m == ListBoxSelectionMode.AllowEmptyMultipleSelection || m == ListBoxSelectionMode.MultipleSelection;
        }

        /// <summary>
        /// Determines if the command can execute with the current selection
        /// </summary>
        /// <param name="parameter">The command parameter that was passed to the command</param>
        /// <param name="selection">The current selection</param>
        /// <param name="host">The composition host to be used when creating new source elements</param>
        /// <param name="site">The editing site for the editor in which this command is being run</param>
        private static bool CanSetListBoxSelectionMode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            bool canSetSelectionMode = false;

            var selectedModels = selection.GetSelectedModels<ListBoxSelectorModel>().ToList();
            // only do something if at least one model is selected 
            var hasDirectionalityIndicators = selectedModels.Any(m => m.Directionality == Directionality.Indicator);

            if (selectedModels.Count > 0 && !hasDirectionalityIndicators)
            {
                canSetSelectionMode = true;

                // This counts the selected boxes in either multiple mode.
                int i = selectedModels.Count(m => IsAllowMultipleItems(m.SelectionMode));

                // None multiple gives SingleItem, all multiple gives MultipleItems, and a mix
                // gives null so that neither radio button is chosen.
                ListBoxChoice? newState = null;
                if (i == 0)
                    newState = ListBoxChoice.SingleItem;
                else if (i == selectedModels.Count)
                    newState = ListBoxChoice.MultipleItems;

                ChoiceCommandParameter.SetChosen(parameter, newState);
            }

            // Indicators hide the command, as they do for the empty-selection checkbox.
            BaseCommandParameter.SetVisibility(parameter, !hasDirectionalityIndicators);
            return canSetSelectionMode;
        }
    }
}
