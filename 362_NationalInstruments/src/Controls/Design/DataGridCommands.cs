using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace NationalInstruments.Controls.Design
{
    ///<summary>
    ///Contains the DataGrid commands and their handlers.
    ///</summary>
    public static class DataGridCommands
    {
        /// <summary>
        /// Gets the element of the selected column of the first data grid in the selection (the model its cells show),
        /// or null when no column is selected.
        /// </summary>
        /// <param name="selection">The selection.</param>
        public static Element GetColumnElementFromSelection(IEnumerable<IViewModel> selection)
        {
            return DataGridCommandHelpers.GetColumnViewModelFromSelection(selection)?.ColumnElementModel;
        }

        ///<summary>
        ///The command paramter for the Data Grid editor command
        ///</summary>
        public static readonly ICommandParameter EditDataGridColumnsCommandParameter = new ItemsEnumerableCommandParameter{Items = LVDataGridModel.LVDataGridColumnTypes};

        ///<summary>
        ///The DataGrid editor shell command instance
        ///</summary>
        public static readonly ICommandEx EditDataGridColumnsCommand = new ShellCommandInstance(
            new ShellRelayCommand { UniqueId = "NI.DataGridCommands.EditDataGridColumnsCommand" },
            EditDataGridColumnsCommandParameter);

        ///<summary>
        ///The DataGrid column width handler command instance
        ///</summary>
        public static readonly ICommandEx EditDataGridColumnWidthsCommand = new ShellCommandInstance(
            new ShellRelayCommand { UniqueId = "NI.DataGridCommands.EditDataGridColumnWidthsCommand", Weight = 0.6 });

        ///<summary>
        ///LockColumnSeparatorsCommand checkbox button for the Visual Appearance group
        ///</summary>
        public static readonly ICommandEx LockColumnSeparatorsCommand = new ShellSelectionRelayCommand(HandleLockColumnSeparators, HandleCanLockColumnSeparators)
        {
            LabelTitle = LocalizedStrings.DataGridCommands_LockColumnSeparatorsCommandName,
            UIType = "checkBox",
            UniqueId = "NI.DataGridCommands:LockColumnSeparatorsCommand",
            Weight = 0.6
        };
        
        /// <summary>
        /// Command to determine if the column seperators lock state can be changed
        /// </summary>
        private static bool HandleCanLockColumnSeparators(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var checkableParameter = parameter as ICheckableCommandParameter;
            var dataGridModelBases = selection.GetSelectedModels<LVDataGridModelBase>();
            if (checkableParameter != null)
            {
                // The shared helper derives one state from every selected grid, so a selection
                // where some grids are locked and some are not can show as mixed.
                checkableParameter.IsChecked = CommandHelpers.GetCheckedState(dataGridModelBases, model => model.ColumnSeparatorLocked);
            }
            // Always enabled; the method only refreshes the checkbox state.
            return true;
        }

        // Handler for LockColumnSeparatorsCommand
        private static void HandleLockColumnSeparators(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var models = selection.GetSelectedModels<LVDataGridModelBase>();
            var checkableParameter = parameter as ICheckableCommandParameter;
            // IsChecked is read with .Value, so this handler expects a checkable parameter with a
            // definite state; an indeterminate checkbox or a non-checkable parameter would throw.
            var isChecked = checkableParameter.IsChecked.Value;
            // With no data grid in the selection no transaction is opened, so an empty selection
            // leaves no undo entry behind.
            if (models.Any())
            {
                models.TransactOnElements("change the columns sepatators lock state", model =>
                {
                    model.ColumnSeparatorLocked = isChecked;
                });
            }

        }
        /// <summary>
        ///A group command containing the commands used to set the column width. It only contains one command by default, but it can be overridden to include more commands.
        /// </summary>
        public static readonly ICommandEx SetDataGridColumnWidthGroupCommand = new ShellSelectionRelayCommand(null)
        {
            LabelTitle = LocalizedStrings.DataGridCommands_SetColumnWidthCommandName,
            UniqueId = "NI.DataGridCommands:SetDataGridColumnWidthGroupCommand",
            Weight = 0.7,
        };

        /// <summary>
        ///Add all column width related commands into the context.
        /// </summary>
        public static void AddDataGridColumnWidthCommands(this ICommandPresentationContext context)
        {
            using (context.AddGroup(SetDataGridColumnWidthGroupCommand))
            {
                // The stretch option combo box is always added, unlike the width editor below, and
                // applies to every selected grid at once.
                context.Add(ColumnWidthStretchOptionCommand, new ChoiceComboBoxFactory { CreateLabel = true, Margin = new SMThickness(0f, 0f, 5f, 0f) });
                
                // Add the command that allows the user to edit individual column widths. The command is only enabled for single selection.
                if (context.Selection.HasExactly(1))
                {
                    // Per-column widths belong to one grid, so the editor only appears when
                    // exactly one item is selected.
                    context.Add(EditDataGridColumnWidthsCommand, Design.DataGridColumnWidthsEditorVisualFactory.ForConfigurationPane);
                }
                context.Add(LockColumnSeparatorsCommand, CheckBoxFactory.ForConfigurationPane);
            }
        }

        // Possible choices for column width stretch option
        private static readonly ChoiceCommandParameterChoice[] _columnWidthStretchOptionChoices = new[]
        {
            new ChoiceCommandParameterChoice(DataGridColumnSizeMode.Single, (ImageSource)null, LocalizedStrings.DataGridCommands_ColumnWidthStretchOptionSingle),
            new ChoiceCommandParameterChoice(DataGridColumnSizeMode.All, (ImageSource)null, LocalizedStrings.DataGridCommands_ColumnWidthStretchOptionAll),
            new ChoiceCommandParameterChoice(DataGridColumnSizeMode.None, (ImageSource)null, LocalizedStrings.DataGridCommands_ColumnWidthStretchOptionNone),
        };

        // Command to populate the combo box
        private static bool CanSetColumnWidthStretchOption(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var listOptions = new List<ChoiceCommandParameterChoice>(_columnWidthStretchOptionChoices);
            ChoiceCommandParameter choiceParameter = (ChoiceCommandParameter)parameter;
            var choices = choiceParameter.Choices;

            // Choices are replaced only when they differ from the fixed list, so repeated
            // CanExecute polls do not reassign the same items and make the combo box rebuild.
            if (choices == null || !choices.SequenceEqual(listOptions))
            {
                choiceParameter.Choices = listOptions;
            }

            var dataGridModels = selection.GetSelectedModels<LVDataGridModelBase>();

            if (dataGridModels.Any())
            {
                // Every selected grid is compared to the first one's mode. If all agree, that mode
                // is shown; if any differ, Chosen is null so the combo box shows no value instead
                // of a misleading one.
                DataGridColumnSizeMode firstSizeOption = dataGridModels.First().ColumnSizeMode;

                choiceParameter.Chosen =
                    dataGridModels.All(m => m.ColumnSizeMode == firstSizeOption)
                        ? firstSizeOption
                        : (object)null;
            }
            return true;
        }

        // Command to handle the changing of the options in the dropdown
        private static void SetColumnWidthStretchOption(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var models = selection.GetSelectedModels<LVDataGridModelBase>();
            ChoiceCommandParameter comboBoxParameter = (ChoiceCommandParameter)parameter;
            // Chosen must hold a DataGridColumnSizeMode here; a null Chosen, as set for a mixed
            // selection, would make this unboxing cast throw.
            DataGridColumnSizeMode columnSizeOption = (DataGridColumnSizeMode)comboBoxParameter.Chosen;

            models.TransactOnElements("Set Column Width Stretch Option", model =>
            {
                // Only grids whose mode actually differs are written, so grids already at the
                // chosen mode get no redundant property change inside the transaction.
                if (model.ColumnSizeMode != columnSizeOption)
                {
                    model.ColumnSizeMode = columnSizeOption;
                }
            });
        }

        // The column width stretch option combo box command instance
        /// <summary>
        /// The column width stretch option command that appears as a combo box
        /// </summary>
        public static readonly ICommandEx ColumnWidthStretchOptionCommand = new ShellCommandInstance(new ShellSelectionRelayCommand(SetColumnWidthStretchOption, CanSetColumnWidthStretchOption)
        {
            LabelTitle = LocalizedStrings.DataGridCommands_ColumnWidthStretchOptionCommandName,
            UniqueId = "NI.DataGridCommands:ColumnWidthStretchOptionCommand",
            Weight = 0.6,
        });

        /// <summary>
        ///A group command containing the commands used to set the column header attributes. It only contains one command by default, but it can be overridden to include more commands.
        /// </summary>
        public static readonly ICommandEx ColumnHeaderGroupCommand = new ShellRelayCommand(null, null)
        {
            UniqueId = "NI.DataGridCommands:ColumHeaderGroupCommand",
        };

        #region Single Column Commands
        /// <summary>
        /// Command to set the selected column's name to be used as the label for the text box.
        /// </summary>
        public static readonly ICommandEx ColumnNameCommand = new ShellSelectionRelayCommand(null, CanExecuteColumnName)
        {
            UniqueId = "NI.DataGridCommands:ColumnNameCommand",
            LabelTitle = LocalizedStrings.DataGridCommands_ColumnNameCommandName,
        };

        // Command to set the selected column's name to be used as the label for the text box.
        private static bool CanExecuteColumnName(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var textParameter = parameter as TextCommandParameter;
            if (textParameter != null)
            {
                // Only the first selected item is read, and it must be an LVDataGridViewModel;
                // otherwise the text is left as it was. First() throws on an empty selection.
                LVDataGridViewModel dataGridViewModel = selection.First() as LVDataGridViewModel;
                LVDataGridColumnModel selectedColumnModel = dataGridViewModel?.SelectedColumn;
                if (selectedColumnModel != null)
                {
                    textParameter.Text = selectedColumnModel.Header;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Command to determine the column type of the column and set it to be used as the label for the combo box.
        /// </summary>
        public static readonly ICommandEx ColumnTypeCommand = new ShellSelectionRelayCommand(null, CanExecuteColumnType)
        {
            UniqueId = "NI.DataGridCommands:ColumnTypeCommand",
            LabelTitle = LocalizedStrings.DataGridCommands_ColumnTypeCommandName,
        };

        // Command to set the selected column's type to be used as the label for the combo box.
        private static bool CanExecuteColumnType(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var textParameter = parameter as TextCommandParameter;
            if (textParameter != null)
            {
                // The label is looked up by matching the column element's exact runtime type
                // against each registered column type. A subclass of an ElementType would not
                // match, and the first match wins.
                var dataGridViewModel = selection.First() as LVDataGridViewModel;
                var dataGridModel = dataGridViewModel?.Model as LVDataGridModel;
                var selectedColumnModel = dataGridViewModel?.SelectedColumn;
                if (selectedColumnModel != null && dataGridModel != null)
                {
                    foreach (DataGridColumnType columnType in dataGridModel.DataGridColumnTypes)
                    {
                        if (selectedColumnModel.ColumnElement.GetType() == columnType.ElementType)
                        {
                            textParameter.Text = columnType.Label;
                            break;
                        }
                    }
                }
            }

            // Always enabled; with no matching type the text keeps its previous value.
            return true;
        }

        /// <summary>
        /// The command to set the font style (normal, italic, bold) for the selected column.
        /// </summary>
        public static readonly ICommandEx FontStyleFullSupportedCommand =
            new FontStyleCommand(SetFontStyle, CanSetFontStyle)
            {
                UniqueId = "NI.ContentFontSettingCommand:FontStyleFullSupportedCommand",
            };

        /// <summary>
        /// Adds the commands used to configure the font style and size for the datagrid columns.
        /// This method creates the Visual Appearance Group if it does not already exist and adds the font editor commands to it.
        /// </summary>
        /// <param name="context">The ICommandPresentationContext that the commands for the font editors are added to.</param>
        /// <param name="supportedFontStyles">The font styles supported by the columns, which determine the font style command that is used.</param>
        public static void AddFontCommands(ICommandPresentationContext context, SMFontStyles supportedFontStyles)
        {
            using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
            {
                using (context.AddGroup(ContentFontSettingCommand.ContentFontSubgroupCommand))
                {
                    // By default this designer uses FontStyleFullSupportedCommand, whose supported values contain the bold, italic, and plain text options
                    ICommandEx commandForStyle = FontStyleFullSupportedCommand;
                    // Only an exact Italic|Bold set switches to the shared content font style
                    // command. Any other combination, including Italic or Bold alone, keeps the
                    // full-support command.
                    if (supportedFontStyles == (SMFontStyles.Italic | SMFontStyles.Bold))
                    {
                        commandForStyle = ContentFontSettingCommand.UIComponentModelContentFontStyleCommand;
                    }
                    // Each font command is wrapped with GetCommandForColumn so it acts on the
                    // selected column rather than on the grid itself.
                    FontEditorHelpers.AddFontEditor(context,
                        ContentFontSettingCommand.UIComponentModelContentFontFamilyCommand.GetCommandForColumn(),
                        ContentFontSettingCommand.UIComponentModelContentFontSizeCommand.GetCommandForColumn(),
                        ((ISelectionCommand)commandForStyle).GetCommandForColumn()
                    );
                }
            }
        }

        // Command to set the font style on the selected models.
        private static void SetFontStyle(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var uiComponentModels = selection.GetSelectedModels<UIComponentModel>();
            // The final true passes a column-specific mode to the shared helper, matching the call
            // in CanSetFontStyle so that setting a style and enabling it agree.
            ContentFontSettingCommand.SetFontStyleOnUIComponentModels(parameter, uiComponentModels, true);
        }

        private static bool CanSetFontStyle(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var uiComponentModels = selection.GetSelectedModels<UIComponentModel>();
            return ContentFontSettingCommand.CanSetFontStyleOnUIComponentModels(parameter, uiComponentModels, true);
        }

        /// <summary>
        /// The command that creates the isReadOnly checkbox that appears in the configuration pane
        /// </summary>
        public static readonly ICommandEx ColumnIsReadOnlyCommand = new ShellSelectionRelayCommand(SetIsReadOnly, CanSetIsReadOnly)
        {
            LabelTitle = LocalizedStrings.DataGridCommands_ColumnIsReadOnlyCommandName,
            UIType = "checkBox",
            UniqueId = "NI.DataGridCommands:ColumnIsReadOnlyCommand",
        };

        // Command to determine the layout and enabelment of the is read only check box
        private static bool CanSetIsReadOnly(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            // The checkbox reflects only the first selected column. The option is enabled only
            // when the owning grid's Directionality is not Output; when no column is selected it stays
            // enabled without changing the value.
            var model = selection.FirstOrDefault()?.Model as LVDataGridColumnModel;
            if (model != null)
            {
                ((CheckableCommandParameter)parameter).Value = model.IsReadOnly;
                return model.DataGridOwner.Directionality != Directionality.Output;
            }
            return true;
        }

        // Command to set the read only property on a column model
        private static void SetIsReadOnly(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            // Only the first selected column is changed. This assumes the command runs only while
            // CanSetIsReadOnly found a column, because a null model would throw on the transaction
            // below.
            var model = selection.FirstOrDefault()?.Model as LVDataGridColumnModel;
            using (var transaction = model.TransactionManager.BeginTransaction("Set column read only"))
            {
                // Value is unboxed directly to bool, so a null (indeterminate) value throws here.
                model.IsReadOnly = (bool)((CheckableCommandParameter)parameter).Value;
                transaction.Commit();
            }
        }

        /// <summary>
        /// Numeric datatype combo box command
        /// </summary>
        public static readonly DataTypeCommand NumericTextBoxDataTypeCommand = new DataTypeCommand((parameter, selection, host, site) =>
        {
            var dtp = parameter as DataTypeCommandParameter;
            if (dtp != null)
            {
                var viewModel = DataGridCommandHelpers.GetColumnElementViewModelFromSelection(selection) as NumericControlViewModel;
                // Numeric types are shown even when the column element is not a
                // NumericControlViewModel; only the fixed-point entry depends on the model.
                dtp.ShowNumericTypes = true;
                // Fixed point is offered only when the column's element is a numeric control model
                // that supports it; any other element falls back to false.
                dtp.ShowFixedPoint = (viewModel?.Model as NumericControlModel)?.SupportsFixedPoint ?? false;
            }
            return true;
        });

        /// <summary>
        /// Command to show the editor for the DataGridColumnItems typeconverter property
        /// </summary>
        internal static ISelectionCommand DataGridColumnItemsEditorCommand = new ShellSelectionRelayCommand(null, null)
        {
            UniqueId = "NI.DataGridCommands.DataGridColumnItemsEditorCommand"
        };

        /// <summary>
        /// The command paramter for the ring selector's DataType combo box
        /// </summary>
        private static readonly DataTypeCommandParameter RingSelectorDataTypeCommandParameter =
            new DataTypeCommandParameter()
            {
                ShowNumericTypes = true,
                ShowFixedPoint = false,
                CustomNumericTypes = new List<ValriTor>()
                    {
                        PFTypes.UInt64,
                        PFTypes.UInt32,
                        PFTypes.UInt16,
                        PFTypes.UInt8,
                        PFTypes.Int64,
                        PFTypes.Int32,
                        PFTypes.Int16,
                        PFTypes.Int8,
                        PFTypes.Double,
                        PFTypes.Single
                    }
            };

        /// <summary>
        /// The command paramter for the ring selector's DataType combo box
        /// </summary>
        public static readonly ICommandEx RingSelectorDataTypeCommand = new ShellCommandInstance(
            new DataTypeCommand()).SetParameter(RingSelectorDataTypeCommandParameter);

        /// <summary>
        /// The command paramter for the enumerated selector's DataType combo box
        /// </summary>
        private static readonly DataTypeCommandParameter EnumSelectorDataTypeCommandParameter =
            new DataTypeCommandParameter()
            {
                ShowNumericTypes = true,
                ShowFixedPoint = false,
                CustomNumericTypes = new List<ValriTor>()
                    {
                        PFTypes.UInt8,
                        PFTypes.UInt16,
                        PFTypes.UInt32,
                    }
            };

        /// <summary>
        /// The command paramter for the enumerated selector's DataType combo box
        /// </summary>
        public static readonly ICommandEx EnumSelectorDataTypeCommand = new ShellCommandInstance(
            new DataTypeCommand()).SetParameter(EnumSelectorDataTypeCommandParameter);

        /// <summary>
        /// The command to show and hide text on the status indicator column
        /// </summary>
        public static readonly ISelectionCommand DisplayStatusIndicatorTextCommand =
            new ShellSelectionRelayCommand(HandleDisplayStatusText, CanDisplayStatusText)
            {
                LabelTitle = LocalizedStrings.StatusIndicatorCommands_DisplayStatusTextCommandName,
                UIType = "checkBox",
                UniqueId = "NI.DataGridCommands:DisplayStatusTextCommand"
            };

        /// <summary>
        /// Handles specific logic for the DisplayStatusText Command
        /// </summary>
        private static void HandleDisplayStatusText(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            NationalInstruments.Composition.ICompositionHost host,
            DocumentEditSite site)
        {
            // A parameter that is not checkable, or has no checked state, counts as checked, so
            // the text is shown (Visible) by default rather than Collapsed.
            SMVisibility textVisibility = CheckableCommandParameter.IsCheckedOrDefault(parameter, true) ? SMVisibility.Visible : SMVisibility.Collapsed;
            // Only the first column view model in the selection is used; if it is absent or its
            // element is not a StatusIndicatorModel, statusIndicatorModel is null and the
            // transaction below cannot start.
            var statusIndicatorModel = ((LVDataGridColumnModel)selection.OfType<LVDataGridColumnViewModel>().FirstOrDefault()?.Model)?.ColumnElement as StatusIndicatorModel;
            using (var transaction = statusIndicatorModel.TransactionManager.BeginTransaction("Set TextVisibility on StatusIndicator"))
            {
                statusIndicatorModel.TextVisibility = textVisibility;
                transaction.Commit();
            }
        }

        /// <summary>
        ///Determine current value of TextVisibility property
        /// </summary>
        private static bool CanDisplayStatusText(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            // Same lookup as the handler, but null-tolerant: with no status indicator column
            // selected, the checkbox simply reads as unchecked.
            var statusIndicatorModel = ((LVDataGridColumnModel)selection.OfType<LVDataGridColumnViewModel>().FirstOrDefault()?.Model)?.ColumnElement as StatusIndicatorModel;
            var textVisibility = statusIndicatorModel?.TextVisibility;
            ICheckableCommandParameter isChecked = (ICheckableCommandParameter)parameter;
            // textVisibility is a nullable value here, so a null model compares as not Visible and
            // leaves the box unchecked instead of failing.
            isChecked.IsChecked = textVisibility == SMVisibility.Visible;
            return true;
        }

        /// <summary>
        /// The command for the values of the status indicator column
        /// </summary>
        public static readonly ICommandEx StatusIndicatorValuesCommand = new ShellCommandInstance(
            new ShellRelayCommand { UniqueId = "NI.DataGridCommands.StatusIndicatorValuesCommand" });

        /// <summary>
        /// The command to show the popup that sets the column's DisplayFormat property
        /// </summary>
        public static void AddDisplayFormatContent(ICommandPresentationContext context)
        {
            // The display format command is redirected to the column's element, so it edits the
            // element's property rather than the grid's.
            context.AddColumnElementCommand(LiteralCommands.SetDisplayFormatCommand, new ChoiceComboBoxFactory { CreateLabel = false });
        }

        /// <summary>
        /// The command to show the numeric text box for setting the column's DisplayDigits property
        /// </summary>
        public static void AddDisplayDigitsContent(ICommandPresentationContext context)
        {
            using (context.AddGroup(LiteralCommands.SetDisplayDigitsCommand.GetCommandForColumnElement(), new TwoProportionalWidthControlsLayoutFactory { CreateLabel = false }))
            {
                // The Int32 box uses a dynamic range, so its limits come from the command instead
                // of from fixed bounds here.
                context.AddColumnElementCommand(LiteralCommands.SetDigitCountCommand, new NumericTextBoxFactory(PFTypes.Int32) { CreateLabel = false, UseDynamicRange = true });
                // The left margin of 5 separates the digit type combo box from the count box
                // within the two-column layout.
                context.AddColumnElementCommand(LiteralCommands.SetDigitTypeCommand, new ChoiceComboBoxFactory { CreateLabel = false, Margin = new SMThickness(5, 0, 0, 0) });
            }
        }

        /// <summary>
        /// The command to show the text box for setting the column's UnitAnnotation property
        /// </summary>
        public static void AddUnitAnnotationContent(ICommandPresentationContext context)
        {
            context.AddColumnElementCommand(LiteralCommands.UnitAnnotationCommand, TextBoxFactory.ForConfigurationPane);
        }

        /// <summary>
        /// The command to show the checkbox that sets the column's ShowScale property
        /// </summary>
        public static void AddSliderScaleContent(ICommandPresentationContext context)
        {
            using (context.AddGroup(ConfigurationPaneCommands.ScaleGroupCommand))
            {
                // All scale commands target the column element and are grouped under the shared
                // scale group.
                context.AddColumnElementCommand(NumericDesignerCommands.ShowScaleCommand, CheckBoxFactory.ForConfigurationPane);
                context.AddColumnElementCommand(NumericDesignerCommands.ScaleLabelsCommandInstance, ChoiceRadioGroupFactory.ForConfigurationPane);
                context.AddColumnElementCommand(NumericDesignerCommands.ScaleTickMarksCommandInstance, ChoiceRadioGroupFactory.ForConfigurationPane);
            }
        }
        #endregion Single Column Commands
    }
}
