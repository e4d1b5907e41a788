using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Design;
using System.Linq;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using NationalInstruments.Shell;

namespace NationalInstruments.Controls.Design
{
	/// <summary>
	/// Contains methods to get commands that are column specific.
	/// </summary>
	public static class DataGridCommandHelpers
	{
		/// <summary>
		/// Gets the command for the specified column.
		/// </summary>
		/// <param name="command">The command.</param>
		public static ISelectionCommand GetCommandForColumn(ShellCommandInstance command)
		{
			var selectionCommand = command.Command as ISelectionCommand;
			if (selectionCommand == null)
				return null;

			return GetCommandForColumn(selectionCommand);
		}

        /// <summary>
        /// Returns a version of the specified command that applies to the column.
        /// </summary>
        /// <remarks>
        /// Use this to take a command (like a <see cref="ContentModelCommand"/> that applies
        /// to any children of a data grid column, and use it for the grid column itself.
        /// </remarks>
        /// <param name="command">The command.</param>
        public static ISelectionCommand GetCommandForColumn(ISelectionCommand command)
		{
            // A selection with no grid, or a grid with no selected column, becomes an empty
            // selection, so the command finds nothing to act on instead of acting on the grid.
            return command.TransformSelection(
                selection =>
                {
                    var columnViewModel = GetColumnViewModelFromSelection(selection);
                    if (columnViewModel == null)
                        return Enumerable.Empty<IViewModel>();
                    return columnViewModel.ToEnumerable();
                },
                ignoreCommandToolTips: false);
		}

        /// <summary>
        /// Gets the command for the column element.
        /// </summary>
        /// <remarks>
        /// This is different from <see cref="GetCommandForColumn(ShellCommandInstance)"/> in that
        /// you want to get the command for the element of the data grid column rather than the
        /// element of the data grid (which would set it for the whole data grid).
        /// </remarks>
        /// <param name="command">A shell command instance.</param>
        public static ISelectionCommand GetCommandForColumnElement(ShellCommandInstance command)
        {
            var selectionCommand = command.Command as ISelectionCommand;
            if (selectionCommand == null)
                return null;

            return GetCommandForColumnElement(selectionCommand);
        }

        /// <summary>
        /// Returns a version of the specified command that applies to the column element.
        /// </summary>
        /// <remarks>
        /// This is different from <see cref="GetCommandForColumn(ISelectionCommand)"/> in that
        /// you want to get the command for the element of the data grid column rather than the
        /// element of the data grid (which would set it for the whole data grid).
        /// </remarks>
        /// <param name="command">The command.</param>
        public static ISelectionCommand GetCommandForColumnElement(ISelectionCommand command)
        {
            return command.TransformSelection(
                selection =>
                {
                    var cellViewModel = GetColumnElementViewModelFromSelection(selection);
                    if (cellViewModel == null)
                        return Enumerable.Empty<IViewModel>();
                    return cellViewModel.ToEnumerable();
                },
                ignoreCommandToolTips: false);
        }

        /// <summary>
        /// Returns a version of the specified command (typed as the command fields are) that applies to the column:
        /// a shell command instance as <see cref="GetCommandForColumn(ShellCommandInstance)"/>, any other as a selection command.
        /// </summary>
        /// <param name="command">The command.</param>
        public static ISelectionCommand GetCommandForColumn(this ICommandEx command)
        {
            return command is ShellCommandInstance instance ? GetCommandForColumn(instance) : GetCommandForColumn((ISelectionCommand)command);
        }

        /// <summary>
        /// Returns a version of the specified command (typed as the command fields are) that applies to the column element.
        /// </summary>
        /// <param name="command">The command.</param>
        public static ISelectionCommand GetCommandForColumnElement(this ICommandEx command)
        {
            return command is ShellCommandInstance instance ? GetCommandForColumnElement(instance) : GetCommandForColumnElement((ISelectionCommand)command);
        }

