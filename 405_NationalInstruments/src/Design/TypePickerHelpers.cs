using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    // Written new (no part declares them; 309's literals and data accessors, 362's numeric, selector, waveform viewer,
    // table and data grid column view models and 223's variables call them, as statics or as extensions): the pickers of
    // a data type command (DataTypeCommand), which offer the types its DataTypeCommandParameter asks for.

    /// <summary>
    /// Adds the type picker of a data type command to a configuration pane, a drop-down header or a context menu.
    /// </summary>
    public static class TypePickerHelpers
    {
        /// <summary>
        /// Adds the command to a configuration pane as a labelled drop-down of the types it offers.
        /// </summary>
        /// <param name="context">The pane's content.</param>
        /// <param name="dataTypeCommand">The data type command (or an instance of it).</param>
        public static void AddTypePicker(this ICommandPresentationContext context, ICommandEx dataTypeCommand)
        {
            context.Add(dataTypeCommand, TypePickerFactory.ForConfigurationPane);
        }

        /// <summary>
        /// Adds the command to a drop-down's header: the drop-down of the types it offers, without a label of its own.
        /// </summary>
        /// <param name="context">The header's content.</param>
        /// <param name="dataTypeCommand">The data type command (or an instance of it).</param>
        public static void AddDropDownHeaderTypePicker(this ICommandPresentationContext context, ICommandEx dataTypeCommand)
        {
            context.Add(dataTypeCommand, TypePickerFactory.ForDropDownHeader);
        }

        /// <summary>
        /// Adds the command to a context menu: a sub-menu under the command's label with an entry for each type it offers
        /// the selection (nothing when it offers none); an entry runs the command with its type.
        /// </summary>
        /// <param name="args">The context menu's content.</param>
        /// <param name="dataTypeCommand">The data type command (or an instance of it).</param>
        /// <param name="site">The edit site of the selection.</param>
        public static void AddContextMenuTypePicker(this CreateContextMenuRoutedEventArgs args, ICommandEx dataTypeCommand, DocumentEditSite site)
        {
            var command = dataTypeCommand;
            while (command is ShellCommandInstance instance)
            {
                command = instance.Command;
            }
            var typeCommand = command as DataTypeCommand;
            var selection = args.Selection?.ToList() ?? new List<IViewModel>();
            var parameter = new DataTypeCommandParameter();
            if (typeCommand == null || !typeCommand.CanExecute(parameter, selection, site?.Host, site))
            {
                return;
            }
            var items = TypePickerItem.CreateItems(parameter);
            if (items.Count == 0)
            {
                return;
            }
            var menu = new ShellRelayCommand
            {
                LabelTitle = dataTypeCommand.LabelTitle,
                UniqueId = dataTypeCommand.UniqueId + ".ContextMenuTypePicker",
                Weight = dataTypeCommand.Weight
            };
            using (args.AddGroup(menu))
            {
                var weight = 0.0;
                foreach (var item in items)
                {
                    var itemParameter = new DataTypeCommandParameter { SelectionFilter = parameter.SelectionFilter, Value = item.Option };
                    args.Add(new ShellCommandInstance(typeCommand, itemParameter) { LabelTitle = item.Name, Weight = weight });
                    weight += 0.01;
                }
            }
        }
    }

    /// <summary>
    /// Shows a data type command as a <see cref="TypePickerComboBox"/> of the types it offers.
    /// </summary>
    public class TypePickerFactory : VisualFactory
    {
        private static readonly TypePickerFactory _forConfigurationPane = new TypePickerFactory { CreateLabel = true };
        private static readonly TypePickerFactory _forDropDownHeader = new TypePickerFactory { CreateLabel = false };

        /// <summary>Gets the factory of the labelled type pickers of the configuration pane.</summary>
        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPane;

        /// <summary>Gets the factory of the type pickers of drop-down headers (no label of their own).</summary>
        public static ICommandVisualFactory ForDropDownHeader => _forDropDownHeader;

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            return new TypePickerComboBox();
        }

        /// <inheritdoc />
        public override bool CanReuse(ICommandVisualFactory other)
        {
            return base.CanReuse(other) && ((TypePickerFactory)other).CreateLabel == CreateLabel;
        }
    }
}
