using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A group of radio buttons presenting the choices of its <see cref="ChoiceCommandParameter"/>: one
    /// <see cref="ShellRadioButton"/> a choice, checked when it is the parameter's chosen value; clicking one executes the
    /// group's command (see <see cref="ChoiceToRadioConverter"/>).
    /// </summary>
    public class ShellRadioGroup : ItemsControl, ICommandSourceEx
    {
        /// <summary>
        /// Identifies the Command property.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = ShellCommandSourceProperties.CommandProperty.AddOwner(typeof(ShellRadioGroup));

        /// <summary>
        /// Identifies the CommandParameter property.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty = ShellCommandSourceProperties.CommandParameterProperty.AddOwner(typeof(ShellRadioGroup));

        /// <summary>
        /// Identifies the CommandTarget property.
        /// </summary>
        public static readonly DependencyProperty CommandTargetProperty = ShellCommandSourceProperties.CommandTargetProperty.AddOwner(typeof(ShellRadioGroup));

        /// <summary>
        /// Initializes a new instance of the <see cref="ShellRadioGroup"/> class.
        /// </summary>
        public ShellRadioGroup()
        {
            SetBinding(ItemsSourceProperty, new Binding("CommandParameter.Choices")
            {
                RelativeSource = RelativeSource.Self,
                Converter = new ChoiceToRadioConverter()
            });
        }

        /// <summary>
        /// Gets or sets the command.
        /// </summary>
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the command parameter (a <see cref="ChoiceCommandParameter"/> when the group shows choices).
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
    }
}