        /// <summary>
        /// Gets the column view model from a selection of view models.
        /// </summary>
        /// <param name="selection">The selection.</param>
        public static LVDataGridColumnViewModel GetColumnViewModelFromSelection(IEnumerable<IViewModel> selection)
		{
            // Only the first data grid in the selection is used; other selected grids are ignored.
            var viewModel = selection.OfType<LVDataGridViewModelBase>().FirstOrDefault();
            if (viewModel == null)
                return null;

            return viewModel.SelectedColumnViewModel;
        }

        /// <summary>
        /// Gets the view model corresponding to the column element view model from a selection of view models.
        /// </summary>
        /// <param name="selection">The selection.</param>
        public static IViewModel GetColumnElementViewModelFromSelection(IEnumerable<IViewModel> selection)
        {
            var columnViewModel = GetColumnViewModelFromSelection(selection);
            var columnElementModel = columnViewModel?.ColumnElementModel;

            // This check comes after the null-conditional read so that a missing column returns
            // null before EditControl is touched.
            if (columnViewModel == null)
                return null;

            // The element model may have no view model in the edit control yet; whatever
            // TryGetViewModelForModel returns is passed back unchanged.
            return columnViewModel.EditControl.TryGetViewModelForModel(columnElementModel);
        }

        /// <summary>
        /// Adds the specified command to the context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="command">The command.</param>
        /// <param name="visualFactory">The visual factory.</param>
        public static void AddColumnCommand(this ICommandPresentationContext context, ISelectionCommand command, ICommandVisualFactory visualFactory = null)
		{
			context.Add(GetCommandForColumn(command), visualFactory);
		}

		/// <summary>
		/// Adds the specified command to the context.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="command">The command.</param>
		/// <param name="visualFactory">The visual factory.</param>
		public static void AddColumnCommand(this ICommandPresentationContext context, ShellCommandInstance command, ICommandVisualFactory visualFactory = null)
		{
            // The cast throws when the shell command is not an ISelectionCommand, unlike
            // GetCommandForColumn(ShellCommandInstance), which returns null. The original command
            // parameter is kept so its state carries over to the column command.
            context.Add(new ShellCommandInstance(GetCommandForColumn((ISelectionCommand)command.Command), command.CommandParameter), visualFactory);
		}

        /// <summary>
        /// Adds the specified command to the context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="command">The command.</param>
        /// <param name="visualFactory">The visual factory.</param>
        public static void AddColumnElementCommand(this ICommandPresentationContext context, ISelectionCommand command, ICommandVisualFactory visualFactory = null)
        {
            context.Add(GetCommandForColumnElement(command), visualFactory);
        }

        /// <summary>
        /// Adds the specified command to the context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="command">The command.</param>
        /// <param name="visualFactory">The visual factory.</param>
        public static void AddColumnElementCommand(this ICommandPresentationContext context, ShellCommandInstance command, ICommandVisualFactory visualFactory = null)
        {
            // As with AddColumnCommand, the cast throws for a command that is not a selection
            // command.
            context.Add(new ShellCommandInstance(GetCommandForColumnElement((ISelectionCommand)command.Command), command.CommandParameter), visualFactory);
        }

        /// <summary>
        /// Adds the specified command (typed as the command fields are) to the context, for the column.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="command">A shell command instance or a selection command.</param>
        /// <param name="visualFactory">The visual factory.</param>
        public static void AddColumnCommand(this ICommandPresentationContext context, ICommandEx command, ICommandVisualFactory visualFactory = null)
        {
            if (command is ShellCommandInstance instance)
                AddColumnCommand(context, instance, visualFactory);
            else
                AddColumnCommand(context, (ISelectionCommand)command, visualFactory);
        }

        /// <summary>
        /// Adds the specified command (typed as the command fields are) to the context, for the column element.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="command">A shell command instance or a selection command.</param>
        /// <param name="visualFactory">The visual factory.</param>
        public static void AddColumnElementCommand(this ICommandPresentationContext context, ICommandEx command, ICommandVisualFactory visualFactory = null)
        {
            if (command is ShellCommandInstance instance)
                AddColumnElementCommand(context, instance, visualFactory);
            else
                AddColumnElementCommand(context, (ISelectionCommand)command, visualFactory);
        }
    }
}
