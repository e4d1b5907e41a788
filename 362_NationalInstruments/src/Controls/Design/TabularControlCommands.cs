/*
 * Defines the designer commands for tabular controls: alternating row backgrounds, grid lines, row
 * and column headers, header colours and user column sorting. Each selection-driven command pairs
 * a can-execute callback with an execute callback. The can-execute callback reads the selected
 * TabularControlModel instances to set the command parameter's checked or chosen state. The
 * execute callback writes the new values back inside a transaction. The static fields are created
 * in textual order, and the static constructor runs afterwards to build the grid-lines command
 * from its already initialized choice parameter.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Shell;
using System.Linq;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Compiler;
using PointF = System.Windows.Point;
using SizeF = System.Windows.Size;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Shell;
using NationalInstruments.PanelCommon.Design;

namespace NationalInstruments.Controls.Design
{
	/// <summary>
	/// Container class fo rTabularControl commands
	/// </summary>
	public static class TabularControlCommands
	{
        /// <summary>
        /// Alternating row Background command
        /// </summary>
        public static readonly ICommandEx AlternatingRowBackgroundsCommand = new ShellSelectionRelayCommand(OnAlternateRowBackgrounds, CanAlternateRowBackgrounds)
        {
            LabelTitle = LocalizedStrings.TabularControlCommands_AltRowBackgroundsCommandName,
            UIType = ButtonModes.checkBox.ToString(),
            UniqueId = "NI.TabularControlCommands:AlternatingRowBackgrounds"
        };

        /// <summary>
        /// Applies the checkbox state carried by the parameter to every selected tabular control. A
        /// null IsChecked, or a selection with no tabular controls, leaves the models untouched and
        /// opens no transaction.
        /// </summary>
        private static void OnAlternateRowBackgrounds(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // AsEnumerable keeps this a lazy sequence, so Any, First and the foreach below each
            // enumerate the selection again.
            var dataGridModels = selection.GetSelectedModels<TabularControlModel>().AsEnumerable();
            var checkedState = ((ICheckableCommandParameter)parameter).IsChecked;
            if (dataGridModels.Any() && checkedState.HasValue)
            {
                // A single transaction taken from the first selected model's transaction manager
                // wraps the edits to all selected models, so they commit together.
                using (var tx = dataGridModels.First().TransactionManager.BeginTransaction("Toggle Tabular Control " + TabularControlModel.AlternatingRowBackgroundsSymbol.DisplayName))
                {
                    foreach (var dataGridModel in dataGridModels)
                    {
                        // Only models whose stored value differs are written. With three models
                        // where two are already true and the box is checked true, just the third
                        // is assigned.
                        var currentValue = dataGridModel.ImmediateValueOrDefault<bool>(TabularControlModel.AlternatingRowBackgroundsSymbol);
                        if (checkedState.Value != currentValue)
                        {
                            dataGridModel.AlternatingRowBackgrounds = checkedState.Value;
                        }
                    }
                    // Changes are committed only when this line is reached; an exception in the
                    // loop skips the commit before the using block disposes the transaction.
                    tx.Commit();
                }
            }
        }

        /// <summary>
        /// Hides and disables the command when no tabular control is selected. Otherwise it shows
        /// the command and updates the checkbox from the selection's combined
        /// AlternatingRowBackgrounds state.
        /// </summary>
        private static bool CanAlternateRowBackgrounds(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var dataGridModels = selection.GetSelectedModels<TabularControlModel>().AsEnumerable();
            if (dataGridModels.Any())
            {
                ((ICheckableCommandParameter)parameter).IsChecked = CommandHelpers.GetCheckedState(dataGridModels, tabularControl => tabularControl.AlternatingRowBackgrounds);
                // The parameter is cast unconditionally here, so this command relies on receiving
                // a checkable parameter, unlike the header commands, which test with as.
                parameter.Visible = true; return true;
            }
            else
            {
                parameter.Visible = false; return false;
            }
        }

        /// <summary>
        /// Show grid lines command
        /// </summary>
        public static readonly ICommandEx ShowGridLinesCommand;

        /// <summary>
        /// The four choices pair a GridLinesVisibilityModes value with an image loaded from an
        /// embedded resource and a localized label. They are built once, when the type is
        /// initialized.
        /// </summary>
        private static readonly ICommandParameter ShowGridLinesCommandParameter = new ChoiceCommandParameter
        {
            Choices = new[]
                    {
                        new ChoiceCommandParameterChoice(GridLinesVisibilityModes.None, NineGridParsing.LoadToImage(ResourceHelpers.MakeResourceUri(typeof(TabularControlCommands), "Resources/Gridlines_None.xml")), LocalizedStrings.TabularControlCommands_ShowGridLines_None),
                        new ChoiceCommandParameterChoice(GridLinesVisibilityModes.Horizontal, NineGridParsing.LoadToImage(ResourceHelpers.MakeResourceUri(typeof(TabularControlCommands), "Resources/Gridlines_Horizontal.xml")), LocalizedStrings.TabularControlCommands_ShowGridLines_Horizontal),
                        new ChoiceCommandParameterChoice(GridLinesVisibilityModes.Vertical, NineGridParsing.LoadToImage(ResourceHelpers.MakeResourceUri(typeof(TabularControlCommands), "Resources/Gridlines_Vertical.xml")), LocalizedStrings.TabularControlCommands_ShowGridLines_Vertical),
                        new ChoiceCommandParameterChoice(GridLinesVisibilityModes.All, NineGridParsing.LoadToImage(ResourceHelpers.MakeResourceUri(typeof(TabularControlCommands), "Resources/Gridlines_All.xml")), LocalizedStrings.TabularControlCommands_ShowGridLines_All),
                    }
        };

	    /// <summary>
	    /// The static constructor body runs after all field initializers, so
	    /// ShowGridLinesCommandParameter is already built when SetParameter attaches it here.
	    /// </summary>
	    static TabularControlCommands()
	    {
            ShowGridLinesCommand = new ShellSelectionRelayCommand(HandleShowGridLines, CanShowGridLines)
            {
                UniqueId = "NI.TabularControlCommands:ShowGridLinesCommand",
                LabelTitle = LocalizedStrings.TabularControlCommands_ShowGridLines,
                Weight = .95
            }.SetParameter(ShowGridLinesCommandParameter);
        }

		/// <summary>
		/// Marks which grid-line choice matches the selection and always leaves the command
		/// enabled, even when nothing is selected.
		/// </summary>
		private static bool CanShowGridLines(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
			var hostModels = selection.GetSelectedModels<TabularControlModel>();
            bool? horizontalCheckState = CommandHelpers.GetCheckedState(hostModels, model => model.HorizontalGridLineVisibility == Visibility.Visible);
            bool? verticalCheckState = CommandHelpers.GetCheckedState(hostModels, model => model.VerticalGridLineVisibility == Visibility.Visible);

            // If either the horizontal or the vertical state comes back null, no single choice can
            // describe the selection, so the chosen value is cleared.
            if (horizontalCheckState == null || verticalCheckState == null)
            {
                ChoiceCommandParameter.SetChosen(parameter, null);
            }
            else
            {
                // Each axis maps to its own flag or None. For example, horizontal visible and
                // vertical hidden gives Horizontal | None.
                GridLinesVisibilityModes visibilityHorizontal = horizontalCheckState.Value ? GridLinesVisibilityModes.Horizontal : GridLinesVisibilityModes.None;
                GridLinesVisibilityModes visibilityVertical = verticalCheckState.Value ? GridLinesVisibilityModes.Vertical : GridLinesVisibilityModes.None;
                
                // The two flags are combined with a bitwise OR, so a selection showing both kinds
                // of lines yields Horizontal | Vertical.
                var checkedState = visibilityHorizontal | visibilityVertical;
                ChoiceCommandParameter.SetChosen(parameter, checkedState);
            }

			return true;
		}

        /// <summary>
        /// Decodes the chosen mode into two visibilities and applies the same pair to every
        /// selected model.
        /// </summary>
        private static void HandleShowGridLines(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var models = selection.GetSelectedModels<TabularControlModel>();
            if (models.Any())
            {
                // HasFlag splits the mode back into axes. For example, a mode containing only
                // Vertical gives Collapsed horizontal lines and Visible vertical lines.
                var gridLineState = (GridLinesVisibilityModes)ChoiceCommandParameter.GetChosen(parameter);
                var horizontalGridlineVisibility = BooleanToVisibility(gridLineState.HasFlag(GridLinesVisibilityModes.Horizontal));
                var verticalGridlineVisibility = BooleanToVisibility(gridLineState.HasFlag(GridLinesVisibilityModes.Vertical));

                // Both properties are set in the same element action, so each model receives the
                // horizontal and vertical visibilities together.
                models.TransactOnElements("Set visibility of horizontal & vertical gridlines", model =>
                {
                    model.HorizontalGridLineVisibility = horizontalGridlineVisibility;
                    model.VerticalGridLineVisibility = verticalGridlineVisibility;
                });
            }
        }

        /// <summary>
        /// Show Row Headers command
        /// </summary>
        public static readonly ICommandEx ShowRowHeadersCommand = new ShellSelectionRelayCommand(HandleShowRowHeaders, HandleCanShowRowHeaders)
        {
            LabelTitle = LocalizedStrings.DataGridCommands_ShowRowHeadersCommandName,
            UIType = ButtonModes.checkBox.ToString(),
            UniqueId = "NI.TabularControlCommands:ShowRowHeaderCommand",
            Weight = .55
        };

        /// <summary>
        /// Always returns true; the checkbox is updated only when the parameter is checkable.
        /// </summary>
        private static bool HandleCanShowRowHeaders(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var currentParameter = parameter as ICheckableCommandParameter;
            if (currentParameter != null)
            {
                var hostModels = selection.GetSelectedModels<TabularControlModel>();
                currentParameter.IsChecked = CommandHelpers.GetCheckedState(hostModels, model => model.RowHeaderVisibility == Visibility.Visible);
            }
            return true;
        }
        /// <summary>
        /// Toggles row headers based on the models' current state rather than on the parameter's
        /// checked value.
        /// </summary>
        private static void HandleShowRowHeaders(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var models = selection.GetSelectedModels<TabularControlModel>();
            if (((parameter as ICheckableCommandParameter) != null) && models.Any())
            {
                var currentCheckedState = CommandHelpers.GetCheckedState(models, model => model.RowHeaderVisibility == Visibility.Visible);
                // A null or false combined state counts as not checked. A mixed selection
                // therefore makes every row header Visible, and only an all-visible selection
                // collapses them.
                bool notCurrentCheckedState = !(currentCheckedState.HasValue && currentCheckedState.Value);
                var newVisibility = BooleanToVisibility(notCurrentCheckedState);
                models.TransactOnElements("Set ShowRowHeaders", 
                    model => model.RowHeaderVisibility = newVisibility);
            }
        }

        /// <summary>
        /// Show Column Headers command
        /// </summary>
        public static readonly ICommandEx ShowColumnHeadersCommand = new ShellSelectionRelayCommand(HandleShowColumnHeaders, HandleCanShowColumnHeaders)
        {
            LabelTitle = LocalizedStrings.TabularControlCommands_ShowColumnHeadersCommandName,
            UIType = ButtonModes.checkBox.ToString(),
            UniqueId = "NI.TabularControlCommands:ShowColumnHeaderCommand",
            Weight = .51
        };

        /// <summary>
        /// Mirrors HandleCanShowRowHeaders for column headers: always enabled, with the checkbox
        /// reflecting ColumnHeaderVisibility.
        /// </summary>
        private static bool HandleCanShowColumnHeaders(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var currentParameter = parameter as ICheckableCommandParameter;
            if (currentParameter != null)
            {
                var hostModels = selection.GetSelectedModels<TabularControlModel>();
                currentParameter.IsChecked = CommandHelpers.GetCheckedState(hostModels, model => model.ColumnHeaderVisibility == Visibility.Visible);
            }
            return true;
        }

        /// <summary>
        /// Same toggle rule as the row headers: mixed or hidden becomes Visible on all models, and
        /// all-visible becomes Collapsed. Unlike the row-header handler, this one does not check
        /// the parameter type.
        /// </summary>
        private static void HandleShowColumnHeaders(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var models = selection.GetSelectedModels<TabularControlModel>();
            if (models.Any())
            {
                var currentState = CommandHelpers.GetCheckedState(models, model => model.ColumnHeaderVisibility == Visibility.Visible);

                var isCurrentlyChecked = currentState.HasValue && currentState.Value;
                var newVisibility = BooleanToVisibility(!isCurrentlyChecked);

                models.TransactOnElements("Set ShowColumnHeaders",
                    model => model.ColumnHeaderVisibility = newVisibility);
            }
        }


	    /// <summary>
	    /// Header style group command
	    /// </summary>
	    public static readonly ICommandEx HeaderStyleGroupCommand = new ShellRelayCommand
	    {
	        UniqueId = "NI.TabularControlCommands:HeaderStyleGroupCommand",
            Weight = 0.90
	    };

		/// <summary>
		/// Foreground TextCommand
		/// </summary>
        public static readonly ICommandEx HeaderForegroundTextCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
		{
			UniqueId = "NI.TabularControlCommands:HeaderForegroundTextCommand"
		};

        /// <summary>
        /// This converter must stay declared above HeaderForegroundCommand, because static field
        /// initializers run in textual order and a later declaration would still be null when the
        /// command is constructed.
        /// </summary>
        private static readonly SMColorToSolidColorBrushConverter _colorConverter = new SMColorToSolidColorBrushConverter();

		/// <summary>
		/// Foreground Header Command
		/// </summary>
		public static readonly ICommandEx HeaderForegroundCommand = new PropertySymbolCommand(TabularControlModel.HeaderForegroundSymbol, UIModelPropertySymbolDataModel.GetCreator(), _colorConverter)
		{
			UniqueId = "NI.TabularControlCommands:HeaderForegroundCommand",
            LabelTitle = LocalizedStrings.TabularControlCommands_HeaderForegroundCommandName
		};

		/// <summary>
		/// Background text command
		/// </summary>
        public static readonly ICommandEx HeaderBackgroundTextCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
		{
			UniqueId = "NI.TabularControlCommands:HeaderBackgroundTextCommand"
		};

		/// <summary>
		/// Background Header Command
		/// </summary>
		public static readonly ICommandEx HeaderBackgroundCommand = new ThemeBrushOverrideCommand(TabularControlModel.HeaderBackgroundSymbol, "brush02")
		{
			UniqueId = "NI.TabularControlCommands:HeaderBackgroundCommand",
            LabelTitle = LocalizedStrings.TabularControlCommands_HeaderBackgroundCommandName
		};

        /// <summary>
        /// Allow user to sort columns command
        /// </summary>
        public static readonly ICommandEx CanUserSortColumnsCommand = new ShellSelectionRelayCommand(HandleUserSortColumns, HandleCanUserSortColumns)
        {
            LabelTitle = LocalizedStrings.TabularControlCommands_CanUserSortColumnsCommand,
            UIType = ButtonModes.checkBox.ToString(),
            UniqueId = "NI.TabularControlCommands:CanUserSortColumnsCommand"
        };

        /// <summary>
        /// Disables the command, returning false, when the parameter is not checkable or when any
        /// selected model's direction is Output; in the Output case the checkbox is also forced to
        /// false. With an empty selection, All is true, so the command stays enabled.
        /// </summary>
        private static bool HandleCanUserSortColumns(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var currentParameter = parameter as ICheckableCommandParameter;
            if (currentParameter != null)
            {
                var models = selection.GetSelectedModels<TabularControlModel>();
                if (models.All(model => model.GetDirection() != Directionality.Output))
                {
                    currentParameter.IsChecked = CommandHelpers.GetCheckedState(models, model => model.CanUserSortColumns);
                    return true;
                }
                else
                {
                    currentParameter.IsChecked = false;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the parameter's checked value directly to CanUserSortColumns on every selected
        /// model. Unlike the header commands, it does not invert the current state, and it does
        /// nothing when IsChecked is null.
        /// </summary>
        private static void HandleUserSortColumns(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var models = selection.GetSelectedModels<TabularControlModel>();
            var checkableParameter = parameter as ICheckableCommandParameter;
            if (models.Any() && checkableParameter?.IsChecked != null)
            {
                models.TransactOnElements("Set CanUserSortColumns", model => model.CanUserSortColumns = checkableParameter.IsChecked.Value);
            }
        }

	    /// <summary>
        /// Boolean to visibility conversion method
        /// </summary>
        /// <param name="isChecked">is checked</param>
        /// <returns>Visiblity</returns>
        public static Visibility BooleanToVisibility(bool isChecked)
        {
            // False maps to Collapsed rather than Hidden, so a turned-off header or grid line also
            // gives up its layout space in WPF.
            return isChecked ? Visibility.Visible : Visibility.Collapsed;
        }
	}
}
