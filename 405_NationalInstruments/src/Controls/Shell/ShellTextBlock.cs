using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A text block for the shell's panes; a command source, so a command can present itself (and update its text,
    /// tool tip or visibility) through it.
    /// </summary>
    public class ShellTextBlock : TextBlock, ICommandSourceEx
    {
        /// <summary>
        /// Identifies the Command property.
        /// </summary>
        public static readonly DependencyProperty CommandProperty = ShellCommandSourceProperties.CommandProperty.AddOwner(typeof(ShellTextBlock));

        /// <summary>
        /// Identifies the CommandParameter property.
        /// </summary>
        public static readonly DependencyProperty CommandParameterProperty = ShellCommandSourceProperties.CommandParameterProperty.AddOwner(typeof(ShellTextBlock));

        /// <summary>
        /// Identifies the CommandTarget property.
        /// </summary>
        public static readonly DependencyProperty CommandTargetProperty = ShellCommandSourceProperties.CommandTargetProperty.AddOwner(typeof(ShellTextBlock));

        /// <summary>
        /// Identifies the IsToolTipAllowed property.
        /// </summary>
        public static readonly DependencyProperty IsToolTipAllowedProperty = DependencyProperty.Register(
            "IsToolTipAllowed",
            typeof(bool),
            typeof(ShellTextBlock),
            new PropertyMetadata(true, (sender, e) => ToolTipService.SetIsEnabled(sender, (bool)e.NewValue)));

        /// <summary>
        /// Gets or sets the command.
        /// </summary>
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets the command parameter.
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
        /// Gets or sets whether the text block shows its tool tip; when false the tool tip stays hidden.
        /// </summary>
        public bool IsToolTipAllowed
        {
            get { return (bool)GetValue(IsToolTipAllowedProperty); }
            set { SetValue(IsToolTipAllowedProperty, value); }
        }
    }
}
