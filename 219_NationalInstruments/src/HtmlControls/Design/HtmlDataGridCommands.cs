/*
 * Defines the designer commands for an HTML data grid, each pairing a can-execute method that
 * fills or hides its command parameter with an execute method that reads the parameter back and
 * writes to the selected models inside a transaction. The paging, filtering, grouping and add-rows
 * toggles all go through one pair of shared helpers that differ only by the property symbol and an
 * optional grid filter. Row height merges the selected grids' heights into one displayed value.
 * The column, pinned, header and aggregate commands work on the column taken from the first data
 * grid view model in the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using NationalInstruments.Composition;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.VI.Design;
using NationalInstruments.HtmlControls.Resources;
using NationalInstruments.HtmlControls.SourceModel;

using Point = System.Windows.Point;
using Size = System.Windows.Size;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Defines commands available to the HTML Data Grid.
    /// </summary>
    public static class HtmlDataGridCommands
    {
        #region Column Commands

        /// <summary>
        /// The command parameter to list columns types.
        /// </summary>
        public static readonly ICommandParameter EditDataGridColumnsCommandParameter = new ItemsEnumerableCommandParameter
        {
            Items = HtmlDataGridModel.HtmlDataGridColumnTypes
        };

        /// <summary>
        /// Command to edit the column of a data grid at design-time.
        /// </summary>
        public static readonly ICommandEx EditDataGridColumnsCommand = new ShellCommandInstance(
            new ShellRelayCommand
            {
                UniqueId = "NI.HtmlDataGridCommands.EditDataGridColumnsCommand"
            }, EditDataGridColumnsCommandParameter);

        #endregion

        #region Toolbar Commands

        /// <summary>
        /// Command to show or hide the add rows toolbar on a <see cref="HtmlDataGridModel"/>.
        /// </summary>
        public static readonly ICommandEx ShowAddRowsToolBarCommand = new ShellSelectionRelayCommand(ShowAddRowsToolBarExecute, ShowAddRowsToolBarCanExecute)
        {
            LabelTitle = LocalizedStrings.HtmlDataGridCommands_ShowAddRowsToolBarCommandName,
            UIType = "checkBox",
            UniqueId = "NI.HtmlDataGridCommands:ShowAddRowsToolbarCommand"
        };

        /// <summary>
        /// Command to turn paging on or off for a <see cref="HtmlDataGridModel"/>.
        /// </summary>
        public static readonly ICommandEx AllowPagingCommand = new ShellSelectionRelayCommand(AllowPagingExecute, AllowPagingCanExecute)
        {
            LabelTitle = LocalizedStrings.HtmlDataGridCommands_AllowPagingCommandName,
            UIType = "checkBox",
            UniqueId = "NI.HtmlDataGridCommands:AllowPagingCommand"
        };

        /// <summary>
        /// Command to show or hide the filter row of a <see cref="HtmlDataGridModel"/>.
        /// </summary>
        public static readonly ICommandEx AllowFilteringCommand = new ShellSelectionRelayCommand(AllowFilteringExecute, AllowFilteringCanExecute)
        {
            LabelTitle = LocalizedStrings.HtmlDataGridCommands_AllowFilteringCommandName,
            UIType = "checkBox",
            UniqueId = "NI.HtmlDataGridCommands:AllowFilteringCommand"
        };

        /// <summary>
        /// Command to show or hide the group by row of a <see cref="HtmlDataGridModel"/>.
        /// </summary>
        public static readonly ICommandEx AllowGroupingCommand = new ShellSelectionRelayCommand(AllowGroupingExecute, AllowGroupingCanExecute)
        {
            LabelTitle = LocalizedStrings.HtmlDataGridCommands_AllowGroupingCommandName,
            UIType = "checkBox",
            UniqueId = "NI.HtmlDataGridCommands:AllowGrouping"
        };

        /// <summary>
        /// Applies a checkbox command's tri-state value to one boolean property on every selected
        /// data grid that passes the optional filter, as one undoable transaction.
        /// </summary>
        private static void ExecuteDataGridBooleanCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
            DocumentEditSite site, Func<HtmlDataGridModel, bool> dataGridFilter, PropertySymbol propertySymbol)
        {
            var dataGridModels = selection.GetSelectedModels<HtmlDataGridModel>().AsEnumerable();

            // A null filter means every selected grid is affected; only the add-rows toolbar pair
            // passes a filter, limited to grids whose Directionality is Sink.
            if (dataGridFilter != null)
            {
                dataGridModels = dataGridModels.Where(dataGridFilter);
            }

            // The direct cast throws InvalidCastException if the parameter is not checkable. A
            // null IsChecked, as in an indeterminate checkbox, leaves every grid untouched.
            bool? parameterIsChecked = ((ICheckableCommandParameter)parameter).IsChecked;
            if (dataGridModels.Any() && parameterIsChecked.HasValue)
            {
                // A single transaction is begun on the first grid's TransactionManager and spans
                // the edits to every grid in the loop below. Its name embeds the property's
                // DisplayName, so the undo entry reads "Toggle Data Grid" followed by that name.
                using (IActiveTransaction transaction = dataGridModels.First().TransactionManager.BeginTransaction($"Toggle Data Grid {propertySymbol.DisplayName}"))
                {
                    foreach (var dataGridModel in dataGridModels)
                    {
                        // Grids that already hold the requested value are skipped, so only grids
                        // whose value actually differs get a new immediate value.
                        var existingValue = dataGridModel.ImmediateValueOrDefault<bool>(propertySymbol);
                        if (parameterIsChecked.Value != existingValue)
                        {
                            dataGridModel.SetOrReplaceImmediateValue(propertySymbol, parameterIsChecked.Value);
                        }
                    }

                    // The edits take effect as one undo step only once Commit runs; nothing after
                    // the loop can skip it unless a setter throws.
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Prepares a boolean toggle for display by using the same selection and filter as
        /// ExecuteDataGridBooleanCommand, so the checkbox reflects exactly the grids the execute
        /// would change.
        /// </summary>
        private static bool CanExecuteDataGridBooleanCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host,
            DocumentEditSite site, Func<HtmlDataGridModel, bool> dataGridFilter, PropertySymbol propertySymbol)
        {
            IEnumerable<HtmlDataGridModel> dataGridModels = selection.GetSelectedModels<HtmlDataGridModel>().AsEnumerable();

            if (dataGridFilter != null)
            {
                dataGridModels = dataGridModels.Where(dataGridFilter);
            }

            // An empty result hides the command and disables it. For example, when every selected
            // grid has a Directionality other than Sink, the add-rows toggle disappears.
            if (dataGridModels.Any())
            {
                ((ICheckableCommandParameter)parameter).IsChecked = dataGridModels.GetCheckedState(dg => dg.ImmediateValueOrDefault<bool>(propertySymbol));
                parameter.Visible = true;
                return true;
            }
            else
            {
                parameter.Visible = false;
                return false;
            }
        }

        /// <summary>
        /// The add-rows toolbar pair passes the same Sink filter to both helpers; if only one had
        /// it, the shown state and the grids written would diverge.
        /// </summary>
        private static void ShowAddRowsToolBarExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ExecuteDataGridBooleanCommand(parameter, selection, host, site, dg => dg.Directionality == Directionality.Sink, HtmlDataGridModel.ShowAddRowsToolBarSymbol);
        }

        private static bool ShowAddRowsToolBarCanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanExecuteDataGridBooleanCommand(parameter, selection, host, site, dg => dg.Directionality == Directionality.Sink, HtmlDataGridModel.ShowAddRowsToolBarSymbol);
        }

        /// <summary>
        /// Paging, filtering and grouping pass a null filter, so they apply to every selected grid
        /// regardless of directionality.
        /// </summary>
        private static void AllowPagingExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ExecuteDataGridBooleanCommand(parameter, selection, host, site, null, HtmlDataGridModel.AllowPagingSymbol);
        }

        private static bool AllowPagingCanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanExecuteDataGridBooleanCommand(parameter, selection, host, site, null, HtmlDataGridModel.AllowPagingSymbol);
        }

        private static void AllowFilteringExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ExecuteDataGridBooleanCommand(parameter, selection, host, site, null, HtmlDataGridModel.AllowFilteringSymbol);
        }

        private static bool AllowFilteringCanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanExecuteDataGridBooleanCommand(parameter, selection, host, site, null, HtmlDataGridModel.AllowFilteringSymbol);
        }

        private static void AllowGroupingExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ExecuteDataGridBooleanCommand(parameter, selection, host, site, null, HtmlDataGridModel.AllowGroupingSymbol);
        }

        private static bool AllowGroupingCanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return CanExecuteDataGridBooleanCommand(parameter, selection, host, site, null, HtmlDataGridModel.AllowGroupingSymbol);
        }

        /// <summary>
        /// Gets the command for row height
        /// </summary>
        public static readonly ICommandEx RowHeightCommand = new ShellSelectionRelayCommand(SetRowHeight, CanSetRowHeight)
        {
            LabelTitle = LocalizedStrings.HtmlDataGridCommands_RowHeightCommandName,
            UniqueId = "NI.HtmlDataGridCommands:RowHeight",
            Weight = 0.9
        };

        /// <summary>
        /// Merges the selected grids' row heights into one value for the dropdown. It uses null to
        /// mean no grid has been seen yet and NaN to mean the heights differ.
        /// </summary>
        private static bool CanSetRowHeight(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var dropdownCommandParameter = (IValueCommandParameter)parameter;

            double? value = null;
            foreach (HtmlDataGridModel dataGridModel in selection.GetSelectedModels<HtmlDataGridModel>())
            {
                // The first grid seeds the value. Any later grid with a different height switches
                // it to NaN and stops the loop. For example, heights 20, 20 give 20, while heights
                // 20, 25, 20 give NaN after the second grid.
                if (!value.HasValue)
                {
                    value = dataGridModel.RowHeight;
                }
                else if (value.Value != dataGridModel.RowHeight)
                {
                    value = double.NaN;
                    break;
                }
            }

            // No grid in the selection leaves the value null; the parameter is then not touched
            // and the command reports disabled.
            if (!value.HasValue)
            {
                // We found nothing? Get outa here.
                return false;
            }

            // A NaN marking mixed heights becomes a null Value, so the dropdown shows no single
            // height; otherwise the common height is boxed as an object.
            dropdownCommandParameter.Value = double.IsNaN(value.Value) ? null : (object)value.Value;
            return true;
        }

        private static void SetRowHeight(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Unboxing with the double cast throws if Value is null or holds another type.
            // Math.Round uses round-half-to-even by default, so 20.5 becomes 20 and 21.5 becomes
            // 22 before any grid is compared.
            var value = Math.Round((double)((IValueCommandParameter)parameter).Value);
            selection.GetSelectedModels<HtmlDataGridModel>()
                .TransactOnElements("Set row height",
                    (HtmlDataGridModel dataGridModel) =>
                    {
                        // Grids whose height already equals the rounded value are left alone, so
                        // only differing grids are assigned.
                        if (value != dataGridModel.RowHeight)
                        {
                            dataGridModel.RowHeight = value;
                        }
                    });
        }


        #endregion

        #region Cell Commands

        /// <summary>
        /// Gets the sublayout factory for subcommands.
        /// </summary>
        public static readonly ICommandVisualLayoutFactory SubcommandLayoutFactory = new SubcategoryLayoutFactory
        {
            Margin = new SMThickness(0),
            MarginForChildren = new SMThickness(10, 0, 0, 0),
        };

        /// <summary>
        /// Maps the selected column model to its view model through the edit control of the first
        /// data grid view model in the selection. It returns null when there is no selected column,
        /// no grid view model, or the found view model is not a HtmlDataGridColumnViewModel.
        /// </summary>
        private static HtmlDataGridColumnViewModel GetColumnViewModelFromSelection(IEnumerable<IViewModel> selection)
        {
            var columnModel = GetColumnModelFromSelection(selection);
            if (columnModel != null)
            {
                var dataGridViewModel = selection.OfType<HtmlDataGridViewModel>().FirstOrDefault();
                if (dataGridViewModel != null)
                {
                    return dataGridViewModel.EditControl.TryGetViewModelForModel(columnModel) as HtmlDataGridColumnViewModel;
                }
            }

            return null;
        }

        /// <summary>
        /// Only the first HtmlDataGridViewModel in the selection is consulted; other selected grids
        /// are ignored by every column command. The as cast yields null when SelectedColumn is not
        /// a HtmlDataGridColumnModel.
        /// </summary>
        private static HtmlDataGridColumnModel GetColumnModelFromSelection(IEnumerable<IViewModel> selection)
        {
            var dataGridViewModel = selection.OfType<HtmlDataGridViewModel>().FirstOrDefault();
            if (dataGridViewModel == null)
            {
                return null;
            }

            return dataGridViewModel.SelectedColumn as HtmlDataGridColumnModel;
        }

        private static bool CanSetColumnHeader(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The direct cast throws if the parameter is not an IValueCommandParameter.
            var stringCommandParameter = (IValueCommandParameter)parameter;

            // With no selected column, the command reports disabled and the parameter keeps its
            // previous Value.
            var model = GetColumnModelFromSelection(selection);
            if (model != null)
            {
                stringCommandParameter.Value = model.Header;
                return true;
            }

            return false;
        }

        private static void SetColumnHeader(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The string cast accepts a null Value and writes a null header. A Value of any other
            // type throws before the selection is examined.
            string stringVal = (string)((IValueCommandParameter)parameter).Value;
            var columnModel = GetColumnModelFromSelection(selection);
            if (columnModel != null)
            {
                // The header change is wrapped in its own named transaction so it becomes one undo
                // step.
                using (var transaction = columnModel.TransactionManager.BeginTransaction("Set column header"))
                {
                    columnModel.Header = stringVal;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Command to set the column header of a data grid column.
        /// </summary>
        public static readonly ICommandEx ColumnHeaderCommand = new ShellSelectionRelayCommand(SetColumnHeader, CanSetColumnHeader)
        {
            LabelTitle = NationalInstruments.PlatformFramework.Resources.LocalizedStrings.ConfigurationPaneCommands_HeaderCommandLabel,
            UniqueId = "NI.HtmlDataGridCommands:ColumnHeader"
        };

        private static bool CanSetColumnPinned(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var booleanCommandParameter = (IValueCommandParameter)parameter;

            // The checkbox shows the column's Pinned flag; with no selected column, the command is
            // disabled and IsChecked is left as it was.
            var model = GetColumnModelFromSelection(selection);
            if (model != null)
            {
                ((ICheckableCommandParameter)parameter).IsChecked = model.Pinned;
                return true;
            }

            return false;
        }

        private static void SetColumnPinned(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // An indeterminate checkbox, where IsChecked is null, changes nothing, just as in the
            // grid-level boolean toggles.
            bool? boolVal = ((ICheckableCommandParameter)parameter).IsChecked;
            var columnModel = GetColumnModelFromSelection(selection);
            if (columnModel != null && boolVal.HasValue)
            {
                using (var transaction = columnModel.TransactionManager.BeginTransaction("Set column Pinned state"))
                {
                    columnModel.Pinned = boolVal.Value;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Command to set the column 'Pinned' state.
        /// </summary>
        public static readonly ICommandEx ColumnPinnedCommand = new ShellSelectionRelayCommand(SetColumnPinned, CanSetColumnPinned)
        {
            LabelTitle = LocalizedStrings.HtmlDataGridCommands_ColumnPinnedCommandName,
            UniqueId = "NI.HtmlDataGridCommands:ColumnPinned"
        };

        /// <summary>
        /// Command to indicate the beginning of the aggregates section.
        /// </summary>
        public static readonly ICommandEx ColumnAggregatesHeaderCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop,
        (parameter, host, site) =>
        {
            // This header entry is always hidden yet still reported executable, so it only marks
            // where the aggregates section begins.
            parameter.Visible = false;
            return true;
        })
        {
            UniqueId = "NI.HtmlDataGridCommands:ColumnAggregatesHeaderCommand",
            LabelTitle = string.Empty
        };

        /// <summary>
        /// Aggregates can be toggled only when a column is selected and CanShowAggregates allows
        /// it; otherwise the checkbox is hidden as well as disabled.
        /// </summary>
        private static bool CanSetColumnAggregates(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var columnModel = GetColumnModelFromSelection(selection);
            if (columnModel != null && columnModel.CanShowAggregates())
            {
                parameter.Visible = true;
                ((ICheckableCommandParameter)parameter).IsChecked = columnModel.AggregatesEnabled;
                return true;
            }

            parameter.Visible = false;
            return false;
        }

        private static void SetColumnAggregates(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var columnModel = GetColumnModelFromSelection(selection);
            var boolParam = (ICheckableCommandParameter)parameter;
            bool? boolVal = boolParam.IsChecked;

            if (columnModel != null && boolVal.HasValue)
            {
                using (var transaction = columnModel.TransactionManager.BeginTransaction("Set column aggregates"))
                {
                    // Enabling makes sure an aggregates list exists and holds at least one entry,
                    // creating the list and a first aggregate when needed, all in the same
                    // transaction.
                    if (boolVal.Value == true)
                    {
                        columnModel.AggregatesEnabled = true;

                        var aggregatesList = columnModel.Aggregates;
                        if (aggregatesList == null)
                        {
                            // A missing list is created as a new element and attached to the
                            // column before the emptiness check below reads it.
                            aggregatesList = HtmlDataGridColumnAggregatesModel.Create(ElementCreateInfo.ForNew);
                            columnModel.Aggregates = aggregatesList;
                        }

                        // An existing non-empty list is kept as is, so re-enabling restores the
                        // aggregates configured before.
                        if (!aggregatesList.Aggregates.Any())
                        {
                            var newAggregate = HtmlDataGridColumnAggregateModel.Create(ElementCreateInfo.ForNew);
                            // The new aggregate is given the list before it is added to it, so its
                            // type is chosen against the aggregates already present.
                            newAggregate.InitializeToFirstUnusedAggregateType(aggregatesList);
                            aggregatesList.AddAggregate(newAggregate);
                        }
                    }
                    else
                    {
                        // Disabling only clears the flag; the aggregates list and its entries stay
                        // on the column.
                        columnModel.AggregatesEnabled = false;
                    }

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Command to set whether or not the column has aggregates enabled
        /// </summary>
        public static readonly ICommandEx ColumnAggregatesCommand = new ShellSelectionRelayCommand(SetColumnAggregates, CanSetColumnAggregates)
        {
            LabelTitle = LocalizedStrings.HtmlDataGridCommands_ColumnAggregatesCommandName,
            UniqueId = "NI.HtmlDataGridCommands:ColumnAggregatesCommand"
        };

        /// <summary>
        /// Command to set the column aggregate list configuration.
        /// This command is hidden with the intent to have it shown as an element
        /// in a dropdown configuration button.
        /// </summary>
        public static readonly ICommandEx EditColumnAggregatesCommand = new ShellSelectionRelayCommand(ShellDocumentCommandHelpers.HandleNoop, CanEditColumnAggregates)
        {
            UniqueId = "NI.HtmlDataGridCommands.EditColumnAggregatesCommand",
            LabelTitle = string.Empty
        };

        /// <summary>
        /// Shows the aggregate editor only when a column that can show aggregates already has a
        /// list. It enables the editor only while aggregates are also turned on, so after disabling
        /// aggregates it stays visible but greyed out.
        /// </summary>
        private static bool CanEditColumnAggregates(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var columnModel = GetColumnModelFromSelection(selection);

            if (columnModel != null && columnModel.CanShowAggregates())
            {
                parameter.Visible = columnModel.Aggregates != null;
                return parameter.Visible && columnModel.AggregatesEnabled;
            }

            parameter.Visible = false;
            return false;
        }

        /// <summary>
        /// Offers the three horizontal alignments an aggregate row can take; each choice carries an
        /// SMHorizontalAlignment value and a localized label.
        /// </summary>
        private static readonly ICommandParameter AggregateAlignmentCommandParameter = new ChoiceCommandParameter
        {
            Choices = new[]
            {
                new ChoiceCommandParameterChoice(SMHorizontalAlignment.Left, null, LocalizedStrings.HtmlDataGridCommands_AggregateAlignment_Left),
                new ChoiceCommandParameterChoice(SMHorizontalAlignment.Center, null, LocalizedStrings.HtmlDataGridCommands_AggregateAlignment_Center),
                new ChoiceCommandParameterChoice(SMHorizontalAlignment.Right, null, LocalizedStrings.HtmlDataGridCommands_AggregateAlignment_Right)
            }
        };

        /// <summary>
        /// Command to edit the column aggregate alignment.
        /// This command is hidden with the intent to have it shown as an element
        /// in a dropdown configuration button.
        /// </summary>
        public static readonly ICommandEx AggregateAlignmentCommand = new ShellSelectionRelayCommand(SetAggregateAlignment, CanSetAggregateAlignment)
        {
            UniqueId = "NI.HtmlDataGridCommands.AggregateAlignmentCommand",
            LabelTitle = LocalizedStrings.HtmlDataGridCommands_AggregateAlignmentCommandName
        }.SetParameter(AggregateAlignmentCommandParameter);

        /// <summary>
        /// Visibility depends only on the column and its aggregates list existing. The returned
        /// enabled state mirrors AggregatesEnabled, and Value is set to the list's current
        /// alignment.
        /// </summary>
        private static bool CanSetAggregateAlignment(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The direct cast throws if the parameter is not an IChoiceCommandParameter;
            // AggregateAlignmentCommand is created with the choice parameter defined above.
            var comboboxCommandParameter = (IChoiceCommandParameter)parameter;

            var columnModel = GetColumnModelFromSelection(selection);
            if (columnModel != null && columnModel.CanShowAggregates() && columnModel.Aggregates != null)
            {
                parameter.Visible = true;
                comboboxCommandParameter.Value = columnModel.Aggregates.HorizontalAlignment;
                return columnModel.AggregatesEnabled;
            }

            parameter.Visible = false;
            return false;
        }

        private static void SetAggregateAlignment(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var columnModel = GetColumnModelFromSelection(selection);
            // The enum cast throws if Value is null or not a boxed SMHorizontalAlignment; it runs
            // before the column check.
            var alignment = (SMHorizontalAlignment)((IChoiceCommandParameter)parameter).Value;
            if (columnModel != null)
            {
                // The alignment is written to the column's aggregates list inside a named
                // transaction, making it one undo step.
                using (var transaction = columnModel.TransactionManager.BeginTransaction("Set column aggregate alignment"))
                {
                    columnModel.Aggregates.HorizontalAlignment = alignment;
                    transaction.Commit();
                }
            }
        }
        #endregion Cell Commands
    }
}
