using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Shell
{
    /// <summary>The shell's commands.</summary>
    public static partial class ShellCommands
    {
        /// <summary>The command a double click on an element of a designer raises; the element's view model binds it
        /// (open the element's document, edit its text, ...).</summary>
        public static RoutedUICommand DoubleClick => Commands.DoubleClick;

        /// <summary>Raises <see cref="DoubleClick"/> for a view model on the visual of its element, when a binding
        /// there can execute it.</summary>
        /// <param name="viewModel">The view model double clicked, the command's parameter.</param>
        /// <param name="target">The visual the command is routed from.</param>
        public static void ExecuteDoubleClick(object viewModel, IInputElement target)
        {
            if (DoubleClick.CanExecute(viewModel, target))
            {
                DoubleClick.Execute(viewModel, target);
            }
        }

        /// <summary>Holds the routed commands apart, so that the shell's other members need no input framework until a
        /// command is asked for.</summary>
        private static class Commands
        {
            internal static readonly RoutedUICommand DoubleClick = new RoutedUICommand("Double Click", nameof(DoubleClick), typeof(ShellCommands));
        }
    }
}
