using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// The Command, CommandParameter and CommandTarget properties of the shell's visuals whose WPF base is no command
    /// source (text blocks, radio groups): registered once here and added to each owner type.
    /// </summary>
    internal static class ShellCommandSourceProperties
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(ShellCommandSourceProperties), new PropertyMetadata(null));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(ShellCommandSourceProperties), new PropertyMetadata(null));

        public static readonly DependencyProperty CommandTargetProperty =
            DependencyProperty.Register("CommandTarget", typeof(IInputElement), typeof(ShellCommandSourceProperties), new PropertyMetadata(null));
    }
}
