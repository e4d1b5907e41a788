using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework.Resources;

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

        /// <summary>Gets the view model a <see cref="DoubleClick"/> was raised for (its parameter, as
        /// <see cref="ExecuteDoubleClick"/> passes it), or null.</summary>
        /// <param name="parameter">The command's parameter.</param>
        /// <returns>The view model double clicked, or null.</returns>
        public static IViewModel GetDoubleClickedItem(object parameter)
        {
            return parameter as IViewModel;
        }

        /// <summary>The group of the commands that export a document or an item (a menu parent).</summary>
        public static readonly ICommandEx ExportGroupCommand = new ShellRelayCommand
        {
            UniqueId = "NI.Shell:ExportGroup",
            LabelTitle = LocalizedStrings.ShellCommands_ExportGroupCommandLabel
        };

        /// <summary>Loads an image of this assembly's resources, such as a command's icon.</summary>
        /// <param name="resourcePath">The image's path in the resources.</param>
        /// <returns>The image, or null when it can't be loaded.</returns>
        public static ImageSource LoadResource(string resourcePath)
        {
            return ResourceHelpers.LoadBitmapImage(typeof(ShellCommands), resourcePath);
        }

        /// <summary>Holds the routed commands apart, so that the shell's other members need no input framework until a
        /// command is asked for.</summary>
        private static class Commands
        {
            internal static readonly RoutedUICommand DoubleClick = new RoutedUICommand("Double Click", nameof(DoubleClick), typeof(ShellCommands));
        }
    }
}
