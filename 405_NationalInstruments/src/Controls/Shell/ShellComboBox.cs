using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A combo box for the shell's panes and dialogs; its items are held in <see cref="ShellComboBoxItem"/> containers.
    /// As a command source it shows the choices of its <see cref="ChoiceCommandParameter"/>, and choosing one executes
    /// its command with that parameter.
    /// </summary>
    public class ShellComboBox : ComboBox, ICommandSourceEx
    {
        /// <summary>
        /// Identifies the Command property.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = ShellCommandSourceProperties.CommandProperty.AddOwner(typeof(ShellComboBox));

        /// <summary>
        /// Identifies the CommandParameter property.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty = ShellCommandSourceProperties.CommandParameterProperty.AddOwner(typeof(ShellComboBox));

        /// <summary>
        /// Identifies the CommandTarget property.
        /// </summary>
        public static readonly DependencyProperty CommandTargetProperty = ShellCommandSourceProperties.CommandTargetProperty.AddOwner(typeof(ShellComboBox));

        /// <summary>
        /// Initializes a new instance of the <see cref="ShellComboBox"/> class, with an empty choice parameter.
        /// </summary>
        public ShellComboBox()
        {
            CommandParameter = new ChoiceCommandParameter();
        }

        /// <summary>
        /// Gets or sets the command executed when a choice is made.
        /// </summary>
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the choice parameter: its choices are the items offered when a command is set.
        /// </summary>
        public ChoiceCommandParameter CommandParameter
        {
            get { return GetValue(CommandParameterProperty) as ChoiceCommandParameter; }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <inheritdoc />
        object ICommandSourceEx.CommandParameter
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

        /// <inheritdoc />
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == CommandProperty)
            {
                // Given a command, the combo box offers the choices of its parameter.
                if (e.NewValue != null && BindingOperations.GetBinding(this, ItemsSourceProperty) == null && ItemsSource == null)
                {
                    SetBinding(ItemsSourceProperty, new Binding("CommandParameter.Choices") { RelativeSource = RelativeSource.Self });
                }
                BaseCommandParameter.HandleCommandChanged(this, e);
            }
            else if (e.Property == CommandParameterProperty)
            {
                BaseCommandParameter.HandleCommandParameterChanged(this, e);
            }
        }

        /// <inheritdoc />
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            var choice = SelectedItem as ChoiceCommandParameterChoice;
            var parameter = CommandParameter;
            if (choice == null || parameter == null || Command == null || Equals(parameter.Chosen, choice.Value))
            {
                return;
            }
            parameter.SelectedChoice = choice;
            if (Command.CanExecute(parameter))
            {
                Command.Execute(parameter);
            }
        }

        /// <inheritdoc />
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ShellComboBoxItem();
        }

        /// <inheritdoc />
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is ShellComboBoxItem;
        }
    }
}
