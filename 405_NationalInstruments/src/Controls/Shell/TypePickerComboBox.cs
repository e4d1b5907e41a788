using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// The drop-down of a data type command (<see cref="DataTypeCommand"/>; written new, 405's type pickers show it): as a
    /// command source its parameter is a <see cref="DataTypeCommandParameter"/>; when the drop-down opens, the command's
    /// can-execute handler configures the parameter for the selection and the types the parameter offers are listed;
    /// choosing one executes the command with it.
    /// </summary>
    public class TypePickerComboBox : ComboBox, ICommandSourceEx
    {
        /// <summary>
        /// Identifies the Command property.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = ShellCommandSourceProperties.CommandProperty.AddOwner(typeof(TypePickerComboBox));

        /// <summary>
        /// Identifies the CommandParameter property.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty = ShellCommandSourceProperties.CommandParameterProperty.AddOwner(typeof(TypePickerComboBox));

        /// <summary>
        /// Identifies the CommandTarget property.
        /// </summary>
        public static readonly DependencyProperty CommandTargetProperty = ShellCommandSourceProperties.CommandTargetProperty.AddOwner(typeof(TypePickerComboBox));

        private bool _refreshing;

        /// <summary>
        /// Initializes a new instance of the <see cref="TypePickerComboBox"/> class, with an empty data type parameter.
        /// </summary>
        public TypePickerComboBox()
        {
            CommandParameter = new DataTypeCommandParameter();
            DisplayMemberPath = nameof(TypePickerItem.Name);
        }

        /// <summary>
        /// Gets or sets the data type command.
        /// </summary>
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the data type parameter: the types it offers are the items, its value the chosen type.
        /// </summary>
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>
        /// Gets or sets the command target.
        /// </summary>
        public IInputElement CommandTarget
        {
            get { return (IInputElement)GetValue(CommandTargetProperty); }
            set { SetValue(CommandTargetProperty, value); }
        }

        /// <summary>
        /// Lists the types the command offers the selection now (none when it can't run).
        /// </summary>
        public void RefreshOptions()
        {
            var parameter = CommandParameter as DataTypeCommandParameter;
            _refreshing = true;
            try
            {
                ItemsSource = parameter != null && Command != null && Command.CanExecute(parameter)
                    ? TypePickerItem.CreateItems(parameter)
                    : null;
            }
            finally
            {
                _refreshing = false;
            }
        }

        /// <inheritdoc />
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == CommandProperty)
            {
                BaseCommandParameter.HandleCommandChanged(this, e);
                RefreshOptions();
            }
            else if (e.Property == CommandParameterProperty)
            {
                BaseCommandParameter.HandleCommandParameterChanged(this, e);
            }
        }

        /// <inheritdoc />
        protected override void OnDropDownOpened(System.EventArgs e)
        {
            RefreshOptions();
            base.OnDropDownOpened(e);
        }

        /// <inheritdoc />
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            var item = SelectedItem as TypePickerItem;
            var parameter = CommandParameter as DataTypeCommandParameter;
            if (_refreshing || item == null || parameter == null || Command == null)
            {
                return;
            }
            parameter.Value = item.Option;
            if (Command.CanExecute(parameter))
            {
                Command.Execute(parameter);
            }
        }
    }

    /// <summary>
    /// A type a data type command offers, with the name a picker shows for it.
    /// </summary>
    public class TypePickerItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TypePickerItem"/> class.
        /// </summary>
        /// <param name="option">The offered type.</param>
        /// <param name="name">The name shown for it.</param>
        public TypePickerItem(DataTypeOption option, string name)
        {
            Option = option;
            Name = name;
        }

        /// <summary>Gets the offered type.</summary>
        public DataTypeOption Option { get; }

        /// <summary>Gets the name shown for the type.</summary>
        public string Name { get; }

        /// <summary>
        /// Returns the types a configured data type parameter offers, in its order: the auto option is named by its tool
        /// tip (the adapt-to-type text the command's handler gives), a data type by its name.
        /// </summary>
        /// <param name="parameter">The parameter, configured by the command's can-execute handler.</param>
        /// <returns>The items.</returns>
        public static System.Collections.Generic.List<TypePickerItem> CreateItems(DataTypeCommandParameter parameter)
        {
            var items = new System.Collections.Generic.List<TypePickerItem>();
            foreach (var option in parameter.CreateOptions())
            {
                var auto = option as AutoDataTypeOption;
                items.Add(new TypePickerItem(option, auto != null ? auto.ToolTipText ?? string.Empty : option.DataType.GetName()));
            }
            return items;
        }

        /// <inheritdoc />
        public override string ToString() => Name;
    }
}
