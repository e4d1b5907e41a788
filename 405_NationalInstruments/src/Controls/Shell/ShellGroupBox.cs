using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A group box for the shell's panes and dialogs. As a command source (341's context popup group boxes) it holds the
    /// command of the group it shows and that command's parameter.
    /// </summary>
    public class ShellGroupBox : GroupBox, ICommandSourceEx
    {
        /// <summary>
        /// Identifies the Command property.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = ShellCommandSourceProperties.CommandProperty.AddOwner(typeof(ShellGroupBox));

        /// <summary>
        /// Identifies the CommandParameter property.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty = ShellCommandSourceProperties.CommandParameterProperty.AddOwner(typeof(ShellGroupBox));

        /// <summary>
        /// Identifies the CommandTarget property.
        /// </summary>
        public static readonly DependencyProperty CommandTargetProperty = ShellCommandSourceProperties.CommandTargetProperty.AddOwner(typeof(ShellGroupBox));

        /// <summary>
        /// Gets or sets the command of the group.
        /// </summary>
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the command's parameter.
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
