/*
 * Defines the configuration commands for list box controls: alternating row colors, horizontal
 * lines, allowing no selection, single or multiple selection mode, scalar or array data type, and
 * inserting or deleting a row. The static constructor builds each command by pairing a handler
 * with a can-execute method. The can-execute methods inspect the current selection, decide whether
 * the command is enabled, and write the checkbox, radio choice or visibility state back onto the
 * command parameter. The handlers then read that parameter or the selected models and apply the
 * change to every selected list box inside a single transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;

using NationalInstruments.Shell;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Controls.SourceModel.Internal;
using NationalInstruments.Controls.LabVIEW.Design.Resources;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Contains and registers the commands that are supported for List Boxes in LabVIEW.
    /// </summary>
    public static class ListBoxCommands
    {
        /// <summary>
        /// Selection command to set alternate row background for the list box.
        /// </summary>
        public static readonly ICommandEx AlternatingRowBackgroundsCommand;

        /// <summary>
        /// Selection command to enable / disable Horizontal lines visibility on the List box.
        /// </summary>
        public static readonly ICommandEx ShowHorizontalLinesCommand;

        /// <summary>
        /// Selection command to configure Allow empty selection in the list box.
        /// </summary>
        public static readonly ICommandEx AllowEmptySelectionCommand;

        /// <summary>
        /// Values stored in the selection mode radio choices; SingleItem maps to
        /// AllowMultipleSelection false and MultipleItems maps to true, in both the can-execute
        /// method and the handler.
        /// </summary>
        internal enum ConfigPaneSelectionMode
        {
            /// <summary>
            /// Chosen when none of the selected list boxes allows multiple selection.
            /// </summary>
            SingleItem,
            /// <summary>
            /// Chosen when every selected list box allows multiple selection.
            /// </summary>
            MultipleItems,
        }
        
        /// <summary>
        /// Holds the two selection mode choices; it is built in the static constructor before
        /// SetListBoxSelectionModeCommand, which wraps it.
        /// </summary>
        private static readonly ICommandParameter _listBoxSelectionModeCommandParameter;

        /// <summary>
        /// Selection command to configure selection mode in the list box.
        /// </summary>
        public static readonly ICommandEx SetListBoxSelectionModeCommand;

        /// <summary>
        /// Holds the scalar and array data type choices, whose values are the PFTypes instances
        /// assigned to the ValueType of the selected list boxes.
        /// </summary>
        private static readonly ICommandParameter ListBoxDataTypeCommandParameter;

        /// <summary>
        /// Selection command to configure Data Type in the list box.
        /// </summary>
        public static readonly ICommandEx SetListBoxDataTypeCommand;

        /// <summary>
        /// Selection command to insert new row (item) in the list box.
        /// </summary>
        public static readonly ICommandEx InsertRowBeforeCommand;

        /// <summary>
        /// Selection command to remove row (item) from the list box.
        /// </summary>
        public static readonly ICommandEx DeleteRowsCommand;

        /// <summary>
        /// Each field is assigned once here; the two choice parameters are created first because
        /// the ShellCommandInstance wrappers for selection mode and data type take them as
        /// arguments.
        /// </summary>
        static ListBoxCommands()
        {
            // Checkbox command; its can-execute method computes the tri-state check and hides the
            // box when an indicator is selected.
            AlternatingRowBackgroundsCommand =
                new ShellSelectionRelayCommand(HandleAlternatingRowBackgrounds, CanAlternateRowBackgrounds)
                {
                    LabelTitle = LocalizedStrings.ListBoxCommands_AlternateRowColors,
                    UIType = "checkBox",
                    UniqueId = "NI.ListBoxCommands:AlternatingRowBackgrounds",
                    Weight = 0.55
                };

            // Checkbox command; its can-execute method always returns true and only refreshes the
            // checked state.
            ShowHorizontalLinesCommand =
                new ShellSelectionRelayCommand(HandleShowHorizontalLines, CanShowHorizontalLines)
                {
                    LabelTitle = LocalizedStrings.ListBoxCommands_ShowHorizontalLines,
                    UIType = "checkBox",
                    UniqueId = "NI.ListBoxCommands:ShowHorizontalLinesCommand",
                    Weight = 0.56
                };

            // Checkbox command with no Weight set, unlike the two above it.
            AllowEmptySelectionCommand = new ShellSelectionRelayCommand(HandleAllowEmptySelection, CanAllowEmptySelection)
            {
                LabelTitle = LocalizedStrings.ListBoxCommands_AllowNoSelection,
                UIType = "checkBox",
                UniqueId = "NI.ListBoxCommands:AllowEmptySelectionCommand"
            };

            // Each choice carries an enum value, no image (the null is cast to ImageSource to pick
            // that constructor overload) and a localized label.
            _listBoxSelectionModeCommandParameter = new ChoiceCommandParameter()
            {
                Choices = new[]
                    {
                        new ChoiceCommandParameterChoice(
                            ConfigPaneSelectionMode.SingleItem, (ImageSource)null, LocalizedStrings.ListBoxCommands_SingleItem),
                        new ChoiceCommandParameterChoice(
                            ConfigPaneSelectionMode.MultipleItems, (ImageSource)null, LocalizedStrings.ListBoxCommands_MultipleItems)
                    }
            };

            // Wrapping the relay command with its choice parameter lets the radio group show the
            // two selection modes.
            SetListBoxSelectionModeCommand = new ShellCommandInstance(
                new ShellSelectionRelayCommand(HandleSetListBoxSelectionMode, CanSetListBoxSelectionMode)
                {
                    LabelTitle = LocalizedStrings.ListBoxCommands_SelectionMode,
                    UIType = "radioGroup",
                    UniqueId = "NI.ListBoxCommands:SetListBoxSelectionModeCommand"
                },
                _listBoxSelectionModeCommandParameter);

            // The choice values are the scalar and one-dimensional array Int32 types, so the
            // chosen value can be assigned to ValueType as is.
            ListBoxDataTypeCommandParameter = new ChoiceCommandParameter()
            {
                Choices = new[]
                    {
                        new ChoiceCommandParameterChoice(
                            PFTypes.Int32, (ImageSource)null, LocalizedStrings.ListBoxCommands_DataType_Scalar),
                        new ChoiceCommandParameterChoice(
                            PFTypes.Int32Array1D, (ImageSource)null, LocalizedStrings.ListBoxCommands_DataType_Array)
                    }
            };
            // Radio group command whose chosen value is cast to ValriTor in
            // HandleSetListBoxDataType.
            SetListBoxDataTypeCommand = new ShellCommandInstance(
                new ShellSelectionRelayCommand(HandleSetListBoxDataType, CanSetListBoxDataType)
                {
                    LabelTitle = LocalizedStrings.ListBoxCommands_DataType,
                    UIType = "radioGroup",
                    UniqueId = "NI.ListBoxCommands:SetListBoxDataTypeCommand"
                },
                ListBoxDataTypeCommandParameter);

            // Enabled only when the first selected list box has a valid selected item and is not,
            // or is not part of, a typedef.
            InsertRowBeforeCommand = new ShellSelectionRelayCommand(HandleInsertRowBefore, CanInsertRowBefore)
            {
                LabelTitle = LocalizedStrings.ListBoxCommands_InsertRowBefore,
                UniqueId = "NI.ListBoxCommands:InsertRowBeforeCommand",
                Weight = 0.72
            };

            // Shares the enabling rule of InsertRowBeforeCommand.
            DeleteRowsCommand = new ShellSelectionRelayCommand(HandleDeleteRows, CanDeleteRows)
            {
                LabelTitle = LocalizedStrings.ListBoxCommands_DeleteRow,
                UniqueId = "NI.ListBoxCommands:DeleteRowsCommand",
                Weight = 0.73
            };
        }

        #region CanExecutes
        /// <summary>
        /// Enables the command when at least one list box is selected and none is a front panel
        /// indicator, and sets the checkbox to false, true or null (mixed) from how many selected
        /// models have alternating backgrounds.
        /// </summary>
        private static bool CanAlternateRowBackgrounds(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Stays false for an empty selection or when any indicator is selected.
            bool canExecute = false;
            // Materialized with ToList so the Any and Count calls below enumerate the selection
            // only once.
            var selectedlistBoxModels = selection.GetSelectedModels<NIListBoxModel>().ToList();

            // Is Enabled for non-const shell front panel list box
            bool isListBoxConstIndicator =
                selectedlistBoxModels.Any(m => m.Directionality == Directionality.FrontPanelIndicator);

            // A single indicator among the selection disables the command for the whole selection.
            if (selectedlistBoxModels.Count > 0 && !isListBoxConstIndicator)
            {
                canExecute = true;

                // For example, with 3 selected list boxes of which 1 alternates, the count is 1,
                // neither branch below matches and the checkbox shows the mixed state.
                int alternateRowBackgroundsCount = selectedlistBoxModels.Count(m => m.AlternatingRowBackgrounds);

                // Null is kept for a mixed selection, which the checkbox shows as indeterminate.
                bool? alternateRowBackgroundValue = null;
                if (alternateRowBackgroundsCount == 0)
                {
                    alternateRowBackgroundValue = false;
                }
                else if (alternateRowBackgroundsCount == selectedlistBoxModels.Count)
                {
                    // Every selected model alternates, so the box shows checked.
                    alternateRowBackgroundValue = true;
                }

                // Set the check box state for Alternate Rows
                CheckableCommandParameter.SetChecked(parameter, alternateRowBackgroundValue);
            }

            // Set the visibility for Alternate Rows CheckBox
            BaseCommandParameter.SetVisibility(parameter, !isListBoxConstIndicator);
                        
            // Visibility is set even when no list box is selected; in that case the box stays
            // visible but disabled.
            return canExecute;
        }

        /// <summary>
        /// Always enables the command; it only refreshes the checkbox from whether the horizontal
        /// grid lines of the selected list boxes are Visible.
        /// </summary>
        private static bool CanShowHorizontalLines(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // A parameter that is not checkable is left untouched and the command is still
            // enabled.
            var checkableCommandParameter = parameter as ICheckableCommandParameter;
            if (checkableCommandParameter != null)
            {
                // Takes the model of each view model directly and keeps the NIListBoxModel ones,
                // rather than calling GetSelectedModels as the other methods do.
                IEnumerable<NIListBoxModel> listBoxModels = 
                    selection.Select(vm => vm.Model).OfType<NIListBoxModel>();

                // GetCheckedState turns the per-model predicate into the checkbox state for the
                // whole selection.
                checkableCommandParameter.IsChecked = listBoxModels.GetCheckedState(model => 
                    model.HorizontalGridLineVisibility == Visibility.Visible);
            }

            // Returns true regardless of the selection, so the command is never disabled by this
            // method.
            return true;
        }

        /// <summary>
        /// Same rule as CanAlternateRowBackgrounds, but it works on IListBoxModelAdapter and reads
        /// AllowEmptySelection.
        /// </summary>
        private static bool CanAllowEmptySelection(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Stays false when nothing is selected or any selected list box is an indicator.
            bool canExecute = false;
            // Selects by IListBoxModelAdapter, so it covers whatever models implement that
            // interface, not only NIListBoxModel.
            var selectedListBoxModels = selection.GetSelectedModels<IListBoxModelAdapter>().ToList();

            // Is Enabled for non-const shell front panel list box
            bool isListBoxConstIndicator =
                selectedListBoxModels.Any(m => m.Directionality == Directionality.FrontPanelIndicator);

            // Both conditions must hold before the checkbox state is written.
            if (selectedListBoxModels.Count > 0 && !isListBoxConstIndicator)
            {
                canExecute = true;

                // Counts the models that allow empty selection; 0 gives unchecked, all gives
                // checked, anything between gives null.
                int allowEmptySelectionCount = selectedListBoxModels.Count(m => m.AllowEmptySelection);

                bool? allowEmptySelectionValue = null;
                if (allowEmptySelectionCount == 0)
                {
                    // None of the selected list boxes allows an empty selection.
                    allowEmptySelectionValue = false;
                }
                else if (allowEmptySelectionCount == selectedListBoxModels.Count)
                {
                    // Every selected list box allows an empty selection.
                    allowEmptySelectionValue = true;
                }

                // Set the check box state for Allow Empty Selection
                CheckableCommandParameter.SetChecked(parameter, allowEmptySelectionValue);
            }

            // Set the visibility for Allow Empty Selection CheckBox
            BaseCommandParameter.SetVisibility(parameter, !isListBoxConstIndicator);

            // The visibility call above runs whether or not the command is enabled.
            return canExecute;
        }

        /// <summary>
        /// Sets the chosen radio button from the selected list boxes and enables it only when none
        /// is an indicator and none sits inside a cluster.
        /// </summary>
        private static bool CanSetListBoxSelectionMode(
             ICommandParameter parameter,
             IEnumerable<IViewModel> selection,
             ICompositionHost host,
             DocumentEditSite site)
        {
            // Remains false for an empty selection or any indicator.
            bool canExecute = false;
            // Listed once so the Any, Count and cluster check reuse the same models.
            var selectedListBoxModelAdapters = selection.GetSelectedModels<IListBoxModelAdapter>().ToList();

            // Is Enabled for non-const shell front panel list box
            bool isListBoxConstIndicator =
                selectedListBoxModelAdapters.Any(m => m.Directionality == Directionality.FrontPanelIndicator);

            // The chosen value is written only in this branch; otherwise the previous choice on
            // the parameter is kept.
            if (selectedListBoxModelAdapters.Count > 0 && !isListBoxConstIndicator)
            {
                // A list box inside a cluster still updates the shown choice but disables the
                // command.
                canExecute = !IsAnyListBoxContainedInCluster(selectedListBoxModelAdapters);
                // Counts the list boxes that allow multiple selection; the name does not refer to
                // the selection size.
                int selectedCount = selectedListBoxModelAdapters.Count(m => m.AllowMultipleSelection);
                // Stays null when the selection mixes both modes, so no radio button is chosen.
                ConfigPaneSelectionMode? selectionMode = null;
                if (selectedCount == 0)
                {
                    // No selected list box allows multiple selection.
                    selectionMode = ConfigPaneSelectionMode.SingleItem;
                }
                else if (selectedCount == selectedListBoxModelAdapters.Count)
                {
                    // Every selected list box allows multiple selection.
                    selectionMode = ConfigPaneSelectionMode.MultipleItems;
                }
                // Passes the enum value or null; it must match the values stored in
                // _listBoxSelectionModeCommandParameter.
                ChoiceCommandParameter.SetChosen(parameter, selectionMode);
            }

            // Set the visibility for Selection Mode 
            BaseCommandParameter.SetVisibility(parameter, !isListBoxConstIndicator);

            // Enabled only if the selection is non-empty, free of indicators and outside any
            // cluster.
            return canExecute;
        }

        /// <summary>
        /// Shows scalar or array as the chosen data type and decides whether the data type can be
        /// changed for the selected list boxes; unlike the methods above, it never sets visibility.
        /// </summary>
        private static bool CanSetListBoxDataType(
             ICommandParameter parameter,
             IEnumerable<IViewModel> selection,
             ICompositionHost host,
             DocumentEditSite site)
        {
            // Stays false when nothing is selected.
            bool canExecute = false;
            // Materialized once because it is counted several times below.
            var selectedListBoxModels = selection.GetSelectedModels<IListBoxModelAdapter>().ToList();
            
            // Number of selected list boxes that are front panel indicators.
            int selectedFpIndicatorModelsCount =
                selectedListBoxModels.Count(m => m.Directionality == Directionality.FrontPanelIndicator);
            
            // True when at least one indicator is selected.
            bool isAnySelectionFrontPanelIndicator = selectedFpIndicatorModelsCount > 0;
            // True when at least one selected list box is not a front panel indicator.
            bool isAllSelctionsFrontPanelIndicator = selectedListBoxModels.Count > selectedFpIndicatorModelsCount;

            // Allow single item selection mode if all the non-const list box(es) that are selected
            // have "Allow only single item selection" and all the Const list box(es) with "Allow only multiple selection"
            bool isAllSingleItemSelectionModels =
                selectedListBoxModels.Count(m => !m.AllowMultipleSelection) == selectedListBoxModels.Count;

            // With an empty selection, nothing is chosen and the command is disabled.
            if (selectedListBoxModels.Count > 0)
            {
                // Because && binds tighter than ||, this enables the command when no list box is
                // in a cluster and either an indicator is selected, or a non-indicator is selected
                // and every selected list box allows only single selection. For example, one
                // control allowing multiple selection and no indicators gives false.
                canExecute = !IsAnyListBoxContainedInCluster(selectedListBoxModels)
                    && (isAllSelctionsFrontPanelIndicator
                        && isAllSingleItemSelectionModels
                            || isAnySelectionFrontPanelIndicator);

                // Counts the list boxes whose value type is an array.
                int selectedCount = selectedListBoxModels.Count(m => m.ValueType.IsArray());
                // Remains null for a mix of scalar and array list boxes, so neither choice is
                // shown as chosen.
                ValriTor? dataType = null;
                if (selectedCount == 0)
                {
                    // No list box is an array, so the scalar choice is shown.
                    dataType = PFTypes.Int32;
                }
                else if (selectedCount == selectedListBoxModels.Count)
                {
                    // Every list box is an array, so the array choice is shown.
                    dataType = PFTypes.Int32Array1D;
                }

                ChoiceCommandParameter.SetChosen(parameter, dataType);
            }

            // The chosen value is written whenever something is selected, even if the command is
            // disabled.
            return canExecute;
        }

        /// <summary>
        /// Returns true as soon as one list box has a cluster among the ancestors of its logical
        /// model, searching only up to the Moc boundary given by StopAtAncestor.Moc; an empty
        /// sequence gives false.
        /// </summary>
        private static bool IsAnyListBoxContainedInCluster(IEnumerable<IListBoxModelAdapter> listBoxes)
        {
            return listBoxes.Any(listBox => listBox.LogicalModel.GetFirstAncestorOfType<
                NationalInstruments.PanelCommon.SourceModel.IClusterModel>(StopAtAncestor.Moc) != null);
        }

        /// <summary>
        /// Only the first selected list box is examined; the command is enabled when it has a valid
        /// selected item and is neither a typedef nor part of one.
        /// </summary>
        private static bool CanInsertRowBefore(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // False when the selection holds no NIListBoxModel.
            bool canExecute = false;
            NIListBoxModel singleSelectedListBoxModel =
                selection.GetSelectedModels<NIListBoxModel>().FirstOrDefault();

            // No list box in the selection leaves the command disabled.
            if (singleSelectedListBoxModel != null)
            {
                // Both checks must pass: there is an item to insert before, and the model may be
                // edited.
                canExecute =
                    !IsEmptySelection(singleSelectedListBoxModel) &&
                    !singleSelectedListBoxModel.IsOrPartOfTypedef();
            }

            return canExecute;
        }

        /// <summary>
        /// Reports whether the list box lacks a selected item that lies inside its items. For an
        /// array value only the first index is checked; for a scalar value -1 means no selection.
        /// </summary>
        private static bool IsEmptySelection(NIListBoxModel listBoxModel)
        {
            // Counts ItemsSource by enumerating it; the result is the upper bound for a valid
            // index.
            int itemsCount = listBoxModel.ItemsSource.Count();

            bool isEmptySelection;
            // The value type decides whether Value is an int array or a single int.
            if (listBoxModel.ValueType.IsArray())
            {
                // Single selection array case
                int[] items = (int[])listBoxModel.Value;
                // For example, with 3 items and a value of {5}, 5 < 3 fails, so the selection
                // counts as empty; {1} counts as a valid selection.
                isEmptySelection = items == null ||
                    items.Length == 0 ||
                    !(items[0] < itemsCount);
            }
            else
            {
                // Single selection case
                int selectedItemIndex = (int)listBoxModel.Value;
                // For example, -1 is empty, and so is index 3 when there are 3 items, because
                // valid indices run from 0 to 2.
                isEmptySelection = selectedItemIndex == -1 ||
                    itemsCount == 0 ||
                    !(selectedItemIndex < itemsCount);
            }

            // True means there is no usable item for insert or delete.
            return isEmptySelection;
        }

        /// <summary>
        /// Uses the same rule as CanInsertRowBefore, based on the first selected list box.
        /// </summary>
        private static bool CanDeleteRows(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // False when no NIListBoxModel is selected.
            bool canExecute = false;
            NIListBoxModel singleSelectedListBoxModel =
                selection.GetSelectedModels<NIListBoxModel>().FirstOrDefault();

            // Without a selected list box, deleting is disabled.
            if (singleSelectedListBoxModel != null)
            {
                // A row can be deleted only when a valid item is selected and the model is not a
                // typedef or part of one.
                canExecute =
                    !IsEmptySelection(singleSelectedListBoxModel) &&
                    !singleSelectedListBoxModel.IsOrPartOfTypedef();
            }

            // The handler further requires exactly one selected list box.
            return canExecute;
        }

        #endregion

        #region Handlers

        /// <summary>
        /// Toggles alternating row backgrounds on all selected list boxes, working out the new
        /// value from the models rather than from the parameter.
        /// </summary>
        private static void HandleAlternatingRowBackgrounds(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // An empty selection does nothing, which also keeps First() below from throwing.
            var selectedListBoxModels = selection.GetSelectedModels<NIListBoxModel>().ToList();
            // The transaction manager of the first model is used for the whole batch.
            if (selectedListBoxModels.Count > 0)
            {
                // If the checked state is tri-state or not checked, set to true; otherwise set to false.
                bool? checkedState =
                    selectedListBoxModels.GetCheckedState(model => model.AlternatingRowBackgrounds);
                // Mixed (null) or unchecked gives true, so clicking a mixed checkbox turns
                // alternating rows on for every list box; only an all-checked selection turns it
                // off.
                bool setChecked = (checkedState == null) || (false == checkedState);

                // Apply changes to all elements
                using (IActiveTransaction transaction =
                    selectedListBoxModels.First().TransactionManager.BeginTransaction(
                    "Toggle alternate row colors selection", TransactionPurpose.User))
                {
                    // Every selected model gets the same value, which settles any mixed state.
                    selectedListBoxModels.ForEach(model => model.AlternatingRowBackgrounds = setChecked);
                    // If an exception occurs before this call, disposing the transaction leaves it
                    // uncommitted.
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Toggles horizontal grid lines on the selected list boxes, using the same tri-state rule
        /// as HandleAlternatingRowBackgrounds.
        /// </summary>
        private static void HandleShowHorizontalLines(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Nothing happens when no list box is selected.
            var selectedListBoxModels = selection.GetSelectedModels<NIListBoxModel>().ToList();
            // First() below depends on this non-empty check.
            if (selectedListBoxModels.Count > 0)
            {
                // If the checked state is tri-state or not checked, set to true; otherwise set to false.
                bool? checkedState =
                    selectedListBoxModels.GetCheckedState(model =>
                        model.HorizontalGridLineVisibility == Visibility.Visible);
                // Null or false means the lines become visible; if they are all visible, they are
                // hidden.
                bool setVisible = (checkedState == null) || (false == checkedState);

                // Hidden lines use Collapsed rather than Hidden.
                Visibility visibility = setVisible ? Visibility.Visible : Visibility.Collapsed;

                // Apply changes to all elements
                using (IActiveTransaction transaction =
                    selectedListBoxModels.First().TransactionManager.BeginTransaction(
                    "Toggle horizontal lines visibility", TransactionPurpose.User))
                {
                    // All models get one visibility value within the same transaction.
                    selectedListBoxModels.ForEach(model => model.HorizontalGridLineVisibility = visibility);
                    // Commits the visibility change for every selected list box at once.
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Applies the checkbox value carried by the parameter to every selected list box, instead
        /// of working it out from the models.
        /// </summary>
        private static void HandleAllowEmptySelection(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Does nothing if the parameter is not checkable.
            var checkableCommandParameter = parameter as ICheckableCommandParameter;

            if (checkableCommandParameter != null)
            {
                // An indeterminate (null) checkbox is treated as false.
                bool allowsEmptySelection =
                    checkableCommandParameter.IsChecked.HasValue && checkableCommandParameter.IsChecked.Value;

                // Each adapter is cast to PanelControlModel so TransactOnElements can apply the
                // change to all of them within one transaction.
                selection
                    .GetSelectedModels<IListBoxModelAdapter>()
                    .Cast<PanelControlModel>()
                    .TransactOnElements("Toggle allow empty selection", (model) =>
                    {
                        ((IListBoxModelAdapter)model).AllowEmptySelection = allowsEmptySelection;
                    });
            }
        }

        /// <summary>
        /// Sets AllowMultipleSelection on every selected list box from the chosen radio value.
        /// </summary>
        private static void HandleSetListBoxSelectionMode(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Assumes the parameter is a ChoiceCommandParameter whose Chosen holds a
            // ConfigPaneSelectionMode; a null Chosen would fail to unbox.
            ConfigPaneSelectionMode selectedMode = (ConfigPaneSelectionMode)
                ((ChoiceCommandParameter)parameter).Chosen;
            // MultipleItems gives true, SingleItem gives false.
            bool allowMultipleSelection = selectedMode == ConfigPaneSelectionMode.MultipleItems;

            // The adapters are cast to PanelControlModel for the transaction helper and cast back
            // inside the lambda to set the property.
            selection
                .GetSelectedModels<IListBoxModelAdapter>()
                .Cast<PanelControlModel>()
                .TransactOnElements("Toggle allow multiple selections", (model) =>
                {
                    ((IListBoxModelAdapter)model).AllowMultipleSelection = allowMultipleSelection;
                });
        }

        /// <summary>
        /// Sets the chosen scalar or array value type on every selected list box.
        /// </summary>
        private static void HandleSetListBoxDataType(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Listed first so an empty selection skips the cast of Chosen.
            var selectedListBoxModels = selection.GetSelectedModels<IListBoxModelAdapter>().ToList();

            // The chosen value is read and applied only when something is selected.
            if (selectedListBoxModels.Count > 0)
            {
                // Chosen holds one of the PFTypes values stored in
                // ListBoxDataTypeCommandParameter.
                ValriTor dataType = (ValriTor)((ChoiceCommandParameter)parameter).Chosen;

                // Each model gets its new ValueType and then SetAdaptToDiagramTypeOnRoot(false) on
                // its bindable form, both inside the same transaction.
                selectedListBoxModels
                    .Cast<PanelControlModel>()
                    .TransactOnElements("Set list box data type", (model) =>
                    {
                        ((IListBoxModelAdapter)model).ValueType = dataType;
                        ((UIModel)model).ToBindable().SetAdaptToDiagramTypeOnRoot(false);
                    });
            }
        }
        
        /// <summary>
        /// Inserts a blank item at the selected index of the single selected list box.
        /// </summary>
        private static void HandleInsertRowBefore(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Listed so the count can be checked.
            var selectedListBoxModels = selection.GetSelectedModels<NIListBoxModel>().ToList();

            // Acts only when exactly one list box is selected; the can-execute method looks only
            // at the first one.
            if (parameter != null && selectedListBoxModels.Count == 1)
            {
                // The insertion runs inside a transaction with this label.
                selectedListBoxModels.TransactOnElements(
                    "Insert blank item in list",
                    delegate(NIListBoxModel model)
                    {
                        // The position where the new item goes.
                        int selectedItemIndex;

                        // For an array value, the first selected index is used.
                        if (model.ValueType.IsArray())
                        {
                            // Single selection array case
                            selectedItemIndex = model.Value == null ? 0 : ((int[])model.Value)[0];
                        }
                        else
                        {
                            // Single selection case
                            selectedItemIndex = (int)model.Value;
                        }

                        // For example, with item 2 selected, the blank item is placed at index 2,
                        // before the previously selected item.
                        model.InsertItem(selectedItemIndex);
                    });
            }
        }

        /// <summary>
        /// Deletes the selected item or items from the single selected list box.
        /// </summary>
        private static void HandleDeleteRows(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Listed to check that exactly one list box is selected.
            var selectedListBoxModels = selection.GetSelectedModels<NIListBoxModel>().ToList();

            // Matches HandleInsertRowBefore: a non-null parameter and exactly one list box.
            if (parameter != null && selectedListBoxModels.Count == 1)
            {
                // All deletions happen inside one transaction.
                selectedListBoxModels.TransactOnElements(
                    "Remove item(s) from list",
                    delegate(NIListBoxModel model)
                    {
                        // An array value can hold several selected indices, so each one is
                        // deleted.
                        if (model.ValueType.IsArray())
                        {
                            // Multiple selection case
                            if (model.Value != null)
                            {
                                // For example, with selected indices 1 and 3, index 3 is deleted
                                // first, so index 1 still points at the same item.
                                int[] items = (int[])model.Value;
                                // NOTE: Have to remove from end to begining, otherwise the indices
                                // we saved off to delete become wrong because decrements after
                                // each delete
                                for (int i = items.Length - 1; i >= 0; --i)
                                {
                                    // Deletes the item at the saved index.
                                    model.DeleteItem(items[i]);
                                }
                            }
                        }
                        else
                        {
                            // Single selection case
                            model.DeleteItem((int)model.Value);
                        }
                    });
            }

        }
        #endregion
    }
}
