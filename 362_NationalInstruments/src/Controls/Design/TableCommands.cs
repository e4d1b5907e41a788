/*
 * Builds the table control's ribbon commands: a data type command, a header-editable checkbox, and
 * the display format and digit groups. Commands meant for the table's element are re-targeted with
 * TransformSelection, so the selection they see holds the element view model of the first selected
 * table, or is empty when there is none. The ShellCommandInstance overloads wrap the re-targeted
 * command in a new instance that keeps the original command parameter. The ICommandEx overloads
 * pick between these paths by the command's runtime type.
 */
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Controls.Design
{
    public static class TableCommands
    {
        /// <summary>
        /// Shared parameter for the data type picker; the filter admits only TableViewModel items,
        /// String is the only custom non-numeric type offered, and browsing for a type definition
        /// is turned off.
        /// </summary>
        public readonly static DataTypeCommandParameter TableTypeCommandParameter = new DataTypeCommandParameter()
        {
            SelectionFilter = (vm) => (vm as TableViewModel) != null,
            ShowFixedPoint = true,
            ShowNumericTypes = true,
            ShowOtherTypes = true,
            CustomOtherTypes = PFTypes.String.ToEnumerable(),
            AllowBrowseForTypeDefinition = false,
        };

        /// <summary>
        /// Its visibility and the Auto choice are decided by CanSetDataType each time the command
        /// is queried.
        /// </summary>
        public readonly static DataTypeCommand TableDataTypeCommand = new DataTypeCommand(CanSetDataType);

        public readonly static ICommandEx IsHeaderEditableCommand = new ShellSelectionRelayCommand(SetIsHeaderEditable, CanSetIsHeaderEditable)
        {
            LabelTitle = LocalizedStrings.TableCommands_IsHeaderEditableCommandName,
            UIType = "checkBox",
            UniqueId = "NI.TableCommands:HeaderIsEditableCommand"
        };

        private static bool CanSetDataType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
		{
            // With numeric tables toggled off, the command is both hidden and disabled, and the
            // parameter's ShowAuto is left untouched.
            if (!FeatureToggles.ControlsDesignFeatureToggles.AreNumericTablesEnabled)
            {
                parameter.Visible = false;
                return false;
            }

			var selectParameter = parameter as DataTypeCommandParameter;
			if (selectParameter != null)
			{
				// Auto is offered only when every selected table is an indicator with a default
				// property binding. For example, a bound indicator plus a control gives Any true,
				// so ShowAuto is false. A selection with no tables gives Any false, so ShowAuto is
				// true.
				selectParameter.ShowAuto = !selection.OfType<TableViewModel>()
													 .Select(vm => (TableModel)vm.Model)
													 .Any(m => m.Directionality != Directionality.Indicator || !m.ToBindable().HasDefaultPropertyBinding());
			}

            return true;
		}

        private static bool CanSetIsHeaderEditable(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var checkableParam = (ICheckableCommandParameter)parameter;
            if (checkableParam != null)
            {
                var models = selection.GetSelectedModels<TableModel>();
                // Combines the IsHeaderEditable values of all selected tables into the single
                // checkbox state shown to the user.
                checkableParam.IsChecked = CommandHelpers.GetCheckedState(models, (model) => model.IsHeaderEditable);
                return true;
            }
            return false;
        }

        private static void SetIsHeaderEditable(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var checkableParam = parameter as ICheckableCommandParameter;
            // The new checkbox value is read once, before the transaction, so every selected table
            // receives the same value; IsChecked must hold a value here, since Nullable.Value
            // throws on null.
            var isChecked = checkableParam.IsChecked.Value;
            // All selected tables change inside one transaction named "change header editability".
            selection.GetSelectedModels<TableModel>().TransactOnElements("change header editability", (model) => model.IsHeaderEditable = isChecked);
        }

        public static void AddDisplayFormatContent(ICommandPresentationContext context)
        {
            context.AddTableElementCommand(LiteralCommands.SetDisplayFormatCommand,
                visualFactory: new ChoiceComboBoxFactory
                { CreateLabel = false });
        }

        public static void AddDisplayDigitsContent(ICommandPresentationContext context)
        {
            // The group's heading is the element-targeted SetDisplayDigitsCommand. Its two
            // children share the width proportionally: an Int32 digit count box using a dynamic
            // range, and a digit type combo offset 5 units to the left.
            using (context.AddGroup(GetCommandForTableElement(LiteralCommands.SetDisplayDigitsCommand),
                new TwoProportionalWidthControlsLayoutFactory { CreateLabel = false }))
            {
                context.AddTableElementCommand(LiteralCommands.SetDigitCountCommand,
                   visualFactory: new NumericTextBoxFactory(PFTypes.Int32) { CreateLabel = false, UseDynamicRange = true });
                context.AddTableElementCommand(LiteralCommands.SetDigitTypeCommand,
                    visualFactory: new ChoiceComboBoxFactory() { CreateLabel = false, Margin = new SMThickness(5, 0, 0, 0) });
            }
        }

        public static ISelectionCommand GetCommandForTableElement(ShellCommandInstance command)
        {
            var selectionCommand = command.Command as ISelectionCommand;
            if (selectionCommand == null)
                return null;

            return GetCommandForTableElement(selectionCommand);
        }

        public static ISelectionCommand GetCommandForTableElement(ISelectionCommand command)
        {
            return command.TransformSelection(
                selection =>
                {
                    // A null element view model becomes an empty selection, so the wrapped command
                    // sees nothing to act on rather than the table itself.
                    var cellViewModel = GetTableElementViewModelFromSelection(selection);
                    if (cellViewModel == null)
                        return Enumerable.Empty<IViewModel>();
                    return cellViewModel.ToEnumerable();
                },
                ignoreCommandToolTips: false);
        }

        // The commands typed as their fields are (ICommandEx): a shell command instance as above, any other as a selection command.
        public static ISelectionCommand GetCommandForTableElement(ICommandEx command)
        {
            return command is ShellCommandInstance instance ? GetCommandForTableElement(instance) : GetCommandForTableElement((ISelectionCommand)command);
        }

        public static IViewModel GetTableElementViewModelFromSelection(IEnumerable<IViewModel> selection)
        {
            // Only the first TableViewModel in the selection counts; any further tables are
            // ignored, and a selection without one yields null.
            var viewModel = selection.OfType<TableViewModel>().FirstOrDefault();
            if (viewModel == null)
                return null;
            var tableElementModel = ((TableModel)viewModel.Model).TableElement;

            // The element model is mapped back to its view model through the table's edit control,
            // which is what lets element commands reach the cell-level settings.
            return viewModel.EditControl.TryGetViewModelForModel(tableElementModel);
        }

        public static void AddTableElementCommand(this ICommandPresentationContext context, ISelectionCommand command, ICommandVisualFactory visualFactory = null)
        {
            context.Add(GetCommandForTableElement(command), visualFactory);
        }

        public static void AddTableElementCommand(this ICommandPresentationContext context, ShellCommandInstance command, ICommandVisualFactory visualFactory = null)
        {
            // The wrapped Command must be an ISelectionCommand, or the cast throws; the original
            // CommandParameter is reused on the new instance.
            context.Add(new ShellCommandInstance(GetCommandForTableElement((ISelectionCommand)command.Command), command.CommandParameter), visualFactory);
        }

        public static void AddTableElementCommand(this ICommandPresentationContext context, ICommandEx command, ICommandVisualFactory visualFactory = null)
        {
            // A ShellCommandInstance keeps its parameter through the overload at 478; any other
            // command must be an ISelectionCommand for the cast to succeed.
            if (command is ShellCommandInstance instance)
                AddTableElementCommand(context, instance, visualFactory);
            else
                AddTableElementCommand(context, (ISelectionCommand)command, visualFactory);
        }
    }
}
