using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A headered content control for the shell's panes. As a command source (341's context popup section headers) it
    /// holds the command it shows and its parameter, as the shell's other command controls do.
    /// </summary>
    public class ShellHeaderedContentControl : HeaderedContentControl, ICommandSourceEx
    {
        /// <summary>Identifies the Command property.</summary>
        public static readonly DependencyProperty CommandProperty = ShellCommandSourceProperties.CommandProperty.AddOwner(typeof(ShellHeaderedContentControl));

        /// <summary>Identifies the CommandParameter property.</summary>
        public static readonly DependencyProperty CommandParameterProperty = ShellCommandSourceProperties.CommandParameterProperty.AddOwner(typeof(ShellHeaderedContentControl));

        /// <summary>Identifies the CommandTarget property.</summary>
        public static readonly DependencyProperty CommandTargetProperty = ShellCommandSourceProperties.CommandTargetProperty.AddOwner(typeof(ShellHeaderedContentControl));

        /// <summary>Gets or sets the command the control shows.</summary>
        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>Gets or sets the command's parameter.</summary>
        public object CommandParameter
        {
            get { return GetValue(CommandParameterProperty); }
            set { SetValue(CommandParameterProperty, value); }
        }

        /// <summary>Gets or sets the command's target.</summary>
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
                BaseCommandParameter.HandleCommandChanged(this, e);
            }
            else if (e.Property == CommandParameterProperty)
            {
                BaseCommandParameter.HandleCommandParameterChanged(this, e);
            }
        }
    }
}
