using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System.Globalization;
using System.Windows.Input;

namespace NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette
{
    /// <summary>
    /// Provider of command(s) for PaletteSearch
    /// </summary>
    static class PaletteSearchCommands
    {

        static InputBinding _togglePaletteSearchVisibilityInputBinding;
        const string ChineseCultureNamePrefix = "zh";
        /// <summary>
        /// Gets the input binding whose command is TogglePaletteSearchVisibilityCommand.
        /// </summary>
        internal static InputBinding TogglePaletteSearchVisibilityInputBinding
        {
            get
            {
                // Created once and shared; the shortcut is fixed from the UI culture at first use
                // and does not follow later culture changes.
                if (_togglePaletteSearchVisibilityInputBinding == null)
                {
                    _togglePaletteSearchVisibilityInputBinding = new InputBinding(TogglePaletteSearchVisibilityCommand, TogglePaletteSearchVisibilityCommand.Shortcut);
                }

                return _togglePaletteSearchVisibilityInputBinding;
            }
        }

        /// <summary>
        /// Occurs when palette search show/hide command is invoked.
        /// </summary>
        internal static ICommandEx TogglePaletteSearchVisibilityCommand
        {
            get
            {
                // Contains matches "zh" anywhere in the culture name, not only as the prefix, and
                // such cultures get Control+Shift+Space instead of Control+Space.
                ShellKeyGesture hotKey = CultureInfo.CurrentUICulture.Name.Contains(ChineseCultureNamePrefix) ? new ShellKeyGesture(Key.Space, PlatformModifierKeys.Control | PlatformModifierKeys.Shift) : new ShellKeyGesture(Key.Space, PlatformModifierKeys.Control); //add CTRL + SHIFT + Space hotkey for chinese,otherwise CTRL + Space
                // Each read builds a new command object; only the cached input binding keeps one
                // instance.
                var command = new ShellRelayCommand(ShowHidePaletteSearchBoxHandler, CanShowHidePaletteSearchBoxHandler);
                command.UniqueId = "NI.PaletteSearchCommands:PaletteSearchBoxCommand";
                command.Shortcut = hotKey;
                return command;
            }
        }

        /// <summary>
        /// Handler for the show/hide local palette search box.
        /// </summary>
        /// <param name="parameter">Command parameter.</param>
        /// <param name="host">Composition Host.</param>
        /// <param name="site">Active document design instance.</param>
        static void ShowHidePaletteSearchBoxHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The toggle goes through the search button's view model, so if the docked palette has
            // no such button the command does nothing.
            PaletteSearchButton paletteSearchButton = site?.ActiveDocumentEditor?.Designer?.DockedPaletteControl != null ? VisualTreeWalker.FindVisualChild<PaletteSearchButton>(site.ActiveDocumentEditor.Designer.DockedPaletteControl.Visual) : null;
            if (paletteSearchButton?.DataContext is PaletteSearchViewModel paletteSearchViewModel)
            {
                paletteSearchViewModel.OnShowHidePaletteSearchBox();
            }
        }

        /// <summary>
        /// Handler to determine if the Show/Hide button is enabled.
        /// </summary>
        /// <param name="parameter">Command parameter.</param>
        /// <param name="host">Composition Host.</param>
        /// <param name="site">Active document design instance.</param>
        static bool CanShowHidePaletteSearchBoxHandler(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The command is enabled only when the active editor has a palette identifier.
            return !string.IsNullOrEmpty(site?.ActiveDocumentEditor?.EditorInfo.PaletteIdentifier);
        }
    }
}
